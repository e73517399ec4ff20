/*
 * A platform that travels at a fixed velocity, carries a player who lands on its top edge, and
 * removes itself on reaching a MovingPlatformBase. Update moves it and checks every
 * MovingPlatformBase each update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class MovingPlatformPlatform : LevelObject
    {
        public MovingPlatformPlatform(Vector2 position, Vector2 velocity)
        {
            Name = "MovingPlatformPlatform";
            Position = position;
            Velocity = velocity;
            Size = new Vector2(16 * 12, 16 * 1);
            Zdepth = 55f + (Game1.RandomNumber.Next(100) / 100f);

            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/MovingPlatformWait/waitingMovingPlatform-platform-46x7-2");
        }

        /// <summary>
        /// The player lands only when not rising faster than 10 and not using the jetpack, and only
        /// if a 48x16 box at the player's feet touches the platform's top 8 px. The player is then
        /// set 64 px above the platform, grounded, and moved by the platform's velocity so they
        /// ride along.
        /// </summary>
        public override void onCollision(string xy)
        {
            if (Game1.player.velocity.Y > -10 && !Game1.player.usingJetpack)
            {
                Rectangle hitbox = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 48, (16 * 3), 16);
                Rectangle sourceRectangle = new Rectangle((int)Position.X, (int)Position.Y,(int)Size.X, 8);
                
                if (hitbox.Intersects(sourceRectangle))
                {
                    Game1.player.onGround = true;
                    Game1.player.doubleJump = false;
                    Game1.player.velocity.Y = 4;
                    Game1.player.GRAVITY = 2f;
                    Game1.player.position.Y = Position.Y - 64;
                    Game1.player.position += Velocity;
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            Position += Velocity;

            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is MovingPlatformBase)
                {
                    // The platform arrives when its Y is strictly within 3 px of a base's Y and
                    // that base's IgnoreCollision is below 1. It then dies, and the base is set to
                    // wait, with its frame reset.
                    if (Position.Y > Game1.CurrentLevel.LevelObjects[i].Position.Y - 3 && Position.Y < Game1.CurrentLevel.LevelObjects[i].Position.Y + 3)
                    {
                        if (((MovingPlatformBase)Game1.CurrentLevel.LevelObjects[i]).IgnoreCollision < 1)
                        {
                            Alive = false;
                            ((MovingPlatformBase)Game1.CurrentLevel.LevelObjects[i]).WaitTillOff = true;
                            Game1.CurrentLevel.LevelObjects[i].Frame = 0;
                        }
                    }
                }
            }

            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Two-frame loop at 100 ms per frame.
            if (Timer > 100)
            {
                Timer = 0;
                Frame++;

                if (Frame > 1)
                {
                    Frame = 0;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // 46x7 cells drawn at scale 4.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 46, 0, 46, 7), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, (16 * 2), 16), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, Zdepth);
        }
    }
}
