/*
 * Drives a burst that draws nothing and works only through timed frames. Each time more than 66 ms
 * have built up it advances one frame. It fires a ring of scaled blue bullets on frame 1 and deals
 * player damage in a 220-pixel square around its position on frames 2 and 6. It ends after frame
 * 13.
 */
using System;
using SYSAZA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class Explosion_NovaM_PlusDamage : Explosion
    {
        public Explosion_NovaM_PlusDamage(Vector2 position)
        {
            this.Position = position;
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 66f)
            {
                Frame++;
                Timer = 0f;

                if (Frame == 2 || Frame == 6)
                {
                    // The box is centred on the position, 110 pixels each way, and the current
                    // frame number is passed with it.
                    PlayerCausedExplosion(new Rectangle((int)Position.X - 110, (int)Position.Y - 110, 220, 220), Frame);
                }
                if (Frame == 1)
                {
                    // Steps of π/6 place a bullet every 30 degrees. The direction (sin i, -cos i)
                    // starts straight up at i = 0 and turns clockwise on screen, with a speed of
                    // 6.
                    for (float i = 0f; i < MathHelper.TwoPi; i+=MathHelper.Pi/6f)
                    {
                        Bullet_P_BlueMedium p = new Bullet_P_BlueMedium(Position, new Vector2((float)Math.Sin(i),-(float)Math.Cos(i)) * 6);
                        p.scaleOn = true;
                        Game1.allProjectiles.Add(p);
                    }
                }
                // The explosion dies on the 14th frame step, a little under a second after it is
                // created.
                if (Frame > 13)
                {
                    Alive = false;
                }
            }


        }

        public override void Draw(SpriteBatch spriteBatch)
        {

        }
    }
}
