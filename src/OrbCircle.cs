/*
 * Drives an orb enemy that crawls along the edges of solid tiles, turning at inner corners when it
 * runs into a wall and wrapping around outer corners when the wall beside it ends. The constructor
 * picks a starting course from the tile next to the spawn point, and huggungDirection records
 * which side the wall is on (1 above, 2 right, 3 below, 4 left), which Update reads to choose each
 * turn and the sprite flip. Each Update moves and resolves vertically, then horizontally, then
 * turns on contact, then checks for an outer corner. Touching the player deals damage, projectiles
 * reduce Health, and Die spawns an explosion.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class OrbCircle : Enemy
    {
        /// <summary>
        /// Side where the followed wall lies: 1 above, 2 right, 3 below, 4 left; it stays 0 if the
        /// constructor found no wall next to the spawn tile.
        /// </summary>
        int huggungDirection;
        /// <summary>
        /// Updates left before the next outer-corner check; set to 35 after each wrap so the orb
        /// moves clear of the corner (about 70 px at Speed 2) before testing again.
        /// </summary>
        int skipTimer = 0;

        public OrbCircle(Vector2 pos)
        {
            Name = "OrbCircle";

            Position = pos;
            StartPosition = pos;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(64, 64);
            Zdepth = 65.0f + Game1.RandomNumber.Next(10) + (Game1.RandomNumber.Next(100)/100.0f);
            Sprite = Game1.content.Load<Texture2D>(@"Sprites/Enemies/Orb/orb-25x25-4");
            Health = 30;
            Speed = 2;

            // A zero position skips the grid lookups, leaving the orb with zero velocity.
            if (pos != Vector2.Zero)
            {
                // Only tile value 1 beside the spawn tile sets a course, checked above, below,
                // left, right in that order, and the first match wins. A wall above or below
                // starts it moving right; a wall left or right starts it moving down. The lookups
                // divide by a fixed 64.
                if (Game1.CurrentLevel.Grid_Collision[((int)pos.Y / 64) - 1, ((int)pos.X / 64)] == 1)
                {
                    Velocity = new Vector2(2, 0);
                    huggungDirection = 1;
                }
                else if (Game1.CurrentLevel.Grid_Collision[((int)pos.Y / 64) + 1, ((int)pos.X / 64)] == 1)
                {
                    Velocity = new Vector2(2, 0);
                    huggungDirection = 3;
                }
                else if (Game1.CurrentLevel.Grid_Collision[((int)pos.Y / 64), ((int)pos.X / 64) - 1] == 1)
                {
                    Velocity = new Vector2(0, 2);
                    huggungDirection = 4;
                }
                else if (Game1.CurrentLevel.Grid_Collision[((int)pos.Y / 64), ((int)pos.X / 64) + 1] == 1)
                {
                    Velocity = new Vector2(0, 2);
                    huggungDirection = 2;
                }
            }
        }

        public override void onCollision()
        {
            // Knockback points away from the orb: if it lies more than 32 px right of the player's
            // position the player is pushed left, otherwise right.
            if (Position.X > Game1.player.position.X + 32)
                Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
            else
                Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // A projectile is only consumed, and Health only reduced, while Health is still
            // positive.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 100;
                Health -= projectile.Power;
                projectile.MakeParticles(Position, 0);
                projectile.KillProjectile(0, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Animation cycles frames 0 to 3, advancing once more than 100 ms have gathered.
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (Timer > 100)
            {
                Timer = 0;
                Frame++;

                if (Frame > 3)
                    Frame = 0;
            }

            // Vertical and horizontal moves are resolved separately so a push-out on one axis is
            // not misread as a hit on the other.
            Position.Y += Velocity.Y;

            int gCV = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int gCH = Game1.CurrentLevel.Grid_Collision.GetLength(1);

            // The tile window spans from two tiles before to two after the orb's tile (end
            // exclusive), clamped to the grid; it is computed once and reused for the horizontal
            // pass.
            int xStart = (int)(Position.X / Game1.TileSize) - 2;
            int xEnd = (int)(Position.X / Game1.TileSize) + 3;
            int yStart = (int)(Position.Y / Game1.TileSize) - 2;
            int yEnd = (int)(Position.Y / Game1.TileSize) + 3;

            if (xStart < 0)
                xStart = 0;
            if (xEnd > gCH)
                xEnd = gCH;
            if (yStart < 0)
                yStart = 0;
            if (yEnd > gCV)
                yEnd = gCV;

            Rectangle enemyRect = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);
            bool collision = false;

            for (int i = yStart; i < yEnd; i++)
            {
                for (int j = xStart; j < xEnd; j++)
                {
                    // Tile values 1, 2, 5 and 6 block the orb.
                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 1 || Game1.CurrentLevel.Grid_Collision[i, j] == 2 || Game1.CurrentLevel.Grid_Collision[i, j] == 5 || Game1.CurrentLevel.Grid_Collision[i, j] == 6)
                    {
                        Rectangle wallRect = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (enemyRect.Intersects(wallRect))
                        {
                            // If the orb's centre is below the tile's top it was moving up into it
                            // and is placed under it; otherwise it is set on top. E.g. moving down
                            // into row i snaps the centre to i * TileSize - 32, half its 64 px
                            // height.
                            if (Position.Y > i * Game1.TileSize)
                            {
                                Position.Y = (i * Game1.TileSize) + Game1.TileSize + (int)Size.Y / 2;
                            }
                            else
                            {
                                Position.Y = (i * Game1.TileSize) - (int)Size.Y / 2;
                            }
                            collision = true;
                        }
                    }
                }
            }

            Position.X += Velocity.X;

            // Rebuilt after the X move so the horizontal pass sees the new position.
            enemyRect = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);

            for (int i = yStart; i < yEnd; i++)
            {
                for (int j = xStart; j < xEnd; j++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 1 || Game1.CurrentLevel.Grid_Collision[i, j] == 2 || Game1.CurrentLevel.Grid_Collision[i, j] == 5 || Game1.CurrentLevel.Grid_Collision[i, j] == 6)
                    {
                        Rectangle wallRect = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (enemyRect.Intersects(wallRect))
                        {
                            if (Position.X > j * Game1.TileSize)
                            {
                                Position.X = (j * Game1.TileSize) + Game1.TileSize + (int)Size.X / 2;
                            }
                            else
                            {
                                Position.X = (j * Game1.TileSize) - (int)Size.X / 2;
                            }
                            collision = true;
                        }
                    }
                }
            }

            // On contact the orb turns along the wall it hit and records that side. E.g. moving
            // right under a ceiling (1) into a wall turns it down, with the wall now on its right
            // (2); moving right along a floor turns it up instead.
            if (collision)
            {
                if (Velocity.Y > 0)
                {
                    if (huggungDirection == 2)
                        Velocity = new Vector2(-Speed, 0);
                    else
                        Velocity = new Vector2(Speed, 0);

                    huggungDirection = 3;
                }
                else if (Velocity.Y < 0)
                {
                    if (huggungDirection == 2)
                        Velocity = new Vector2(-Speed, 0);
                    else
                        Velocity = new Vector2(Speed, 0);

                    huggungDirection = 1;
                }
                else if (Velocity.X > 0)
                {
                    if (huggungDirection == 1)
                        Velocity = new Vector2(0, Speed);
                    else
                        Velocity = new Vector2(0, -Speed);

                    huggungDirection = 2;
                }
                else if (Velocity.X < 0)
                {
                    if (huggungDirection == 1)
                        Velocity = new Vector2(0, Speed);
                    else
                        Velocity = new Vector2(0, -Speed);

                    huggungDirection = 4;
                }
            }

            // Outer-corner check: the tile beside the orb at its trailing edge is looked up with
            // fixed 64 px tiles and a 32 px half-size; if it is 0 the wall has ended and the orb
            // turns round onto the wall's far face. Any nonzero value counts as wall here, while
            // the collision passes only stop on 1, 2, 5 and 6.
            if (skipTimer > 0)
                skipTimer--;
            else
            {
                if (Velocity.Y > 0)
                {
                    if (huggungDirection == 2)
                    {
                        // Moving down with the wall on the right: once the tile right of the orb's
                        // top edge is empty, it heads right beneath that wall, which is now above
                        // it (1).
                        if (Game1.CurrentLevel.Grid_Collision[((int)Position.Y - 32) / 64, ((int)Position.X / 64) + 1] == 0)
                        {
                            huggungDirection = 1;
                            Velocity = new Vector2(Speed, 0);
                            skipTimer = 35;
                        }
                    }
                    else
                    {
                        if (Game1.CurrentLevel.Grid_Collision[((int)Position.Y - 32) / 64, ((int)Position.X / 64) - 1] == 0)
                        {
                            huggungDirection = 1;
                            Velocity = new Vector2(-Speed, 0);
                            skipTimer = 35;
                        }
                    }
                }
                else if (Velocity.Y < 0)
                {
                    if (huggungDirection == 2)
                    {
                        // Moving up is checked at the bottom edge, and the orb then travels over
                        // the wall, which is now below it (3).
                        if (Game1.CurrentLevel.Grid_Collision[((int)Position.Y + 32) / 64, ((int)Position.X / 64) + 1] == 0)
                        {
                            huggungDirection = 3;
                            Velocity = new Vector2(Speed, 0);
                            skipTimer = 35;
                        }
                    }
                    else
                    {
                        if (Game1.CurrentLevel.Grid_Collision[((int)Position.Y + 32) / 64, ((int)Position.X / 64) - 1] == 0)
                        {
                            huggungDirection = 3;
                            Velocity = new Vector2(-Speed, 0);
                            skipTimer = 35;
                        }
                    }
                }
                else if (Velocity.X > 0)
                {
                    if (huggungDirection == 1)
                    {
                        // Moving right along a ceiling: if the tile above its left edge is empty
                        // it turns up, with the wall now on its left (4); along a floor it turns
                        // down instead.
                        if (Game1.CurrentLevel.Grid_Collision[((int)Position.Y / 64) - 1, ((int)Position.X - 32) / 64] == 0)
                        {
                            huggungDirection = 4;
                            Velocity = new Vector2(0, -Speed);
                            skipTimer = 35;
                        }
                    }
                    else
                    {
                        if (Game1.CurrentLevel.Grid_Collision[((int)Position.Y / 64) + 1, ((int)Position.X - 32) / 64] == 0)
                        {
                            huggungDirection = 4;
                            Velocity = new Vector2(0, Speed);
                            skipTimer = 35;
                        }
                    }
                }
                else if (Velocity.X < 0)
                {
                    if (huggungDirection == 1)
                    {
                        // Moving left mirrors this using the right edge, ending with the wall on
                        // its right (2).
                        if (Game1.CurrentLevel.Grid_Collision[((int)Position.Y / 64) - 1, ((int)Position.X + 32) / 64] == 0)
                        {
                            huggungDirection = 2;
                            Velocity = new Vector2(0, -Speed);
                            skipTimer = 35;
                        }
                    }
                    else
                    {
                        if (Game1.CurrentLevel.Grid_Collision[((int)Position.Y / 64) + 1, ((int)Position.X + 32) / 64] == 0)
                        {
                            huggungDirection = 2;
                            Velocity = new Vector2(0, Speed);
                            skipTimer = 35;
                        }
                    }
                }
            }

            // The sprite faces by horizontal motion, with moving right flipped. While moving
            // vertically it is flipped only with the wall on its left (4).
            if (Velocity.X < 0)
                Se = SpriteEffects.None;
            else if (Velocity.X > 0)
                Se = SpriteEffects.FlipHorizontally;
            else
            {
                if (huggungDirection == 4)
                    Se = SpriteEffects.FlipHorizontally;
                else
                    Se = SpriteEffects.None;
            }

            base.Update(gameTime);
        }

        public override void Die()
        {
            // Marks the orb dead and spawns a small explosion and sound at its position.
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("bot_sweeperDestroyed", Position);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Each 25 px frame is drawn four times larger around origin (13, 13), near the frame's
            // centre.
            spriteBatch.Draw(Sprite, Position, new Rectangle(Frame * 25, 0, 25, 25), Color.White, 0f, new Vector2(13, 13), 4, Se, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Draws the first frame unflipped at the given position, with no animation.
            spriteBatch.Draw(Sprite, pos, new Rectangle(0 * 25, 0, 25, 25), Color.White, 0f, new Vector2(13, 13), 4, SpriteEffects.None, Zdepth);
        }
    }
}
