/*
 * Defines a 40x56 level object that loops an animation and does nothing on contact. While Alive,
 * Update steps through eight 11x13 frames at one frame per 50+ ms, and Draw shows the current
 * frame at four times scale. Once Alive is false, it stops animating and the main Draw shows
 * nothing. The position overload draws only the first frame and does not check Alive.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Canister : LevelObject
    {
        public Canister(Vector2 position)
        {
            Name = "canister";
            Position = position;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(40, 56);
            Zdepth = 65 + (Game1.RandomNumber.Next(1000) / 1000f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/shootable-11x13-8");
        }

        public override void onCollision(string xy)
        {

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
                    // Frames 0 to 7 cover the sheet's eight frames; frame 8 wraps to 0.
                    if (Frame > 7)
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
                spriteBatch.Draw(Sprite, Position, new Rectangle?(new Rectangle(Frame * 11, 0, 11, 13)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position, new Rectangle?(new Rectangle(0, 0, 11, 13)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
        }
    }
}
