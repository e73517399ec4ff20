/*
 * Game-over hologram that cycles a four-frame animation and bobs up and down around a fixed screen
 * point. Update must run every frame to drive both the animation and the bob, and Draw renders the
 * current frame at 4x scale.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class GameOverLauren
    {
        public Texture2D Sprite;
        public Texture2D bottom;
        public Texture2D lauren;
        public Texture2D overlay;
        public Texture2D light;
        public Vector2 Position;
        public int Timer;
        public int Frame;
        public int laurenFrame;
        /// <summary>
        /// Bob speed in pixels per update. Update flips its sign at the limits 248 and 272, so one
        /// sweep takes 2400 updates.
        /// </summary>
        public float yvel = .01f;

        public GameOverLauren(Vector2 position)
        {
            Position = new Vector2(640, 260);
            Sprite = Game1.content.Load<Texture2D>("Sprites/GUI/GameOver/laurenAnimation-100x62-4");
            bottom = Game1.content.Load<Texture2D>("Sprites/GUI/GameOver/projectorBottom-20x7-11");
            lauren = Game1.content.Load<Texture2D>("Sprites/GUI/GameOver/lauren-40x40-4");
            overlay = Game1.content.Load<Texture2D>("Sprites/GUI/GameOver/hologramGhosts-Flicker-33x15");
            light = Game1.content.Load<Texture2D>("Sprites/GUI/GameOver/light-94x42-intensity3-Overlay");
        }
        public void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Advances one 100-pixel frame each time more than 80 ms have accumulated, wrapping
            // back after frame 3.
            if (Timer > 80)
            {
                Timer = 0;
                Frame += 1;
                if (Frame > 3)
                    Frame = 0;
            }
            Position.Y += yvel;
            if (Position.Y > 260 + 12)
            {
                Position.Y = 260+12;
                yvel *= -1f;
            }
            if (Position.Y < 260 - 12)
            {
                Position.Y = 260-12;
                yvel *= -1f;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The origin is the frame center (50, 31), and the sprite is drawn 16 pixels above
            // Position.
            spriteBatch.Draw(Sprite, new Vector2(Position.X, Position.Y - 16), new Rectangle(Frame * 100, 0, 100, 62), Color.White, 0f, new Vector2(100 / 2, 62 / 2),
                4, SpriteEffects.None, 0f);
        }
    }
}
