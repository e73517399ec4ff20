/*
 * Animated explosion that steps through 32x32 cells of explosion_normal once more than 50 ms build
 * up, and marks itself dead at the seventh step.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Explosion_Normal : Explosion
    {
        public Explosion_Normal(Vector2 position)
        {
            Position = position;
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 50)
            {
                Frame++;
                Timer = 0;
                if (Frame < 7)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        int r = Game1.RandomNumber.Next(100, 150);
                        Vector2 dPosition = new Vector2(Game1.RandomNumber.Next((int)Position.X + 32, (int)Position.X + 96), Game1.RandomNumber.Next((int)Position.Y + 32, (int)Position.Y + 96));
                    }
                }
                else
                {
                    // At Frame 7, after at least 7 × 51 ms, the explosion marks itself dead.
                    Alive = false;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Frame < 8)
            {
                // The cell at x = Frame × 32 is drawn from its top-left corner at four times
                // scale, 128x128 on screen.
                spriteBatch.Draw(Game1.Texturer.explosion_normal,
                Position,
                new Rectangle(Frame * 32, 0, 32, 32),
                Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }
        }
    }
}
