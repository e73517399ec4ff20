/*
 * Runs a boss mech through a looping script of attacks. Whenever the running pattern sets
 * donePattern, Update reads the next entry of patterns into currentAnimation, then drives that
 * pattern with the inherited Frame, Row and Timer counters before applying gravity, arena bounds
 * at x 252 to 1008 and tile collision. Draw uses the same Frame and Row values to pick the sprite
 * cell, so animation timing and attack timing are one mechanism. Die turns the boss into a
 * scripted death sequence counted by explodingTimer, and once that count passes 150 NewDie swaps
 * the music, drops loot and giblets, and sets Alive false.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Boss_SlimeMech : Enemy
    {
        /// <summary>
        /// Values are cast from the integers in patterns, so their order is load-bearing: run is 0,
        /// jump 1, hover 2, shootBoth 5, headBob 6, feetShuffle 7, falling 8, hopping 9, shootBoth2
        /// 10, fuck 11 and fuckSmall 12.
        /// </summary>
        public enum Animations
        {
            run,
            jump,
            hover,
            shootLeft,
            shootRight,
            shootBoth,
            headBob,
            feetShuffle,
            falling,
            hopping,
            shootBoth2,
            fuck,
            fuckSmall
        }
        /// <summary>
        /// Selects the branch Update runs each tick. It starts at run, value 0, so the fight opens
        /// with a run to a wall, and the first advance then goes to patterns[1].
        /// </summary>
        public Animations currentAnimation;
        /// <summary>
        /// Written by the vertical tile pass near the end of Update. The pattern branches run
        /// before that pass, so they read the value left by the previous tick.
        /// </summary>
        public bool onGround;
        /// <summary>
        /// Decays by 0.1 per tick at the end of Update and asks the camera for a shake while it is
        /// above 0.5.
        /// </summary>
        public float cameraShake;
        /// <summary>
        /// Extra vertical drift used only while hovering, on top of Velocity.Y. It grows toward +6
        /// going down or -4 going up and flips at heights 330 and 150, which makes the mech bob.
        /// </summary>
        Vector2 hoverVelocity = Vector2.Zero;
        /// <summary>
        /// Cast through Animations, this plays feetShuffle, fuckSmall, jump, hopping three times,
        /// fuck, headBob, shootBoth, shootBoth2, headBob, and then wraps back to feetShuffle.
        /// </summary>
        int[] patterns = { 7, 12, 1, 9, 9, 9, 11, 6, 5, 10, 6 };
        /// <summary>
        /// Ticks since the last grenade while hovering. Entering hover sets it to 30, so the first
        /// grenade comes after 30 more ticks, or 10 below 250 health.
        /// </summary>
        int grenadeTimer = 10;
        /// <summary>
        /// Per-pattern repeat counter, reset to 0 whenever a new pattern starts. The volley
        /// branches count shots with it, and headBob and feetShuffle count animation loops with it.
        /// </summary>
        int secondTimer;
        /// <summary>
        /// Index into patterns. The value -1 parks the mech in the idle loop, which skips pattern
        /// advance, movement and collision.
        /// </summary>
        public int onPattern;
        /// <summary>
        /// Set by a pattern when it finishes. Update clears it on the next tick and moves onPattern
        /// forward by one.
        /// </summary>
        public bool donePattern;
        int hoverTimer;
        /// <summary>
        /// Position captured by Die. During the death sequence the mech is drawn jittering around
        /// this point instead of moving.
        /// </summary>
        Vector2 shakePos = Vector2.Zero;
        /// <summary>
        /// Zero while the mech is alive. Die sets it to 1, and Update then adds 1 per tick and runs
        /// the death sequence until the count passes 150.
        /// </summary>
        int explodingTimer;
        
        public Boss_SlimeMech(Vector2 pos)
        {
            Name = "Boss_SlimeMech";
            Position = pos;
            StartPosition = pos;
            Velocity = new Vector2(0, 0);
            // Collision box size. Update builds the box as Position minus half of Size, so
            // Position is its centre.
            Size = new Vector2(100, 128);
            // Adds a random 0.00 to 0.99 to the enemy depth layer, so separate instances draw at
            // slightly different depths.
            Zdepth = Constants.ENEMY + (Game1.RandomNumber.Next(100) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/SlimeMech/master-108x57");

            // 900 hit points. Run speed, hover speed and the grenade rate all switch to faster
            // values once Health drops below 250.
            this.Health = 900;
            direction = 1;
        }

        /// <summary>
        /// Contact damage of 2. The knockback's horizontal sign depends on whether the mech is more
        /// than 32 units to the right of player.position, the same offset the shooting facing test
        /// uses.
        /// </summary>
        public override void onCollision()
        {
            Vector2 knockBack = Vector2.Zero;
            if (Position.X > Game1.player.position.X + 32)
            {
                knockBack = new Vector2(15, -12);
            }
            else
            {
                knockBack = new Vector2(-15, -12);
            }
            Game1.player.DamagePlayer(2, knockBack, 0);
        }

        /// <summary>
        /// Hits count only while Health is positive. Once it has dropped to zero or below, the
        /// projectile is neither counted nor finished here.
        /// </summary>
        public override void ProjectileCollision(Projectile projectile)
        {
            if (Health > 0)
            {
                // This bullet type always deals a flat 3 in place of its Power.
                if (projectile is Bullet_P_BlueMedium)
                {
                    this.Health -= 3;
                }
                else
                {
                    this.Health -= projectile.Power;
                }
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 60;
                // Boomerangs lose 24 more health on top of the hit above, so Power 6 would total
                // 30. They are marked dead with a small explosion, while other projectiles spawn
                // impact particles instead.
                if (projectile is Bullet_P_Boomerang || projectile is Bullet_P_BoomerangY)
                {
                    projectile.Alive = false;
                    this.Health -= 24;
                    Game1.explosions.Add(new Explosion_SmallCircle(projectile.Position));

                }
                else
                {
                    projectile.MakeParticles(projectile.Position, 0);
                }
                // Every projectile that registers a hit is finished here, whatever its type.
                projectile.KillProjectile(0, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Death sequence. This branch never reaches base.Update, so no pattern, gravity or
            // collision code runs until NewDie.
            if (explodingTimer > 0)
            {
                explodingTimer++;
                // Next(-4, 4) yields -4 to 3 and Next(-4, 0) yields -4 to -1, so the jitter stays
                // at or above shakePos vertically.
                Position = shakePos + new Vector2(Game1.RandomNumber.Next(-4, 4), Game1.RandomNumber.Next(-4, 0));
                // Only the values 7, 8 and 9 pass, so about 3 ticks in 10 emit a rising smoke
                // particle from the upper half of the body box.
                if (Game1.RandomNumber.Next(10) > 6)
                {
                    int gray = Game1.RandomNumber.Next(100, 255);
                    Vector2 partPos = Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, 0));
                    Game1.particles.Add(new Particle(partPos, new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-8, -2)), 16, 16, 255, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", Zdepth + Game1.RandomNumber.Next(-200, 200) / 100f, 8));
                }
                // Five bursts at fixed ticks. Each one shakes the camera, flashes the screen,
                // plays a sound, places a boss explosion at a random point in the body box and
                // sets a 70 ms damage flash.
                if (explodingTimer == 30 || explodingTimer == 60 || explodingTimer == 90 || explodingTimer == 110 || explodingTimer == 130)
                {
                    Game1.Camera.Shake(5, 0.95f);
                    Game1.white = Game1.RandomNumber.Next(20);
                    Game1.playSoundCue("boss_finalExplosionSmall", Position);
                    Game1.Camera.Shake(4, 0.95f);
                    Game1.white = Game1.RandomNumber.Next(30);
                    // The first burst flags every projectile in the shared list as dead.
                    if (explodingTimer == 30)
                    {
                        for (int x = 0; x < Game1.allProjectiles.Count; x++)
                        {
                            Game1.allProjectiles[x].Alive = false;
                        }
                    }
                    // The second burst kills only the two guard enemy types.
                    if (explodingTimer == 60)
                    {
                        for (int x = 0; x < Game1.CurrentLevel.Enemies.Count; x++)
                        {
                            if (Game1.CurrentLevel.Enemies[x] is SlimeGuard || Game1.CurrentLevel.Enemies[x] is SlimeGuardParachute)
                            {
                                Game1.CurrentLevel.Enemies[x].Die();
                            }
                        }
                    }
                    // The third burst kills every other enemy. Mechs are skipped, because calling
                    // Die on this one again would reset explodingTimer to 1 and restart the
                    // sequence.
                    if (explodingTimer == 90)
                    {
                        for (int x = 0; x < Game1.CurrentLevel.Enemies.Count; x++)
                        {
                            if (!(Game1.CurrentLevel.Enemies[x] is Boss_SlimeMech))
                            {
                                Game1.CurrentLevel.Enemies[x].Die();
                            }
                        }
                    }
                    Game1.explosions.Add(new Explosion_Boss(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), Game1.RandomNumber.Next(2)));
                    DamageTimer = 70;
                    Game1.Camera.Shake(10, 0.95f);
                }
                // Past 150 ticks, NewDie takes over and marks the mech not alive.
                if (explodingTimer > 150)
                {
                    NewDie();
                }
                // In this branch the burst flash timer is counted down here, in milliseconds, and
                // clamped at zero so Draw switches back to the normal frames.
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
                // Idle loop entered by the intro landing: six frames of row 6 at 80 ms each.
                // Nothing advances the pattern until some other code changes onPattern.
                if (onPattern == -1)
                {
                    Row = 6;
                    Timer += gameTime.ElapsedGameTime.Milliseconds;
                    if (Timer > 80)
                    {
                        Timer = 0;
                        Frame++;
                        if (Frame > 5)
                        {
                            Frame = 0;
                        }
                    }
                }
                else
                {
                    // The next pattern starts on the tick after the old one reports done. Going
                    // past the last index wraps to 0.
                    if (donePattern == true)
                    {
                        donePattern = false;
                        onPattern++;
                        if (onPattern > patterns.Length - 1)
                        {
                            onPattern = 0;
                        }
                        // secondTimer is reset so each pattern starts its repeat count from zero.
                        currentAnimation = (Animations)patterns[onPattern];
                        secondTimer = 0;
                        // A hop starts at horizontal speed 1 in the current direction, turning
                        // left only when the mech is past x 1000. The hop branch builds more speed
                        // while airborne.
                        if (currentAnimation == Animations.hopping)
                        {
                            if (Position.X > 1000)
                            {
                                direction = -1;
                            }
                            Velocity.X = direction;
                        }
                        else if (currentAnimation.ToString().Contains("shoot"))
                        {
                            // Of the scripted patterns, only shootBoth and shootBoth2 contain
                            // "shoot", so they face the player, judged against the player's
                            // position plus 32. The fuck volleys take the centre rule below.
                            if (Game1.player.position.X + 32 > Position.X)
                            {
                                direction = 1;
                            }
                            else
                            {
                                direction = -1;
                            }
                        }
                        else
                        {
                            // Every other pattern faces the arena centre at x 640, so runs and
                            // jumps head toward the far side.
                            if (Position.X > 640)
                            {
                                direction = -1;
                            }
                            else
                            {
                                direction = 1;
                            }
                        }
                    }
                    // Timer holds milliseconds. Each branch compares it with its own frame length
                    // and zeroes it on every frame step.
                    Timer += gameTime.ElapsedGameTime.Milliseconds;
                    if (currentAnimation == Animations.run)
                    {
                        // Run speed is 9 per tick, or 11 below 250 health. The run only ends when
                        // the bounds check further down stops the mech at a wall.
                        Velocity.X = direction * 9;
                        if (Health < 250)
                        {
                            Velocity.X = 11 * direction;
                        }
                        Row = 0;
                        if (Timer > 40)
                        {
                            Timer = 0;
                            Frame++;
                            // Footstep sound on frames 1 and 5 of the eight-frame, 40 ms run
                            // cycle.
                            if (Frame == 1 || Frame == 5)
                            {
                                Game1.playSoundCue("slimeMech_walk", Position);
                            }
                            if (Frame > 7)
                            {
                                Frame = 0;
                            }
                        }
                    }
                    else if (currentAnimation == Animations.falling)
                    {
                        // Falling has two phases. With Frame 3 or more it waits for onGround. The
                        // landing sets Frame to 2, and the Frame < 3 phase then steps 2, 1, 0 at
                        // 80 ms each and ends the pattern when the count would reach -1.
                        Row = 1;
                        if (Frame < 3)
                        {
                            if (Timer > 80)
                            {
                                Timer = 0;
                                Frame -= 1;
                                if (Frame == -1)
                                {
                                    donePattern = true;
                                    Frame = 0;
                                }
                            }
                        }
                        else if (onGround == true)
                        {
                            // The damage zone is 192 by 96 and centred on the mech, 96 to each
                            // side and 48 up and down. A player inside it takes 2 damage.
                            Game1.playSoundCue("slimeMech_land", Position);
                            Game1.Camera.Shake(8, 0.98f);
                            Rectangle damageZone = new Rectangle((int)Position.X - 32 - 64, (int)Position.Y - 48, 192, 96);
                            Rectangle playerRect = Game1.player.GetRectangle();
                            if (damageZone.Intersects(playerRect))
                            {
                                Vector2 knockBack = Vector2.Zero;
                                if (Position.X > Game1.player.position.X + 32)
                                {
                                    knockBack = new Vector2(15, -12);
                                }
                                else
                                {
                                    knockBack = new Vector2(-15, -12);
                                }
                                Game1.player.DamagePlayer(2, knockBack, 0);
                            }
                            //fight cutscene initiation
                            if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.barracks_mechInto)
                            {
                                // A landing while the intro objective is current starts the fight.
                                // It runs dialogue 669 at the player, moves the objective on,
                                // turns the player left, parks the mech in the idle loop and
                                // replaces the music cue.
                                DialogueLibrary.AddRun(669, new Vector2(Game1.player.position.X, Game1.player.position.Y));
                                Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_mechFight;
                                Game1.player.faceCameraTimer = 250;
                                Game1.player.direction = -1;
                                onPattern = -1;
                                Game1.CurrentMusic.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.Immediate);
                                Game1.CurrentMusic.Dispose();
                                Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_900");
                                Game1.CurrentMusic.Play();
                            }
                            // Stops the slide and enters the step-back phase at Frame 2, which is
                            // below 3, so the landing code runs only once per fall.
                            Velocity.X = 0;
                            Frame = 2;
                            Timer = 0;
                            // Forty pairs of grey dust particles are thrown left and right from
                            // the feet, and each pair shares one random shade.
                            for (int x = 0; x < 40; x++)
                            {
                                int a = Game1.RandomNumber.Next(100, 255);
                                Game1.particles.Add(new Particle(Position + new Vector2(-40, Size.Y / 2), new Vector2(Game1.RandomNumber.Next(-3, 0), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(a, a, a), 1, "square", Game1.RandomNumber.Next(61, 75) + 0.03f, 20));
                                Game1.particles.Add(new Particle(Position + new Vector2(40, Size.Y / 2), new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(a, a, a), 1, "square", Game1.RandomNumber.Next(61, 75) + 0.03f, 20));
                            }
                        }
                    }
                    else if (currentAnimation == Animations.jump)
                    {
                        // The jump launches with Velocity.Y -16 on frame 2 and then holds frame 3.
                        // At 0.5 gravity per tick it takes about 43 ticks for that speed to pass 5
                        // downward, which switches to hover.
                        Row = 1;
                        if (Timer > 80)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame == 1)
                            {
                                Game1.playSoundCue("slimeMech_jump", Position);
                            }
                            if (Frame == 2)
                            {
                                Velocity.Y = -16;
                            }
                            if (Frame > 3)
                            {
                                Frame = 3;
                            }
                        }
                        if (Frame == 3 && Velocity.Y > 5)
                        {
                            // Hover starts without setting donePattern, so jump and hover are one
                            // pattern, and it only ends after a wall turns it into a fall.
                            currentAnimation = Animations.hover;
                            hoverVelocity = new Vector2(0, 3);
                            hoverTimer = 100;
                            grenadeTimer = 30;
                            Game1.playSoundCue("slimeMech_hover", Position);
                        }
                    }

                    else if (currentAnimation == Animations.hover)
                    {
                        // Grenades drop every 60 ticks, or 40 below 250 health, from the mech's
                        // centre. Each gets a random horizontal speed from -2.0 to 1.9 and an
                        // upward speed of 5.
                        grenadeTimer++;
                        if (Health < 250)
                        {
                            if (grenadeTimer > 40)
                            {
                                grenadeTimer = 0;
                                var grenadeObj = new Grenade_EnemySlimeMech();
                                grenadeObj.Position = this.Position;
                                grenadeObj.Velocity = new Vector2(Game1.RandomNumber.Next(-20, 20) / 10f, -5);
                                Game1.allGrenades.Add(grenadeObj);
                                Game1.playSoundCue("slimeMech_throwGrenade", Position);
                            }
                        }
                        else
                        {
                            if (grenadeTimer > 60)
                            {
                                grenadeTimer = 0;
                                var grenadeObj = new Grenade_EnemySlimeMech();
                                grenadeObj.Position = this.Position;
                                grenadeObj.Velocity = new Vector2(Game1.RandomNumber.Next(-20, 20) / 10f, -5);
                                Game1.allGrenades.Add(grenadeObj);
                                Game1.playSoundCue("slimeMech_throwGrenade", Position);
                            };
                        }
                        // Steady horizontal cruise of 6, or 8 below 250 health, until a bound ends
                        // the hover.
                        Velocity.X = direction * 6;
                        if (Health < 250)
                        {
                            Velocity.X = direction * 8;
                        }
                        // Below y 330 the drift flips upward. Above y 150 the mech is clamped
                        // there, its vertical speed is zeroed and the drift flips downward. The
                        // checks below then grow whichever sign is set by 0.1 per tick, so 3
                        // reaches 6 in 30 ticks.
                        if (Position.Y > 330)
                        {
                            hoverVelocity.Y = -1;
                        }
                        if (Position.Y < 150)
                        {
                            hoverVelocity.Y = 1;
                            Position.Y = 150;
                            Velocity.Y = 0;
                        }
                        if (hoverVelocity.Y > 0 && hoverVelocity.Y < 6)
                        {
                            hoverVelocity.Y += 0.1f;
                        }
                        if (hoverVelocity.Y < 0 && hoverVelocity.Y > -4)
                        {
                            hoverVelocity.Y -= 0.1f;
                        }
                        Position.Y += hoverVelocity.Y;
                        Row = 1;
                        // Thruster frames loop between 4 and 5. Each wrap nudges Velocity.Y by a
                        // random -1, 0 or 1.
                        if (Timer > 80)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame > 5)
                            {
                                Frame = 4;
                                Velocity.Y += Game1.RandomNumber.Next(-1, 2);
                            }
                        }
                        // Two pairs of exhaust particles per tick under the nozzles. The offsets
                        // differ by facing because the sprite is mirrored.
                        if (direction == -1)
                        {
                            for (int x = 0; x < 2; x++)
                            {
                                Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(-60, -50), 16), new Vector2(direction * 5, 2.5f + (float)Game1.RandomNumber.NextDouble() * 2) + new Vector2(0, Velocity.Y), 1, 1, Game1.RandomNumber.Next(150, 240), Color.White, 1, "square", Zdepth + Game1.RandomNumber.Next(100) / 100f, Game1.RandomNumber.Next(12, 20)));
                                Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(35, 45), 16), new Vector2(direction * 5, 2.5f + (float)Game1.RandomNumber.NextDouble() * 2) + new Vector2(0, Velocity.Y), 1, 1, Game1.RandomNumber.Next(150, 240), Color.White, 1, "square", Zdepth + Game1.RandomNumber.Next(100) / 100f, Game1.RandomNumber.Next(12, 20)));
                            }
                        }
                        else
                        {
                            for (int x = 0; x < 2; x++)
                            {
                                Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(-50, -40), 16), new Vector2(direction * 5, 2.5f + (float)Game1.RandomNumber.NextDouble() * 2) + new Vector2(0, Velocity.Y), 1, 1, Game1.RandomNumber.Next(150, 240), Color.White, 1, "square", Zdepth + Game1.RandomNumber.Next(100) / 100f, Game1.RandomNumber.Next(12, 20)));
                                Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(50, 60), 16), new Vector2(direction * 5, 2.5f + (float)Game1.RandomNumber.NextDouble() * 2) + new Vector2(0, Velocity.Y), 1, 1, Game1.RandomNumber.Next(150, 240), Color.White, 1, "square", Zdepth + Game1.RandomNumber.Next(100) / 100f, Game1.RandomNumber.Next(12, 20)));
                            }
                        }
                    }
                    else if (currentAnimation == Animations.fuck)
                    {
                        // Row 2 volley of 8 shots. Frames 0 to 3 step every 90 ms and a shot fires
                        // on frame 4. Frame 5 sends it back to 3 and increments secondTimer until
                        // that reaches 7, and frame 3 is held 500 ms between repeats.
                        Row = 2;
                        int shootDelay = 90;
                        if (Frame == 3 && secondTimer != 0)
                        {
                            shootDelay = 500;
                        }
                        if (Timer > shootDelay)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame == 4)
                            {
                                // Even shots fire the RedSine bullet and odd shots the RedSineNeg
                                // bullet, so the volley alternates. The second constructor
                                // argument is 2 when facing right and 4 when facing left.
                                if (secondTimer % 2 == 0)
                                {
                                    if (direction == 1)
                                    {
                                        Game1.allProjectiles.Add(new Bullet_E_RedSine(Position + new Vector2(32, -48), 2));
                                        Game1.explosions.Add(new Explosion_MechSuitShoot(Position + new Vector2(64, -32), SpriteEffects.None));
                                    }
                                    else
                                    {
                                        Game1.allProjectiles.Add(new Bullet_E_RedSine(Position + new Vector2(-64, -48), 4));
                                        Game1.explosions.Add(new Explosion_MechSuitShoot(Position + new Vector2(-158, -32), SpriteEffects.FlipHorizontally));
                                    }
                                }
                                else
                                {
                                    if (direction == 1)
                                    {
                                        Game1.allProjectiles.Add(new Bullet_E_RedSineNeg(Position + new Vector2(32, -48), 2));
                                        Game1.explosions.Add(new Explosion_MechSuitShoot(Position + new Vector2(64, -32), SpriteEffects.None));
                                    }
                                    else
                                    {
                                        Game1.allProjectiles.Add(new Bullet_E_RedSineNeg(Position + new Vector2(-64, -48), 4));
                                        Game1.explosions.Add(new Explosion_MechSuitShoot(Position + new Vector2(-158, -32), SpriteEffects.FlipHorizontally));
                                    }
                                }
                                Game1.playSoundCue("slimeMech_shoot", Position);
                            }
                            // After the eighth shot secondTimer is 7, so frames 5 and 6 play and
                            // the step to 7 resets Frame and ends the pattern.
                            if (Frame > 4 && secondTimer < 7)
                            {
                                Frame = 3;
                                secondTimer++;
                            }
                            if (Frame > 6)
                            {
                                Frame = 0;
                                donePattern = true;
                            }
                        }
                    }
                    else if (currentAnimation == Animations.fuckSmall)
                    {
                        // Same volley as the branch above, but it stops repeating at secondTimer
                        // 2, which gives 3 shots.
                        Row = 2;
                        int shootDelay = 90;
                        if (Frame == 3 && secondTimer != 0)
                        {
                            shootDelay = 500;
                        }
                        if (Timer > shootDelay)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame == 4)
                            {
                                if (secondTimer % 2 == 0)
                                {
                                    if (direction == 1)
                                    {
                                        Game1.allProjectiles.Add(new Bullet_E_RedSine(Position + new Vector2(32, -48), 2));
                                        Game1.explosions.Add(new Explosion_MechSuitShoot(Position + new Vector2(64, -32), SpriteEffects.None));
                                    }
                                    else
                                    {
                                        Game1.allProjectiles.Add(new Bullet_E_RedSine(Position + new Vector2(-64, -48), 4));
                                        Game1.explosions.Add(new Explosion_MechSuitShoot(Position + new Vector2(-158, -32), SpriteEffects.FlipHorizontally));
                                    }
                                }
                                else
                                {
                                    if (direction == 1)
                                    {
                                        Game1.allProjectiles.Add(new Bullet_E_RedSineNeg(Position + new Vector2(32, -48), 2));
                                        Game1.explosions.Add(new Explosion_MechSuitShoot(Position + new Vector2(64, -32), SpriteEffects.None));
                                    }
                                    else
                                    {
                                        Game1.allProjectiles.Add(new Bullet_E_RedSineNeg(Position + new Vector2(-64, -48), 4));
                                        Game1.explosions.Add(new Explosion_MechSuitShoot(Position + new Vector2(-158, -32), SpriteEffects.FlipHorizontally));
                                    }
                                }
                                Game1.playSoundCue("slimeMech_shoot", Position);
                            }
                            if (Frame > 4 && secondTimer < 2)
                            {
                                Frame = 3;
                                secondTimer++;
                            }
                            if (Frame > 6)
                            {
                                Frame = 0;
                                donePattern = true;
                            }
                        }
                    }
                    else if (currentAnimation == Animations.shootBoth)
                    {
                        //shootBoth
                        Row = 2;
                        // Seven shots, for secondTimer 0 to 6, of the RedSine bullet only. Frames
                        // take 100 ms and there is no longer pause between shots, so repeats come
                        // every 200 ms.
                        if (Timer > 100)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame == 4)
                            {

                                if (direction == 1)
                                {
                                    Game1.allProjectiles.Add(new Bullet_E_RedSine(Position + new Vector2(48, -48), 2));
                                    Game1.explosions.Add(new Explosion_MechSuitShoot(Position + new Vector2(60, -32), SpriteEffects.None));
                                }
                                else
                                {
                                    Game1.allProjectiles.Add(new Bullet_E_RedSine(Position + new Vector2(-48, -48), 4));
                                    Game1.explosions.Add(new Explosion_MechSuitShoot(Position + new Vector2(-160, -32), SpriteEffects.FlipHorizontally));
                                }
                                Game1.playSoundCue("slimeMech_shootBoth", Position);
                            }
                            if (Frame > 4 && secondTimer < 6)
                            {
                                Frame = 3;
                                secondTimer++;
                            }
                            if (Frame > 6)
                            {
                                Frame = 0;
                                donePattern = true;
                            }
                        }
                    }
                    else if (currentAnimation == Animations.shootBoth2)
                    {
                        //shootBoth2
                        Row = 3;
                        // Same timing as shootBoth, but on row 3 and with muzzle offsets much
                        // farther out, 220 right or 180 left of the centre.
                        if (Timer > 100)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame == 4)
                            {

                                if (direction == 1)
                                {
                                    Game1.allProjectiles.Add(new Bullet_E_RedSine(Position + new Vector2(220, -48), 2));
                                    Game1.explosions.Add(new Explosion_MechSuitShoot(Position + new Vector2(204, -40), SpriteEffects.None));
                                }
                                else
                                {
                                    Game1.allProjectiles.Add(new Bullet_E_RedSine(Position + new Vector2(-180, -48), 4));
                                    Game1.explosions.Add(new Explosion_MechSuitShoot(Position + new Vector2(-288, -40), SpriteEffects.FlipHorizontally));
                                }
                                Game1.playSoundCue("slimeMech_shootBoth", Position);
                            }
                            if (Frame > 4 && secondTimer < 6)
                            {
                                Frame = 3;
                                secondTimer++;
                            }
                            if (Frame > 6)
                            {
                                Frame = 0;
                                donePattern = true;
                            }
                        }
                    }
                    else if (currentAnimation == Animations.headBob)
                    {
                        // Two-frame loop at 100 ms per frame. Each wrap adds one to secondTimer,
                        // and the fifth wrap ends the pattern after about one second.
                        Row = 6;
                        if (Timer > 100)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame > 1)
                            {
                                Frame = 0;
                                secondTimer++;
                                if (secondTimer > 4)
                                {
                                    donePattern = true;
                                }
                            }
                        }
                    }
                    else if (currentAnimation == Animations.feetShuffle)
                    {
                        // Cycles run-row frames 1 to 3 at 50 ms. After five loops it switches
                        // straight to run without setting donePattern, so that run belongs to this
                        // same pattern index and ends at a wall.
                        Row = 0;
                        if (Timer > 50)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame > 3)
                            {
                                Frame = 1;
                                secondTimer++;
                                if (secondTimer > 4)
                                {
                                    Frame = 0;
                                    currentAnimation = Animations.run;
                                }
                            }
                        }
                    }
                    else if (currentAnimation == Animations.hopping)
                    {
                        // While airborne the hop adds a third per tick toward direction, capped at
                        // 6.5. On the ground it stands still.
                        Row = 1;
                        if (onGround == false)
                        {
                            if (direction == 1 && Velocity.X < 6.5f || direction == -1 && Velocity.X > -6.5f)
                            {
                                Velocity.X += direction / 3f;
                            }
                        }
                        else
                        {
                            Velocity.X = 0;
                        }
                        if (Timer > 60)
                        {
                            Timer = 0;
                            Frame++;
                            // Launches at Velocity.Y -23 on frame 2. Once falling faster than 5,
                            // it becomes falling, which lands and ends the pattern.
                            if (Frame == 2)
                            {
                                Velocity.Y = -23;
                                Game1.playSoundCue("slimeMech_jump", Position);
                            }
                            if (Frame > 3)
                            {
                                Frame = 3;
                            }
                        }
                        if (Frame == 3 && Velocity.Y > 5)
                        {
                            currentAnimation = Animations.falling;
                            Frame = 3;
                            Timer = 0;
                        }
                    }
                    // Arena bounds at 252 and 1008. The mech is clamped, stopped horizontally and
                    // turned to face inward.
                    if (Position.X > 1008f || Position.X < 252)
                    {
                        if (Position.X > 1008f)
                        {
                            Position.X = 1008;
                        }
                        if (Position.X < 252)
                        {
                            Position.X = 252;
                        }
                        Velocity.X = 0;
                        if (Position.X > 1000)
                        {
                            direction = -1;
                        }
                        else
                        {
                            direction = 1;
                        }
                        // Airborne patterns that touch a bound become falling, so they land before
                        // the pattern ends.
                        if (currentAnimation == Animations.hover || currentAnimation == Animations.hopping)
                        {
                            {
                                currentAnimation = Animations.falling;
                                Frame = 3;
                                Timer = 0;
                            }
                        }
                        else if (currentAnimation != Animations.falling)
                        {
                            // Ground patterns that touch a bound end at once. Like a landing, they
                            // hurt a player in the 192 by 96 zone, but here the player is knocked
                            // away from the mech's side.
                            donePattern = true;
                            Frame = 0;
                            Timer = 0;
                            Rectangle damageZone = new Rectangle((int)Position.X - 32 - 64, (int)Position.Y - 48, 192, 96);
                            Rectangle playerRect = Game1.player.GetRectangle();
                            if (damageZone.Intersects(playerRect))
                            {
                                Vector2 knockBack = Vector2.Zero;
                                if (Position.X > Game1.player.position.X)
                                {
                                    knockBack = new Vector2(-10, -12);
                                }
                                else
                                {
                                    knockBack = new Vector2(10, -12);
                                }
                                Game1.player.DamagePlayer(2, knockBack, 0);
                            }
                        }
                    }
                    // uses gravity
                    if (currentAnimation == Animations.hover)
                    {
                        // Hover cancels most of the gravity. Combined with the +0.5 below,
                        // Velocity.Y settles into alternating -0.5 and -1.0: 0 becomes -0.5, then
                        // -1.0, then -0.5 again.
                        if (Velocity.Y > -1)
                        {
                            Velocity.Y -= 1;
                        }
                    }
                    // Gravity adds 0.5 per tick up to a fall speed of 10. Hopping adds 0.4 more,
                    // making 0.9.
                    if (Velocity.Y < 10)
                    {
                        Velocity.Y += 0.5f;
                    }
                    if (currentAnimation == Animations.hopping)
                    {
                        if (Velocity.Y < 10)
                        {
                            Velocity.Y += 0.4f;
                        }
                    }
                    // Falling applies Velocity.Y twice, so a falling mech drops at double speed.
                    Position.Y += Velocity.Y;
                    if (currentAnimation == Animations.falling)
                    {
                        Position.Y += Velocity.Y;
                    }
                    // Grid_Collision is indexed by row then column. Only a window around the
                    // centre tile is checked, columns from 3 left to 2 right and rows from 2 above
                    // to 2 below, clamped to the grid.
                    int height = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                    int width = Game1.CurrentLevel.Grid_Collision.GetLength(1);
                    int left = (int)(Position.X / Game1.TileSize) - 3;
                    int right = (int)(Position.X / Game1.TileSize) + 3;
                    int top = (int)(Position.Y / Game1.TileSize) - 2;
                    int bot = (int)(Position.Y / Game1.TileSize) + 3;
                    if (left < 0)
                    {
                        left = 0;
                    }
                    if (right > width)
                    {
                        right = width;
                    }
                    if (top < 0)
                    {
                        top = 0;
                    }
                    if (bot > height)
                    {
                        bot = height;
                    }
                    // The vertical pass runs first, using a box built before any horizontal
                    // movement this tick.
                    Rectangle npcRect = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);
                    // Cleared every tick, so onGround only stays true while a solid tile is under
                    // the box.
                    onGround = false;
                    for (int y = top; y < bot; y++)
                    {
                        for (int x = left; x < right; x++)
                        {
                            if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                            {
                                Rectangle tileRect = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                if (npcRect.Intersects(tileRect) == true)
                                {
                                    // If the box top is already below the tile's top edge, the
                                    // mech hit a ceiling and is placed under that tile. Otherwise
                                    // it is set on top of the tile and grounded.
                                    if (Position.Y - Size.Y / 2 > y * Game1.TileSize)
                                    {
                                        Velocity.Y = 0;
                                        Position.Y = y * Game1.TileSize + Game1.TileSize + Size.Y / 2;
                                    }
                                    else
                                    {
                                        onGround = true;
                                        Position.Y = y * Game1.TileSize - Size.Y / 2;
                                        Velocity.Y = 0;
                                    }
                                }
                            }
                        }
                    }
                    // Horizontal movement is applied after the vertical fix, and the box is
                    // rebuilt, so the wall check uses the corrected height.
                    Position.X += Velocity.X; //smooths collisions with tiles
                    npcRect = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);
                    for (int y = top; y < bot; y++)
                    {
                        for (int x = left; x < right; x++)
                        {
                            if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                            {
                                Rectangle tileRect = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                if (npcRect.Intersects(tileRect) == true)
                                {
                                    // The mech is pushed out on the side its centre is on. Right
                                    // of the tile's left edge moves it to the tile's right edge
                                    // plus half its width; otherwise it goes to the tile's left
                                    // edge minus half its width.
                                    if (Position.X > x * Game1.TileSize)
                                    {
                                        Position.X = x * Game1.TileSize + Game1.TileSize + Size.X / 2;
                                    }
                                    else
                                    {
                                        Position.X = x * Game1.TileSize - Size.X / 2;
                                    }
                                    Velocity.X = 0;
                                }
                            }
                        }
                    }
                    // direction 1 draws mirrored, so the unmirrored sheet frames face left.
                    if (direction == 1)
                    {
                        Se = SpriteEffects.FlipHorizontally;
                    }
                    else
                    {
                        Se = SpriteEffects.None;
                    }
                    // Shakes the camera while the value is above 0.5 and decays it by 0.1 per
                    // tick, so 1.0 gives five shaking ticks.
                    if (cameraShake > 0)
                    {
                        if (cameraShake > 0.5f)
                        {
                            Game1.Camera.Shake(5, 0.95f);
                        }
                        cameraShake -= 0.1f;
                    }
                }
                // The inherited update runs only outside the death sequence, and that includes the
                // idle loop.
                base.Update(gameTime);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // While DamageTimer is positive, the same cell is read 456 pixels lower, which is 8
            // rows of 57, giving the flash variant of each frame.
            if (DamageTimer > 0)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 108, 456 + (Row * 57), 108, 57), Color.White, 0, new Vector2(54, 41), 4, Se, Zdepth);
            }
            else
            {
                // Cells are 108 by 57, picked by Frame and Row, and drawn at 4x scale (432 by 228)
                // with origin (54, 41) on the rounded Position.
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 108, Row * 57, 108, 57), Color.White, 0, new Vector2(54, 41), 4, Se, Zdepth);
            }
        }
        /// <summary>
        /// Starts the death sequence rather than removing the mech: it records the objective,
        /// pauses the music, takes the player's controls and sets explodingTimer so Update takes
        /// the exploding branch.
        /// </summary>
        public override void Die()
        {
            Game1.Achievementer.CheckAchievment(36);
            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_mechIsDead;
            Game1.CurrentMusic.Pause();
            explodingTimer = 1;
            shakePos = Position;
            Game1.player.RemoveControls = true;
            // Sets paraTimer to -1 on the first LiftSceneController found, then stops searching.
            for (int x = 0; x < Game1.CurrentLevel.LevelObjects.Count; x++)
            {
                if (Game1.CurrentLevel.LevelObjects[x] is LiftSceneController)
                {
                    (Game1.CurrentLevel.LevelObjects[x] as LiftSceneController).paraTimer = -1;
                    break;
                }
            }
            // Kills every other enemy. Mechs are skipped so this method is not re-entered on
            // itself, which would restart the sequence.
            for (int x = 0; x < Game1.CurrentLevel.Enemies.Count; x++)
            {
                if (!(Game1.CurrentLevel.Enemies[x] is Boss_SlimeMech))
                {
                    Game1.CurrentLevel.Enemies[x].Die();
                }
            }
            // Finishes every projectile with KillProjectile(-1, -1), while the first burst later
            // only clears Alive flags.
            for (int x = 0; x < Game1.allProjectiles.Count; x++)
            {
                Game1.allProjectiles[x].KillProjectile(-1, -1);
            }
        }
        /// <summary>
        /// Final removal, called from Update once explodingTimer passes 150. It replaces the music,
        /// hides the boss bar, drops an item, clears Alive, gives controls back and throws
        /// wreckage.
        /// </summary>
        public void NewDie()
        {
            Game1.playSoundCue("blank099", Position);
            Game1.CurrentMusic.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.Immediate);
            Game1.CurrentMusic.Dispose();
            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_800");
            Game1.CurrentMusic.Play();
            Game1.gui.showBossHealthBar = false;
            InventoryItemGib item = new InventoryItemGib(Position);
            // The item is thrown toward the arena centre at x 640, with speed 3 and an upward kick
            // of 2. GLOBALid 4 is set on it before it joins the level objects.
            if (Position.X < 640)
            {
                item.Velocity = new Vector2(3, -2);
            }
            else
            {
                item.Velocity = new Vector2(-3, -2);
            }
            item.GLOBALid = 4;
            Game1.CurrentLevel.LevelObjects.Add(item);
            Alive = false;
            Game1.player.RemoveControls = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("boss_finalExplosion", Position);
            Game1.Camera.Shake(12, 0.98f);
            Game1.white = Game1.RandomNumber.Next(50, 80);
            // Four large pieces with ids 540 to 543, each with random spin and depth and smoke 40.
            // Any horizontal speed under 6 in magnitude (squared below 36) gets 6 more away from
            // zero: 2.3 becomes 8.3, -0.5 becomes -6.5 and 0 becomes 6.
            Giblet gib = new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 540);
            gib.causeSmoke = 40;
            if(gib.velocity.X * gib.velocity.X < 36)
            {
                if (gib.velocity.X < 0)
                {
                    gib.velocity.X -= 6;
                }
                else
                {
                    gib.velocity.X += 6;
                }
            }
            Game1.giblets.Add(gib);
            gib = new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 541);
            gib.causeSmoke = 40;
            if (gib.velocity.X * gib.velocity.X < 36)
            {
                if (gib.velocity.X < 0)
                {
                    gib.velocity.X -= 6;
                }
                else
                {
                    gib.velocity.X += 6;
                }
            }
            Game1.giblets.Add(gib);
            gib = new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 542);
            gib.causeSmoke = 40;
            if (gib.velocity.X * gib.velocity.X < 36)
            {
                if (gib.velocity.X < 0)
                {
                    gib.velocity.X -= 6;
                }
                else
                {
                    gib.velocity.X += 6;
                }
            }
            Game1.giblets.Add(gib);
            gib = new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 543);
            gib.causeSmoke = 40;
            if (gib.velocity.X * gib.velocity.X < 36)
            {
                if (gib.velocity.X < 0)
                {
                    gib.velocity.X -= 6;
                }
                else
                {
                    gib.velocity.X += 6;
                }
            }
            Game1.giblets.Add(gib);
            // Sixteen smaller pieces with ids 544 to 559, thrown gentler: horizontal speed -10.0
            // to 9.9 and upward 3.1 to 4.0, with no minimum-speed push.
            for (int x = 0; x < (16); x++)
            {
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 544+x));
            }
        }
    }
}
