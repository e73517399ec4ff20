using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace SYSAZA
{
    public class TickerMessage
    {
        public string line;
        public Color colour;
        public int timer;
        public Vector2 position;

        public TickerMessage(string line, Color colour)
        {
            this.line = line;
            this.colour = colour;
            timer = 5000;
            // Starts shifted left by the text width, so only the right 72 pixels of the box, which
            // is 36 wider than the text, are on screen.
            position = new Vector2((int)-Game1.dialogueFont.MeasureString(line).X + 36, 100);
        }

        public void Update(GameTime gameTime)
        {

            // Slides right 10 pixels per update until x is 0 while more than 1000 ms remain, then
            // slides left again for the final second.
            if (timer > 1000)
            {
                if (position.X < 0)
                {
                    position.X += 10;
                }
                if (position.X > 0) position.X = 0;
            }
            else
            {
                position.X -= 10;
            }

            timer -= gameTime.ElapsedGameTime.Milliseconds;

        }
        public void Draw(SpriteBatch spriteBatch)
        {
            // The coloured outline is drawn when timer/250 is even, so it blinks every 250 ms.
            if (timer / 250 % 2 == 0)
            {
                spriteBatch.Draw(Game1.square, new Vector2((int)position.X, (int)position.Y - 4), new Rectangle(0, 0, (int)Game1.dialogueFont.MeasureString(line).X + 36 + 4, 40), colour, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0f);
            }
            spriteBatch.Draw(Game1.square, new Vector2((int)position.X, (int)position.Y), new Rectangle(0, 0, (int)Game1.dialogueFont.MeasureString(line).X + 36, 32), Color.Black, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0f);
            // Text is inset 26 pixels from the box's left edge.
            spriteBatch.DrawString(Game1.dialogueFont, line, new Vector2((int)position.X + 26, (int)position.Y + 6), colour);
        }
    }
}
