/*
 * Moves an enemy bullet by its fixed velocity on every update and fades it out. It is marked dead
 * once it leaves the camera view or its life runs out.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_E_WhiteLarge : Projectile
    {
        public Bullet_E_WhiteLarge(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            // A random fraction gives a depth between 68.01 and 69, which spreads overlapping
            // bullets across slightly different layers.
            Zdepth = 69 - (Game1.RandomNumber.Next(100) / 100f);
            Life = 250;
        }
        public override void Update(GameTime gameTime)
        {
            Position += Velocity;

            if (Position.X > Game1.Camera.ViewArea.Right || Position.X < Game1.Camera.ViewArea.Left || Position.Y > Game1.Camera.ViewArea.Bottom || Position.Y < Game1.Camera.ViewArea.Top)
            {
                Alive = false;
            }
            // Life drops by 10 per update, so the starting 250 lasts 25 updates. The draw alpha,
            // Life/255, falls from about 0.98 toward zero over that span.
            if (Life > 0)
                Life -= 10;
            if (Life <= 0)
                Alive = false;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.Texturer.be_whiteLarge, new Vector2((int)Position.X, (int)Position.Y), null, new Color(255, 255, 255) * (Life / 255f), 0, new Vector2(5), 4, SpriteEffects.None, Zdepth);
        }
    }
}
