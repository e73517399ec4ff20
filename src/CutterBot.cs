/*
 * Runs a small flying enemy that drifts toward random points around its spawn, blocked by solid
 * tiles, and periodically checks for the player to start a blade-hand attack. Each Update first
 * advances the body and blade animations, then either steers and collides while shootCoolDown
 * counts down, or runs the attack check once it reaches zero. Steering writes Velocity from
 * desiredPosition, and collision hits pick a new desiredPosition. A single projectile hit empties
 * Health, Die spawns the explosion and debris, and Draw renders the body, two arms and two
 * animated blade hands around Position.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class CutterBot : Enemy
    {
        Texture2D armSegement;
        Texture2D bladeHand;

        /// <summary>
        /// Target point the body steers toward, always StartPosition plus a random offset in
        /// [-Radius, Radius) on each axis.
        /// </summary>
        Vector2 desiredPosition;
        /// <summary>
        /// Hand start and target positions, set together with xDivider and yDivider when an attack
        /// begins; nothing shown here reads them afterward.
        /// </summary>
        Vector2 currentHandPosition = Vector2.Zero;
        Vector2 desiredHandPosition = Vector2.Zero;

        int dpTimer;
        /// <summary>
        /// Per-hand blade animation: frame 0 means idle, and frames 1 to 7 play through once before
        /// returning to 0.
        /// </summary>
        int bladeTimerL;
        int bladeFrameL;
        int bladeTimerR;
        int bladeFrameR;

        /// <summary>
        /// Counts down only while positive. On reaching zero it picks a new target and rearms to
        /// 200 to 299 ticks.
        /// </summary>
        int randomMoveTimer;

        int xDivider;
        int yDivider;
        int handState;

        /// <summary>
        /// Update ticks left before the attack check: 60 to 199 at spawn, then 30 to 59 after each
        /// attack check that finds no player.
        /// </summary>
        int shootCoolDown = Game1.RandomNumber.Next(60, 200);


        public CutterBot(Vector2 pos)
        {
            Name = "CutterBot"; 
            Position = pos;
            StartPosition = pos;
            Velocity = new Vector2(1, 0);
            Size = new Vector2(64, 64);

            // Random depth from 65.00 to 74.99, so overlapping enemies don't share one sort depth.
            Zdepth = 65 + Game1.RandomNumber.Next(10) + (float)(Game1.RandomNumber.Next(100) / (float)100);

            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/CutterBot/body-20x27-4");
            Health = 10;
            // Wander range in pixels; desiredPosition offsets are drawn from [-200, 200) on each
            // axis.
            Radius = 200;

            desiredPosition = Position;

            armSegement = Game1.content.Load<Texture2D>("Sprites/Enemies/CutterBot/arm-segement-5x2");
            bladeHand = Game1.content.Load<Texture2D>("Sprites/Enemies/CutterBot/bladeHand-16x20-8-.1s-per-frame");
        }

        public override void onCollision()
        {
            // Knocks the player away from the bot. If the bot's X is past the player's X + 32, the
            // push goes left (-10, -12); otherwise it goes right.
            if (Position.X > (Game1.player.position.X + 32))
            {
                Game1.player.DamagePlayer(4, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(4, new Vector2(10, -12), 0);
            }
        }

        //Projectile Collision
        public override void ProjectileCollision(Projectile projectile)
        {
            // Any hit sets Health straight to 0, so one projectile destroys the bot whatever its
            // Power. The projectile is consumed only on that first hit.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 100;
                Health = 0;
                projectile.KillProjectile(0, 0);
            }
        }

        // Change PositionD
        public override void Update(GameTime gameTime)
        {
            // Body frames advance every ~70 ms and cycle 0 to 3.
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (Timer > 70)
            {
                Timer = 0;
                Frame++;

                if (Frame > 3)
                {
                    Frame = 0;

                    // Checked once per body loop. Next(10) > 8 is true only for 9, so each idle
                    // blade has a 1-in-10 chance of starting its swing.
                    if(bladeFrameL == 0 && Game1.RandomNumber.Next(10) > 8)
                    {
                        bladeFrameL = 1;
                    }
                    if (bladeFrameR == 0 && Game1.RandomNumber.Next(10) > 8)
                    {
                        bladeFrameR = 1;
                    }
                }
            }

            // Blade frames step every ~50 ms. After frame 7 the blade wraps to 0 and waits for the
            // next random start.
            if (bladeFrameL > 0)
            {
                bladeTimerL += gameTime.ElapsedGameTime.Milliseconds;

                if(bladeTimerL > 50)
                {
                    bladeTimerL = 0;
                    bladeFrameL++;

                    if (bladeFrameL > 7)
                    {
                        bladeFrameL = 0;
                    }
                }
            }

            if (bladeFrameR > 0)
            {
                bladeTimerR += gameTime.ElapsedGameTime.Milliseconds;

                if (bladeTimerR > 50)
                {
                    bladeTimerR = 0;
                    bladeFrameR++;

                    if (bladeFrameR > 7)
                    {
                        bladeFrameR = 0;
                    }
                }
            }

            if (shootCoolDown > 0)
            {
                shootCoolDown--;

                // The desired speed is the remaining distance, so velocity eases toward it by 0.05
                // per tick and is clamped to ±2. Far away, for example 100 px, the bot moves at
                // full speed 2; at 1.5 px away velocity drifts down toward 1.5, so it slows as it
                // arrives.
                float desiredSpeedX = desiredPosition.X - Position.X;
                if (Velocity.X < desiredSpeedX)
                {
                    Velocity.X += 0.05f;
                }
                if (Velocity.X > desiredSpeedX)
                {
                    Velocity.X -= 0.05f;
                }
                if (Velocity.X > 2)
                {
                    Velocity.X = 2;
                }
                if (Velocity.X < -2)
                {
                    Velocity.X = -2;
                }

                float desiredSpeedY = desiredPosition.Y - Position.Y;
                if (Velocity.Y < desiredSpeedY)
                {
                    Velocity.Y += 0.05f;
                }
                if (Velocity.Y > desiredSpeedY)
                {
                    Velocity.Y -= 0.05f;
                }
                if (Velocity.Y > 2)
                {
                    Velocity.Y = 2;
                }
                if (Velocity.Y < -2)
                {
                    Velocity.Y = -2;
                }

                // Y is moved and resolved before X, so each collision pass has only one axis of
                // overlap to correct.
                Position.Y += Velocity.Y;

                int yRows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int yColumns = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                // Searches a tile window around the tile holding the center: 3 columns each side,
                // 2 rows above and 3 below. It is clamped to the grid, and right and bottom are
                // exclusive bounds. The window is computed once, before the X move, and reused for
                // both passes.
                int left = (int)(Position.X / Game1.TileSize) - 3;
                int right = (int)(Position.X / Game1.TileSize) + 3;
                int top = (int)(Position.Y / Game1.TileSize) - 2;
                int bottom = (int)(Position.Y / Game1.TileSize) + 3;

                if (left < 0) { left = 0; }
                if (right > yColumns) { right = yColumns; }
                if (top < 0) { top = 0; }
                if (bottom > yRows) { bottom = yRows; }

                // Position is the hitbox center, so the 64×64 box spans ±32 around it.
                Rectangle hitbox = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);

                for (int i = top; i < bottom; i++)
                {
                    for (int j = left; j < right; j++)
                    {
                        // Only cells valued 1, 5 or 6 block the bot.
                        if (Game1.CurrentLevel.Grid_Collision[i, j] == 1 || Game1.CurrentLevel.Grid_Collision[i, j] == 5 || Game1.CurrentLevel.Grid_Collision[i, j] == 6)
                        {
                            Rectangle objectCase = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                            if (hitbox.Intersects(objectCase))
                            {
                                // If the bot's top edge is below the tile's top, it came from
                                // below and is pushed under the tile; otherwise it is set on top.
                                // Either way, vertical speed is zeroed.
                                if (Position.Y - (Size.Y / 2) > i * Game1.TileSize)
                                {
                                    Velocity.Y = 0;
                                    Position.Y = (i * Game1.TileSize) + Game1.TileSize + (Size.Y / 2);
                                }
                                else
                                {
                                    Position.Y = (i * Game1.TileSize) - (Size.Y / 2);
                                    Velocity.Y = 0;
                                }

                                // Every blocked contact picks a fresh wander target, so the bot
                                // turns away from walls instead of pressing into them.
                                desiredPosition = StartPosition + new Vector2(Game1.RandomNumber.Next(-Radius, Radius), Game1.RandomNumber.Next(-Radius, Radius));
                            }
                        }
                    }
                }

                Position.X += Velocity.X;

                hitbox = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);

                for (int i = top; i < bottom; i++)
                {
                    for (int j = left; j < right; j++)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[i, j] == 1 || Game1.CurrentLevel.Grid_Collision[i, j] == 5 || Game1.CurrentLevel.Grid_Collision[i, j] == 6)
                        {
                            Rectangle objectCase = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                            if (hitbox.Intersects(objectCase))
                            {
                                // Pushed out on the side where its center lies, then given full
                                // speed ±2 away from the tile.
                                if (Position.X > j * Game1.TileSize)
                                {
                                    Position.X = (j * Game1.TileSize) + Game1.TileSize + (Size.X / 2);
                                    Velocity.X = 2;
                                }
                                else
                                {
                                    Position.X = (j * Game1.TileSize) - (Size.X / 2);
                                    Velocity.X = -2;
                                }

                                desiredPosition = StartPosition + new Vector2(Game1.RandomNumber.Next(-Radius, Radius), Game1.RandomNumber.Next(-Radius, Radius));
                            }
                        }
                    }
                }

                if (randomMoveTimer > 0)
                {
                    randomMoveTimer--;

                    if (randomMoveTimer < 1)
                    {
                        desiredPosition = StartPosition + new Vector2(Game1.RandomNumber.Next(-Radius, Radius), Game1.RandomNumber.Next(-Radius, Radius));
                        randomMoveTimer = Game1.RandomNumber.Next(200, 300);
                    }
                }

            }
            else // Hand Attacking
            {
                if (handState == 0)
                {
                    // Player must lie strictly within ±500 px horizontally and ±100 px vertically
                    // of the bot.
                    if (Game1.player.position.X > Position.X - 500 && Game1.player.position.X < Position.X + 500 && Game1.player.position.Y > Position.Y - 100 && Game1.player.position.Y < Position.Y + 100)
                    {
                        handState = 1;
                        // The hand starts at the same ±40, +32 offset where Draw places the blade
                        // on the player's side. For example, with the player at (300, 0) and the
                        // bot at (100, 0), the target is (332, 32) and the start is (140, 32).
                        desiredHandPosition = Game1.player.position + new Vector2(32);
                        if (desiredHandPosition.X > Position.X)
                        {
                            currentHandPosition = new Vector2((int)Position.X + 40, (int)Position.Y + 32);
                        }
                        else
                        {
                            currentHandPosition = new Vector2((int)Position.X - 40, (int)Position.Y + 32);
                        }
                        // Integer steps from start to target: 16 steps in X and 8 in Y, truncated
                        // toward zero. With the numbers above, xDivider = 192 / 16 = 12 and
                        // yDivider = 0 / 8 = 0.
                        xDivider = ((int)desiredHandPosition.X - (int)currentHandPosition.X) / 16;
                        yDivider = ((int)desiredHandPosition.Y - (int)currentHandPosition.Y) / 8;
                    }
                    else
                    {
                        // No player in range, so the bot returns to wandering for a short 30 to 59
                        // ticks with a new target.
                        shootCoolDown = Game1.RandomNumber.Next(30, 60);
                        desiredPosition = StartPosition + new Vector2(Game1.RandomNumber.Next(-Radius, Radius), Game1.RandomNumber.Next(-Radius, Radius));
                    }
                }
            }
                
            base.Update(gameTime);
        }

        // Die
        public override void Die()
        {
            Alive = false;

            // Death effects: the bot is marked dead, then an explosion, a sound and seven giblets
            // appear at Position. Each giblet gets a random X velocity in [-10, 9.9] and an upward
            // Y velocity in [-4, -3.1].
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("bot_sweeperDestroyed", Position);

            // Gibs
            Game1.giblets.Add(new Giblet(Position, new Vector2(Game1.RandomNumber.Next(-100, 100) / (float)10, Game1.RandomNumber.Next(-40, -30) / (float)10), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / (float)1000), 240));
            Game1.giblets.Add(new Giblet(Position, new Vector2(Game1.RandomNumber.Next(-100, 100) / (float)10, Game1.RandomNumber.Next(-40, -30) / (float)10), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / (float)1000), 241));
            Game1.giblets.Add(new Giblet(Position, new Vector2(Game1.RandomNumber.Next(-100, 100) / (float)10, Game1.RandomNumber.Next(-40, -30) / (float)10), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / (float)1000), 242));
            Game1.giblets.Add(new Giblet(Position, new Vector2(Game1.RandomNumber.Next(-100, 100) / (float)10, Game1.RandomNumber.Next(-40, -30) / (float)10), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / (float)1000), 243));
            Game1.giblets.Add(new Giblet(Position, new Vector2(Game1.RandomNumber.Next(-100, 100) / (float)10, Game1.RandomNumber.Next(-40, -30) / (float)10), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / (float)1000), 244));
            Game1.giblets.Add(new Giblet(Position, new Vector2(Game1.RandomNumber.Next(-100, 100) / (float)10, Game1.RandomNumber.Next(-40, -30) / (float)10), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / (float)1000), 245));
            Game1.giblets.Add(new Giblet(Position, new Vector2(Game1.RandomNumber.Next(-100, 100) / (float)10, Game1.RandomNumber.Next(-40, -30) / (float)10), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / (float)1000), 245));
        }

        // Draw
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (DamageTimer > 0)
            {
                // The body sheet has two rows of 20×27 frames: row 0 is normal and row 27 is used
                // while DamageTimer is positive. Origin (10, 13) centers each frame, and the 4×
                // scale draws it about 80×108.
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 20, 27, 20, 27), Color.White, 0, new Vector2(10, 13), 4f, Se, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 20, 0, 20, 27), Color.White, 0, new Vector2(10, 13), 4f, Se, Zdepth);
            }

            // Arm segments are rotated -90° and drawn at ±24, +24. Blades are drawn at ±40, +32,
            // with the left one mirrored, and each takes its frame column from its own bladeFrame.
            // Small depth offsets layer the arms and blades against the body.
            spriteBatch.Draw(armSegement, new Vector2((int)Position.X - 24, (int)Position.Y + 24), new Rectangle(0, 0, 6, 2), Color.White, (float)-(Math.PI / 2), new Vector2(2, 1), 4f, Se, Zdepth - 0.1f);
            spriteBatch.Draw(bladeHand, new Vector2((int)Position.X - 40, (int)Position.Y + 32), new Rectangle(bladeFrameL * 16, 0, 16, 20), Color.White, 0, new Vector2(8, 10), 4f, SpriteEffects.FlipHorizontally, Zdepth - 0.2f);

            spriteBatch.Draw(armSegement, new Vector2((int)Position.X + 24, (int)Position.Y + 24), new Rectangle(0, 0, 6, 2), Color.White, (float)-(Math.PI / 2), new Vector2(2, 1), 4f, Se, Zdepth - 0.1f);
            spriteBatch.Draw(bladeHand, new Vector2((int)Position.X + 40, (int)Position.Y + 32), new Rectangle(bladeFrameR * 16, 0, 16, 20), Color.White, 0, new Vector2(8, 10), 4f, SpriteEffects.None, Zdepth - 0.2f);
        }

        /// <summary>
        /// Draws only the normal body frame at a given point, without arms, blades or damage tint.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            spriteBatch.Draw(Sprite, pos, new Rectangle(Frame * 20, 0, 20, 27), Color.White, 0, new Vector2(10, 13), 4f, Se, Zdepth);
        }
    }
}
