/*
 * Provides a base with a public running flag that starts true and empty virtual Update and Draw
 * methods, so each subclass overrides only the per-frame steps it uses.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class CorridorStars
    {
        public bool running = true;

        public CorridorStars()
        {
        }

        // Methods =======================================================
        public virtual void Update(GameTime gameTime)
        {
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
        }
    }
}
