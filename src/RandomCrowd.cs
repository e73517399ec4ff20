/*
 * RandomCrowd is a crowd figure that now and then hops 4 px up for about 100 ms and drops back.
 * Timer gathers elapsed milliseconds against a random wait: 1000 to 6999 ms at first, then 2000 to
 * 5999. At each expiry Next(5) > 0 gives a hop four times in five.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class RandomCrowd : LevelObject
    {
        int row;
        int dropTimer;
        int wait = Game1.RandomNumber.Next(1000, 7000);

        public RandomCrowd(Vector2 position, int frame, int ro)
        {
            Sprite = Game1.content.Load<Texture2D>("Sprites/FinalScene/npcs-25x25");

            Position = position;
            Frame = frame;
            // Depth grows with Y, so figures lower on screen get a larger depth value.
            Zdepth = 106 + (position.Y / 100);

            row = ro;
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (Timer > wait)
            {
                Timer = 0;
                wait = Game1.RandomNumber.Next(2000, 6000);

                if (Game1.RandomNumber.Next(5) > 0)
                {
                    Position.Y -= 4f;
                    dropTimer = 100;
                }
            }

            if (dropTimer > 0)
            {
                dropTimer -= gameTime.ElapsedGameTime.Milliseconds;

                // The 4 px is added back only once, on the Update that takes dropTimer to zero or
                // below.
                if (dropTimer <= 0)
                {
                    Position.Y += 4f;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
           // A 25 by 25 cell chosen by Frame column and row, with origin (12,25) at its bottom
           // centre, so Position marks the feet.
           spriteBatch.Draw(Sprite,
           new Vector2((int)Position.X, (int)Position.Y),
           new Rectangle(Frame * 25, row * 25, 25, 25),
           Color.White,
           0f, new Vector2(12f, 25f), 4f, SpriteEffects.None, Zdepth);
              
        }
    }
}
