/*
 * Resolves an enemy laser within a single frame: one Update call keeps stepping the shot by its
 * velocity until Alive turns false, which the shown code does on a player hit or on leaving the
 * camera view. Draw is empty, so the visible result is the particles from KillProjectile and the
 * player's disintegration state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_E_LaserDisintigration: Projectile
    {
        public Bullet_E_LaserDisintigration(Vector2 position, Vector2 velocity) 
        {
            this.Position = position;
            this.Velocity = velocity;

            // Depth falls between 68.01 and 69.
            Zdepth = 69f - Game1.RandomNumber.Next(100) / 100f;
        }

        public override void KillProjectile(int x, int y)
        {
            this.Alive = false;

            // Horizontal motion takes priority: any nonzero X picks 4 or 2 by sign, only a purely
            // vertical shot picks 3 or 1, and zero velocity keeps 0.
            int particleDirection = 0;

            if (Velocity.X > 0)
            {
                particleDirection = 4;
            }
            else if (Velocity.X < 0) 
            {
                particleDirection = 2;
            }
            else if (Velocity.Y > 0)
            {
                particleDirection = 3;
            }
            else if (Velocity.Y < 0)
            {
                particleDirection = 1;
            }

            MakeParticles(Position, particleDirection);
        }

        public override void Update(GameTime gameTime)
        {
            // Each pass is one step of travel, so the whole flight finishes before Update returns.
            while (this.Alive)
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

                //collide with player
                if (Game1.player.MarioStarTIME < 1 && Game1.player.teleportState == 0
                    && Game1.player.disintegrateTimer < 1)
                {
                    // Hits register only when the player has no star time, is not teleporting and
                    // has disintegrateTimer below 1. Setting that timer to 900 therefore also
                    // blocks further laser hits until it falls below 1 again.
                    Rectangle Player = Game1.player.GetRectangle();
                    Rectangle Projectile = new Rectangle((int)Position.X - 4, (int)Position.Y - 4, 8, 8);

                    if (Player.Intersects(Projectile))
                    {
                        KillProjectile(-100, -100);
                        Game1.player.disintegrateTimer = 900;
                        Game1.playSoundCue("hero_disintigration", Position);
                        Game1.player.KillSoundFX();
                    }
                }

                //projectiles collision
                GridCollision();

                // The shot continues while inside the view; crossing any edge ends it here without
                // particles.
                if (!(Position.X > Game1.Camera.ViewArea.Right + 0 ||
                    Position.X < Game1.Camera.ViewArea.Left - 0
                    || Position.Y > Game1.Camera.ViewArea.Bottom + 0
                    || Position.Y < Game1.Camera.ViewArea.Top - 0))
                {
                    continue;
                }

                this.Alive = false;
            }

        }

        public override void Draw(SpriteBatch spriteBatch)
        {
           
        }
    }
}
