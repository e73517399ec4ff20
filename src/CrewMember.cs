/*
 * A level object that follows the player horizontally across a tile grid, with its own gravity,
 * jumping and tile collision. Each Update picks a target X when the player gets more than 64
 * pixels ahead or 256 pixels behind. It speeds up toward that target while on the ground and
 * probes the grid ahead to decide whether to jump. Then it applies friction and gravity, and moves
 * and resolves collisions vertically first and horizontally second. Hits only lower health while
 * health is above zero. With health at its default of 0, ProjectileCollision ignores them.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace SYSAZA
{
    public class CrewMember : LevelObject
    {
        /// <summary>
        /// shootCoolDown starts at a random 90 to 119 and drops by one per tick, stopping at 0.
        /// </summary>
        int direction = 1, shootCoolDown = Game1.RandomNumber.Next(90, 120), health, damageTimer, speed, pauseWaitTime, secondaryTimer;
        public bool onGround;
        /// <summary>
        /// Ticks left after a wall jump, during which another wall jump or bounce is blocked.
        /// </summary>
        int noJump;
        public Animations currentAnimation;
        /// <summary>
        /// Set when a target is chosen, and cleared when a wall bounce turns the crew member away.
        /// </summary>
        bool following;
        public Vector2 desiredPosition = new Vector2(0, 0);

        public CrewMember(Vector2 position)
        {
            Name = "CrewMember";
            Position = position;
            Velocity = new Vector2(1, 0);
            Size = new Vector2(64, 64);
            
            // Depth ranges from 70 to 70.999, which spreads crew members apart in draw order.
            Zdepth = 70 + (Game1.RandomNumber.Next(1000) / 1000f);
            speed = 3;
        }

        public override void onCollision(string xy)
        {

        }

        public override void ProjectileCollision(Projectile projectile)
        { 
            // The projectile is only consumed when it does damage, and damageTimer is set to 100.
            if (health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                damageTimer = 100;
                health -= projectile.Power;
                projectile.MakeParticlesG(Position, 0);
                projectile.KillProjectile(0, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {   
            if (noJump > 0)
            {
                noJump--;
            }

            if (shootCoolDown > 0)
            {
                shootCoolDown--;
            }

            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // The idle animation has a single frame, because Frame wraps back to 0 on every step.
            if (currentAnimation == Animations.idle)
            {
                if (Timer > 80)
                {
                    Timer = 0;
                    Frame++;

                    if (Frame > 0)
                    {
                        Frame = 0;
                    }
                }
            }

            // If the player is at 1000 and the crew member at 900, then 936 > 900, so the target
            // becomes 1128 to 1191. Between the two thresholds, the previous target is kept.
            if (Game1.player.position.X - 64 > Position.X)
            {
                desiredPosition.X = Game1.player.position.X + Game1.RandomNumber.Next(128, 192);
                following = true;
            }
            // Only one of the two conditions can hold in a tick, because the first needs the crew
            // member to the player's left and this one needs it more than 256 pixels to the right.
            if (Game1.player.position.X + 256 < Position.X)
            {
                desiredPosition.X = Game1.player.position.X + Game1.RandomNumber.Next(-64, 64);
                following = true;
            }

            // In the air, the crew member only keeps speeding up in the direction it already has,
            // so a stalled jump stays stalled.
            if (!onGround)
            {
                if (Velocity.X < speed && Velocity.X > 0)
                {
                    Velocity.X += 0.8f;
                }
                else if (Velocity.X > -speed && Velocity.X < 0)
                {
                    Velocity.X -= 0.8f;
                }
            }
            else
            {
                // On the ground, it gains 0.8 per tick toward the target until it is within 10
                // pixels or reaches speed 3. Friction later takes 0.3, so the net gain is 0.5 per
                // tick.
                if (following)
                {
                    if (desiredPosition.X > Position.X)
                    {
                        if (desiredPosition.X - 10 > Position.X && Velocity.X < speed)
                        {
                            Velocity.X += 0.8f;
                        }
                    }
                    else if (desiredPosition.X < Position.X)
                    {
                        if (desiredPosition.X + 10 < Position.X && Velocity.X > -speed)
                        {
                            Velocity.X -= 0.8f;
                        }
                    }
                }
            }

            if (Velocity.X > 0)
            {
                // The column probe sits one tile ahead of (X - 48) / 64. At X 200, that is column
                // 2 + 1 = 3. Row Y / 64 + 1 is the tile underfoot ahead, and an empty tile (0)
                // there triggers a jump over the gap.
                if (Game1.CurrentLevel.Grid_Collision[(int)(Position.Y / 64) + 1, (int)((Position.X - 48) / 64) + 1] == 0)
                {
                    if (onGround)
                    {
                        Velocity.Y = -14;
                    }
                }

                // A solid tile (1) at body height ahead triggers a jump over the wall.
                if (Game1.CurrentLevel.Grid_Collision[(int)(Position.Y / 64) + 0, (int)((Position.X - 48) / 64) + 1] == 1)
                {
                    if (onGround)
                    {
                        Velocity.Y = -14;
                    }
                }
            }
            else if ((int)((Position.X - 48) / 64) - 1 >= 0)
            {
                if (Game1.CurrentLevel.Grid_Collision[(int)(Position.Y / 64) + 1, (int)((Position.X - 48) / 64) - 1] == 0)
                {
                    if (onGround)
                    {
                        Velocity.Y = -14;
                    }
                }

                if (Game1.CurrentLevel.Grid_Collision[(int)(Position.Y / 64) + 0, (int)((Position.X - 48) / 64) - 1] == 1)
                {
                    if (onGround)
                    {
                        Velocity.Y = -14;
                    }
                }
            }

            if (Velocity.X > 0)
            {
                Velocity.X -= 0.3f;
            }

            if (Velocity.X < 0)
            {
                Velocity.X += 0.3f;
            }

            // Gravity adds 0.5 while falling speed is under 10, so the speed can reach just under
            // 10.5.
            if (Velocity.Y < 10)
            {
                Velocity.Y += 0.5f;
            }

            // Speeds under 0.5 are snapped to 0, so friction cannot make the velocity jitter
            // around zero.
            if (Velocity.X > -0.5f && Velocity.X < 0.5f)
            {
                Velocity.X = 0;
            }

            // Vertical movement is applied and resolved before horizontal movement, so each axis
            // corrects its own overlap.
            Position.Y += Velocity.Y;

            int w = Game1.CurrentLevel.Grid_Collision.GetLength(0); //Height, don't touch.
            int l = Game1.CurrentLevel.Grid_Collision.GetLength(1); //Width, don't touch.

            // The scan window covers columns from 3 left to 2 right and rows from 2 above to 2
            // below the tile at the centre, because the right and bottom bounds are exclusive. The
            // window is clamped to the grid, and the horizontal pass reuses it.
            int left = (int)(Position.X / Game1.TileSize) - 3;
            int right = (int)(Position.X / Game1.TileSize) + 3;
            int top = (int)(Position.Y / Game1.TileSize) - 2;
            int bottom = (int)(Position.Y / Game1.TileSize) + 3;

            if (left < 0)
            {
                left = 0;
            }
            if (right > l)
            {
                right = l;
            }
            if (top < 0)
            {
                top = 0;
            }
            if (bottom > w)
            {
                bottom = w;
            }

            Rectangle bodyRect = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);
            // onGround is rebuilt from scratch by the vertical pass on every tick.
            onGround = false;

            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    // Tile codes 1, 5 and 6 are solid from every side.
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1 || Game1.CurrentLevel.Grid_Collision[y, x] == 5 || Game1.CurrentLevel.Grid_Collision[y, x] == 6)
                    {
                        Rectangle level = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                        if (bodyRect.Intersects(level))
                        {
                            // If the body's top is below the tile's top, the body hit the tile
                            // from underneath. It is pushed below the tile and its upward speed is
                            // capped at -12.
                            if (Position.Y - (Size.Y / 2) > y * Game1.TileSize)
                            {
                                if (Velocity.Y < -12)
                                {
                                    Velocity.Y = -12;
                                }
                                Position.Y = y * Game1.TileSize + Game1.TileSize + Size.Y / 2;
                            }
                            else
                            {
                                onGround = true;
                                Position.Y = y * Game1.TileSize - Size.Y / 2;
                                // A small downward speed moves the body back into the floor on the
                                // next tick, so the floor is found again and onGround stays true.
                                Velocity.Y = 2;
                            }
                        }
                    }
                    else if (Game1.CurrentLevel.Grid_Collision[y, x] == 2)
                    {
                        // Reads the row above; a tile 2 in the grid's top row is always a top.
                        if (y == 0 || Game1.CurrentLevel.Grid_Collision[y - 1, x] != 2)
                        {
                            Rectangle level = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                            if (bodyRect.Intersects(level))
                            {
                                // Tile 2 only stops a body coming down onto it, and landing zeroes
                                // vertical speed.
                                if (!(Position.Y - (Size.Y / 2) > y * Game1.TileSize))
                                {
                                    onGround = true;
                                    Position.Y = y * Game1.TileSize - Size.Y / 2;
                                    Velocity.Y = 0;
                                }
                            }
                        }
                    }
                }
            }

            Position.X += Velocity.X;

            bodyRect = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);

            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1 || Game1.CurrentLevel.Grid_Collision[y, x] == 5 || Game1.CurrentLevel.Grid_Collision[y, x] == 6)
                    {
                        Rectangle level = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                        if (bodyRect.Intersects(level))
                        {
                            // A centre to the right of the tile's left edge means the wall is on
                            // the left, so the body is pushed to the tile's right side.
                            if (Position.X > x * Game1.TileSize)
                            {
                                Position.X = x * Game1.TileSize + Game1.TileSize + Size.X / 2;
                                Velocity.X = -1;

                                // If the player is beyond this wall, the crew member jumps and
                                // noJump blocks the next jump for 120 ticks. Otherwise it bounces
                                // right at speed 6 and stops following.
                                if (Game1.player.position.X < Position.X && noJump < 1)
                                {
                                    Velocity.Y = -14;
                                    noJump = 120;
                                }
                                else if (noJump < 1)
                                {
                                    Velocity.X = 6;
                                    following = false;
                                }
                            }
                            else
                            {
                                Position.X = x * Game1.TileSize - Size.X / 2;
                                Velocity.X = 1;

                                if (Game1.player.position.X > Position.X && noJump < 1)
                                {
                                    Velocity.Y = -14;
                                    noJump = 120;
                                }
                                else if (noJump < 1)
                                {
                                    Velocity.X = -6;
                                    following = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        public void Die()
        {
            Alive = false;
        }

        /// <summary>
        /// The enum value is the sprite row, so shoot reads from y 32 and run reads from y 64.
        /// </summary>
        public enum Animations
        {
            idle,
            shoot,
            run,
            die,
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Cells are 32 by 32, drawn at scale 4 with origin (16, 24), so the 128-pixel sprite's
            // feet area lands on the given position.
            spriteBatch.Draw(Sprite, new Vector2((int)pos.X, (int)pos.Y), new Rectangle(Frame * 32, (int)currentAnimation * 32, 32, 32), Color.White, 0, new Vector2(16, 24), 4, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // A 16-pixel square at scale 4 covers 64 pixels centred on Position, matching Size.
            spriteBatch.Draw(Game1.square, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(0, 0, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, Zdepth);
        }
    }
}
