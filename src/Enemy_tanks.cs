/*
 * Defines three game objects stepped once per Update call: a red tank enemy, a short directional
 * muzzle-flash explosion, and a homing rocket. The tank either patrols or holds position, turns to
 * face the player, and lobs arcing shells. Each object uses the shared Timer and Frame fields to
 * advance sprite-sheet animations by elapsed milliseconds. Cooldowns, homing windows and speed
 * ramps count Update calls instead. They affect the game only through Game1's shared lists
 * (particles, projectiles, explosions, giblets, level enemies) and the player object, adding
 * effects there and calling the player's damage method.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    /// <summary>
    /// Enemy that drives back and forth within Radius of its spawn point, or stays put when Radius
    /// is 0. It fires only while its heading points toward the player's side. The three-state
    /// CurrentAnimation value chooses both its behaviour and its sprite row.
    /// </summary>
    public class RedTank : Enemy
    {
        /// <summary>
        /// Counts Update calls, not milliseconds. It starts at a random 60 to 199 so tanks spawned
        /// together are staggered, and firing is allowed once it is below 1.
        /// </summary>
        int shootCoolDown = Game1.RandomNumber.Next(60, 200);

        public RedTank(Vector2 position)
        {
            this.Name = "RedTank";
            this.Position = position;
            this.StartPosition = position;
            this.Velocity = new Vector2(1.5f, 0);
            this.Size = new Vector2(128, 128);
            // Depth lies in [66, 67), giving each tank its own random fraction within that band.
            this.Zdepth = 66 + Game1.RandomNumber.Next(1000) / 1000f;

            this.Health = 80;

            this.Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/TankRed/tank-92x53");
        }

        /// <summary>
        /// These values double as sprite-sheet rows in Draw, each 53 pixels tall: fire is row 0,
        /// moving row 1 and turn row 2. Reordering them changes which art is shown.
        /// </summary>
        public enum Animations
        {
            fire,
            moving,
            turn
        };
        Animations CurrentAnimation = Animations.moving;

        public override void ProjectileCollision(Projectile projectile)
        {
            // Every projectile except Bullet_P_Rail is bounced straight up at speed 20; rail shots
            // get no handling in this override.
            if (!(projectile is Bullet_P_Rail))
            {
                Game1.playSoundCue("bulletDeflect", this.Position);
                projectile.MakeParticles(this.Position, 0);
                projectile.Velocity = new Vector2(0, -20);
                // Two velocity steps move the deflected projectile 40 pixels above the contact
                // point at once.
                projectile.Position += projectile.Velocity * 2;

            }
        }

        public override void onCollision()
        {
            // Contact costs 6 health and knocks the player away from the tank. The knockback is
            // leftward (-10, -12) when the tank is more than 32 pixels right of the player's
            // position, otherwise rightward.
            if (this.Position.X > Game1.player.position.X + 32)
                Game1.player.DamagePlayer(6, new Vector2(-10, -12), 0);
            else
                Game1.player.DamagePlayer(6, new Vector2(10, -12), 0);
        }

        public override void Update(GameTime gameTime)
        {
            // Below half the starting 80 health the tank smokes. Next(20) > 17 passes only for 18
            // or 19, so a puff appears on about 1 tick in 10.
            if (Health < 40)
            {
                if (Game1.RandomNumber.Next(20) > 17)
                {
                    int col = Game1.RandomNumber.Next(100, 255);
                    // Puffs start anywhere across the tank's width, drift -1 or 0 sideways and
                    // rise 3 to 8 pixels per tick.
                    Vector2 pos = (Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X) / 2, ((int)Size.X) / 2), 0));
                    Game1.particles.Add(new Particle(pos, new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-8, -2)), 16, 16, 255, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", Zdepth + Game1.RandomNumber.Next(-200, 0) / 100f, 8));
                }
            }

            if (shootCoolDown > 0)
                shootCoolDown--;

            // In the moving state, a nonzero Radius makes the tank drive and cycle tread frames 0
            // to 2. With Radius 0 it never advances Timer, sits on frame 0, and can switch to
            // firing on any tick.
            if (CurrentAnimation == Animations.moving)
            {
                if (Radius != 0)
                {
                    this.Position += Velocity;
                    Timer += gameTime.ElapsedGameTime.Milliseconds;
                }
                else
                {
                    Frame = 0;
                    if (shootCoolDown < 1)
                    {
                        // The shot is allowed only when the heading matches the player's side, for
                        // example Velocity.X 1.5 with the player's X greater than Position.X.
                        if ( (Game1.player.position.X > Position.X && Velocity.X > 0)
                            || (Game1.player.position.X < Position.X && Velocity.X < 0) )
                        {
                            CurrentAnimation = Animations.fire;
                        }
                    }
                }

                // Each tread frame lasts over 100 ms. When frame 2 wraps to 0, a tread sound
                // plays, and this is where a patrolling tank that is ready and facing the player
                // starts firing.
                if (Timer > 100)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 2)
                    {
                        Game1.playSoundCue("blank055", Position);
                        Frame = 0;

                        if (shootCoolDown < 1)
                        {
                            if ((Game1.player.position.X > Position.X && Velocity.X > 0)
                                || (Game1.player.position.X < Position.X && Velocity.X < 0))
                            {
                                CurrentAnimation = Animations.fire;
                            }
                        }
                    }
                }
            }
            else if (CurrentAnimation == Animations.turn)
            {
                // The turn state shows a single frame. After more than 150 ms Frame becomes 1,
                // which resets to 0 at once and returns the tank to moving.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 150)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 0)
                    {
                        Frame = 0;
                        CurrentAnimation = Animations.moving;
                    }
                }
            }
            else if (CurrentAnimation == Animations.fire)
            {
                // Fire frames advance every 70+ ms. The shell leaves on frame 3, and Frame resets
                // on reaching 6, so only frames 0 to 5 are drawn before returning to moving.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 70)
                {
                    Timer = 0;
                    Frame++;

                    if (Frame == 3)
                    {
                        // Horizontal speed is one unit per 50 pixels of distance. At 150 px to the
                        // right this gives 3, raised to 6 below; 500 px gives 10 with lift -7; 640
                        // px gives 12.8, taking lift -9; 1000 px gives 20, capped to 13 with lift
                        // -9.
                        float velX = (Game1.player.position.X - Position.X) / 50f; //velocity of shot in direction of player
                        float velY = -7; //velocity up to give it an arc

                        // Close targets get a fixed speed of 6. A velX of exactly 0 takes the else
                        // branch and becomes -6.
                        if (velX > -4 && velX < 4)
                        {
                            if (velX > 0)
                                velX = 6;
                            else
                                velX = -6;
                        }

                        if (velX > 13)
                        {
                            velX = 13;
                            velY = -9;
                        }
                        if (velX < -13)
                        {
                            velX = -13;
                            velY = -9;
                        }
                        // Speeds beyond 12 that are under the cap also get the steeper -9 lift.
                        if (velX > 12 || velX < -12)
                            velY = -9;

                        // Makes the shot's sign match the side the player is on.
                        if ((Game1.player.position.X > Position.X && velX < 0) || (Game1.player.position.X < Position.X && velX > 0))
                            velX *= -1;


                        Game1.playSoundCue("blank053", Position);
                        Game1.playSoundCue("blank056", Position); //tiny sound

                        // Spawns 40 pixels right of centre. For leftward shots the 80-pixel shift
                        // moves the spawn point to 40 pixels left, mirroring it.
                        Bullet_E_TankRed b = new Bullet_E_TankRed(Position + new Vector2(40, 0), new Vector2(velX, velY));
                        if (velX < 0)
                            b.Position.X -= 80;
                        // Depth sits 0.1 to 0.99 above the tank's own, and the shell starts two
                        // velocity steps ahead of its spawn point.
                        b.Zdepth = Zdepth + (Game1.RandomNumber.Next(10, 100) / 100f);
                        b.Position += b.Velocity * 2;
                        Game1.allProjectiles.Add(b);
                    }

                    
                    if (Frame > 5)
                    {
                        Frame = 0;
                        // Every completed shot is followed by a fresh cooldown of 100 to 179
                        // Update calls.
                        shootCoolDown = Game1.RandomNumber.Next(100, 180);
                        CurrentAnimation = Animations.moving;
                    }
                }
            }


            //set direction
            if (Velocity.X > 0)
                Se = SpriteEffects.None;
            else
                Se = SpriteEffects.FlipHorizontally;


            //turn at radius >0
            if (Position.X > StartPosition.X + Radius || Position.X < StartPosition.X - Radius)
            {
                // At a patrol edge the tank is clamped back onto StartPosition.X ± Radius. With
                // Radius 0 this pins it to the start point.
                if (Position.X > StartPosition.X + Radius)
                    Position.X = StartPosition.X + Radius;
                if (Position.X < StartPosition.X - Radius)
                    Position.X = StartPosition.X - Radius;

                // Reversing here also cuts short any fire animation in progress. Se was already
                // set from the old velocity, so the new facing is drawn only after the next
                // Update.
                Velocity *= -1;
                CurrentAnimation = Animations.turn;
                Frame = 0;
                Timer = 0;
            }

            //turn at radius 0
            if (Radius == 0)
            {
                // A stationary tank reverses whenever the player is on the side its sprite does
                // not face, judged by Se. A player at exactly the same X triggers neither case.
                if ((Game1.player.position.X > Position.X && Se == SpriteEffects.FlipHorizontally)
                        || (Game1.player.position.X < Position.X && Se == SpriteEffects.None))
                {
                    Velocity *= -1;
                    CurrentAnimation = Animations.turn;
                    Frame = 0;
                    Timer = 0;
                }
            }



            // Enemy's own update runs last, after this tank has moved and chosen its state.
            base.Update(gameTime);
        }

        public override void Die()
        {
            // Death drops 5 collectibles, marks the tank dead, and adds an explosion offset 80
            // pixels up and left. The tank is then replaced by a SlimeGuard at the same spot in
            // the level's enemy list.
            Game1.GenerateCollectibles(Position, 5);
            this.Alive = false;

            Game1.explosions.Add(new Explosion_Normal(Position - new Vector2(80)));

            Game1.playSoundCue("bot_sweeperDestroyed", Position);
            Game1.CurrentLevel.Enemies.Add(new SlimeGuard(Position));

            // Three larger smoking pieces are flung with X speed from -10 to 9.9 and upward speed
            // from 7.1 to 15.
            Giblet g = new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-150, -70) / 10f), 64, 64, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 380);
            g.causeSmoke = 30;
            // An X speed under 6 in magnitude (square under 36) is pushed 6 further from zero, so
            // 2.5 becomes 8.5 and -3 becomes -9. Exactly 0 counts as positive and becomes 6.
            if ((g.velocity.X * g.velocity.X) < 36)
            {
                if (g.velocity.X < 0)
                    g.velocity.X -= 6;
                else
                    g.velocity.X += 6;
            }
            Game1.giblets.Add(g);
            g = new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-150, -70) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 381);
            g.causeSmoke = 30;
            if ((g.velocity.X * g.velocity.X) < 36)
            {
                if (g.velocity.X < 0)
                    g.velocity.X -= 6;
                else
                    g.velocity.X += 6;
            }
            Game1.giblets.Add(g);
            g = new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-150, -70) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 382);
            g.causeSmoke = 30;
            if ((g.velocity.X * g.velocity.X) < 36)
            {
                if (g.velocity.X < 0)
                    g.velocity.X -= 6;
                else
                    g.velocity.X += 6;
            }
            Game1.giblets.Add(g);
            // Ten smaller pieces start at random points inside the tank's 128x128 box, rise only
            // 3.1 to 4 per tick and get no causeSmoke value.
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X) / 2, ((int)Size.X) / 2), Game1.RandomNumber.Next(-((int)Size.Y) / 2, ((int)Size.Y) / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 383));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X) / 2, ((int)Size.X) / 2), Game1.RandomNumber.Next(-((int)Size.Y) / 2, ((int)Size.Y) / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 384));

            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X) / 2, ((int)Size.X) / 2), Game1.RandomNumber.Next(-((int)Size.Y) / 2, ((int)Size.Y) / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 385));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X) / 2, ((int)Size.X) / 2), Game1.RandomNumber.Next(-((int)Size.Y) / 2, ((int)Size.Y) / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 386));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X) / 2, ((int)Size.X) / 2), Game1.RandomNumber.Next(-((int)Size.Y) / 2, ((int)Size.Y) / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 386));

            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X) / 2, ((int)Size.X) / 2), Game1.RandomNumber.Next(-((int)Size.Y) / 2, ((int)Size.Y) / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 387));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X) / 2, ((int)Size.X) / 2), Game1.RandomNumber.Next(-((int)Size.Y) / 2, ((int)Size.Y) / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 387));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X) / 2, ((int)Size.X) / 2), Game1.RandomNumber.Next(-((int)Size.Y) / 2, ((int)Size.Y) / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 388));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X) / 2, ((int)Size.X) / 2), Game1.RandomNumber.Next(-((int)Size.Y) / 2, ((int)Size.Y) / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 388));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-((int)Size.X) / 2, ((int)Size.X) / 2), Game1.RandomNumber.Next(-((int)Size.Y) / 2, ((int)Size.Y) / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 389));
        }

        /// <summary>
        /// The source cell is column Frame*92, row CurrentAnimation*53. While DamageTimer is
        /// positive, the rows starting at y 159 (three rows lower) are used instead. The 92x53 cell
        /// is centred on (46, 27), scaled 4x and raised 36 pixels.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            //Draw sprite
            if (DamageTimer > 0)
                spriteBatch.Draw(Sprite, Position + new Vector2(0, -36), new Rectangle(Frame * 92, 159 + ((int)CurrentAnimation * 53), 92, 53), Color.White, 0f, new Vector2(46, 27), 4f, Se, Zdepth);
            else
                spriteBatch.Draw(Sprite, Position + new Vector2(0, -36), new Rectangle(Frame * 92, (int)CurrentAnimation * 53, 92, 53), Color.White, 0f, new Vector2(46, 27), 4f, Se, Zdepth);

        }

        /// <summary>
        /// Draws frame 0 of row 0, unflipped, at a caller-given position, ignoring the tank's state
        /// and facing.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            //Draw sprite
            spriteBatch.Draw(Sprite, position + new Vector2(0, -36), new Rectangle(0, 0, 92, 53), Color.White, 0f, new Vector2(46, 27), 4f, SpriteEffects.None, Zdepth);
        }
    }

    /// <summary>
    /// One-shot animation of 46x53 frames, each held over 60 ms and drawn with the facing passed
    /// in. It marks itself dead once Frame passes 8.
    /// </summary>
    public class Explosion_MechSuitShoot : Explosion
    {
        public SpriteEffects Se;

        public Explosion_MechSuitShoot(Vector2 position, SpriteEffects se)
        {
            this.Position = position;
            // Depth lies in [91, 92).
            this.Zdepth = 91f + Game1.RandomNumber.Next(1000) / 1000f;
            this.Se = se;
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 60)
            {
                Frame++;
                Timer = 0;
                if (Frame > 8)
                {
                    Alive = false;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.Texturer.explosion_mechSuit, Position, new Rectangle(Frame * 46, 0, 46, 53), Color.White, 0, new Vector2(12, 40), 4, Se, Zdepth);
        }
    }

    /// <summary>
    /// Rocket that flies on its starting heading for 30 Update calls, then steers toward the player
    /// for 300 more before its heading freezes. It speeds up and loses turn rate on every tick.
    /// </summary>
    class Bullet_E_CrusherHomingRocket : Projectile
    {
        /// <summary>
        /// Heading in degrees, kept within 0 to 360 once steering starts, and converted to radians
        /// for both movement and drawing.
        /// </summary>
        public float rotation = 90;
        float desiredRotation = 90;
        /// <summary>
        /// Speed multiplier, raised 0.11 per tick from 1 until it reaches 18, which takes about 155
        /// ticks.
        /// </summary>
        float velocityPower = 1;
        /// <summary>
        /// Degrees turned per tick, lowered 0.02 per tick from 2.6 until it reaches 0.5, about 105
        /// ticks. Both ramps run from the first tick, including the wait.
        /// </summary>
        float rotationPower = 2.6f;

        int waitTimer = 30;

        public Bullet_E_CrusherHomingRocket(Vector2 position, Vector2 velocity)
        {
            this.Position = position;
            this.Velocity = velocity;

            this.Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/rocket-18x9-2");
            this.Zdepth = 79 - Game1.RandomNumber.Next(100) / 100f;
            this.Power = 6;
        }

        /// <summary>
        /// Detonation builds a 64x64 blast square centred on the rocket. If it overlaps the
        /// player's rectangle, it deals 3 damage with knockback away from the rocket, so a burst
        /// next to the player still hurts.
        /// </summary>
        public override void KillProjectile(int x, int y)
        {
            this.MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));

            this.Alive = false;
            
            Rectangle expRec = new Rectangle((int)Position.X - 32, (int)Position.Y - 32, 64, 64);
            Rectangle playerRec = Game1.player.GetRectangle();
            if (expRec.Intersects(playerRec))
            {
                Vector2 v = Vector2.Zero;
                if (this.Position.X > Game1.player.position.X + 32)
                {
                    v = new Vector2(-10, -12);
                }
                else
                {
                    v = new Vector2(10, -12);
                }
                Game1.player.DamagePlayer(3, v, 0);
            }
            Game1.explosions.Add(new Explosion_Boss(Position, 1));
        }

        public override void Update(GameTime gameTime)
        {
            waitTimer--;
            if (waitTimer < 1)
            {
                if (waitTimer > -300)
                {
                    //size 18x 9y

                    desiredRotation = -(float)Math.Atan2(((int)Position.X) - (((int)Game1.player.position.X) + 32), ((int)Position.Y) - ((int)(Game1.player.position.Y) + 32));
                    // The atan2 above measures the offset to the player's position plus 32 on each
                    // axis. A target straight right (dx -100, dy 0) yields 90; straight below
                    // yields -180, wrapped to 180; straight above yields 0.
                    desiredRotation = MathHelper.ToDegrees(desiredRotation);
                    if (desiredRotation < 0)
                        desiredRotation += 360;

                    // Turns by rotationPower the shorter way round. From 20 toward 100 the gap of
                    // 80 is under 178, so it adds. From 350 toward 10 the gap of 340 exceeds 182,
                    // so it adds and wraps past 360. Gaps of 178 to 182 hold the heading, and gaps
                    // under 3 snap exactly.
                    float current = rotation;

                    //shortest rotation
                    if (desiredRotation - current < 3 && desiredRotation - current > -3)
                        rotation = desiredRotation;
                    else //shortest rotation
                        if (desiredRotation > current)
                        {
                            if (desiredRotation - current < 178)
                                this.rotation += rotationPower;
                            else if (desiredRotation - current > 182)
                                this.rotation -= rotationPower;

                        }
                        else
                        {
                            if (current - desiredRotation < 178)
                                this.rotation -= rotationPower;
                            else if (current - desiredRotation > 182)
                                this.rotation += rotationPower;
                        }
                }

                //keep in bounds of 0-360
                if (rotation > 360)
                    rotation -= 360;
                if (rotation < 0)
                    rotation += 360;
            }


            //increase speed up to 18
            if (velocityPower < 18)
            {
                velocityPower += .11f;
            }
            //decrease turning power by .02 down to .5
            if (rotationPower > .5f)
            {
                rotationPower -= .02f;
            }

            // Each tick moves velocityPower units along the heading.
            Position += AngleToVector(MathHelper.ToRadians(rotation)) * velocityPower;


            int i;
            // Adds one yellow exhaust particle per tick, since the loop runs once.
            for (i = 0; i < 1; i++)
            {
                Game1.particles.Add(new Particle(Position, new Vector2(0, -1), Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(1, 3),
                                                                          Game1.RandomNumber.Next(222, 255), new Color(230, 220, 60), 1, "square", Game1.RandomNumber.Next(6000, 7000) / 100f, 5));
            }

            // Leaving the camera's view area removes the rocket with no explosion.
            if (Position.X > Game1.Camera.ViewArea.Right || Position.X < Game1.Camera.ViewArea.Left || Position.Y > Game1.Camera.ViewArea.Bottom || Position.Y < Game1.Camera.ViewArea.Top)
                this.Alive = false;

            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // The two sprite frames alternate every 50+ ms.
            if (Timer > 50)
            {
                Timer = 0;
                Frame++;
                if (Frame > 1)
                {
                    Frame = 0;
                }
            }

            Rectangle playerRec = Game1.player.GetRectangle();
            // Uses a 16x16 box around the rocket. Touching a living player detonates it, and the
            // larger blast square then covers the player as well.
            Rectangle projRec = new Rectangle((int)this.Position.X - 8, (int)this.Position.Y - 8, 16, 16);

            if (playerRec.Intersects(projRec) && Game1.player.Health > 0)
            {
                KillProjectile(0, 0);
            }

            int i2;
            for (i2 = 0; i2 < Game1.CurrentLevel.LevelObjects.Count; i2++)
            {
                // Active PillarDoor objects stop the rocket. playerRec is reused to hold a door
                // box 64 wide and as tall as the door, and hitting it detonates with a deflect
                // sound.
                if (Game1.CurrentLevel.LevelObjects[i2] is PillarDoor && ((PillarDoor)Game1.CurrentLevel.LevelObjects[i2]).ON)
                {
                    playerRec = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i2].Position.X, (int)Game1.CurrentLevel.LevelObjects[i2].Position.Y, 64, (int)Game1.CurrentLevel.LevelObjects[i2].Size.Y);

                    if (projRec.Intersects(playerRec))
                    {
                        KillProjectile(0, 0);
                        Game1.playSoundCue("bulletDeflect", this.Position);
                    }
                }
            }

            // Grid collision runs after the player and door checks.
            this.GridCollision();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draws the 18x9 cell at column Frame*18 at whole-pixel coordinates, 6x around (9, 4),
            // with the heading offset by a quarter turn.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 18, 0, 18, 9),
                Color.White, MathHelper.ToRadians(rotation) - MathHelper.Pi / 2, new Vector2(9, 4), 6, SpriteEffects.None, this.Zdepth);
        }
    }
}
