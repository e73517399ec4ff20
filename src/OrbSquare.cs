/*
 * A square enemy that drifts diagonally and bounces off walls, floors and beam doors. Each Update
 * advances a four-frame animation, then moves on Y and resolves collisions, then moves on X and
 * resolves again. Any contact during a pass sets a flag, and after both passes the matching
 * velocity component is negated. Hits by projectiles drain its 30 health, and Die leaves a small
 * nova explosion.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class OrbSquare : Enemy
    {
        public OrbSquare(Vector2 pos)
        {
            Name = "OrbSquare";
            Position = pos;
            StartPosition = pos;
            // Velocity is only ever negated afterwards, so each axis keeps a speed of exactly 2.
            Velocity = new Vector2(2,-2);
            Size = new Vector2(64, 64);
            Zdepth = 65 + Game1.RandomNumber.Next(10) + (Game1.RandomNumber.Next(100) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/Orb/square-20x20-4");
            Health = 30;
        }
        public override void onCollision()
        {
            if (Position.X > Game1.player.position.X + 32)
            {
                // Contact costs the player 2 points and knocks them away from the orb, using the
                // same left/right test against the player's X plus 32.
                Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
            }
        }
        public override void ProjectileCollision(Projectile projectile)
        {
                // There is no DamageTimer check, so every overlapping projectile deals damage.
                // Every projectile is destroyed here, charged ones included.
                if (Health > 0)
                {
                    // KICKOFF SOUND EFFECT
                    Game1.playSoundCue("hero_takeDamage", Position);

                    DamageTimer = 100;
                    Health -= projectile.Power;
                    projectile.MakeParticles(Position, 0);
                    projectile.KillProjectile(0, 0);
                }
        }
        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Loops frames 0 to 3, advancing after each 100 ms.
            if (Timer > 100f)
            {
                Timer = 0f;
                Frame++;
                if (Frame > 3)
                {
                    Frame = 0;
                }
            }

            Position.Y += Velocity.Y;
            int maxRows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int maxColumns = Game1.CurrentLevel.Grid_Collision.GetLength(1);
            // The window reaches two tiles before and three after the orb's tile on each axis,
            // wider than the slime's because this body is 64 by 64. It is computed once after the
            // Y move and reused for the X pass.
            int minColumn = (int)(Position.X / Game1.TileSize) - 2;
            int maxColumn = (int)(Position.X / Game1.TileSize) + 3;
            int minRow = (int)(Position.Y / Game1.TileSize) - 2;
            int maxRow = (int)(Position.Y / Game1.TileSize) + 3;
            if (minColumn < 0)
            {
                minColumn = 0;
            }
            if (maxColumn > maxColumns)
            {
                maxColumn = maxColumns;
            }
            if (minRow < 0)
            {
                minRow = 0;
            }
            if (maxRow > maxRows)
            {
                maxRow = maxRows;
            }
            // The hitbox is Size centred on Position, so it spans 32 on each side.
            Rectangle enemy = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);
            Rectangle two;
            bool hitSomething = false;
            bool hitSomethingX = false;
            for (int i = minRow; i < maxRow; i++)
            {
                for (int j = minColumn; j < maxColumn; j++)
                {
                    // Tile values 1, 2, 5 and 6 all block from every side; type 2 gets no one-way
                    // treatment here.
                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 1 || Game1.CurrentLevel.Grid_Collision[i, j] == 2 || Game1.CurrentLevel.Grid_Collision[i, j] == 5 || Game1.CurrentLevel.Grid_Collision[i, j] == 6)
                    {
                        two = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (enemy.Intersects(two))
                        {
                            // An orb whose centre is below the tile's top edge is pushed under it,
                            // otherwise above it. Either way its edge ends flush with the tile.
                            if (Position.Y > i * Game1.TileSize)
                            {
                                Position.Y = (i * Game1.TileSize) + (Game1.TileSize) + ((int)Size.Y / 2);
                            }
                            else
                            {
                                Position.Y = (i * Game1.TileSize) - ((int)Size.Y / 2);
                            }
                            // Only a flag is set here, so touching several tiles in one pass still
                            // reverses Y just once, after all checks.
                            hitSomething = true;
                        }
                    }
                }
            }
            // Collide with Objects
            enemy = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is BeamDoor)
                {
                    // Beam doors use their own Position and Size as the blocking box, so doors of
                    // any size are handled.
                    two = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                    if (two.Intersects(enemy))
                    {
                        if (Position.Y > (int)Game1.CurrentLevel.LevelObjects[i].Position.Y)
                        {
                            Position.Y = (int)Game1.CurrentLevel.LevelObjects[i].Position.Y + (int)Game1.CurrentLevel.LevelObjects[i].Size.Y + ((int)Size.Y / 2);
                        }
                        else
                        {
                            Position.Y = (int)Game1.CurrentLevel.LevelObjects[i].Position.Y - ((int)Size.Y / 2);
                        }
                        hitSomething = true;
                    }
                }
            }
            Position.X += Velocity.X;
            enemy = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);
            for (int i = minRow; i < maxRow; i++)
            {
                for (int j = minColumn; j < maxColumn; j++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 1 || Game1.CurrentLevel.Grid_Collision[i, j] == 2 || Game1.CurrentLevel.Grid_Collision[i, j] == 5 || Game1.CurrentLevel.Grid_Collision[i, j] == 6)
                    {
                        two = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (enemy.Intersects(two))
                        {
                            if (Position.X > j * Game1.TileSize)
                            {
                                Position.X = (j * Game1.TileSize) + (Game1.TileSize) + ((int)Size.X / 2);
                            }
                            else
                            {
                                Position.X = (j * Game1.TileSize) - ((int)Size.X / 2);
                            }
                            hitSomethingX = true;
                        }
                    }
                }
            }
            // Collide with Objects
            enemy = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is BeamDoor)
                {
                    two = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                    if (two.Intersects(enemy))
                    {
                        if (Position.X > (int)Game1.CurrentLevel.LevelObjects[i].Position.X)
                        {
                            Position.X = (int)Game1.CurrentLevel.LevelObjects[i].Position.X + (int)Game1.CurrentLevel.LevelObjects[i].Size.X + ((int)Size.X / 2);
                        }
                        else
                        {
                            Position.X = (int)Game1.CurrentLevel.LevelObjects[i].Position.X - ((int)Size.X / 2);
                        }
                        hitSomethingX = true;
                    }
                }
            }
            // Velocities are reversed only after both passes. This keeps the X pass running with
            // the original X speed even if the Y pass found a hit.
            if (hitSomething)
            {
                Game1.playSoundCue("blank037", Position);
                Velocity.Y *= -1;
            }
            if (hitSomethingX)
            {
                Game1.playSoundCue("blank037", Position);
                Velocity.X *= -1;
            }

            // Faces unflipped while moving left and flipped while moving right or when X speed is
            // zero.
            if (Velocity.X < 0)
            {
                Se = SpriteEffects.None;
            }
            else
            {
                Se = SpriteEffects.FlipHorizontally;
            }

            base.Update(gameTime);
        }
        public override void Die()
        {
            Alive = false;

            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // The sheet is a single row of 20 by 20 cells. At scale 4 each draws 80 pixels wide,
            // centred by the (10, 10) origin.
            spriteBatch.Draw(Sprite, Position, new Rectangle(Frame * 20, 0, 20, 20), Color.White, 0, new Vector2(10, 10), 4, Se, Zdepth);
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            spriteBatch.Draw(Sprite, pos, new Rectangle(0, 0, 20, 20), Color.White, 0, new Vector2(10, 10), 4, SpriteEffects.None, Zdepth);
        }
    }
}
