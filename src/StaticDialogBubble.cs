/*
 * Shows a short-lived speech bubble picked at random from a sprite sheet and removes it after two
 * seconds. The constructor reuses Velocity to store the sheet column and row rather than to move
 * the bubble, and Draw reads them as the source cell.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class StaticDialogBubble : LevelObject
    {
        public StaticDialogBubble(Vector2 position)
        {
            Name = "StaticDialogBubble";
            Position = position;

            // Column 0..4 and row 0..1 select one 264x121 cell; Update never changes Velocity, so
            // the bubble does not move.
            Velocity = new Vector2(Game1.RandomNumber.Next(5), Game1.RandomNumber.Next(2));
            Size = new Vector2(64, 72);
            Zdepth = 60f + Game1.RandomNumber.Next(1000) / 200f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/slimeBubbles-264x121");

            // Marked as not saved with the level.
            save = false;
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            // After 2000 ms the bubble marks itself dead and Draw stops rendering it.
            if (Timer > 2000)
            {
                Timer = 0;
                Alive = false;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Alive)
            {
                // Origin (132,120) is the bottom centre of the cell, so Position marks where the
                // bubble's tail points.
                spriteBatch.Draw(this.Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle((int)(Velocity.X) * 264, (int)(Velocity.Y) * 121, 264, 121),
                           Color.White, 0f, new Vector2(132, 120), 1f, SpriteEffects.None, this.Zdepth);
            }
        }

        #region Unused
        public override void Draw(SpriteBatch spriteBatch, Vector2 position) { }
        #endregion
    }
}
