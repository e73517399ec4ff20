/*
 * An explosion that draws nothing itself and advances Frame after each 55+ ms: before frame 1 it
 * sprays a rubble particle every update, on reaching frame 1 it fires eight bullets in a ring,
 * every Update spent on frame 2 applies PlayerCausedExplosion over a 192x192 square centred on
 * Position, and reaching frame 12 ends it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace SYSAZA
{
    public class Explosion_NovaS_PlusDamage : Explosion
    {
        public Explosion_NovaS_PlusDamage(Vector2 position)
        {
            Position = position;
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (Frame < 1) //Spawn in some particles to make it look like rubble
            {
                Vector2 pPos = new Vector2(Game1.RandomNumber.Next((int)Position.X, (int)Position.X + 32), Game1.RandomNumber.Next((int)Position.Y, (int)Position.Y + 32));
                Game1.particles.Add(new Particle(pPos, new Vector2(Game1.RandomNumber.Next(-2, 2), Game1.RandomNumber.Next(-2, 2)), 16, 16, 255, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", Game1.RandomNumber.Next((int)Zdepth - 10, (int)Zdepth + 10) + 0.033f, 8));
            }


            if (Frame == 2)
            {
                PlayerCausedExplosion(new Rectangle((int)Position.X -96, (int)Position.Y -96, 96 * 2, 96 * 2), Frame);
            }


            if (Timer > 55)
            {
                Frame ++;
                Timer = 0;
                if (Frame == 1 || Frame == 1)
                {
                    // i takes 0, π/4 up to 7π/4: eight headings, where (sin, -cos) points i = 0
                    // straight up and turns clockwise on screen, each at speed 6.
                    for (float i = 0; i < MathHelper.TwoPi; i += MathHelper.PiOver4)
                    {
                        Game1.allProjectiles.Add(new Bullet_E_WhiteSmall(Position, new Vector2((float)Math.Sin(i), -(float)Math.Cos(i)) * 6));
                    }
                }


                if (Frame > 11)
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
