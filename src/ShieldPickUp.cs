/*
 * Defines a 40x40 pickup that loops a six-frame animation while Alive. Any collision while Alive,
 * on either axis, posts a ticker message and clears Alive. Clearing Alive stops the animation and
 * the main Draw, and the shown code changes no player state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class ShieldPickUp : LevelObject
    {
        public ShieldPickUp(Vector2 position)
        {
            Name = "ShieldPickUp";
            Position = position;
            Size = new Vector2(40, 40);
            Zdepth = 70 + (Game1.RandomNumber.Next(100) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Player/Shield/powerUp-Shield-16x16-6");
        }

        public override void onCollision(string xy)
        {
            if (Alive)
            {
                Game1.gui.AddTickerMessage("INFINITE AMMO", new Color(255, 255, 255));
                Alive = false;
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (Alive)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 50)
                {
                    Timer = 0;
                    Frame++;
                    // Frames 0 to 5 loop; frame 6 wraps to 0.
                    if (Frame > 5)
                    {
                        Frame = 0;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Alive)
            {
                // A 16x16 frame at scale 4 is 64x64, so shifting it up and left by 12 centres it
                // on the 40x40 collision box.
                spriteBatch.Draw(Sprite, Position-new Vector2(12,12), new Rectangle?(new Rectangle(Frame * 16, 0, 16, 16)), Color.White, 0f, new Vector2(0f), 4, SpriteEffects.None, Zdepth);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // The position overload draws only the first frame and does not check Alive.
            spriteBatch.Draw(Sprite, position - new Vector2(12, 12), new Rectangle?(new Rectangle(0, 0, 16, 16)), Color.White, 0f, new Vector2(0f), 4, SpriteEffects.None, Zdepth);
        }
    }
}
