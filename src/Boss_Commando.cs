/*
 * Runs a boss enemy as a frame-driven state machine. Each Update call either plays a timed death
 * sequence or advances the current attack, then resolves tile collisions and hands off to the base
 * enemy. Attacks come from the patterns array, whose entries are cast to the Animations enum. Each
 * attack branch raises donePattern when it finishes, and the next Update steps onPattern to the
 * following entry, wrapping to the start. Raising and lowering carry one of two
 * CommandoBotPlatform objects with the boss, so cb1 and cb2 must be set before the fight reaches
 * those attacks. Die starts a roughly 150-Update explosion run that ends in NewDie, and Draw picks
 * a 64x48 sheet cell from Frame and the animation value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;


namespace SYSAZA
{
    /// <summary>
    /// Relies on the Enemy base for Position, Velocity, Frame, Timer, Health, DamageTimer,
    /// direction and Se, and calls base.Update only while not exploding.
    /// </summary>
    public class Boss_Commando : Enemy
    {
        private float waitTimer = (float)Game1.RandomNumber.Next(250, 750);

        public bool onGround;
        /// <summary>
        /// Counts down by 0.1 per Update, and the camera is shaken every Update while it stays
        /// above 0.5. The value 3 set on a jump landing therefore gives about 25 Updates of
        /// shaking.
        /// </summary>
        public float cameraShake;

        /// <summary>
        /// Selects both the behaviour branch in Update and the sprite-sheet row in Draw, where the
        /// row is the enum value times 48 pixels.
        /// </summary>
        public Animations currentAnimation = Animations.shoulderShrug;
        public Animations desiredAnimation = Animations.shoulderShrug;
        /// <summary>
        /// Handshake flag: an attack branch sets it when finished, and the next Update consumes it
        /// to load the next entry of patterns. It is only acted on while onPattern is not -1.
        /// </summary>
        public bool donePattern = false;
        
        /// <summary>
        /// Counts Update calls, not milliseconds, during a rocket volley; a rocket leaves each time
        /// it reaches a multiple of 50.
        /// </summary>
        private int firingTimer = 0;

        public float idleTimer = 2000f;

        private Texture2D smoke;
        private Vector2 smokePosition;
        private float smokeTimer;
        private int smokeFrame;

        /// <summary>
        /// Attack order as Animations values: walk, rocketsPopUp, throwBombRightHand twice,
        /// raising, laserPrep, throwBombRightHand, rocketsPopUp, lowering. Each grenade entry
        /// covers both hands, and in this cycle raising comes before lowering.
        /// </summary>
        private int[] patterns = { 7,6,2,2,9,0,2,6,10 };
        /// <summary>
        /// -1 is the intro state, in which hits are ignored and only the chat loop plays; any other
        /// value indexes patterns.
        /// </summary>
        public int onPattern = -1;
        /// <summary>
        /// Launch slots 1 to 16 for the pending volley, consumed from the front; each slot maps to
        /// a fixed offset around the boss.
        /// </summary>
        private List<int> rocketQueue = new List<int>();

        //LASER
        public Texture2D laser;
        /// <summary>
        /// A laserTimer at or below zero means no beam. A positive value counts down milliseconds
        /// through one 1200 ms aim-then-fire cycle.
        /// </summary>
        public float laserRotation = 0, laserTimer = -100f;
        /// <summary>
        /// Grows by 50 per Update while a laser cycle runs, capped at 250, and is not reset in this
        /// class. The rocket attack reads it to choose a larger volley until a laser cycle has run.
        /// </summary>
        private int laserLength = 0;
        /// <summary>
        /// Set once the beam is finished, so the laserPrep branch plays its frames backwards
        /// instead of forwards.
        /// </summary>
        private bool laserPutBack = false;
        /// <summary>
        /// Number of aim-and-fire bursts left in the current laser attack.
        /// </summary>
        public int laserTimes = 3;

        //GRENADES
        private int miss3 = 0;
        /// <summary>
        /// 0 on the first right-then-left throw and 1 on the second; it selects the weaker
        /// second-pass velocities.
        /// </summary>
        private int grenadePass = 0;
        /// <summary>
        /// Counts completed four-frame shrug loops since the last pattern change.
        /// </summary>
        private int secondaryTimer = 0;

        //BOTS
        public CommandoBotPlatform cb1, cb2;

        /// <summary>
        /// 0 while fighting. Die sets it to 1 and every later Update adds one, which drives the
        /// death sequence.
        /// </summary>
        private int explodingTimer = 0;
        /// <summary>
        /// Position frozen at death, around which the body jitters.
        /// </summary>
        private Vector2 shakePos = Vector2.Zero;

        /// <summary>
        /// Order matters: Draw uses each value as the row of a 48-pixel-tall strip, and patterns
        /// stores the raw integer values.
        /// </summary>
        public enum Animations
        {
            laserPrep, chargeHit, throwBombRightHand, throwBombLeftHand, chat, shoulderShrug, rocketsPopUp, walk, jump, raising, lowering
        }

        /// <summary>
        /// Health starts at 800, and the attack logic changes below 300 (four laser bursts) and
        /// below 250 (faster walking). The random Zdepth set here is replaced by a fixed value on
        /// every fighting Update.
        /// </summary>
        public Boss_Commando(Vector2 pos)
        {
            Name = "Boss_Commando";
            Position = pos;
            StartPosition = pos;
            Velocity = Vector2.Zero;
            Size = new Vector2(96, 104);
            Zdepth = Constants.ENEMY + (float)Game1.RandomNumber.Next(100) / 100f;
            Health = 800;
            DamageHeight = 0;
            direction = 1;
            Se = SpriteEffects.FlipHorizontally;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Commando/commando-64x48");
            smoke = Game1.content.Load<Texture2D>("Sprites/Bosses/Commando/turrent-blast-23x19-4");
            laser = Game1.content.Load<Texture2D>("Sprites/Enemies/OctoBot/laser-27x11");
        }

        /// <summary>
        /// Touching the boss deals 2 damage to the player through DamagePlayer.
        /// </summary>
        public override void onCollision()
        {
            Game1.player.DamagePlayer(2, Vector2.Zero, 0);
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // Damage applies only after the intro (onPattern above -1) and while Health is
            // positive. The blue medium bullet always does 3 instead of its Power.
            if (Health > 0 && onPattern > -1)
            {
                // Bullet_P_BlueMedium is tested before the boomerang types, so it never receives
                // the boomerang bonus.
                if (projectile is Bullet_P_BlueMedium)
                {
                    Health -= 3;
                }
                else
                {
                    Health -= projectile.Power;
                }
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 60f;

                // Either boomerang type takes Power plus 24, is removed and leaves a small
                // explosion; for example, Power 6 removes 30 health in total.
                if (projectile is Bullet_P_Boomerang || projectile is Bullet_P_BoomerangY)
                {
                    projectile.Alive = false;
                    Health -= 24;
                    Game1.explosions.Add(new Explosion_SmallCircle(projectile.Position));
                }
                else
                {
                    // Other projectiles spawn their own hit particles. Every accepted hit then
                    // ends in KillProjectile, and DamageTimer 60 starts the damage-sheet flash in
                    // Draw.
                    projectile.MakeParticles(projectile.Position, 0);
                }
                projectile.KillProjectile(0, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Death sequence: it runs instead of all attack logic, and base.Update is skipped for
            // its whole duration.
            if (explodingTimer > 0)
            {
                // The bots sink 4 pixels per Update until they pass 576, the resting height the
                // lowering attack also snaps them to.
                if (cb1.Position.Y < 576)
                {
                    cb1.Position.Y += 4;
                }
                if (cb2.Position.Y < 576)
                {
                    cb2.Position.Y += 4;
                }
                explodingTimer++;
                // Jitters around the position frozen in Die. Next's upper bound is exclusive, so
                // offsets run -4..3 horizontally and -4..-1 vertically.
                Position = shakePos + new Vector2(Game1.RandomNumber.Next(-4, 4), Game1.RandomNumber.Next(-4, 0));
                // Values 7, 8 and 9 pass, so roughly 3 Updates in 10 emit a smoke particle
                // somewhere in the upper half of the body.
                if (Game1.RandomNumber.Next(10) > 6)
                {
                    int size = Game1.RandomNumber.Next(100, 255);
                    Vector2 randPos = Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, 0));
                    Game1.particles.Add(new Particle(randPos, new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-8, -2)), 16, 16, 255f, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", Zdepth + (float)Game1.RandomNumber.Next(-200, 200) / 100f, 8));
                }
                // Five blasts at fixed counts. Each one flashes the screen white, shakes the
                // camera, plays a cue and resets DamageTimer to 70 so Draw shows the damage sheet.
                if (explodingTimer == 30 || explodingTimer == 60 || explodingTimer == 90 || explodingTimer == 110 || explodingTimer == 130)
                {
                    Game1.Camera.Shake(5f, 0.95f);
                    Game1.white = Game1.RandomNumber.Next(20);
                    Game1.playSoundCue("boss_finalExplosionSmall", Position);
                    Game1.Camera.Shake(4f, 0.95f);
                    Game1.white = Game1.RandomNumber.Next(30);
                    // On the first blast, player sound effects stop and every live projectile is
                    // marked dead.
                    if (explodingTimer == 30)
                    {
                        Game1.player.KillSoundFX();
                        for (int l = 0; l < Game1.allProjectiles.Count; l++)
                        {
                            Game1.allProjectiles[l].Alive = false;
                        }
                    }
                    Game1.explosions.Add(new Explosion_Boss(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), Game1.RandomNumber.Next(2)));
                    DamageTimer = 70f;
                    Game1.Camera.Shake(10f, 0.95f);
                }
                // About 150 Updates after Die, NewDie finishes the fight.
                if (explodingTimer > 150)
                {
                    NewDie();
                }
                // DamageTimer counts down in milliseconds and is clamped at zero, so Draw's
                // DamageTimer > 0 test switches the flash off between blasts.
                if (DamageTimer > 0f)
                {
                    DamageTimer -= (float)gameTime.ElapsedGameTime.Milliseconds;
                }
                if (DamageTimer < 0f)
                {
                    DamageTimer = 0f;
                }
            }
            else
            {
                // Intro state: only the chat loop animates, at 83 ms per frame over frames 0..9.
                // Nothing in this class leaves this state, so onPattern has to be changed from
                // outside.
                if (onPattern == -1)
                {
                    currentAnimation = Animations.chat;
                    Timer += (float)gameTime.ElapsedGameTime.Milliseconds;
                    if (Timer > 83f)
                    {
                        Timer = 0f;
                        Frame++;
                        if (Frame > 9)
                        {
                            Frame = 0;
                        }
                    }
                }
                else
                {
                    // miss3 counts Updates down to zero, and while it is positive, one-way tiles
                    // (type 3) do not catch the boss.
                    if (miss3 > 0)
                    {
                        miss3--;
                    }
                    // Rocket muzzle smoke: smokeFrame -1 hides it, each launch restarts it at 0,
                    // and it runs four 80 ms frames.
                    if (smokeFrame > -1)
                    {
                        smokeTimer += (float)gameTime.ElapsedGameTime.Milliseconds;
                        if (smokeTimer > 80)
                        {
                            smokeTimer = 0;
                            smokeFrame++;
                            if (smokeFrame > 3)
                            {
                                smokeFrame = -1;
                            }
                        }
                    }
                    // The laser cycle runs independently of the current animation. The first 600
                    // ms after aiming only show a target marker, and the last 600 ms fire.
                    if (laserTimer > 0)
                    {
                        Game1.Camera.Shake(4f, 0.7f);
                        if (laserLength < 250)
                        {
                            laserLength += 50;
                        }
                        laserTimer -= gameTime.ElapsedGameTime.Milliseconds;
                        // With laserTimes 3, the first expiry leaves 2 and re-aims, the second
                        // leaves 1 and re-aims, and the third leaves 0 and stops. That gives three
                        // bursts in total, or four when it started at 4.
                        if (laserTimer <= 0)
                        {
                            laserTimes--;
                            if (laserTimes > 0)
                            {
                                Game1.playSoundCue("commando_laserWcrosshair",Position);
                            laserTimer = 1200;
                            // Re-aims at the player's centre (position plus 32,32) from a point 12
                            // pixels ahead of the boss, using Atan2 of the horizontal gap over the
                            // vertical gap. A player straight above gives 0, and one level to the
                            // right gives about pi/2.
                            laserRotation = (float)(Math.Atan2((((int)Position.X - 12 * direction * -1 - ((int)Game1.player.position.X + 32)) * -1), ((int)Position.Y - ((int)Game1.player.position.Y + 32))));
                            // LaserTarget marks where the beam will go during the 600 ms warning
                            // half.
                            Game1.CurrentLevel.LevelObjects.Add(new LaserTarget(Game1.player.position + new Vector2(32, 32)));
                            }
                        }
                        // A new laser bullet is spawned on every Update of the firing half, along
                        // the fixed aim angle at speed 24.
                        if (laserTimer > 0 && laserTimer < 600)
                        {
                            Game1.allProjectiles.Add(new Bullet_E_Laser(Position, AngleToVector(laserRotation) * 24));
                            // Only restarts the red flash once the previous one has run out.
                            if (Game1.red < 1)
                            {
                                Game1.red = Game1.RandomNumber.Next(50, 90);
                            }
                        }
                    }
                    // Consumes the finish flag: steps to the next pattern entry, wrapping after
                    // the ninth, and plays the start cue for lowering, raising or laserPrep.
                    // Lowering also clears both bots' grenades.
                    if (donePattern)
                    {
                        donePattern = false;
                        onPattern++;
                        if (onPattern > patterns.Length - 1)
                        {
                            onPattern = 0;
                        }
                        currentAnimation = (Animations)patterns[onPattern];
                        // Reset so that a shrug entered later in this pattern counts its two loops
                        // from zero.
                        secondaryTimer = 0;
                        if (currentAnimation == Animations.lowering)
                        {
                            Game1.playSoundCue("commando_lowering", Position);
                            cb1.KillGrenades();
                            cb2.KillGrenades();
                        }
                        if (currentAnimation == Animations.raising)
                        {
                            Game1.playSoundCue("commando_raising", Position);
                        }
                        if (currentAnimation == Animations.laserPrep)
                        {
                            Game1.playSoundCue("commando_prepLaser",Position);
                        }
                    }

                    // Timer accumulates milliseconds, and each animation branch below consumes it
                    // at its own frame rate.
                    Timer += gameTime.ElapsedGameTime.Milliseconds;

                    //SHAKE THE SHOULDERS
                    if (currentAnimation == Animations.shoulderShrug)
                    {
                        // Four frames at 80 ms make one loop, and the second completed loop (about
                        // 640 ms) ends the pattern.
                        if (Timer > 80)
                        {
                            Timer = 0f;
                            Frame++;
                            if (Frame > 3)
                            {
                                Frame = 0;
                                secondaryTimer++;
                                if (secondaryTimer > 1)
                                {
                                    donePattern = true;
                                }
                            }
                        }
                    }

                    //WALKING LEFT AND RIGHT
                    if (currentAnimation == Animations.walk)
                    {
                        // Speed is rewritten on every Update, so it returns to 8, or 10 below 250
                        // health, even after a wall has stopped the boss.
                        Velocity.X = 8 * direction;
                        if (Health < 250)
                        {
                            Velocity.X = 10 * direction;
                        }
                        // Edge checks happen only on this 50 ms animation tick, not on every
                        // Update.
                        if (Timer > 50)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame == 1)
                            {
                                Game1.playSoundCue("commando_walk", Position);
                            }
                            if (Frame == 5)
                            {
                                Game1.playSoundCue("commando_walk", Position);
                            }
                            if (Frame > 7)
                            {
                                Frame = 0;
                            }
                            //either reaches end of platform or hits a wall
                            if ((direction == 1 && Game1.CurrentLevel.Grid_Collision[8, ((int)(Position.X + 115)) / 64] == 1) || direction == -1 && Game1.CurrentLevel.Grid_Collision[8, ((int)(Position.X - 115)) / 64] == 1)
                            {
                                // The probe reads collision row 8 at 115 pixels ahead of the
                                // centre; for example, X 1000 facing right tests column 1115/64 =
                                // 17. A solid tile there turns the boss round and zeroes its
                                // speed.
                                direction *= -1;
                                Velocity.X = 0;
                            }
                            // Velocity.X can only be zero here after the turn above, because the
                            // top of this branch set it to a nonzero value.
                            if (Velocity.X == 0)
                            {
                                donePattern = true;
                                Frame = 0;
                            }
                        }
                    }

                    //TALKING
                    if (currentAnimation == Animations.chat || currentAnimation == Animations.raising || currentAnimation == Animations.lowering)
                    {
                        // Chat, raising and lowering share one ten-frame loop at 80 ms. Raising
                        // and lowering end on position, not on frames.
                        if (Timer > 80)
                        {
                            Timer = 0f;
                            Frame++;
                            if (Frame > 9)
                            {
                                Frame = 0;
                            }
                        }
                    }

                    //THROWING GRANADE RIGHT HAND
                    if (currentAnimation == Animations.throwBombRightHand)
                    {
                        // Right-hand throw: the grenade leaves on frame 10 from 64 pixels ahead,
                        // and after frame 12 the left hand takes over.
                        if (Timer > 60)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame == 10)
                            {
                                Grenade_EnemyCommandoBomb g = new Grenade_EnemyCommandoBomb();
                                g.Position = new Vector2(Position.X + direction * 64, Position.Y);
                                // The first pass throws farther and higher than the second. A
                                // throw from below Y 300 gets 4 more upward speed, while raising
                                // stops the boss at 260.
                                if (grenadePass == 0)
                                {
                                    g.Velocity = new Vector2(15 * direction, -10);
                                }
                                else
                                {
                                    g.Velocity = new Vector2(13 * direction, -7);
                                }
                                if (g.Position.Y > 300)
                                {
                                    g.Velocity.Y -= 4;
                                }
                                // The chained assignment also raises the boss's own Zdepth by
                                // 2.768, and the fixed Zdepth reset near the end of Update undoes
                                // this every frame.
                                g.ZDepth = Zdepth += 2.768f;
                                Game1.allGrenades.Add(g);
                                Game1.playSoundCue("commando_throwGrenade", Position);
                            }
                            if (Frame > 12)
                            {
                                Frame = 0;
                                currentAnimation = Animations.throwBombLeftHand;
                            }
                        }
                    }

                    //THROW GRENADE LEFT HAND
                    if (currentAnimation == Animations.throwBombLeftHand)
                    {
                        if (Timer > 60)
                        {
                            Timer = 0;
                            Frame++;
                            // Left-hand release happens on frame 9, with its own slower
                            // velocities.
                            if (Frame == 9)
                            {
                                Grenade_EnemyCommandoBomb g = new Grenade_EnemyCommandoBomb();
                                g.Position = new Vector2(Position.X + direction * 64, Position.Y);
                                if (grenadePass == 0)
                                {
                                    g.Velocity = new Vector2(11 * direction, -10);
                                }
                                else
                                {
                                    g.Velocity = new Vector2(9 * direction, -8);
                                }
                                if (g.Position.Y > 300)
                                {
                                    g.Velocity.Y -= 4;
                                }
                                g.ZDepth = Zdepth += 2.768f;
                                Game1.allGrenades.Add(g);
                                Game1.playSoundCue("commando_throwGrenade", Position);
                            }
                            // After the first left throw, control returns to the right hand with
                            // grenadePass 1. After the second, grenadePass resets and the pattern
                            // ends, giving four grenades per pattern.
                            if (Frame > 12)
                            {
                                Frame = 0;
                                if (grenadePass == 0)
                                {
                                    grenadePass = 1;
                                    currentAnimation = Animations.throwBombRightHand;
                                }
                                else
                                {
                                    grenadePass = 0;
                                    donePattern = true;
                                }
                            }
                        }
                    }

                    //QUICK LASER
                    if (currentAnimation == Animations.laserPrep)
                    {
                        // Put-back phase: plays frames backward every 60 ms starting from 15 and
                        // sounds at frame 12. Below frame 0 it clears the laser state and ends the
                        // pattern.
                        if (laserPutBack)
                        {
                            if (Timer > 60)
                            {
                                Timer = 0;
                                Frame--;
                                if (Frame == 12)
                                {
                                    Game1.playSoundCue("commando_rocketsPopDown", Position);
                                }
                                if (Frame < 0)
                                {
                                    Frame = 0;
                                    laserPutBack = false;
                                    laserTimer = -100;
                                    donePattern = true;
                                }
                            }
                        }
                        else
                        {
                            // Wind-up runs at 70 ms per frame, and frame 14 starts the laser
                            // cycle.
                            if (Timer > 70)
                            {
                                Timer = 0;
                                Frame++;
                                if (Frame == 14)
                                {
                                    laserTimes = 3;
                                    // Below 300 health the boss fires four bursts instead of
                                    // three.
                                    if (Health < 300)
                                        laserTimes = 4;
                                    laserTimer = 1200;
                                    laserRotation = (float)(Math.Atan2((((int)Position.X - 12 * direction * -1 - ((int)Game1.player.position.X + 32)) * -1), ((int)Position.Y - ((int)Game1.player.position.Y + 32))));
                                    Game1.CurrentLevel.LevelObjects.Add(new LaserTarget(Game1.player.position + new Vector2(32, 32)));
                                    Game1.playSoundCue("commando_laserWcrosshair", Position);
                                }
                                else if (Frame > 17)
                                {
                                    // Past frame 17 the animation holds on frames 16-17 while the
                                    // laser cycle runs, then switches to put-back from frame 15.
                                    if (laserTimer > 0)
                                    {
                                        Frame = 16;
                                    }
                                    else
                                    {
                                        laserPutBack = true;
                                        Frame = 15;
                                    }
                                }
                            }
                        }
                    }
                    //STATIC TELLING SOMEONE OFF
                    if (currentAnimation == Animations.chargeHit)
                    {
                        // Plays frames 0..10, then falls into the shrug, which ends the pattern.
                        if (Timer > 80)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame > 10)
                            {
                                Frame = 0;
                                currentAnimation = Animations.shoulderShrug;
                            }
                        }
                    }

                    //ROCKETS
                    if (currentAnimation == Animations.rocketsPopUp)
                    {
                        // Firing phase: the frame animation is frozen while firingTimer is
                        // positive.
                        if (firingTimer > 0)
                        {
                            firingTimer--;
                            // Starting from 1654, the first shot comes at 1650, four Updates in,
                            // then one every 50 Updates. A 14-rocket queue needs 650 more Updates,
                            // well before the counter runs out.
                            if (firingTimer % 50 == 0)
                            {
                                Vector2 newPos = new Vector2((int)Position.X, (int)Position.Y);
                                // Slots 1-8 sit in front of the boss in two columns (56 and 44
                                // pixels) and four rows (80, 68, 52 and 40 pixels up). Slots 9-16
                                // mirror this behind it at 40 and 52 pixels, and multiplying by
                                // direction keeps front and back correct either way.
                                if (rocketQueue[0] == 1)
                                {
                                    newPos += new Vector2(direction * 56, -80);
                                }
                                else if (rocketQueue[0] == 2)
                                {
                                    newPos += new Vector2(direction * 44, -80);
                                }
                                else if (rocketQueue[0] == 3)
                                {
                                    newPos += new Vector2(direction * 56, -68);
                                }
                                else if (rocketQueue[0] == 4)
                                {
                                    newPos += new Vector2(direction * 44, -68);
                                }
                                else if (rocketQueue[0] == 5)
                                {
                                    newPos += new Vector2(direction * 56, -52);
                                }
                                else if (rocketQueue[0] == 6)
                                {
                                    newPos += new Vector2(direction * 44, -52);
                                }
                                else if (rocketQueue[0] == 7)
                                {
                                    newPos += new Vector2(direction * 56, -40);
                                }
                                else if (rocketQueue[0] == 8)
                                {
                                    newPos += new Vector2(direction * 44, -40);
                                }
                                else if (rocketQueue[0] == 9)
                                {
                                    newPos += new Vector2(direction * -40, -80);
                                }
                                else if (rocketQueue[0] == 10)
                                {
                                    newPos += new Vector2(direction * -52, -80);
                                }
                                else if (rocketQueue[0] == 11)
                                {
                                    newPos += new Vector2(direction * -40, -68);
                                }
                                else if (rocketQueue[0] == 12)
                                {
                                    newPos += new Vector2(direction * -52, -68);
                                }
                                else if (rocketQueue[0] == 13)
                                {
                                    newPos += new Vector2(direction * -40, -52);
                                }
                                else if (rocketQueue[0] == 14)
                                {
                                    newPos += new Vector2(direction * -52, -52);
                                }
                                else if (rocketQueue[0] == 15)
                                {
                                    newPos += new Vector2(direction * -40, -40);
                                }
                                else if (rocketQueue[0] == 16)
                                {
                                    newPos += new Vector2(direction * -52, -40);
                                }
                                // Removed before launching, so Count reaches 0 on the last rocket.
                                rocketQueue.RemoveAt(0);
                                // Rockets launch along the facing direction; the third argument is
                                // 90 facing right and 270 facing left.
                                Bullet_E_CommandoRocketHomes b = new Bullet_E_CommandoRocketHomes(newPos, new Vector2(direction, 0), 180 - (90 * direction));
                                b.Zdepth = Zdepth + 3f;
                                Game1.allProjectiles.Add(b);
                                smokePosition = newPos;
                                smokeFrame = 0;
                                Game1.playSoundCue("commando_shootRocket", Position);
                                // An empty queue ends firing at once instead of waiting out the
                                // counter.
                                if (rocketQueue.Count < 1)
                                {
                                    firingTimer = 0;
                                }
                            }
                            // Leaving the firing phase resumes the animation at frame 8, so the
                            // pop-down frames play.
                            if (firingTimer < 3)
                            {
                                firingTimer = 0;
                                Timer = 0;
                                Frame = 8;
                            }
                        }
                        else
                        {
                            // The pop-up animation runs at 80 ms per frame, and frame 7 loads the
                            // volley and starts firing.
                            if (Timer > 80)
                            {
                                Timer = 0f;
                                Frame++;
                                if (Frame == 1)
                                {
                                    Game1.playSoundCue("commando_rocketsPopUp", Position);
                                }
                                if (Frame == 9)
                                {
                                    Game1.playSoundCue("commando_rocketsPopDown", Position);
                                }
                                if (Frame == 7)
                                {
                                    firingTimer = 1654;
                                    // Next's upper bound is exclusive, giving 6-8 rockets normally
                                    // and 9-14 while laserLength is still below 250. That holds
                                    // until a laser cycle has run.
                                    int numToShoot = Game1.RandomNumber.Next(6, 9);
                                    if (laserLength < 250)
                                    {
                                        numToShoot = Game1.RandomNumber.Next(9, 15);
                                    }
                                    for (int a = 0; a < numToShoot; a++)
                                    {
                                        // Slots are drawn with replacement, so two rockets can
                                        // share a launch point.
                                        rocketQueue.Add(Game1.RandomNumber.Next(1, 17));
                                    }
                                }
                                // After frame 11 the attack hands over to the shrug, which ends
                                // the pattern.
                                if (Frame > 11)
                                {
                                    Frame = 0;
                                    currentAnimation = Animations.shoulderShrug;
                                }
                            }
                        }
                    }

                    //MOVING UP AND DOWN
                    if (currentAnimation == Animations.raising)
                    {
                        // Climbs 4 pixels per Update to Y 260, carrying cb1 when facing right and
                        // cb2 when facing left.
                        if (Position.Y > 260)
                        {
                            Position.Y -= 4;
                            if (direction == 1)
                            {
                                cb1.Position.Y -= 4;
                            }
                            else
                            {
                                cb2.Position.Y -= 4;
                            }
                        }
                        else
                        {
                            donePattern = true;
                            Frame = 0;
                        }
                    }
                    if (currentAnimation == Animations.lowering)
                    {
                        // Lowering has no target height; it ends in the collision pass when the
                        // boss lands on a tile.
                        Position.Y += 4;
                        if (direction == 1)
                        {
                            cb1.Position.Y += 4;
                        }
                        else
                        {
                            cb2.Position.Y += 4;
                        }
                    }

                    //COLLISION
                    onGround = false;
                    // The scan covers three columns each side of the boss (end exclusive) and from
                    // two rows above to three below, clamped to the grid. Grid_Collision is
                    // indexed [row, column].
                    int g_height = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                    int g_width = Game1.CurrentLevel.Grid_Collision.GetLength(1);
                    int startX = (int)(Position.X / Game1.TileSize) - 3;
                    int endX = (int)(Position.X / Game1.TileSize) + 3;
                    int startY = (int)(Position.Y / Game1.TileSize) - 2;
                    int endY = (int)(Position.Y / Game1.TileSize) + 3;
                    if (startX < 0)
                    {
                        startX = 0;
                    }
                    if (endX > g_width)
                    {
                        endX = g_width;
                    }
                    if (startY < 0)
                    {
                        startY = 0;
                    }
                    if (endY > g_height)
                    {
                        endY = g_height;
                    }
                    // The box is centred on Position using the 96x104 size.
                    Rectangle rect = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);
                    for (int j = startY; j < endY; j++)
                    {
                        for (int i = startX; i < endX; i++)
                        {
                            // Type 1 blocks from all sides. Type 3 only catches from above: the
                            // centre must be more than 16 pixels above the tile's top, the boss
                            // must be falling, and miss3 must have run out.
                            if (Game1.CurrentLevel.Grid_Collision[j, i] == 1 || (Game1.CurrentLevel.Grid_Collision[j, i] == 3 && Position.Y < j * 64 - 16 && miss3 < 1 && Velocity.Y > 0f))
                            {
                                Rectangle r = new Rectangle(i * Game1.TileSize, j * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                if (rect.Intersects(r))
                                {
                                    // A centre below the tile's top edge means the boss hit the
                                    // tile from beneath and is pushed under it; otherwise it is
                                    // stood on top.
                                    if (Position.Y > j * Game1.TileSize)
                                    {
                                        //TOP OF THE TILE
                                        Position.Y = (float)(j * Game1.TileSize + Game1.TileSize) + Size.Y / 2f;
                                    }
                                    else
                                    {
                                        //BOTTOM OF THE TILE OR ON THE GROUND
                                        Position.Y = (float)(j * Game1.TileSize) - Size.Y / 2f;
                                        onGround = true;
                                        // Touching down ends the lowering attack and snaps both
                                        // bots to their resting height of 576.
                                        if (currentAnimation == Animations.lowering)
                                        {
                                            donePattern = true;
                                            Frame = 0;
                                            cb1.Position.Y = 576;
                                            cb2.Position.Y = 576;
                                        }
                                        // A jump landing damages the player by 3 if the boxes
                                        // overlap and stops horizontal motion. On frames 3 or 4 it
                                        // also jumps to frame 5, with a shake and nine dust
                                        // particles on each side.
                                        if (currentAnimation == Animations.jump)
                                        {
                                            //did I land on the player
                                            r = new Rectangle((int)Game1.player.position.X + 12, (int)Game1.player.position.Y + 8, 40, 56);
                                            if (rect.Intersects(r))
                                            {
                                                Game1.player.DamagePlayer(3, Vector2.Zero, 0);
                                            }
                                            Velocity.X = 0f;
                                            if (Frame < 5 && Frame > 2)
                                            {
                                                cameraShake = 3f;
                                                Frame = 5;
                                                for (int k = 0; k < 9; k++)
                                                {
                                                    int g = Game1.RandomNumber.Next(100, 255);
                                                    Game1.particles.Add(new Particle((Position + new Vector2(-20 - k * 4, Size.Y / 2f)), new Vector2((float)Game1.RandomNumber.Next(-3, 0), (float)Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), (float)Game1.RandomNumber.Next(100, 200), new Color(g, g, g), 1, "square", (float)Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                                                }
                                                for (int h = 0; h < 9; h++)
                                                {
                                                    int g = Game1.RandomNumber.Next(100, 255);
                                                    Game1.particles.Add(new Particle((Position + new Vector2(20 + h * 4, Size.Y / 2f)), new Vector2((float)Game1.RandomNumber.Next(0, 3), (float)Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), (float)Game1.RandomNumber.Next(100, 200), new Color(g, g, g), 1, "square", (float)Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                                                }
                                            }
                                        }
                                    }
                                    // Any vertical contact, from above or below, cancels vertical
                                    // speed.
                                    Velocity.Y = 0f;
                                }
                            }
                        }
                    }
                    //x movment
                    Position.X += Velocity.X;
                    //check x collision
                    rect = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);
                    // Horizontal pass after moving by Velocity.X: types 1 and 5 block, and the
                    // boss is pushed to the side of the tile its centre lies on.
                    for (int j = startY; j < endY; j++)
                    {
                        for (int i = startX; i < endX; i++)
                        {
                            if (Game1.CurrentLevel.Grid_Collision[j, i] == 1 || Game1.CurrentLevel.Grid_Collision[j, i] == 5)
                            {
                                Rectangle r = new Rectangle(i * Game1.TileSize, j * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                if (rect.Intersects(r))
                                {
                                    r = new Rectangle((int)Game1.player.position.X + 12, (int)Game1.player.position.Y, 40, 64);
                                    if (Position.X > i * Game1.TileSize)
                                    {
                                        // RIGHT SIDE OF THE TILE
                                        Position.X = (float)(i * Game1.TileSize + Game1.TileSize) + Size.X / 2f;
                                    }
                                    else
                                    {
                                        // LEFT SIDE OF THE TILE
                                        Position.X = (float)(i * Game1.TileSize) - Size.X / 2f;
                                    }
                                    Velocity.X = 0f;
                                }
                            }
                        }
                    }
                    if (cameraShake > 0f)
                    {
                        if (cameraShake > 0.5f)
                        {
                            Game1.Camera.Shake(5f, 0.95f);
                        }
                        cameraShake -= 0.1f;
                    }
                    // Fixed draw depth on every fighting Update, overriding both the constructor's
                    // random value and the grenade-throw increments.
                    Zdepth = 74.749f;
                    // Facing right (direction 1) draws the sheet flipped.
                    Se = SpriteEffects.None;
                    if (direction == 1)
                    {
                        Se = SpriteEffects.FlipHorizontally;
                    }
                }
                // Reached in the intro and fighting states, but not during the death sequence.
                base.Update(gameTime);
            }
        }

        /// <summary>
        /// Starts the death sequence rather than removing the boss. It freezes player input, pauses
        /// music, zeroes laserTimer so no beam fires or draws, and records shakePos for the jitter;
        /// every projectile is then killed with KillProjectile(-1, -1).
        /// </summary>
        public override void Die()
        {
            Game1.Achievementer.CheckAchievment(37);
            Game1.CurrentMusic.Pause();
            Game1.player.RemoveControls = true;
            Game1.Analytiker.LogSomething("beat COMMANDO BOSS");
            explodingTimer = 1;
            laserTimer = 0;
            shakePos = Position;
            for (int i = 0; i < Game1.allProjectiles.Count; i++)
            {
                Game1.allProjectiles[i].KillProjectile(-1, -1);
            }
        }

        /// <summary>
        /// Ends the death sequence: swaps to a new music cue, hides the boss bar, advances the
        /// objective, gives control back and marks the boss dead. It then spawns the final
        /// explosion and debris.
        /// </summary>
        public void NewDie()
        {
            Game1.playSoundCue("blank099", Position);
            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
            Game1.CurrentMusic.Dispose();
            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_800");
            Game1.CurrentMusic.Play();
            Game1.gui.showBossHealthBar = false;
            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_Commando_IsDead;
            InventoryItemGib giver2 = new InventoryItemGib(Position);
            // The dropped item is tossed toward x 1280, rightward when it starts left of it and
            // leftward otherwise.
            if (Position.X < 1280)
                giver2.Velocity = new Vector2(3, -2);
            else
                giver2.Velocity = new Vector2(-3, -2);
            giver2.GLOBALid = 24;
            Game1.CurrentLevel.LevelObjects.Add(giver2);
            Game1.player.RemoveControls = false;
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);
            Game1.playSoundCue("blank029", Position);
            Game1.Camera.Shake(12f, 0.98f);
            Game1.white = Game1.RandomNumber.Next(50, 80);
            // The four large debris pieces get wide random velocities, X from -15.0 to 14.9 and Y
            // from -20.0 to -10.1, plus smoke.
            Giblet item = new Giblet(Position + new Vector2(0f, 0f), new Vector2((float)Game1.RandomNumber.Next(-150, 150) / 10f, (float)Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(0, 1000) / 1000f, 110);
            item.causeSmoke = 40;
            // Enforces a minimum horizontal speed of 6: if vx squared is under 36, 6 is added away
            // from zero. For example, -2.5 becomes -8.5, and exactly 0 goes right to 6.
            if (item.velocity.X * item.velocity.X < 36f)
            {
                if (item.velocity.X < 0f)
                {
                    item.velocity.X -= 6f;
                }
                else
                {
                    item.velocity.X += 6f;
                }
            }
            Game1.giblets.Add(item);
            item = new Giblet(Position + new Vector2(0f, 0f), new Vector2((float)Game1.RandomNumber.Next(-150, 150) / 10f, (float)Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(0, 1000) / 1000f, 111);
            item.causeSmoke = 40;
            if (item.velocity.X * item.velocity.X < 36f)
            {
                if (item.velocity.X < 0f)
                {
                    item.velocity.X -= 6f;
                }
                else
                {
                    item.velocity.X += 6f;
                }
            }
            Game1.giblets.Add(item);
            item = new Giblet(Position + new Vector2(0f, 0f), new Vector2((float)Game1.RandomNumber.Next(-150, 150) / 10f, (float)Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(0, 1000) / 1000f, 112);
            item.causeSmoke = 40;
            if (item.velocity.X * item.velocity.X < 36f)
            {
                if (item.velocity.X < 0f)
                {
                    item.velocity.X -= 6f;
                }
                else
                {
                    item.velocity.X += 6f;
                }
            }
            Game1.giblets.Add(item);
            item = new Giblet(Position + new Vector2(0f, 0f), new Vector2((float)Game1.RandomNumber.Next(-150, 150) / 10f, (float)Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(0, 1000) / 1000f, 113);
            item.causeSmoke = 40;
            if (item.velocity.X * item.velocity.X < 36f)
            {
                if (item.velocity.X < 0f)
                {
                    item.velocity.X -= 6f;
                }
                else
                {
                    item.velocity.X += 6f;
                }
            }
            Game1.giblets.Add(item);
            // The remaining six pieces fly slower (X -10.0..9.9, Y -4.0..-3.1), with no minimum
            // speed and no smoke.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f, 0f), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-40, -30) / 10f), 32, 52, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(0, 1000) / 1000f, 114));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f, 0f), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-40, -30) / 10f), 64, 64, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(0, 1000) / 1000f, 115));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f, 0f), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-40, -30) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(0, 1000) / 1000f, 116));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f, 0f), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-40, -30) / 10f), 28, 24, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(0, 1000) / 1000f, 117));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f, 0f), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-40, -30) / 10f), 64, 52, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(0, 1000) / 1000f, 118));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f, 0f), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-40, -30) / 10f), 56, 12, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(0, 1000) / 1000f, 119));
        }

        /// <summary>
        /// Sheet cells are 64x48, with column = Frame and row = animation value; the damage flash
        /// uses the same layout 432 pixels (nine rows) lower. Everything is drawn at 4x scale.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Raising and lowering have no rows of their own and reuse row 192, the chat strip (4
            // x 48).
            if (currentAnimation == Animations.raising || currentAnimation == Animations.lowering)
            {
                if (DamageTimer > 0)
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(28, 64), new Rectangle(Frame * 64, 192 + 432, 64, 48), Color.White, 0f, new Vector2(25, 19), 4f, Se, Zdepth);
                }
                else
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(28, 64), new Rectangle(Frame * 64, 192, 64, 48), Color.White, 0f, new Vector2(25, 19), 4f, Se, Zdepth);
                }
            }
            else
            {
                if (DamageTimer > 0)
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(28, 64), new Rectangle(Frame * 64, 432 + (int)currentAnimation * 48, 64, 48), Color.White, 0f, new Vector2(25, 19), 4f, Se, Zdepth);
                }
                else
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(28, 64), new Rectangle(Frame * 64, (int)currentAnimation * 48, 64, 48), Color.White, 0f, new Vector2(25, 19), 4f, Se, Zdepth);
                }
            }
            // The beam is drawn only during the firing half of a laser cycle, from the same point
            // used for aiming. It gets random brightness each frame and is rotated by
            // laserRotation minus a quarter turn.
            if (laserTimer > 0 && laserTimer < 600)
            {
                spriteBatch.Draw(laser, new Vector2((int)Position.X,(int)Position.Y) - new Vector2((12 * direction * -1), 0f), null, Color.White * ((float)Game1.RandomNumber.Next(50, 200) / 100f), laserRotation - 1.5707964f, new Vector2(0f, 5f), new Vector2(100, 4), SpriteEffects.None, Zdepth + 0.24f);
            }
            // Muzzle smoke is hidden during the death sequence.
            if (explodingTimer == 0)
            {
                if (smokeFrame > -1)
                {
                    spriteBatch.Draw(smoke, smokePosition - new Vector2(0, 0), new Rectangle(smokeFrame * 36, 0, 36, 19), Color.White, 0f, new Vector2(18, 14), 4f, Se, Zdepth + 0.1f);
                }
            }
        }
    }
}
