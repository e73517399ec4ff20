/*
 * Explosion that draws nothing; on its first frame step it fires a ring of eight
 * Bullet_E_RedMedium shots at speed 6, then ends after twelve steps.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Explosion_Enemy_NovaSmall : Explosion
    {
        /// <summary>
        /// Copied into each ring bullet's Power, so a change must be made before the first frame
        /// step.
        /// </summary>
        public int bulletDamage = 2;
        public Explosion_Enemy_NovaSmall(Vector2 position)
        {
            Position = position;
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // A frame step happens once more than 41 ms have built up.
            if (Timer > 41)
            {
                Frame++;
                Timer = 0;

                if (Frame == 1)
                {
                    // Steps of a quarter of pi below two pi give eight angles. Sin for X and
                    // negative cos for Y make angle 0 point up and pi/2 point right.
                    for (float f = 0; f < 6.2831855f; f += 0.7853982f)
                    {
                        Bullet_E_RedMedium bullet = new Bullet_E_RedMedium(Position, new Vector2((float)Math.Sin(f), -(float)Math.Cos(f)) * 6);
                        bullet.Power = bulletDamage;
                        Game1.allProjectiles.Add(bullet);
                    }
                }

                if (Frame > 11)
                {
                    // Frame reaches 12 after twelve steps, at least 12 × 42 ms.
                    Alive = false;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            
        }
    }
}
