/*
 * An enemy bullet that moves 5 px per update horizontally while riding a cosine wave of amplitude
 * 80 px, with a four-ghost fading trail. The constructor and Update work out the wave in local
 * coordinates and then add startOffset back, so the curve passes through the spawn point. Update
 * hands off to the base EnemyUpdate and GridCollision, and KillProjectile leaves particles and an
 * explosion.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_E_RedSine : Projectile
    {
        /// <summary>
        /// 2 moves right and 4 moves left. Any other value leaves the bullet in place, still
        /// animating.
        /// </summary>
        int Direction;
        Vector2 startOffset = Vector2.Zero;
        /// <summary>
        /// Trail positions from newest (lp) to oldest (lp4). They hold zero until filled.
        /// </summary>
        Vector2 lp;
        Vector2 lp2;
        Vector2 lp3;
        Vector2 lp4;
        /// <summary>
        /// Toggles between 0 and 1, so the trail shifts every second update.
        /// </summary>
        int tt;
        //===============================================================
        // Constructor
        //===============================================================
        public Bullet_E_RedSine(Vector2 position, int direction)
        {
            this.Position = position;
            this.Sprite = Game1.content.Load<Texture2D>("Sprites/Bullets/bullet-red-medium-14x14-2");
            this.Zdepth = 89 - ((float)Game1.RandomNumber.Next(1000)/100);
            Direction = direction;

            // Local X starts at 140, giving Y = −cos(1.75) · 80 ≈ 14.3. The bullet therefore
            // appears about 14 px below the given position. One wave spans 2π · 80 ≈ 503 px.
            startOffset = position - new Vector2(140f, 0);
            Position = new Vector2(140f, 0f);
            Position.Y = 0f + -(float)Math.Cos((Position.X / 80f)) * 80;
            Position += startOffset;
            Power = 4;
        }
        //===============================================================
        // Close
        //===============================================================
        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);

            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            this.Alive = false;
        }
        //===============================================================
        // Update
        //===============================================================
        public override void Update(GameTime gameTime)
        {
            if (tt == 1)
            {
                tt = 0;

                // Shifts the history before moving, so lp holds the position at the start of the
                // shifting update.
                lp4 = lp3;
                lp3 = lp2;
                lp2 = lp;
                lp = Position;
            }
            else
            {
                tt++;
            }

            // Removes the offset so the wave formula sees local X.
            Position -= startOffset;

            if (Direction == 2)
            {
                Position.X += 5;
                Position.Y = 0f + -(float)Math.Cos((Position.X / 80f)) * 80;
            }
            else if (Direction == 4)
            {
                Position.X -= 5;
                Position.Y = 0f + -(float)Math.Cos((Position.X / 80f)) * 80;
            }

            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 55)
            {
                Timer = 0;
                Frame += 1;

                if (Frame > 5)
                    Frame = 0;
            }

           
            // Restores world coordinates before the base helpers, which act on Position.
            Position += startOffset;
            EnemyUpdate();
            GridCollision();

        }
        //===============================================================
        // Draw
        //===============================================================
        public override void Draw(SpriteBatch spriteBatch)
        {
            // The head's scale is redrawn at random from 4 to 7 each frame, giving a flicker. The
            // ghosts are smaller, fade from 0.8 to 0.2 opacity, and sit slightly behind in depth.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * (14), 0, 14, 14), new Color(255, 255, 255), 0f, new Vector2(7, 7), (float)Game1.RandomNumber.Next(4, 8), SpriteEffects.None, this.Zdepth);

            spriteBatch.Draw(Sprite, lp, new Rectangle(Frame * (14), 0, 14, 14), new Color(255, 255, 255) * 0.8f, 0f, new Vector2(7, 7), (float)Game1.RandomNumber.Next(4, 7), SpriteEffects.None, this.Zdepth - 0.1f);
            spriteBatch.Draw(Sprite, lp2, new Rectangle(Frame * (14), 0, 14, 14), new Color(255, 255, 255) * 0.6f, 0f, new Vector2(7, 7), (float)Game1.RandomNumber.Next(4, 7), SpriteEffects.None, this.Zdepth - 0.2f);
            spriteBatch.Draw(Sprite, lp3, new Rectangle(Frame * (14), 0, 14, 14), new Color(255, 255, 255) * 0.4f, 0f, new Vector2(7, 7), (float)Game1.RandomNumber.Next(3, 6), SpriteEffects.None, this.Zdepth - 0.3f);
            spriteBatch.Draw(Sprite, lp4, new Rectangle(Frame * (14), 0, 14, 14), new Color(255, 255, 255) * 0.2f, 0f, new Vector2(7, 7), (float)Game1.RandomNumber.Next(2, 5), SpriteEffects.None, this.Zdepth - 0.4f);
        }
    }
}
