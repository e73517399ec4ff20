/*
 * A player shell that flies by its velocity under gravity and horizontal drag. It vanishes without
 * effects when it leaves the camera view and ignores tiles for its first 300 ms. It hits enemies
 * every update; when it is destroyed through KillProjectile it leaves particles and an explosion.
 * Draw adds two fading ghosts behind it along its current velocity.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_P_InsideMortar : Projectile
    {
        /// <summary>
        /// Milliseconds of game time left before tile collision starts. Enemy collision is not
        /// delayed.
        /// </summary>
        int collisionIgnore = 300;
        //===============================================================
        // Constructor
        //===============================================================
        public Bullet_P_InsideMortar(Vector2 position, Vector2 velocity)
        {
            this.Position = position;
            this.Velocity = velocity;

            this.Sprite = Game1.content.Load<Texture2D>("Sprites/Bullets/bullet-blue-medium-14x14-2");

            Zdepth = 69 - (Game1.RandomNumber.Next(100)/100f);
            Power = 5;
        }
        //===============================================================
        // Close
        //===============================================================
        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);

            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            this.Alive = false;
        }
        //===============================================================
        // Update
        //===============================================================
        public override void Update(GameTime gameTime)
        {
            Position += Velocity;


            #region DeathIfOffCam
            // Leaving the camera's view area ends the shell quietly, with no explosion.
            if (Position.X > Game1.Camera.ViewArea.Right || Position.X < Game1.Camera.ViewArea.Left || Position.Y > Game1.Camera.ViewArea.Bottom || Position.Y < Game1.Camera.ViewArea.Top)
            {
                Alive = false;
            }
            #endregion
            #region Velcoity
            // Horizontal speed loses 0.1 per update until its size is 1 or less; from 6 that takes
            // 50 updates. Vertical speed gains 0.5 per update while under 14. Launched at −8, the
            // shell rises for 16 updates and needs 28 more to reach a 14 fall speed.
            if (Velocity.X > 1)
            {
                Velocity.X -= 0.10f;
            }
            if (Velocity.X < -1)
            {
                Velocity.X += 0.10f;
            }
            if (Velocity.Y < 14)
            {
                Velocity.Y += 0.5f;
            }
            #endregion
            #region Collision
            EnemyCollision();

            // Counts down by elapsed time and only then checks tiles, so the shell passes through
            // walls near where it was fired.
            if (collisionIgnore > 0)
            {
                collisionIgnore -= gameTime.ElapsedGameTime.Milliseconds;
            }
            else
            {
                GridCollision();
            }
            #endregion
        }
        //===============================================================
        // Draw
        //===============================================================
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Ghosts sit 4 and 2 velocity steps behind at 0.3 and 0.6 opacity and draw just
            // beneath the shell.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - (Velocity * 4), new Rectangle(Frame * (14), 0, (14), (14)), Color.White * 0.3f, 0f, new Vector2(7, 7), 4f, SpriteEffects.None, this.Zdepth - 0.2f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - (Velocity * 2), new Rectangle(Frame * (14), 0, (14), (14)), Color.White * 0.6f, 0f, new Vector2(7, 7), 4f, SpriteEffects.None, this.Zdepth - 0.1f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * (14), 0, (14), (14)), Color.White, 0f, new Vector2(7, 7), 4f, SpriteEffects.None, this.Zdepth);
        }
    }
}
