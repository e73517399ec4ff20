/*
 * Base for game states: it holds the Game1 reference, and subclasses override empty hooks to load
 * content once at construction, then update and draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class GameState
    {
        protected Game1 game;

        public GameState(Game1 game)
        {
            this.game = game;
            // This virtual call runs before any subclass constructor body, so overrides see `game`
            // but not fields that the subclass constructor sets.
            customLoadContent();
        }

        public virtual void customLoadContent()
        {
        }

        public virtual void customUpdate(GameTime gameTime)
        {
        }

        public virtual void customDraw(SpriteBatch spriteBatch)
        {

        }
    }
}
