/*
 * Handles a slime enemy that floats down under a parachute, swaying a few pixels side to side, and
 * turns into a SlimeGuard when it lands. Update ties the animation to the descent: frames 0 to 7
 * loop while falling, landing jumps to frame 8, and stepping past frame 11 removes the parachute
 * and adds a SlimeGuard facing the last recorded direction. Tile collision is skipped for the
 * first 100 updates. Touching the player deals damage, and killing it scatters giblets and six
 * BouncingSlime enemies.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class SlimeGuardParachute : Enemy
    {
        /// <summary>
        /// Set only when a collision lands it on top of a tile; cleared at the start of each
        /// collision pass and left untouched while collisions are skipped.
        /// </summary>
        bool onGround;
        /// <summary>
        /// Updates left with no tile checks; at 2 px per update it falls 200 px through any tiles
        /// first.
        /// </summary>
        int ignoreCollision = 100;

        public SlimeGuardParachute(Vector2 pos)
        {
            Name = "SlimeGuardParachute";

            Position = pos;
            StartPosition = pos;
            Velocity = new Vector2(0.05f, 2);
            Size = new Vector2(64, 64);
            Zdepth = Constants.ENEMY + Game1.RandomNumber.Next(1000) / 1000f;
            Sprite = Game1.content.Load<Texture2D>(@"Sprites/Enemies/SlimeGuard/parachute-38x34-12");
            Health = 15;

            // Next(-1, 2) yields -1, 0 or 1; anything but -1 draws the second sprite row and
            // produces a right-facing SlimeGuard.
            direction = Game1.RandomNumber.Next(-1, 2);
        }

        public override void onCollision()
        {
            if (Position.X > Game1.player.position.X + 32)
                Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
            else
                Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // Only a hit while Health is positive costs the projectile and the health.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 100;
                Health -= projectile.Power;
                projectile.MakeParticlesG(Position, 0);
                projectile.KillProjectile(0, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            // Every 100 ms the frame advances. Counting up to 8 wraps back to 0, so frames 8 and
            // later are reached only after landing sets Frame to 8; from there the steps go 9, 10,
            // 11, and the step past 11 ends the parachute.
            if (Timer > 100)
            {
                Timer = 0;
                Frame++;

                if (Frame == 8)
                    Frame = 0;

                if (Frame > 11)
                {
                    Frame = 11;
                    // Marked dead directly rather than through Die, so a landing spawns no giblets
                    // or bouncing slimes.
                    Alive = false;

                    if (Game1.RandomNumber.Next(10) >= 0)
                    {
                        SlimeGuard slime = new SlimeGuard(Position);

                        // Direction -1 gives a left-shooting SlimeGuard moving left; 0 or 1 gives
                        // one shooting and moving right.
                        if (direction == -1)
                        {
                            slime.currentAnimation = SlimeGuard.Animations.shootL;
                            slime.Frame = 0;
                            slime.Timer = 200;
                            slime.Velocity.X = -1;
                            slime.direction = -1;
                        }
                        else
                        {
                            slime.currentAnimation = SlimeGuard.Animations.shootR;
                            slime.Frame = 0;
                            slime.Timer = 200;
                            slime.Velocity.X = 1;
                            slime.direction = 1;
                        }

                        Game1.CurrentLevel.Enemies.Add(slime);
                    }
                    else
                    {
                        SlimeGuardShield slime = new SlimeGuardShield(Position);

                        if (direction == -1)
                        {
                            slime.Frame = 0;
                            slime.Timer = 200;
                            slime.Velocity.X = -1;
                            slime.direction = -1;
                        }
                        else
                        {
                            slime.Frame = 0;
                            slime.Timer = 200;
                            slime.Velocity.X = 1;
                            slime.direction = 1;
                        }

                        Game1.CurrentLevel.Enemies.Add(slime);
                    }
                }
            }

            Position.Y += Velocity.Y;

            // During the ignore period only the fall and the sway run.
            if (ignoreCollision > 0)
                ignoreCollision--;
            else
            {
                int maxVertical = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int maxHorizontal = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                // The tile window runs three tiles left to two right horizontally and two above to
                // two below vertically (end exclusive), clamped to the grid.
                int xStart = (int)(Position.X / Game1.TileSize) - 3;
                int xEnd = (int)(Position.X / Game1.TileSize) + 3;
                int yStart = (int)(Position.Y / Game1.TileSize) - 2;
                int yEnd = (int)(Position.Y / Game1.TileSize) + 3;

                if (xStart < 0)
                    xStart = 0;
                if (xEnd > maxHorizontal)
                    xEnd = maxHorizontal;
                if (yStart < 0)
                    yStart = 0;
                if (yEnd > maxVertical)
                    yEnd = maxVertical;

                Rectangle enemyRect = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);

                onGround = false;
                for (int i = yStart; i < yEnd; i++)
                {
                    for (int j = xStart; j < xEnd; j++)
                    {
                        // Tile values 1, 5 and 6 block it; 2 does not.
                        if (Game1.CurrentLevel.Grid_Collision[i, j] == 1 || Game1.CurrentLevel.Grid_Collision[i, j] == 5 || Game1.CurrentLevel.Grid_Collision[i, j] == 6)
                        {
                            Rectangle wallRect = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (enemyRect.Intersects(wallRect))
                            {
                                // If the rectangle's top is already below the tile's top, it came
                                // up from under the tile, so vertical speed stops and it is placed
                                // beneath. Otherwise it lands on top, restarting the timer at
                                // frame 8.
                                if (Position.Y - Size.Y / 2 > i * Game1.TileSize)
                                {
                                    Velocity.Y = 0;
                                    Position.Y = (i * Game1.TileSize) + Game1.TileSize + (Size.Y / 2.0f);
                                }
                                else
                                {
                                    onGround = true;
                                    Frame = 8;
                                    Timer = 0;
                                    Position.Y = (i * Game1.TileSize) - (Size.Y / 2.0f);
                                    Velocity.Y = 0;
                                }
                            }
                        }
                    }
                }
            }

            // Sway: once X is more than 4 px from StartPosition.X the drift reverses; at 0.05 px
            // per update that takes about 80 updates from the start.
            if (!onGround)
            {
                if (Position.X > StartPosition.X + 4 || Position.X < StartPosition.X - 4)
                    Velocity.X *= -1;

                Position.X += Velocity.X;
            }

            // Facing tracks the player only while falling; a player within 0..64 px right of the
            // parachute leaves it unchanged.
            if (Frame < 8)
            {
                if (Game1.player.position.X > Position.X + 64)
                    direction = 1;
                else if (Game1.player.position.X < Position.X)
                    direction = -1;
            }

            base.Update(gameTime);
        }

        public override void Die()
        {
            Alive = false;

            // Giblet pairs shrink with the frame: 10 - Frame iterations, e.g. frame 0 gives 10
            // pairs (20 giblets), frame 9 gives 1 pair, and frame 11 gives none.
            for (int i = 0; i < 6 - Frame + 4; i++)
            {
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 31));
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 32));
            }

            // Six BouncingSlime enemies burst upward with horizontal speed -4..4 and vertical
            // speed -7..-3.
            for (int i = 0; i < 6; i++)
            {
                BouncingSlime slime = new BouncingSlime(Position + new Vector2(Game1.RandomNumber.Next(-16, 16), Game1.RandomNumber.Next(-16, 16)));
                slime.Velocity = new Vector2(Game1.RandomNumber.Next(-4, 5), Game1.RandomNumber.Next(-7, -2));
                slime.DamageTimer = 200;
                Game1.CurrentLevel.Enemies.Add(slime);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Draws the first sprite row at the given position, snapped to whole pixels.
            spriteBatch.Draw(Sprite, new Vector2((int)pos.X, (int)pos.Y), new Rectangle(Frame * 38, 0, 38, 34), Color.White, 0f, new Vector2(19, 26), 4, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Direction -1 uses the sheet's top row (y 0), any other value the row at y 34; the
            // frame picks the 38 px wide column, drawn at scale 4 around origin (19, 26).
            if (direction == -1)
            {
                if (DamageTimer > 0)
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 38, 0, 38, 34), Color.White, 0f, new Vector2(19, 26), 4, SpriteEffects.None, Zdepth);
                }
                else
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 38, 0, 38, 34), Color.White, 0f, new Vector2(19, 26), 4, SpriteEffects.None, Zdepth);
            }
            else
            {
                if (DamageTimer > 0)
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 38, 34, 38, 34), Color.White, 0f, new Vector2(19, 26), 4, SpriteEffects.None, Zdepth);
                }
                else
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 38, 34, 38, 34), Color.White, 0f, new Vector2(19, 26), 4, SpriteEffects.None, Zdepth);
            }
        }
    }
}
