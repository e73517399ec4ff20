/*
 * An enemy that idles in row 0 until the player comes below it within range, then plays a wake-up
 * pair of frames and switches to row 1 to fly. In row 1 it flaps toward the player, drifts on a
 * random velocity, and is pushed out of solid tiles one axis at a time. Frame timing uses elapsed
 * milliseconds, while randomMoveTimer counts Update calls. Projectile hits lower Health, contact
 * damages the player, and Die scatters giblets to the side facing away from direction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class SlimeBat:Enemy
    {
        /// <summary>
        /// The 1 damage knockback pushes the player away from the bat: left at -10 when the bat is
        /// right of the player's X + 32, otherwise right at +10, with -12 upward in both cases.
        /// </summary>
        public override void onCollision()
        {
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(1, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(1, new Vector2(10, -12), 0);
            }
        }

        public SlimeBat(Vector2 pos)
        {
            Name = "SlimeBat";
            Position = pos;
            StartPosition = pos;
            Velocity = Vector2.Zero;
            Size = new Vector2(48, 48);
            // Depth is 65 plus 0 to 9 plus 0.00 to 0.99, which spreads bats over separate layers.
            Zdepth = 65 + Game1.RandomNumber.Next(10) + Game1.RandomNumber.Next(100) / 100f;
            Health = 3;
            Frame = 0;
            Row = 0;
            // Horizontal detection half-width, in pixels, for waking from row 0.
            Radius = 400;
            DamageHeight = 0;
        }
        public override void ProjectileCollision(Projectile projectile)
        {
            // Hits after Health reaches zero are ignored. A charged regular bullet damages the bat
            // but is not destroyed, so it continues on.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 100;
                Health -= projectile.Power;
                projectile.MakeParticlesG(Position, 0);
                if (!(projectile is Bullet_P_RegularCharged))
                {
                    projectile.KillProjectile(0, 0);
                }
            }
        }
        /// <summary>
        /// How far below the bat, in pixels, the player is detected while it idles.
        /// </summary>
        public int heightRadius = 400;
        private Vector2 randomMoveVelocity = new Vector2(0,0);
        /// <summary>
        /// Counts Update calls. At 1 it ticks to 0, a new drift is chosen, and it resets to 60 to
        /// 89, so it never stays at zero.
        /// </summary>
        private int randomMoveTimer = 60;
        public override void Update(GameTime gameTime)
        {
            //Move random
            if (randomMoveTimer > 0)
            {
                randomMoveTimer--;
                if (randomMoveTimer < 1)
                {
                    // Each axis gets Next(-40, 40) / 10, a drift from -4.0 to 3.9 per update.
                    randomMoveVelocity = new Vector2(Game1.RandomNumber.Next(-40, 40)/10.0f, Game1.RandomNumber.Next(-40, 40) / 10.0f);
                    randomMoveTimer = Game1.RandomNumber.Next(60,90);
                }
            }
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Row == 0)
            {
                if (Timer > 120)
                {
                    Timer = 0;
                    // Wake sequence: frame 2 advances to 3, and frame 3 switches to the flying
                    // row. Frame is left at 3, so the first flying tick wraps it to 0 and plays
                    // the wing sound.
                    if (Frame == 2)
                    {
                        Frame = 3;
                    }
                    else if (Frame == 3)
                    {
                        Row = 1;
                        Velocity.Y = 0;
                    }
                    else
                    {
                        // While idle there is a 3 in 1000 chance each 120 ms tick to show frame 1;
                        // otherwise frame 0 is shown.
                        if (Game1.RandomNumber.Next(1000) < 30)
                        {
                            Frame = 1;
                        }
                        else
                        {
                            Frame = 0;
                        }

                        // A player below the bat, within heightRadius vertically and Radius
                        // horizontally, starts the wake sequence by setting frame 2.
                        if (Game1.player.position.Y > Position.Y && Game1.player.position.Y < Position.Y + heightRadius
                            && Game1.player.position.X > Position.X - Radius && Game1.player.position.X < Position.X + Radius)
                        {
                            Frame = 2;
                        }
                    }
                }
            }
            else
            {
                // Flying bats emit one green square particle every update, spread 30 pixels either
                // side and rising slowly.
                Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(-30, 30), -4), new Vector2(0, -0.1f - (float)Game1.RandomNumber.NextDouble()), 1, 1, Game1.RandomNumber.Next(222, 300), new Color(0, 255, 0), 1, "square", Zdepth - 1.6456f, Game1.RandomNumber.Next(4, 10)));
                if (Timer > 70)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 3)
                    {
                        Frame = 0;
                        Game1.playSoundCue("slime_batWing", Position);
                    }
                    // On frame 3 of each flap, the bat picks a new velocity toward the player on
                    // each axis, with magnitudes Next(15, 35) / 10, which is 1.5 to 3.4.
                    if (Frame == 3)
                    {
                        if (Game1.player.position.Y > Position.Y)
                        {
                            Velocity.Y = Game1.RandomNumber.Next(15, 35) / 10.0f;
                        }
                        else
                        {
                            Velocity.Y = -Game1.RandomNumber.Next(15, 35) / 10.0f;
                        }

                        if (Game1.player.position.X > Position.X)
                        {
                            Velocity.X = Game1.RandomNumber.Next(15, 35) / 10.0f;
                        }
                        else
                        {
                            Velocity.X = -Game1.RandomNumber.Next(15, 35) / 10.0f;
                        }
                    }
                }

                // Horizontal speed decays by 0.01 per update toward zero, while vertical speed is
                // kept until the next flap.
                if (Velocity.X > 0)
                {
                    Velocity.X -= 0.01f;
                }else if (Velocity.X < 0)
                {
                    Velocity.X += 0.01f;
                }

                // For the first part of each drift window, while the timer is above 30, movement
                // is the random drift plus half the chase velocity. After that it is the full
                // chase velocity.
                if (randomMoveTimer > 30)
                {
                    Position.Y += randomMoveVelocity.Y;
                    Position.Y += Velocity.Y/2;
                }
                else
                {
                    Position.Y += Velocity.Y;
                }
                int maxRows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int maxCols = Game1.CurrentLevel.Grid_Collision.GetLength(1);
                // The search covers tiles from one row and column before the bat's tile up to two
                // past it, clamped to the grid. For example, a bat in tile column 5 checks columns
                // 4 to 6. The same bounds, taken before the X move, are reused for the X pass.
                int left = (int)(Position.X / Game1.TileSize) - 1;
                int right = (int)(Position.X / Game1.TileSize) + 2;
                int top = (int)(Position.Y / Game1.TileSize) - 1;
                int bottom = (int)(Position.Y / Game1.TileSize) + 2;
                if (left < 0)
                    left = 0;
                if (right > maxCols)
                    right = maxCols;
                if (top < 0)
                    top = 0;
                if (bottom > maxRows)
                    bottom = maxRows;

                // The tile hitbox is 32x32 centred on Position, smaller than the 48x48 Size.
                Rectangle hb = new Rectangle((int)Position.X - 16, (int)Position.Y - 16, 32, 32);
                for (int tileRow = top; tileRow < bottom; tileRow++)
                {
                    for (int tileCol = left; tileCol < right; tileCol++)
                    {
                        // Tile codes 1, 5 and 6 count as solid for the bat.
                        if (Game1.CurrentLevel.Grid_Collision[tileRow, tileCol] == 1
                            || Game1.CurrentLevel.Grid_Collision[tileRow, tileCol] == 5
                            || Game1.CurrentLevel.Grid_Collision[tileRow, tileCol] == 6)
                        {
                            Rectangle NoCol_Hitbox = new Rectangle(tileCol * Game1.TileSize, tileRow * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                            if (hb.Intersects(NoCol_Hitbox))
                            {
                                // Vertical push-out: if the hitbox top is below the tile's top,
                                // the bat moves just under the tile, otherwise just above it. Y is
                                // resolved before X moves, so a diagonal hit is not mistaken for a
                                // wall.
                                if (Position.Y - 16 > tileRow * Game1.TileSize)
                                {
                                    Position.Y = tileRow * Game1.TileSize + Game1.TileSize + 16;
                                }
                                else
                                {
                                    Position.Y = tileRow * Game1.TileSize - 16;
                                }
                            }
                        }
                    }
                }

                if (randomMoveTimer > 30)
                {
                    Position.X += randomMoveVelocity.X;
                    Position.X += Velocity.X / 2;
                }
                else
                {
                    Position.X += Velocity.X;
                }
               

                hb = new Rectangle((int)Position.X - 16, (int)Position.Y - 16, 32, 32);
                for (int tileRow = top; tileRow < bottom; tileRow++)
                {
                    for (int tileCol = left; tileCol < right; tileCol++)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[tileRow, tileCol] == 1
                            || Game1.CurrentLevel.Grid_Collision[tileRow, tileCol] == 5
                            || Game1.CurrentLevel.Grid_Collision[tileRow, tileCol] == 6)
                        {
                            Rectangle NoCol_Hitbox = new Rectangle(tileCol * Game1.TileSize, tileRow * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                            if (hb.Intersects(NoCol_Hitbox))
                            {
                                
                                // A wall hit reverses horizontal speed, then places the hitbox
                                // flush against the tile's right or left side.
                                Velocity.X *= -1;
                                direction *= -1;
                                if (Position.X - 16 > tileCol * Game1.TileSize)
                                {
                                    Position.X = tileCol * Game1.TileSize + Game1.TileSize + 16;
                                }
                                else
                                {
                                    Position.X = tileCol * Game1.TileSize - 16;
                                }
                            }
                        }
                    }
                }

                // Facing is taken from the player's side after movement, so it overrides the
                // direction flip made by a wall hit.
                if (Position.X > Game1.player.position.X)
                {
                    direction = -1;
                }
                else
                {
                    direction = 1;
                }
            }
            Se = SpriteEffects.None;
            // The sprite is drawn unflipped only when direction is 1.
            if (direction != 1)
            {
                Se = SpriteEffects.FlipHorizontally;
            }
            base.Update(gameTime);
        }
        public override void Die()
        {
            Alive = false;

            Game1.playSoundCue("slime_batDeath", Position);

            // Six giblets, four 8x8 and two 4x4, are thrown upward at -9 to -6. They go left at -9
            // to -5 when direction is 1, and otherwise right at 4 to 8.
            if (direction == 1)
            {
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-9, -4), Game1.RandomNumber.Next(-9, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + 0.1947f, 31));
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-9, -4), Game1.RandomNumber.Next(-9, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + 0.1947f, 31));
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-9, -4), Game1.RandomNumber.Next(-9, -5)), 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + 0.1947f, 32));

                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-9, -4), Game1.RandomNumber.Next(-9, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + 0.1947f, 31));
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-9, -4), Game1.RandomNumber.Next(-9, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + 0.1947f, 31));
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-9, -4), Game1.RandomNumber.Next(-9, -5)), 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + 0.1947f, 32));
            }
            else
            {
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(4, 9), Game1.RandomNumber.Next(-9, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + 0.1947f, 31));
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(4, 9), Game1.RandomNumber.Next(-9, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + 0.1947f, 31));
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(4, 9), Game1.RandomNumber.Next(-9, -5)), 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + 0.1947f, 32));

                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(4, 9), Game1.RandomNumber.Next(-9, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + 0.1947f, 31));
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(4, 9), Game1.RandomNumber.Next(-9, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + 0.1947f, 31));
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(4, 9), Game1.RandomNumber.Next(-9, -5)), 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + 0.1947f, 32));
            }
            
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // A recent hit shifts the source rows by DamageHeight, which the constructor sets to
            // 0. The 32x32 frame is centred by origin (16, 16) and scaled 4 times.
            if (DamageTimer > 0)
            {
                spriteBatch.Draw(Game1.Texturer.slimeBat, Position, new Rectangle(Frame * 32, DamageHeight + Row * 32, 32, 32), Microsoft.Xna.Framework.Color.White, 0, new Vector2(16, 16), 4, Se, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Game1.Texturer.slimeBat, Position, new Rectangle(Frame * 32, Row * 32, 32, 32), Microsoft.Xna.Framework.Color.White, 0, new Vector2(16, 16), 4, Se, Zdepth);
            }
        }
        /// <summary>
        /// Preview overload: it always draws the first idle frame at pos, unflipped.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            spriteBatch.Draw(Game1.Texturer.slimeBat, pos, new Rectangle(0, 0, 32, 32), Microsoft.Xna.Framework.Color.White, 0, new Vector2(16, 16), 4, SpriteEffects.None, Zdepth);
        }
    }
}
