/*
 * Runs a large red enemy shot that bounces off solid tiles by flipping its vertical speed. It uses
 * its own grid check in place of the base GridCollision. Each update moves the shot, loops seven
 * frames, runs the base enemy handling, then tests nearby wall tiles. Drawing shows the shot at a
 * random scale, plus up to two trailing copies that each appear only on some frames.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_E_CrusherChestBouncer : Projectile
    {

        public Bullet_E_CrusherChestBouncer(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bullets/bullet-red-large14x14-2");
            // Next(1000)/100f ranges from 0 to 9.99, giving a depth in (79.01, 89].
            Zdepth = 89 - (Game1.RandomNumber.Next(1000) / 100f);
            FPS = 60;
            Width = 14;
            Height = 14;
            TotalFrames = 7;
            Center = new Vector2(Width / 2, Height / 2);
            Power = 5;
        }

        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
        }

        public override void Update(GameTime gameTime)
        {
            Position += Velocity;

            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Timer is compared with FPS (60) directly as milliseconds. The frame advances after
            // more than 60 ms and wraps from 6 back to 0.
            if (Timer > FPS)
            {
                Timer = 0;
                Frame = Frame + 1;
                if (Frame > TotalFrames - 1)
                {
                    Frame = 0;
                }
            }

            EnemyUpdate();

            GridCollision2();
        }

        public void GridCollision2()
        {
            // The grid is indexed [y, x], so dimension 0 is rows (height) and dimension 1 is
            // columns (width).
            int gridHeight = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int gridWidth = Game1.CurrentLevel.Grid_Collision.GetLength(1);

            // The loops below use exclusive upper bounds, so they test only the shot's own cell
            // and the one before it on each axis. For cell 3, left is 2 and right is 4, so x runs
            // over 2 and 3.
            int left = (int)(Position.X / Game1.TileSize) - 1;
            int right = (int)(Position.X / Game1.TileSize) + 1;
            int top = (int)(Position.Y / Game1.TileSize) - 1;
            int bottom = (int)(Position.Y / Game1.TileSize) + 1;

            // Clamping keeps the indexes inside the array, and width and height are valid as
            // exclusive loop bounds.
            if (left < 0) { left = 0; }
            if (right > gridWidth) { right = gridWidth; }
            if (top < 0) { top = 0; }
            if (bottom > gridHeight) { bottom = gridHeight; }

            // A 10x10 hitbox centred on the shot.
            Rectangle bulletHitBox = new Rectangle((int)(Position.X) - 5, (int)(Position.Y) - 5, 10, 10);
            Rectangle gridRectangle;

            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    //check for wall
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                    {
                        gridRectangle = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                        // Any wall tile hit flips only the Y speed, and X speed is left as it was.
                        if (bulletHitBox.Intersects(gridRectangle) || gridRectangle.Contains(bulletHitBox))
                        {
                            //play bounce sound and reverse the Y velocity
                            Game1.playSoundCue("crusher_bounceShotReflect", Position);
                            Velocity.Y *= -1;
                            // Setting y past the range ends the outer loop once the inner break
                            // runs, so the shot bounces at most once per update.
                            y = 99999; //break out of outermost loop
                            break;
                        }
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255), 0, Center, Game1.RandomNumber.Next(4,7), SpriteEffects.None, Zdepth);

            // Next(10) > 3 holds for 4 to 9, so each trailing copy is drawn on 6 of 10 frames. The
            // copies sit 4 and 8 velocities behind, with scales of 3 to 4 and 2 to 3.
            if (Game1.RandomNumber.Next(10) > 3)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - (Velocity * 4), new Rectangle(Frame * Width, 0, Width, Height), (new Color(255, 255, 255) * 0.6f), 0, Center, Game1.RandomNumber.Next(3,5), SpriteEffects.None, Zdepth - 0.1f);
            }

            if (Game1.RandomNumber.Next(10) > 3)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - (Velocity * 8), new Rectangle(Frame * Width, 0, Width, Height), (new Color(255, 255, 255) * 0.3f), 0, Center, Game1.RandomNumber.Next(2, 4), SpriteEffects.None, Zdepth - 0.2f);
            }
        }
    }
}
