/*
 * Drives a vertical chain that scrolls in the direction of Velocity.Y and adds a BucketPlatform to
 * the current level on a timer. Update moves a small scroll offset, steps the chain animation
 * whenever that offset wraps, and counts half-second steps; the platform is added once per cycle
 * of TotalSteps. Both Draw overloads tile the chain down the object's height, shifted by the
 * offset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class BucketPlatformControl : LevelObject
    {

        /// <summary>
        /// Step counts 500 ms ticks and returns to 0 at TotalSteps, so a platform is added when it
        /// equals SpawnStep: with 1 and 10, one every 5000 ms, the first about 500 ms after
        /// creation.
        /// </summary>
        public int Step;
        public int StepTimer;
        public int TotalSteps = 10;
        public int SpawnStep = 1;

        /// <summary>
        /// Offset of the chain tiles in pixels, kept inside (-4, 4) by Update; each crossing of 4
        /// in either direction moves the animation one frame.
        /// </summary>
        public float counter;

        public BucketPlatformControl(Vector2 position)
        {
            this.Name = "BucketPlatformControl";
            this.Position = position;
            this.Size = new Vector2(8 * 4, 256);

            // Next(1000) / 100 gives 0 to 9.99, so the depth falls in (30, 40].
            Zdepth = 40-Game1.RandomNumber.Next(1000) / 100.0f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RedZone/BucketPlatform/chain-12x14-14");
            this.Velocity = new Vector2(0, 1);
        }

        public override void onCollision(string xy)
        {

        }

        
        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            counter += Velocity.Y;
            if (counter >= 4 || counter <= -4)
            {
                if (counter > 0)
                    counter -= 4;
                else if (counter < 0)
                    counter += 4;

                // Upward movement steps frames forward and downward steps them back, wrapping
                // within 0 to 13.
                if (Velocity.Y < 0)
                {
                    Frame++;
                    if (Frame > 13)
                        Frame = 0;
                }
                else
                {
                    Frame--;
                    if (Frame < 0)
                        Frame = 13;
                }
            }

            StepTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (StepTimer > 500)
            {
                StepTimer -= 500;
                Step++;
                if (Step == SpawnStep)
                {
                    // Moving down, the platform starts at the top end; moving up, at the bottom
                    // end, Size.Y lower; both 40 pixels to the left.
                    if(Velocity.Y > 0)
                        Game1.CurrentLevel.LevelObjects.Add(new BucketPlatform(Position - new Vector2(40, 0), Velocity.Y, (int)Size.Y, Zdepth));
                    else
                        Game1.CurrentLevel.LevelObjects.Add(new BucketPlatform(Position + new Vector2(-40, Size.Y), Velocity.Y, (int)Size.Y, Zdepth));
                }
                if (Step == TotalSteps)
                {
                    Step = 0;
                    
                }
            }

        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Tiles are 14 pixels tall at scale 4, so 56 apart: for the height 256 that is offsets
            // 0, 56, 112, 168 and 224, five tiles.
            for (int i = 0; i < Size.Y; i += 14 * 4)
            {
                spriteBatch.Draw(Sprite, Position + new Vector2(0, i + counter), new Rectangle(Frame * 12, 0, 12, 14), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            for (int i = 0; i < Size.Y; i += 14 * 4)
            {
                spriteBatch.Draw(Sprite, position + new Vector2(0, i + counter), new Rectangle(Frame * 12, 0, 12, 14), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }
        }


    }
}
