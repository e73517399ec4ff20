/*
 * Moves a small white enemy bullet by its velocity each update, shrinking and fading it until it
 * leaves the camera's view or its life runs out, then marks it dead. Draw renders the bullet plus
 * two fainter, smaller copies behind it along its velocity, forming a short trail.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    class Bullet_E_WhiteSmall : Projectile
    {
        float myScale = 7;

        public Bullet_E_WhiteSmall(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            // Next(100) gives 0 to 99, so depth falls between 68.01 and 69.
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

            // Over the 25 updates of life, scale drops from 7 to 2.
            myScale -= 0.2f;

            if (Life > 0)
            {
                // Life starts at 250 and loses 10 per update, so the bullet dies after 25 updates.
                Life -= 10;
            }

            if (Life <= 0)
            {
                Alive = false;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.Texturer.be_whiteSmall, new Vector2((int)Position.X, (int)Position.Y), null, new Color(255, 255, 255) * ((float)Life / 255), 0, new Vector2(3), myScale, SpriteEffects.None, Zdepth);
            // Trail copies sit 3 and 6 velocity steps back, with a third and a sixth of the alpha
            // and scale reduced by 1 and 2.
            spriteBatch.Draw(Game1.Texturer.be_whiteSmall, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 3, null, Color.White * ((float)Life / 255 / 3), 0, new Vector2(3), myScale - 1, SpriteEffects.None, Zdepth);
            spriteBatch.Draw(Game1.Texturer.be_whiteSmall, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 6, null, Color.White * ((float)Life / 255 / 6), 0, new Vector2(3), myScale - 2, SpriteEffects.None, Zdepth);
        }
    }
}
