/*
 * Runs a multi-phase boss fight: a large head on a four-segment neck idles in place until
 * onPattern leaves -1, then steps through the patterns table one attack at a time, moving on only
 * when the running attack sets donePattern. Update is a per-frame state machine keyed on
 * currentAnimation, with Timer pacing animation frames and secondaryTimer counting each attack's
 * steps or repeats, and it pushes bullets, laser beams, drones and falling objects into the shared
 * lists on Game1. Draw reads the same fields (Frame, positionXoffset, laserTimer and the two laser
 * angles) to render the head, neck, beams and a fixed wall sprite. Die starts a 150-update
 * explosion sequence counted by explodingTimer, and Update then calls NewDie to swap the music,
 * return player control, drop an item and scatter giblets. Projectile hits only count while a
 * pattern is running.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace SYSAZA
{
    /// <summary>
    /// Overrides Enemy's collision, projectile-hit, Update, Draw and Die hooks; Position,
    /// StartPosition, Velocity, Timer, Frame, Health and DamageTimer are used here without being
    /// declared, so they come from Enemy or its bases.
    /// </summary>
    public class Boss_Lifter : Enemy
    {
        /// <summary>
        /// The numeric values are what the patterns table stores, and Update casts each table entry
        /// straight to this type, so renumbering a member changes which attack that entry plays.
        /// </summary>
        public enum Animations
        {
            laughing = 0,
            shootLaser = 1,
            shootOrbs = 2,
            nothing = 3,
            smashGround = 4,
            smashCeiling = 5,
            headShake = 6,
            blinking = 7,
            shakeHead = 8,
            grenadeExploded = 9,
            mouthSwarm = 10,
            randomShooting = 11,
            creatingHand = 12

        }
        /// <summary>
        /// Picks the Update branch that runs each frame. It starts at its default, laughing (0).
        /// Besides the pattern table, Update also assigns it directly: smashGround when the player
        /// comes close, laughing after a ground smash, and blinking after grenadeExploded.
        /// </summary>
        public Animations currentAnimation;
        public Animations desiredAnimation = Animations.nothing;
        /// <summary>
        /// Four segments are built in the constructor; each Update clamps their Y to follow the
        /// head, and Draw renders them.
        /// </summary>
        List<NeckSegment> neckSegs = new List<NeckSegment>();
        Texture2D neckSegment;
        /// <summary>
        /// Holds only a position; the boss's own Update and Draw move and render each segment
        /// through neckSegs.
        /// </summary>
        public class NeckSegment
        {
            public Vector2 Position;
            public NeckSegment()
            {

            }
            public void Update()
            {

            }
            public void Draw()
            {

            }
        }
        /// <summary>
        /// Attack order, read as Animations values: laughing, laughing, shootOrbs, blinking,
        /// smashCeiling, shootLaser, smashCeiling, mouthSwarm, four more laughing, then
        /// randomShooting. Once the last entry finishes, the cycle wraps back to the first.
        /// </summary>
        int[] patterns = new int[] { 0, 0, 2, 7, 5, 1, 5, 10, 0, 0, 0, 0, 11 };
        /// <summary>
        /// Index into patterns. At -1 the boss only bobs and ignores projectiles. Update increments
        /// it when an attack finishes and steps it back by one when a close player forces a ground
        /// smash.
        /// </summary>
        public int onPattern = -1;
        Texture2D wallLights, falseWall;
        public Texture2D laser;
        /// <summary>
        /// Shake budget that Update lowers by 0.1 per frame; while it is above 0.5 the camera
        /// shakes every frame. A value of 3 therefore gives about 25 frames of shaking.
        /// </summary>
        public float cameraShake;
        /// <summary>
        /// Per-attack step or repeat counter. The pattern advance resets it to 0, and each attack
        /// branch reads it differently (volley count, blink count, slam count, sub-phase).
        /// </summary>
        public int secondaryTimer;
        /// <summary>
        /// Set by an attack branch when it is finished. The next Update clears it and loads the
        /// next pattern entry.
        /// </summary>
        bool donePattern = false;
        /// <summary>
        /// Countdown in milliseconds for the laser attack, started at 3500. Beams fire and draw
        /// only while it sits in the windows below 2500 (first beam) and below 750 (second beam).
        /// </summary>
        public float laserTimer;
        /// <summary>
        /// Aim angle of the first beam, fixed once when the laser starts. It uses the same
        /// clockwise-from-up convention as the bullet aim in randomShooting.
        /// </summary>
        public float laserRotation;
        /// <summary>
        /// Aim angle of the second beam. Zero means it has not been aimed yet, which is why it is
        /// reset to 0 when the laser attack ends.
        /// </summary>
        public float laserRotation2;
        /// <summary>
        /// Position captured by Die; during the explosion the head is drawn jittering around this
        /// point rather than drifting.
        /// </summary>
        Vector2 shakePos = Vector2.Zero;
        /// <summary>
        /// Zero during the fight. Die sets it to 1, after which Update runs only the explosion
        /// sequence and counts it up once per frame.
        /// </summary>
        int explodingTimer = 0;
        /// <summary>
        /// Recoil offset added to the head's X in Draw. Firing sets it to 10–13, and Update lowers
        /// it by 2 per frame until it settles at 0.
        /// </summary>
        int positionXoffset = 0;
        /// <summary>
        /// Sets up the head at pos, which also becomes StartPosition, the anchor that every bob,
        /// smash and shake range in Update is measured from.
        /// </summary>
        public Boss_Lifter(Vector2 pos)
        {
            Name = "Boss_Lifter";
            Position = pos;
            StartPosition = pos;
            // Starts drifting upward; the idle and bobbing branches flip the sign at their range
            // limits.
            Velocity = new Vector2(0, -1);
            Size = new Vector2(200, 160);
            // Adds a random 0.00–0.99 on top of the enemy layer, so neck segments (Zdepth + index)
            // and beams (Zdepth + .24) layer relative to this value.
            Zdepth = Constants.ENEMY + ((float)Game1.RandomNumber.Next(100) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Lifter/head-80x83");
            // This pool is reduced only in ProjectileCollision.
            Health = 800;
            DamageHeight = 83;
            neckSegment = Game1.content.Load<Texture2D>("Sprites/Bosses/Lifter/neckSegment-6x29");
            wallLights = Game1.content.Load<Texture2D>("Sprites/Bosses/Lifter/wallLights-27x88");
            laser = Game1.content.Load<Texture2D>("Sprites/Enemies/OctoBot/laser-27x11");
            falseWall = Game1.content.Load<Texture2D>("Sprites/Bosses/Lifter/lifterBoss-falseWall-40x48");

            // Four segments, indexed 0 to 3 from the head outward; Update clamps index 0 against
            // the head and each later one against the one before it.
            neckSegs.Add(new NeckSegment());
            neckSegs.Add(new NeckSegment());
            neckSegs.Add(new NeckSegment());
            neckSegs.Add(new NeckSegment());
            // Segments start on the head's row, 184, 208, 232 and 256 pixels to its right, 24
            // apart. Nothing in the class changes their X afterwards.
            neckSegs[0].Position = new Vector2(pos.X + 64 + 120, pos.Y);
            neckSegs[1].Position = new Vector2(pos.X + 64 + 144, pos.Y);
            neckSegs[2].Position = new Vector2(pos.X + 64 + 168, pos.Y);
            neckSegs[3].Position = new Vector2(pos.X + 64 + 192, pos.Y);
        }
        /// <summary>
        /// Touching the boss during smashGround costs 4 with a stronger (-25, -15) knockback; any
        /// other contact costs 2 with (-12, -12).
        /// </summary>
        public override void onCollision()
        {
            if (currentAnimation == Animations.smashGround)
            {
                Game1.player.DamagePlayer(4, new Vector2(-25, -15), 0);
            }
            else
            {
                Game1.player.DamagePlayer(2, new Vector2(-12, -12), 0);
            }
        }
        /// <summary>
        /// Applies a player projectile's damage, flashes the head for 60, and consumes the
        /// projectile. Hits are ignored while Health is already 0 or below, and before the fight
        /// starts (onPattern still -1).
        /// </summary>
        public override void ProjectileCollision(Projectile projectile)
        {
            if (Health > 0 && onPattern > -1)
            {
                // Bullet_P_BlueMedium always deals a flat 3 instead of its Power value.
                if (projectile is Bullet_P_BlueMedium)
                {
                    Health -= 3;
                }
                else
                {
                    Health -= projectile.Power;
                }
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 60;


                // Boomerangs deal their Power and then a further 24. For example, a Power 5
                // boomerang takes 29 off. The boomerang is also marked dead and leaves a small
                // circle explosion instead of hit particles.
                if (projectile is Bullet_P_Boomerang || projectile is Bullet_P_BoomerangY)
                {
                    projectile.Alive = false;
                    Health -= 24;
                    Game1.explosions.Add(new Explosion_SmallCircle(projectile.Position));
                }
                else
                {
                    projectile.MakeParticles(projectile.Position, 0);
                }
                // Runs for every projectile that gets past the guard, including boomerangs already
                // marked not alive.
                projectile.KillProjectile(0, 0);
            }
        }
        /// <summary>
        /// Drives the falling-object barrage started by the first ceiling slam. It rests at -20;
        /// set to 100, it counts down one per Update, dropping objects at 90, 60 and 30 and keeping
        /// the camera shaking until it returns to -20.
        /// </summary>
        public int droppingTimer = -20;
        /// <summary>
        /// Per-frame logic with three modes. The explosion sequence runs once Die has set
        /// explodingTimer. Idle bobbing runs while onPattern is -1. Otherwise the attack state
        /// machine runs, followed by the shared laser, shake and neck steps. Enemy's Update is
        /// called only in that last mode.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Explosion mode: everything below replaces normal behaviour until NewDie is called.
            if (explodingTimer > 0)
            {
                explodingTimer++;
                // Random.Next excludes its upper bound, so X jitters by -4..3 and Y by -4..-1,
                // keeping the head at or above shakePos.
                this.Position = shakePos + new Vector2(Game1.RandomNumber.Next(-4, 4), Game1.RandomNumber.Next(-4, 0));
                // Next(10) > 6 is true for 7, 8 or 9, so sparks spawn on about three frames in
                // ten, somewhere in the upper half of the boss's Size box.
                if (Game1.RandomNumber.Next(10) > 6)
                {
                    int opac = Game1.RandomNumber.Next(100, 255);
                    Vector2 sparkPos = Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X / 2), ((int)Size.X / 2)), Game1.RandomNumber.Next(-((int)Size.Y / 2), 0));
                    Game1.particles.Add(new Particle(sparkPos, new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-8, -2)), 16, 16, 255f, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", Zdepth + ((float)Game1.RandomNumber.Next(-200, 200) / 100f), 8));

                }
                // Five blasts at ticks 30, 60, 90, 110 and 130. Each one shakes the camera, sets a
                // random white flash, plays a sound, adds a boss explosion and sets DamageTimer to
                // 70 so Draw shows the hit-flash row.
                if (explodingTimer == 30 || explodingTimer == 60 || explodingTimer == 90 || explodingTimer == 110 || explodingTimer == 130)
                {
                    Game1.Camera.Shake(5, .95f);
                    Game1.white = Game1.RandomNumber.Next(20);
                    Game1.playSoundCue("boss_finalExplosionSmall", Position);
                    Game1.Camera.Shake(4, .95f);
                    Game1.white = Game1.RandomNumber.Next(30);
                    // At the first blast every remaining projectile in the global list is also
                    // marked not alive.
                    if (explodingTimer == 30)
                    {
                        for (int a = 0; a < Game1.allProjectiles.Count; a++)
                        {
                            Game1.allProjectiles[a].Alive = false;
                        }
                    }
                    // The explosion lands at a random point within the boss's full Size box around
                    // its current, jittered position.
                    Game1.explosions.Add(new Explosion_Boss(Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X / 2), ((int)Size.X / 2)), Game1.RandomNumber.Next(-((int)Size.Y / 2), ((int)Size.Y / 2))), Game1.RandomNumber.Next(2)));
                    DamageTimer = 70;
                    Game1.Camera.Shake(10, .95f);
                }
                // The 151st tick ends the sequence; NewDie sets Alive to false and spawns the
                // debris.
                if (explodingTimer > 150)
                {
                    NewDie();
                }
                // Lowers the flash timer by elapsed milliseconds, clamped at 0, so the 70 set at
                // each blast lapses before the next one.
                if (DamageTimer > 0)
                {
                    DamageTimer -= gameTime.ElapsedGameTime.Milliseconds;
                }
                if (DamageTimer < 0)
                {
                    DamageTimer = 0;
                }
            }
            else
            {
                // Recoil decay: 13 becomes 11, 9, … 1, then -1, and is reset to 0 on the following
                // frame.
                if (positionXoffset > 0)
                {
                    positionXoffset -= 2;
                }
                else
                {
                    positionXoffset = 0;
                }
                // Idle: a gentle ±4 pixel bob around StartPosition with a looping face animation,
                // before the fight has started.
                if (onPattern == -1)
                {
                    Position += Velocity;
                    if (Position.Y > StartPosition.Y + 4)
                    {
                        Velocity.Y = -1;
                    }
                    if (Position.Y < StartPosition.Y - 4)
                    {
                        Velocity.Y = 1;
                    }
                    // Advances one frame every 100 ms. After frame 4 it restarts at a random frame
                    // 0–2, so the idle loop does not repeat exactly.
                    Timer += gameTime.ElapsedGameTime.Milliseconds;
                    if (Timer > 100)
                    {
                        Timer = 0;
                        Frame++;
                        if (Frame > 4)
                        {
                            Frame = Game1.RandomNumber.Next(3);
                        }
                    }

                }
                else
                {
                    // Pattern advance: consumes the done flag, moves to the next table entry
                    // (wrapping after the last), and resets secondaryTimer so the new attack
                    // counts from 0. Frame and Timer carry over from the previous attack unless
                    // the branch below resets them.
                    if (donePattern)
                    {
                        donePattern = false;
                        onPattern++;
                        // patterns has 13 entries, so after index 12 the cycle returns to 0.
                        if (onPattern > patterns.Length - 1)
                        {
                            onPattern = 0;
                        }
                        currentAnimation = (Animations)patterns[onPattern];
                        secondaryTimer = 0;
                        // Timer is set to 500 so that the first smashCeiling frame already exceeds
                        // its 500 ms check and starts rising immediately.
                        if (currentAnimation == Animations.smashCeiling)
                        {
                            Timer = 500;
                            Frame = 0;
                        }
                        // If the player is less than 128 pixels to the left of StartPosition, or
                        // anywhere to its right, the chosen attack is replaced by a ground smash.
                        // Stepping onPattern back one means the replaced entry is picked again
                        // once the smash-and-laugh finishes. For example, from index 4 the smash
                        // runs and index 4 plays next. At index 0 there is no step back, so index
                        // 1 plays next.
                        if (Game1.player.position.X > StartPosition.X - 128)
                        {
                            currentAnimation = Animations.smashGround;
                            if (onPattern > 0)
                            {
                                onPattern--;
                            }
                        }
                    }
                    // Falling-object barrage, independent of currentAnimation, so it keeps running
                    // after smashCeiling has finished.
                    if (droppingTimer > -20)
                    {
                        cameraShake = 5;
                        droppingTimer--;
                        if (droppingTimer > 0)
                        {
                            // The decrement comes first, so the countdown from 100 passes through
                            // 90, 60 and 30: exactly three drops per barrage.
                            if ((droppingTimer % 30) == 0)
                            {
                                Game1.playSoundCue("lifter_obstaclefall", Position);
                                // The drop lands 40 pixels right of the player's position, clamped
                                // to 832–1280, and is pushed out of the ranges 896–1024 and
                                // 1088–1216 to the nearer edge. For example, player X 930 gives
                                // 970, then 1024; player X 700 gives 740, then 832; player X 1060
                                // gives 1100, then 1088.
                                int dropX = (int)Game1.player.position.X + 40;
                                if (dropX < 832)
                                {
                                    dropX = 832;
                                }
                                if (dropX > 896 && dropX < 960)
                                {
                                    dropX = 896;
                                }
                                if (dropX >= 960 && dropX < 1024)
                                {
                                    dropX = 1024;
                                }
                                if (dropX > 1088 && dropX < 1152)
                                {
                                    dropX = 1088;
                                }
                                if (dropX >= 1152 && dropX < 1216)
                                {
                                    dropX = 1216;
                                }
                                if (dropX > 1280)
                                {
                                    dropX = 1280;
                                }
                                Game1.CurrentLevel.Enemies.Add(new FallingObject(new Vector2(dropX, 64)));
                                // Each drop also sets frame 0 waste tubes to frame 1 and gives
                                // every waste tube a fresh random offset of 12–27.
                                for (int g = 0; g < Game1.CurrentLevel.LevelObjects.Count; g++)
                                {
                                    if (Game1.CurrentLevel.LevelObjects[g] is WasteTube)
                                    {
                                        if (Game1.CurrentLevel.LevelObjects[g].Frame == 0)
                                        {
                                            Game1.CurrentLevel.LevelObjects[g].Frame = 1;
                                        }
                                        ((WasteTube)Game1.CurrentLevel.LevelObjects[g]).offset = Game1.RandomNumber.Next(12, 28);
                                    }
                                }
                            }
                        }
                    }
                    // The laser countdown runs in every attack, so the beam windows below end on
                    // time no matter which branch is active.
                    if (laserTimer > 0)
                    {
                        laserTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    }
                    // Timer accumulates elapsed milliseconds; each branch compares it against its
                    // own interval and resets it.
                    Timer += gameTime.ElapsedGameTime.Milliseconds;
                    // Bobs ±92 around StartPosition with frame 0. This branch never sets
                    // donePattern, and patterns holds no 3, so the boss stays here until
                    // currentAnimation is assigned from outside this class.
                    if (currentAnimation == Animations.nothing)
                    {
                        Position += Velocity;
                        if (Position.Y > StartPosition.Y + 92)
                        {
                            Velocity.Y = -1;
                        }
                        if (Position.Y < StartPosition.Y - 92)
                        {
                            Velocity.Y = 1;
                        }
                        Frame = 0;
                    }
                    else
                    if (currentAnimation == Animations.laughing)
                    {
                        // Bobs like the nothing branch while stepping frames every 100 ms, and
                        // plays the laugh sound on reaching frame 1. Starting from frame 0, it
                        // runs 1, 2, 3, 4, then wraps to 1 and finishes, about half a second in
                        // all.
                        Position += Velocity;
                        if (Position.Y > StartPosition.Y + 92)
                        {
                            Velocity.Y = -1;
                        }
                        if (Position.Y < StartPosition.Y - 92)
                        {
                            Velocity.Y = 1;
                        }
                        if (Timer > 100)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame == 1)
                            {
                                Game1.playSoundCue("blank067", Position);
                            }
                            if (Frame > 4)
                            {
                                Frame = 1;
                                donePattern = true;
                            }
                        }

                    }
                    else if (currentAnimation == Animations.randomShooting)
                    {
                        // Aimed single shots. Frame 4 is held for 300 ms, and after each loop
                        // Timer is set to -100, so the wait from the end of one loop to the next
                        // shot is 400 ms plus one 100 ms step.
                        int frameInterval = 100;
                        if (Frame == 4)
                        {
                            frameInterval = 300;
                        }
                        if (Timer > frameInterval)
                        {
                            Timer = 0;
                            Frame++;
                            // One shot per pass through frame 5. The head recoils, and the bullet
                            // leaves from 48 left of and 64 below Position at speed 9 toward the
                            // player's centre (player position + 32).
                            if (Frame == 5)
                            {
                                positionXoffset = Game1.RandomNumber.Next(10, 14);
                                Game1.playSoundCue("lifter_blaster", Position);
                                // Atan2 takes (target X - muzzle X, muzzle Y - target Y), which
                                // gives an angle measured clockwise from screen-up: 0 points up
                                // and +pi/2 points right. Example: muzzle (1568, 364), player
                                // centre (1432, 432) gives Atan2(-136, -68), about -2.03 rad,
                                // which is down and to the left.
                                float angle = (float)Math.Atan2(((int)Position.X - 32 - ((int)Game1.player.position.X + 32)) * -1, ((int)Position.Y + 64) - ((int)Game1.player.position.Y + 32));
                                Bullet_E_RedMedium bullet = new Bullet_E_RedMedium(Position + new Vector2(-48, 64), AngleToVector(angle) * 9);
                                bullet.Zdepth = Zdepth + ((float)(Game1.RandomNumber.Next(10, 100)) / 100);
                                Game1.allProjectiles.Add(bullet);
                            }
                            else if (Frame > 6)
                            {
                                // Loops back to frame 4. The eleventh loop pushes secondaryTimer
                                // past 10 and ends the attack, so it fires eleven aimed shots when
                                // it starts below frame 5.
                                Frame = 4;
                                Timer = -100;
                                secondaryTimer++;
                                if (secondaryTimer > 10)
                                {
                                    donePattern = true;
                                }
                            }
                        }
                    }
                    else if (currentAnimation == Animations.mouthSwarm)
                    {
                        // Spawns one DroneBotMini every 90 ms at a random point within 16 pixels
                        // of the mouth, 64 below Position.
                        if (Timer > 90)
                        {
                            Game1.playSoundCue("lifter_growl", Position);
                            DroneBotMini newDrone = new DroneBotMini(Position + new Vector2(0, 64) + new Vector2(Game1.RandomNumber.Next(-16, 16), Game1.RandomNumber.Next(-16, 16)));
                            // Drones get a random depth offset of 0–29.99 above the boss.
                            newDrone.Zdepth = Zdepth + ((Game1.RandomNumber.Next(3000)) / 100f);
                            Game1.CurrentLevel.Enemies.Add(newDrone);
                            Timer = 0;
                            Frame++;
                            // After the frame caps at 3, each further spawn counts toward the
                            // limit. Starting from frame 0 this makes fourteen drones: three while
                            // the frame climbs, then eleven more until secondaryTimer exceeds 10.
                            if (Frame > 3)
                            {
                                Frame = 3;
                                secondaryTimer++;
                                if (secondaryTimer > 10)
                                {
                                    donePattern = true;
                                }

                            }
                        }
                    }
                    else
                    if (currentAnimation == Animations.shootLaser)
                    {
                        // Two-beam laser attack stepped every 80 ms. The timeline is 3500→2500 ms
                        // wind-up with a target marker, 2500→0 first beam, a second aim between
                        // 1750 and 1500, and 750→0 second beam alongside the first.
                        if (Timer > 80)
                        {
                            Timer = 0;
                            Frame++;
                            // Starts the laser only when no countdown is running. It locks the
                            // first angle with the same formula as randomShooting and places a
                            // LaserTarget on the player's centre.
                            if (Frame == 5 && laserTimer < 1)
                            {
                                Game1.playSoundCue("lifter_crosshairblast", Position);
                                laserTimer = 3500;
                                laserRotation = (float)Math.Atan2(((int)Position.X - 32 - ((int)Game1.player.position.X + 32)) * -1, ((int)Position.Y + 64) - ((int)Game1.player.position.Y + 32));
                                Game1.CurrentLevel.LevelObjects.Add(new LaserTarget(Game1.player.position + new Vector2(32)));
                            }
                            else if (Frame == 6 && laserTimer > 2500)
                            {
                                // During the first 1000 ms of wind-up, frames cycle 4-5-6. Frame 5
                                // does not restart the laser then, because laserTimer is still
                                // positive.
                                Frame = 4;
                            }
                            else if (Frame > 6)
                            {
                                // After the wind-up, frames cycle 5-6-7 until the countdown
                                // reaches 0; only then does the attack end and clear both timer
                                // and second angle.
                                if (laserTimer < 1)
                                {
                                    Frame = 1;
                                    Timer = 0;
                                    donePattern = true;
                                    laserTimer = 0;
                                    laserRotation2 = 0;
                                }
                                else
                                {
                                    Frame = 5;
                                }
                            }
                        }
                        // Skipped on the finishing frame, so the second aim cannot be set again
                        // right after the attack has cleared it.
                        if (!donePattern)
                        {
                            // The 250 ms window together with the zero check aims the second beam
                            // at most once per attack. It is aimed at where the player is at that
                            // moment, with a new target marker.
                            if (laserTimer < 1750 && laserTimer > 1500 && laserRotation2 == 0)
                            {
                                Game1.playSoundCue("lifter_crosshairblast", Position);
                                laserRotation2 = (float)Math.Atan2(((int)Position.X - 32 - ((int)Game1.player.position.X + 32)) * -1, ((int)Position.Y + 64) - ((int)Game1.player.position.Y + 32));
                                Game1.CurrentLevel.LevelObjects.Add(new LaserTarget(Game1.player.position + new Vector2(32)));
                            }
                        }
                    }
                    else
                    if (currentAnimation == Animations.shootOrbs)
                    {
                        // Bobs ±92 while firing bursts. Steps take 80 ms, but frame 4 is held for
                        // 700 ms before each shot.
                        Position += Velocity;
                        if (Position.Y > StartPosition.Y + 92)
                        {
                            Velocity.Y = -1;
                        }
                        if (Position.Y < StartPosition.Y - 92)
                        {
                            Velocity.Y = 1;
                        }
                        int frameInterval = 80;
                        if (Frame == 4)
                        {
                            frameInterval = 700;
                        }
                        if (Timer > frameInterval)
                        {
                            Timer = 0;
                            Frame++;
                            // Reaching frame 3 loads three extra volleys.
                            if (Frame == 3)
                            {
                                secondaryTimer = 3;
                            }
                            // Past frame 6, each remaining volley sends the animation back to
                            // frame 4 and uses one up. When none remain, the attack ends at frame
                            // 0. This check runs before the frame 5 check, so a loop back to 4
                            // fires nothing that frame.
                            if (Frame > 6)
                            {
                                if (secondaryTimer > 0)
                                {
                                    Frame = 4;
                                    secondaryTimer--;
                                }
                                else
                                {
                                    Frame = 0;
                                    donePattern = true;
                                }
                            }
                            if (Frame == 5)
                            {
                                positionXoffset = Game1.RandomNumber.Next(10, 14);
                                Game1.explosions.Add(new Explosion_SmallCircle(Position + new Vector2(-32, 64)));
                                // Which spread fires depends on the counter at frame 5. The
                                // sequence 3, 2, 1, 0 gives volleys of 2, 3, 2 and 3 bullets: four
                                // volleys, ten bullets. The three-bullet spread uses Y speeds of
                                // -4, 0 and +4, and the two-bullet spread uses ±2, all at X speed
                                // -8.
                                if (secondaryTimer == 2 || secondaryTimer == 0)
                                {
                                    Game1.playSoundCue("lifter_blaster", Position);
                                    Bullet_E_RedMedium bullet1 = new Bullet_E_RedMedium(Position + new Vector2(-48, 64), new Vector2(-8, 0));
                                    Bullet_E_RedMedium bullet2 = new Bullet_E_RedMedium(Position + new Vector2(-48, 56), new Vector2(-8, -4));
                                    Bullet_E_RedMedium bullet3 = new Bullet_E_RedMedium(Position + new Vector2(-48, 72), new Vector2(-8, 4));
                                    bullet1.Zdepth = Zdepth + ((float)(Game1.RandomNumber.Next(10, 100)) / 100);
                                    bullet2.Zdepth = Zdepth + ((float)(Game1.RandomNumber.Next(10, 100)) / 100);
                                    bullet3.Zdepth = Zdepth + ((float)(Game1.RandomNumber.Next(10, 100)) / 100);
                                    Game1.allProjectiles.Add(bullet1);
                                    Game1.allProjectiles.Add(bullet2);
                                    Game1.allProjectiles.Add(bullet3);
                                }
                                else
                                {
                                    Game1.playSoundCue("lifter_blaster", Position);
                                    Bullet_E_RedMedium bullet1 = new Bullet_E_RedMedium(Position + new Vector2(-48, 56), new Vector2(-8, -2));
                                    Bullet_E_RedMedium bullet3 = new Bullet_E_RedMedium(Position + new Vector2(-48, 72), new Vector2(-8, 2));
                                    bullet1.Zdepth = Zdepth + ((float)(Game1.RandomNumber.Next(10, 100)) / 100);
                                    bullet3.Zdepth = Zdepth + ((float)(Game1.RandomNumber.Next(10, 100)) / 100);
                                    Game1.allProjectiles.Add(bullet1);
                                    Game1.allProjectiles.Add(bullet3);
                                }
                            }
                        }
                    }
                    else
                    if (currentAnimation == Animations.blinking)
                    {
                        // Blinks four times, then finishes. Each blink holds frame 1 for 80 ms,
                        // except the one counted with secondaryTimer 2, which holds for 500 ms.
                        int frameInterval = 80;
                        if (Frame == 1 && secondaryTimer == 2)
                        {
                            frameInterval = 500;
                        }
                        if (Timer > frameInterval)
                        {
                            Frame++;
                            Timer = 0;
                            // Frame 2 means a blink has closed. The frame returns to 0 with a
                            // sound while fewer than four blinks are counted; the fifth closing
                            // ends the pattern instead.
                            if (Frame > 1)
                            {
                                if (secondaryTimer < 4)
                                {
                                    secondaryTimer++;
                                    Frame = 0;
                                    Game1.playSoundCue("lifter_blink", Position);
                                }
                                else
                                {
                                    donePattern = true;
                                    secondaryTimer = 0;
                                    Frame = 0;
                                }
                            }
                        }
                    }
                    else if (currentAnimation == Animations.smashCeiling)
                    {
                        // Four ceiling slams. Above 500 ms the head rises 20 per frame until at
                        // least 128 above StartPosition, then slams and resets Timer. For the next
                        // 500 ms it sinks 4 per frame before rising again.
                        if (Timer > 500)
                        {
                            if (Position.Y > StartPosition.Y - 128)
                            {
                                Position.Y -= 20;
                            }
                            else
                            {
                                Game1.playSoundCue("lifter_headslam", Position);
                                secondaryTimer++;
                                Timer = 0;
                                cameraShake = 3;
                                if (secondaryTimer == 1)
                                {
                                    // Only the first slam of the attack starts the falling-object
                                    // barrage.
                                    droppingTimer = 100;
                                }
                            }
                        }
                        else
                        {
                            Position.Y += 4;
                        }
                        Frame = 0;
                        // After the fourth slam the head also moves down 10 per frame, on top of
                        // the 4 per frame from the sinking step, until it is within 100 of
                        // StartPosition. Then the attack ends.
                        if (secondaryTimer > 3)
                        {
                            if (Position.Y < StartPosition.Y - 100)
                            {
                                Position.Y += 10;
                            }
                            else
                            {
                                donePattern = true;
                            }
                        }
                    }
                    else if (currentAnimation == Animations.smashGround)
                    {
                        // Three phases held in secondaryTimer: 0 drops 20 per frame to 148 below
                        // StartPosition and snaps exactly there; 1 rests for 500 ms; 2 rises 10
                        // per frame back to StartPosition. Contact damage is doubled for the whole
                        // attack.
                        if (secondaryTimer == 0)
                        {
                            if (Position.Y < StartPosition.Y + 148)
                            {
                                Position.Y += 20;
                            }
                            else
                            {
                                Position.Y = StartPosition.Y + 148;
                                secondaryTimer++;
                                Timer = 0;
                                cameraShake = 3;
                            }
                        }
                        else if (secondaryTimer == 1)
                        {
                            if (Timer > 500)
                            {
                                secondaryTimer++;
                            }
                        }
                        else
                        {
                            if (Position.Y > StartPosition.Y)
                            {
                                Position.Y -= 10;
                            }
                            else
                            {
                                secondaryTimer++;
                            }
                        }
                        Frame = 0;
                        // A ground smash does not set donePattern. It hands over to laughing, and
                        // laughing's finish advances the pattern. Together with the step back of
                        // onPattern, this resumes the entry the smash replaced.
                        if (secondaryTimer > 2)
                        {
                            currentAnimation = Animations.laughing;
                            Timer = 0;
                            secondaryTimer = 0;
                        }
                    }
                    else
                    if (currentAnimation == Animations.shakeHead)
                    {
                        // Every 30 ms the head twitches. Y takes a cumulative random step of
                        // -4..4, while X is re-rolled within ±4 of StartPosition.X. After 21
                        // twitches X is restored and the attack ends.
                        Frame = 0;
                        if (Timer > 30)
                        {
                            Timer = 0;
                            secondaryTimer++;
                            Position.Y = Position.Y + Game1.RandomNumber.Next(-4, 5);
                            Position.X = StartPosition.X + Game1.RandomNumber.Next(-4, 5);
                        }
                        if (secondaryTimer > 20)
                        {
                            Position.X = StartPosition.X;
                            donePattern = true;
                        }
                    }
                    else
                    if (currentAnimation == Animations.grenadeExploded)
                    {

                        // A sequence counted by secondaryTimer in 60 ms steps. patterns holds no
                        // 9, so it runs only when currentAnimation is assigned grenadeExploded
                        // directly.
                        if (secondaryTimer < 100)
                        {
                            Frame = 0;
                        }
                        // This condition stays true on every frame while Timer is between 31 and
                        // 60 in step 4. The burst of seven sparks, sound and shake therefore
                        // repeats across those frames.
                        if (secondaryTimer == 4 && Timer > 30)
                        {
                            Frame = 0;
                            cameraShake = 10;
                            Game1.playSoundCue("explosion_grenadeNova", Position);
                            for (int m = 0; m < 7; m++)
                            {
                                int opac = Game1.RandomNumber.Next(100, 255);
                                Vector2 sparkPos = new Vector2(Game1.RandomNumber.Next((int)Position.X - 100, ((int)Position.X + 140)), Game1.RandomNumber.Next(((int)Position.Y + 32), ((int)Position.Y + 64)));
                                Game1.particles.Add(new Particle(sparkPos, new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-4, 0)), 16, 16, 255f, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", ((float)Game1.RandomNumber.Next((int)Zdepth + 2, (int)Zdepth + 2 + m)) + .33f, 20));
                            }
                        }
                        if (secondaryTimer == 5)
                        {
                            Frame = 3;
                        }
                        // Steps 8–20 jitter the head up to ±8, and step 20 puts X back on
                        // StartPosition.X. Step 5 shows frame 3, and other steps below 100 show
                        // frame 0.
                        if (secondaryTimer < 101)
                        {
                            if (Timer > 60)
                            {
                                Timer = 0;
                                secondaryTimer++;
                                if (secondaryTimer > 7 && secondaryTimer < 21)
                                {
                                    Position.Y = Position.Y + Game1.RandomNumber.Next(-8, 9);
                                    Position.X = StartPosition.X + Game1.RandomNumber.Next(-8, 9);
                                }
                                if (secondaryTimer == 20)
                                {
                                    Position.X = StartPosition.X;
                                }
                            }
                        }
                        else
                        {
                            if (Timer > 200)
                            {
                                Timer = 0;
                                Frame = Game1.RandomNumber.Next(2);
                            }
                        }
                        // Once the count passes 20 it jumps straight to 101, which skips the
                        // unused range and switches to the rising phase below.
                        if (secondaryTimer > 20 & secondaryTimer < 100)
                        {
                            secondaryTimer = 101;
                        }
                        // The head rises 2 per frame while flicking between frames 0 and 1 every
                        // 200 ms. At StartPosition it switches to blinking with secondaryTimer 2,
                        // so three blink closings (counts 2, 3 and 4) follow before the pattern
                        // advances.
                        if (secondaryTimer > 100)
                        {
                            if (Position.Y > StartPosition.Y)
                            {
                                Position.Y -= 2;
                            }
                            else
                            {
                                Frame = 0;
                                Timer = 0;
                                secondaryTimer = 2;
                                currentAnimation = Animations.blinking;
                            }
                        }
                    }

                    // While the first beam is active, one laser projectile is emitted every frame
                    // from 32 left of and 64 below the head, at speed 24 along laserRotation.
                    if (laserTimer > 0 && laserTimer < 2500)
                    {
                        Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(-32, 64), AngleToVector(laserRotation) * 24));
                        // The red tint is re-rolled to 30–89 only once it has fallen below 10, so
                        // the beam does not reset it on every frame.
                        if (Game1.red < 10)
                        {
                            Game1.red = Game1.RandomNumber.Next(30, 90);
                        }
                    }
                    // The second beam fires only in the last 750 ms, overlapping the first.
                    if (laserTimer > 0 && laserTimer < 750)
                    {
                        Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(-32, 64), AngleToVector(laserRotation2) * 24));
                        if (Game1.red < 10)
                        {
                            Game1.red = Game1.RandomNumber.Next(30, 90);
                        }
                    }
                    // Shared decay for every cameraShake value set above. For example, the 10 from
                    // grenadeExploded gives about 95 frames of shaking.
                    if (cameraShake > 0)
                    {
                        if (cameraShake > .5f)
                        {
                            Game1.Camera.Shake(5, .95f);
                        }
                        cameraShake -= .1f;
                    }

                    // Segment Y is kept within 32 pixels of the segment before it, or of the head
                    // for index 0. Example: head jumps from Y 300 to 400; segment 0 goes to 368,
                    // then segment 1 to 336 if it was at 300.
                    for (int a = 0; a < neckSegs.Count; a++)
                    {
                        if (a == 0)
                        {
                            if (neckSegs[a].Position.Y > Position.Y + (32))
                            {
                                neckSegs[a].Position.Y = Position.Y + (32);
                            }
                            if (neckSegs[a].Position.Y < Position.Y - (32))
                            {
                                neckSegs[a].Position.Y = Position.Y - (32);
                            }
                        }
                        else
                        {
                            if (neckSegs[a].Position.Y > neckSegs[a - 1].Position.Y + (32))
                            {
                                neckSegs[a].Position.Y = neckSegs[a - 1].Position.Y + (32);
                            }
                            if (neckSegs[a].Position.Y < neckSegs[a - 1].Position.Y - (32))
                            {
                                neckSegs[a].Position.Y = neckSegs[a - 1].Position.Y - (32);
                            }
                        }
                    }
                    // Enemy's Update runs only while a pattern is active.
                    base.Update(gameTime);
                }

            }
        }
        /// <summary>
        /// The head is drawn at 4× scale around pixel (37, 42) of an 80-wide frame, followed by the
        /// neck, any active beams and the wall sprite.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // While DamageTimer is positive, the same frame is taken from the second row (Y 83),
            // which shows the hit flash.
            if (DamageTimer > 0)
            {

                // Frame selects the column (Frame × 80). positionXoffset shifts only the head, not
                // the neck or beams, which shows the recoil.
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X + positionXoffset, (int)Position.Y) - new Vector2(0, 0), new Rectangle(Frame * 80, 83, 80, 83), Color.White, 0, new Vector2(37, 42), 4, SpriteEffects.None, Zdepth);
            }
            else
            {

                spriteBatch.Draw(Sprite, new Vector2((int)Position.X + positionXoffset, (int)Position.Y) - new Vector2(0, 0), new Rectangle(Frame * 80, 0, 80, 83), Color.White, 0, new Vector2(37, 42), 4, SpriteEffects.None, Zdepth);
            }
            // Each segment is drawn one depth unit further than the last, starting at Zdepth + .1.
            for (int a = 0; a < neckSegs.Count; a++)
            {
                spriteBatch.Draw(neckSegment, neckSegs[a].Position, null, Color.White, 0, new Vector2(3, 15), 4, SpriteEffects.None, Zdepth + (float)a + .1f);
            }
            // The beam texture runs along +X from origin (0, 5), so subtracting PiOver2 turns the
            // clockwise-from-up aim angle into a sprite rotation. It is stretched 100× along its
            // length, and its brightness is re-rolled every frame between 0.5 and 2.0 times white.
            if (laserTimer > 0 && laserTimer < 2500)
            {
                spriteBatch.Draw(laser, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(-32, 64), null, Color.White * ((float)Game1.RandomNumber.Next(50, 200) / 100), laserRotation - MathHelper.PiOver2, new Vector2(0, 5), new Vector2(100, 4), SpriteEffects.None, Zdepth + .24f);
            }
            if (laserTimer > 0 && laserTimer < 750)
            {
                spriteBatch.Draw(laser, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(-32, 64), null, Color.White * ((float)Game1.RandomNumber.Next(50, 200) / 100), laserRotation2 - MathHelper.PiOver2, new Vector2(0, 5), new Vector2(100, 4), SpriteEffects.None, Zdepth + .24f);
            }
            // Drawn at a fixed world position whenever the boss draws. NewDie scatters giblets
            // from a 128 by 192 area starting at this point.
            spriteBatch.Draw(falseWall, new Vector2(1760, 256), null, Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth);
        }
        /// <summary>
        /// Starts the death sequence without removing the boss. It records the objective and
        /// achievement, pauses the music, freezes the explosion anchor, clears the field and takes
        /// control from the player. Update's explosion mode then runs for 150 frames before NewDie.
        /// </summary>
        public override void Die()
        {
            Game1.Achievementer.CheckAchievment(38);
            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_Lifter_IsDead;
            Game1.CurrentMusic.Pause();
            Game1.Analytiker.LogSomething("beat LIFTER BOSS");
            explodingTimer = 1;
            shakePos = Position;
            // Kills every existing projectile through KillProjectile; the explosion sequence later
            // marks any newer ones not alive at tick 30.
            for (int a = 0; a < Game1.allProjectiles.Count; a++)
            {
                Game1.allProjectiles[a].KillProjectile(-1, -1);
            }
            // Falling objects get Kill and then Die as well; every other enemy except Boss_Lifter
            // instances gets Die.
            for (int a = 0; a < Game1.CurrentLevel.Enemies.Count; a++)
            {
                if (Game1.CurrentLevel.Enemies[a] is FallingObject)
                    ((FallingObject)Game1.CurrentLevel.Enemies[a]).Kill();
                if (!(Game1.CurrentLevel.Enemies[a] is Boss_Lifter))
                    Game1.CurrentLevel.Enemies[a].Die();
            }
            // Controls stay removed until NewDie restores them at the end of the explosion
            // sequence.
            Game1.player.RemoveControls = true;
            Game1.player.direction = 1;
            // Every conveyor in the level is stopped by zeroing its velocity.
            for (int a = 0; a < Game1.CurrentLevel.LevelObjects.Count; a++)
            {
                if (Game1.CurrentLevel.LevelObjects[a] is Conveyor)
                {
                    Game1.CurrentLevel.LevelObjects[a].Velocity = Vector2.Zero;
                }
            }
        }
        /// <summary>
        /// Final step of the death sequence, called from Update at explosion tick 151. It stops and
        /// disposes the current music before starting the new cue, hides the boss bar, drops an
        /// item, gives control back and marks the boss not alive.
        /// </summary>
        public void NewDie()
        {
            Game1.playSoundCue("blank099", Position);
            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
            Game1.CurrentMusic.Dispose();
            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_800");
            Game1.CurrentMusic.Play();
            Game1.gui.showBossHealthBar = false;
            // The dropped item is thrown up and to the left at (-4, -3).
            InventoryItemGib newItem = new InventoryItemGib(Position);
            newItem.Velocity = new Vector2(-4, -3);
            newItem.GLOBALid = 5;
            Game1.CurrentLevel.LevelObjects.Add(newItem);
            Game1.player.RemoveControls = false;
            Alive = false;

            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("boss_finalExplosion", Position);
            Game1.Camera.Shake(12, .98f);
            Game1.white = Game1.RandomNumber.Next(50, 80);

            // The first four pieces are large (48 by 48) and smoke for 40. Their X speed ranges
            // from -15.0 to 14.9 and Y speed from -20.0 to -10.1.
            Giblet giblet1 = new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-150, 150) / 10,
                (float)Game1.RandomNumber.Next(-200, -100) / 10), 48, 48,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 450);
            giblet1.causeSmoke = 40;
            // Keeps each large piece moving at least 6 sideways. vx² < 36 means |vx| < 6, so 6 is
            // added away from zero; for example, -2.3 becomes -8.3, 4.0 becomes 10.0 and 0 becomes
            // 6.
            if (giblet1.velocity.X * giblet1.velocity.X < 36)
            {
                if (giblet1.velocity.X < 0)
                {
                    giblet1.velocity.X -= 6;
                }
                else
                {
                    giblet1.velocity.X += 6;
                }
            }
            Game1.giblets.Add(giblet1);


            giblet1 = new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-150, 150) / 10,
                (float)Game1.RandomNumber.Next(-200, -100) / 10), 48, 48,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 451);
            giblet1.causeSmoke = 40;
            if (giblet1.velocity.X * giblet1.velocity.X < 36)
            {
                if (giblet1.velocity.X < 0)
                {
                    giblet1.velocity.X -= 6;
                }
                else
                {
                    giblet1.velocity.X += 6;
                }
            }
            Game1.giblets.Add(giblet1);


            giblet1 = new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-150, 150) / 10,
                (float)Game1.RandomNumber.Next(-200, -100) / 10), 48, 48,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 452);
            giblet1.causeSmoke = 40;
            if (giblet1.velocity.X * giblet1.velocity.X < 36)
            {
                if (giblet1.velocity.X < 0)
                {
                    giblet1.velocity.X -= 6;
                }
                else
                {
                    giblet1.velocity.X += 6;
                }
            }
            Game1.giblets.Add(giblet1);

            giblet1 = new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                    Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-150, 150) / 10,
                    (float)Game1.RandomNumber.Next(-200, -100) / 10), 48, 48,
                    Game1.RandomNumber.Next(-18, 18),
                    (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 453);
            giblet1.causeSmoke = 40;
            if (giblet1.velocity.X * giblet1.velocity.X < 36)
            {
                if (giblet1.velocity.X < 0)
                {
                    giblet1.velocity.X -= 6;
                }
                else
                {
                    giblet1.velocity.X += 6;
                }
            }
            Game1.giblets.Add(giblet1);


            // Sixteen smaller pieces spread within 64 pixels of the head, with gentler speeds: X
            // from -10.0 to 9.9 and Y from -4.0 to -3.1.
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 52,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 454));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 64, 64,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 455));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 48, 48,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 456));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 28, 24,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 457));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 64, 52,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 458));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 459));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 460));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 461));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 462));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 463));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 464));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 465));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 466));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 467));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 468));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64),
                Game1.RandomNumber.Next(-64, 64)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 469));
            // Ten more pieces all start exactly at the head's position with the same gentle speed
            // range.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0,
                0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 490));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0,
                0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 491));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0,
                0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 492));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0,
                0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 493));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0,
                0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 494));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0,
                0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 495));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0,
                0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 496));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0,
                0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 497));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0,
                0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 498));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0,
                0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 499));
            // The last sixteen pieces start inside the 128 by 192 area from (1760, 256), where
            // Draw places the wall sprite.
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 470));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 471));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 472));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 473));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 474));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 475));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 476));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 477));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 478));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 479));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 480));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 481));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 482));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 483));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 484));
            Game1.giblets.Add(new Giblet(new Vector2(1760, 256) + new Vector2(Game1.RandomNumber.Next(0, 128),
                Game1.RandomNumber.Next(0, 192)), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10,
                (float)Game1.RandomNumber.Next(-40, -30) / 10), 32, 32,
                Game1.RandomNumber.Next(-18, 18),
                (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 485));
        }
    }
}
