/*
 * Runs a boss enemy that first descends into the arena and then cycles through a fixed list of
 * attack patterns fired from six side turrets, ending in a long explosion and fade sequence that
 * loads another level. Update branches on explodingTimer: zero means normal play, 1 to 400 is the
 * explosion phase started by Die, and anything higher is the white-out and level change. During
 * play each turret has its own frame counters: a pattern starts a turret by setting its counter to
 * 0, the per-turret loop advances it and spawns projectiles on set frames, and most patterns end
 * only once their step counter is high enough and every turret has gone back to -1. Draw reads the
 * same counters, laser countdowns and fade alphas, so it always shows the state Update last left.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace SYSAZA
{
    /// <summary>
    /// Combines a body sprite, a top piece that can be struck once, and six turrets into one enemy.
    /// Turret indices 0 to 2 sit on the right and 3 to 5 on the left, each column top to bottom,
    /// with muzzles 84 pixels apart vertically. Health starts at 3000, and once it drops below 1000
    /// the missile, aimed-laser and bullet turret animations each end one frame sooner.
    /// </summary>
    public class Boss_Lauren : Enemy
    {

        /// <summary>
        /// The pattern being run. Update compares it with the enum to pick the main-body branch,
        /// bullet turrets read it on their firing frame to choose mortar, single orb, platform shot
        /// or fan, laser turrets read it on every tick to choose sweeping or aimed behaviour, and
        /// Draw reads it to choose the beam timing windows.
        /// </summary>
        public Animations currentAnimation;
        /// <summary>
        /// Textures loaded once in the constructor. turretRocket serves both missile and bullet
        /// turrets, turretLaser also supplies the resting turret frame, laserCaps is drawn in front
        /// of the body over firing laser turrets, laserBeam2 is stretched into the beams, and flame
        /// and topThing decorate the body.
        /// </summary>
        Texture2D turretRocket;
        Texture2D turretLaser;
        Texture2D flame;
        Texture2D laserBeam;
        Texture2D canonLight;
        Texture2D laserLight;
        Texture2D laserBeam2;
        Texture2D laserCaps;
        Texture2D topThing;
        /// <summary>
        /// Attack order, indexed by onPattern. Each entry is cast to Animations, so 8 is
        /// orbSingles, 10 is otherEnemiesAttacking, 5 is laserRotation and 3 is changePlatforms.
        /// After the last of the 22 entries the index wraps to 0. A value with no branch in Update
        /// would never raise secondTimer, so that pattern would never finish.
        /// </summary>
        int[] patterns = new int[] { 8, 8, 8, 10, 11, 0, 6, 6, 7, 5, 9, 8, 8, 3, 0, 8, 0, 6, 6, 7, 5, 3};

        /// <summary>
        /// Row of the one-pixel-high beam texture that Draw uses as the source rectangle's y. It
        /// steps through 0 to 5 about every 100 ms, and only while a pattern is running.
        /// </summary>
        int laserBeamFrame = 0;
        int laserBeamTimer = 0;

        /// <summary>
        /// Per-pattern step counter, reset to 0 whenever a pattern starts. Most patterns add one
        /// per turret launch and use its value as the index of the next turret to start. Idle adds
        /// one per full body-animation loop, laserRotation adds one every update, and
        /// otherEnemiesAttacking adds one every two seconds. platformKilling also adds one each
        /// time a turret fires.
        /// </summary>
        int secondTimer = 0;

        /// <summary>
        /// Column of the 128x96 body sheet drawn by Draw. It cycles 0 to 3 about every 100 ms in
        /// both the entrance and the pattern phase. The base Frame is counted separately and is not
        /// what the body shows.
        /// </summary>
        int bodyFrame = 0;
        int bodyTimer = 0;

        /// <summary>
        /// Milliseconds since the last turret launch in the timed patterns. Starting a pattern does
        /// not clear it, so time left over from one pattern counts toward the first launch of the
        /// next.
        /// </summary>
        int turretTimer = 0;

        /// <summary>
        /// Index into patterns of the running attack. At -1 the boss stays in its entrance and idle
        /// state, and nothing in this class moves it off -1, so combat starts only when other code
        /// changes it. Pattern selection increments first, so a value n set from outside, with
        /// donePattern still true, starts entry n + 1.
        /// </summary>
        public int onPattern = -1;
        /// <summary>
        /// True when the current pattern has finished. The next combat update then picks the
        /// following entry. It starts true so the first combat update selects a pattern at once.
        /// </summary>
        public bool donePattern = true;

        /// <summary>
        /// Animation frame of each turret per attack kind, with -1 meaning idle. Setting an entry
        /// to 0 launches that turret, and the loop in Update advances it and returns it to -1 when
        /// the animation ends. Draw shows one kind per turret, preferring missile, then laser, then
        /// bullet.
        /// </summary>
        int[] turretMissileFrame = new int[] { -1, -1, -1, -1, -1, -1 };
        int[] turretLaserFrame = new int[] { -1, -1, -1, -1, -1, -1 };
        int[] turretBulletFrame = new int[] { -1, -1, -1, -1, -1, -1 };
        /// <summary>
        /// Millisecond accumulators for advancing each turret's frames. Missile frames advance
        /// after more than 40 ms, laser frames after 80 and bullet frames after 60.
        /// </summary>
        int[] turretMissileTimer = new int[] { 0, 0, 0, 0, 0, 0 };
        int[] turretLaserTimer = new int[] { 0, 0, 0, 0, 0, 0 };
        int[] turretBulletTimer = new int[] { 0, 0, 0, 0, 0, 0 };
        /// <summary>
        /// Laser direction in radians for each turret, measured so that (sin, -cos) points along
        /// the shot. Aimed lasers set it from Atan2 at their frame 2. laserRotation starts the six
        /// at 0, .83, .665, .165, .33 and .5 of a turn and then turns each one on every tick.
        /// </summary>
        float[] turretLaserRotation = new float[] { 0f, 0, 0, 0, 0, 0 };
        /// <summary>
        /// Laser time left per turret. Shots and beams only appear in a window near its end: under
        /// 600 for aimed lasers and under 3000 during laserRotation. In laserRotation it drains at
        /// a third of elapsed time, with integer division, so a 16 ms update removes 5.
        /// </summary>
        int[] turretLaserCountdown = new int[] { 0, 0, 0, 0, 0, 0 };

        /// <summary>
        /// Public anchor that the boss wanders around. This class reads it but never changes it,
        /// and the wander range depends on its X.
        /// </summary>
        public Vector2 desiredPosition = new Vector2(640, 512);
        /// <summary>
        /// Current steering target. Velocity is nudged toward it every update, and it is re-picked
        /// near desiredPosition whenever the boss arrives within 8 pixels.
        /// </summary>
        public Vector2 newDesiredPosition = new Vector2(640, 512);


        /// <summary>
        /// Body position captured in Die. During the explosion phase Position is rebuilt from it
        /// plus a small random offset each update, so the shaking never accumulates into drift.
        /// </summary>
        Vector2 shakePos = Vector2.Zero;
        /// <summary>
        /// 0 while alive. Die sets it to 1. It then counts updates up to 401, stays at 401 until
        /// the white-out has lasted 2 seconds, and after that counts again toward the second
        /// dialogue at 700.
        /// </summary>
        int explodingTimer = 0;
        /// <summary>
        /// Opacities of the full-screen white and black overlays, from 0 to 1, raised by .01 per
        /// update during the death sequence. Draw skips an overlay while its alpha is 0.
        /// </summary>
        float whiteAlpha = 0;
        float blackAlpha = 0;
        /// <summary>
        /// Milliseconds spent in the final white-out phase, which begins once explodingTimer passes
        /// 400.
        /// </summary>
        int whiteTimer = 0;

        /// <summary>
        /// Frame of the top piece's animation, or -1 before the weak spot is hit. Once started it
        /// loops 0 to 9 and never returns to -1, so the topFrame == -1 test in ProjectileCollision
        /// lets the weak spot pay out only once per boss.
        /// </summary>
        int topFrame = -1;
        int topTimer = 0;
        /// <summary>
        /// Whether the shared laser loop sound has been resumed during the current laserRotation.
        /// This keeps Resume from being called on every sweep tick. It is cleared when a different
        /// pattern starts and the loop is paused.
        /// </summary>
        bool playRotationSound = false;

        /// <summary>
        /// Updates left in the current random drift. While it is above zero, half of
        /// randomMoveVelocity is added to Position each update on top of steering.
        /// </summary>
        public int randomMoveForTimer = 0;
        /// <summary>
        /// Milliseconds gathered while no drift is active. A new drift is chosen only after this
        /// passes 2000.
        /// </summary>
        float randomMoveTimer = 0;
        public Vector2 randomMoveVelocity;


        /// <summary>
        /// Builds the boss at pos with zero velocity and loads every texture it draws through
        /// Game1.content, so that content manager must be ready before construction.
        /// </summary>
        public Boss_Lauren(Vector2 pos)
        {
            Name = "Boss_Lauren";
            Position = pos;
            StartPosition = pos;
            Velocity = Vector2.Zero;
            // Hit box of 224 by 272, written as the sums shown.
            Size = new Vector2(96 + 128, 192 + 80);
            // Next(100) / 100f gives 0 to 0.99, so depth falls between 70 and 70.99. The death
            // explosions use 67 to 76.99, which straddles the body.
            Zdepth = (float)(70 + Game1.RandomNumber.Next(100) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/idle-128x96-4");
            turretRocket = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/missleFire-86x64-10");
            turretLaser = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/laserFire-86x64-9");
            flame = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/baseFlame-55x39");
            laserBeam = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/beam-1x10-4");
            laserBeam2 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/FourWayLaser/beamBase-14x1");
            laserLight = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/lightOverlay-803x16-FlickerOpacityandIntensity");
            canonLight = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/missileFireLightOverlay-52x52");
            laserCaps = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/caps-laserFire-86x64-9");
            topThing = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/laurenTop-38x15-10");
            // The single weak-spot hit removes 200 of this. Below 1000 the turret animations
            // shorten.
            Health = 3000;
            DamageHeight = 0;
            direction = -1;
            save = false;



        }
        /// <summary>
        /// Contact damages the player by 2 with the remaining arguments zeroed, and only while
        /// Health is above 0, so the exploding hull does no harm.
        /// </summary>
        public override void onCollision()
        {
            if (Health > 0)
            {
                Game1.player.DamagePlayer(2, Vector2.Zero, 0);

            }
        }
        /// <summary>
        /// Applies a player projectile's hit. A shot falling onto the top is handled first as a
        /// weak spot. Any other shot deals gated damage, plays a hit sound and is removed. Nothing
        /// happens once Health is 0 or less.
        /// </summary>
        public override void ProjectileCollision(Projectile projectile)
        {

            if (Health > 0)
            {
                // Weak spot: a shot more than 90 pixels above Position and falling faster than 5
                // pixels per update, while the top is still idle, is absorbed for 200 damage and
                // starts the top animation. The early return skips the sound, DamageTimer and
                // particles. Because topFrame never goes back to -1, this path can succeed once.
                if(projectile.Position.Y < Position.Y - 90 && projectile.Velocity.Y > 5 && topFrame == -1)
                {
                    projectile.KillProjectile(0, 0);
                    Health -= 200;
                    topFrame = 0;
                    topTimer = 0;
                    return;
                }


                // DamageTimer is set to 60 and reduced by elapsed milliseconds in Update, so at 16
                // ms per update it reads 44 one update later and hits count again. The gate mainly
                // stops a second hit inside the same update. Blue medium bullets do a flat 3, and
                // every other projectile does its Power.
                if (Health > 0 && DamageTimer < 50)
                {
                    if (projectile is Bullet_P_BlueMedium)
                    {
                        Health -= 3;
                    }
                    else
                    {
                        Health -= projectile.Power;
                    }
                    DamageTimer = 60;

                }
                // The sound, particles and kill below run even when the gate rejected the damage.
                Game1.playSoundCue("hero_takeDamage", this.Position);
                // Boomerang shots leave no particles. Instead they are marked dead, take an extra
                // 24 off Health on top of any Power dealt above, and leave a small circular
                // explosion.
                if (!(projectile is Bullet_P_Boomerang || projectile is Bullet_P_BoomerangY))
                {
                    projectile.MakeParticles(projectile.Position,0);
                }
                else
                {
                    projectile.Alive = false;
                    this.Health -= 24;
                    Game1.explosions.Add(new Explosion_SmallCircle(projectile.Position));
                }
                // Every non-weak-spot hit ends here, including boomerangs already flagged not
                // alive.
                projectile.KillProjectile(0,0);

            }
        }


        /// <summary>
        /// Advances the boss one step in one of three phases chosen by explodingTimer. base.Update
        /// is called only in the normal-play branch, so the death phases handle DamageTimer
        /// themselves or not at all.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Final phase: entered once the explosion phase has counted past 400, with the HUD
            // kept hidden.
            if (explodingTimer > 400)
            {
                Game1.ShowHud = false;
                whiteTimer += gameTime.ElapsedGameTime.Milliseconds;
                // After 2 seconds of white, every update clears explosions, grenades, projectiles
                // and particles, parks the player at the camera centre, lets explodingTimer count
                // again from 401 and fades the black overlay in.
                if (whiteTimer > 2000)
                {
                    Game1.explosions.Clear();
                    Game1.allGrenades.Clear();
                    Game1.allProjectiles.Clear();
                    Game1.particles.Clear();
                    Game1.player.position = Game1.Camera.Center;
                    explodingTimer++;
                    if (blackAlpha < 1)
                    {
                        blackAlpha += .01f;
                    }
                }
                // White continues from wherever the explosion phase left it and stops rising at 1.
                if (whiteAlpha < 1)
                {
                    whiteAlpha += .01f;
                }
                // After 11 seconds the level fade flags are set, and they are set again on every
                // later update.
                if (whiteTimer > 11000)
                {
                    Game1.fadeOut = true;
                    Game1.fadeNewLevelName = "captains-quarters-final.tmx";
                    Game1.fadeNewDoorNumber = 0;
                }

                // explodingTimer reaches 700 after 299 increments past the 2-second mark, about
                // five seconds at 60 updates per second. The equality test adds this dialogue
                // once.
                if (explodingTimer == 700)
                {
                    //second dialogue thing after whole thing
                    DialogueLibrary.AddRun(700, Game1.Camera.Center + new Vector2(200, -100));


                }
            }
            else if (explodingTimer > 0)
            {
                // Explosion phase started by Die. White starts fading in after update 280, so at
                // .01 per update it reaches full about update 380, before the lights clear at 395
                // and the phase ends at 400.
                if (explodingTimer > 280)
                {
                    if (whiteAlpha < 1)
                    {
                        whiteAlpha += .01f;
                    }
                }
                explodingTimer++;
                // The level's lights are cleared once, five updates before the final phase takes
                // over.
                if (explodingTimer == 395)
                {
                    Game1.CurrentLevel.Lights.Clear();
                }
                // Random offsets of -4 to 3 in X and -4 to -1 in Y, because Next's upper bound is
                // exclusive, make the body shake upward around shakePos.
                Position = shakePos + new Vector2(Game1.RandomNumber.Next(-4, 4), Game1.RandomNumber.Next(-4, 0));
                // Next(10) > 6 matches 7, 8 or 9, giving a 3 in 10 chance per update of a rising
                // white particle somewhere across the body's width and upper half.
                if (Game1.RandomNumber.Next(10) > 6)
                {
                    int color = Game1.RandomNumber.Next(100, 255);
                    Vector2 offset = Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, 0));
                    Game1.particles.Add(new Particle(offset, new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-8, -2)), 16, 16, 255, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", Zdepth + Game1.RandomNumber.Next(-200, 200) / 100f, 8));
                }
                // Explosion rate doubles halfway: one every 20 updates up to update 200, then one
                // every 10. Each explosion flashes the screen white by a random amount, shakes the
                // camera and sets DamageTimer to 70 so Draw uses the hurt row of the body sheet.
                if (explodingTimer > 200)
                {
                    if (explodingTimer % 10 == 0)
                    {
                        Game1.playSoundCue("boss_finalExplosionSmall", Position);
                        Game1.white = Game1.RandomNumber.Next(30);
                        Explosion_Boss bigExplode = new Explosion_Boss(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), Game1.RandomNumber.Next(2));
                        bigExplode.Zdepth = (float)(67f + Game1.RandomNumber.Next(1000) / 100f);
                        Game1.explosions.Add(bigExplode);
                        DamageTimer = 70;
                        Game1.Camera.Shake(10f, .95f);

                    }
                }
                else
                {
                    if (explodingTimer % 20 == 0)
                    {
                        // The HUD is hidden on the first explosion, at update 20.
                        if (explodingTimer == 20)
                        {
                            Game1.ShowHud = false;
                        }
                        Game1.playSoundCue("boss_finalExplosionSmall", Position);
                        Game1.white = Game1.RandomNumber.Next(30);
                        Explosion_Boss bigExplode = new Explosion_Boss(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), Game1.RandomNumber.Next(2));
                        bigExplode.Zdepth = (float)(67f + Game1.RandomNumber.Next(1000) / 100f);
                        Game1.explosions.Add(bigExplode);
                        DamageTimer = 70;
                        Game1.Camera.Shake(10f, .95f);
                    }
                }

                // DamageTimer decays here because this branch skips the decay at the end of normal
                // play.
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


                // Entrance: while onPattern is -1 the boss animates and sinks into place without
                // attacking.
                if (onPattern == -1)
                {
                    currentAnimation = Animations.idle;

                    // Base Frame cycles 0 to 3 every 80 ms or so. Body art follows bodyFrame, not
                    // Frame.
                    Timer += gameTime.ElapsedGameTime.Milliseconds;
                    if (Timer > 80f)
                    {
                        Timer = 0;
                        Frame++;
                        if (Frame > 3)
                        {
                            Frame = 0;
                        }
                    }
                    bodyTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (bodyTimer > 100)
                    {
                        bodyTimer = 0;
                        bodyFrame++;
                        if (bodyFrame > 3)
                        {
                            bodyFrame = 0;
                        }
                    }

                    // Descends 12 pixels per update and clamps at 576. From 500, for example, it
                    // passes 512, 524 and so on until it reaches 576. Reaching the clamp silences
                    // the player, starts the dialogue and turns the player. After that the
                    // condition is false, so this happens once.
                    if (Position.Y < 576f)
                    {
                        Position.Y += 12;
                        if (Position.Y >= 576)
                        {
                            Position.Y = 576;
                            Game1.player.KillSoundFX();
                            DialogueLibrary.AddRun(691, Game1.player.position);
                            Game1.player.faceCameraTimer = 250;
                            Game1.player.direction = 1;
                        }
                    }

                }
                else
                {
                    // Pattern selection, which runs on the update after donePattern was set.
                    if (donePattern)
                    {
                        // currentAnimation still holds the finished pattern here. If that was
                        // otherEnemiesAttacking, the FinalRoomTubes it set moving are stopped
                        // before the next pattern replaces it.
                        if (currentAnimation == Animations.otherEnemiesAttacking)
                        {
                            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                            {
                                if (Game1.CurrentLevel.LevelObjects[i] is FinalRoomTubes) 
                                {
                                    Game1.CurrentLevel.LevelObjects[i].Velocity.X = 0;
                                }
                            }
                        }
                        donePattern = false;
                        onPattern++;
                        // With 22 entries, index 21 steps to 22, which fails this test and wraps
                        // to 0.
                        if (onPattern > patterns.Length - 1)
                        {
                            onPattern = 0;
                        }
                        currentAnimation = (Animations)patterns[onPattern];
                        // Only Timer, Frame and secondTimer are reset. Turret frames and
                        // turretTimer carry over, so turrets still animating from the last pattern
                        // finish normally and delay the new pattern's all-idle completion test.
                        Timer = 0;
                        Frame = 0;
                        secondTimer = 0;
                        // New wander target. When the anchor's X is above 455 the target can sit
                        // up to 256 pixels to either side, otherwise 64, and always within 64
                        // vertically. The default anchor (640, 512) gives X from 384 to 895.
                        if (desiredPosition.X > 455)
                        {
                            newDesiredPosition = desiredPosition + new Vector2(Game1.RandomNumber.Next(-256, 256), Game1.RandomNumber.Next(-64, 64));
                        }
                        else
                        {
                            newDesiredPosition = desiredPosition + new Vector2(Game1.RandomNumber.Next(-64, 64), Game1.RandomNumber.Next(-64, 64));
                        }

                        // The laser loop sound is paused for every other pattern. laserRotation
                        // resumes it only once its beams actually start turning.
                        if (currentAnimation != Animations.laserRotation)
                        {
                            Game1.Globals.laurenLaserLoop.Pause();
                            playRotationSound = false;
                        }

                        // laserRotation starts all six lasers at once, each at frame 0 with a
                        // countdown of 4000. Their starting angles spread round the circle, from
                        // turret 0 at 0 through turret 3 at .165, 4 at .33, 5 at .5, 2 at .665 and
                        // 1 at .83 of a turn.
                        if (currentAnimation == Animations.laserRotation)
                        {
                            Game1.playSoundCue("blank063", Position);
                            turretLaserFrame[0] = 0;
                            turretLaserRotation[0] = 0f;
                            turretLaserCountdown[0] = 4000;
                            turretLaserFrame[1] = 0;
                            turretLaserRotation[1] = MathHelper.TwoPi * .83f;
                            turretLaserCountdown[1] = 4000;
                            turretLaserFrame[2] = 0;
                            turretLaserRotation[2] = MathHelper.TwoPi * .665f;
                            turretLaserCountdown[2] = 4000;
                            turretLaserFrame[3] = 0;
                            turretLaserRotation[3] = MathHelper.TwoPi * .165f;
                            turretLaserCountdown[3] = 4000;
                            turretLaserFrame[4] = 0;
                            turretLaserRotation[4] = MathHelper.TwoPi * .33f;
                            turretLaserCountdown[4] = 4000;
                            turretLaserFrame[5] = 0;
                            turretLaserRotation[5] = MathHelper.Pi;
                            turretLaserCountdown[5] = 4000;


                        }
                        // otherEnemiesAttacking moves the boss near (640, 384), within 64 pixels
                        // on each axis, and sets the FinalRoomTubes moving at speed 1 until the
                        // next selection stops them.
                        if (currentAnimation == Animations.otherEnemiesAttacking)
                        {
                            newDesiredPosition = new Vector2(1280 / 2, 512 - 128) + new Vector2(Game1.RandomNumber.Next(-64, 64), Game1.RandomNumber.Next(-64, 64));
                        }
                        if (currentAnimation == Animations.otherEnemiesAttacking)
                        {
                            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                            {
                                if (Game1.CurrentLevel.LevelObjects[i] is FinalRoomTubes)
                                {
                                    Game1.CurrentLevel.LevelObjects[i].Velocity.X = 1;
                                }
                            }
                        }
                        // changePlatforms acts entirely here. It sets platformSwitcher to 5 on the
                        // first LaurenFightController found, then repeats the selection steps for
                        // the next entry in the same update, so changePlatforms is never the
                        // current pattern for a whole update. In the list it is followed by idle
                        // at index 14 and, at index 21, by a wrap to orbSingles.
                        if (currentAnimation == Animations.changePlatforms)
                        {
                            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                            {
                                if (Game1.CurrentLevel.LevelObjects[i] is LaurenFightController)
                                {
                                    ((LaurenFightController)Game1.CurrentLevel.LevelObjects[i]).platformSwitcher = 5;
                                    break;
                                }
                            }
                            donePattern = false;
                            onPattern++;
                            if (onPattern > patterns.Length - 1)
                            {
                                onPattern = 0;
                            }
                            currentAnimation = (Animations)patterns[onPattern];
                            Timer = 0;
                            Frame = 0;
                            secondTimer = 0;
                            if (desiredPosition.X > 455)
                            {
                                newDesiredPosition = desiredPosition + new Vector2(Game1.RandomNumber.Next(-256, 256), Game1.RandomNumber.Next(-64, 64));
                            }
                            else
                            {
                                newDesiredPosition = desiredPosition + new Vector2(Game1.RandomNumber.Next(-64, 64), Game1.RandomNumber.Next(-64, 64));
                            }

                            if (currentAnimation == Animations.laserRotation)
                            {
                                turretLaserFrame[0] = 0;
                                turretLaserRotation[0] = 0f;
                                turretLaserCountdown[0] = 4000;
                                turretLaserFrame[1] = 0;
                                turretLaserRotation[1] = MathHelper.TwoPi * .83f;
                                turretLaserCountdown[1] = 4000;
                                turretLaserFrame[2] = 0;
                                turretLaserRotation[2] = MathHelper.TwoPi * .665f;
                                turretLaserCountdown[2] = 4000;
                                turretLaserFrame[3] = 0;
                                turretLaserRotation[3] = MathHelper.TwoPi * .165f;
                                turretLaserCountdown[3] = 4000;
                                turretLaserFrame[4] = 0;
                                turretLaserRotation[4] = MathHelper.TwoPi * .33f;
                                turretLaserCountdown[4] = 4000;
                                turretLaserFrame[5] = 0;
                                turretLaserRotation[5] = MathHelper.Pi;
                                turretLaserCountdown[5] = 4000;

                            }

                        }
                    }


                    // Body animation and beam flicker keep running through every pattern.
                    bodyTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (bodyTimer > 100)
                    {
                        bodyTimer = 0;
                        bodyFrame++;
                        if (bodyFrame > 3)
                        {
                            bodyFrame = 0;
                        }
                    }

                    laserBeamTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (laserBeamTimer > 100)
                    {
                        laserBeamTimer = 0;
                        laserBeamFrame++;
                        if (laserBeamFrame > 5)
                        {
                            laserBeamFrame = 0;
                        }
                    }

                    // Once struck, the top piece loops through its ten frames about every 70 ms
                    // for the rest of the fight.
                    if (topFrame > -1)
                    {
                        topTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (topTimer > 70)
                        {

                            topTimer = 0;
                            topFrame++;
                            if (topFrame > 9)
                            {
                                topFrame = 0;
                            }
                        }
                    }

                    // Per-turret step. For each of the six turrets this drains the laser
                    // countdown, then advances any running missile, laser and bullet animation,
                    // spawning shots on their set frames.
                    for (int i = 0; i < 6; i++)
                    {
                        // During laserRotation the countdown drains at a third of the rate. At 16
                        // ms per update it loses 5 a step, so 4000 falls to the 3000 sweep
                        // threshold after 200 updates, about 3.2 seconds.
                        if (turretLaserCountdown[i] > 0)
                        {
                            if (currentAnimation == Animations.laserRotation)
                            {
                                turretLaserCountdown[i] -= gameTime.ElapsedGameTime.Milliseconds / 3;
                            }
                            else
                            {
                                turretLaserCountdown[i] -= gameTime.ElapsedGameTime.Milliseconds;
                            }
                        }
                        // Missile turret: frames advance every 40 ms, and at frame 2 one missile
                        // leaves that turret's muzzle heading outward at 4 pixels per update. The
                        // last argument is 90 for right-side turrets and 270 for left-side ones.
                        if (turretMissileFrame[i] > -1)
                        {
                            turretMissileTimer[i] += gameTime.ElapsedGameTime.Milliseconds;
                            if (turretMissileTimer[i] > 40)
                            {
                                turretMissileTimer[i] = 0;
                                turretMissileFrame[i]++;
                                if (turretMissileFrame[i] == 2)
                                {
                                    // Muzzles sit 216 pixels left or right of Position at heights
                                    // -176, -92 and -8 for the top, middle and bottom turret of
                                    // each side.
                                    if (i == 3)
                                    {
                                        Game1.allProjectiles.Add(new Bullet_E_LaurenMissile(Position + new Vector2(-216, -176), new Vector2(-4, 0), 270));
                                    }
                                    else if (i == 4)
                                    {
                                        Game1.allProjectiles.Add(new Bullet_E_LaurenMissile(Position + new Vector2(-216, -92f), new Vector2(-4, 0), 270));

                                    }
                                    else if (i == 5)
                                    {
                                        Game1.allProjectiles.Add(new Bullet_E_LaurenMissile(Position + new Vector2(-216, -8), new Vector2(-4, 0), 270));

                                    }
                                    else if (i == 0)
                                    {
                                        Game1.allProjectiles.Add(new Bullet_E_LaurenMissile(Position + new Vector2(216, -176), new Vector2(4, 0), 90));
                                    }
                                    else if (i == 1)
                                    {
                                        Game1.allProjectiles.Add(new Bullet_E_LaurenMissile(Position + new Vector2(216, -92f), new Vector2(4, 0), 90));

                                    }
                                    else if (i == 2)
                                    {
                                        Game1.allProjectiles.Add(new Bullet_E_LaurenMissile(Position + new Vector2(216, -8), new Vector2(4, 0), 90));

                                    }

                                }

                                // Below 1000 Health the animation ends after frame 8 instead of 9.
                                if (Health < 1000)
                                {
                                    if (turretMissileFrame[i] > 8)
                                    {
                                        turretMissileFrame[i] = -1;
                                    }
                                }
                                else
                                {

                                    if (turretMissileFrame[i] > 9)
                                    {
                                        turretMissileFrame[i] = -1;
                                    }
                                }
                            }
                        }
                        // Laser turret: frames advance every 80 ms. At 16 ms updates the timer
                        // passes 80 on the sixth update (96 ms), so a tick happens every six
                        // updates.
                        if (turretLaserFrame[i] > -1)
                        {
                            turretLaserTimer[i] += gameTime.ElapsedGameTime.Milliseconds;
                            if (turretLaserTimer[i] > 80)
                            {
                                turretLaserTimer[i] = 0;
                                turretLaserFrame[i]++;
                                // Sweep mode, used while laserRotation is current.
                                if (currentAnimation == Animations.laserRotation)
                                {
                                    if (turretLaserFrame[i] > 4)
                                    {
                                        // The red screen tint is set to 30 to 89 only once it has
                                        // faded below 10, so overlapping lasers don't keep
                                        // refreshing it.
                                        if (Game1.red < 10)
                                        {
                                            Game1.red = Game1.RandomNumber.Next(30, 90);

                                        }
                                        // From countdown 3000 down to 0 each tick turns the laser
                                        // by 2π/96, that is 3.75 degrees, and fires a laser bolt
                                        // along it with a velocity of 24 times AngleToVector's
                                        // result. The remaining 3000 drains over 600 updates,
                                        // about 100 ticks, which turns each beam 375 degrees.
                                        if (turretLaserCountdown[i] > 0 && turretLaserCountdown[i] < 3000)
                                        {
                                            turretLaserRotation[i] += MathHelper.TwoPi / 96f;
                                            if (!playRotationSound)
                                            {
                                                Game1.Globals.laurenLaserLoop.Resume();
                                                playRotationSound = true;
                                            }
                                            if (i == 3)
                                            {
                                                Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(-216, -176), AngleToVector(turretLaserRotation[i]) * 24));

                                            }
                                            else if (i == 4)
                                            {
                                                Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(-216, -92f), AngleToVector(turretLaserRotation[i]) * 24));

                                            }
                                            else if (i == 5)
                                            {
                                                Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(-216, -8), AngleToVector(turretLaserRotation[i]) * 24));

                                            }
                                            else if (i == 0)
                                            {
                                                Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(216, -176), AngleToVector(turretLaserRotation[i]) * 24));

                                            }
                                            else if (i == 1)
                                            {
                                                Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(216, -92f), AngleToVector(turretLaserRotation[i]) * 24));

                                            }
                                            else if (i == 2)
                                            {
                                                Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(216, -8), AngleToVector(turretLaserRotation[i]) * 24));

                                            }
                                        }

                                    }

                                    // While time remains, frame 7 snaps back to 5, so the turret
                                    // loops frames 5 and 6. When the countdown runs out it plays 7
                                    // and 8 and goes idle at 9.
                                    if (turretLaserFrame[i] > 6 && turretLaserCountdown[i] > 0)
                                    {
                                        turretLaserFrame[i] = 5;
                                    }

                                    if (turretLaserFrame[i] > 8)
                                    {
                                        turretLaserFrame[i] = -1;
                                    }

                                }
                                else
                                {

                                    // Aimed mode: at frame 2 the laser arms with a countdown of
                                    // 1600, takes its angle toward the player's centre (position
                                    // plus 32), places a LaserTarget marker there and plays a
                                    // sound. The angle is fixed from then on, so the shots hit
                                    // where the player was.
                                    if (turretLaserFrame[i] == 2)
                                    {
                                        if (Game1.red < 10)
                                        {
                                            Game1.red = Game1.RandomNumber.Next(30, 90);

                                        }
                                        turretLaserCountdown[i] = 1600;
                                        if (i == 3)
                                        {
                                            // Atan2(targetX - turretX, turretY - targetY) measures
                                            // clockwise from straight up, so (sin, -cos) of it
                                            // points from muzzle to target. A target straight
                                            // below gives Atan2(0, negative) = π, and (sin π, -cos
                                            // π) = (0, 1), pointing down.
                                            turretLaserRotation[i] = (float)Math.Atan2(((int)Position.X - 216 - ((int)Game1.player.position.X + 32)) * -1, (int)Position.Y - 176 - ((int)Game1.player.position.Y + 32));
                                            Game1.CurrentLevel.LevelObjects.Add(new LaserTarget(Game1.player.position+new Vector2(32)));
                                            Game1.playSoundCue("commando_laserWcrosshair", Position);

                                        }
                                        else if (i == 4)
                                        {
                                            turretLaserRotation[i] = (float)Math.Atan2(((int)Position.X - 216 - ((int)Game1.player.position.X + 32)) * -1, (int)Position.Y - 176 + 84 - ((int)Game1.player.position.Y + 32));
                                            Game1.CurrentLevel.LevelObjects.Add(new LaserTarget(Game1.player.position + new Vector2(32)));
                                            Game1.playSoundCue("commando_laserWcrosshair", Position);

                                        }
                                        else if (i == 5)
                                        {
                                            turretLaserRotation[i] = (float)Math.Atan2(((int)Position.X - 216 - ((int)Game1.player.position.X + 32)) * -1, (int)Position.Y - 176 + 168 - ((int)Game1.player.position.Y + 32));
                                            Game1.CurrentLevel.LevelObjects.Add(new LaserTarget(Game1.player.position + new Vector2(32)));
                                            Game1.playSoundCue("commando_laserWcrosshair", Position);

                                        }
                                        else if (i == 0)
                                        {
                                            turretLaserRotation[i] = (float)Math.Atan2(((int)Position.X + 216 - ((int)Game1.player.position.X + 32)) * -1, (int)Position.Y - 176 - ((int)Game1.player.position.Y + 32));
                                            Game1.CurrentLevel.LevelObjects.Add(new LaserTarget(Game1.player.position + new Vector2(32)));
                                            Game1.playSoundCue("commando_laserWcrosshair", Position);

                                        }
                                        else if (i == 1)
                                        {
                                            turretLaserRotation[i] = (float)Math.Atan2(((int)Position.X + 216 - ((int)Game1.player.position.X + 32)) * -1, (int)Position.Y - 176 + 84 - ((int)Game1.player.position.Y + 32));
                                            Game1.CurrentLevel.LevelObjects.Add(new LaserTarget(Game1.player.position + new Vector2(32)));
                                            Game1.playSoundCue("commando_laserWcrosshair", Position);

                                        }
                                        else if (i == 2)
                                        {
                                            turretLaserRotation[i] = (float)Math.Atan2(((int)Position.X + 216 - ((int)Game1.player.position.X + 32)) * -1, (int)Position.Y - 176 + 168 - ((int)Game1.player.position.Y + 32));
                                            Game1.CurrentLevel.LevelObjects.Add(new LaserTarget(Game1.player.position + new Vector2(32)));
                                            Game1.playSoundCue("commando_laserWcrosshair", Position);

                                        }

                                    }
                                    // The countdown drains 16 per update from 1600, so bolts start
                                    // after about 1000 ms and continue for the last 600, roughly
                                    // six ticks at 96 ms each. The window matches the one in which
                                    // Draw shows the aimed beam.
                                    if (turretLaserCountdown[i] > 0 && turretLaserCountdown[i] < 600)
                                    {
                                        if (i == 3)
                                        {
                                            Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(-216, -176), AngleToVector(turretLaserRotation[i]) * 24));

                                        }
                                        else if (i == 4)
                                        {
                                            Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(-216, -92f), AngleToVector(turretLaserRotation[i]) * 24));

                                        }
                                        else if (i == 5)
                                        {
                                            Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(-216, -8), AngleToVector(turretLaserRotation[i]) * 24));

                                        }
                                        else if (i == 0)
                                        {
                                            Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(216, -176), AngleToVector(turretLaserRotation[i]) * 24));

                                        }
                                        else if (i == 1)
                                        {
                                            Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(216, -92f), AngleToVector(turretLaserRotation[i]) * 24));

                                        }
                                        else if (i == 2)
                                        {
                                            Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(216, -8), AngleToVector(turretLaserRotation[i]) * 24));

                                        }
                                    }

                                    // Same hold as the sweep: frames 5 and 6 loop until the
                                    // countdown runs out.
                                    if (turretLaserFrame[i] > 6 && turretLaserCountdown[i] > 0)
                                    {
                                        turretLaserFrame[i] = 5;
                                    }

                                    // Below 1000 Health the aimed laser ends after frame 7 instead
                                    // of 8.
                                    if (Health < 1000)
                                    {
                                        if (turretLaserFrame[i] > 7)
                                        {
                                            turretLaserFrame[i] = -1;
                                        }
                                    }
                                    else
                                    {

                                        if (turretLaserFrame[i] > 8)
                                        {
                                            turretLaserFrame[i] = -1;
                                        }
                                    }

                                }
                            }
                        }
                        // Bullet turret: frames advance every 60 ms and the shot leaves at frame
                        // 2. What it fires depends on the pattern current at that moment, not on
                        // the one that launched it.
                        if (turretBulletFrame[i] > -1)
                        {
                            turretBulletTimer[i] += gameTime.ElapsedGameTime.Milliseconds;
                            if (turretBulletTimer[i] > 60)
                            {
                                turretBulletTimer[i] = 0;
                                turretBulletFrame[i]++;
                                if (turretBulletFrame[i] == 2)
                                {
                                    // Mortar rounds leave each muzzle horizontally outward at 8
                                    // pixels per update, each with its own sound.
                                    if (currentAnimation == Animations.shootMortar)
                                    {
                                        if (i == 3)
                                        {
                                            Game1.playSoundCue("blank062", Position);
                                            Game1.allProjectiles.Add(new Bullet_E_LaurenMortar(Position + new Vector2(-216, -176), new Vector2(-8, 0)));
                                        }
                                        else if (i == 4)
                                        {
                                            Game1.playSoundCue("blank062", Position);
                                            Game1.allProjectiles.Add(new Bullet_E_LaurenMortar(Position + new Vector2(-216, -92f), new Vector2(-8, 0)));

                                        }
                                        else if (i == 5)
                                        {
                                            Game1.playSoundCue("blank062", Position);
                                            Game1.allProjectiles.Add(new Bullet_E_LaurenMortar(Position + new Vector2(-216, -8), new Vector2(-8, 0)));

                                        }
                                        else if (i == 0)
                                        {
                                            Game1.playSoundCue("blank062", Position);
                                            Game1.allProjectiles.Add(new Bullet_E_LaurenMortar(Position + new Vector2(216, -176), new Vector2(8, 0)));
                                        }
                                        else if (i == 1)
                                        {

                                            Game1.playSoundCue("blank062", Position);
                                            Game1.allProjectiles.Add(new Bullet_E_LaurenMortar(Position + new Vector2(216, -92f), new Vector2(8, 0)));

                                        }
                                        else if (i == 2)
                                        {

                                            Game1.playSoundCue("blank062", Position);
                                            Game1.allProjectiles.Add(new Bullet_E_LaurenMortar(Position + new Vector2(216, -8), new Vector2(8, 0)));

                                        }
                                    }
                                    else
                                    {

                                        // Aim toward the player's centre uses the same Atan2 form
                                        // as the aimed lasers, and (sin, -cos) turns it into a
                                        // direction.
                                        float angle = 0;
                                        if (i == 3)
                                        {
                                            angle = (float)Math.Atan2(((int)Position.X - 216 - ((int)Game1.player.position.X + 32)) * -1, (int)Position.Y - 176 - ((int)Game1.player.position.Y + 32));
                                            // orbSingles fires one orb straight at the player at
                                            // speed 9.
                                            if (currentAnimation == Animations.orbSingles)
                                            {
                                                Game1.playSoundCue("blank003", Position);
                                                Game1.allProjectiles.Add(new Bullet_E_Crusher(Position + new Vector2(-216, -176), new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)) * 9));
                                            }
                                            else if (currentAnimation == Animations.platformKilling)
                                            {
                                                secondTimer++;
                                                // platformKilling aims not at the player but at the
                                                // left edge of the 128-pixel column the player's
                                                // centre is in, at height 1024. A player at X 300,
                                                // for example, gives 332 / 128 = 2 with integer
                                                // division, so the target X is 256. Each such shot
                                                // also adds one to secondTimer.
                                                angle = (float)Math.Atan2(((int)Position.X - 216 - ((((int)Game1.player.position.X + 32) / 128) * 128)) * -1, (int)Position.Y - 176 - (8 * 128));
                                                Game1.playSoundCue("blank049", Position);
                                                Game1.allProjectiles.Add(new Bullet_E_LaurenPlatformKiller(Position + new Vector2(-216, -176), new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)) * 9));
                                            }
                                            else
                                            {
                                                Game1.playSoundCue("blank034", Position);
                                                // Any other pattern, in practice orbVolley, fires a
                                                // fan at speed 6 from a quarter-turn left of the aim
                                                // up to a quarter-turn right, π/24 apart, which
                                                // comes to about twelve orbs.
                                                for (float j = angle - MathHelper.PiOver4; j < angle + MathHelper.PiOver4; j += MathHelper.Pi / 24f)
                                                {
                                                    Game1.allProjectiles.Add(new Bullet_E_Crusher(Position + new Vector2(-216, -176), new Vector2((float)Math.Sin(j), -(float)Math.Cos(j)) * 6));
                                                }
                                            }

                                        }
                                        else if (i == 4)
                                        {
                                            angle = (float)Math.Atan2(((int)Position.X - 216 - ((int)Game1.player.position.X + 32)) * -1, (int)Position.Y - 176 + 84 - ((int)Game1.player.position.Y + 32));
                                            if (currentAnimation == Animations.orbSingles)
                                            {
                                                Game1.playSoundCue("blank003", Position);
                                                Game1.allProjectiles.Add(new Bullet_E_Crusher(Position + new Vector2(-216, -176 + 84), new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)) * 9));
                                            }
                                            else if (currentAnimation == Animations.platformKilling)
                                            {
                                                secondTimer++;
                                                angle = (float)Math.Atan2(((int)Position.X - 216 - ((((int)Game1.player.position.X + 32) / 128) * 128)) * -1, (int)Position.Y - 176 + 64 - (8 * 128));
                                                Game1.playSoundCue("blank049", Position);
                                                Game1.allProjectiles.Add(new Bullet_E_LaurenPlatformKiller(Position + new Vector2(-216, -176 + 84), new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)) * 9));
                                            }
                                            else
                                            {
                                                Game1.playSoundCue("blank034", Position);
                                                for (float j = angle - MathHelper.PiOver4; j < angle + MathHelper.PiOver4; j += MathHelper.Pi / 24f)
                                                {
                                                    Game1.allProjectiles.Add(new Bullet_E_Crusher(Position + new Vector2(-216, -176 + 84), new Vector2((float)Math.Sin(j), -(float)Math.Cos(j)) * 6));
                                                }
                                            }

                                        }
                                        else if (i == 5)
                                        {
                                            angle = (float)Math.Atan2(((int)Position.X - 216 - ((int)Game1.player.position.X + 32)) * -1, (int)Position.Y - 176 + 168 - ((int)Game1.player.position.Y + 32));
                                            if (currentAnimation == Animations.orbSingles)
                                            {
                                                Game1.playSoundCue("blank003", Position);
                                                Game1.allProjectiles.Add(new Bullet_E_Crusher(Position + new Vector2(-216, -176 + 168), new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)) * 9));
                                            }
                                            else if (currentAnimation == Animations.platformKilling)
                                            {
                                                secondTimer++;
                                                angle = (float)Math.Atan2(((int)Position.X - 216 - ((((int)Game1.player.position.X + 32) / 128) * 128)) * -1, (int)Position.Y - 176 + 168 - (8 * 128));
                                                Game1.playSoundCue("blank049", Position);
                                                Game1.allProjectiles.Add(new Bullet_E_LaurenPlatformKiller(Position + new Vector2(-216, -176 + 168), new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)) * 9));
                                            }
                                            else
                                            {
                                                Game1.playSoundCue("blank034", Position);
                                                for (float j = angle - MathHelper.PiOver4; j < angle + MathHelper.PiOver4; j += MathHelper.Pi / 24f)
                                                {
                                                    Game1.allProjectiles.Add(new Bullet_E_Crusher(Position + new Vector2(-216, -176 + 168), new Vector2((float)Math.Sin(j), -(float)Math.Cos(j)) * 6));
                                                }
                                            }

                                        }
                                        else if (i == 0)
                                        {
                                            angle = (float)Math.Atan2(((int)Position.X + 216 - ((int)Game1.player.position.X + 32)) * -1, (int)Position.Y - 176 - ((int)Game1.player.position.Y + 32));
                                            if (currentAnimation == Animations.orbSingles)
                                            {
                                                Game1.playSoundCue("blank003", Position);
                                                Game1.allProjectiles.Add(new Bullet_E_Crusher(Position + new Vector2(216, -176), new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)) * 9));
                                            }
                                            else if (currentAnimation == Animations.platformKilling)
                                            {
                                                secondTimer++;
                                                angle = (float)Math.Atan2(((int)Position.X + 216 - ((((int)Game1.player.position.X + 32) / 128) * 128)) * -1, (int)Position.Y - 176 - (8 * 128));
                                                Game1.playSoundCue("blank049", Position);
                                                Game1.allProjectiles.Add(new Bullet_E_LaurenPlatformKiller(Position + new Vector2(216, -176), new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)) * 9));
                                            }
                                            else
                                            {
                                                Game1.playSoundCue("blank034", Position);
                                                for (float j = angle - MathHelper.PiOver4; j < angle + MathHelper.PiOver4; j += MathHelper.Pi / 24f)
                                                {
                                                    Game1.allProjectiles.Add(new Bullet_E_Crusher(Position + new Vector2(216, -176), new Vector2((float)Math.Sin(j), -(float)Math.Cos(j)) * 6));
                                                }
                                            }

                                        }
                                        else if (i == 1)
                                        {
                                            angle = (float)Math.Atan2(((int)Position.X + 216 - ((int)Game1.player.position.X + 32)) * -1, (int)Position.Y - 176 + 84 - ((int)Game1.player.position.Y + 32));
                                            if (currentAnimation == Animations.orbSingles)
                                            {
                                                Game1.playSoundCue("blank003", Position);
                                                Game1.allProjectiles.Add(new Bullet_E_Crusher(Position + new Vector2(216, -176 + 84), new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)) * 9));
                                            }
                                            else if (currentAnimation == Animations.platformKilling)
                                            {
                                                secondTimer++;
                                                angle = (float)Math.Atan2(((int)Position.X + 216 - ((((int)Game1.player.position.X + 32) / 128) * 128)) * -1, (int)Position.Y - 176 + 84 - (8 * 128));
                                                Game1.playSoundCue("blank049", Position);
                                                Game1.allProjectiles.Add(new Bullet_E_LaurenPlatformKiller(Position + new Vector2(216, -176 + 84), new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)) * 9));
                                            }
                                            else
                                            {
                                                Game1.playSoundCue("blank034", Position);
                                                for (float j = angle - MathHelper.PiOver4; j < angle + MathHelper.PiOver4; j += MathHelper.Pi / 24f)
                                                {
                                                    Game1.allProjectiles.Add(new Bullet_E_Crusher(Position + new Vector2(216, -176 + 84), new Vector2((float)Math.Sin(j), -(float)Math.Cos(j)) * 6));
                                                }
                                            }

                                        }
                                        else if (i == 2)
                                        {
                                            angle = (float)Math.Atan2(((int)Position.X + 216 - ((int)Game1.player.position.X + 32)) * -1, (int)Position.Y - 176 + 168 - ((int)Game1.player.position.Y + 32));
                                            if (currentAnimation == Animations.orbSingles)
                                            {
                                                Game1.playSoundCue("blank003", Position);
                                                Game1.allProjectiles.Add(new Bullet_E_Crusher(Position + new Vector2(216, -176 + 168), new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)) * 9));
                                            }
                                            else if (currentAnimation == Animations.platformKilling)
                                            {
                                                secondTimer++;
                                                angle = (float)Math.Atan2(((int)Position.X + 216 - ((((int)Game1.player.position.X + 32) / 128) * 128)) * -1, (int)Position.Y - 176 + 168 - (8 * 128));
                                                Game1.playSoundCue("blank049", Position);
                                                Game1.allProjectiles.Add(new Bullet_E_LaurenPlatformKiller(Position + new Vector2(216, -176 + 168), new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)) * 9));
                                            }
                                            else
                                            {
                                                Game1.playSoundCue("blank034", Position);
                                                for (float j = angle - MathHelper.PiOver4; j < angle + MathHelper.PiOver4; j += MathHelper.Pi / 24f)
                                                {
                                                    Game1.allProjectiles.Add(new Bullet_E_Crusher(Position + new Vector2(216, -176 + 168), new Vector2((float)Math.Sin(j), -(float)Math.Cos(j)) * 6));
                                                }
                                            }

                                        }
                                    }






                                }

                                // Below 1000 Health the bullet turret animation ends after frame 8
                                // instead of 9.
                                if (Health < 1000)
                                {
                                    if (turretBulletFrame[i] > 8)
                                    {
                                        turretBulletFrame[i] = -1;
                                    }
                                }
                                else
                                {

                                    if (turretBulletFrame[i] > 9)
                                    {
                                        turretBulletFrame[i] = -1;
                                    }
                                }
                            }
                        }

                    }
                    //Main Body Stuff
                    Timer += gameTime.ElapsedGameTime.Milliseconds;
                    // Idle pattern: Frame advances every 120 ms, which is 128 ms at 16 ms updates.
                    // Each full loop of four frames adds one step, and the fourth loop ends the
                    // pattern after about two seconds.
                    if (currentAnimation == Animations.idle)
                    {
                        if (Timer > 120)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame > 3)
                            {
                                Frame = 0;
                                secondTimer++;
                                if (secondTimer > 3)
                                {
                                    donePattern = true;

                                }
                            }
                        }
                    }
                    else if (currentAnimation == Animations.shootMissiles)
                    {
                        // Every second one missile turret fires, chosen at random from the side
                        // the player is on: 0 to 2 if the player is right of the body, otherwise 3
                        // to 5. After six launches the step count allows completion.
                        turretTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (turretTimer > 1000)
                        {
                            turretTimer = 0;
                            if (Game1.player.position.X > Position.X)
                            {
                                turretMissileFrame[Game1.RandomNumber.Next(3)] = 0;
                            }
                            else
                            {
                                turretMissileFrame[Game1.RandomNumber.Next(3, 6)] = 0;
                            }
                            secondTimer++;
                        }
                    }
                    else if (currentAnimation == Animations.shootLasers)
                    {
                        // Starts lasers 0 to 5 in order, one per second. Steps past 5 launch
                        // nothing and only wait for completion.
                        turretTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (turretTimer > 1000)
                        {
                            turretTimer = 0;
                            if (secondTimer < 6)
                            {
                                turretLaserFrame[secondTimer] = 0;
                            }
                            secondTimer++;
                        }
                    }
                    else if (currentAnimation == Animations.laserRotation)
                    {
                        // Steps every update, so the step count passes 5 almost at once. The
                        // pattern then lasts exactly as long as the six lasers started at
                        // selection keep animating.
                        secondTimer++;
                    }
                    else if (currentAnimation == Animations.shootLasersQuick)
                    {
                        // Same order as shootLasers, but one laser every 200 ms.
                        turretTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (turretTimer > 200)
                        {
                            turretTimer = 0;
                            if (secondTimer < 6)
                            {
                                turretLaserFrame[secondTimer] = 0;
                            }
                            secondTimer++;
                        }
                    }
                    else if (currentAnimation == Animations.orbVolley)
                    {
                        // Starts a fan from turrets 0 to 5 in order every 1400 ms. The fourth
                        // launch waits 1900 ms only when onPattern is above 13, which in the list
                        // means the orbVolley at index 19 and not the one at index 8.
                        turretTimer += gameTime.ElapsedGameTime.Milliseconds;
                        int wait = 1400;
                        if (secondTimer == 3 && onPattern > 13)
                        {
                            wait = 1900;
                        }

                        if (turretTimer > wait)
                        {
                            turretTimer = 0;
                            if (secondTimer < 6)
                            {
                                turretBulletFrame[secondTimer] = 0;
                            }
                            secondTimer++;
                        }
                    }
                    else if (currentAnimation == Animations.orbSingles)
                    {
                        // Starts single orbs from turrets 0 to 5 in order every 200 ms.
                        turretTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (turretTimer > 200)
                        {
                            turretTimer = 0;
                            if (secondTimer < 6)
                            {
                                turretBulletFrame[secondTimer] = 0;
                            }
                            secondTimer++;
                        }
                    }
                    else if (currentAnimation == Animations.platformKilling)
                    {
                        // One launch per second, and each shot adds another step. Traced: the
                        // launch at step 0 starts turret 0 and its shot makes it 2, the next
                        // launch starts turret 2 and its shot makes it 4, and the third launch
                        // starts turret 4 and makes it 5, which ends the pattern in that same
                        // update through the check below.
                        turretTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (turretTimer > 1000)
                        {
                            turretTimer = 0;
                            if (secondTimer < 6)
                            {
                                turretBulletFrame[secondTimer] = 0;
                            }
                            secondTimer++;
                        }
                    }
                    else if (currentAnimation == Animations.otherEnemiesAttacking)
                    {
                        // For the first four steps, about 8 seconds, each update has a 4 in 100
                        // chance (Next(100) is 96 to 99) of spawning one enemy at each side of the
                        // floor, at X 80 and 1200 and height 560. Each spawn is a bouncing slime
                        // or a bat with even odds. Left slimes move right at 2, right ones left at
                        // 2, left bats get X speeds of 15 to 24 and right bats -25 to 14.
                        if (secondTimer > -1 && secondTimer < 4)
                        {
                            if (Game1.RandomNumber.Next(100) > 95)
                            {
                                if (Game1.RandomNumber.Next(2) > 0)
                                {
                                    BouncingSlime slime = new BouncingSlime(new Vector2(5 * 16, 35 * 16));
                                    slime.Velocity.X = 2;
                                    Game1.CurrentLevel.Enemies.Add(slime);
                                }
                                else
                                {
                                    SlimeBat bat = new SlimeBat(new Vector2(5 * 16, 35 * 16));
                                    bat.Velocity.X = Game1.RandomNumber.Next(15, 25);
                                    bat.Row = 1;
                                    Game1.CurrentLevel.Enemies.Add(bat);
                                }
                                if (Game1.RandomNumber.Next(2) > 0)
                                {
                                    //Slime in lava move left
                                    BouncingSlime slime = new BouncingSlime(new Vector2(75 * 16, 35 * 16));
                                    slime.Velocity.X = -2;
                                    Game1.CurrentLevel.Enemies.Add(slime);
                                }
                                else
                                {
                                    SlimeBat bat = new SlimeBat(new Vector2(75 * 16, 35 * 16));
                                    bat.Velocity.X = Game1.RandomNumber.Next(-25, 15);
                                    bat.Row = 1;
                                    Game1.CurrentLevel.Enemies.Add(bat);
                                }
                            }
                        }
                        // One step every 2 seconds. Completion at step 6 therefore comes after
                        // about 12 seconds, once the turrets are idle.
                        turretTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (turretTimer > 2000)
                        {
                            turretTimer = 0;
                            secondTimer++;
                        }
                    }
                    else if (currentAnimation == Animations.shootMortar)
                    {
                        // Starts mortar turrets 0 to 5 in order every 1600 ms.
                        turretTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (turretTimer > 1600)
                        {
                            turretTimer = 0;
                            if (secondTimer < 6)
                            {
                                turretBulletFrame[secondTimer] = 0;
                            }
                            secondTimer++;
                        }
                    }
                    //turret Attacks Timer
                    if (secondTimer > 5 && turretLaserFrame[0] == -1 && turretLaserFrame[1] == -1 && turretLaserFrame[2] == -1 && turretLaserFrame[3] == -1 && turretLaserFrame[4] == -1 && turretLaserFrame[5] == -1 && turretMissileFrame[0] == -1 && turretMissileFrame[1] == -1 && turretMissileFrame[2] == -1 && turretMissileFrame[3] == -1 && turretMissileFrame[4] == -1 && turretMissileFrame[5] == -1 && turretBulletFrame[0] == -1 && turretBulletFrame[1] == -1 && turretBulletFrame[2] == -1 && turretBulletFrame[3] == -1 && turretBulletFrame[4] == -1 && turretBulletFrame[5] == -1)
                    {
                        // For platformKilling this test does nothing up to step 8. That pattern is
                        // ended by the check below instead.
                        if(currentAnimation == Animations.platformKilling && secondTimer <= 8)
                        {

                        }
                        else
                        {
                            // Common completion: more than five steps and all eighteen turret
                            // frames back at -1, so no volley is cut short when the next pattern
                            // begins.
                            donePattern = true;
                        }
                        

                    }
                    // Ends platformKilling once it passes step 4, without waiting for idle
                    // turrets. As traced above, that happens on its third launch.
                    if (currentAnimation == Animations.platformKilling && secondTimer > 4)
                    {
                        donePattern = true;
                    }

                    //Just move around
                    if (randomMoveForTimer > 0)
                    {
                        // Drift is counted in updates, not milliseconds.
                        randomMoveForTimer--;
                    }
                    else
                    {
                        // A new drift can start only after 2000 ms without one. It lasts 60 to 99
                        // updates.
                        randomMoveTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (randomMoveTimer > 2000)
                        {
                            randomMoveForTimer = Game1.RandomNumber.Next(60, 100);
                            // Each axis gets Next(-96, 96) / 100, that is -0.96 to 0.95, and the
                            // drift is applied at half that.
                            randomMoveVelocity = new Vector2(Game1.RandomNumber.Next(-96, 96) / 100f, Game1.RandomNumber.Next(-96, 96) / 100f);
                        }
                    }
                    // Exhaust particle under the body, 170 pixels below Position and within 56
                    // pixels either side. It falls at 2.5 to 4.5 plus the body's own vertical
                    // speed so it leaves the hull even while the boss sinks.
                    Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(-56, 56), 170), new Vector2(0, 2.5f + (float)Game1.RandomNumber.NextDouble() * 2f) + new Vector2(0, Velocity.Y), 1, 1, Game1.RandomNumber.Next(150, 240), Color.White, 1, "square", Zdepth - Game1.RandomNumber.Next(500) / 100f, Game1.RandomNumber.Next(4, 10)));

                    // Steering changes velocity by .2 per update toward the target, with X capped
                    // near 4 and Y near 2, so the boss eases in rather than jumping.
                    if (newDesiredPosition.X > Position.X && Velocity.X < 4)
                    {
                        Velocity.X += .2f;
                    }
                    if (newDesiredPosition.X < Position.X && Velocity.X > -4)
                    {
                        Velocity.X -= .2f;
                    }
                    if (newDesiredPosition.Y > Position.Y && Velocity.Y < 2)
                    {
                        Velocity.Y += .2f;
                    }
                    if (newDesiredPosition.Y < Position.Y & Velocity.Y > -2)
                    {
                        Velocity.Y -= .2f;
                    }
                    // Within 2 pixels on an axis, the target is snapped to the current position
                    // and that axis stops, which prevents overshoot oscillation.
                    if (Position.X > newDesiredPosition.X - 2 && Position.X < newDesiredPosition.X + 2)
                    {
                        newDesiredPosition.X = Position.X;
                        Velocity.X = 0;
                    }
                    if (Position.Y > newDesiredPosition.Y - 2 && Position.Y < newDesiredPosition.Y + 2)
                    {
                        newDesiredPosition.Y = Position.Y;
                        Velocity.Y = 0;
                    }

                    // Once within 8 pixels on both axes, a fresh target is chosen.
                    // otherEnemiesAttacking stays near (640, 384). If the anchor's X is exactly
                    // 640 the boss roams up to 64 pixels, otherwise only 32 horizontally, and
                    // always 64 vertically.
                    if (Position.X > newDesiredPosition.X - 8 && Position.X < newDesiredPosition.X + 8 && Position.Y > newDesiredPosition.Y - 8 && Position.Y < newDesiredPosition.Y + 8)
                    {
                        if (currentAnimation == Animations.otherEnemiesAttacking)
                        {
                            newDesiredPosition = new Vector2(1280 / 2, 512 - 128) + new Vector2(Game1.RandomNumber.Next(-64, 64), Game1.RandomNumber.Next(-64, 64));
                        }
                        else if (desiredPosition.X == 640)
                        {
                            newDesiredPosition = desiredPosition + new Vector2(Game1.RandomNumber.Next(-64, 64), Game1.RandomNumber.Next(-64, 64));
                        }
                        else
                        {
                            newDesiredPosition = desiredPosition + new Vector2(Game1.RandomNumber.Next(-32, 32), Game1.RandomNumber.Next(-64, 64));
                        }
                    }
                    // During laserRotation and shootLasersQuick Position is not moved, so the body
                    // and the muzzles the beams and bolts start from stay put. Velocity is still
                    // steered meanwhile and takes effect when movement resumes.
                    if (currentAnimation != Animations.laserRotation && currentAnimation != Animations.shootLasersQuick)
                    {
                        Position += Velocity;
                        if (randomMoveForTimer > 0)
                        {
                            Position += randomMoveVelocity / 2f;
                        }
                    }
                }

                // DamageTimer drives both the damage gate in ProjectileCollision and the hurt row
                // in Draw.
                if (DamageTimer > 0)
                {
                    DamageTimer -= gameTime.ElapsedGameTime.Milliseconds;
                }
                if (DamageTimer < 0)
                {
                    DamageTimer = 0;
                }
                base.Update(gameTime);
            }
        }
        /// <summary>
        /// Starts the death sequence instead of removing the boss. It freezes the arena, locks the
        /// player, silences sounds and music, clears other threats, and sets explodingTimer so
        /// Update runs the explosion phase from the next call.
        /// </summary>
        public override void Die()
        {
            Game1.player.KillSoundFX();
            Game1.RemoveMenuControls = true;
            Game1.Achievementer.CheckAchievment(41);
            // Each TBarPlatform stops where it is: its move timer is zeroed and its target becomes
            // its current position.
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is TBarPlatform)
                {
                    ((TBarPlatform)Game1.CurrentLevel.LevelObjects[i]).moveTimer = 0;
                    ((TBarPlatform)Game1.CurrentLevel.LevelObjects[i]).desiredPosition = ((TBarPlatform)Game1.CurrentLevel.LevelObjects[i]).Position;
                }
            }

            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.over;
            if (Game1.Globals.laurenLaserLoop.IsPlaying)
            {
                Game1.Globals.laurenLaserLoop.Stop(AudioStopOptions.Immediate);
            }
            // Zeroing every countdown stops all laser beams from drawing and bolts from firing at
            // once.
            turretLaserCountdown[0] = 0;
            turretLaserCountdown[1] = 0;
            turretLaserCountdown[2] = 0;
            turretLaserCountdown[3] = 0;
            turretLaserCountdown[4] = 0;
            turretLaserCountdown[5] = 0;
            Game1.Analytiker.LogSomething("beat LAUREN");

            // From here Update's explosion branch takes over, and shakePos fixes the spot the body
            // shakes around.
            explodingTimer = 1;
            shakePos = Position;
            Game1.CurrentMusic.Pause();
            // Every live projectile is killed with -1 for both arguments.
            for (int i = 0; i < Game1.allProjectiles.Count; i++)
            {
                Game1.allProjectiles[i].KillProjectile(-1, -1);
            }
            // Every other enemy dies too. Any Boss_Lauren is skipped, so this Die is not
            // re-entered for the boss itself.
            for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
            {
                if (!(Game1.CurrentLevel.Enemies[i] is Boss_Lauren))
                {
                    Game1.CurrentLevel.Enemies[i].Die();
                }

            }
            // The player loses control and is paused for the whole sequence.
            Game1.player.RemoveControls = true;
            Game1.player.pauseplayer = true;
        }
        /// <summary>
        /// Removes the boss at once by marking it not alive. It hides the boss health bar and
        /// leaves a small nova explosion with its sound and one large spinning giblet thrown
        /// upward.
        /// </summary>
        public void NewDie()
        {
            Game1.gui.showBossHealthBar = false;
            Alive = false;

            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), (15) * 3, 14 * 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 110));
        }
        /// <summary>
        /// Draws, back to front by depth: turrets behind the body, the body, the top piece, laser
        /// caps and beams in front, then the exhaust flame and any full-screen fade overlays.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Row 96 of the body sheet is the hurt look, used while DamageTimer is above 0,
            // including during the death explosions. Row 0 is the normal look. The body is drawn
            // 32 pixels above Position at 4x scale around its centre.
            if (DamageTimer > 0)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y - 32), new Rectangle(bodyFrame * 128, 96, 128, 96), Color.White, 0,
                  new Vector2(128 / 2f, 96 / 2f), 4f, SpriteEffects.None, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y - 32), new Rectangle(bodyFrame * 128, 0, 128, 96), Color.White, 0,
                  new Vector2(128 / 2f, 96 / 2f), 4f, SpriteEffects.None, Zdepth);

            }
            // The top piece is only drawn once struck, 124 pixels above Position with its origin
            // at bottom centre.
            if (topFrame > -1)
            {
                spriteBatch.Draw(topThing, new Vector2((int)Position.X, (int)Position.Y-124), new Rectangle(topFrame * 38, 0, 38, 15), Color.White, 0,
                  new Vector2(19, 15), 4f, SpriteEffects.None, Zdepth+.1f);
            }

            // Right-side turrets, 236 pixels right of the body's draw point and 84 pixels apart. A
            // turret shows one animation at a time: missile if running, else laser, else bullet,
            // else the resting laser frame.
            for (int i = 0; i < 3; i++)
            {
                if (turretMissileFrame[i] > -1)
                {
                    spriteBatch.Draw(turretRocket, new Vector2((int)Position.X, (int)Position.Y - 32) + new Vector2(236, -176 + i * 84), new Rectangle(turretMissileFrame[i] * 86, 0, 86, 64), Color.White, 0,
                   new Vector2(86f / 2f, 64 / 2), 4f, SpriteEffects.None, Zdepth - 1f);
                }
                else if (turretLaserFrame[i] > -1)
                {
                    spriteBatch.Draw(turretLaser, new Vector2((int)Position.X, (int)Position.Y - 32) + new Vector2(236, -176 + i * 84), new Rectangle(turretLaserFrame[i] * 86, 0, 86, 64), Color.White, 0,
                   new Vector2(86f / 2f, 64 / 2), 4f, SpriteEffects.None, Zdepth - 1f);
                    // Laser caps use the same frame but sit 2 depth units above the turret, in
                    // front of the body.
                    spriteBatch.Draw(laserCaps, new Vector2((int)Position.X, (int)Position.Y - 32) + new Vector2(236, -176 + i * 84), new Rectangle(turretLaserFrame[i] * 86, 0, 86, 64), Color.White, 0,
                   new Vector2(86f / 2f, 64 / 2), 4f, SpriteEffects.None, Zdepth + 1);
                }
                else if (turretBulletFrame[i] > -1)
                {
                    // Bullet turrets reuse the missile turret texture.
                    spriteBatch.Draw(turretRocket, new Vector2((int)Position.X, (int)Position.Y - 32) + new Vector2(236, -176 + i * 84), new Rectangle(turretBulletFrame[i] * 86, 0, 86, 64), Color.White, 0,
                   new Vector2(86f / 2f, 64 / 2), 4f, SpriteEffects.None, Zdepth - 1f);

                }
                else
                {
                    // Idle turrets show frame 0 of the laser sheet.
                    spriteBatch.Draw(turretLaser, new Vector2((int)Position.X, (int)Position.Y - 32) + new Vector2(236, -176 + i * 84), new Rectangle(0 * 86, 0, 86, 64), Color.White, 0,
                  new Vector2(86f / 2f, 64 / 2), 4f, SpriteEffects.None, Zdepth - 1f);
                }
            }
            // Left-side turrets mirror the right: 236 pixels left, flipped horizontally.
            for (int i = 3; i < 6; i++)
            {
                if (turretMissileFrame[i] > -1)
                {
                    spriteBatch.Draw(turretRocket, new Vector2((int)Position.X, (int)Position.Y - 32) + new Vector2(-236, -176 + (i - 3) * 84), new Rectangle(turretMissileFrame[i] * 86, 0, 86, 64), Color.White, 0,
                   new Vector2(86f / 2f, 64 / 2), 4f, SpriteEffects.FlipHorizontally, Zdepth - 1f);
                }
                else if (turretLaserFrame[i] > -1)
                {
                    spriteBatch.Draw(turretLaser, new Vector2((int)Position.X, (int)Position.Y - 32) + new Vector2(-236, -176 + (i - 3) * 84), new Rectangle(turretLaserFrame[i] * 86, 0, 86, 64), Color.White, 0,
                    new Vector2(86f / 2f, 64 / 2), 4f, SpriteEffects.FlipHorizontally, Zdepth - 1f);
                    spriteBatch.Draw(laserCaps, new Vector2((int)Position.X, (int)Position.Y - 32) + new Vector2(-236, -176 + (i - 3) * 84), new Rectangle(turretLaserFrame[i] * 86, 0, 86, 64), Color.White, 0,
                    new Vector2(86f / 2f, 64 / 2), 4f, SpriteEffects.FlipHorizontally, Zdepth + 1f);
                }
                else if (turretBulletFrame[i] > -1)
                {
                    spriteBatch.Draw(turretRocket, new Vector2((int)Position.X, (int)Position.Y - 32) + new Vector2(-236, -176 + (i - 3) * 84), new Rectangle(turretBulletFrame[i] * 86, 0, 86, 64), Color.White, 0,
                   new Vector2(86f / 2f, 64 / 2), 4f, SpriteEffects.FlipHorizontally, Zdepth - 1f);

                }
                else
                {
                    spriteBatch.Draw(turretLaser, new Vector2((int)Position.X, (int)Position.Y - 32) + new Vector2(-236, -176 + (i - 3) * 84), new Rectangle(0 * 86, 0, 86, 64), Color.White, 0,
                  new Vector2(86f / 2f, 64 / 2), 4f, SpriteEffects.FlipHorizontally, Zdepth - 1f);
                }
            }
            // Sweep beams appear steadily while the countdown is under 3000. Before that they
            // blink briefly in short windows above 3000 (3100 to 3200, 3300 to 3400 and 3500 to
            // 3600, with turret 0 using its own windows) as warning.
            if (currentAnimation == Animations.laserRotation)
            {
                if (turretLaserCountdown[0] > 0 && turretLaserCountdown[0] < 3000
                    || (turretLaserCountdown[0] > 3200 && turretLaserCountdown[0] < 3300)
                    || (turretLaserCountdown[0] > 3500 && turretLaserCountdown[0] < 3600)
                    || (turretLaserCountdown[0] > 3800 && turretLaserCountdown[0] < 3600))
                {
                    // Each beam is a 14x1 strip at row laserBeamFrame scaled to 56 by 1200 pixels
                    // and hung from its top centre. Rotating it by the turret angle plus or minus
                    // π points it along (sin, -cos), the same way the bolts travel. Brightness is
                    // re-rolled every draw between 0.5 and 1.99 for flicker.
                    spriteBatch.Draw(laserBeam2, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(216 - 16, -176), new Rectangle(0, laserBeamFrame, 14, 1), Color.White * (Game1.RandomNumber.Next(50, 200) / 100f), turretLaserRotation[0] + MathHelper.Pi, new Vector2(14 / 2, 0),
                   new Vector2(300 / 75f , 300/0.25f), SpriteEffects.None, Zdepth + .24f);
                }
                if (turretLaserCountdown[1] > 0 && turretLaserCountdown[1] < 3000
                    || (turretLaserCountdown[1] > 3100 && turretLaserCountdown[1] < 3200)
                    || (turretLaserCountdown[1] > 3300 && turretLaserCountdown[1] < 3400)
                    || (turretLaserCountdown[1] > 3500 && turretLaserCountdown[1] < 3600))
                {
                    spriteBatch.Draw(laserBeam2, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(216 - 8, -84 - 8), new Rectangle(0, laserBeamFrame, 14, 1), Color.White * (Game1.RandomNumber.Next(50, 200) / 100f), turretLaserRotation[1] - MathHelper.Pi, new Vector2(14 / 2, 0),
                new Vector2(300 / 75f, 300 / .25f), SpriteEffects.None, Zdepth + .24f);
                }

                if (turretLaserCountdown[2] > 0 && turretLaserCountdown[2] < 3000
                    || (turretLaserCountdown[2] > 3100 && turretLaserCountdown[2] < 3200)
                    || (turretLaserCountdown[2] > 3300 && turretLaserCountdown[2] < 3400)
                    || (turretLaserCountdown[2] > 3500 && turretLaserCountdown[2] < 3600))
                {
                    spriteBatch.Draw(laserBeam2, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(216 - 8, -8), new Rectangle(0, laserBeamFrame, 14, 1), Color.White * (Game1.RandomNumber.Next(50, 200) / 100f), turretLaserRotation[2] - MathHelper.Pi, new Vector2(14 / 2, 0),
             new Vector2(300 / 75f, 300 / .25f), SpriteEffects.None, Zdepth + .24f);
                }

                if (turretLaserCountdown[3] > 0&& turretLaserCountdown[3] < 3000
                    || (turretLaserCountdown[3] > 3100 && turretLaserCountdown[3] < 3200)
                    || (turretLaserCountdown[3] > 3300 && turretLaserCountdown[3] < 3400)
                    || (turretLaserCountdown[3] > 3500 && turretLaserCountdown[3] < 3600))
                {
                    spriteBatch.Draw(laserBeam2, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(-216 + 8, -176), new Rectangle(0, laserBeamFrame, 14, 1), Color.White * (Game1.RandomNumber.Next(50, 200) / 100f), turretLaserRotation[3] - MathHelper.Pi, new Vector2(14 / 2, 0),
                               new Vector2(300 / 75f, 300 / .25f), SpriteEffects.None, Zdepth + .24f);
                }

                if (turretLaserCountdown[4] > 0 && turretLaserCountdown[4] < 3000
                    || (turretLaserCountdown[4] > 3100 && turretLaserCountdown[4] < 3200)
                    || (turretLaserCountdown[4] > 3300 && turretLaserCountdown[4] < 3400)
                    || (turretLaserCountdown[4] > 3500 && turretLaserCountdown[4] < 3600))
                {
                    spriteBatch.Draw(laserBeam2, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(-216 + 8, -92), new Rectangle(0, laserBeamFrame, 14, 1), Color.White * (Game1.RandomNumber.Next(50, 200) / 100f), turretLaserRotation[4] - MathHelper.Pi, new Vector2(14 / 2, 0),
                              new Vector2(300 / 75f, 300 / .25f), SpriteEffects.None, Zdepth + .24f);
                }

                if (turretLaserCountdown[5] > 0 && turretLaserCountdown[5] < 3000
                    || (turretLaserCountdown[5] > 3100 && turretLaserCountdown[5] < 3200)
                    || (turretLaserCountdown[5] > 3300 && turretLaserCountdown[5] < 3400)
                    || (turretLaserCountdown[5] > 3500 && turretLaserCountdown[5] < 3600))
                {
                    spriteBatch.Draw(laserBeam2, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(-216 + 8, -8), new Rectangle(0, laserBeamFrame, 14, 1), Color.White * (Game1.RandomNumber.Next(50, 200) / 100f), turretLaserRotation[5] - MathHelper.Pi, new Vector2(14 / 2, 0),
                           new Vector2(300 / 75f, 300 / .25f), SpriteEffects.None, Zdepth + .24f);
                }
            }
            else
            {
                // Aimed beams show only while the countdown is under 600, the same window in which
                // Update fires the bolts.
                if (turretLaserCountdown[0] > 0 && turretLaserCountdown[0] < 600)
                {
                    spriteBatch.Draw(laserBeam2, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(216 - 16, -176), new Rectangle(0, laserBeamFrame, 14, 1), Color.White * (Game1.RandomNumber.Next(50, 200) / 100f), turretLaserRotation[0] + MathHelper.Pi, new Vector2(14 / 2, 0),
                new Vector2(300 / 75f, 300 / .25f), SpriteEffects.None, Zdepth + .24f);
                }
                if (turretLaserCountdown[1] > 0 && turretLaserCountdown[1] < 600)
                {
                    spriteBatch.Draw(laserBeam2, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(216 - 8, -84 - 8), new Rectangle(0, laserBeamFrame, 14, 1), Color.White * (Game1.RandomNumber.Next(50, 200) / 100f), turretLaserRotation[1] + MathHelper.Pi, new Vector2(14 / 2, 0),
                  new Vector2(300 / 75f, 300 / .25f), SpriteEffects.None, Zdepth + .24f);
                }

                if (turretLaserCountdown[2] > 0 && turretLaserCountdown[2] < 600)
                {
                    spriteBatch.Draw(laserBeam2, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(216 - 8, -8), new Rectangle(0, laserBeamFrame, 14, 1), Color.White * (Game1.RandomNumber.Next(50, 200) / 100f), turretLaserRotation[2] + MathHelper.Pi, new Vector2(14 / 2, 0),
             new Vector2(300 / 75f, 300 / .25f), SpriteEffects.None, Zdepth + .24f);
                }

                if (turretLaserCountdown[3] > 0 && turretLaserCountdown[3] < 600)
                {
                    spriteBatch.Draw(laserBeam2, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(-216 + 8, -176), new Rectangle(0, laserBeamFrame, 14, 1), Color.White * (Game1.RandomNumber.Next(50, 200) / 100f), turretLaserRotation[3] + MathHelper.Pi, new Vector2(14 / 2, 0),
                             new Vector2(300 / 75f, 300 / .25f), SpriteEffects.None, Zdepth + .24f);
                }

                if (turretLaserCountdown[4] > 0 && turretLaserCountdown[4] < 600)
                {
                    spriteBatch.Draw(laserBeam2, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(-216 + 8, -92), new Rectangle(0, laserBeamFrame, 14, 1), Color.White * (Game1.RandomNumber.Next(50, 200) / 100f), turretLaserRotation[4] + MathHelper.Pi, new Vector2(14 / 2, 0),
                           new Vector2(300 / 75f, 300 / .25f), SpriteEffects.None, Zdepth + .24f);
                }

                if (turretLaserCountdown[5] > 0 && turretLaserCountdown[5] < 600)
                {
                    spriteBatch.Draw(laserBeam2, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(-216 + 8, -8), new Rectangle(0, laserBeamFrame, 14, 1), Color.White * (Game1.RandomNumber.Next(50, 200) / 100f), turretLaserRotation[5] + MathHelper.Pi, new Vector2(14 / 2, 0),
                         new Vector2(300 / 75f, 300 / .25f), SpriteEffects.None, Zdepth + .24f);
                }
            }


            // Exhaust flame under the body, 160 pixels below Position, jittering down by up to 3
            // pixels and rescaled between 3.5 and 4.4 every draw.
            spriteBatch.Draw(flame, new Vector2((int)Position.X, (int)Position.Y + 192 - 32) + new Vector2(0, Game1.RandomNumber.Next(4)), new Rectangle(0, 0, 55, 39), Color.White, 0f, new Vector2(55 / 2, 20),
            (float)Game1.RandomNumber.Next(35, 45) / 10, SpriteEffects.None, Zdepth - .011f);


            // Full-screen white overlay, a 1300 by 740 rectangle centred on the camera, at depth
            // 100.
            if(whiteAlpha > 0)
            {
                spriteBatch.Draw(Game1.whiteSquare, Game1.Camera.Center - new Vector2(1300/2f, 740/2f), new Rectangle(0, 0, 1300, 740), Color.White * whiteAlpha, 0, Vector2.Zero,
               1f, SpriteEffects.None, 100f);
            }
            // Black overlay at a higher depth than the white one, so the final fade-out covers the
            // white-out.
            if (blackAlpha > 0)
            {
                spriteBatch.Draw(Game1.square, Game1.Camera.Center - new Vector2(1300 / 2f, 740 / 2f), new Rectangle(0, 0, 1300, 740), Color.Black * blackAlpha, 0, Vector2.Zero,
               1f, SpriteEffects.None, 301f);
            }
        }
        /// <summary>
        /// Pattern kinds. The patterns array holds their underlying values, idle = 0 up to
        /// shootMortar = 11, and Update casts each entry to one of these.
        /// </summary>
        public enum Animations
        {
            idle,
            shootMissiles,
            shootLasers,
            changePlatforms,
            laserSweep,
            laserRotation,
            shootLasersQuick,
            orbVolley,
            orbSingles,
            platformKilling,
            otherEnemiesAttacking,
            shootMortar
        }



    }
}
