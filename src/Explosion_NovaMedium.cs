/*
 * Acts as an invisible bullet spawner: Update steps a frame every 66 ms, fires a ring of small
 * white bullets on frames 1, 5 and 8, and clears Alive past frame 13.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Explosion_NovaMedium : Explosion
    {
        public Explosion_NovaMedium(Vector2 position)
        {
            this.Position = position;    
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (Timer > 66)
            {

                Frame += 1;

                Timer = 0;

                if (Frame == 1 || Frame == 5 || Frame == 8)
                {
                    // Angles step by π/4 from straight up, turning clockwise on screen: i = 0
                    // gives (0, -6) and i = π/2 gives (6, 0).
                    for (float i = 0; i < (float)(2 * Math.PI); i += (float)Math.PI/4)
                    {
                        Game1.allProjectiles.Add(new Bullet_E_WhiteSmall(
                            Position,
                            new Vector2((float)Math.Sin(i), (float)-Math.Cos(i)) * 6));
                    }
                }

                if (Frame > 13)
                {
                    this.Alive = false;
                }
            }

        }

        public override void Draw(SpriteBatch spriteBatch)
        {

        }


    }



}
