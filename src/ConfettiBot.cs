/*
 * Drives an animated confetti-throwing figure. Update plays an eight-frame loop at just over 100
 * ms per frame, then rests for a random 500–999 ms before looping again. It also keeps X inside
 * one of two side bands by snapping it to a band edge and pointing Velocity.X back inward. Update
 * itself never adds Velocity to Position. Draw mirrors the sprite when X is 640 or more.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class ConfettiBot : LevelObject
    {

        /// <summary>
        /// Remaining rest time in milliseconds; while it is above zero the frame holds still.
        /// </summary>
        private int waittimer;

        private int wait = Game1.RandomNumber.Next(1000, 7000);


        public ConfettiBot(Vector2 position, Vector2 velocity)
        {
            Sprite = Game1.content.Load<Texture2D>("Sprites/FinalScene/helperbotConefetti-25x27-8");
            Position = position;
            Velocity = velocity;

            // Depth from 105.00 to 105.99, so overlapping bots get distinct layers.
            Zdepth = 105f + (Game1.RandomNumber.Next(0, 100) / 100f);
        }

        public override void Update(GameTime gameTime)
        {
            if (waittimer < 1)
            {
                Timer += (float)gameTime.ElapsedGameTime.Milliseconds;
                if ((double)this.Timer > 100.0)
                {
                    this.Timer = 0.0f;
                    ++this.Frame;
                    if (this.Frame > 7)
                    {
                        this.Frame = 0;
                        this.waittimer = Game1.RandomNumber.Next(500, 1000);
                    }
                }
            }

            // Keeps X in 100–300 or 980–1180: a bot in 300–400 is put back at 300 heading left,
            // one in 880–980 at 980 heading right, and the outer limits 100 and 1180 turn it
            // inward.
            if (this.Position.X > 300.0 && this.Position.X < 400.0)
            {
                this.Position.X = 300f;
                this.Velocity.X = -1f;
            }
            if (this.Position.X < 980.0 && this.Position.X > 880.0)
            {
                this.Position.X = 980f;
                this.Velocity.X = 1f;
            }
            if ((double)this.Position.X < 100.0)
            {
                this.Position.X = 100f;
                this.Velocity.X = 1f;
            }
            if ((double)this.Position.X > 1180.0)
            {
                this.Position.X = 1180f;
                this.Velocity.X = -1f;
            }
            // The rest countdown runs after the animation check, so reaching zero resumes
            // animation on the next Update.
            if (this.waittimer <= 0)
                return;
            this.waittimer -= gameTime.ElapsedGameTime.Milliseconds;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Origin (12,25) at scale 4 anchors the 25×27 frame near its bottom centre.
            if ((double)this.Position.X < 640.0)
                spriteBatch.Draw(this.Sprite, new Vector2((float)(int)this.Position.X, (float)(int)this.Position.Y), new Rectangle?(new Rectangle(this.Frame * 25, 0, 25, 27)), Color.White, 0.0f, new Vector2(12f, 25f), 4f, SpriteEffects.None, this.Zdepth);
            else
                spriteBatch.Draw(this.Sprite, new Vector2((float)(int)this.Position.X, (float)(int)this.Position.Y), new Rectangle?(new Rectangle(this.Frame * 25, 0, 25, 27)), Color.White, 0.0f, new Vector2(12f, 25f), 4f, SpriteEffects.FlipHorizontally, this.Zdepth);
        }
    }
}
