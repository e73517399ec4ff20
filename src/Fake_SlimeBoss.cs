/*
 * Runs a scripted boss sequence: the head plays a fixed list of animation states, a swaying neck
 * is drawn beneath it, and particles and spit projectiles are thrown out along the way. When
 * donePattern is set, Update takes the next entry from patterns and resets Timer, Frame and
 * secondTimer. The branch for currentAnimation then moves the head, advances Frame on Timer
 * thresholds, and sets donePattern again when the state is finished. Draw reads the same
 * currentAnimation and Frame to choose a sprite-sheet cell. When the lower state reaches its depth
 * it calls Die, which spawns a Boss_Slime, sets up the boss health bar, gives the player back
 * control and swaps the music.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SYSAZA;
using System.Collections.Generic;

namespace SYSAZA
{
    public class Fake_SlimeBoss : Enemy
    {
        /// <summary>
        /// Texture drawn once for each entry in neckSegs on every Draw call.
        /// </summary>
        private Texture2D neck;
        /// <summary>
        /// Each segment holds a horizontal offset and a step of +1 or -1. Update moves these
        /// offsets every frame, so the neck forms a travelling wave. Segment 0's offset also shifts
        /// the head sprite and decides which way the head drifts.
        /// </summary>
        private List<NeckSegment> neckSegs = new List<NeckSegment>();
        /// <summary>
        /// Each entry is cast to Animations, so the numbers follow the enum order at the bottom: 0
        /// idle, 1 chomp, 3 raise, 4 lower, 5 shake, 6 eatTheGuy. The list holds 18 entries, and
        /// the last one, 4, is the lower state, which ends in Die.
        /// </summary>
        private int[] patterns = new int[] { 0, 0, 3, 0, 0, 5, 0, 0, 6,0,0,3,0,0,1,0,0,4 };
        /// <summary>
        /// Starts at -1 so the first increment in Update selects index 0.
        /// </summary>
        private int onPattern = -1;
        /// <summary>
        /// Starts true so the very first Update loads a state before any branch runs.
        /// </summary>
        private bool donePattern = true;
        public Animations currentAnimation;
        /// <summary>
        /// Decays by 0.1 per update and shakes the camera while above 0.5. Raise, shake and
        /// eatTheGuy reset it to 5 on every update, so the shake lasts through those states plus
        /// about 45 more updates, because 5 - 0.1k stays above 0.5 only while k &lt; 45.
        /// </summary>
        public float cameraShake;
        /// <summary>
        /// Counts repeats of a loop within the current state, such as chomp cycles, vomit loops or
        /// shake steps. It is reset to 0 whenever a new state starts.
        /// </summary>
        private int secondTimer;
        /// <summary>
        /// Makes the dialogue run and the yell fire only the first time a raise state reaches its
        /// top. The second raise in patterns skips them.
        /// </summary>
        private bool doOnce = true;
        public Fake_SlimeBoss(Vector2 pos)
        {
            Name = "Fake_SlimeBoss";
            Position = pos;
            StartPosition = pos;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(64, 64);
            // Adds a random fraction in [0, 0.99] so this enemy's depth differs slightly from
            // other sprites at 39.
            Zdepth = 39.0f + (Game1.RandomNumber.Next(100) / 100.0f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/SlimeBoss/head-50x52");
            neck = Game1.content.Load<Texture2D>("Sprites/Bosses/SlimeBoss/body-segment-22x11");
            Health = 300;
            // Sixteen segments. The first seven count up from 0 to 24 moving right; the last nine
            // count down from 28 to 0 moving left, so the offsets form a mirrored wave from the
            // start.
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
            neckSegs.Add(new NeckSegment(20, -1));
            neckSegs.Add(new NeckSegment(16, -1));
            neckSegs.Add(new NeckSegment(12, -1));
            neckSegs.Add(new NeckSegment(8, -1));
            neckSegs.Add(new NeckSegment(4, -1));
            neckSegs.Add(new NeckSegment(0, -1));
            // Direction -1 together with the horizontal flip makes the boss face left. The vomit
            // particle and spit velocities are multiplied by direction, so they head left.
            direction = -1;
            Se = SpriteEffects.FlipHorizontally;
        }
        //On collision effect if there is one
        public override void onCollision()
        {
        }
        //Effect on colliding with projectils
        public override void ProjectileCollision(Projectile projectile)
        {
        }
        /// <summary>
        /// Runs one tick: it picks a new state if the last one finished, runs that state's branch,
        /// moves the neck wave, decays the camera shake and then calls base.Update.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Set again on every update, so the player's timer stays at 250 for as long as this
            // enemy keeps updating.
            Game1.player.faceCameraTimer = 250;
            if (donePattern)
            {
                donePattern = false;
                onPattern++;
                // Wraps to the start after the last entry.
                if (onPattern > patterns.Length - 1)
                {
                    onPattern = 0;
                }
                // The cast depends on the patterns numbers matching the enum order.
                currentAnimation = (Animations)patterns[onPattern];
                // Clearing all three counters gives each state a fresh start, whatever frame the
                // previous state stopped on.
                secondTimer = 0;
                Timer = 0;
                Frame = 0;
                if (currentAnimation == Animations.eatTheGuy)
                {
                    // eatTheGuy counts Frame down from 6 instead of up from 0.
                    Frame = 6;
                }
                // The raise and lower sounds play once, on entry to the state, because this block
                // runs only on a state change.
                if (currentAnimation == Animations.lower)
                {
                    Game1.playSoundCue("slimeboss_slimeDive", Position);
                    Game1.playSoundCue("blank012", Position);
                }
                if (currentAnimation == Animations.raise)
                {
                    Game1.playSoundCue("slimeboss_slimeRise", Position);
                    Game1.playSoundCue("blank012", Position);
                }
            }
            // Each branch compares Timer to its own threshold and then zeroes it. One animation
            // frame therefore lasts the threshold plus up to one update; at about 16 ms per
            // update, "> 100" takes 7 updates (112 ms).
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Idle shows frames 0 and 1, each for just over 100 ms, then finishes. Between the
            // other states this makes a short pause of about 200 ms.
            if (currentAnimation == Animations.idle)
            {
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
                // Chomp steps a frame every >80 ms through frames 1 to 4. On each wrap secondTimer
                // goes 0→1, then 1→2, and on the third wrap it is above 1, so the state plays
                // three full cycles, with a chomp sound at frame 1 of each.
                if (Timer > 80)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame == 1)
                    {
                        Game1.playSoundCue("slimeboss_soldierChomp", Position);
                    }
                    if (Frame > 4)
                    {
                        Frame = 0;
                        if (secondTimer > 1)
                        {
                            donePattern = true;
                        }
                        else
                        {
                            secondTimer++;
                        }
                    }
                    // This is inside the Timer check, so 20 particles spawn per frame step, not
                    // per update. Random.Next excludes its upper bound, so x falls in [X-32, X+31]
                    // and y in [Y-48, Y+15].
                    for (int i = 0; i < 20; i++)
                    {
                        Vector2 therePosition = new Vector2(Game1.RandomNumber.Next((int)Position.X - 32, (int)Position.X + 32), Game1.RandomNumber.Next((int)Position.Y - 48, (int)Position.Y + 16));
                        // Horizontal speed is -11 to 10; vertical speed is -6 to -4, so every
                        // particle starts moving upward.
                        Vector2 thereVelocity = new Vector2(Game1.RandomNumber.Next(-11, 11), Game1.RandomNumber.Next(-6, -3));
                        Game1.giblets.Add(new Giblet(
                        //Position
                        therePosition,
                            //Velcoity
                            thereVelocity,
                            //Width/height
                            4, 4,
                            //angle
                            Game1.RandomNumber.Next(-18, 18),
                            //time to live
                            Game1.RandomNumber.Next(52, 80) + (Game1.RandomNumber.Next(1000) / 1000.0f),
                            //Sprite frame
                            30 + (Game1.RandomNumber.Next(7))
                            ));
                    }
                }
            }
            else if(currentAnimation == Animations.vomit)
            {
                // This check is outside the Timer block, so on each update where Frame is one of
                // these values, 20 particles spawn.
                if (Frame == 4 || Frame == 5 || Frame == 6 || Frame == 8 || Frame == 9 || Frame == 11 || Frame == 12 || Frame == 13 || Frame == 15 || Frame == 16 || Frame == 17)
                {
                    for (int i = 0; i < 20; i++)
                    {
                        Vector2 therePosition = new Vector2(Game1.RandomNumber.Next((int)Position.X - 32, (int)Position.X + 32), Game1.RandomNumber.Next((int)Position.Y - 48, (int)Position.Y + 16));
                        // The upper bound grows with secondTimer, so later vomit loops throw
                        // particles farther, always in the facing direction.
                        Vector2 thereVelocity = new Vector2(Game1.RandomNumber.Next(5, 11 + secondTimer) * direction, Game1.RandomNumber.Next(-6, -3));
                        Game1.giblets.Add(new Giblet(
                        //Position
                        therePosition,
                            //Velcoity
                            thereVelocity,
                            //Width/height
                            4, 4,
                            //angle
                            Game1.RandomNumber.Next(-18, 18),
                            //time to live
                            Game1.RandomNumber.Next(52, 80) + (Game1.RandomNumber.Next(1000) / 1000.0f),
                            //Sprite frame
                            30 + (Game1.RandomNumber.Next(7))
                            ));
                    }
                }
                    // Vomit steps a frame every >80 ms.
                    if (Timer > 80)
                    {
                        Timer = 0;
                        Frame++;
                        // Frame is tested after it is incremented, so a spit shot fires on frames
                        // 3, 6, 9, 12 and 15, with a speed of 5 to 11 in the facing direction.
                        if (Frame % 3 == 0)
                        {
                         
                            Game1.allProjectiles.Add(new Bullet_E_SlimeSpit(Position + new Vector2(0, 0),
                                new Vector2(Game1.RandomNumber.Next(5, 12) * direction, -3)));
                        }
                        // Passing frame 15 jumps back to frame 5 and increments secondTimer. The
                        // counter rises from 0 to 6 over six loop-backs, and the seventh pass
                        // finishes because 6 > 5.
                        if (Frame > 15)
                        {
                            if (secondTimer > 5)
                            {
                                Frame = 0;
                                donePattern = true;
                            }
                            else
                            {
                                secondTimer++;
                                Frame = 5;
                            }
                        }
                    }
                }
            else if(currentAnimation == Animations.raise || currentAnimation == Animations.lower)
            {
                // Raise ends when the head reaches height, not after a frame count.
                if(currentAnimation == Animations.raise)
                {
                    cameraShake = 5;
                    for (int i = 0; i < 20; i++)
                    {
                        // Particles start at a fixed Y of 650 across the head's x range. Each loop
                        // adds two (frames 31 and 32), so 40 spawn per update while rising.
                        Vector2 therePosition = new Vector2(Game1.RandomNumber.Next((int)Position.X - 32, (int)Position.X + 32),650);
                        Vector2 thereVelocity = new Vector2(Game1.RandomNumber.Next(-6, 7) * direction, Game1.RandomNumber.Next(-10, -3));
                        Game1.giblets.Add(new Giblet(
                        //Position
                        therePosition,
                            //Velcoity
                            thereVelocity,
                            //Width/height
                            4, 4,
                            //angle
                            Game1.RandomNumber.Next(-18, 18),
                            //time to live
                            Game1.RandomNumber.Next(38) + (Game1.RandomNumber.Next(1000) / 1000.0f),
                            //Sprite frame
                            31
                            ));
                        Game1.giblets.Add(new Giblet(
                        //Position
                        therePosition,
                            //Velcoity
                            thereVelocity,
                            //Width/height
                            4, 4,
                            //angle
                            Game1.RandomNumber.Next(-18, 18),
                            //time to live
                            Game1.RandomNumber.Next(40) + (Game1.RandomNumber.Next(1000) / 1000.0f),
                            //Sprite frame
                            32
                            ));
                    }
                    // Rises 6 units per update until Y 300, then snaps to 300 and finishes the
                    // state. On the way, the shared frame cycle below keeps animating.
                    if (Position.Y > 300)
                    {
                        Position.Y -= 6;
                    }
                    else
                    {
                        Position.Y = 300;
                        donePattern = true;
                        Timer = 0;
                        if (doOnce)
                        {
                            doOnce = false;
                            DialogueLibrary.AddRun(1013, Game1.player.position);
                            Game1.playSoundCue("slimeboss_yell1",Position);
                        }
                    }
                    // Moves right 4 per update while X is below 1400. This also happens on the
                    // update that finishes the state.
                    if (Position.X < 1600 - 200)
                        Position.X += 4;
                }
                else
                {
                    // The lower state calls Camera.Shake directly on every update instead of using
                    // the cameraShake counter.
                    Game1.Camera.Shake(10, 0.96f);
                    // Sinks 6 per update until Y 720, then calls Die. Die spawns the real boss at
                    // that same Y of 720.
                    if (Position.Y < 600 + 120)
                    {
                        Position.Y += 6;
                    }
                    else
                    {
                        Position.Y = 600 + 120;
                        Die();
                    }
                }
                // Raise and lower share this cycle: frames 0 to 4, each shown for just over 100
                // ms, with a yell on every wrap.
                if (Timer > 100)
                {
                    Timer = 0;
                    Frame++;
                    if(Frame > 4)
                    {
                        Game1.playSoundCue("slimeboss_yell1", Position);
                        Frame = 0;
                    }
                }
            }
            else if (currentAnimation == Animations.shake)
            {
                cameraShake = 5;
                // Random.Next(2) returns 0 or 1, so the head flickers between two frames on every
                // update.
                Frame = Game1.RandomNumber.Next(2);
                // Steps every >25 ms. It yells at steps 5, 10 and 15, jolts the head by -6 to 6 on
                // each axis per step, and finishes once secondTimer passes 30, that is after 31
                // steps.
                if (Timer > 25)
                {
                    Timer = 0;
                    if(secondTimer == 5)
                    {
                        Game1.playSoundCue("slimeboss_yell1", Position);
                    }
                    if (secondTimer == 10)
                    {
                        Game1.playSoundCue("slimeboss_yell2", Position);
                    }
                    if (secondTimer == 15)
                    {
                        Game1.playSoundCue("slimeboss_yell3", Position);
                    }
                    if (secondTimer > 30)
                    {
                        string[] soundNames = new string[]{"hero_dash", "slimeboss_yell1", "slimeboss_yell2", "slimeboss_yell3" };
                        Game1.playSounds(soundNames, new List<int> {1,25,25});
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
                // Random jolts could drift the head upward; this clamp keeps Y at or below 290 on
                // screen, 10 above where raise stops.
                if (Position.Y < 290)
                    Position.Y = 290;
            }
            else if (currentAnimation == Animations.eatTheGuy)
            {
                // Three particles per update for the whole state, on top of a camera shake held at
                // 5.
                cameraShake = 5;
                for (int i = 0; i < 3; i++)
                {
                    Vector2 therePosition = new Vector2(Game1.RandomNumber.Next((int)Position.X - 32, (int)Position.X + 32), Game1.RandomNumber.Next((int)Position.Y - 48, (int)Position.Y + 16));
                    Vector2 thereVelocity = new Vector2(Game1.RandomNumber.Next(-11, 11), Game1.RandomNumber.Next(-6, -3));
                    Game1.giblets.Add(new Giblet(
                    //Position
                    therePosition,
                        //Velcoity
                        thereVelocity,
                        //Width/height
                        4, 4,
                        //angle
                        Game1.RandomNumber.Next(-18, 18),
                        //time to live
                        Game1.RandomNumber.Next(52, 80) + (Game1.RandomNumber.Next(1000) / 1000.0f),
                        //Sprite frame
                        30 + (Game1.RandomNumber.Next(7))
                        ));
                }
                // First moves toward the target, adding 8 to Y until Y ≥ 490 and taking 12 from X
                // until X ≤ 1210. The bite animation starts only when both are met.
                if (Position.Y < 450 + 40 || Position.X > 1210)
                {
                    if (Position.Y < 450 + 40)
                        Position.Y += 8;
                    if (Position.X > 1210)
                        Position.X -= 12;
                }
                else
                {
                    // Bobs the head by 4 per update, down while Frame is 4 to 6 and up from frame
                    // 3 on, so the head lunges while the frame counts down.
                    if (Frame > 3)
                    {
                        Position.Y += 4;
                    }
                    else
                    {
                        Position.Y -= 4;
                    }
                    // Frame counts down from 6 every >40 ms. At frame 3 the bite lands. When Frame
                    // goes below 0 (6, 5, 4, 3, 2, 1, 0, -1), the state finishes.
                    if (Timer > 40)
                    {
                        Timer = 0;
                        Frame--;
                        if(Frame == 3)
                        {
                            Game1.playSoundCue("slimeboss_initialBiteSoldier", Position);
                            // Clears the free dialogue's lines at the moment of the bite.
                            Game1.dialoguerFree.DLines.Clear();
                            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                            {
                                // Only the first NPC found in LevelObjects is killed; the break
                                // after its giblets stops the search.
                                if (Game1.CurrentLevel.LevelObjects[i] is NPC)
                                {
                                    // Marks the NPC dead and bursts it into part-sized giblets
                                    // from its position offset by (32, 32). Each part uses its own
                                    // sprite frame and a mostly upward start.
                                    Game1.CurrentLevel.LevelObjects[i].Alive = false;
                                    //Arms
                                    Game1.giblets.Add(new Giblet(
                                   //Position
                                   Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(32,32),
                                   new Vector2(Game1.RandomNumber.Next(-10, -5), Game1.RandomNumber.Next(-4, -3)),
                                   16, 16,
                                   //angle
                                   Game1.RandomNumber.Next(-18, 18),
                                   //time to live
                                   Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000.0f),
                                   //Sprite frame
                                  0
                                   ));
                                    // The second arm flies right (5 to 9), where the first arm
                                    // flew left.
                                    Game1.giblets.Add(new Giblet(
                                  //Position
                                  Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(32, 32),
                                  new Vector2(Game1.RandomNumber.Next(5, 10), Game1.RandomNumber.Next(-4, -3)),
                                  16, 16,
                                  //angle
                                  Game1.RandomNumber.Next(-18, 18),
                                  //time to live
                                  Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000.0f),
                                  //Sprite frame
                                  1
                                  ));
                                    //Body
                                    Game1.giblets.Add(new Giblet(
                                   //Position
                                  Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(32, 32),
                                   new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-4, -3)),
                                   36, 16,
                                   //angle
                                   Game1.RandomNumber.Next(-18, 18),
                                   //time to live
                                   Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000.0f),
                                   //Sprite frame
                                  3
                                   ));
                                    //Legs
                                    Game1.giblets.Add(new Giblet(
                                   //Position
                                  Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(32, 32),
                                   new Vector2(Game1.RandomNumber.Next(4, 6), Game1.RandomNumber.Next(-4, -3)),
                                   16, 8,
                                   //angle
                                   Game1.RandomNumber.Next(-18, 18),
                                   //time to live
                                   Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000.0f),
                                   //Sprite frame
                                  4
                                   ));
                                    // The second leg uses the same ranges as the first and differs
                                    // only in its sprite frame.
                                    Game1.giblets.Add(new Giblet(
                                  //Position
                                 Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(32, 32),
                                  new Vector2(Game1.RandomNumber.Next(4, 6), Game1.RandomNumber.Next(-4, -3)),
                                  16, 8,
                                  //angle
                                  Game1.RandomNumber.Next(-18, 18),
                                  //time to live
                                  Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000.0f),
                                  //Sprite frame
                                 5
                                  ));
                                    //Blood
                                    for (int n = 0; n < 30; n++)
                                    {
                                        // Dividing by 10 gives fractional speeds: x from -12.0 to
                                        // 11.9 and y from -12.0 to -2.1, so all 30 droplets start
                                        // upward.
                                        Game1.giblets.Add(new Giblet(
                                       //Position
                                       Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(32, 32),
                                       new Vector2(Game1.RandomNumber.Next(-120, 120) / 10.0f, Game1.RandomNumber.Next(-120, -20) / 10.0f),
                                       4, 4,
                                       //angle
                                       Game1.RandomNumber.Next(-18, 18),
                                       //time to live
                                       Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000.0f),
                                       //Sprite frame
                                       8
                                       ));
                                    }
                                    // Ten larger 8×8 pieces with the same speed spread as the
                                    // droplets.
                                    for (int n = 0; n < 10; n++)
                                    {
                                        Game1.giblets.Add(new Giblet(
                                       //Position
                                       Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(32, 32),
                                       new Vector2(Game1.RandomNumber.Next(-120, 120)/10.0f, Game1.RandomNumber.Next(-120, -20) / 10.0f),
                                       8, 8,
                                       //angle
                                       Game1.RandomNumber.Next(-18, 18),
                                       //time to live
                                       Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000.0f),
                                       //Sprite frame
                                       7
                                       ));
                                    }
                                    break;
                                }
                            }
                        }
                        // Resets Frame to 0 before finishing, so Draw never gets a negative
                        // column.
                        if (Frame < 0)
                        {
                            Frame = 0;
                            donePattern = true;
                        }
                    }
                }
            }
            // Each segment moves one unit per update. Its step flips only once the offset passes
            // ±27, so offsets swing between -28 and 28. For example, 27 +1 → 28, which flips to -1
            // and then gives 27.
            for (int n = 0; n < neckSegs.Count; n++)
            {
                neckSegs[n].OffsetPosition += neckSegs[n].OffsetVelocity;
                if (neckSegs[n].OffsetPosition > 27 || neckSegs[n].OffsetPosition < -27)
                {
                    neckSegs[n].OffsetVelocity *= -1;
                }
            }
            // The head drifts half a unit per update toward the side segment 0 is on. An offset of
            // exactly 0 counts as the left side.
            if (neckSegs[0].OffsetPosition > 0)
            {
                Position.X += 0.5f;
            }
            else
            {
                Position.X -= 0.5f;
            }
            // Runs in every state, so a shake started by raise, shake or eatTheGuy fades out over
            // later states.
            if (cameraShake > 0.0f)
            {
                if (cameraShake > 0.5f)
                {
                    Game1.Camera.Shake(5, 0.95f);
                }
                cameraShake -= 0.1f;
            }
            // The base update runs after all of this state's movement.
            base.Update(gameTime);
        }
        /// <summary>
        /// Each head cell is 50×52 on the sheet, drawn at 4× scale around origin (25, 32). The
        /// head's x is truncated to an integer and then shifted by segment 0's offset, so the head
        /// follows the neck's sway.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (currentAnimation == Animations.eatTheGuy)
            {
                // eatTheGuy uses the row at y 208, with Frame counting down as the column.
                spriteBatch.Draw(Sprite,
                    new Vector2((int)Position.X + neckSegs[0].OffsetPosition, (int)Position.Y),
                new Rectangle(Frame * 50, 208, 50, 52), Color.White, 0.0f, new Vector2(25, 32), (float)4.0f, Se, Zdepth + 1.0f);
            }
            else if (currentAnimation == Animations.lower)
            {
                // Lower always shows column 0 of the y 208 row.
                spriteBatch.Draw(Sprite,
                    new Vector2((int)Position.X + neckSegs[0].OffsetPosition, (int)Position.Y),
                new Rectangle(0, 208, 50, 52), Color.White, 0.0f, new Vector2(25, 32), (float)4.0f, Se, Zdepth + 1.0f);
            }
            else if (currentAnimation == Animations.raise || currentAnimation == Animations.shake)
            {
                // Raise and shake both use the row at y 52, which also fits shake's random frame
                // of 0 or 1.
                spriteBatch.Draw(Sprite,
                    new Vector2((int)Position.X + neckSegs[0].OffsetPosition, (int)Position.Y),
                new Rectangle(Frame * 50, 52, 50, 52), Color.White, 0.0f, new Vector2(25, 32), (float)4.0f, Se, Zdepth + 1.0f);
            }
            else
            {
                // Any other state uses its enum value as the row: idle at 0, chomp at 52, vomit at
                // 104.
                spriteBatch.Draw(Sprite,
                     new Vector2((int)Position.X + neckSegs[0].OffsetPosition, (int)Position.Y),
                 new Rectangle(Frame * 50, (int)currentAnimation * 52, 50, 52), Color.White, 0.0f, new Vector2(25, 32), (float)4.0f, Se, Zdepth+1.0f);
            }
            // Segment n is drawn 32 units below the head per index, so the 16 segments reach 480
            // units down. Each lower segment's depth drops by 0.1 from Zdepth, and the head is
            // drawn at Zdepth + 1.
            for (int n = 0; n < neckSegs.Count; n++)
            {
                spriteBatch.Draw(neck,
                     new Vector2(Position.X + neckSegs[n].OffsetPosition, Position.Y + n * 32),
                null, Color.White, 0.0f, new Vector2(11, 5), (float)4.0f, Se, Zdepth - n / 10.0f);
            }
        }
        /// <summary>
        /// Besides marking itself dead, this hands the fight to a new Boss_Slime. The new boss is
        /// registered in the level's enemy list and as the GUI boss, and the bar's maximum is read
        /// from the new boss's starting Health.
        /// </summary>
        public override void Die()
        {
            Alive = false;
            Boss_Slime ns = new Boss_Slime(new Vector2(600,600+120));
            Game1.CurrentLevel.Enemies.Add(ns);
            Game1.gui.boss = ns;
            Game1.gui.showBossHealthBar = true;
            Game1.gui.bossName = "Slime Boss";
            Game1.gui.bossMaxHealth = Game1.gui.boss.Health;
            Game1.player.RemoveControls = false;
            // The old music cue is stopped at once and disposed before the replacement cue is
            // fetched and played.
            Game1.CurrentMusic.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.Immediate);
            Game1.CurrentMusic.Dispose();
            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_901");
            Game1.CurrentMusic.Play();
        }
        /// <summary>
        /// A neck segment's horizontal offset from the head, and the step it moves by on each
        /// update.
        /// </summary>
        public class NeckSegment
        {
            public int OffsetPosition;
            public int OffsetVelocity;
            public NeckSegment(int xpos,int xvel)
            {
                OffsetPosition = xpos;
                OffsetVelocity = xvel;
            }
        }
        /// <summary>
        /// The order matters: the patterns numbers and Draw's default row (value × 52) both depend
        /// on these positions.
        /// </summary>
        public enum Animations { idle, chomp, vomit,raise, lower,shake,eatTheGuy };

    }
}
