/*
 * Player bullet with a four-step animation and two fading trail copies. While scaleOn is true, it
 * draws at startScale, which shrinks by one per animation tick from 12 to 3 and then turns scaleOn
 * off. Otherwise it draws at random scales on every draw. base.Update runs after the animation
 * step. Death adds particles and an explosion only at positive coordinates, and it always plays a
 * sound.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_P_BlueMedium : Projectile
    {
        /// <summary>
        /// Starts false, and nothing in this class sets it to true. So the shrinking draw happens
        /// only when another caller turns it on.
        /// </summary>
        public bool scaleOn;
        int startScale = 12;
        public Bullet_P_BlueMedium(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            Zdepth = 66 - (Game1.RandomNumber.Next(100)/100f);
            Power = 12;
        }
        public override void Update(GameTime gameTime)
        {

            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 55)
            {
                // Example: starting from 12, nine ticks of more than 55 ms bring startScale to 3.
                // That last step clears scaleOn, and later ticks leave startScale at 3.
                if (startScale > 3)
                {
                    startScale--;
                    if (startScale == 3)
                        scaleOn = false;
                }
                Timer = 0;
                Frame++;
                if (Frame > 3)
                    Frame = 0;
            }

            base.Update(gameTime);
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (scaleOn)
            {
                // Frame / 2 uses integer division, so frames 0 and 1 show column 0 and frames 2
                // and 3 show column 1. Each image holds for two ticks.
                spriteBatch.Draw(Game1.Texturer.bulletPbluemedium, new Vector2((int)Position.X, (int)Position.Y),
                   new Rectangle(Frame / 2 * 14, 0, 14, 14),
                   Color.White,
                   0,
                   new Vector2(7, 7),
                   (startScale),
                   SpriteEffects.None,
                   Zdepth);
                // The trail copies sit 3 and 6 velocity steps behind, at 60% and 30% opacity, and
                // are one and two scale steps smaller.
                spriteBatch.Draw(Game1.Texturer.bulletPbluemedium, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 3,
                    new Rectangle(Frame / 2 * 14, 0, 14, 14),
                    Color.White * .6f,
                    0,
                    new Vector2(7, 7),
                    (startScale - 1),
                    SpriteEffects.None,
                    Zdepth);
                spriteBatch.Draw(Game1.Texturer.bulletPbluemedium, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 6,
                    new Rectangle(Frame / 2 * 14, 0, 14, 14),
                    Color.White * .3f,
                    0,
                    new Vector2(7, 7),
                    (startScale - 2),
                    SpriteEffects.None,
                    Zdepth);
            }
            else
            {
                // The scales come from Next(4, 7), Next(3, 6) and Next(2, 5), giving 4-6, 3-5 and
                // 2-4. They are re-rolled on every draw.
                spriteBatch.Draw(Game1.Texturer.bulletPbluemedium, new Vector2((int)Position.X, (int)Position.Y),
               new Rectangle(Frame / 2 * 14, 0, 14, 14),
               Color.White,
               0,
               new Vector2(7, 7),
              (Game1.RandomNumber.Next(4,7)),
               SpriteEffects.None,
               Zdepth);
                spriteBatch.Draw(Game1.Texturer.bulletPbluemedium, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 3,
                    new Rectangle(Frame / 2 * 14, 0, 14, 14),
                    Color.White * .6f,
                    0,
                    new Vector2(7, 7),
                 (Game1.RandomNumber.Next(3, 6)),
                    SpriteEffects.None,
                    Zdepth);
                spriteBatch.Draw(Game1.Texturer.bulletPbluemedium, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 6,
                    new Rectangle(Frame / 2 * 14, 0, 14, 14),
                    Color.White * .3f,
                    0,
                    new Vector2(7, 7),
                    (Game1.RandomNumber.Next(2, 5)),
                    SpriteEffects.None,
                    Zdepth);
            }
        }
        public override void KillProjectile(int x, int y)
        {
            Alive = false;
            // Particles and the explosion need X and Y both above 0; the sound plays either way.
            if (Position.X > 0 && Position.Y > 0)
            {
                MakeParticles(Position, 0);
                Game1.explosions.Add(new Explosion_SmallCircle(Position));
            }
            Alive = false;
            Game1.playSoundCue("blank044", Position);
        }
    }
}
