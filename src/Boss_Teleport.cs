/*
 * Runs a boss enemy that jumps, teleports between rotating platforms, ground-punches, fires bullet
 * volleys, hovers while firing rings of shots and arms bombs on platforms, then plays a timed
 * explosion sequence when it dies. Update is a state machine keyed on currentAnimation: each state
 * advances Frame on a millisecond Timer scaled by a speed factor and hands control to the next
 * state when its frames run out, and Draw picks a sprite sheet and source rectangle from the same
 * currentAnimation and Frame. The cycle starts only after onPattern has been moved off -1; until
 * then the boss plays a two-frame idle loop and takes no projectile damage. Once Die is called,
 * explodingTimer makes Update run only the explosion sequence, until NewDie removes the boss and
 * drops its reward. goAroundInt counts teleports, and once it is low, jump, teleport and
 * ground-punch rounds replace the shooting and hovering.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Media;
using Steamworks;

namespace SYSAZA
{
    /// <summary>
    /// A boss that shares Position, Velocity, Frame, Timer, DamageTimer and Health with the Enemy
    /// base class, and adds its own state fields that carry over between Update calls.
    /// </summary>
    public class Boss_Teleport : Enemy
    {
        /// <summary>
        /// Where the next teleport will land. It is chosen while teleportOut plays frame 1 and
        /// applied when that animation ends, and the end of spaz also snaps to it. Vector2.Zero
        /// means that no destination has been found yet.
        /// </summary>
        private Vector2 newTeleportPosition;
        /// <summary>
        /// Extra sheets for the animations whose frames aren't drawn from the 32x32 Sprite sheet.
        /// Draw chooses among them by currentAnimation.
        /// </summary>
        private Texture2D spaz;
        private Texture2D groundPunch;
        private Texture2D teleport;
        private Texture2D dropBomb;
        private Texture2D muzzleFlash;

        /// <summary>
        /// The numeric values matter. Draw uses (int)currentAnimation * 32 as the source row on
        /// Sprite, and patterns entries are cast into this enum, so reordering or inserting members
        /// changes which rows are drawn and which state a cycle starts in.
        /// </summary>
        public enum Animations
        {
            jump,
            hit,
            shootDown,
            shootLeft,
            shootUp,
            gunDraw,
            idle,
            teleportIn,
            teleportOut,
            groundPunch,
            spaz,
            dropBomb
        }

        /// <summary>
        /// The state Update's state machine is in, and the key Draw uses to pick a sheet.
        /// </summary>
        public Animations currentAnimation;
        public bool onGround;
        public float cameraShake;
        /// <summary>
        /// A counter with two uses. In idle it counts updates up to 61 before ending the cycle, and
        /// in spaz it counts completed hover loops and decides which loops fire.
        /// </summary>
        private int secondTimer;
        /// <summary>
        /// Holds a single zero, so each restarted cycle casts patterns[0] to Animations.jump.
        /// </summary>
        private int[] patterns = new int[1];
        /// <summary>
        /// -1 means the fight hasn't started: the pre-fight idle runs and ProjectileCollision does
        /// nothing. This class only advances it once it is already 0 or more.
        /// </summary>
        public int onPattern = -1;
        /// <summary>
        /// Set when a cycle ends (from idle or from a shot that doesn't drop a bomb). The next
        /// Update consumes it to restart the cycle from its first state.
        /// </summary>
        public bool donePattern;

        /// <summary>
        /// Set to 2 on each platform contact and lowered by one per update. While it is non-zero,
        /// the boss keeps its recorded offset and rides the platform. One missed contact frame
        /// doesn't break the ride.
        /// </summary>
        private int touchingPlatform;
        /// <summary>
        /// Platform X minus boss X, captured on the first frame of contact and reused so the boss
        /// moves with the platform.
        /// </summary>
        private int rotplatXpos = -100;

        /// <summary>
        /// 0 while the boss is alive. Die sets it to 1, and from then on Update counts it up to 300
        /// and skips all normal behaviour.
        /// </summary>
        private int explodingTimer;
        /// <summary>
        /// The position at death. The explosion jitter is re-derived from it each update, so the
        /// shaking never drifts.
        /// </summary>
        private Vector2 shakePos = Vector2.Zero;

        /// <summary>
        /// Teleports left before forced punch rounds. Next(12,16) excludes its upper bound, so it
        /// starts between 12 and 15.
        /// </summary>
        private int  goAroundInt = Game1.RandomNumber.Next(12,16);
        /// <summary>
        /// Flipped after every up or down volley. Because it starts true, the first flip yields
        /// false and no bomb is dropped, the next flip yields a bomb, and so on alternately.
        /// </summary>
        private bool placeBomb = true;

        //Constructor
        public Boss_Teleport(Vector2 pos)
        {
            Name = "Boss_Teleport";
            Position = pos;
            StartPosition = pos;
            // Begins equal to the spawn point, so a spaz that ends before any teleport snaps back
            // to where the boss spawned.
            newTeleportPosition = pos;

            Velocity = new Vector2(0f, 0f);
            Size = new Vector2(64, 64);
            // Adds a random 0.00–0.99 to the enemy layer, so overlapping enemies sort in a stable
            // but varied order.
            Zdepth = Constants.ENEMY + (Game1.RandomNumber.Next(100)) / 100f;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/TeleportBot/master-32x32");
            spaz = Game1.content.Load<Texture2D>("Sprites/Bosses/TeleportBot/spazOut-80x80-6");
            groundPunch = Game1.content.Load<Texture2D>("Sprites/Bosses/TeleportBot/ground-punch-54x33-8");
            teleport = Game1.content.Load<Texture2D>("Sprites/Bosses/TeleportBot/teleport-appear-groundpunch-48x48-13");
            dropBomb = Game1.content.Load<Texture2D>("Sprites/Bosses/TeleportBot/bomb-arm-32x32-7");
            muzzleFlash = Game1.content.Load<Texture2D>("Sprites/Bosses/TeleportBot/flash-21x28-6");

            // Under 300 health, Update switches speed from 2 to 1.7, which shortens every frame
            // delay.
            Health = 600;
            // The pre-fight idle loop cycles Frame between 5 and 6, so it starts on 5.
            Frame = 5;
        }

        /// <summary>
        /// Contact damage of 2 applies except while teleporting and during ground-punch frames 0–2.
        /// The held falling frame 3 and the impact frames do hurt the player.
        /// </summary>
        public override void onCollision()
        {
            if (currentAnimation != Animations.teleportOut && currentAnimation != Animations.teleportIn)
            {
                if (currentAnimation == Animations.groundPunch && Frame < 3)
                {

                }
                else
                    Game1.player.DamagePlayer(2,Vector2.Zero,0);

            }
        }

        /// <summary>
        /// Damage is taken only after the fight has started and while the boss still has health.
        /// Once Health reaches 0, projectiles pass through untouched.
        /// </summary>
        public override void ProjectileCollision(Projectile projectile)
        {
            if (Health > 0 && onPattern > -1)
            {

                // A gate against rapid hits. Regular damage lands only while DamageTimer is below
                // 50 and then sets it to 60, so a second bullet is ignored until DamageTimer has
                // fallen below 50 again.
                if (DamageTimer < 50f)
                {
                    // This bullet type deals a fixed 4, whatever its Power says.
                    if (projectile is Bullet_P_BlueMedium)
                        Health -= 4;
                    else
                        Health -= projectile.Power;

                    DamageTimer = 60f;
                }
                // The sound plays, and the projectile is removed, even when the gate blocked the
                // damage.
                Game1.playSoundCue("hero_takeDamage", Position);
                // Boomerangs skip the hit particles and instead cost 24 extra health on every hit
                // with no gate, plus a small explosion. For example, a boomerang that arrives
                // while DamageTimer is 0 removes its Power plus 24.
                if (!(projectile is Bullet_P_Boomerang) && !(projectile is Bullet_P_BoomerangY))
                    projectile.MakeParticles(projectile.Position, 0);
                else
                {
                    projectile.Alive = false;
                    Health -= 24;
                    Game1.explosions.Add(new Explosion_SmallCircle(projectile.Position));
                }
                // Every projectile that reaches this point is killed, including boomerangs already
                // marked dead above.
                projectile.KillProjectile(0,0);
            }
        }

        //UPDATE
        public override void Update(GameTime gameTime)
        {
            // The death sequence, started by Die. It runs instead of the state machine, physics
            // and base.Update.
            if (explodingTimer > 0)
            {
                explodingTimer++;
                // Next(-4,4) returns -4..3 and Next(-4,0) returns -4..-1, so the boss jitters
                // sideways and upward around shakePos, never below it.
                Position = shakePos + new Vector2(Game1.RandomNumber.Next(-4, 4), Game1.RandomNumber.Next(-4, 0));
                // Values 7, 8 and 9 out of 0–9, so about three updates in ten spawn a rising
                // particle.
                if (Game1.RandomNumber.Next(10) > 6)
                {
                    int col = Game1.RandomNumber.Next(100, 255);
                    Vector2 partPos = Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, 0));

                    // Next(-1,1) returns -1 or 0, so the particles drift straight up or slightly
                    // left.
                    Game1.particles.Add(new Particle(partPos, new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-8, -2)), 16, 16, 255, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", Zdepth + Game1.RandomNumber.Next(-200, 200) / 100f, 8));
                }

                // Five blasts, 50 updates apart, each shaking the camera, flashing white, playing
                // a sound and adding an explosion.
                if (explodingTimer == 50 || explodingTimer == 100 || explodingTimer == 150 || explodingTimer == 200 || explodingTimer == 250)
                {
                    Game1.Camera.Shake(5, 0.95f);
                    Game1.white = Game1.RandomNumber.Next(20);
                    Game1.playSoundCue("boss_finalExplosionSmall", Position);
                    Game1.Camera.Shake(4, 0.95f);
                    Game1.white = Game1.RandomNumber.Next(30);

                    if (explodingTimer == 30)
                    {
                        for (int p = 0; p < Game1.allProjectiles.Count; p++)
                        {
                            Game1.allProjectiles[p].Alive = false;
                        }
                    }

                    // Picks between two explosion variants, 0 or 1.
                    int cool = Game1.RandomNumber.Next(2);
                    // The explosion lands at a random point inside the boss's 64x64 box.
                    Game1.explosions.Add(new Explosion_Boss(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), cool));
                    // Setting DamageTimer to 70 makes Draw use the highlighted rows for a moment
                    // after each blast.
                    DamageTimer = 70;
                    Game1.Camera.Shake(10, 0.95f);

                }
                // At update 300, NewDie sets Alive to false and spawns the reward.
                if (explodingTimer == 300)
                {
                    NewDie();
                }

                // Only this branch counts DamageTimer down, by elapsed milliseconds, and it clamps
                // the result at 0 so the Draw check `> 0` ends cleanly.
                if (DamageTimer > 0)
                    DamageTimer -= gameTime.ElapsedGameTime.Milliseconds;

                if (DamageTimer < 0)
                {
                    DamageTimer = 0;

                }
                // Skipping base.Update here means the base class runs nothing during the
                // explosion.
                return;
            }

            // Pre-fight idle: Row 1, alternating frames 5 and 6 every 220 ms.
            if (onPattern == -1)
            {
                Row = 1;
                this.currentAnimation = Animations.idle;
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 220)
                {
                    Timer = 0;
                    Frame += 1;
                    if (Frame > 6)
                        Frame = 5;
                }
            }
            else
            {
                // Counts down the platform-contact grace. If no contact refreshes it to 2, it
                // reaches 0 and the next contact records a new offset.
                if (this.touchingPlatform > 0)
                    touchingPlatform--;

                #region pattern first option
                // Restarts the cycle on the update after it ended, resetting the timers and frame
                // so the new state starts from its beginning.
                if (donePattern)
                {
                    donePattern = false;
                    onPattern++;
                    // With only one entry in patterns, onPattern wraps straight back to 0.
                    if (onPattern > patterns.Length - 1)
                    {
                        onPattern = 0;
                    }
                    this.currentAnimation = (Animations)patterns[onPattern];
                    this.secondTimer = 0;
                    Timer = 0;
                    Frame = 0;
                    // teleportOut counts its frames down, so it needs to start from its last
                    // frame.
                    if (this.currentAnimation == Animations.teleportOut)
                        Frame = 12;

                }
                #endregion

                // A multiplier on every frame delay. At full health, 80f * speed is 160 ms per
                // frame; below 300 health it is 136 ms, so the boss animates and attacks faster.
                float speed = 2f;
                if (this.Health < 300)
                {
                    speed = 1.7f;

                }
                // Timer accumulates milliseconds. Each state compares it against its own delay and
                // resets it to 0 when it advances a frame.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                #region intro
                // The post-bomb pause: the boss holds frame 0 of row 0 for 61 updates, then flags
                // the cycle as done.
                if (this.currentAnimation == Animations.idle)
                {
                    Row = 0;
                    Frame = 0;
                    secondTimer++;
                    if (secondTimer > 60)
                    {
                        donePattern = true;
                        secondTimer = 0;
                    }
                }
                else if (this.currentAnimation == Animations.jump)
                {
                    // The jump plays frames 0–5 at 160 ms each at full health.
                    if (Timer > 80f * speed)
                    {
                        // Checked before the increment, so the launch happens as frame 1 advances
                        // to 2.
                        if (Frame == 1)
                        {
                            // An upward launch that gravity reduces by 0.2 per update. The
                            // platforms stop rotating so the next teleport target holds still.
                            Velocity.Y = -6;
                            foreach (LevelObject alevelobject in Game1.CurrentLevel.LevelObjects)
                            {
                                if (alevelobject is RotatingPlatform)
                                    alevelobject.Velocity.X = 0;
                            }
                        }
                        Timer = 0;
                        Frame += 1;

                        // After the last jump frame, the boss starts teleporting out from frame 11
                        // and is lifted 32 px to line up with the teleport sheet.
                        if (Frame > 5)
                        {
                            Game1.playSoundCue("teleport_teleportOut", Position);
                            this.currentAnimation = Animations.teleportOut;
                            Position.Y -= 32;
                            Frame = 11;
                        }
                    }
                }
                #endregion
                #region teleportIn
                else if (this.currentAnimation == Animations.teleportIn)
                {
                    // Teleporting in plays frames 0–12 at 70 ms each at full health, with a white
                    // sparkle added per frame.
                    if (Timer > 35f * speed)
                    {
                        Timer = 0;
                        Frame += 1;
                        Game1.particles.Add(new Particle(Position + new Vector2(0, 0) + new Vector2(Game1.RandomNumber.Next(-32, 32), Game1.RandomNumber.Next(-32, 32)), new Vector2(0, -1), 1, 1, Game1.RandomNumber.Next(222, 255), new Color(255, 255, 255), 1, "whiteLight", 70.6456f, Game1.RandomNumber.Next(4, 10)));
                        // The arrival has finished, so one teleport is counted and the next attack
                        // is chosen.
                        if (Frame > 12)
                        {
                            goAroundInt--;
                            // Below 7, the spaz option is removed and every arrival goes straight
                            // into a ground punch.
                            if (goAroundInt < 7)
                            {
                                Game1.playSoundCue("teleport_swipeUpPoundDown", Position);
                                Frame = 0;
                                Velocity.Y = 8;
                                currentAnimation = Animations.groundPunch;
                                Position.Y += 64;
                            }
                            else if (Game1.RandomNumber.Next(10) > 5)
                            {
                                // Next(10) > 5 matches 6–9, so four arrivals in ten start the
                                // hover attack.
                                Frame = 0;
                                this.currentAnimation = Animations.spaz;
                                Game1.playSoundCue("teleport_hoverStaticFull", Position);
                                secondTimer = 0;

                                // The platforms turn at 0.5 during the hover. The last hover loop
                                // stops them again.
                                foreach (LevelObject alevelobject in Game1.CurrentLevel.LevelObjects)
                                {
                                    if (alevelobject is RotatingPlatform)
                                        alevelobject.Velocity.X = 0.5f;
                                }
                            }
                            else
                            {
                                // The other six in ten arrivals ground-punch: the boss drops 64 px
                                // and falls at speed 8.
                                Game1.playSoundCue("teleport_swipeUpPoundDown", Position);
                                Frame = 0;
                                Velocity.Y = 8;
                                currentAnimation = Animations.groundPunch; 
                                Position.Y += 64;
                            }

                        }
                    }
                }
                #endregion
                #region teleportOUT
                else if (this.currentAnimation == Animations.teleportOut)
                {
                    // Teleporting out counts Frame down at 70 ms per step at full health and
                    // vanishes when Frame passes 0.
                    if (Timer > 35f * speed)
                    {
                        Timer = 0;
                        Frame -= 1;
                        Game1.particles.Add(new Particle(Position + new Vector2(0, 0) + new Vector2(Game1.RandomNumber.Next(-32, 32), Game1.RandomNumber.Next(-32, 32)), new Vector2(0, -1), 1, 1, Game1.RandomNumber.Next(222, 255), new Color(255, 255, 255), 1, "whiteLight", 70.6456f, Game1.RandomNumber.Next(4, 10)));
                        // Frame 1 is where the destination is picked, so it is settled before the
                        // move at Frame < 0.
                        if (Frame == 1)
                        {
                            // Cleared so the checks below can tell whether any platform matched.
                            newTeleportPosition = Vector2.Zero;
                            // The destination prefers the platform the player stands over and
                            // otherwise takes a random one.
                            if (goAroundInt < 7)
                            {
                                Rectangle playerRectangle = Game1.player.GetRectangle();

                                Rectangle levelRect = new Rectangle(0, 0, 0, 0);
                                foreach (LevelObject alevelobject in Game1.CurrentLevel.LevelObjects)
                                {
                                    if (alevelobject is RotatingPlatform)
                                    {
                                        // A 300x150 zone starting 64 px left of and 160 px above
                                        // the platform's position. For a platform at (400,600),
                                        // the zone spans x 336–636 and y 440–590, and the
                                        // destination is (496,472).
                                        levelRect = new Rectangle((int)alevelobject.Position.X - 64, (int)alevelobject.Position.Y - 160, 300, 150);

                                        if (levelRect.Intersects(playerRectangle))
                                        {
                                            this.newTeleportPosition.X = alevelobject.Position.X + 96;
                                            this.newTeleportPosition.Y = alevelobject.Position.Y - 128;
                                            // The first matching platform in LevelObjects order
                                            // wins.
                                            break;
                                        }

                                    }
                                }
                                if (newTeleportPosition == Vector2.Zero)
                                {
                                    // randomSpot is 0–5 and drops by one per platform. The pick is
                                    // the platform where it falls below 1: 0 or 1 picks the first
                                    // platform, 2 the second, 5 the fifth. With too few platforms,
                                    // nothing matches and the destination stays Vector2.Zero.
                                    int randomSpot = Game1.RandomNumber.Next(6);
                                    foreach (LevelObject alevelobject in Game1.CurrentLevel.LevelObjects)
                                    {
                                        if (alevelobject is RotatingPlatform)
                                        {
                                            randomSpot--;
                                            if (randomSpot < 1)
                                            {
                                                this.newTeleportPosition.X = alevelobject.Position.X + 96;
                                                this.newTeleportPosition.Y = alevelobject.Position.Y - 128;
                                                break;
                                            }

                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The same choice as above, used while goAroundInt is 7 or more.
                                Rectangle playerRectangle = Game1.player.GetRectangle();

                                Rectangle levelRect = new Rectangle(0, 0, 0, 0);
                                foreach (LevelObject alevelobject in Game1.CurrentLevel.LevelObjects)
                                {
                                    if (alevelobject is RotatingPlatform)
                                    {
                                        levelRect = new Rectangle((int)alevelobject.Position.X - 64, (int)alevelobject.Position.Y - 160, 300, 150);

                                        if (levelRect.Intersects(playerRectangle))
                                        {
                                            this.newTeleportPosition.X = alevelobject.Position.X + 96;
                                            this.newTeleportPosition.Y = alevelobject.Position.Y - 128;
                                            break;
                                        }

                                    }
                                }
                                if (newTeleportPosition == Vector2.Zero)
                                {
                                    int randomSpot = Game1.RandomNumber.Next(6);
                                    foreach (LevelObject alevelobject in Game1.CurrentLevel.LevelObjects)
                                    {
                                        if (alevelobject is RotatingPlatform)
                                        {
                                            randomSpot--;
                                            if (randomSpot < 1)
                                            {
                                                this.newTeleportPosition.X = alevelobject.Position.X + 96;
                                                this.newTeleportPosition.Y = alevelobject.Position.Y - 128;
                                                break;
                                            }

                                        }
                                    }
                                }

                            }
                        }
                        // Frame goes below 0 only after frame 0 has shown. The move happens here,
                        // so a destination still at Vector2.Zero places the boss at the world
                        // origin.
                        if (Frame < 0)
                        {
                            Game1.playSoundCue("teleport_teleportIn", Position);
                            Frame = 0;
                            this.currentAnimation = Animations.teleportIn;
                            this.Position = newTeleportPosition;
                        }
                    }
                }
                #endregion
                #region GroundPUNCH
                else if (this.currentAnimation == Animations.groundPunch)
                {
                    // The punch slows as it plays: at full health each frame takes 160 ms, frame 5
                    // takes 200 ms, and frames 6–7 take 240 ms.
                    int amount = (int)(80f * speed);
                    if (Frame > 4)
                        amount = (int)(100 * speed);
                    if (Frame > 5)
                        amount = (int)(120 * speed);
                    if (Timer > amount)
                    {
                        Timer = 0;
                        Frame += 1;
                        // Frame 4 is pushed back to 3, so the falling pose holds until the landing
                        // code below sets Frame to 4.
                        if (Frame == 4)
                        {
                            Frame = 3;
                        }
                        // The impact frame. The hit box is 200x56, reaching 100 px to each side of
                        // the boss and from 24 px above its centre to 32 px below, and it deals 5
                        // damage.
                        if (Frame == 5)
                        {
                            Game1.Camera.Shake(10,0.96f);
                            Rectangle playerRectangle = Game1.player.GetRectangle();
                            Rectangle punchRectangle = new Rectangle((int)Position.X - 100, (int)Position.Y - 24, 200, 56);
                            if (punchRectangle.Intersects(playerRectangle))
                            {
                                Game1.player.DamagePlayer(5, Vector2.Zero,0);
                            }
                        }
                        // The punch has finished. In forced rounds the boss jumps again; otherwise
                        // it turns the platforms, faces the player and draws its gun.
                        if (Frame > 7)
                        {
                            Frame = 0;

                            if (goAroundInt < 7)
                                this.currentAnimation = Animations.jump;
                            else
                            {
                                foreach (LevelObject alevelobject in Game1.CurrentLevel.LevelObjects)
                                {
                                    if (alevelobject is RotatingPlatform)
                                        alevelobject.Velocity.X = 0.5f;
                                }
                                // direction 1 means the player is to the right. Draw flips the
                                // sprite and muzzle flash by this value.
                                if (Game1.player.position.X > this.Position.X)
                                    this.direction = 1;
                                else
                                    this.direction = -1;
                                this.currentAnimation = Animations.gunDraw;
                            }
                        }
                    }

                }
                #endregion
                #region gunDraw
                else if (this.currentAnimation == Animations.gunDraw)
                {
                    // The gun draw plays frames 0–6, then the horizontal shot starts.
                    if (Timer > 80f * speed)
                    {
                        Timer = 0;
                        Frame += 1;
                        if (Frame > 6)
                        {
                            this.currentAnimation = Animations.shootLeft;
                            Frame = 0;
                        }
                    }
                }
                #endregion
                #region shootLeft
                else if (this.currentAnimation == Animations.shootLeft)
                {
                    if (Timer > 80f * speed)
                    {
                        Timer = 0;
                        Frame += 1;
                        // On frame 3, three bullets leave 16 px ahead of and 16 px above the boss
                        // at horizontal speed 7 toward the facing side, one level and two angled
                        // ±3 vertically.
                        if (Frame == 3)
                        {
                            Game1.playSoundCue("teleport_blaster", Position);
                            Game1.allProjectiles.Add(new Bullet_E_RedSmall(Position + new Vector2(direction * 16, -16), new Vector2(7 * direction, 0)));
                            Game1.allProjectiles.Add(new Bullet_E_RedSmall(Position + new Vector2(direction * 16, -16), new Vector2(7 * direction, 3)));
                            Game1.allProjectiles.Add(new Bullet_E_RedSmall(Position + new Vector2(direction * 16, -16), new Vector2(7 * direction, -3)));
                        }
                        if (Frame > 6)
                        {
                            this.currentAnimation = Animations.shootUp;
                            Frame = 0;
                            // A larger Y means the player is lower on screen, so the next volley
                            // goes down; otherwise it goes up.
                            if (Game1.player.position.Y > this.Position.Y)
                                this.currentAnimation = Animations.shootDown;
                        }
                    }
                }
                #endregion
                #region shootUp
                else if (this.currentAnimation == Animations.shootUp)
                {
                    if (Timer > 80f * speed)
                    {
                        Timer = 0;
                        Frame += 1;
                        // One bullet straight up and two angled ±3 sideways, spawned 16 px above
                        // the centre.
                        if (Frame == 3)
                        {
                            Game1.playSoundCue("teleport_blaster", Position);
                            Game1.allProjectiles.Add(new Bullet_E_RedSmall(Position + new Vector2(0, -16), new Vector2(0, -7)));
                            Game1.allProjectiles.Add(new Bullet_E_RedSmall(Position + new Vector2(0, -16), new Vector2(-3, -7)));
                            Game1.allProjectiles.Add(new Bullet_E_RedSmall(Position + new Vector2(0, -16), new Vector2(3, -7)));
                        }
                        if (Frame > 6)
                        {

                            // placeBomb is shared with shootDown, so the alternation runs across
                            // both kinds of volley.
                            if (placeBomb)
                                placeBomb = false;
                            else
                                placeBomb = true;

                            if (placeBomb)
                            {
                                // The shared cue slot is stopped and disposed before a new
                                // bomb-arming cue replaces it, so only one such cue plays at a
                                // time.
                                Game1.sfx_MarioStar.Stop(AudioStopOptions.Immediate);
                                Game1.sfx_MarioStar.Dispose();
                                Game1.sfx_MarioStar = Game1.soundBank.GetCue("teleport_bombSet");
                                Game1.sfx_MarioStar.Play();
                                // Bomb cycles go through dropBomb and then idle before restarting.
                                // Non-bomb cycles set donePattern and restart at jump on the next
                                // update.
                                this.currentAnimation = Animations.dropBomb;
                            }
                            else
                                donePattern = true;
                            Frame = 0;

                        }

                    }
                }
                #endregion
                #region shootDown
                else if (this.currentAnimation == Animations.shootDown)
                {
                    if (Timer > 80f * speed)
                    {
                        Timer = 0;
                        Frame += 1;
                        if (Frame == 3)
                        {
                            Game1.playSoundCue("teleport_blaster", Position);
                            // The mirror of shootUp: one bullet down and two angled, spawned 16 px
                            // below the centre.
                            Game1.allProjectiles.Add(new Bullet_E_RedSmall(Position + new Vector2(0, 16), new Vector2(0, 7)));
                            Game1.allProjectiles.Add(new Bullet_E_RedSmall(Position + new Vector2(0, 16), new Vector2(-3, 7)));
                            Game1.allProjectiles.Add(new Bullet_E_RedSmall(Position + new Vector2(0, 16), new Vector2(3, 7)));
                        }
                        if (Frame > 6)
                        {
                            if (placeBomb)
                                placeBomb = false;
                            else
                                placeBomb = true;

                            if (placeBomb)
                            {
                                Game1.sfx_MarioStar.Stop(AudioStopOptions.Immediate);
                                Game1.sfx_MarioStar.Dispose();
                                Game1.sfx_MarioStar = Game1.soundBank.GetCue("teleport_bombSet");
                                Game1.sfx_MarioStar.Play();
                                this.currentAnimation = Animations.dropBomb;
                            }
                            else
                                donePattern = true;
                            Frame = 0;

                        }

                    }
                }
                #endregion
                #region SPAZ
                else if (this.currentAnimation == Animations.spaz)
                {
                    // The hover attack loops frames 0–5. Gravity and collisions are skipped in
                    // this state, so the boss stays where it arrived.
                    if (Timer > 80f * speed)
                    {
                        Timer = 0;
                        Frame += 1;
                        if (Frame == 3)
                        {
                            // A red flash starts only when the previous one has mostly faded,
                            // which keeps the flashes from stacking.
                            if (Game1.red < 10)
                                Game1.red = Game1.RandomNumber.Next(30, 90);

                            // secondTimer counts completed loops: loops 0 and 4 fire a ring offset
                            // by 30°, loops 2 and 6 fire a ring at 0°, and the odd loops don't
                            // fire. The rings alternate so the gaps shift between volleys.
                            if (secondTimer % 4 == 0)
                            {

                                Game1.playSoundCue("teleport_hoverBlaster", Position);
                                for (float f = 30; f < 360; f += 60)
                                {
                                    // The direction is (sin f, −cos f) * 6, measured clockwise
                                    // from up on a y-down screen: f = 0 gives (0,−6), straight up,
                                    // and f = 90 gives (6,0), right. Six bullets fire 60° apart.
                                    Bullet_E_RedMedium redMEd = new Bullet_E_RedMedium(Position, new Vector2((float)Math.Sin(MathHelper.ToRadians(f)), -(float)Math.Cos(MathHelper.ToRadians(f))) * 6);
                                    redMEd.trailOn = true;
                                    Game1.allProjectiles.Add(redMEd);
                                }
                            }
                            else if (secondTimer % 2 == 0)
                            {
                                Game1.playSoundCue("teleport_hoverBlaster", Position);
                                for (float f = 0; f < 360; f += 60)
                                {
                                    Bullet_E_RedMedium redMEd = new Bullet_E_RedMedium(Position, new Vector2((float)Math.Sin(MathHelper.ToRadians(f)), -(float)Math.Cos(MathHelper.ToRadians(f))) * 6);
                                    redMEd.trailOn = true;
                                    Game1.allProjectiles.Add(redMEd);
                                }
                            }

                        }
                        else if (Frame > 5)
                        {
                            // Each pass over frame 5 counts a loop. After the eighth loop
                            // (secondTimer 8), the boss snaps to newTeleportPosition, the point
                            // where it last arrived, and teleports out from frame 12.
                            secondTimer++;
                            if (secondTimer > 7)
                            {
                                Frame = 12;
                                this.currentAnimation = Animations.teleportOut;
                                this.Position = newTeleportPosition;
                            }

                            else
                            {
                                Frame = 0;

                            }
                        }
                        // On frame 3 of the final loop (secondTimer 7), the platforms stop so the
                        // next teleport target holds still.
                        if(Frame == 3 && secondTimer > 6)
                        {
                            foreach (LevelObject alevelobject in Game1.CurrentLevel.LevelObjects)
                            {
                                if (alevelobject is RotatingPlatform)
                                    alevelobject.Velocity.X = 0;
                            }
                        }
                    }
                }
                #endregion
                #region DropBomb
                else if (this.currentAnimation == Animations.dropBomb)
                {
                    if (Timer > 80f * speed)
                    {
                        Timer = 0;
                        Frame += 1;
                        // Frame 4 arms the bomb. The test box is 64x64 with its top-left at the
                        // boss's centre, and each platform is tested as a 16 px strip along its
                        // top. The first platform that overlaps gets bombTimer 5000.
                        if (Frame == 4)
                        {
                            Rectangle punchRectangle = new Rectangle((int)Position.X, (int)Position.Y, 64, 64);
                            Rectangle levelRect = new Rectangle(0, 0, 0, 0);
                            foreach (LevelObject alevelobject in Game1.CurrentLevel.LevelObjects)
                            {
                                if (alevelobject is RotatingPlatform)
                                {
                                    levelRect = new Rectangle((int)alevelobject.Position.X, (int)alevelobject.Position.Y, (int)alevelobject.Size.X, 16);

                                    if (levelRect.Intersects(punchRectangle))
                                    {
                                        ((RotatingPlatform)alevelobject).bombTimer = 5000;
                                        break;
                                    }

                                }
                            }
                        }
                        // After the bomb, the boss returns to idle, which waits 61 updates before
                        // the cycle restarts.
                        if (Frame > 6)
                        {

                            this.currentAnimation = Animations.idle;
                            Frame = 0;
                        }

                    }
                }
                #endregion
                // When the forced punch rounds count down to 0, a new run of 12–15 teleports is
                // drawn. The arrival that reached 0 has already been handled as a punch.
                if (goAroundInt < 1)
                    goAroundInt = Game1.RandomNumber.Next(12, 16);
                #region general gravity etc.
                // Gravity and all collisions are skipped during spaz, so the boss hovers and isn't
                // pushed by tiles or platforms.
                if (this.currentAnimation != Animations.spaz)
                {
                    // Gravity applies in these states only. Teleporting keeps its height, as do
                    // punch frames 0–1. Velocity.Y grows by 0.2 per update until it reaches 5, and
                    // larger values set elsewhere, such as the punch's 8, aren't reduced.
                    if ((this.currentAnimation == Animations.groundPunch && Frame > 1) || this.currentAnimation == Animations.jump || this.currentAnimation == Animations.idle || this.currentAnimation == Animations.gunDraw || this.currentAnimation == Animations.shootDown || this.currentAnimation == Animations.shootLeft || this.currentAnimation == Animations.shootUp || this.currentAnimation == Animations.dropBomb)
                    {
                        this.Position.Y += this.Velocity.Y;
                        if (this.Velocity.Y < 5)
                            this.Velocity.Y += .2f;

                    }

                    int gridRows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                    int gridColumns = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                    // Only tiles near the boss are tested: columns from 3 left to 2 right of its
                    // tile and rows from 2 above to 2 below, because the end indices are
                    // exclusive. For a boss in tile column 10, row 5, that is columns 7–12 and
                    // rows 3–7.
                    int startColumn = (int)(Position.X / Game1.TileSize) - 3;
                    int endColumn = (int)(Position.X / Game1.TileSize) + 3;

                    int startRow = (int)(Position.Y / Game1.TileSize) - 2;
                    int endRow = (int)(Position.Y / Game1.TileSize) + 3;

                    // The window is clamped to the grid bounds so that indexing near the edges
                    // stays inside the array.
                    if (startColumn < 0)
                        startColumn = 0;
                    if (endColumn > gridColumns)
                        endColumn = gridColumns;

                    if (startRow < 0)
                        startRow = 0;
                    if (endRow > gridRows)
                        endRow = gridRows;

                    // A box of Size centred on Position, matching the boss's body.
                    Rectangle aRectangle = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);

                    // onGround is cleared every update and set again only by a landing this
                    // update.
                    onGround = false;
                    #region Collision bottom and top
                    for (int i = startRow; i < endRow; i++)
                    {
                        for (int j = startColumn; j < endColumn; j++)
                        {

                            // Only cells holding 1 are solid to the boss.
                            if (Game1.CurrentLevel.Grid_Collision[i, j] == 1)
                            {
                                Rectangle levelRect = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                if (aRectangle.Intersects(levelRect))
                                {
                                    // The boss's top is below the tile's top, so it hit the tile
                                    // from underneath: it is pushed below the tile and its upward
                                    // speed is cancelled. Otherwise it has landed on top.
                                    if (Position.Y - Size.Y / 2 > i * Game1.TileSize)
                                    {

                                        Velocity.Y = 0;
                                        Position.Y = (i) * Game1.TileSize + Game1.TileSize + Size.Y / 2;
                                    }
                                    else
                                    {
                                        // Landing ends the held falling frame of a ground punch
                                        // and moves it on to the impact frames.
                                        if (currentAnimation == Animations.groundPunch && Frame < 4)
                                        {
                                            Frame = 4;
                                        }
                                        onGround = true;
                                        Position.Y = (i) * Game1.TileSize - Size.Y / 2;
                                        // A small downward speed keeps the boss pressed into the
                                        // floor, so it touches the tile again next update and
                                        // stays grounded.
                                        Velocity.Y = 1;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    #region Collision rotating platform
                    // Only the lower half of the body is tested against platforms, so a platform
                    // passing at head height doesn't catch the boss.
                    aRectangle = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y, (int)Size.X, (int)Size.Y / 2);

                    foreach (LevelObject alevelobject in Game1.CurrentLevel.LevelObjects)
                    {
                        if (alevelobject is RotatingPlatform)
                        {
                            // Each platform is treated as a 16 px strip starting at its Position,
                            // which is used as its top-left corner.
                            Rectangle levelRect = new Rectangle((int)alevelobject.Position.X, (int)alevelobject.Position.Y, (int)alevelobject.Size.X, 16);

                            if (levelRect.Intersects(aRectangle))
                            {

                                if (currentAnimation == Animations.groundPunch && Frame < 4)
                                {
                                    Frame = 4;
                                }
                                // The boss is placed so that its bottom sits on the platform's top
                                // edge.
                                onGround = true;
                                Position.Y = (int)alevelobject.Position.Y - Size.Y / 2;
                                if (touchingPlatform == 0)
                                {
                                    // On the first contact frame, the offset is recorded. On later
                                    // frames the boss follows the platform. For example, a
                                    // platform at X 400 under a boss at X 430 gives an offset of
                                    // −30, and if the platform moves to 405 the boss moves to 435.
                                    rotplatXpos = (int)alevelobject.Position.X - (int)Position.X;
                                }
                                else
                                {
                                    Position.X = alevelobject.Position.X - rotplatXpos;
                                }
                                // Downward speed 4 keeps the lower half overlapping the strip, so
                                // the contact is found again next update.
                                Velocity.Y = 4;
                                // Refreshes the grace so the next contact keeps the recorded
                                // offset instead of recording a new one.
                                touchingPlatform = 2;
                            }

                        }
                    }
                    #endregion
                    #region Collision horizontal
                    // Horizontal movement is applied after the vertical fixes, and the box is
                    // rebuilt from the updated position.
                    Position.X += Velocity.X;

                    aRectangle = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);

                    for (int i = startRow; i < endRow; i++)
                    {
                        for (int j = startColumn; j < endColumn; j++)
                        {

                            if (Game1.CurrentLevel.Grid_Collision[i, j] == 1)
                            {
                                Rectangle levelRect = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                if (aRectangle.Intersects(levelRect))
                                {
                                    // A centre right of the tile's left edge means the boss
                                    // entered from the right: it is pushed out to that side, and
                                    // its X speed is reversed if it was heading into the tile.
                                    if (Position.X > j * Game1.TileSize)
                                    {
                                        Position.X = (j) * Game1.TileSize + Game1.TileSize + Size.X / 2;
                                        if (Velocity.X < 0)
                                            Velocity.X *= -1;
                                    }
                                    else
                                    {
                                        Position.X = (j) * Game1.TileSize - Size.X / 2;
                                        if (Velocity.X > 0)
                                            Velocity.X *= -1;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                #endregion
                #region effects
                // The sprites face left unflipped, so facing right flips them.
                if (direction == 1)
                    this.Se = SpriteEffects.FlipHorizontally;
                else
                    this.Se = SpriteEffects.None;
                #endregion

                // cameraShake drops by 0.1 per update and shakes the camera only while it is above
                // 0.5. A value of 1.0 gives about five updates of shaking.
                if (this.cameraShake > 0)
                {
                    if (this.cameraShake > 0.5f)
                        Game1.Camera.Shake(5, 0.95f);
                    cameraShake -= 0.1f;
                }
                // base.Update runs only on the living path; the explosion branch returned earlier.
                base.Update(gameTime);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Row is 1 before the fight and 0 during it. Adding 192 (six 32 px rows) selects the
            // highlighted copy of the row while DamageTimer is positive.
            if (this.currentAnimation == Animations.idle)
            {
                if (DamageTimer > 0)
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 32, 192 + Row * 32, 32, 32), Color.White, 0, new Vector2(16, 21), 4, SpriteEffects.None, Zdepth);
                else
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 32, Row * 32, 32, 32), Color.White, 0, new Vector2(16, 21), 4, SpriteEffects.None, Zdepth);
            }
            else if (this.currentAnimation == Animations.jump || this.currentAnimation == Animations.hit || this.currentAnimation == Animations.shootDown || this.currentAnimation == Animations.shootLeft || this.currentAnimation == Animations.shootUp || this.currentAnimation == Animations.gunDraw)
            {
                // Only the sideways shot and the gun draw are mirrored by Se. The rows come
                // straight from the enum value, so shootLeft (3) reads y 96, or 288 while
                // highlighted.
                if (this.currentAnimation == Animations.shootLeft || this.currentAnimation == Animations.gunDraw)
                {
                    if (DamageTimer > 0)
                        spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 32, 192 + (int)this.currentAnimation * 32, 32, 32), Color.White, 0, new Vector2(16, 21), 4, Se, Zdepth);
                    else
                        spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 32, (int)this.currentAnimation * 32, 32, 32), Color.White, 0, new Vector2(16, 21), 4, Se, Zdepth);

                }
                else
                    if (DamageTimer > 0)
                        spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 32, 192 + (int)this.currentAnimation * 32, 32, 32), Color.White, 0, new Vector2(16, 21), 4, SpriteEffects.None, Zdepth);
                    else
                        spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 32, (int)this.currentAnimation * 32, 32, 32), Color.White, 0, new Vector2(16, 21), 4, SpriteEffects.None, Zdepth);
            }
            else if (this.currentAnimation == Animations.teleportIn || this.currentAnimation == Animations.teleportOut)
            {
                // The teleport sheet uses 48 px frames centred on the origin and scaled by 4. Both
                // teleport directions share it, one stepping forward through the frames and the
                // other backward.
                spriteBatch.Draw(teleport, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 48, 0, 48, 48), Color.White, 0, new Vector2(24, 24), 4, SpriteEffects.None, Zdepth);
            }
            else if (this.currentAnimation == Animations.groundPunch)
            {
                // Punch frames are 54x33. The second row (y 33) is the highlighted copy, and the
                // frame is drawn 4 px left to line up with the body.
                if (DamageTimer > 0)
                    spriteBatch.Draw(groundPunch, new Vector2((int)Position.X - 4, (int)Position.Y), new Rectangle(Frame * 54, 33, 54, 33), Color.White, 0, new Vector2(26, 25), 4, SpriteEffects.None, Zdepth);
                else
                    spriteBatch.Draw(groundPunch, new Vector2((int)Position.X - 4, (int)Position.Y), new Rectangle(Frame * 54, 0, 54, 33), Color.White, 0, new Vector2(26, 25), 4, SpriteEffects.None, Zdepth);
            }
            else if (this.currentAnimation == Animations.spaz)
            {
                // Hover frames are 80x80, centred and scaled by 4. Row 80 is the highlighted copy.
                if (DamageTimer > 0)
                    spriteBatch.Draw(spaz, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 80, 80, 80, 80), Color.White, 0, new Vector2(40, 40), 4, SpriteEffects.None, Zdepth);
                else
                    spriteBatch.Draw(spaz, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 80, 0, 80, 80), Color.White, 0, new Vector2(40, 40), 4, SpriteEffects.None, Zdepth);

            }
            else if (this.currentAnimation == Animations.dropBomb)
            {
                if (DamageTimer > 0)
                    spriteBatch.Draw(dropBomb, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 32, 32, 32, 32), Color.White, 0, new Vector2(16, 21), 4, SpriteEffects.None, Zdepth);
                else
                    spriteBatch.Draw(dropBomb, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 32, 0, 32, 32), Color.White, 0, new Vector2(16, 21), 4, SpriteEffects.None, Zdepth);
            }
            // The muzzle flash shows from frame 3, so column Frame − 3 runs 0–3. Up and down
            // flashes are rotated ±90°, and shootUp also steps its column by Timer / 40.
            if (this.currentAnimation == Animations.shootDown || this.currentAnimation == Animations.shootLeft || this.currentAnimation == Animations.shootUp)
            {
                if (Frame > 2)
                {
                    if (this.currentAnimation == Animations.shootUp)
                        spriteBatch.Draw(muzzleFlash, new Vector2((int)Position.X + 24, (int)Position.Y - 104), new Rectangle((Frame - 3 + (int)Timer / 40) * 21, 0, 21, 28), Color.White, (float)Math.PI / 2, new Vector2(0, 14), 4, SpriteEffects.None, Zdepth + 2);
                    else if (this.currentAnimation == Animations.shootDown)
                        spriteBatch.Draw(muzzleFlash, new Vector2((int)Position.X - 24, (int)Position.Y + 112), new Rectangle((Frame - 3) * 21, 0, 21, 28), Color.White, -(float)Math.PI / 2, new Vector2(0, 14), 4, SpriteEffects.None, Zdepth + 2);

                    else if (this.direction == 1)
                        spriteBatch.Draw(muzzleFlash, new Vector2((int)Position.X + 40, (int)Position.Y + 4), new Rectangle((Frame - 3) * 21, 0, 21, 28), Color.White, 0, new Vector2(0, 14), 4, SpriteEffects.FlipHorizontally, Zdepth + 2);
                    else if (this.direction == -1)
                        spriteBatch.Draw(muzzleFlash, new Vector2((int)Position.X - 124, (int)Position.Y + 4), new Rectangle((Frame - 3) * 21, 0, 21, 28), Color.White, 0, new Vector2(0, 14), 4, SpriteEffects.None, Zdepth + 2);

                }
            }
        }

        public override void Die()
        {
            // Achievement, music pause, analytics and story objective are handled once, at the
            // moment of death.
            Game1.Achievementer.CheckAchievment(39); 
            Game1.CurrentMusic.Pause();
            Game1.Analytiker.LogSomething("beat TELEPORT BOSS");
            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.engine_Teleport_IsDead;
            // A non-zero explodingTimer switches Update to the 300-update explosion sequence,
            // anchored at the current position.
            this.explodingTimer = 1;
            shakePos = Position;

            // The platforms stop turning and any armed bombs are cleared, so nothing harms the
            // player during the sequence.
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is RotatingPlatform)
                {
                    Game1.CurrentLevel.LevelObjects[i].Velocity.X = 0;
                    ((RotatingPlatform)Game1.CurrentLevel.LevelObjects[i]).bombTimer = 0;
                }
            }


            // Every live projectile is killed, the boss's own and the player's.
            for (int i = 0; i < Game1.allProjectiles.Count; i++)
            {
                Game1.allProjectiles[i].KillProjectile(-1, -1);
            }

            for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
            {
                
                // Boss_Teleport instances are skipped, so this method isn't entered again for
                // itself.
                if (!(Game1.CurrentLevel.Enemies[i] is Boss_Teleport))
                {
                    Game1.CurrentLevel.Enemies[i].Die();
                }
            }

            // The player can't move until NewDie gives control back.
            Game1.player.RemoveControls = true;

            for (int i = 0; i < Game1.CurrentLevel.AnimatedTiles.Count; i++)
            {
                // After RemoveAt, the later items shift down by one, and i-- makes the loop check
                // the item that moved into slot i instead of skipping it.
                if (Game1.CurrentLevel.AnimatedTiles[i].name.Contains("spikeJet-22x34-3") || Game1.CurrentLevel.AnimatedTiles[i].name.Contains("spikeParticle-22x34-15"))
                {
                    Game1.CurrentLevel.AnimatedTiles.RemoveAt(i);
                    i--;
                }
            }
            for (int i = 0; i < Game1.CurrentLevel.Lights.Count; i++)
            {
                // The same remove-and-step-back pattern as above, applied to the matching lights.
                if (Game1.CurrentLevel.Lights[i].name.Contains("spikelight-17x22"))
                    {
                        Game1.CurrentLevel.Lights.RemoveAt(i);
                        i--;
                }
            }

            //REMOVE COLLISIONS TO GET OUT
            int gridRows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int gridColumns = Game1.CurrentLevel.Grid_Collision.GetLength(1);

            // This scans the whole grid, not just near the boss. Only cells holding 7 change;
            // solid 1 cells and every other value stay.
            for (int i = 0; i < gridRows; i++)
            {
                for (int j = 0; j < gridColumns; j++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 7)
                        Game1.CurrentLevel.Grid_Collision[i, j] = 0;
                }
            }
        }

        public void NewDie()
        {
            // The closing effects run at update 300 of the explosion sequence.
            Game1.playSoundCue("blank099", Position);
            // The current music cue is stopped and disposed before a new cue replaces it in the
            // shared slot.
            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
            Game1.CurrentMusic.Dispose();
            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_800");
            Game1.CurrentMusic.Play();
            Game1.gui.showBossHealthBar = false;
            // The reward item spawns where the boss died, with GLOBALid 11.
            InventoryItem apuzzle = new InventoryItem(Position);
            apuzzle.GLOBALid = 11;
            Game1.CurrentLevel.LevelObjects.Add(apuzzle);
            Game1.player.RemoveControls = false;
            // Setting Alive to false ends this enemy's updates and drawing from here on.
            Alive = false;

            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("boss_finalExplosion",Position);
            Game1.Camera.Shake(12, 0.98f);
            Game1.white = Game1.RandomNumber.Next(50, 80);
            // A large debris piece is thrown from within 64 px of the centre. Next(-150,150)/10
            // gives X speeds from −15.0 to 14.9, and Next(-200,-100)/10 gives upward Y speeds from
            // −20.0 to −10.1.
            Giblet giblet = new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64), Game1.RandomNumber.Next(-64, 64)), new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000)/1000f, 520);
                                    giblet.causeSmoke = 40;
                                    // A piece moving slowly sideways (speed below 6 either way) is
                                    // pushed a further 6 in its own direction. For example, −2.3
                                    // becomes −8.3, and exactly 0 becomes 6, to the right.
                                    if (giblet.velocity.X * giblet.velocity.X < 36)
                                    {
                                        if (giblet.velocity.X < 0)
                                            giblet.velocity.X -= 6;
                                        else
                                            giblet.velocity.X += 6;
                                    }
                                    Game1.giblets.Add(giblet);
            giblet = new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64), Game1.RandomNumber.Next(-64, 64)), new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 521);
                                    giblet.causeSmoke = 40;
                                    if (giblet.velocity.X * giblet.velocity.X < 36)
                                    {
                                        if (giblet.velocity.X < 0)
                                            giblet.velocity.X -= 6;
                                        else
                                            giblet.velocity.X += 6;
                                    }
                                    Game1.giblets.Add(giblet);

            // Nine smaller pieces spawn at the centre with gentler throws: X speeds from −10.0 to
            // 9.9 and Y speeds from −4.0 to −3.1.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 521));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 522));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 523));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 524));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 524));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 525));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 526));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 526));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 527));
        }

        }//End Class
    }//End Namespace
