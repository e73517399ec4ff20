/*
 * Enemy projectile whose Update moves it step by step inside a loop until it is no longer alive,
 * testing the camera view and the player on every step. Its Draw renders nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_E_Laser : Projectile
    {
        /// <summary>
        /// Steps left before the view test starts, so the first 15 steps never remove the bullet
        /// even when it is off screen.
        /// </summary>
        int rancount = 15;
        public Bullet_E_Laser(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            // Next(100) gives 0 to 99, so the depth falls between 68.01 and 69.
            Zdepth = 69 - (Game1.RandomNumber.Next(100) / 100f);
            Power = 5;
        }
        public override void KillProjectile(int x, int y)
        {
            // The explosion appears only while the player's damageTimer is below 1.
            if (Game1.player.damageTimer < 1)
                Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
        }
        public override void Update(GameTime gameTime)
        {
            while (Alive)
            {
                Position += Velocity;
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

                if (rancount > 0)
                    rancount--;
                else if (Position.X > Game1.Camera.ViewArea.Right ||
            Position.X < Game1.Camera.ViewArea.Left ||
             Position.Y > Game1.Camera.ViewArea.Bottom ||
              Position.Y < Game1.Camera.ViewArea.Top)
                    Alive = false;

                if (Game1.player.Health > 0)
                    PlayerCollision();
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
        }
    }
}
