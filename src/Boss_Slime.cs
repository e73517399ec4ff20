/*
 * Runs a slime boss that plays a looping script of attack animations and then a scripted death.
 * Update starts the next entry of patterns whenever donePattern is set, resetting Timer, Frame and
 * secondTimer. The branch for currentAnimation then steps frames by elapsed milliseconds, spawns
 * spit, bats and giblets, moves the head, and sets donePattern again when it finishes. Every call
 * also applies contact damage, releases cocoons as Health falls, sways the neck and turns toward
 * the player. Die switches to the die animation, which Update plays out by removing neck segments;
 * Draw renders the head and neck from neckSegs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SYSAZA;

namespace SYSAZA
{
    public class Boss_Slime : Enemy
    {

        /// <summary>
        /// Neck pieces hang below the head, 32 px apart. Segment 0's offset also steers the head's
        /// sideways drift, and the list's count is the countdown of the die animation. Once it is
        /// empty, Draw shows nothing.
        /// </summary>
        private List<NeckSegment> neckSegs = new List<NeckSegment>();

        private Texture2D neck;

        /// <summary>
        /// One neck piece's horizontal sway. Update adds OffsetVelocity to OffsetPosition each call
        /// and flips the velocity once the position passes ±27, so a piece starting at 0 with
        /// velocity 1 swings between 28 and -28.
        /// </summary>
        public class NeckSegment
        {
            public int OffsetPosition;
            public int OffsetVelocity;

            public NeckSegment(int xpos, int xvel)
            {
                OffsetPosition = xpos;
                OffsetVelocity = xvel;
            }
        }

        /// <summary>
        /// The numeric values matter. patterns stores them as ints (idle 0 through die 10), and
        /// Draw uses value × 52 as the sprite-sheet row for the animations it draws directly.
        /// </summary>
        public enum Animations
        {
            idle,
            chomp,
            spit,
            batHole,
            vomit,
            raise,
            lower,
            shake,
            switchPositions,
            eatTheGuy,
            die
        };

        /// <summary>
        /// Set by the script in Update or by Die. The value picks both the behaviour branch in
        /// Update and the sprite row in Draw.
        /// </summary>
        public Animations currentAnimation;

        /// <summary>
        /// Used as both the horizontal spawn offset and the horizontal speed of each vomit spit. It
        /// grows by 2 per shot and goes back to 7 when the vomit animation ends.
        /// </summary>
        public int spitPower = 7;

        /// <summary>
        /// Set to 5 by several animations. Update lowers it by 0.1 per call and shakes the camera
        /// while it is above 0.5, which is about 45 calls after each reset.
        /// </summary>
        public float cameraShake;

        /// <summary>
        /// Per-animation counter, reset to 0 whenever a new pattern starts. Its meaning depends on
        /// the branch: spit repeats, bat count, vomit loops, seconds in switchPositions, or jitter
        /// steps in shake.
        /// </summary>
        int secondTimer;

        /// <summary>
        /// Toggled on each spit volley, so volleys alternate between two five-shot spreads.
        /// </summary>
        bool highLow;

        /// <summary>
        /// Fight script of Animations values, played in order and wrapped to the start. Reading the
        /// first row: idle, lower, idle, switchPositions, raise, idle, shake, idle. The boss
        /// therefore sinks, relocates while submerged and rises again before the spit, batHole and
        /// vomit entries.
        /// </summary>
        int[] patterns = new int[] {	0, 6, 0, 8, 5, 0, 7, 0, 
							2, 0, 0, 
							2, 0, 0, 
							2, 0, 0, 
							2, 0, 0, 
							3, 0, 0,0,0,0, 4, };

        /// <summary>
        /// Starting at -1 with donePattern true makes the first Update select entry 0.
        /// </summary>
        int onPattern = -1;
        bool donePattern = true;

        /// <summary>
        /// Number of cocoon pods still tied to Health. One is released each time podsLeft exceeds
        /// Health / 50, using integer division.
        /// </summary>
        int podsLeft = 6;


        //constructor:
        public Boss_Slime(Vector2 pos)
        {
            // The ten neck segments below start staggered across the sway range, so the neck
            // ripples instead of moving as one block. Health begins at 400.
            Name = "Boss_Slime";
            Position = pos;
            StartPosition = pos;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(64, 64);
            // Random fraction in 0 to 0.99 added to 39 so that several objects at the same base
            // depth don't tie.
            Zdepth = 39f + ((float)Game1.RandomNumber.Next(100) / 100f);

            //load sprites
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/SlimeBoss/head-50x52");

            neck = Game1.content.Load<Texture2D>("Sprites/Bosses/SlimeBoss/body-segment-22x11");

            Health = 400; 

            neckSegs.Add(new NeckSegment(0, 1));
            neckSegs.Add(new NeckSegment(4, 1));
            neckSegs.Add(new NeckSegment(8, 1));
            neckSegs.Add(new NeckSegment(12, 1));
            neckSegs.Add(new NeckSegment(16, 1));
            neckSegs.Add(new NeckSegment(20, 1));
            neckSegs.Add(new NeckSegment(24, 1));
            neckSegs.Add(new NeckSegment(28, -1));
            neckSegs.Add(new NeckSegment(28, -1));
            neckSegs.Add(new NeckSegment(24, -1));


            direction = 1;//start off looking to the right

        }


        /// <summary>
        /// Body contact costs the player 2 health with a zero knockback vector.
        /// </summary>
        public override void onCollision()
        {
            Game1.player.DamagePlayer(2, new Vector2(0), 0);
        }


        /// <summary>
        /// Ignored once Health is 0 or below. Damage is the projectile's Power × 1.3, truncated, so
        /// Power 10 removes 13. Health may go negative. DamageTimer set to 60 makes Draw use the
        /// damaged sprite rows while it stays above 1. The projectile is killed, so it can only hit
        /// once.
        /// </summary>
        public override void ProjectileCollision(Projectile projectile)
        {//-->what happens when something hits ME!?
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 60;
                Health -= (int)(projectile.Power * 1.3f);
                projectile.MakeParticles(Position, 0);

                projectile.KillProjectile(0, 0);
            }
        }


        public override void Update(GameTime gameTime)
        {

            // Advances the script. Resetting secondTimer, Timer and Frame here is what lets every
            // branch below count from zero. die is not in patterns, and its branch never sets
            // donePattern.
            if (donePattern)
            {
                donePattern = false;
                onPattern++;
                if (onPattern > patterns.Length - 1)
                {
                    onPattern = 0;
                }
                currentAnimation = (Animations)patterns[onPattern];
                secondTimer = 0;
                Timer = 0;
                Frame = 0;
                if (currentAnimation == Animations.lower)
                {
                    Game1.playSoundCue("slimeboss_slimeDive",Position);
                    Game1.playSoundCue("blank012", Position);
                }
                if (currentAnimation == Animations.raise)
                {
                    Game1.playSoundCue("slimeboss_slimeRise", Position);
                    Game1.playSoundCue("blank012", Position);
                }
            }

            // Milliseconds since the last call. Each branch compares this with its own frame
            // length before stepping Frame.
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (currentAnimation == Animations.idle)
            {
                // Two 100 ms frames, then the idle entry ends.
                if (Timer > 100)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 1)
                    {
                        Frame = 0;
                        donePattern = true;
                    }
                }
            }
            else if (currentAnimation == Animations.chomp)
            {
                // Five frames at 100 ms each, then done.
                if (Timer > 100)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 4)
                    {
                        Frame = 0;
                        donePattern = true;
                    }
                }
            }
            else if (currentAnimation == Animations.spit)
            {
                // Frames step every 130 ms, and the volley fires when Frame reaches 4. secondTimer
                // is 0 at pattern start, so the first time Frame passes 5 the test secondTimer >
                // -1 holds and the animation ends. The else branch would replay from frame 0.
                if (Timer > 130)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame == 4)
                    {
                        if (secondTimer == 0)
                        {
                            // Both spreads spawn five shots from just above the mouth, mirrored by
                            // direction. The second spread leaves faster and steeper: vertical
                            // speed -8 to -4 against -6 to -2.
                            if (highLow)
                            {
                                highLow = false;
                                Game1.allProjectiles.Add(new Bullet_E_SlimeBossSpit(Position + new Vector2(13 * direction, -12), new Vector2(14 * direction, -6)));
                                Game1.allProjectiles.Add(new Bullet_E_SlimeBossSpit(Position + new Vector2(10 * direction, -11), new Vector2(11 * direction, -5)));
                                Game1.allProjectiles.Add(new Bullet_E_SlimeBossSpit(Position + new Vector2(7 * direction, -10), new Vector2(8 * direction, -4)));
                                Game1.allProjectiles.Add(new Bullet_E_SlimeBossSpit(Position + new Vector2(4 * direction, -9), new Vector2(5 * direction, -3)));
                                Game1.allProjectiles.Add(new Bullet_E_SlimeBossSpit(Position + new Vector2(2 * direction, -8), new Vector2(2 * direction, -2)));
                            }
                            else
                            {
                                highLow = true;
                                Game1.allProjectiles.Add(new Bullet_E_SlimeBossSpit(Position + new Vector2(10 * direction, -13), new Vector2(15 * direction, -8)));
                                Game1.allProjectiles.Add(new Bullet_E_SlimeBossSpit(Position + new Vector2(7 * direction, -12), new Vector2(12 * direction, -7)));
                                Game1.allProjectiles.Add(new Bullet_E_SlimeBossSpit(Position + new Vector2(4 * direction, -11), new Vector2(9 * direction, -6)));
                                Game1.allProjectiles.Add(new Bullet_E_SlimeBossSpit(Position + new Vector2(2 * direction, -10), new Vector2(6 * direction, -5)));
                                Game1.allProjectiles.Add(new Bullet_E_SlimeBossSpit(Position + new Vector2(1 * direction, -8), new Vector2(3 * direction, -4)));
                            }
                        }


                        // Plays on every arrival at frame 4, independent of whether secondTimer
                        // allowed a volley.
                        Game1.playSoundCue("slimeboss_spit", Position);
                    }
                    if (Frame > 5)
                    {
                        if (secondTimer > -1)
                        {
                            Frame = 0;
                            donePattern = true;
                        }
                        else
                        {
                            secondTimer++;
                            Frame = 0;
                        }
                    }
                }
            }
            else if (currentAnimation == Animations.batHole)
            {
                // Steps at 120 ms. At frame 5 a bat is spawned and Frame rewinds to 3, so later
                // bats come two frames apart. secondTimer jumps from 0 to 4 and then to 5 on the
                // first bat, and counts up to 18 on the fourteenth, which ends the animation.
                if (Timer > 120)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 4)
                    {
                        if (secondTimer == 0)
                        {
                            secondTimer = 4;
                        }
                        secondTimer++;

                        //summon a bat--->
                        Game1.playSoundCue("slimeboss_batSpawn", Position);
                        SlimeBat slimeBat = new SlimeBat(Position + new Vector2(direction * 16, 0));
                        slimeBat.Row = 1;
                        // Random.Next excludes its upper bound, so the launch speed is 15 to 24 in
                        // the facing direction.
                        slimeBat.Velocity.X = Game1.RandomNumber.Next(15, 25) * direction;
                        Game1.CurrentLevel.Enemies.Add(slimeBat);

                        if (secondTimer > 17)
                        {
                            Frame = 0;
                            donePattern = true;
                        }
                        else
                        {
                            Frame = 3;
                        }

                    }
                }
            }
            else if (currentAnimation == Animations.vomit)
            {



                // While Frame is one of these values, each Update (not each frame step) emits
                // eight giblets around the head. Their horizontal speed bound 11 + secondTimer
                // widens with every loop.
                if (Frame == 4 || Frame == 5 || Frame == 6 || Frame == 8 || Frame == 9 || Frame == 11 ||
                    Frame == 12 || Frame == 13 || Frame == 15 || Frame == 16 || Frame == 17)
                {//big vomits
                    for (int i = 0; i < 4; i++)
                    {
                        Vector2 positionVomit = new Vector2(Game1.RandomNumber.Next((int)Position.X - 32, (int)Position.X + 32), Game1.RandomNumber.Next((int)Position.Y - 48, (int)Position.Y + 16));
                        Vector2 velocityVomit = new Vector2(Game1.RandomNumber.Next(5, 11 + secondTimer) * direction, Game1.RandomNumber.Next(-6, -3));
                        Game1.giblets.Add(new Giblet(positionVomit, velocityVomit, 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 80) + (((float)Game1.RandomNumber.Next(1000)) / 1000f), 37 + Game1.RandomNumber.Next(3)));
                        Game1.giblets.Add(new Giblet(positionVomit, velocityVomit, 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 80) + (((float)Game1.RandomNumber.Next(1000)) / 1000f), 37 + Game1.RandomNumber.Next(3)));
                    }
                }


                if (Timer > 150)
                {
                    Timer = 0;
                    Frame++;
                    // Fires whenever Frame becomes a multiple of 4. The first pass hits frames 4
                    // and 8, and each loop back to 5 hits frame 8 again.
                    if (Frame % 4 == 0)
                    {
                        Game1.allProjectiles.Add(new Bullet_E_SlimeBossSpit(Position + new Vector2(spitPower * direction, -5), new Vector2(spitPower * direction, -5)));
                        spitPower += 2;
                    }
                    // Frame 11 rewinds to 5 until secondTimer passes 5. That makes one full pass
                    // plus six loops, eight shots in all, with spitPower climbing from 7 to 23
                    // before it is reset.
                    if (Frame > 10)
                    {
                        if (secondTimer > 5)
                        {
                            Frame = 0;
                            donePattern = true;
                            spitPower = 7;
                        }
                        else
                        {
                            secondTimer++;
                            Frame = 5;
                        }
                    }
                }

            }
            else if (currentAnimation == Animations.raise || currentAnimation == Animations.lower)
            {
                // Refreshes Game1.green to a random 30 to 79 whenever it has dropped below 10
                // during a rise.
                if (currentAnimation == Animations.raise && Game1.green < 10)
                {
                    Game1.green = Game1.RandomNumber.Next(30, 80);
                }

                if (currentAnimation == Animations.raise)
                {
                    cameraShake = 5;
                    // Each Update sprays 18 giblets from y 650 under the head while it rises.
                    for (int i = 0; i < 9; i++)
                    {
                        Vector2 positionVomit = new Vector2(Game1.RandomNumber.Next((int)Position.X - 32, (int)Position.X + 32), 650);
                        Vector2 velocityVomit = new Vector2(Game1.RandomNumber.Next(-6, 7) * direction, Game1.RandomNumber.Next(-10, -3));
                        Game1.giblets.Add(new Giblet(positionVomit, velocityVomit, 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(38) + (((float)Game1.RandomNumber.Next(1000)) / 1000f), 31));
                        Game1.giblets.Add(new Giblet(positionVomit, velocityVomit, 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(40) + (((float)Game1.RandomNumber.Next(1000)) / 1000f), 32));
                    }


                    // Rises 7 px per Update. Completion is decided by position, not frames: from
                    // 720 it takes about 53 Updates to reach the clamp at 350.
                    if (Position.Y > 350)
                    {
                        Position.Y -= 7;
                    }
                    else
                    {
                        Position.Y = 350; donePattern = true; Timer = 0;
                    }
                }
                else
                {
                    Game1.Camera.Shake(10, 0.96f);
                    // Sinks 7 px per Update to 720. That is below the 500 line used for contact
                    // damage, so a lowered boss can't hurt the player by touch.
                    if (Position.Y < 720)
                    {
                        Position.Y += 7;
                    }
                    else
                    {
                        Position.Y = 720; donePattern = true; Timer = 0;
                    }

                }

                // Frames loop 0 to 4 only for looks. Ending the animation depends on position
                // alone.
                if (Timer > 100)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 4)
                    {
                        Frame = 0;
                    }
                }


            }
            else if (currentAnimation == Animations.switchPositions)
            {
                // Runs while the boss is lowered. After the first second it jumps to x 1470 if the
                // player's X is past 1021, otherwise to x 600. The entry ends at the end of the
                // second second.
                if (Timer > 1000)
                {
                    secondTimer++;
                    Timer = 0;
                    if (secondTimer == 1)
                    {
                        if (Game1.player.position.X > 1021)
                        {
                            Position.X = 1470;
                            direction = -1;
                        }
                        else
                        {
                            Position.X = 600;
                            direction = 1;
                        }
                    }

                    if (secondTimer > 1)
                    {
                        donePattern = true;
                    }
                }

                // From the jump onward, each Update shakes the camera and sprays 18 giblets at the
                // new X.
                if (secondTimer > 0)
                {
                    cameraShake = 5;
                    for (int i = 0; i < 9; i++)
                    {
                        Vector2 positionVomit = new Vector2(Game1.RandomNumber.Next((int)Position.X - 32, (int)Position.X + 32), 650);
                        Vector2 velocityVomit = new Vector2(Game1.RandomNumber.Next(-6, 7) * direction, Game1.RandomNumber.Next(-10, -3));
                        Game1.giblets.Add(new Giblet(positionVomit, velocityVomit, 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(38) + (((float)Game1.RandomNumber.Next(1000)) / 1000f), 31));
                        Game1.giblets.Add(new Giblet(positionVomit, velocityVomit, 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(40) + (((float)Game1.RandomNumber.Next(1000)) / 1000f), 32));
                    }
                }

            }
            else if (currentAnimation == Animations.shake)
            {
                cameraShake = 5;
                // Alternates between frames 0 and 1 at random on every Update.
                Frame = Game1.RandomNumber.Next(2);
                // Every 25 ms the head jitters up to 6 px on each axis. This runs for 31 steps,
                // then the shake entry ends.
                if (Timer > 25)
                {
                    Timer = 0;
                    if (secondTimer > 30)
                    {
                        Frame = 0;
                        donePattern = true;
                    }
                    else
                    {
                        secondTimer++;
                        Timer = 0;
                        Position += new Vector2(Game1.RandomNumber.Next(-6, 7), Game1.RandomNumber.Next(-6, 7));

                    }
                }

                // Y stays within 350 to 370 so the jitter can't pull the raised head far off its
                // line. X is left free.
                if (Position.Y < 350)
                {
                    Position.Y = 350;
                }
                if (Position.Y > 370)
                {
                    Position.Y = 370;
                }
            }
            else if (currentAnimation == Animations.die)
            {
                cameraShake = 5;
                Frame = Game1.RandomNumber.Next(2);
                // Rises 4 px per Update until it is at or above y 350. Only then does the segment
                // countdown begin.
                if (Position.Y > 350)
                {
                    Position.Y -= 4;
                }
                else
                {
                    if (Timer > 200)
                    {
                        Timer = 0;

                        // Each 200 ms tick removes one neck segment, so the ten segments go in
                        // about two seconds and the following tick finishes the fight.
                        if (neckSegs.Count < 1)
                        {//kill for good
                            Game1.gui.showBossHealthBar = false;
                            Alive = false;

                            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                            {
                                // Reverses the direction of the first PillarDoor found with X past
                                // 1280, and only that one.
                                if (Game1.CurrentLevel.LevelObjects[i] is PillarDoor && Game1.CurrentLevel.LevelObjects[i].Position.X > 1280) //<--hack I know!
                                {
                                    ((PillarDoor)(Game1.CurrentLevel.LevelObjects[i])).direction *= -1;
                                    break;
                                }
                            }

                            // Marks every enemy in the level list dead, the boss included, and
                            // bursts ten giblets from each.
                            for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++) //<-won't capture LevelCocoons
                            {
                                Game1.CurrentLevel.Enemies[i].Alive = false;
                                for (int a = 0; a < 10; a++)
                                {
                                    Game1.giblets.Add(new Giblet(Game1.CurrentLevel.Enemies[i].Position + new Vector2(Game1.RandomNumber.Next(-16, 16), Game1.RandomNumber.Next(-16, 16)), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (((float)Game1.RandomNumber.Next(1000)) / 1000f), 31 + Game1.RandomNumber.Next(9)));
                                }
                            }

                            for (int i = 0; i < 80; i++)
                            {
                                Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-32, 32), Game1.RandomNumber.Next(-32, 32)), new Vector2(Game1.RandomNumber.Next(-12, 12), Game1.RandomNumber.Next(-12, 12)), 8, 8, Game1.RandomNumber.Next(-180, 180), Game1.RandomNumber.Next(52, 70) + (((float)Game1.RandomNumber.Next(1000)) / 1000f), 31 + Game1.RandomNumber.Next(9)));
                            }


                            Game1.playSoundCue("blank028", Game1.Camera.Center);

                            InventoryItemGib gib = new InventoryItemGib(Position);

                            // The dropped item is thrown right when the boss is left of 1040 and
                            // left otherwise.
                            if (Position.X < 1040)
                            {
                                gib.Velocity = new Vector2(3f, -2f);
                            }
                            else
                            {
                                gib.Velocity = new Vector2(-3f, -2f);
                            }

                            gib.GLOBALid = 1;
                            Game1.CurrentLevel.LevelObjects.Add(gib);


                            // The current cue is stopped and disposed before the reference is
                            // replaced with the new track.
                            Game1.CurrentMusic.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.Immediate);
                            Game1.CurrentMusic.Dispose();
                            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_800");
                            Game1.CurrentMusic.Play();
                            Game1.playSoundCue("blank099", Position);

                            // Gives control back; Die took it away when the death began.
                            Game1.player.RemoveControls = false;
                        }
                        else
                        {
                            // The puff sits at the lowest remaining segment, (count - 1) × 32
                            // below the head, matching the spacing Draw uses.
                            Game1.explosions.Add(new Explosion_GreenPuff(Position + new Vector2(Game1.RandomNumber.Next(-20, 20), (neckSegs.Count - 1) * 32)));

                            Timer = 0;
                            neckSegs.RemoveAt(neckSegs.Count - 1);
                            Game1.playSoundCue("slimeboss_splash", Game1.Camera.Center);

                            Game1.playSoundCue("slimeboss_yell1", Game1.Camera.Center);
                        }


                    }

                    //base the throw on how many are left
                    if (neckSegs.Count > 0)
                    {
                        // Each Update sprays ten giblets from just below the lowest remaining
                        // segment, so the spray climbs as the neck shrinks.
                        for (int i = 0; i < 10; i++)
                        {
                            Game1.giblets.Add(new Giblet(Position + new Vector2(0, neckSegs.Count * 32), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (((float)Game1.RandomNumber.Next(1000)) / 1000f), 31 + Game1.RandomNumber.Next(9)));
                        }
                    }

                    if (Position.Y < 340)
                    {
                        Position.Y = 340;
                    }

                }
            }

            //do collision damage "projectile"
            if (Position.Y < 500)
            {
                // Contact damage applies only while the head is raised above y 500 and the
                // player's X + 32 is within 48 px of the boss's X. It is checked on every Update.
                if (Game1.player.position.X + 32 > Position.X - 48 && Game1.player.position.X + 32 < Position.X + 48)
                {
                    Vector2 vel = new Vector2(10, -12);
                    // Knockback points away from the side of the arena the boss is on. At x 1470
                    // the player is pushed left, at 600 pushed right.
                    if (Position.X > 1000)
                    {
                        vel = new Vector2(-10, -12);
                    }

                    Game1.player.DamagePlayer(2, vel, 0);
                }
            }


            //get pods ready to release minions!
            if (podsLeft > 1)
            {
                // Health 400 gives 8, so nothing happens until Health falls below 300 (299 / 50 =
                // 5). Further releases follow below 250, 200, 150 and 100, until podsLeft reaches
                // 1. Only one pod can be released per Update.
                if (podsLeft > Health / 50)//(kill them off)             over 50 health lost already?
                {
                    podsLeft--;
                    // Picks 1 to podsLeft - 1. The loop counts down over cocoons still holding
                    // Velocity.Y of -100 and releases the s-th one; if fewer remain, none is
                    // released.
                    int s = Game1.RandomNumber.Next(1, podsLeft);

                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] is Cocoon && Game1.CurrentLevel.LevelObjects[i].Velocity.Y == -100)
                        {
                            s--;
                            if (s == 0)
                            {
                                Vector2 positionOffset = new Vector2(0);
                                // In levels whose camera bounds exceed 21 or 11, the bubble and
                                // sound position is shifted by the camera centre's distance from
                                // (640, 360), scaled by the cocoon's scrollPercent.
                                if (Game1.CurrentLevel.cameraBoundsWidth > 21)
                                {
                                    positionOffset.X = (int)((Game1.Camera.Center.X - 640) * ((Cocoon)Game1.CurrentLevel.LevelObjects[i]).scrollPercent.X);
                                }
                                if (Game1.CurrentLevel.cameraBoundsHeight > 11)
                                {
                                    positionOffset.Y = (int)((Game1.Camera.Center.Y - 360) * ((Cocoon)Game1.CurrentLevel.LevelObjects[i]).scrollPercent.Y);
                                }

                                // Setting Velocity.Y to 0 removes the cocoon from the -100 set, so
                                // it is never chosen again.
                                Game1.CurrentLevel.LevelObjects[i].Velocity.Y = 0;

                                Game1.playSoundCue("cocoon_dissolving", Position - positionOffset);
                                Game1.CurrentLevel.LevelObjects.Add(new StaticDialogBubble(Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(64, 0) - positionOffset));
                            }

                        }
                    }
                }
            }
            else
            {
                // Once podsLeft is 1 or less, every cocoon still at -100 is released, on any
                // Update where one remains.
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is Cocoon && Game1.CurrentLevel.LevelObjects[i].Velocity.Y == -100)
                    {
                        Game1.CurrentLevel.LevelObjects[i].Velocity.Y = 0;
                        Game1.playSoundCue("cocoon_dissolving", Position);
                    }
                }
            }




            //body move---------------------
            for (int i = 0; i < neckSegs.Count; i++)
            {
                neckSegs[i].OffsetPosition += neckSegs[i].OffsetVelocity;
                if (neckSegs[i].OffsetPosition > 27 || neckSegs[i].OffsetPosition < -27)
                {
                    neckSegs[i].OffsetVelocity *= -1;
                }
            }

            // The head drifts half a pixel per Update toward the side segment 0 currently leans
            // to. At offset 0 it moves left.
            if (neckSegs.Count > 0)
            {
                if (neckSegs[0].OffsetPosition > 0)
                {
                    Position.X += .5f;
                }
                else
                {
                    Position.X -= .5f;
                }
            }



            // Facing is recomputed on every Update from the player's X + 32, after any branch
            // above has set direction.
            if (Game1.player.position.X + 32 > Position.X)
            {
                direction = 1;
            }
            else
            {
                direction = -1;
            }
            if (direction == -1)
            {
                Se = SpriteEffects.FlipHorizontally;
            }
            else
            {
                Se = SpriteEffects.None;
            }

            if (cameraShake > 0)
            {
                if (cameraShake > 0.5)
                {
                    Game1.Camera.Shake(6, 0.95f);
                }
                cameraShake -= .1f;
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Nothing is drawn once neckSegs is empty. Head cells are 50×52, with the column set by
        /// Frame. While DamageTimer is above 1, rows come from 260 px down, five rows below the
        /// normal ones.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {

            if (neckSegs.Count > 0)
            {
                if (DamageTimer > 1)
                {
                    // These animations have no row of their own and reuse the row at 52, or 312
                    // when damaged, which is the chomp row.
                    if (currentAnimation == Animations.raise || currentAnimation == Animations.lower || currentAnimation == Animations.switchPositions || currentAnimation == Animations.shake || currentAnimation == Animations.die)
                    {
                        spriteBatch.Draw(Sprite, new Vector2((int)Position.X + neckSegs[0].OffsetPosition, (int)Position.Y), new Rectangle(Frame * 50, 312, 50, 52), Color.White, 0, new Vector2(25, 32), 4, Se, Zdepth + 1);
                    }
                    else
                    {
                        spriteBatch.Draw(Sprite, new Vector2((int)Position.X + neckSegs[0].OffsetPosition, (int)Position.Y), new Rectangle(Frame * 50, 260 + ((int)currentAnimation * 52), 50, 52), Color.White, 0, new Vector2(25, 32), 4, Se, Zdepth + 1);
                    }
                }
                else
                {
                    if (currentAnimation == Animations.raise || currentAnimation == Animations.lower || currentAnimation == Animations.switchPositions || currentAnimation == Animations.shake || currentAnimation == Animations.die)
                    {
                        spriteBatch.Draw(Sprite, new Vector2((int)Position.X + neckSegs[0].OffsetPosition, (int)Position.Y), new Rectangle(Frame * 50, 52, 50, 52), Color.White, 0, new Vector2(25, 32), 4, Se, Zdepth + 1);
                    }
                    else
                    {
                        spriteBatch.Draw(Sprite, new Vector2((int)Position.X + neckSegs[0].OffsetPosition, (int)Position.Y), new Rectangle(Frame * 50, ((int)currentAnimation * 52), 50, 52), Color.White, 0, new Vector2(25, 32), 4, Se, Zdepth + 1);
                    }
                }



                //neck:
                for (int i = 0; i < neckSegs.Count; i++)
                {
                    // Segment i is drawn 32 px below the head at its own sway offset. At scale 4
                    // the 11 px tall piece is 44 px, so neighbours overlap, and depth falls by 0.1
                    // per segment.
                    spriteBatch.Draw(neck, new Vector2(Position.X + neckSegs[i].OffsetPosition, Position.Y + i * 32), null, Color.White, 0, new Vector2(11, 5), 4, Se, Zdepth - ((float)i / 10f));
                }


            }

        }


        public override void Die()
        {
            // Repeated calls return here once the death has begun, so setup and the enemy sweep
            // run only once.
            if (currentAnimation == Animations.die)
            {
                return;
            }


            Game1.Achievementer.CheckAchievment(33);

            // Music is paused here; the die branch of Update later stops and replaces it.
            Game1.CurrentMusic.Pause();
            Game1.Analytiker.LogSomething("beat SLIME BOSS");
            currentAnimation = Animations.die;
            // Player input stays disabled until the die animation finishes in Update.
            Game1.player.RemoveControls = true;

            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.deck1_Slime_IsDead;

            // Calls Die on every other enemy in the level list. The next loop repeats the same
            // pass.
            for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
            {
                if (Game1.CurrentLevel.Enemies[i] is Boss_Slime)
                {
                    continue;
                }

                Game1.CurrentLevel.Enemies[i].Die();
            }

            for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
            {
                if (Game1.CurrentLevel.Enemies[i] is Boss_Slime)
                {
                    continue;
                }

                Game1.CurrentLevel.Enemies[i].Die();
            }

            // Every live projectile is cleared, so nothing fired during the fight can land after
            // the boss is beaten.
            for (int i = 0; i < Game1.allProjectiles.Count; i++)
            {
                Game1.allProjectiles[i].KillProjectile(-1, -1);
            }

        }



    }
}
