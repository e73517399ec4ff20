/*
 * An enemy bullet that moves 5 pixels sideways per update while its height follows a cosine wave
 * of amplitude 80, drawn with four fading afterimages. The wave is computed in local coordinates.
 * Update subtracts startOffset, steps X and recomputes Y from X, then adds the offset back before
 * EnemyUpdate and GridCollision run. Every second Update shifts a four-slot position history, and
 * Draw renders that history as the trail.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    class Bullet_E_RedSineNeg : Projectile
    {
        private int Direction; //2 = moves right, 4 = moves left
        public Bullet_E_RedSineNeg(Vector2 position, int direction)
        {
            Position = position;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bullets/bullet-red-medium-14x14-2");
            Zdepth = 89 - (Game1.RandomNumber.Next(1000) / 100f);
            Direction = direction;
            // startOffset maps local X 140 onto the spawn X, so the wave begins at local X 140
            // rather than 0.
            startOffset = position - new Vector2(140, 0);
            Position = new Vector2(140, 0);
            Position.Y = 0 + -(float)Math.Cos(Position.X / 80) * 80;
            Position += startOffset;
            Power = 4;
        }
        /// <summary>
        /// Trail history with the newest entry in lp. All four slots start at Vector2.Zero until
        /// updates fill them.
        /// </summary>
        Vector2 lp = Vector2.Zero;
        Vector2 lp2 = Vector2.Zero;
        Vector2 lp3 = Vector2.Zero;
        Vector2 lp4 = Vector2.Zero;
        /// <summary>
        /// Toggles between 0 and 1 so the history shifts only on every second Update.
        /// </summary>
        int tt = 0;
        Vector2 startOffset = Vector2.Zero;
        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
        }

        public override void Update(GameTime gameTime)
        {
           


            if (tt == 1)
            {
                tt = 0;
                lp4 = lp3;
                lp3 = lp2;
                lp2 = lp;
                // lp receives the position from before this update's move.
                lp = Position;
                
            }
            else
            {
                tt++;
            }

            Position -= startOffset;

            // In local space Y becomes cos(X/80)*80. One full wave spans 2π·80, about 503 pixels
            // of X, or roughly 100 updates at 5 pixels each. A Direction other than 2 or 4 leaves
            // the local position unchanged.
            if (Direction == 2)
            {
                Position.X += 5;
                Position.Y = 0 + -(float)Math.Cos(Position.X / 80) * 80 * -1;
            }
            else if (Direction == 4)
            {
                Position.X -= 5;
                Position.Y = 0 + -(float)Math.Cos(Position.X / 80) * 80 * -1;
            }
            Timer += (float)gameTime.ElapsedGameTime.Milliseconds;
            // Frames advance after more than 55 ms and wrap after frame 5, giving six frames in
            // all.
            if (Timer > 55)
            {
                Timer = 0;
                Frame++;
                if (Frame > 5)
                {
                    Frame = 0;
                }
            }


            Position += startOffset;
            EnemyUpdate();
            GridCollision();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The main sprite is drawn at a random scale of 4 to 7. The ghosts follow with alpha
            // stepping down from 0.8 to 0.2 and depth lowered by 0.1 each, so they sort apart from
            // it.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 14, 0, 14,14), new Color(255,255,255), 0f, new Vector2(7,7), Game1.RandomNumber.Next(4,8), SpriteEffects.None, Zdepth);
            spriteBatch.Draw(Sprite, lp, new Rectangle(Frame * 14, 0, 14, 14), new Color(255, 255, 255) * 0.8f, 0f, new Vector2(7, 7), Game1.RandomNumber.Next(4, 7), SpriteEffects.None, Zdepth - 0.1f);
            spriteBatch.Draw(Sprite, lp2, new Rectangle(Frame * 14, 0, 14, 14), new Color(255, 255, 255) * 0.6f, 0f, new Vector2(7, 7), Game1.RandomNumber.Next(4, 7), SpriteEffects.None, Zdepth - 0.2f);
            spriteBatch.Draw(Sprite, lp3, new Rectangle(Frame * 14, 0, 14, 14), new Color(255, 255, 255) * 0.4f, 0f, new Vector2(7, 7), Game1.RandomNumber.Next(3, 6), SpriteEffects.None, Zdepth - 0.3f);
            spriteBatch.Draw(Sprite, lp4, new Rectangle(Frame * 14, 0, 14, 14), new Color(255, 255, 255) * 0.2f, 0f, new Vector2(7, 7), Game1.RandomNumber.Next(2, 5), SpriteEffects.None, Zdepth - 0.4f);
        }
    }
}
