/*
 * Runs a multi-part boss that descends into place, cycles through a fixed list of attacks, and
 * ends with a timed explosion. Update has three regimes. While onPattern is -1 it plays the entry
 * descent. Otherwise, each time donePattern is set, it steps onPattern through patterns and casts
 * the stored value to Animations; the matching branch then advances Timer, Frame and secondTimer,
 * moves the body and spawns projectiles. Once Die sets explodingTimer, Update runs only the
 * explosion countdown, which ends in NewDie. Draw reads the same frame counters, positionXoffset
 * and DamageTimer to assemble the body from separate textures.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    /// <summary>
    /// Builds on Enemy for Position, Velocity, Health, DamageTimer, Timer, Frame and Zdepth. Timer,
    /// Frame and secondTimer are shared by every pattern and cleared when a new pattern starts. The
    /// part-specific frame fields keep their values across patterns.
    /// </summary>
    public class Boss_Crusher : Enemy
    {
        /// <summary>
        /// The underlying values matter because patterns stores them as plain ints: idle 0,
        /// shootFrontCanon 1, shootBackCanon 2, shootTurretMissiles 3, bodyCanon 4, laser 5,
        /// laserPrep 6. Reordering or inserting members changes which attack each patterns entry
        /// selects.
        /// </summary>
        public enum Animations { idle, shootFrontCanon, shootBackCanon, shootTurretMissiles, bodyCanon, laser, laserPrep };
        /// <summary>
        /// While onPattern is -1 the entry branch of Update overwrites this with idle on every
        /// update.
        /// </summary>
        public Animations currentAnimation = Animations.shootFrontCanon;

        /// <summary>
        /// Each body part has its own texture; Draw places them around Position at scale 4, and the
        /// laser texture is stepped by Frame in 80-pixel rows.
        /// </summary>
        Texture2D bodyCanon, handCanon, head, shoulder, turret, flame, handCanonMuzzleFlash, bodyCanonMuzzleFlash, turretMuzzleFlash, laser;
        public Texture2D laserLight;

        /// <summary>
        /// Attack order read as Animations values: laserPrep, shootFrontCanon, idle,
        /// shootTurretMissiles, bodyCanon, laserPrep, shootFrontCanon, bodyCanon, then it wraps to
        /// the start. shootBackCanon and laser are never listed because they are entered from
        /// inside shootFrontCanon and laserPrep.
        /// </summary>
        int[] patterns = new int[] { 6,1,0,3,4, 6, 1, 4 };
        /// <summary>
        /// Index into patterns of the running attack, or -1 while the entry descent runs. Code in
        /// this class never changes it from -1. Once it holds any other value Update runs the
        /// pattern cycle, and each advance increments it before reading patterns.
        /// </summary>
        public int onPattern = -1;
        /// <summary>
        /// Set by a pattern when it finishes; the next Update sees it, picks the next pattern and
        /// clears it. Starting true makes the first pattern update choose an attack immediately.
        /// </summary>
        public bool donePattern = true;
        /// <summary>
        /// Public shake budget: while above 0.5, each pattern-phase update shakes the camera, and
        /// it drops by 0.1 per update, so a value of 1.0 gives about five shaking updates.
        /// </summary>
        public float cameraShake;

        /// <summary>
        /// Per-pattern counter of completed loops, volleys or launches; each pattern reads it to
        /// decide when it is done, and it is zeroed whenever a new pattern starts.
        /// </summary>
        int secondTimer = 0;

        /// <summary>
        /// Frames of the front hand cannon, back hand cannon and chest cannon; Draw multiplies them
        /// by the sprite widths to pick source rectangles. The pattern switch does not reset them.
        /// </summary>
        int fHandCanonFrame = 0, bHandCanonFrame = 0, bodyCanonFrame = 0;
        /// <summary>
        /// Row of the chest cannon sheet: 1 is the opening and closing row, 0 the firing row.
        /// Starting at row 1 frame 0 makes bodyCanon begin by opening.
        /// </summary>
        int bodyCanonRow = 1;

        Vector2 desiredPosition;

        /// <summary>
        /// Head animation state; headAnimClickTimer counts down in milliseconds to the next random
        /// head animation and starts at 3000.
        /// </summary>
        int headFrame = 0, headTimer = 0, headRow = 0, headAnimClickTimer = 3000;
        bool headAnimating = false;

        /// <summary>
        /// Position captured in Die; the explosion jitters around this point instead of drifting
        /// from the current Position.
        /// </summary>
        Vector2 shakePos = Vector2.Zero;
        /// <summary>
        /// Counts updates, not milliseconds, since Die; 0 means the normal branches run, and any
        /// positive value puts Update into the explosion branch.
        /// </summary>
        int explodingTimer = 0;
        /// <summary>
        /// Marks that a hand cannon has already fired the first shot of its pair in the current
        /// round.
        /// </summary>
        bool shootSecond = false;

        /// <summary>
        /// Horizontal recoil in pixels: each shot sets it to 10-13 and each pattern update lowers
        /// it by 2, and Draw subtracts it from X so the body jolts back and settles.
        /// </summary>
        int positionXoffset = 0;

        /// <summary>
        /// Loads every part texture and sets 700 health; the entry descent moves the body down from
        /// the spawn position given here.
        /// </summary>
        public Boss_Crusher(Vector2 pos)
        {
            Name = "Boss_Crusher";
            Position = pos;
            StartPosition = pos;
            desiredPosition = pos;
            // desiredPosition keeps the spawn X with Y 400, the same height the entry descent
            // stops at.
            desiredPosition.Y = 400;
            Velocity = Vector2.Zero;
            Size = new Vector2(156, 168);
            // A random fraction from 0 to 9.99 is added to 60; every part depth in Draw is a small
            // offset from this value.
            Zdepth = 60 + (Game1.RandomNumber.Next(1000)) / 100f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/body-54x28");
            bodyCanon = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/body-cannon-37x14-Shoot13-Opening9-Broken1");
            handCanon = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/handFire-40x18-6");
            head = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/head-39x24");
            shoulder = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/shoulder-17x23");
            turret = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/turret-24x26");
            flame = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/baseFlame-55x39");
            handCanonMuzzleFlash = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/cannon-flash-62x91");
            bodyCanonMuzzleFlash = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/body-cannon-muzzle-flash-29x10-2");
            turretMuzzleFlash = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/shouldTurretFlash-33x13-2");
            laser = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/laserBase-295x80-11");
            laserLight = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/laser-lightOverlay-1x48");
            Health = 700;
            DamageHeight = 0;
            direction = -1;
        }

        /// <summary>
        /// Touching the body deals 2 damage to the player.
        /// </summary>
        public override void onCollision()
        {
            Game1.player.DamagePlayer(2, Vector2.Zero, 0);
        }

        /// <summary>
        /// Damage applies only while Health is above zero, so hits during the explosion leave the
        /// projectile untouched. Health can still drop below zero from one large hit.
        /// </summary>
        public override void ProjectileCollision(Projectile projectile)
        {
            if (Health > 0)
            {
                // Bullet_P_BlueMedium always deals a flat 3 instead of its Power.
                if (projectile is Bullet_P_BlueMedium)
                    Health -= 3;
                else
                    Health -= projectile.Power;
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 60;
                // Boomerang projectiles are marked dead and cost 24 extra health on top of the
                // damage above, so a boomerang with Power 5 removes 29 in total; other projectiles
                // only spawn hit particles.
                if (!(projectile is Bullet_P_Boomerang) && !(projectile is Bullet_P_BoomerangY))
                    projectile.MakeParticles(projectile.Position, 0);
                else
                {
                    projectile.Alive = false;
                    Health -= 24;
                    Game1.explosions.Add(new Explosion_SmallCircle(projectile.Position));
                }
                // Every accepted hit ends the projectile, boomerangs included.
                projectile.KillProjectile(0, 0);
            } 
        }

        /// <summary>
        /// Runs once per frame. The explosion milestones and the 12-pixel descent step count
        /// updates, while the pattern and head timers accumulate elapsed milliseconds.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Explosion branch; base.Update is skipped in this branch.
            if (explodingTimer > 0)
            {
                // Locks the player once they are standing; RemoveControls then stays true, so this
                // block runs only once. The same step writes 1001 to every TramSceneController's
                // platformKiller and -100 to every TramPlatform's killTimer.
                if (Game1.player.onGround && !Game1.player.RemoveControls)
                {
                    Game1.player.RemoveControls = true;
                    Game1.player.direction = -1;
                    for (int q = 0; q < Game1.CurrentLevel.LevelObjects.Count; q++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[q] is TramSceneController)
                            ((TramSceneController)Game1.CurrentLevel.LevelObjects[q]).platformKiller = 1001;
                        if (Game1.CurrentLevel.LevelObjects[q] is TramPlatform)
                            ((TramPlatform)Game1.CurrentLevel.LevelObjects[q]).killTimer = -100;
                    }
                }

                // The milestones below, from 30 to 150, are therefore counted in updates.
                explodingTimer++;
                // Next(-4, 4) returns -4 to 3 and Next(-4, 0) returns -4 to -1, so the body shakes
                // around shakePos and always sits slightly above it in Y.
                Position = shakePos + new Vector2(Game1.RandomNumber.Next(-4, 4), Game1.RandomNumber.Next(-4, 0));
                // Next(10) above 6 means 7, 8 or 9, so particles appear on about three updates in
                // ten, scattered over the upper half of the body's box.
                if (Game1.RandomNumber.Next(10) > 6)
                {
                    int shade = Game1.RandomNumber.Next(100, 255);
                    Vector2 partPos = Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X / 2), (int)(Size.X / 2)), Game1.RandomNumber.Next(-((int)Size.Y / 2), 0));
                    Game1.particles.Add(new Particle(partPos, new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-8, -2)), 16, 16, 255, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", Zdepth + Game1.RandomNumber.Next(-200, 200) / 100f, 8));
                }
                // Five blasts, at updates 30, 60, 90, 110 and 130. Each shakes the camera, flashes
                // white, plays the blast sound and spawns a boss explosion at a random point in
                // the body's box. Each also sets DamageTimer to 70 so Draw shows the hurt sprites.
                if (explodingTimer == 30 || explodingTimer == 60 || explodingTimer == 90 || explodingTimer == 110 || explodingTimer == 130)
                {
                    Game1.Camera.Shake(5, 0.95f);
                    Game1.white = Game1.RandomNumber.Next(20);
                    Game1.playSoundCue("boss_finalExplosionSmall", Position);
                    Game1.Camera.Shake(4, 0.95f);
                    Game1.white = Game1.RandomNumber.Next(30);
                    // At the first blast, controls are locked even if the player is airborne, and
                    // every projectile still in flight is marked dead.
                    if (explodingTimer == 30)
                    {
                        Game1.player.RemoveControls = true;
                        for (int q = 0; q < Game1.allProjectiles.Count; q++)
                            Game1.allProjectiles[q].Alive = false;
                    }
                    Game1.explosions.Add(new Explosion_Boss(Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X / 2), (int)(Size.X / 2)), Game1.RandomNumber.Next(-((int)Size.Y / 2), (int)(Size.Y / 2))), Game1.RandomNumber.Next(2)));
                    DamageTimer = 70;
                    Game1.Camera.Shake(10, 0.95f);
                }
                // Past update 150, NewDie clears Alive and every TramPlatform gets
                // desiredPosition.X 1500.
                if (explodingTimer > 150)
                {
                    NewDie();
                    for (int q = 0; q < Game1.CurrentLevel.LevelObjects.Count; q++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[q] is TramPlatform)
                            ((TramPlatform)Game1.CurrentLevel.LevelObjects[q]).desiredPosition.X = 1500;
                    }
                }

                // DamageTimer counts down in milliseconds here and is clamped at 0; the return
                // just ends this branch.
                if (DamageTimer > 0)
                    DamageTimer -= gameTime.ElapsedGameTime.Milliseconds;
                if (DamageTimer < 0)
                {
                    DamageTimer = 0;
                    return;
                }
            }
            else
            {
                // Entry descent: plays the four-frame idle loop at just over 80 ms per frame and
                // moves the body down 12 pixels per update until it reaches Y 400.
                if (onPattern == -1)
                {
                    currentAnimation = Animations.idle;
                    Timer += gameTime.ElapsedGameTime.Milliseconds;
                    if (Timer > 80)
                    {
                        Timer = 0;
                        Frame++;
                        if (Frame > 3)
                            Frame = 0;
                    }
                    // Runs only while the body is above 400, so everything inside, including the
                    // music switch on landing, happens once.
                    if (Position.Y < 400)
                    {
                        // Impact effects play only on updates where Y is strictly between -200 and
                        // 0; with the 12-pixel step that is 16 or 17 updates.
                        if (Position.Y > -200 && Position.Y < 0)
                        {
                            // The window below -188 is exactly one step wide, so the extra blast
                            // sound plays on at most one update as the body crosses it.
                            if (Position.Y < -188)
                                Game1.playSoundCue("boss_finalExplosionSmall", Position);
                            Game1.Camera.Shake(40, 0.9f);
                            Game1.playSoundCue("blank028", Position);
                            // While Y is below -100, six debris pieces spawn per update at random
                            // points in the area x 64-383, y 0-127, not at the body.
                            if (Position.Y < -100)
                            {
                                for (int i = 0; i < 6; i++)
                                {
                                    Giblet giblet = new Giblet(new Vector2(Game1.RandomNumber.Next(64, 384), Game1.RandomNumber.Next(0, 128)),
                                        new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-70, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18),
                                        Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 400);
                                    Game1.giblets.Add(giblet);
                                }
                            }
                            // Always true inside this block: eleven particles spread across x
                            // 0-511, near the body's height, on every qualifying update.
                            if (Position.Y < 0)
                            {
                                for (int i = 0; i < 11; i++)
                                    Game1.particles.Add(new Particle(new Vector2(Game1.RandomNumber.Next(0, 512), Position.Y + Game1.RandomNumber.Next(-150, 200)),
                                        new Vector2(Game1.RandomNumber.Next(-2, 2), Game1.RandomNumber.Next(-2, 2)), 16, 16, 255, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", Game1.RandomNumber.Next((int)Zdepth - 10, (int)Zdepth + 10) + 0.033f, 8));
                            }
                        }

                        Position.Y += 12;
                        // Landing snaps Y to 400, silences the player's sound effects, starts
                        // dialogue 690 and sets the player's direction to -1. It then stops and
                        // disposes the current music cue before starting bgMusic_900 in its place.
                        if (Position.Y > 399)
                        {
                            Position.Y = 400;
                            Game1.player.KillSoundFX();
                            DialogueLibrary.AddRun(690, Game1.player.position);
                            Game1.player.faceCameraTimer = 250;
                            Game1.player.direction = -1;
                            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                            Game1.CurrentMusic.Dispose();
                            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_900");
                            Game1.CurrentMusic.Play();
                        }
                    }
                }
                else
                {
                    // Recoil decays 2 pixels per update: 13 goes 11, 9, 7, 5, 3, 1, -1, and the
                    // next update sets it to 0.
                    if (positionXoffset > 0)
                        positionXoffset -= 2;
                    else
                        positionXoffset = 0;
                    // Pattern switch: advance onPattern, wrap past the last entry back to 0, and
                    // reset the shared counters so the new attack starts from frame 0. With
                    // onPattern at 7, the next switch wraps to 0 and starts laserPrep again.
                    if (donePattern)
                    {
                        donePattern = false;
                        onPattern++;

                        if (onPattern > patterns.Length - 1)
                            onPattern = 0;

                        currentAnimation = (Animations)patterns[onPattern];


                        Timer = 0;
                        Frame = 0;
                        secondTimer = 0;
                        shootSecond = false;

                        // laserPrep plays the charge sound. Both laserPrep and bodyCanon write
                        // 1000 into platformKiller of the first TramSceneController in the level;
                        // the break stops at that first match.
                        if (currentAnimation == Animations.laserPrep)
                        {
                            Game1.playSoundCue("crusher_laserCharge", Position);
                            for (int q = 0; q < Game1.CurrentLevel.LevelObjects.Count; q++)
                            {
                                if (Game1.CurrentLevel.LevelObjects[q] is TramSceneController)
                                {
                                    ((TramSceneController)Game1.CurrentLevel.LevelObjects[q]).platformKiller = 1000;
                                    break;
                                }
                            }
                        }
                        else if (currentAnimation == Animations.bodyCanon)
                        {
                            for (int q = 0; q < Game1.CurrentLevel.LevelObjects.Count; q++)
                            {
                                if (Game1.CurrentLevel.LevelObjects[q] is TramSceneController)
                                {
                                    ((TramSceneController)Game1.CurrentLevel.LevelObjects[q]).platformKiller = 1000;
                                    break;
                                }
                            }
                        }
                    }

                    // The head animates independently of the pattern: when the countdown expires,
                    // a new delay of 2000-3999 ms is drawn and one of four rows is chosen at
                    // random.
                    if (headAnimClickTimer > 0)
                        headAnimClickTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    else
                    {
                        headAnimClickTimer = Game1.RandomNumber.Next(2000, 4000);
                        headAnimating = true;
                        headRow = Game1.RandomNumber.Next(4);
                    }

                    // Rows have different lengths: row 0 plays frames 0-4, row 1 frames 0-1, row 2
                    // frames 0-9 and row 3 frames 0-11. Each step takes just over 80 ms, and
                    // afterwards the head returns to row 0 frame 0 and stops.
                    if (headAnimating)
                    {
                        headTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (headTimer > 80)
                        {
                            headTimer = 0;
                            headFrame++;
                            if (headRow == 0)
                            {
                                if (headFrame > 4)
                                {
                                    headFrame = 0;
                                    headRow = 0;
                                    headAnimating = false;
                                }
                            }
                            else if (headRow == 1)
                            {
                                if (headFrame > 1)
                                {
                                    headFrame = 0;
                                    headRow = 0;
                                    headAnimating = false;
                                }
                            }
                            else if (headRow == 2)
                            {
                                if (headFrame > 9)
                                {
                                    headFrame = 0;
                                    headRow = 0;
                                    headAnimating = false;
                                }
                            }
                            else if (headRow == 3)
                            {
                                if (headFrame > 11)
                                {
                                    headFrame = 0;
                                    headRow = 0;
                                    headAnimating = false;
                                }
                            }
                        }
                    }


                    // Shared pattern timer in milliseconds; the bodyCanon branch adds elapsed time
                    // a second time.
                    Timer += gameTime.ElapsedGameTime.Milliseconds;
                    // idle pattern: a four-frame loop stepped after 120 ms, with each completed
                    // loop counted in secondTimer. It spawns two LightningRobotCrusher enemies and
                    // ends after 21 loops.
                    if (currentAnimation == Animations.idle)
                    {
                        // The body moves only before the first loop completes and after the
                        // seventh, so it holds still for loops 1 to 7.
                        if (secondTimer < 1 || secondTimer > 7)
                            Position += Velocity / 2;
                        if (Timer > 120)
                        {
                            Timer = 0;
                            Frame++;
                            // During the first loop, while the body is still above Y 280, the loop
                            // is held at frame 2 and cannot complete. secondTimer therefore stays
                            // 0, and movement continues until the body passes 280.
                            if (Frame == 3 && Position.Y < 280 && secondTimer < 1)
                            {
                                Frame = 2;
                            }
                            // Each wrap counts a loop. Loop 1 starts dialogue 1016 above the head.
                            // Loops 5 and 10 each add a robot at x -64 (y 200, then 520) with
                            // forceFollowTimer 20000. Loop 21 finishes the pattern.
                            if (Frame > 3)
                            {
                                Frame = 0;
                                secondTimer++;
                                if (secondTimer == 1)
                                    DialogueLibrary.AddRun(1016, Position + new Vector2(0, -116));
                                if (secondTimer == 5)
                                {
                                    LightningRobotCrusher rob = new LightningRobotCrusher(new Vector2(-64, 200));
                                    rob.forceFollowTimer = 20000;
                                    Game1.CurrentLevel.Enemies.Add(rob);
                                }
                                if (secondTimer == 10)
                                {
                                    LightningRobotCrusher rob = new LightningRobotCrusher(new Vector2(-64, 520));
                                    rob.forceFollowTimer = 20000;
                                    Game1.CurrentLevel.Enemies.Add(rob);
                                }
                                if (secondTimer > 20)
                                    donePattern = true;
                            }
                        }
                    }
                    else if (currentAnimation == Animations.laser)
                    {
                        // Frames 3 to 5 are the firing frames: the screen is tinted red, and a 900
                        // by 40 rectangle starting at the body's X and 12 pixels below its Y is
                        // tested against the player. A hit starts disintegrateTimer at 900 only if
                        // the player is not already disintegrating, in a slime vat or teleporting.
                        if (Frame == 3 || Frame == 4 || Frame == 5)
                        {
                            Game1.red = Game1.RandomNumber.Next(30, 90);
                            Rectangle laserRect = new Rectangle((int)Position.X, (int)Position.Y + 12, 900, 40);
                            Rectangle playerRect = Game1.player.GetRectangle();
                            if (laserRect.Intersects(playerRect) && Game1.player.disintegrateTimer < 1 && Game1.player.slimeVatTimer < 1 && Game1.player.teleportFrame < 1)
                            {
                                Game1.player.disintegrateTimer = 900;
                                Game1.playSoundCue("hero_disintigration", Game1.Camera.Center);
                                Game1.player.KillSoundFX();
                            }
                        }
                        // Stepped every 50 ms. Frames 0-1 repeat until secondTimer reaches 5, then
                        // frames 2-5 play. Frames 3-4 then loop, each visit to 5 adding one to
                        // secondTimer, for 28 passes until it exceeds 32; frames 5 to 8 then play
                        // out and the pattern ends.
                        if (Timer > 50)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame == 2)
                            {
                                secondTimer++;
                                if (secondTimer < 5)
                                    Frame = 0;
                            }
                            // A bound hit during the laser sets secondTimer to 40, so the next
                            // time frame 5 comes up the loop exits.
                            if (Frame == 5)
                            {
                                secondTimer++;
                                if (secondTimer > 32)
                                    Frame = 5;
                                else
                                    Frame = 3;
                            }
                            if (Frame > 8)
                            {
                                Frame = 0;
                                donePattern = true;
                            }
                        }
                        // The body holds still through the warm-up and moves only after the first
                        // firing pass has pushed secondTimer above 5.
                        if (secondTimer > 5)
                            Position += Velocity / 2;
                    }
                    else if (currentAnimation == Animations.laserPrep)
                    {
                        // laserPrep flickers Frame between 0 and -1 and toggles the back cannon
                        // frame between 0 and 1. After stepping to 1, Frame jumps to -1 with Timer
                        // preset to 40, so the -1 phase needs only about 60 ms more while the 0
                        // phase needs 100. The pattern has no end of its own; it turns into laser
                        // when the body reaches Y 128 or 500.
                        if (Timer > 100)
                        {
                            secondTimer++;
                            Timer = 0;
                            Frame++;
                            bHandCanonFrame++;
                            if (bHandCanonFrame > 1)
                                bHandCanonFrame = 0;
                            if (Frame > 0)
                            {
                                Frame = -1;
                                Timer = 40;
                            }
                        }
                        // Frame never reaches 2 in this pattern, so the body moves on every
                        // update.
                        if (Frame < 2)
                            Position += Velocity / 2;
                    }
                    else if (currentAnimation == Animations.bodyCanon)
                    {
                        // Moves every update. Because Timer is raised twice per update, the 190
                        // threshold passes after roughly 95 ms of game time.
                        Position += Velocity / 2;
                        Timer += gameTime.ElapsedGameTime.Milliseconds;
                        if (Timer > 190)
                        {
                            Timer = 0;
                            // The chest cannon steps forward until secondTimer reaches 4 and
                            // backward afterwards, which replays the opening row in reverse to
                            // close it.
                            if (secondTimer < 4)
                                bodyCanonFrame++;
                            else
                                bodyCanonFrame--;
                            // Row 1 opens over frames 0-7 and then switches to the firing row.
                            // When closing, stepping below frame 0 resets to row 1 frame 0 and
                            // finishes the pattern.
                            if (bodyCanonRow == 1)
                            {
                                if (bodyCanonFrame > 7)
                                {
                                    bodyCanonFrame = 0;
                                    bodyCanonRow = 0;
                                }
                                if (bodyCanonFrame < 0)
                                {
                                    bodyCanonFrame = 0;
                                    bodyCanonRow = 1;
                                    donePattern = true;
                                }
                            }
                            else if (bodyCanonRow == 0)
                            {
                                // Row 0 runs up to frame 12, and each overflow counts a volley.
                                // Volleys 1-3 restart at frame 1; the fourth jumps to frame 7 of
                                // row 1 and the close begins. That gives four volleys of three
                                // shots, twelve bouncers in all.
                                if (bodyCanonFrame > 12)
                                {
                                    secondTimer++;
                                    if (secondTimer < 4)
                                        bodyCanonFrame = 1;
                                    else
                                    {
                                        bodyCanonFrame = 7;
                                        bodyCanonRow = 1;
                                    }
                                }
                                // Frames 2, 6 and 10 each fire one bouncer and kick the recoil.
                                // Shots start 130, 98 and 66 pixels right of the body, moving
                                // (7,-7), (9,0) and (7,7), so they fan upward, level and downward.
                                // Draw shows the chest muzzle flash on the same frames.
                                if (bodyCanonFrame == 2 || bodyCanonFrame == 6 || bodyCanonFrame == 10)
                                    Game1.playSoundCue("crusher_bounceShot", Position);
                                if (bodyCanonFrame == 2)
                                {
                                    positionXoffset = Game1.RandomNumber.Next(10, 14);
                                    Game1.allProjectiles.Add(new Bullet_E_CrusherChestBouncer(new Vector2((int)Position.X, (int)Position.Y) + new Vector2(130, 36), new Vector2(7, -7)));
                                }
                                if (bodyCanonFrame == 6)
                                {
                                    positionXoffset = Game1.RandomNumber.Next(10, 14);
                                    Game1.allProjectiles.Add(new Bullet_E_CrusherChestBouncer(new Vector2((int)Position.X, (int)Position.Y) + new Vector2(98, 36), new Vector2(9, 0)));
                                }
                                if (bodyCanonFrame == 10)
                                {
                                    positionXoffset = Game1.RandomNumber.Next(10, 14);
                                    Game1.allProjectiles.Add(new Bullet_E_CrusherChestBouncer(new Vector2((int)Position.X, (int)Position.Y) + new Vector2(66, 36), new Vector2(7, 7)));
                                }
                            }
                        }
                    }
                    else if (currentAnimation == Animations.shootFrontCanon)
                    {
                        // Front hand cannon: frame 0 waits 500 ms and later frames 140 ms; frame 2
                        // fires a fan of bullets.
                        Position += Velocity / 2;
                        int sTime = 140;
                        if (fHandCanonFrame == 0)
                            sTime = 500;
                        if (Timer > sTime)
                        {
                            Timer = 0;
                            fHandCanonFrame++;
                            // Past frame 3, a round either replays from frame 1 for a second shot,
                            // or, if that shot was already fired, is counted in secondTimer and
                            // handed to shootBackCanon. Timer is preset to 100 for the replay, so
                            // its step comes after about 40 ms more. The third counted round ends
                            // the pattern.
                            if (fHandCanonFrame > 3)
                            {
                                // shootBackCanon leaves shootSecond true when it hands back, so
                                // later front rounds take this branch after a single shot. The
                                // pattern therefore fires front two, back two, front one, back
                                // two, front one before finishing.
                                if (shootSecond)
                                {
                                    fHandCanonFrame = 0;
                                    secondTimer++;
                                    shootSecond = false;
                                    if (secondTimer == 3)
                                        donePattern = true;
                                    else
                                        currentAnimation = Animations.shootBackCanon;
                                }
                                else
                                {
                                    shootSecond = true;
                                    fHandCanonFrame = 1;
                                    Timer = 100;
                                }
                            }
                            if (fHandCanonFrame == 2)
                            {
                                positionXoffset = Game1.RandomNumber.Next(10, 14);
                                Game1.red = Game1.RandomNumber.Next(40, 90);
                                Game1.playSoundCue("crusher_vollyBlast", Position);
                                // Fan angles start at π/3 and step by π/24 toward 2π/3. Direction
                                // (sin, -cos) times 6 turns π/3 into about (5.2, -3.0) and π/2
                                // into (6, 0), so the spray points right, from up-right through
                                // level to down-right. Bullets start 32 right of and 48 below
                                // Position, plus one Velocity step.
                                for (double circle = Math.PI / 3; circle < Math.PI / 3 * 2; circle += Math.PI / 24)
                                    Game1.allProjectiles.Add(new Bullet_E_Crusher(Position - new Vector2(-32, -48) + Velocity, (new Vector2((float)Math.Sin(circle), -(float)Math.Cos(circle)) * 6)));
                            }
                        }
                    }
                    else if (currentAnimation == Animations.shootBackCanon)
                    {
                        Position += Velocity / 2;
                        int sTime = 140;
                        // Mirrors the front cannon but waits 1500 ms on frame 0 and fires from 200
                        // right of and 32 below Position. bHandCanonFrame is not reset when a
                        // pattern starts and laserPrep toggles it, so it can enter at 1, where the
                        // wait is 140 ms.
                        if (bHandCanonFrame == 0)
                            sTime = 1500;
                        if (Timer > sTime)
                        {
                            Timer = 0;
                            bHandCanonFrame++;
                            if (bHandCanonFrame > 3)
                            {
                                // After the second shot, control returns to shootFrontCanon
                                // without touching secondTimer, and shootSecond is left true.
                                if (shootSecond)
                                {
                                    bHandCanonFrame = 0;
                                    currentAnimation = Animations.shootFrontCanon;
                                }
                                else
                                {
                                    shootSecond = true;
                                    bHandCanonFrame = 1;
                                    Timer = 100;
                                }
                            }
                            if (bHandCanonFrame == 2)
                            {
                                positionXoffset = Game1.RandomNumber.Next(10, 14);
                                Game1.red = Game1.RandomNumber.Next(40, 90);
                                Game1.playSoundCue("crusher_vollyBlast", Position);
                                for (double circle = Math.PI / 3; circle < Math.PI / 3 * 2; circle += Math.PI / 24)
                                    Game1.allProjectiles.Add(new Bullet_E_Crusher(Position - new Vector2(-200, -32) + Velocity, (new Vector2((float)Math.Sin(circle), -(float)Math.Cos(circle)) * 6)));
                            }
                        }
                    }
                    else if (currentAnimation == Animations.shootTurretMissiles)
                    {
                        // Turret missiles: one launch step every 600 ms. Launches 1-4 start from
                        // four points up and left of the body and 5-8 from four points up and
                        // right, each a homing rocket at rest. The ninth step plays the sound with
                        // no rocket and ends the pattern.
                        Position += Velocity / 2;
                        if (Timer > 600)
                        {
                            Timer = 0;
                            secondTimer++;
                            Game1.playSoundCue("commando_shootRocket", Position);

                            if (secondTimer == 1)
                                Game1.allProjectiles.Add(new Bullet_E_CrusherHomingRocket(new Vector2((int)Position.X, (int)Position.Y) - new Vector2(96, 72), Vector2.Zero));
                            else if (secondTimer == 2)
                                Game1.allProjectiles.Add(new Bullet_E_CrusherHomingRocket(new Vector2((int)Position.X, (int)Position.Y) - new Vector2(66, 72), Vector2.Zero));
                            else if (secondTimer == 3)
                                Game1.allProjectiles.Add(new Bullet_E_CrusherHomingRocket(new Vector2((int)Position.X, (int)Position.Y) - new Vector2(96, 42), Vector2.Zero));
                            else if (secondTimer == 4)
                                Game1.allProjectiles.Add(new Bullet_E_CrusherHomingRocket(new Vector2((int)Position.X, (int)Position.Y) - new Vector2(66, 42), Vector2.Zero));
                            if (secondTimer == 5)
                                Game1.allProjectiles.Add(new Bullet_E_CrusherHomingRocket(new Vector2((int)Position.X, (int)Position.Y) - new Vector2(-96, 72), Vector2.Zero));
                            else if (secondTimer == 6)
                                Game1.allProjectiles.Add(new Bullet_E_CrusherHomingRocket(new Vector2((int)Position.X, (int)Position.Y) - new Vector2(-128, 72), Vector2.Zero));
                            else if (secondTimer == 7)
                                Game1.allProjectiles.Add(new Bullet_E_CrusherHomingRocket(new Vector2((int)Position.X, (int)Position.Y) - new Vector2(-96, 42), Vector2.Zero));
                            else if (secondTimer == 8)
                                Game1.allProjectiles.Add(new Bullet_E_CrusherHomingRocket(new Vector2((int)Position.X, (int)Position.Y) - new Vector2(-128, 42), Vector2.Zero));

                            if (secondTimer > 8)
                                donePattern = true;
                        }
                    }

                    // One particle per pattern update from a random spot up to 56 pixels either
                    // side and 104 below the body, drifting left and down and carrying the body's
                    // vertical speed.
                    Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(-56, 56), 104), new Vector2(-2, 2.5f + (float)Game1.RandomNumber.NextDouble() * 2) + new Vector2(0, Velocity.Y),
                        1, 1, Game1.RandomNumber.Next(150, 240), Color.White, 1, "square", Zdepth - Game1.RandomNumber.Next(500) / 100f, Game1.RandomNumber.Next(4, 10)));
                    if (cameraShake > 0)
                    {
                        if (cameraShake > 0.5f)
                            Game1.Camera.Shake(5, 0.95f);
                        cameraShake -= 0.1f;
                    }
                    // Vertical bounds: past Y 500 or above 128 the body is clamped and Velocity.Y
                    // is set to 4 pointing back inside, so patterns that add Velocity / 2 bob at 2
                    // pixels per update. Reaching either bound turns laserPrep into laser and
                    // resumes the shared laser loop sound. During laser it sets secondTimer to 40
                    // to force the loop to end and pauses that sound.
                    if (Position.Y > 500)
                    {
                        Position.Y = 500;
                        Velocity.Y = -4;
                        if (currentAnimation == Animations.laserPrep)
                        {
                            currentAnimation = Animations.laser;
                            Frame = 0;
                            secondTimer = 0;
                            Game1.Globals.laurenLaserLoop.Resume();
                        }
                        else if (currentAnimation == Animations.laser)
                        {
                            secondTimer = 40;
                            Game1.Globals.laurenLaserLoop.Pause();
                        }
                    }
                    if (Position.Y < 128)
                    {
                        Position.Y = 128;
                        Velocity.Y = 4;
                        if (currentAnimation == Animations.laserPrep)
                        {
                            currentAnimation = Animations.laser;
                            Frame = 0;
                            secondTimer = 0;
                            Game1.Globals.laurenLaserLoop.Resume();
                        }
                        else if (currentAnimation == Animations.laser)
                        {
                            secondTimer = 40;
                            Game1.Globals.laurenLaserLoop.Pause();
                        }
                    }
                }
                // base.Update runs after both the entry descent and the pattern cycle.
                base.Update(gameTime);
            }
        }

        /// <summary>
        /// Starts the death sequence rather than removing the boss: records the achievement and
        /// objective, pauses the music and sets explodingTimer to 1 so Update switches to the
        /// explosion branch. The current position is stored as the shake centre.
        /// </summary>
        public override void Die()
        {
            Game1.Achievementer.CheckAchievment(40);
            Game1.CurrentMusic.Pause();
            Game1.Analytiker.LogSomething("beat CRUSHER BOSS");
            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.engine_Crusher_IsDead;
            explodingTimer = 1;
            shakePos = Position;
            for (int q = 0; q < Game1.allProjectiles.Count; q++)
                Game1.allProjectiles[q].KillProjectile( -1, -1);
            // Every other enemy is told to Die; the type test keeps the loop from calling Die on a
            // Boss_Crusher, including this one.
            for (int q = 0; q < Game1.CurrentLevel.Enemies.Count; q++)
                if (!(Game1.CurrentLevel.Enemies[q] is Boss_Crusher))
                    Game1.CurrentLevel.Enemies[q].Die();
        }
        /// <summary>
        /// Final removal at the end of the explosion: swaps the music for bgMusic_800, hides the
        /// boss health bar, clears Alive and throws a nova blast plus debris.
        /// </summary>
        public void NewDie()
        {
            Game1.playSoundCue("blank099", Position);
            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
            Game1.CurrentMusic.Dispose();
            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_800");
            Game1.CurrentMusic.Play();
            Game1.gui.showBossHealthBar = false;
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);
            // Six large pieces, each with a different last constructor argument, launched upward
            // at 10 to 20 pixels per update with causeSmoke set to 40.
            Giblet giblet = new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64), Game1.RandomNumber.Next(-64, 64)),
                        new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18),
                        Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 500);
            giblet.causeSmoke = 40;
            // A horizontal speed under 6 in magnitude (squared under 36) is pushed 6 further out
            // in its own direction, so -3.5 becomes -9.5 and 0 becomes 6. Every large piece
            // therefore leaves with at least 6 horizontal speed.
            if (giblet.velocity.X * giblet.velocity.X < 36)
            {
                if (giblet.velocity.X < 0)
                    giblet.velocity.X -= 6;
                else
                    giblet.velocity.X += 6;
            }
            Game1.giblets.Add(giblet);
            giblet = new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64), Game1.RandomNumber.Next(-64, 64)),
                        new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18),
                        Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 501);
            giblet.causeSmoke = 40;
            if (giblet.velocity.X * giblet.velocity.X < 36)
            {
                if (giblet.velocity.X < 0)
                    giblet.velocity.X -= 6;
                else
                    giblet.velocity.X += 6;
            }
            Game1.giblets.Add(giblet);
            giblet = new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64), Game1.RandomNumber.Next(-64, 64)),
                        new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18),
                        Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 502);
            giblet.causeSmoke = 40;
            if (giblet.velocity.X * giblet.velocity.X < 36)
            {
                if (giblet.velocity.X < 0)
                    giblet.velocity.X -= 6;
                else
                    giblet.velocity.X += 6;
            }
            Game1.giblets.Add(giblet);
            giblet = new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64), Game1.RandomNumber.Next(-64, 64)),
                        new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18),
                        Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 503);
            giblet.causeSmoke = 40;
            if (giblet.velocity.X * giblet.velocity.X < 36)
            {
                if (giblet.velocity.X < 0)
                    giblet.velocity.X -= 6;
                else
                    giblet.velocity.X += 6;
            }
            Game1.giblets.Add(giblet);
            giblet = new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64), Game1.RandomNumber.Next(-64, 64)),
                        new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18),
                        Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 505);
            giblet.causeSmoke = 40;
            if (giblet.velocity.X * giblet.velocity.X < 36)
            {
                if (giblet.velocity.X < 0)
                    giblet.velocity.X -= 6;
                else
                    giblet.velocity.X += 6;
            }
            Game1.giblets.Add(giblet);
            giblet = new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64), Game1.RandomNumber.Next(-64, 64)),
                        new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18),
                        Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 509);
            giblet.causeSmoke = 40;
            if (giblet.velocity.X * giblet.velocity.X < 36)
            {
                if (giblet.velocity.X < 0)
                    giblet.velocity.X -= 6;
                else
                    giblet.velocity.X += 6;
            }
            Game1.giblets.Add(giblet);
            // Twenty smaller pieces follow with gentler upward speeds of about 3 to 4, each with
            // last argument 500 plus the loop index.
            for (int q = 0; q < 20; q++)
            {
                giblet = new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-64, 64), Game1.RandomNumber.Next(-64, 64)),
                            new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18),
                            Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 500 + q);
                Game1.giblets.Add(giblet);
            }

            
        }

        /// <summary>
        /// Draws the boss from separate parts at scale 4 around the integer body position, shifted
        /// left by the recoil offset. Each part's layer depth is a small offset from Zdepth.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // The base flame sits 112-115 pixels lower and its scale varies from 3.5 to 4.4 on
            // every draw, so it flickers.
            spriteBatch.Draw(flame, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) + new Vector2(0, Game1.RandomNumber.Next(112, 116)), new Rectangle(0, 0, 55, 39), Color.White, 
                0, new Vector2(27, 20), Game1.RandomNumber.Next(35, 45) / 10f, SpriteEffects.None, Zdepth - 0.011f);

            // While DamageTimer is positive, the body and head switch to hurt source areas: body
            // row 28 instead of 0, and head rows offset by 152, which is four 38-pixel rows down.
            if (DamageTimer > 0)//body
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X - positionXoffset, (int)Position.Y), new Rectangle(0, 28, 54, 28), Color.White, 
                    0, new Vector2(27, 6), 4, SpriteEffects.None, Zdepth);
            else
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X - positionXoffset, (int)Position.Y), new Rectangle(0, 0, 54, 28), Color.White, 
                    0, new Vector2(27, 6), 4, SpriteEffects.None, Zdepth);

            // Chest cannon frame and row index a 37x14 grid. The flashes below match firing frames
            // 2, 6 and 10 in Update, each drawn 10 pixels right of where that shot spawns.
            spriteBatch.Draw(bodyCanon, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) + new Vector2(48, 36), new Rectangle(bodyCanonFrame * 37, bodyCanonRow * 14, 37, 14),
                Color.White, 0, new Vector2(19, 7), 4, SpriteEffects.None, Zdepth + 0.001f);

            if (bodyCanonRow == 0)
            {
                if (bodyCanonFrame == 2)
                    spriteBatch.Draw(bodyCanonMuzzleFlash, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) + new Vector2(140, 36), null,
                    Color.White, 0, new Vector2(15, 5), 4, SpriteEffects.None, Zdepth + 0.022f);
                else if (bodyCanonFrame == 6)
                    spriteBatch.Draw(bodyCanonMuzzleFlash, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) + new Vector2(108, 36), null,
                    Color.White, 0, new Vector2(15, 5), 4, SpriteEffects.None, Zdepth + 0.022f);
                else if (bodyCanonFrame == 10)
                    spriteBatch.Draw(bodyCanonMuzzleFlash, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) + new Vector2(76, 36), null,
                    Color.White, 0, new Vector2(15, 5), 4, SpriteEffects.None, Zdepth + 0.022f);
            }

            // The shoulders sit 104 pixels either side of the body and the turrets 104 left and
            // 100 right, 76 higher.
            spriteBatch.Draw(shoulder, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) - new Vector2(104, 0), new Rectangle(0, 0, 17, 23),
                Color.White, 0, new Vector2(9, 12), 4, SpriteEffects.None, Zdepth + 0.01f);
            spriteBatch.Draw(shoulder, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) - new Vector2(-104, 0), new Rectangle(0, 0, 17, 23),
                Color.White, 0, new Vector2(9, 12), 4, SpriteEffects.None, Zdepth - 0.02f);

            spriteBatch.Draw(turret, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) - new Vector2(104, 76), new Rectangle(0, 0, 24, 26),
                Color.White, 0, new Vector2(12, 13), 4, SpriteEffects.None, Zdepth + 0.019f);
            spriteBatch.Draw(turret, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) - new Vector2(-100, 76), new Rectangle(0, 0, 24, 26),
                Color.White, 0, new Vector2(12, 13), 4, SpriteEffects.None, Zdepth - 0.019f);

            // Hand cannons use 40-pixel frames; each muzzle flash is drawn only on frame 2, the
            // frame on which Update fires the fan.
            spriteBatch.Draw(handCanon, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) - new Vector2(48, -48), new Rectangle(fHandCanonFrame * 40, 0, 40, 18),
                Color.White, 0, new Vector2(20, 9), 4, SpriteEffects.None, Zdepth + 0.020f);
            if (fHandCanonFrame == 2)
                spriteBatch.Draw(handCanonMuzzleFlash, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) - new Vector2(-88, -48), null,
                    Color.White, 0, new Vector2(31, 45), 4, SpriteEffects.None, Zdepth + 0.022f);
            spriteBatch.Draw(handCanon, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) - new Vector2(-160, -48), new Rectangle(bHandCanonFrame * 40, 0, 40, 18),
                Color.White, 0, new Vector2(20, 9), 4, SpriteEffects.None, Zdepth - 0.010f);
            if (bHandCanonFrame == 2)
                spriteBatch.Draw(handCanonMuzzleFlash, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) - new Vector2(-296, -48), null,
                    Color.White, 0, new Vector2(31, 45), 4, SpriteEffects.None, Zdepth + 0.022f);


            // The turret flash shows for the first 200 ms after each launch, placed by secondTimer
            // on the turret that just fired. It uses the body X without the recoil offset.
            if (currentAnimation == Animations.shootTurretMissiles && Timer < 200)
            {
                if (secondTimer == 1)
                    spriteBatch.Draw(turretMuzzleFlash, new Vector2((int)Position.X, (int)Position.Y - 16) - new Vector2(60, 64), new Rectangle(0, 0, 33, 13), Color.White,
                        0, new Vector2(17, 7), 4, SpriteEffects.None, Zdepth + 0.022f);
                else if (secondTimer == 2)
                    spriteBatch.Draw(turretMuzzleFlash, new Vector2((int)Position.X, (int)Position.Y - 16) - new Vector2(32, 64), new Rectangle(0, 0, 33, 13), Color.White,
                        0, new Vector2(17, 7), 4, SpriteEffects.None, Zdepth + 0.022f);
                else if (secondTimer == 3)
                    spriteBatch.Draw(turretMuzzleFlash, new Vector2((int)Position.X, (int)Position.Y - 16) - new Vector2(60, 36), new Rectangle(0, 0, 33, 13), Color.White,
                        0, new Vector2(17, 7), 4, SpriteEffects.None, Zdepth + 0.022f);
                else if (secondTimer == 4)
                    spriteBatch.Draw(turretMuzzleFlash, new Vector2((int)Position.X, (int)Position.Y - 16) - new Vector2(32, 36), new Rectangle(0, 0, 33, 13), Color.White,
                        0, new Vector2(17, 7), 4, SpriteEffects.None, Zdepth + 0.022f);

                if (secondTimer == 5)
                    spriteBatch.Draw(turretMuzzleFlash, new Vector2((int)Position.X, (int)Position.Y - 16) + new Vector2(144, -64), new Rectangle(0, 0, 33, 13), Color.White,
                        0, new Vector2(17, 7), 4, SpriteEffects.None, Zdepth + 0.022f);
                else if (secondTimer == 6)
                    spriteBatch.Draw(turretMuzzleFlash, new Vector2((int)Position.X, (int)Position.Y - 16) + new Vector2(172, -64), new Rectangle(0, 0, 33, 13), Color.White,
                        0, new Vector2(17, 7), 4, SpriteEffects.None, Zdepth + 0.022f);
                else if (secondTimer == 7)
                    spriteBatch.Draw(turretMuzzleFlash, new Vector2((int)Position.X, (int)Position.Y - 16) + new Vector2(144, -36), new Rectangle(0, 0, 33, 13), Color.White,
                        0, new Vector2(17, 7), 4, SpriteEffects.None, Zdepth + 0.022f);
                else if (secondTimer == 8)
                    spriteBatch.Draw(turretMuzzleFlash, new Vector2((int)Position.X, (int)Position.Y - 16) + new Vector2(172, -36), new Rectangle(0, 0, 33, 13), Color.White,
                        0, new Vector2(17, 7), 4, SpriteEffects.None, Zdepth + 0.022f);
            }

            // The head row comes from the head animation, and origin (20,38) anchors the head's
            // bottom centre at 8 pixels above the body's Y.
            if (DamageTimer > 0)
                spriteBatch.Draw(head, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) - new Vector2(0, -8), new Rectangle(headFrame * 39, 152 + headRow * 38, 39, 38),
                    Color.White, 0, new Vector2(20, 38), 4, SpriteEffects.None, Zdepth - 0.011f);
            else
                spriteBatch.Draw(head, new Vector2((int)Position.X - positionXoffset, (int)Position.Y - 16) - new Vector2(0, -8), new Rectangle(headFrame * 39, headRow * 38, 39, 38),
                    Color.White, 0, new Vector2(20, 38), 4, SpriteEffects.None, Zdepth - 0.011f);

            // The beam is drawn only in the laser pattern, starting 132 pixels right of the body.
            // Frame picks its source row, a random vertical scale of 3.7-4.3 makes it flicker, and
            // its depth is 20.411 above Zdepth.
            if (currentAnimation == Animations.laser)
            {
                if (Frame > -1)
                    spriteBatch.Draw(laser, new Vector2((int)Position.X, (int)Position.Y - 16) + new Vector2(132, 48), new Rectangle(0, Frame * 80, 295, 80), Color.White,
                        0, new Vector2(0, 40), new Vector2(4, Game1.RandomNumber.Next(37, 44) / 10f), SpriteEffects.None, Zdepth + 20.411f);
            }
        }
    }
}
