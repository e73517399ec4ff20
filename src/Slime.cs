/*
 * Represents a fading slime splat set at a right-angle rotation. Update lowers alpha by 3 per
 * call. For the first ten 200 ms frames, it also emits a green particle drifting off the surface
 * in the direction the rotation selects. Draw renders a rotated 24 by 8 green bar whose opacity
 * follows alpha.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Slime
    {
        public Vector2 position;
        public float zDepth;
        private int frame = 0;
        private float timer = 0;
        public float rotation;
        /// <summary>
        /// Starting at 500 makes the tint scale alpha / 255 about 1.96, so visible fading begins
        /// only after about 82 updates (245 / 3) and reaches zero near 167.
        /// </summary>
        public int alpha = 500;

        public Slime(Vector2 position, float rotation, float zdepth)
        {
            this.position = position;
            this.rotation = rotation;
            // Depth is random between 90 and 90.99.
            zDepth = 90f + Game1.RandomNumber.Next(100) / 100f;
        }

        public void Update(GameTime gameTime)
        {
            alpha -= 3;
            // No particles come out after frame 10, so at most ten are emitted, one per 200 ms.
            if (frame < 10)
            {
                timer += (float)(gameTime.ElapsedGameTime.Milliseconds);
                if (timer > 200)
                {
                    timer = 0;
                    frame++;
                    // A particle appears only when rotation exactly equals one of four angles: 0
                    // sends it up, π/2 right, π down and -π/2 left. Any other angle still advances
                    // the frame.
                    if (rotation == 0f)
                    {
                        Game1.particles.Add(new Particle(position + new Vector2(Game1.RandomNumber.Next(-10, 10), -4),
                            new Vector2(0f, -.5f - (float)Game1.RandomNumber.NextDouble()), 1, 1, Game1.RandomNumber.Next(222, 300), new Color(0, 255, 0),
                            1, "square", 70.6456f, Game1.RandomNumber.Next(4, 10)));
                    }
                    else if (rotation == MathHelper.PiOver2)
                    {
                        Game1.particles.Add(new Particle(position + new Vector2(0, Game1.RandomNumber.Next(-10,10)),
                            new Vector2(.5f + (float)Game1.RandomNumber.NextDouble(), 0f), 1, 1, Game1.RandomNumber.Next(222, 300), new Color(0, 255, 0),
                            1, "square", 70.6456f, Game1.RandomNumber.Next(4, 10)));
                    }
                    else if (rotation == MathHelper.Pi)
                    {
                        Game1.particles.Add(new Particle(position + new Vector2(Game1.RandomNumber.Next(-10, 10), 0),
                            new Vector2(0f, .5f + (float)Game1.RandomNumber.NextDouble()), 1, 1, Game1.RandomNumber.Next(222, 300), new Color(0, 255, 0),
                            1, "square", 70.6456f, Game1.RandomNumber.Next(4, 10)));
                    }
                    else if (rotation == -MathHelper.PiOver2)
                    {
                        Game1.particles.Add(new Particle(position + new Vector2(-4, Game1.RandomNumber.Next(-10, 10)),
                            new Vector2(-.5f - (float)Game1.RandomNumber.NextDouble(), 0), 1, 1, Game1.RandomNumber.Next(222, 300), new Color(0, 255, 0),
                            1, "square", 70.6456f, Game1.RandomNumber.Next(4, 10)));
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Origin 12, 4 is the bar's centre, so the rotation turns it in place around position.
            spriteBatch.Draw(Game1.whiteSquare, new Vector2((int)position.X, (int)position.Y), new Rectangle(0, 0, 24, 8), new Color(50, 255, 50) * ((float)alpha / 255f), rotation, new Vector2(12, 4), 1f, SpriteEffects.None, zDepth);
        }
    }
}
