/*
 * A small player bullet that animates, turns toward its main axis of travel and bursts with
 * particles and an explosion when killed. The skip count makes its first Update run extra base
 * movement steps.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

using Steamworks;

namespace SYSAZA
{
    class Bullet_P_RegularSmall : Projectile
    {
        /// <summary>
        /// Extra base.Update steps used up during the first Update: 2 gives three steps, and later
        /// calls give one.
        /// </summary>
        byte skip;
        float bulletRot = 0;
        SpriteEffects sE;
        public Bullet_P_RegularSmall(Vector2 position, Vector2 velocity, byte ski)
        {
            this.Position = position;
            this.Velocity = velocity;
            this.Zdepth = 66f - ((float)Game1.RandomNumber.Next(100) / 100.0f);
            this.Power = 4;
            skip = ski;
        }

        public override void KillProjectile(int x, int y)
        {
            this.Alive = false;
            MakeParticles(Position, 0);
            Game1.explosions.Add(new Explosion_SmallCircle(this.Position));
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (Timer > 55)
            {
                Timer = 0;
                Frame++;
                if (Frame > 3)
                {
                    Frame = 0;
                }
                
            }

            bulletRot = 0;
            // Comparing squares compares absolute speeds, so a bullet moving more vertically than
            // horizontally turns 90 degrees.
            if (Velocity.Y*Velocity.Y > Velocity.X * Velocity.X)
            {
                bulletRot = MathHelper.PiOver2;
            }

            sE = SpriteEffects.None;
            // Either a negative X speed or a negative Y speed produces FlipHorizontally.
            if (Velocity.X < 0)
            {
                sE = SpriteEffects.FlipHorizontally;
            }
            if (Velocity.Y < 0)
            {
                sE = SpriteEffects.FlipHorizontally | sE;
            }

			base.Update(gameTime);
            // Each extra step also advances the animation timer, and the loop stops early if a
            // step kills the bullet.
            while (skip > 0 && Alive == true)
            {
                skip--;

                Timer += gameTime.ElapsedGameTime.Milliseconds;

                if (Timer > 55)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 3)
                    {
                        Frame = 0;
                    }

                }
                base.Update(gameTime);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.Texturer.bulletPregularsmall, new Vector2((int)this.Position.X, (int)this.Position.Y),
                new Rectangle(Frame*23, 0, 23, 18),
                new Color(255, 255, 255), bulletRot, new Vector2(12, 9), new Vector2(2, 4), sE, Zdepth);
        }
    }
}
