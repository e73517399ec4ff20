/*
 * Acts as an undrawn player projectile that moves by its velocity each tick. It dies after 140 ms
 * of game time, on leaving the camera view, or on hitting something. Each Update first checks
 * lifetime and bounds, then tests a 32 by 32 box centred on Position against armed floating bombs
 * and against enemies whose Health is above -1, and finally runs GridCollision.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_P_Invisible : Projectile
    {
        public Bullet_P_Invisible(Vector2 position, Vector2 velocity)
        {
            this.Position = position;
            this.Velocity = velocity;
            // Depth falls between 68.01 and 69, which spreads bullets slightly apart in draw
            // order.
            Zdepth = 69 - (Game1.RandomNumber.Next(100) / 100f);
            Power = 1;
        }

        /// <summary>
        /// The x and y arguments are ignored, and the particles are made at the bullet's own
        /// position.
        /// </summary>
        public override void KillProjectile(int x, int y)
        {
            Alive = false;
            MakeParticles(Position, 0);
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (Timer > 140)
            {
                Alive = false;
            }

            Position += Velocity;

            if (Position.X > Game1.Camera.ViewArea.Right || Position.X < Game1.Camera.ViewArea.Left || Position.Y > Game1.Camera.ViewArea.Bottom || Position.Y < Game1.Camera.ViewArea.Top)
            {
                Alive = false;
            }

            Rectangle projectileRectangle = new Rectangle((int)Position.X - 16, (int)Position.Y - 16, 32, 32);
            Rectangle objectRectangle;

            foreach (LevelObject item in Game1.CurrentLevel.LevelObjects)
            {
                // Only bombs in state 0 react. Setting the state to -1 stops the same bomb from
                // exploding again on later hits.
                if (item.GetType().Name == "FloatingBomb" && ((FloatingBomb)item).state == 0)
                {
                    // Bomb boxes start at the bomb's Position and extend 64 pixels, while the
                    // bullet box is centred on the bullet.
                    objectRectangle = new Rectangle((int)item.Position.X, (int)item.Position.Y, 64, 64);

                    if (projectileRectangle.Intersects(objectRectangle))
                    {
                        ((FloatingBomb)item).state = -1;
                        // The explosion is placed 32 pixels up and left of the bomb's position.
                        Game1.explosions.Add(new Explosion_Normal(((FloatingBomb)item).Position - new Vector2(32f)));
                        Game1.playSoundCue("explosion_grenadeFrag", Position);
                        Alive = false;
                    }
                }
            }

            // The loop does not stop after a hit, so one bullet can reach several overlapping
            // enemies in the same tick.
            for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
            {
                if (Game1.CurrentLevel.Enemies[i].Health > -1)
                {
                    objectRectangle = new Rectangle((int)Game1.CurrentLevel.Enemies[i].Position.X - (int)Game1.CurrentLevel.Enemies[i].Size.X / 2, (int)Game1.CurrentLevel.Enemies[i].Position.Y - (int)Game1.CurrentLevel.Enemies[i].Size.Y / 2, (int)Game1.CurrentLevel.Enemies[i].Size.X, (int)Game1.CurrentLevel.Enemies[i].Size.Y);
                    if (projectileRectangle.Intersects(objectRectangle))
                    {
                        Game1.CurrentLevel.Enemies[i].ProjectileCollision(this);
                        Alive = false;
                    }
                }
            }

            GridCollision();
        }

        /// <summary>
        /// Draws nothing, which is what makes the bullet invisible.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {

        }
    }
}
