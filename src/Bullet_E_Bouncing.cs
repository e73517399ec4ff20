/*
 * Simulates an enemy bullet that falls under gravity, bounces off the tops of solid grid tiles and
 * bursts on any other tile contact. Update animates the sprite and adjusts velocity. It then moves
 * and tests the collision grid one axis at a time: the vertical pass can bounce or kill, and the
 * horizontal pass only kills. Draw renders a flickering trail of copies behind the bullet.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Linq;

namespace SYSAZA
{
    class Bullet_E_Bouncing : Projectile
    {
        public Bullet_E_Bouncing(Vector2 position, Vector2 velocity)
        {
            this.Position = position;
            this.Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/BouncerBot/bullet-11x11");
            // Next(1000) gives 0 to 999, so the depth lands between 59.01 and 69.
            Zdepth = 69f - Game1.RandomNumber.Next(1000) / 100f;
            Power = 10;
        }

        /// <summary>
        /// The coordinates passed in are ignored; each call plays the sound, emits particles and
        /// adds an explosion at the current position before clearing Alive.
        /// </summary>
        public override void KillProjectile(int x, int y)
        {
            Game1.playSoundCue("blank053", Position);

            MakeParticles(Position, 22);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));

            this.Alive = false;
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            // Frames step once more than 80 ms have built up and wrap from 3 to 0, matching the
            // four 11-pixel cells Draw cuts from the sheet.
            if (Timer > 80)
            {
                Timer = 0;

                Frame++;

                if (Frame > 3)
                {
                    Frame = 0;
                }
            }

            // Gravity adds 0.2 per update only while downward speed is under 16, so falling speed
            // tops out just below 16.2.
            if (Velocity.Y < 16)
            {
                Velocity.Y += .2f;
            }

            // While rising faster than 1, horizontal speed grows 2% per update; while falling
            // faster than 1, it shrinks 2% until its size reaches 1.4. Between -1 and 1 it is left
            // alone.
            if (Velocity.Y < -1)
            {
                if (Velocity.X < 0.8 || Velocity.X > -0.8)
                {
                    Velocity.X *= 1.02f;
                }
            }
            else if (Velocity.Y > 1)
            {
                if (Velocity.X < -1.4 || Velocity.X > 1.4)
                {
                    Velocity.X *= 0.98f;
                }
            }

            EnemyUpdate();

            int gridRows = (Game1.CurrentLevel.Grid_Collision).GetLength(0);
            int gridColumns = (Game1.CurrentLevel.Grid_Collision).GetLength(1);

            // Moving and testing the vertical axis first lets a hit count as landing, while the
            // later horizontal pass treats contact as side contact.
            Position.Y += Velocity.Y;

            //gridcollision
            int XMin = (int)(Position.X / Game1.TileSize) - 1;
            int XMax = (int)(Position.X / Game1.TileSize) + 1;
            int YMin = (int)(Position.Y / Game1.TileSize) - 1;
            int YMax = (int)(Position.Y / Game1.TileSize) + 1;

            // The tile window is clamped so the [y, x] lookups stay inside the grid. It is
            // computed from the position after the vertical move and reused for the horizontal
            // pass.
            if (XMin < 0)
                XMin = 0;
            if (XMax > gridColumns)
                XMax = gridColumns;

            if (YMin < 0)
                YMin = 0;
            if (YMax > gridRows)
                YMax = gridRows;

            Rectangle colPro = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);

            for (int y = YMin; y < YMax; y++)
                for (int x = XMin; x < XMax; x++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                    {
                        Rectangle tile = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                        if (colPro.Intersects(tile) || tile.Contains(colPro))
                        {
                            //bounce
                            //kill projectile, unless ith is moving verticallly, in which case bounce
                            if (Position.Y < y * Game1.TileSize + 32)
                            {
                                Velocity.Y = -7.5f;
                                // Putting the centre 6 pixels above the tile top leaves the
                                // 5-pixel half-size box 1 pixel clear. The fixed -7.5 upward speed
                                // gives every bounce the same height.
                                Position.Y = y * Game1.TileSize - 6;
                                Game1.playSoundCue("bulletDeflect", Position);
                            }
                            else
                            {
                                KillProjectile(-1, -1);
                            }
                        }
                    }
                }

            // Any solid tile touched after the horizontal move destroys the bullet, so walls stop
            // it while floors bounce it.
            Position.X += Velocity.X;

            colPro = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);

            for (int y = YMin; y < YMax; y++)
                for (int x = XMin; x < XMax; x++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                    {
                        Rectangle tile = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                        if (colPro.Intersects(tile) || tile.Contains(colPro))
                        {
                            KillProjectile(-1, -1);
                        }
                    }
                }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Copies are placed back along the velocity, with random integer scales that shrink
            // for farther copies and change every draw; the origin of 6 centres each 11-pixel
            // cell.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 11, 0, 11, 11), Color.White, 0, new Vector2(6), Game1.RandomNumber.Next(6, 9), SpriteEffects.None, 99f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - (Velocity) * 2, new Rectangle(Frame * 11, 0, 11, 11), Color.White, 0, new Vector2(6), Game1.RandomNumber.Next(5, 8), SpriteEffects.None, 98f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - (Velocity) * 4, new Rectangle(Frame * 11, 0, 11, 11), Color.White, 0, new Vector2(6), Game1.RandomNumber.Next(4, 7), SpriteEffects.None, 97f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - (Velocity) * 2, new Rectangle(Frame * 11, 0, 11, 11), Color.White, 0, new Vector2(6), Game1.RandomNumber.Next(3, 6), SpriteEffects.None, 96f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - (Velocity) * 6, new Rectangle(Frame * 11, 0, 11, 11), Color.White, 0, new Vector2(6), Game1.RandomNumber.Next(2, 5), SpriteEffects.None, 95f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - (Velocity) * 8, new Rectangle(Frame * 11, 0, 11, 11), Color.White, 0, new Vector2(6), Game1.RandomNumber.Next(1, 4), SpriteEffects.None, 99f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - (Velocity) * 10, new Rectangle(Frame * 11, 0, 11, 11), Color.White, 0, new Vector2(6), Game1.RandomNumber.Next(1, 3), SpriteEffects.None, 94f);
        }
    }
}
