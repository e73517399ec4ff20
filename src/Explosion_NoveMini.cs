/*
 * Short-lived effect that fires a ring of white enemy bullets outward at speed 6 on its first
 * frame step. It expires once its frame passes 11 and draws nothing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Explosion_NoveMini : Explosion
    {
        public Explosion_NoveMini(Vector2 position)
        {
            Position = position;
        }
        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 55)
            {
                Frame++;
                Timer = 0;
                if (Frame == 1 || Frame == 1)
                    for (float i = 0; i < MathHelper.TwoPi; i += (MathHelper.TwoPi / 8))
                    {
                        // The angle i runs clockwise from straight up on screen: i = 0 gives (0,
                        // -6), and i = TwoPi/4 gives (6, 0).
                        Game1.allProjectiles.Add(new Bullet_E_WhiteSmall(Position, new Vector2((float)Math.Sin(i), (float)-Math.Cos(i)) * 6));
                    }
                if (Frame > 11)
                    Alive = false;
            }

        }
       
        
        public override void Draw(SpriteBatch spriteBatch)
        {
        }
   
    }
}
