/*
 * Runs a floor trap that waits for the player to stand on it, opens over four 90 ms frames, and
 * then releases five bouncing slimes, one every 11 updates. Frame serves as both the animation
 * frame and the state: 0 is armed, 1 to 4 are opening and 5 is releasing. After the last slime
 * nothing resets it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics; // Texture2D Graphics Device
namespace SYSAZA
{
    public class SlimeTrap : LevelObject
    {
        /// <summary>
        /// Slimes left to release; counts down to 0.
        /// </summary>
        int number = 5;
        /// <summary>
        /// Counts Update calls between releases, separate from the base Timer used for the opening
        /// animation.
        /// </summary>
        int timer;
        public SlimeTrap(Vector2 position)
        {
            Name = "slimeTrap";
            Position = position;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(64,64);
            Zdepth = 64 + (Game1.RandomNumber.Next(0, 1000) / (float)1000);
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/slimeTrap-26x21-6");
        }


        public override void onCollision(string xy)
        {
        }
        public override void Update(GameTime gameTime)
        {
            if(Frame == 0)
            {
                // Triggers when the player's X + 32 lies strictly inside the trap's 64-pixel width
                // and the player's Y + 64 is within 8 pixels of the trap's top.
                if (Game1.player.position.X + 32 > Position.X && Game1.player.position.X + 32 < Position.X + 64)
                {
                    if (Game1.player.position.Y + 64 > Position.Y - 8 && Game1.player.position.Y + 64 < Position.Y + 8)
                    {
                        Frame = 1;
                        Game1.playSoundCue("blank018", Game1.Camera.Center);
                    }
                }
            }
            if (Frame > 0 && Frame < 5)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;

                if (Timer > 90)
                {
                    Timer = 0;
                    Frame++;
                }
            }

            if(Frame == 5)
            {
                if (number > 0)
                {
                    
                    timer++;
                    // Releases on every 11th update. A slime appears at a random X offset from 0
                    // to 63 with no initial wait.
                    if (timer > 10)
                    {
                        timer = 0;
                        number--;
                        BouncingSlime b = new BouncingSlime(Position);
                        b.Position.X += Game1.RandomNumber.Next(0, 64);
                        b.waitTimer = 0;
                        Game1.playSoundCue("blank006", Game1.Camera.Center);
                        Game1.CurrentLevel.Enemies.Add(b);

                    }
                    
                }


            }

        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // A 26-by-21 frame scaled by 4 is 104 by 84. The -20 shift centres it over the
            // 64-pixel box and lets it rise 20 above.
            spriteBatch.Draw(this.Sprite, (Position -new Vector2(20)), new Rectangle(Frame * 26, 0, 26,21), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);	
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Always draws the first, closed frame at the given position.
            spriteBatch.Draw(this.Sprite, (position - new Vector2(20)), new Rectangle(0,0, 26,21), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);	
        }

    }
}
