/*
 * Simulates and draws one short-lived effect particle whose behaviour is picked by its type
 * string. Update moves it, advances sheet frames for the animated kinds, and lowers alpha,
 * clamping at zero. Draw picks the texture and cell for the same type and scales the tint by alpha
 * / 255. A type matched by neither only gets the shared upward drift and draws nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Particle
    {
        public Vector2 position;
        public Vector2 velocity;
        public int width;
        public int height;
        public float alpha;
        public float rotation;
        public Color colour;
        float timer;
        public int frame;
        /// <summary>
        /// Compared as frame &gt; totalFrames - 1, so jetpack and emitor frames run from 0 to 10.
        /// </summary>
        public float totalFrames = 11;
        public int fps = 5;
        public float scale = 1.0f;
        public int speed = 2;
        public string type = "";
        public float zDepth = 68.01f;

        /// <summary>
        /// Scale arrives as a whole number, and rotation always starts at 0.
        /// </summary>
        public Particle(Vector2 position, Vector2 velocity, int width, int height, float alpha, Color colour,  int scale, string type, float zdepth, int speed)
        {
            this.position = position;
            this.velocity = velocity;
            this.width = width;
            this.height = height;
            this.alpha = alpha;
            this.rotation = 0.0f;
            this.colour = colour;
            this.scale = scale;
            this.type = type;
            this.speed = speed;

            zDepth = zdepth;
        }

        public virtual void Update(GameTime gameTime)
        {
            if (type == "jetpack")
            {
               position += velocity/2;
                timer += gameTime.ElapsedGameTime.Milliseconds;
                
                // The frame steps when the timer passes 33 ms, with a 20% chance of skipping one.
                // Running past the last frame sets alpha to 0, so each puff plays the strip once.
                if(timer > 33)
                {
                    frame++;
                    timer = 0;

                    if(Game1.RandomNumber.Next(100) < 20)
                    {
                        frame++;
                    }

                    if(frame > (totalFrames - 1))
                    {
                        frame = 0;
                        alpha = 0;
                    }
                }

                // Alpha also falls by 2 per update, so from 255 a puff is gone after 128 updates
                // if the strip has not ended first.
                alpha -= 2;
                if (alpha < 0)
                {
                    alpha = 0;
                }
            }

            else if (type == "fire")
            {
                position += velocity/2;
                timer += gameTime.ElapsedGameTime.Milliseconds;

                // Fire grows by 0.05 scale per update, and each 68 ms step adds 2 to its upward
                // (negative Y) speed, so flames swell and rise faster as they age.
                scale += 0.05f;

                if (timer > 68)
                {
                    frame++;
                    timer = 0;

                    velocity.Y -= 2;

                    // An 80% chance of a second step means most steps skip a frame, and past frame
                    // 8 the flame is hidden. Alpha drops 9 per update, so from 255 it reaches 0
                    // after 29 updates.
                    if (Game1.RandomNumber.Next(100) < 80)
                    {
                        frame++;
                    }

                    if (frame > 8)
                    {
                        frame = 0;
                        alpha = 0;
                    }
                }

                alpha -= 9;
                if (alpha < 0)
                {
                    alpha = 0;
                }
            }

            else if (type == "emitor" || type == "greenEmitor")
            {
                position += velocity/2;
                timer += gameTime.ElapsedGameTime.Milliseconds;

                // 1000 / speed is integer division, so speed must not be 0; speed 2 gives a 500 ms
                // frame period.
                if (timer > 1000 / speed)
                {
                    frame++;
                    timer = 0;

                    if (Game1.RandomNumber.Next(100) < 20)
                    {
                        frame++;
                    }

                    if (frame > (totalFrames - 1))
                    {
                        frame = 0;
                        alpha = 0;
                    }
                }

                alpha -= 2;
                if (alpha < 0)
                {
                    alpha = 0;
                }
            }

            else if (type == "square")

            {
                position += velocity;

                // These three colours lose 10 extra alpha, so they fade at 20 per update, twice
                // the rate of other squares.
                if (colour == Color.Yellow || colour == Color.Black || colour == new Color(60, 180, 235))
                {
                    alpha -= 10;
                }
             

                alpha -= 10;
                if (alpha < 0)
                {
                    alpha = 0;
                }
            }

            else if (type == "square2")

            {
                // Only vertical velocity is used. X sways by 0.2 per update, left while the
                // looping one-second timer is between 250 and 750 ms and right otherwise.
                position.Y += velocity.Y;

                timer += gameTime.ElapsedGameTime.Milliseconds;

                if (timer > 1000)
                {
                    timer = 0;
                }

                if (timer > 250 && timer < 750)
                {
                    position.X -= 0.2f;
                }
                else
                {
                    position.X += 0.2f;
                }
                

                // Here, and in whiteLight and spark, speed is the alpha lost per update.
                alpha -= speed;
                if (alpha < 0)
                {
                    alpha = 0;
                }
            }

            else if (type == "whiteSquare")

            {
                position += velocity;

                alpha -= 8;
                if (alpha < 0)
                {
                    alpha = 0;
                }
            }

            else if (type == "whiteLight")

            {
                position += velocity;

                alpha -= speed;
                if (alpha < 0)
                {
                    alpha = 0;
                }
            }

            else if (type == "spark")

            {
                position += velocity;

                alpha -= speed;
                if (alpha < 0)
                {
                    alpha = 0;
                }

                // Sparks gain 0.1 upward speed every update with no limit, unlike the capped drift
                // below.
                velocity.Y -= 0.1f;
            }

            // Every other type gains 0.01 upward speed per update only while vertical speed is
            // above -1, which caps the drift near -1.
            if (type != "spark")
            {
                if(velocity.Y > -1)
                {
                    velocity.Y -= 0.01f;
                }
            }
        }

        /// <summary>
        /// The tint is multiplied by alpha / 255 as a float, so alpha 127.5 gives half strength.
        /// The animated kinds cut a width by height cell at column frame.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            if (type == "jetpack")
            {
                spriteBatch.Draw(Game1.Texturer.jetPack, position,
           new Rectangle((int)(frame * width), 0, width, height),
          new Color((int)colour.R, (int)colour.G, (int)colour.B) * (alpha / 255),
          rotation,
           new Vector2(width / 2, height / 2), scale, SpriteEffects.None, zDepth);
            }
            else if (type == "emitor")
            {
                spriteBatch.Draw(Game1.Texturer.smoke, position,
          new Rectangle((int)(frame * width), 0, width, height),
          new Color((int)colour.R, (int)colour.G, (int)colour.B) * (alpha / 255),
          rotation,
           new Vector2(width / 2, height / 2), scale, SpriteEffects.None, zDepth);
            }
            else if (type == "greenEmitor")
            {
                spriteBatch.Draw(Game1.Texturer.greenSmoke, position,
     new Rectangle((int)(frame * width), 0, width, height),
     new Color((int)colour.R, (int)colour.G, (int)colour.B) * (alpha / 255),
     rotation,
      new Vector2(width / 2, height / 2), scale, SpriteEffects.None, zDepth);
            }

            else if (type == "square" || type == "square2")
            {
                // Pure white, whatever its alpha, draws the whiteSquare texture untinted; any
                // other colour tints Game1.square. Squares ignore scale and always draw at 4.
                if (colour.R == 255 && colour.G == 255 && colour.B == 255)
                {
                    spriteBatch.Draw(Game1.whiteSquare, position,
      new Rectangle(0, 0, width, height),
      new Color(255, 255, 255) * (alpha / 255),
      rotation,
      new Vector2(width / 2, height / 2), 4f, SpriteEffects.None, zDepth);
                }
                else
                {
                    spriteBatch.Draw(Game1.square, position,
          new Rectangle(0, 0, width, height),
          new Color((int)colour.R, (int)colour.G, (int)colour.B) * (alpha / 255),
          rotation,
          new Vector2(width / 2, height / 2), 4f, SpriteEffects.None, zDepth);
                }
            }

            else if (type == "whiteSquare")
            {
                spriteBatch.Draw(Game1.whiteSquare, position,
          new Rectangle(0, 0, width, height),
          new Color(255, 255, 255) * (alpha / 255),
          rotation,
          new Vector2(width / 2, height / 2), 4f, SpriteEffects.None, zDepth);
            }

            else if (type == "fire")
            {
                // Fire ignores width, height and colour. It uses fixed 24 by 24 cells centred at
                // (12, 12), drawn at the growing scale.
                spriteBatch.Draw(Game1.Texturer.fire, position,
          new Rectangle((int)(frame * 24), 0, 24, 24),
          new Color(255, 255, 255) * (alpha / 255),
          rotation,
          new Vector2(12, 12), scale, SpriteEffects.None, zDepth);
            }

            else if (type == "whiteLight")
            {
                // Above alpha 150 the light uses the 7-pixel cell at x 7, then switches to the
                // cell at x 14 as it fades further.
                if (alpha > 150)
                {
                    spriteBatch.Draw(Game1.Texturer.light, position,
              new Rectangle(7, 0, 7, 7),
              new Color(255, 255, 255) * (alpha / 255),
              rotation,
              new Vector2(2, 2), 4f, SpriteEffects.None, zDepth);
                }
                else
                {
                    spriteBatch.Draw(Game1.Texturer.light, position,
              new Rectangle(14, 0, 7, 7),
              new Color(255, 255, 255) * (alpha / 255),
              rotation,
              new Vector2(2, 2), 4f, SpriteEffects.None, zDepth);
                }
            }

            else if (type == "spark")
            {
                if (colour.R == 255 && colour.G == 255 && colour.B == 255)
                {
                    spriteBatch.Draw(Game1.whiteSquare, position,
        new Rectangle(0, 0, width, height),
        new Color((int)colour.R, (int)colour.G, (int)colour.B) * (alpha / 255),
        rotation,
        new Vector2(width / 2, height / 2), 4f, SpriteEffects.None, zDepth);
                }
                else
                {
                    spriteBatch.Draw(Game1.square, position,
        new Rectangle(0, 0, width, height),
        new Color((int)colour.R, (int)colour.G, (int)colour.B) * (alpha / 255),
        rotation,
        new Vector2(width / 2, height / 2), 4f, SpriteEffects.None, zDepth);
                }
            }
        }
    }
}
