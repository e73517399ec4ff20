using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    /// <summary>
    /// Enemy twin of Bullet_P_Invisible: an unseen shot of about 140 ms that hurts the player
    /// through EnemyUpdate. Lightning robots fire it along their drawn bolt and set Power.
    /// </summary>
    class Bullet_E_Invisible : Projectile
    {
        public Bullet_E_Invisible(Vector2 position, Vector2 velocity)
        {
            this.Position = position;
            this.Velocity = velocity;
            Zdepth = 69 - (Game1.RandomNumber.Next(100) / 100f);
        }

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

            // View edges and the player hit (Power damage, knockback along Velocity.X).
            EnemyUpdate();
            GridCollision();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {

        }
    }
}
