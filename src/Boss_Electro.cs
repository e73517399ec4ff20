/*
 * Runs a hovering boss enemy that works through a fixed list of attacks and then plays a timed
 * death sequence. Update is a three-way state machine. The first branch is the explosion sequence,
 * counted in updates once Die sets explodingTimer. The second, while onPattern is -1, only floats
 * idle. The third is the fight: it advances onPattern through patterns whenever donePattern is
 * set, steers toward desiredPosition, runs the attack logic for the current animation and resolves
 * tile collisions. Draw picks sprite-sheet rows from currentAnimation and Frame, so the two must
 * stay in step. NewDie finishes what Die starts.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    /// <summary>
    /// Boss with 600 health. It talks to the rest of the game through the shared state on Game1:
    /// the player, level objects, projectiles, particles, sound cues and the camera.
    /// </summary>
    public class Boss_Electro : Enemy
    {
        /// <summary>
        /// Counter whose unit depends on the state. In shoot2Loop and chargeUp it counts completed
        /// loops. In attackLeft and attackRight it counts elapsed milliseconds, and it holds the
        /// sweep still for its first 500 ms. Pattern dispatch resets it to 0.
        /// </summary>
        int secondTimer = 0;

        /// <summary>
        /// Most values also serve as sprite-sheet rows in Draw (row y = value * 82), and the
        /// numbers stored in patterns are cast to this type, so reordering the members changes both
        /// the art and the attack list.
        /// </summary>
        public enum Animations
        {
            idle,
            shoot1,
            shoot2Loop,
            shoot3,
            attackLeft,
            attackRight,
            chargeUp
        }

        /// <summary>
        /// currentAnimation is what plays now and what Draw shows. desiredAnimation is the queued
        /// attack, and it only becomes current when the boss reaches desiredPosition.
        /// </summary>
        public Animations currentAnimation = Animations.idle;
        public Animations desiredAnimation = Animations.idle;

        float waitTimer = (Game1.RandomNumber.Next(250, 750));
        Texture2D baseSprite, lightningColumnSprite, thrusterSprite;
        public bool onGround;
        float animTimer = 0;

        /// <summary>
        /// The constructor replaces this value with the spawn point, so the boss starts at rest.
        /// </summary>
        public Vector2 desiredPosition = new Vector2(1340, 350);
        /// <summary>
        /// Shooting and attack frames set this to 3, and each fight update lowers it by 0.1. The
        /// camera shakes while it is above 0.5, so one setting gives about 25 updates of shaking.
        /// </summary>
        public float cameraShake = 0;

        /// <summary>
        /// Counts down once per Update, not per millisecond. chargeUp sets it to 520 (one burst of
        /// two columns at 505, pattern ends at 500) or to 301 (one column at each multiple of 50
        /// from 300 down to 50, pattern ends below 49).
        /// </summary>
        public int columnTimer = 0;

        /// <summary>
        /// True while the boss sweeps across the room in an attack animation. Arriving at the end
        /// of the sweep clears it and ends the pattern.
        /// </summary>
        public bool lightningAttack = false;
        public float lightningTimer = 0;
        /// <summary>
        /// Runs 0..22, stepping every 50 ms. Draw uses only the even values and halves them, which
        /// gives sprite columns 0..11.
        /// </summary>
        public int lightningFrame = 0;

        public float thrusterTimer =0;
        /// <summary>
        /// Runs 0..7, stepping every 20 ms. Each step also emits one exhaust particle.
        /// </summary>
        public int thrusterFrame = 0;

        /// <summary>
        /// Set when a timer runs out or an attack animation finishes. The fight branch reads it at
        /// the top of the next update, clears it and dispatches the next entry of patterns.
        /// </summary>
        public bool donePattern = false;

        /// <summary>
        /// 0 while the boss is alive. Die sets it to 1, and after that Update adds 1 per call:
        /// blasts at 30, 60, 90, 110 and 130, then NewDie once it passes 150.
        /// </summary>
        int explodingTimer = 0;
        /// <summary>
        /// Position frozen at death. The death jitter is applied relative to this point, so the
        /// shaking never accumulates into drift.
        /// </summary>
        Vector2 shakePos = Vector2.Zero;

        /// <summary>
        /// Millisecond countdown. When it crosses zero it sets donePattern. The start value of 2000
        /// delays the first dispatch, and the hover pattern sets it to 1000. While it is positive,
        /// reaching desiredPosition picks a new wander point instead of starting the queued
        /// animation.
        /// </summary>
        public float idleTimer = 2000;
        /// <summary>
        /// Each entry is cast to Animations on dispatch: 1 is shoot1, 6 is chargeUp and 5 is
        /// attackRight. The dispatcher turns 5 into attackLeft or attackRight depending on which
        /// side the player is on. After the ninth entry, onPattern wraps back to 0.
        /// </summary>
        int[] patterns = new int[] { 1, 6, 1, 5, 1, 6, 1, 5, 5 };

        /// <summary>
        /// While this is -1, Update runs only the idle float and ProjectileCollision ignores every
        /// hit. Otherwise it indexes patterns, and the dispatcher increments it before each read.
        /// </summary>
        public int onPattern = -1;


        /// <summary>
        /// Loads the four textures used by Draw. Health 600 matches the cap enforced at the end of
        /// Update. DamageHeight is the vertical offset Draw adds to source rectangles while
        /// DamageTimer is positive.
        /// </summary>
        public Boss_Electro(Vector2 pos)
        {
            Name = "Boss_Electro";
             Position = pos;
            StartPosition = pos;
            Velocity = Vector2.Zero;
             Size = new Vector2(96, 120);
             // Adds 0.00 to 0.99 to the enemy layer depth.
             Zdepth = Constants.ENEMY+Game1.RandomNumber.Next(100)/100f;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Electro/electro-boss-68x82");
            baseSprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Electro/lightbase-34x28");
            lightningColumnSprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Electro/room-bolts-48x114-12");
            thrusterSprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Electro/thruster-18x13-7");

            Health = 600;

             DamageHeight = 574;
             desiredPosition = pos;
        }

        public override void onCollision()
        {
             // With Size 96x120, this strip is 16 px wide starting at X-8 and 64 px tall starting
             // at Y-4. It is a narrow band below the centre, and only touching it hurts the
             // player.
             Rectangle booster = new Rectangle((int)Position.X - (int)Size.X / 2 + 40, (int)Position.Y - (int)Size.Y / 2 + 56, (int)Size.X - 80, (int)Size.Y - 56);
             // Player hitbox: 40x56, offset 12 right and 8 down from the player's position.
             Rectangle player = new Rectangle((int)Game1.player.position.X + 12, (int)Game1.player.position.Y + 8, 40, 56);
            if (player.Intersects(booster))
            {
                Game1.player.DamagePlayer(2, Vector2.Zero, 0);
            }
        }

        /// <summary>
        /// Applies a player projectile to the boss. Hits are ignored after death and before the
        /// fight starts. During chargeUp and shoot2Loop the boss deflects the hit and heals.
        /// Otherwise it takes the projectile's Power, plus an extra 24 for boomerangs. Every path
        /// that gets past the two early returns removes the projectile.
        /// </summary>
        public override void ProjectileCollision(Projectile projectile)
        {
            // Stops hits from landing during the explosion sequence, where Health is already at or
            // below zero.
            if (Health<=0)
                return;

            // Before the fight starts, shots pass through without any effect and are not killed.
            if (onPattern < 0)
                return;
    
            //BOSS IS RESISTANT TO PROJECTILS ON CERTAIN STATES
            if (currentAnimation == Animations.chargeUp || currentAnimation== Animations.shoot2Loop)
            {
                // Deflection still sets DamageTimer, so the boss flashes its damaged sprite even
                // though it gains health.
                Game1.playSoundCue("bulletDeflect", Position);
                DamageTimer = 60;
                // Heals by half the shot's power. The Health > 600 check at the end of Update
                // trims any overshoot on the next update.
                Health += projectile.Power/2;
                projectile.MakeParticles(projectile.Position, 0);
                projectile.KillProjectile(0, 0);
                return;
            }


            Game1.playSoundCue("hero_takeDamage", Position);

            DamageTimer = 60;
            Health -= projectile.Power;

            // Boomerangs take their Power plus 24 and leave a small explosion instead of
            // particles.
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
        // Reached by both damage paths.
        projectile.KillProjectile(0, 0);
        }

        /// <summary>
        /// Per-frame logic, split by death state, fight state and current animation. Movement
        /// steers toward desiredPosition, and tile collision is resolved with the vertical move
        /// first and the horizontal move second. base.Update runs only in the fight branch and
        /// after all of this boss's movement.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Death sequence. It runs instead of all fight logic until NewDie.
            if (explodingTimer > 0)
            {



                explodingTimer++;

                // Next(-4, 4) gives -4..3 and Next(-4, 0) gives -4..-1, so each update the boss is
                // raised 1 to 4 px and shifted up to 4 px sideways around shakePos.
                Position = shakePos + new Vector2(Game1.RandomNumber.Next(-4, 4), Game1.RandomNumber.Next(-4, 0));

                // Next(10) > 6 is true for 7, 8 or 9, which is a 3 in 10 chance of a spark
                // particle each update.
                if (Game1.RandomNumber.Next(10) > 6)
                {
                    int alpha = Game1.RandomNumber.Next(100, 255);

                    Vector2 pos = Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, 0));

                    Game1.particles.Add(new Particle(pos, 
                        new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-8, -2)), 
                      16,16, 255, Color.White, Game1.RandomNumber.Next(3, 8), "emitor",
                        Zdepth + Game1.RandomNumber.Next(-200, 200) / 100f, 8));
                }


                // Five blasts, counted in updates since Die. Each one spawns a boss explosion at a
                // random point inside the body, plays two cues and shakes the camera.
                if (explodingTimer == 30 || explodingTimer == 60 || explodingTimer == 90 || explodingTimer == 110 || explodingTimer == 130)
                {

                    if (explodingTimer == 30)
                    {

                        // On the first blast, every projectile in the list is marked dead,
                        // including any fired after Die ran.
                        for (int i = 0; i < Game1.allProjectiles.Count; i++)
                        {
                            Game1.allProjectiles[i].Alive = false;
                        }
                    }

                    Game1.explosions.Add(new Explosion_Boss(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), Game1.RandomNumber.Next(2)));
                    Game1.playSoundCue("explosion_grenadeNova", Position);

                    Game1.playSoundCue("blank028", Position);
                   
                    // Keeps the damaged sprite rows showing after each blast. The countdown below
                    // is in milliseconds.
                    DamageTimer = 70;

                    Game1.Camera.Shake(10, 0.95f);
                }

                // Called on every update past 150.
                if (explodingTimer > 150)
                {
                    NewDie();
                }






                // DamageTimer is decremented here in milliseconds and clamped at 0.
                if (DamageTimer > 0)
                {
                    DamageTimer -= gameTime.ElapsedGameTime.Milliseconds;
                }

                if (DamageTimer < 0)
                {
                    DamageTimer = 0;
                }
            }
            else if (onPattern == -1)
            {
                // Pre-fight float: the idle animation and the thruster only, with no movement,
                // attacks or collision.
                currentAnimation = Animations.idle;

                animTimer += gameTime.ElapsedGameTime.Milliseconds;

                // Idle frames 0..5 at 83 ms each. The fight branch uses 70 ms.
                if (animTimer > 83)
                {
                    animTimer = 0;
                    Frame++;

                    if (Frame > 5)
                    {
                        Frame = 0;
                    }  
                }

                thrusterTimer += gameTime.ElapsedGameTime.Milliseconds;

                if (thrusterTimer > 20)
                {
                    thrusterTimer = 0;
                    thrusterFrame++;

                    if (thrusterFrame > 7)
                    {
                        thrusterFrame = 0;
                    }

                    // Exhaust particle: up to 20 px either side, 70 px below the centre, falling
                    // at 2.5 to 4.5 plus the boss's own vertical velocity.
                    Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(-20, 20), 70),
                        new Vector2(0, 2.5f + (float)Game1.RandomNumber.NextDouble() * 2f) +  new Vector2(0, Velocity.Y), 1, 1, 
               Game1.RandomNumber.Next(150, 240), Color.White, 1, "square",
                        Zdepth + Game1.RandomNumber.Next(100)/100f, Game1.RandomNumber.Next(4, 10)));
                }
            }
            else
            {
                // Damage and frame timing for the lightning sweep set up when an attack animation
                // reaches its first target.
                if (lightningAttack)
                {
                    lightningTimer += gameTime.ElapsedGameTime.Milliseconds;

                    if (lightningTimer > 50)
                    {
                        lightningTimer = 0;
                        lightningFrame++;

                        if (lightningFrame > 22)
                        {
                            lightningFrame = 0;
                        }
                    }

                    // The bolt only hurts on attack frames 5..8, and only when the player's Y + 32
                    // is greater than the boss's Y.
                    if (Frame > 4 && Frame < 9 && Game1.player.position.Y + 32 > Position.Y)
                    {
                        if (currentAnimation == Animations.attackLeft)
                        {

                            if (Frame == 5)
                            {
                                // Plays while Frame is 5, the first hitting frame.
                                Game1.playSoundCue("blank033", Game1.Camera.Center);

                            }

                            // Left bolt zone: the player's X must be strictly between X-144 and
                            // X-48. For a boss at X 1200, that is 1056 < playerX < 1152.
                            if (Game1.player.position.X + 0 > Position.X - 144 && Game1.player.position.X + 0 < Position.X - 48)
                            {
                                Game1.player.DamagePlayer(2, Vector2.Zero, 1);
                            }
                        }
                        else
                        {

                            if (Frame == 5)
                            {
                                Game1.playSoundCue("blank033", Game1.Camera.Center);
                            }

                            // Mirror of the left zone, strictly between X+48 and X+144.
                            if (Game1.player.position.X + 0 > Position.X + 48 && Game1.player.position.X + 0 < Position.X + 144)
                            {
                                Game1.player.DamagePlayer(2, Vector2.Zero, 1);
                            }
                        }
                    }
                }


                // Thruster animation and exhaust, the same as in the pre-fight branch.
                thrusterTimer += gameTime.ElapsedGameTime.Milliseconds;

                if (thrusterTimer > 20)
                {
                    thrusterTimer = 0;
                    thrusterFrame++;

                    if (thrusterFrame > 7)
                    {
                        thrusterFrame = 0;
                    }

                    Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(-20, 20), 70),
                        new Vector2(0, 2.5f + (float)Game1.RandomNumber.NextDouble() * 2f) + new Vector2(0, Velocity.Y), 1, 1,
               Game1.RandomNumber.Next(150, 240), Color.White, 1, "square",
                        Zdepth + Game1.RandomNumber.Next(100) / 100f, Game1.RandomNumber.Next(4, 10)));
                }
                //Choose an attack
                if (donePattern)
                {
                    // Dispatches the next pattern. Only the hover case starts its animation at
                    // once. The other cases set a target and leave currentAnimation idle until the
                    // boss arrives.
                    donePattern = false;
                    onPattern++;

                    // Wraps after the last index, so the list loops for the whole fight.
                    if (onPattern > patterns.Length - 1)
                    {
                        onPattern = 0;
                    }

                    desiredAnimation = (Animations)patterns[onPattern];
                    // Restarts the frame and the loop counter so the next animation begins
                    // cleanly.
                    Frame = 0;
                    secondTimer = 0;

                    // Value 0, hover. It is not in patterns, but the dispatcher handles it: it
                    // wanders for 1000 ms until idleTimer sets donePattern.
                    if ((int)desiredAnimation == 0)//hover around
                    {
                        currentAnimation = desiredAnimation;
                        desiredPosition = Position;
                        idleTimer = 1000;

                        Game1.playSoundCue("blank035", Game1.Camera.Center);
                        desiredPosition = new Vector2(Game1.RandomNumber.Next(904, 1376), Game1.RandomNumber.Next(250, 400));
                    }
                    else if (desiredAnimation == Animations.chargeUp)//charge up lightning column
                    {
                        // Fixed charging spot. chargeUp only becomes current when the boss arrives
                        // and idleTimer and columnTimer are both at or below zero.
                        desiredPosition = new Vector2(1280, 344);
                        Game1.playSoundCue("blank035", Game1.Camera.Center);
                        currentAnimation = Animations.idle;
                    }
                    else if (desiredAnimation == Animations.attackRight || desiredAnimation == Animations.attackLeft)
                    {
                        // If the player's X + 32 is greater than the boss's X, the player is to
                        // the right. The boss then flies to the left end (924) as attackLeft and
                        // later sweeps right. Otherwise it goes to the right end (1626) as
                        // attackRight and later sweeps left.
                        if (Game1.player.position.X + 32 > Position.X)
                        {
                            desiredAnimation = Animations.attackLeft;
                            Game1.playSoundCue("blank035", Game1.Camera.Center);
                            desiredPosition = new Vector2(924, 280);
                            currentAnimation = Animations.idle;
                        }
                        else
                        {
                            desiredAnimation = Animations.attackRight;
                            Game1.playSoundCue("blank035", Game1.Camera.Center);
                            desiredPosition = new Vector2(1626, 280);
                            currentAnimation = Animations.idle;
                        }
                    }
                    else if (desiredAnimation == Animations.shoot1)//orb shooting
                    {
                        currentAnimation = Animations.idle;
                        // The target Y of 300..334 is always at or below the 340 needed to fire.
                        // The first arrival therefore sends the boss to a lower point before
                        // shoot1 starts.
                        desiredPosition = new Vector2(Game1.RandomNumber.Next(904, 1376), Game1.RandomNumber.Next(300, 335));
                    }
                }

                if (idleTimer > 0)
                {


                    // Counts down in milliseconds.
                    idleTimer -= gameTime.ElapsedGameTime.Milliseconds;

                    if (idleTimer <= 0)
                    {
                        donePattern = true;
                    }
                }

                //CALCULATE LIGHNING
                if (columnTimer > 0)
                {
                    // One step per update, regardless of elapsed time.
                    columnTimer--;
                    // End of the 520 path, 20 updates after the timer was set.
                    if (columnTimer == 500)
                    {
                        columnTimer = 0;
                        donePattern = true;
                    }

                    // 520 path: fires two columns at once. The outer loop runs until x, the number
                    // still to fire, reaches 0.
                    if (columnTimer == 505)
                    {
                        //find non-lighting columns
                        int x = 2;
                        while (x > 0)
                        {
                            int numCol = 1;

                            int col = 0;

                            // Columns are 200 px bands. For example, a player at X 1200 is below
                            // 1304 but not below 1104, so the column is 2. X below 904 gives 0,
                            // and X from 1504 up gives 4.
                            if (Game1.player.position.X < 904)
                            {
                                col = 0;
                            }
                            else if (Game1.player.position.X < 1104)
                            {
                                col = 1;
                            }
                            else if (Game1.player.position.X < 1304)
                            {
                                col = 2;
                            }
                            else if (Game1.player.position.X < 1504)
                            {
                                col = 3;
                            }
                            else
                            {
                                col = 4;
                            }


                            while (numCol > 0)
                            {

                                // Finds the LightningColumn whose GLOBALid matches col. An idle
                                // column (Timer < 1) is fired by setting Timer to 2900 and Frame
                                // to 0. A busy one makes col a random 0..4, and the scan restarts.
                                for (int j = 0; j < Game1.CurrentLevel.LevelObjects.Count; j++)
                                {
                                    if (Game1.CurrentLevel.LevelObjects[j].GetType().Name == "LightningColumn")
                                    {
                                        if ((Game1.CurrentLevel.LevelObjects[j] as LightningColumn).GLOBALid == col)
                                        {
                                            if ((Game1.CurrentLevel.LevelObjects[j] as LightningColumn).Timer < 1)
                                            {
                                                (Game1.CurrentLevel.LevelObjects[j] as LightningColumn).Timer = 2900;
                                                (Game1.CurrentLevel.LevelObjects[j] as LightningColumn).Frame = 0;
                                                numCol--;
                                                // Counts this column toward the two. On the second
                                                // pass the player's column is recomputed, and it is
                                                // usually the one just fired, so the second column
                                                // lands on a random idle one.
                                                x--;
                                                break;
                                            }
                                            else
                                            {
                                                col = Game1.RandomNumber.Next(0, 5);
                                                break;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }

                    //while charging keep activating the columns
                    if (columnTimer < 302 && columnTimer % 50 == 0)
                    {
                        //find non-lighting columns
                        int numCol = 1;

                        // Reached on the 301 path at 300, 250, 200, 150, 100 and 50, firing one
                        // column each time. It starts from the player's band and falls back to
                        // random idle columns the same way as the burst. The 520 path never gets
                        // below 302 because it is zeroed at 500.
                        int col = 0;

                        if (Game1.player.position.X < 904)
                        {
                            col = 0;
                        }
                        else if (Game1.player.position.X < 1104)
                        {
                            col = 1;
                        }
                        else if (Game1.player.position.X < 1304)
                        {
                            col = 2;
                        }
                        else if (Game1.player.position.X < 1504)
                        {
                            col = 3;
                        }
                        else
                        {
                            col = 4;
                        }


                        while (numCol > 0)
                        {

                            for (int j = 0; j < Game1.CurrentLevel.LevelObjects.Count; j++)
                            {
                                if (Game1.CurrentLevel.LevelObjects[j].GetType().Name == "LightningColumn")
                                {
                                    if ((Game1.CurrentLevel.LevelObjects[j] as LightningColumn).GLOBALid == col)
                                    {
                                        if ((Game1.CurrentLevel.LevelObjects[j] as LightningColumn).Timer < 1)
                                        {
                                            (Game1.CurrentLevel.LevelObjects[j] as LightningColumn).Timer = 2900;
                                            (Game1.CurrentLevel.LevelObjects[j] as LightningColumn).Frame = 0;
                                            numCol--;

                                            break;
                                        }
                                        else
                                        {
                                            col = Game1.RandomNumber.Next(0, 5);
                                            break;
                                        }
                                    }
                                }
                            }

                        }

                    }

                    // On the 301 path this is true at 48, two updates after the last column fires
                    // at 50, and it ends the pattern.
                    if(columnTimer<49)
                    {
                        columnTimer = 0;
                        donePattern = true;
                    }
                }


                //mOVE TOWARDS DESIRED POSITION
                if (Position != desiredPosition)
                {

                    // While travelling, every animation except the sweeps is forced to idle.
                    // Shooting and charging therefore only play while the boss stands still.
                    if (currentAnimation != Animations.attackRight && currentAnimation != Animations.attackLeft)
                    {
                        currentAnimation = Animations.idle;
                    }

                    // Proportional steering: 8% of the remaining distance per update. A gap of 50
                    // px gives 4, while a gap of 200 px gives 16, which the clamp below cuts to 8.
                    Velocity.X = (desiredPosition.X - Position.X) * 0.08f;

                    if (currentAnimation != Animations.attackRight && currentAnimation != Animations.attackLeft)
                    {
                        //harder on low health
                        if (Health < 120)
                        {
                            // Below 120 health the horizontal clamp rises from 8 to 10.
                            if (Velocity.X > 10)
                            {
                                Velocity.X = 10;
                            }

                            if (Velocity.X < -10)
                            {
                                Velocity.X = -10;
                            }
                        }
                        else
                        {
                            if (Velocity.X > 8)
                            {
                                Velocity.X = 8;
                            }

                            if (Velocity.X < -8)
                            {
                                Velocity.X = -8;
                            }
                        }
                    }
                    else
                    {
                     // The sweep stays still for its first 500 ms of secondTimer. After that its
                     // speed is clamped to 5, or 8 below 120 health.
                     if(secondTimer<500)
                            Velocity.X =0;

                        //harder on low health
                        if (Health < 120)
                        {
                            if (Velocity.X > 8)
                            {
                                Velocity.X = 8;
                            }

                            if (Velocity.X < -8)
                            {
                                Velocity.X = -8;
                            }
                        }
                        else
                        {
                            if (Velocity.X > 5)
                            {
                                Velocity.X = 5;
                            }

                            if (Velocity.X < -5)
                            {
                                Velocity.X = -5;
                            }
                        }
                    
                    }

                    // Vertical steering uses the same 8% but is always clamped to ±6.
                    Velocity.Y = (desiredPosition.Y - Position.Y) * 0.08f;

                    if (Velocity.Y > 6)
                    {
                        Velocity.Y = 6;
                    }

                    if (Velocity.Y < -6)
                    {
                        Velocity.Y = -6;
                    }

                    // Proportional steering only approaches the target asymptotically. Snapping
                    // within 1 px is what lets Position ever equal desiredPosition, and the
                    // arrival logic below depends on that.
                    if (Position.X > desiredPosition.X - 1 && Position.X < desiredPosition.X + 1)
                    {
                        Position.X = desiredPosition.X;
                    }

                    if (Position.Y > desiredPosition.Y - 1 && Position.Y < desiredPosition.Y + 1)
                    {
                        Position.Y = desiredPosition.Y;
                    }

                    // Arrival.
                    if (Position == desiredPosition)
                    {
         
                        if (idleTimer>0 || columnTimer>0)
                        {
                            // While idleTimer or columnTimer is still running, arriving just picks
                            // another wander point, so the queued animation waits.
                            desiredPosition = new Vector2(Game1.RandomNumber.Next(904, 1376), Game1.RandomNumber.Next(200, 400));
              
                        }
                        else
                        {
                            // Otherwise the queued animation becomes current.
                            currentAnimation = desiredAnimation;
                            Frame = 0;

                            // Hover keeps wandering to random points.
                            if ((int)currentAnimation == 0)
                            {
                                Game1.playSoundCue("blank035", Game1.Camera.Center);
                                desiredPosition = new Vector2(Game1.RandomNumber.Next(904, 1376), Game1.RandomNumber.Next(200, 400));
                            }

                            if (currentAnimation == Animations.shoot1)
                            {
                                // Shooting only starts below Y 340. From higher up, the boss stays
                                // idle and drops to Y 345..379 first, then shoots on the next
                                // arrival.
                                if (Position.Y > 340)
                                {
                                    currentAnimation = desiredAnimation;
                                    desiredPosition = Position;
                                }
                                else
                                {
                                    currentAnimation = Animations.idle;
                                    desiredPosition = new Vector2(Game1.RandomNumber.Next(904, 1376), Game1.RandomNumber.Next(345, 380));

                                }
                            }

                            //lightning attack set up after
                            if (lightningAttack)
                            {
                                // Second arrival of a sweep: this ends the pattern.
                                lightningAttack = false;

                                //finish pattern
                                donePattern = true;


                            }
                            else if (currentAnimation == Animations.attackRight)
                            {
                                Game1.playSoundCue("blank035", Game1.Camera.Center);

                                // The first arrival of attackRight, at the right end, starts a
                                // sweep toward X 944. lightningAttack makes the next arrival end
                                // the pattern.
                                desiredPosition = new Vector2(944, Game1.RandomNumber.Next(250, 320));
                                lightningAttack = true;

                             
                            }
                            else if (currentAnimation == Animations.attackLeft)
                            {
                                Game1.playSoundCue("blank035", Game1.Camera.Center);

                                // The first arrival of attackLeft, at the left end, starts a sweep
                                // toward X 1616.
                                desiredPosition = new Vector2(1616, Game1.RandomNumber.Next(250, 320));
                                lightningAttack = true;
                            }
                

                        }
                    }
                }


                // All branches below share animTimer and clear it when a frame advances.
                animTimer += gameTime.ElapsedGameTime.Milliseconds;

                //BASIC FLOATING
                if ((int)currentAnimation == 0)
                {
                    // Fight idle frames 0..5 at 70 ms each.
                    if (animTimer > 70)
                    {
                        animTimer = 0;
                        Frame++;

                        if (Frame > 5)
                        {
                            Frame = 0;
                        }
                    }
                }
                else if (currentAnimation == Animations.shoot1)
                {

                    // Frames 0..11 at 40 ms. The cue plays as frame 0 advances.
                    if (animTimer > 40)
                    {
                        if (Frame == 0)
                        {
                            Game1.playSoundCue("blank032", Game1.Camera.Center);
                        }

                        animTimer = 0;
                        Frame++;

                        // After frame 11 the animation moves straight into the firing loop.
                        if (Frame > 11)
                        {
                            Game1.playSoundCue("blank031", Game1.Camera.Center);
                            Frame = 0;
                            currentAnimation = Animations.shoot2Loop;
                        }
                    }
                }
                else if (currentAnimation == Animations.shoot2Loop)
                {
                    if (animTimer > 40)
                    {
                        // Each firing-loop frame renews the camera shake.
                        cameraShake = 3;

                        animTimer = 0;
                        Frame++;

                        // One loop is 13 frames. After 3 loops (secondTimer > 2) the boss moves to
                        // shoot3, or after 4 loops below 120 health.
                        if (Frame > 12)
                        {
                            Frame = 0;
                            //finish shooting
                         
                            secondTimer++;
                            if (Health < 120)
                            {
                                if (secondTimer > 3)
                                {
                                    currentAnimation = Animations.shoot3;
                                    
                                }
                            }
                            else if (secondTimer > 2)
                            {
                                currentAnimation = Animations.shoot3;

                            }
                        }

                        // This check sits inside the frame step, so it fires once per loop, only
                        // in loops where secondTimer is 0 or 2. That gives two orbs whether the
                        // boss runs 3 or 4 loops. The orb spawns 172 px above the centre.
                        if(Frame == 10)
                        {
                            if (secondTimer == 0 || secondTimer == 2)
                            {
                                Game1.playSoundCue("blank034", Game1.Camera.Center);

                                // Passes false when the player is to the right of the boss and
                                // true otherwise.
                                if (Game1.player.position.X + 32 > Position.X)
                                {
                                     Bullet_E_SmallOrb bullet = new Bullet_E_SmallOrb(Position + new Vector2(0, -172), Vector2.Zero, false);
                       bullet.Zdepth = Zdepth + Game1.RandomNumber.Next(10, 100) / 100f;
                                    Game1.allProjectiles.Add(bullet);
                                }
                                else
                                {
                                     Bullet_E_SmallOrb bullet = new Bullet_E_SmallOrb(Position + new Vector2(0, -172), Vector2.Zero, true);
                       bullet.Zdepth = Zdepth + Game1.RandomNumber.Next(10, 100) / 100f;
                                    Game1.allProjectiles.Add(bullet);
                                }
                            }
                        }
                    }

                    // While the boss fires, Game1.white is topped up to 40..79 whenever it drops
                    // below 10.
                    if (Game1.white < 10)
                    {
                        Game1.white = Game1.RandomNumber.Next(40, 80);
                    }

                }
                else if (currentAnimation == Animations.shoot3)
                {
                    // Wind-down: frames 0..10 at 60 ms, then idle, and the pattern ends.
                    if (animTimer > 60)
                    {
                        animTimer = 0;
                        Frame++;

                        if (Frame > 10)
                        {
                            Frame = 0;
                            currentAnimation = Animations.idle;
                                    donePattern = true;
                        }
                    }
                }
                else if (currentAnimation == Animations.attackLeft)
                {
                    // Milliseconds since the sweep began. The movement code reads this to hold the
                    // boss still at first.
                    secondTimer += gameTime.ElapsedGameTime.Milliseconds;

                    int frameInterval = 30;

                    // The bolt frames step every 55 ms and the others every 30 ms, which lengthens
                    // the damaging window.
                    if (Frame > 3 && Frame < 10)
                    {
                        frameInterval = 55;
                        cameraShake = 3;
                    }


                    if (animTimer > frameInterval)
                    {
                        animTimer = 0;
                        Frame++;

                        // The two attack animations hand over to each other after each 11-frame
                        // cycle, so the bolt and its damage zone alternate sides during a sweep.
                        if (Frame > 10)
                        {
                            Frame = 0;
                            currentAnimation = Animations.attackRight;
                        }
                    
                    }
                }
                else if (currentAnimation == Animations.attackRight)
                {
                    secondTimer += gameTime.ElapsedGameTime.Milliseconds;

                    int frameInterval = 30;

                    if (Frame > 3 && Frame < 10)
                    {
                        frameInterval = 55;
                        cameraShake = 3;
                    }


                    if(animTimer > frameInterval)
                    {
                        animTimer = 0;
                        Frame++;

                        if (Frame > 10)
                        {
                            Frame = 0;
                            currentAnimation = Animations.attackLeft;
                        }
                    
                    }
                }
                else if (currentAnimation == Animations.chargeUp)
                {
                    // Frames 0..12 at 60 ms. The cue plays on frame 1.
                    if (animTimer > 60)
                    {
                        animTimer = 0;
                        Frame++;

                        if (Frame == 1)
                        {
                            Game1.playSoundCue("blank030", Game1.Camera.Center);
                        }

                        // In the first loop only, frame 6 chooses how the columns will fire.
                        if (Frame == 6 && secondTimer == 0)
                        {
                            // Next(5) > 2 means 3 or 4, so the 301 path (six single columns) has a
                            // 2 in 5 chance and the 520 path (one burst of two) has a 3 in 5
                            // chance.
                            if (Game1.RandomNumber.Next(5) > 2)
                            {
                                columnTimer = 301;
                            }
                            else
                            {
                                columnTimer = 520;
                            }
                        }

                        if (Frame > 12)
                        {
                            Frame = 0;
                            secondTimer++;

                            // After 4 loops the boss goes back to idle and wanders. Any
                            // columnTimer still running keeps it wandering until that timer ends
                            // the pattern.
                            if (secondTimer > 3)
                            {
                                currentAnimation = Animations.idle;

                                Game1.playSoundCue("blank035", Game1.Camera.Center);
                                desiredPosition = new Vector2(Game1.RandomNumber.Next(904, 1376), Game1.RandomNumber.Next(250, 400));
                            }
                        }
                        else if (Game1.white < 10)
                        {
                            // On every frame step except the loop wrap, Game1.white is reset to
                            // 0..79 whenever it is below 10.
                            Game1.white = Game1.RandomNumber.Next(0, 80);
                        }
                    }
                }
                //COLLISION RESPONSE
                Position.Y += Velocity.Y;

                // Tile collision only checks a window around the boss: columns from 3 left to 2
                // right of its tile, and rows from 2 above to 2 below. The window is clamped to
                // the grid.
                int TotalRows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int TotalColumns = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                int startColumn = (int)(Position.X / Game1.TileSize) - 3;
                int endColumn = (int)(Position.X / Game1.TileSize) + 3;
                int startRow = (int)(Position.Y / Game1.TileSize) - 2;
                int endRow = (int)(Position.Y / Game1.TileSize) + 3;

                if (startColumn < 0) startColumn = 0;
                if (endColumn > TotalColumns) endColumn = TotalColumns;
                if (startRow < 0) startRow = 0;
                if (endRow > TotalRows) endRow = TotalRows;

                // Body box centred on Position, built after the vertical move.
                Rectangle currentRext = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);

                //VERTICAL
                for (int row = startRow; row < endRow; row++)
                {
                    for (int col = startColumn; col < endColumn; col++)
                    {
                        // Vertically, only tile value 1 blocks.
                        if (Game1.CurrentLevel.Grid_Collision[row, col] == 1)
                        {
                            Rectangle tileRect = new Rectangle(col * Game1.TileSize, row * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                            if (currentRext.Intersects(tileRect))
                            {
                                // If the centre is below the tile's top edge, the body is pushed
                                // under the tile. Otherwise it is placed on top, and vertical
                                // speed is cancelled.
                                if (Position.Y > row * Game1.TileSize)
                                {
                                    Position.Y = row * Game1.TileSize + Game1.TileSize + (Size.Y / 2);
                                }
                                else
                                {
                                    Position.Y = row * Game1.TileSize - (Size.Y / 2);
                                }

                                Velocity.Y = 0;
                            }

                        }
                    }
                }

                // The horizontal move happens after vertical resolution, with a fresh box, so each
                // axis is corrected on its own.
                Position.X += Velocity.X;

                currentRext = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);


                //HORIZONTAL
                for (int row = startRow; row < endRow; row++)
                {
                    for (int col = startColumn; col < endColumn; col++)
                    {
                        // Horizontally, tile values 1 and 5 both block.
                        if (Game1.CurrentLevel.Grid_Collision[row, col] == 1 || Game1.CurrentLevel.Grid_Collision[row, col] == 5)
                        {
                            Rectangle tileRect = new Rectangle(col * Game1.TileSize, row * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                            if (currentRext.Intersects(tileRect))
                            {
                                tileRect = new Rectangle((int)Game1.player.position.X + 12, (int)Game1.player.position.Y, 40, 64);

                            

                                // The body is pushed out on the side its centre is on, and
                                // horizontal speed is cancelled.
                                if (Position.X > col * Game1.TileSize)
                                {
                                    Position.X = col * Game1.TileSize + Game1.TileSize + (Size.X / 2);
                                }
                                else
                                {
                                    Position.X = col * Game1.TileSize - (Size.X / 2);
                                }

                                Velocity.X = 0;
                            }

                        }
                    }
                }


                //CAMERA SHAKE
                if (cameraShake > 0)
                {

                    // Shakes only while the value is above 0.5, then the value decays by 0.1.
                    if (cameraShake > 0.5f)
                    {
                        Game1.Camera.Shake(5, 0.95f);
                    }

                    cameraShake -= 0.1f;
                }

                //THUNDER DAZZLE!
               if(currentAnimation == Animations.attackLeft || currentAnimation == Animations.attackRight)
                {
                // During bolt frames 5..8, Game1.white is topped up to 40..79 whenever it is below
                // 10.
                if (Frame > 4 && Frame < 9 && Game1.white < 10)
                {
                    Game1.white = Game1.RandomNumber.Next(40, 80);
                }
                }


                base.Update(gameTime);
            }

          
         
            
            // Runs after every branch and trims the health gained from deflected shots.
            if(Health>600)//Max health
            {
                Health = 600;
            }
        }

        /// <summary>
        /// Starts the death sequence instead of removing the boss. Setting explodingTimer makes the
        /// next Update take the explosion branch, and the player is frozen until NewDie.
        /// </summary>
        public override void Die()
        {

            Game1.Achievementer.CheckAchievment(35); //meme hammer

            Game1.CurrentMusic.Pause();
            Game1.Analytiker.LogSomething("beat ELECTRO BOSS");


            // Any non-zero value selects the explosion branch in Update.
            explodingTimer = 1;
            shakePos = Position;

            // Cleared again in NewDie.
            Game1.player.RemoveControls = true;


            for (int i = 0; i < Game1.allProjectiles.Count; i++)
            {
                // Removes every projectile, using -1 for both arguments.
                Game1.allProjectiles[i].KillProjectile(-1, -1);
            }
        }

        /// <summary>
        /// End of the explosion sequence. It switches the music, drops the reward item, unfreezes
        /// the player, marks the boss dead, advances the objective and scatters debris.
        /// </summary>
        public void NewDie()
        {
            Game1.playSoundCue("blank099", Position);

            // The current cue is stopped and disposed before a new one replaces it.
            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
            Game1.CurrentMusic.Dispose();
            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_800");
            Game1.CurrentMusic.Play();

            Game1.gui.showBossHealthBar = false;

            //INVENTORY ITEM
            InventoryItemGib gib = new InventoryItemGib(Position);
            // The item is thrown toward the middle: right when the boss is left of X 1280, left
            // otherwise.
            if (Position.X < 1280)
            {
                gib.Velocity = new Vector2(3, -2);
            }
            else
            {
                gib.Velocity = new Vector2(-3, -2);
            }
            gib.GLOBALid = 3;
            Game1.CurrentLevel.LevelObjects.Add(gib);

            // Restores the control that Die removed.
            Game1.player.RemoveControls = false;
            Alive = false;

            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.deck1_Electro_IsDead;//allow exit

            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);
            Game1.playSoundCue("blank029", Position);

            // Large debris with random velocity: X from -15.0 to 14.9 and Y from -20.0 to -10.1
            // (upward).
            Giblet giblet = new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52,70) + (float)Game1.RandomNumber.Next(1000)/1000f, 530);
            giblet.causeSmoke = 40;

            // Enforces a minimum sideways speed. If X² < 36 (|X| under 6), the piece is pushed 6
            // further in its own direction, so X -2.5 becomes -8.5. An X of exactly 0 goes to +6.
            if (giblet.velocity.X * giblet.velocity.X < 36)//fst
            {
                if (giblet.velocity.X < 0)
                {
                    giblet.velocity.X -= 6;
                }
                else
                {
                    giblet.velocity.X += 6;
                }
            }

            Game1.giblets.Add(giblet);

            giblet = new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 531);
            giblet.causeSmoke = 40;
            if (giblet.velocity.X * giblet.velocity.X < 36)//fst
            {
                if (giblet.velocity.X < 0)
                {
                    giblet.velocity.X -= 6;
                }
                else
                {
                    giblet.velocity.X += 6;
                }
            }

            Game1.giblets.Add(giblet);

            giblet = new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 532);
            giblet.causeSmoke = 40;
            if (giblet.velocity.X * giblet.velocity.X < 36)//fst
            {
                if (giblet.velocity.X < 0)
                {
                    giblet.velocity.X -= 6;
                }
                else
                {
                    giblet.velocity.X += 6;
                }
            }

            Game1.giblets.Add(giblet);

            giblet = new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 533);
            giblet.causeSmoke = 40;
            if (giblet.velocity.X * giblet.velocity.X < 36)//fst
            {
                if (giblet.velocity.X < 0)
                {
                    giblet.velocity.X -= 6;
                }
                else
                {
                    giblet.velocity.X += 6;
                }
            }

            Game1.giblets.Add(giblet);


            // Nine smaller pieces on a low arc: X from -10.0 to 9.9 and Y from -4.0 to -3.1, with
            // no minimum speed.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 532));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 533));

            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 534));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 535));

            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 536));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 536));

            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 537));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 538));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 539));

        }
        /// <summary>
        /// Picks the source rectangle from currentAnimation and Frame, using the damaged rows
        /// DamageHeight px lower while DamageTimer is positive. Everything is drawn at 4x scale
        /// around origin (34, 41), with the thruster always on top.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {

            int addToHeight = 0;

            if (DamageTimer > 0)
            {
                addToHeight = DamageHeight;
            }

            // Charge art sits at row y 504 and is 71 px tall. Even frames use column Frame/2, so
            // frame 6 starts at x 204. Odd frames use column 0, which makes the charge flicker.
            if (currentAnimation == Animations.chargeUp)
            {
                if (Frame % 2 == 0)
                {
                    spriteBatch.Draw(Sprite,
                        new Vector2((int)Position.X, (int)Position.Y) - new Vector2(-16, 52),
                        new Rectangle((Frame / 2) * 68, addToHeight + 504, 68, 71),
                        Color.White, 0f, new Vector2(34, 41), 4, SpriteEffects.None, Zdepth);
                }
                else
                {
                    spriteBatch.Draw(Sprite,
                        new Vector2((int)Position.X, (int)Position.Y) - new Vector2(-16, 52),
                        new Rectangle(0, addToHeight + 504, 68, 71),
                        Color.White, 0f, new Vector2(34, 41), 4, SpriteEffects.None, Zdepth);
                }

                // On even frames after 0, the light base is drawn flipped at the fixed spot (303,
                // 3) * 4, which is (1212, 12).
                if (Frame % 2 == 0 && Frame > 0)
                {
                    spriteBatch.Draw(baseSprite,
                      new Vector2(303, 3) * 4,
                       null,
                        Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.FlipVertically, Zdepth);
                }
            }
            else if (currentAnimation == Animations.attackLeft || currentAnimation == Animations.attackRight)
            {
                // Attack rows start 10 px lower than value * 82 and are 77 px tall. The smaller
                // upward offset of 36 keeps the art lined up.
                spriteBatch.Draw(Sprite,
                        new Vector2((int)Position.X, (int)Position.Y) - new Vector2(-16, 36),
                        new Rectangle(Frame * 68, addToHeight + (int)currentAnimation * 82 + 10, 68, 77),
                        Color.White, 0f, new Vector2(34, 41), 4, SpriteEffects.None, Zdepth);

                if (Frame > 4 && Frame < 9)
                {
                    // The bolt shows only on even lightningFrame values and only on attack frames
                    // 5..8, the same frames that deal damage in Update.
                    if (lightningFrame % 2 == 0)
                    {

                        if (currentAnimation == Animations.attackLeft)//column
                        {
                            // The source height (483.2 - Y) / 4, drawn at 4x from Y + 92, makes
                            // the bolt end near Y 575 whatever the boss's height. At Y 280 it is
                            // 50 source rows, or 200 px, from 372 to 572.
                            spriteBatch.Draw(lightningColumnSprite,
                                Position + new Vector2(-9 * 16, 23 * 4),
                                new Rectangle((lightningFrame / 2) * 48, 0, 48, (int)(483.2f - Position.Y) / 4),
                                Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, Zdepth + 0.3f);
                        }
                        if (currentAnimation == Animations.attackRight)//column
                        {
                            spriteBatch.Draw(lightningColumnSprite,
                               Position + new Vector2(-2 * 16, 23 * 4),
                                new Rectangle((lightningFrame / 2) * 48, 0, 48, (int)(483.2f - Position.Y) / 4),
                                Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, Zdepth + 0.3f);
                        }
                    }
                }
            }
            else
            {
                spriteBatch.Draw(Sprite,
                   new Vector2((int)Position.X, (int)Position.Y) - new Vector2(-16, 76),
                    new Rectangle(Frame * 68, addToHeight + (int)currentAnimation * 82, 68, 82),
                    Color.White, 0f, new Vector2(34, 41), 4, SpriteEffects.None, Zdepth);
            }


            // The thruster is drawn 60 px below the centre, centred by origin (9, 0), with frames
            // 18 px wide.
            spriteBatch.Draw(thrusterSprite,
                    new Vector2((int)Position.X, (int)Position.Y) + new Vector2(0, 60),
                     new Rectangle(thrusterFrame * 18, 0, 18, 13),
                     Color.White, 0f, new Vector2(9, 0), 4, SpriteEffects.None, Zdepth+0.3f);
        }

/// <summary>
/// Emits 20 particles at pos. direction 1 limits Y to 0 or more, 2 limits X to 0 or less, 3 limits
/// Y to 0 or less, and 4 limits X to 0 or more. Any other value allows every direction in a ±3
/// range.
/// </summary>
public virtual void MakeParticles(Vector2 pos, int direction)
{



Vector2 particleVelocity;

Color col = Color.White;
            
for (int i = 0; i < 20; i++)
{

  if (direction == 1)
{
particleVelocity = new Vector2(Game1.RandomNumber.Next(-30,30)/10f, Game1.RandomNumber.Next(0,30)/10f);

}
else if (direction == 2)
{
particleVelocity = new Vector2(Game1.RandomNumber.Next(-30, 0)/10f, Game1.RandomNumber.Next(-30,30)/10f);

}
else if (direction == 3)
{
particleVelocity = new Vector2(Game1.RandomNumber.Next(-30,30)/10f, Game1.RandomNumber.Next(-30, 0)/10f);

}
else if (direction == 4)
{
particleVelocity =  new Vector2(Game1.RandomNumber.Next(0,30)/10f, Game1.RandomNumber.Next(-30,30)/10f);
}
else
{
particleVelocity = new Vector2(Game1.RandomNumber.Next(-30,30)/10f, Game1.RandomNumber.Next(-30,30)/10f);
}

// Next(0, 5) picks one of the five colours with equal chance.
switch (Game1.RandomNumber.Next(0,5))
{
case 0:
col = Color.Blue;
break;

case 1:
col = Color.Black;
break;

case 2:
col = Color.Gray;//xna gray
break;

case 3:
col = Color.White;
break;
case 4:
col = Color.LightBlue;
break;
}


// Any non-zero component smaller than 1 in size is pushed out to ±1, for example -0.4 becomes -1.
// Exactly 0 is left as it is.
if (particleVelocity.X > -1 && particleVelocity.X < 0)
{
particleVelocity.X = -1;
}
if (particleVelocity.X < 1 && particleVelocity.X > 0)
{
particleVelocity.X = 1;
}

if (particleVelocity.Y > -1 && particleVelocity.Y < 0)
{
particleVelocity.Y = -1;
}
if (particleVelocity.Y < 1 && particleVelocity.Y > 0)
{
particleVelocity.Y = 1;
}
// Layer depth is 80.000 to 82.999.
Game1.particles.Add(new Particle(pos, particleVelocity, 1, 1, Game1.RandomNumber.Next(100,200), col, 1, "square", Game1.RandomNumber.Next(80,83) + Game1.RandomNumber.Next(1000)/1000f, 2));

}

}

    }
}
