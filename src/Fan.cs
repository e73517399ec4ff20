/*
 * Runs a fan that pushes the player upward while the player collides with it. The push is
 * strongest when the player is farthest below the fan's position. One timer drives both the blade
 * animation (9 frames) and the wind column (12 frames), and both are drawn at four times their
 * pixel size.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Fan : LevelObject
    {
        private Texture2D wind;

        private float timer;
        private int frame;
        private int windFrame;

        public int direction = 1;

        public Fan(Vector2 position)
        {
            Name = "fan";
            Position = position;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(172, 420);
            Zdepth = 70f + (Game1.RandomNumber.Next(100) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/fan-43x16-9");
            wind = Game1.content.Load<Texture2D>("Sprites/LevelObjects/fanAir-43x100-12");
        }

        public override void onCollision(string xy)
        {
            // The distance is the player's Y minus the fan's Y. Above 240 it takes 0.9 from
            // velocity.Y, from 211 to 240 it takes 0.9 from extraVelocity.Y, and at 210 or less it
            // takes 0.35 from velocity.Y. A player 300 below the fan therefore loses 0.9 of
            // downward speed on each collision.
            if (Game1.player.position.Y - Position.Y > (80 * 3))
            {
                Game1.player.velocity.Y -= 300 * 3f / 1000;
            }
            else if (Game1.player.position.Y - Position.Y > (80 * 2) + 50)
            {
                Game1.player.extraVelocity.Y -= 300 * 3f / 1000;
            }
            else
            {
                Game1.player.velocity.Y -= 100 / 1000f * 3.5f;
            }
            
        }

        public override void Update(GameTime gameTime)
        {
            timer += gameTime.ElapsedGameTime.Milliseconds;
            // Both frames advance together after more than 18 ms, wrapping after 8 and 11.
            if (timer > 18)
            {
                timer = 0f;
                frame += 1;
                windFrame += 1;
                if (frame > 8)
                {
                    frame = 0;
                }
                if (windFrame > 11)
                {
                    windFrame = 0;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The blades are drawn 356 below Position, 172x64 after scaling. The 400-tall wind
            // column starts 80 above Position and ends 36 above the blades.
            spriteBatch.Draw(Sprite, Position + new Vector2(0, 356), new Rectangle(frame * 43, 0, 43, 16), Color.White, 0, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
            spriteBatch.Draw(wind, Position + new Vector2(0, 356) - new Vector2(0, 436), new Rectangle(windFrame * 43, 0, 43, 100), Color.White, 0, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // This overload places the blades at the given position, but the wind column still
            // uses the object's own Position.
            spriteBatch.Draw(Sprite, position + new Vector2(0, 356), new Rectangle(frame * 43, 0, 43, 16), Color.White, 0, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
            spriteBatch.Draw(wind, Position + new Vector2(0, 356) - new Vector2(0, 436), new Rectangle(windFrame * 43, 0, 43, 100), Color.White, 0, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
        }
    }

}
