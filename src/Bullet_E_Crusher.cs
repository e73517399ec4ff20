/*
 * A large red enemy bullet that moves in a straight line, loops a seven-frame animation and then
 * hands off to the shared enemy-projectile update and tile collision. When it is killed it
 * scatters particles, adds a small circular explosion and marks itself dead. Each draw renders the
 * bullet at a random scale and may add up to two fading copies trailing behind it along its
 * velocity.
 */
using System;
using System.Linq;
using SYSAZA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    class Bullet_E_Crusher : Projectile
    {

        public Bullet_E_Crusher(Vector2 position, Vector2 velocity)
        {
            this.Position = position;

            this.Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bullets/bullet-red-large14x14-2");
            // Next(1000) gives 0 to 999, so the depth falls between 89 and 79.01; a roll of 250
            // gives 86.5, which spreads overlapping bullets across slightly different layers.
            this.Zdepth = (89) - ((float)(Game1.RandomNumber.Next(1000)) / 100f);
            // Update compares this against accumulated milliseconds, so 60 means a frame change
            // once more than 60 ms have built up.
            this.FPS = 60;
            this.Width = 14;
            this.Height = 14;
            this.TotalFrames = 7;
            // Integer division: 14 / 2 = 7, so the origin is (7, 7), the middle of one frame.
            this.Center = new Vector2(Width / 2, Height / 2);
            this.Power = 4;
        }

        public override void KillProjectile(int x,int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(this.Position));
            Alive = false;
        }


        public override void Update(GameTime gameTime)
        {
            // The step is per update call and is not scaled by elapsed time.
            Position += Velocity;


            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > FPS)
            {

                Timer = 0f;
                Frame++;
                // With seven frames the strip runs through indexes 0 to 6 and then wraps back to
                // 0.
                if (Frame > TotalFrames-1)
                {
                    Frame = 0;
                }
            }


            EnemyUpdate();
            GridCollision();
        }

        public void GridCollision2()
        {
            int height = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int width = Game1.CurrentLevel.Grid_Collision.GetLength(1);


            // The end bounds are exclusive, so only the tile under the bullet and the one before
            // it are scanned on each axis; for a tile index of 3 that is columns 2 and 3.
            int xStart = (int)(Position.X / Game1.TileSize) - 1;
            int xEnd = (int)(Position.X / Game1.TileSize) + 1;

            int yStart = (int)(Position.Y / Game1.TileSize) - 1;
            int yEnd = (int)(Position.Y / Game1.TileSize) + 1;
            if (xStart < 0)
            {
                xStart = 0;
            }
            // These clamps keep the scan inside the grid array near the level edges.
            if (xEnd > width)
            {
                xEnd = width;
            }
            if (yStart < 0)
            {
                yStart = 0;
            }
            if (yEnd > height)
            {
                yEnd = height;
            }

            // The hit box is 10 by 10 and centred on the position, so it is smaller than the 14 by
            // 14 frame.
            Rectangle projectileBoundsX = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);
            for (int i = yStart; i < yEnd; i++)
            {
                for (int j = xStart; j < xEnd; j++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 1)
                    {

                        Rectangle _rect = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (projectileBoundsX.Intersects(_rect) || _rect.Contains(projectileBoundsX))
                        {
                            // Only the vertical direction flips, so the bullet bounces off floors
                            // and ceilings while keeping its horizontal speed.
                            Velocity.Y *= -1;
                            // Setting i to yEnd and breaking ends both loops, so the velocity
                            // flips once per call even when several tiles overlap.
                            i = yEnd;
                            break;
                        }

                    }
                }
            }

        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Next(4, 7) returns 4, 5 or 6, so the drawn scale flickers from draw to draw.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255), 0f, Center, (float)Game1.RandomNumber.Next(4, 7), SpriteEffects.None, Zdepth);
            // Next(10) > 3 is true for 6 of its 10 values, so each trail copy shows in about 60%
            // of draws.
            if (Game1.RandomNumber.Next(10) > 3)
            {
                // This copy sits two velocity steps behind at 60% opacity, with a slightly lower
                // depth than the bullet.
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y)-(Velocity*2), new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255)*0.6f, 0f, Center, (float)Game1.RandomNumber.Next(3, 6), SpriteEffects.None, Zdepth-.1f);
            }
            if (Game1.RandomNumber.Next(10) > 3)
            {
                // This copy sits four steps behind at 30% opacity, with a depth lower again.
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - (Velocity * 4), new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255) * 0.3f, 0f, Center, (float)Game1.RandomNumber.Next(2, 5), SpriteEffects.None, Zdepth - .2f);
            }


        }
    }
}
