/*
 * Platform that shuttles between its start position and an end position, easing into each end and
 * pausing for 30 updates before turning back. Update computes Velocity and moves the platform;
 * onCollision uses that Velocity to carry a player standing on the top edge, so its result depends
 * on the Update that ran before it. Both Draw overloads build the platform from a left cap, middle
 * pieces and a right cap, one 64-pixel piece per unit of width.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class MovingPlatform : LevelObject
    {                
        /// <summary>
        /// Updates left to pause at an end. While this is above 0 the platform does not move, and
        /// Velocity keeps its last value.
        /// </summary>
        public int waitCounter;
        public Vector2 startPosition = Vector2.Zero;
        public Vector2 endPosition = Vector2.Zero;
        public int MAX_SPEED = 2;
        /// <summary>
        /// -1 heads for endPosition and 1 heads back to startPosition; the sign flips on each
        /// arrival.
        /// </summary>
        public int direction = -1;

        public MovingPlatform(Vector2 position, int wide, Vector2 endPosition, int direction) 
        {
            Name = "movingPlatform";
            Position = position;            
            Size = new Vector2((wide * 64f), 32f);
            Zdepth = 40f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/movingPlatform");
            startPosition = position;
            this.endPosition = endPosition;
            this.direction = -1;
        }
        public override void onCollision(string xy)
        {
            // Only catches a player who is not rising faster than 8, is not using the jetpack, and
            // is allowed to jump again.
            if (Game1.player.velocity.Y > -8 && !Game1.player.usingJetpack && Game1.player.cantJumpTimer < 1)
            {                
                // Compares a 48x14 strip at the player's feet with the top 7 pixels of the
                // platform.
                Rectangle hero = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + (16*3) + 2, (16*3), 14);
                Rectangle col = new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, 7);
                if (hero.Intersects(col))
                {
                    Game1.player.onGround = true;
                    Game1.player.doubleJump = false;
                    Game1.player.velocity.Y = 4f;
                    Game1.player.GRAVITY = 1f;
                    // During a pause Velocity still holds the last step, so the player is carried
                    // only while the platform is actually moving. Y is then snapped so the
                    // player's 64-pixel height rests on the platform top.
                    if (waitCounter < 1)
                        Game1.player.position += Velocity;
                    Game1.player.position.Y = Position.Y - 64;
                }
            }
        }
        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 50)
            {
                Timer = 0;
                Frame += 1;
                if (Frame > 5)
                    Frame = 0;
            }
            // The animation keeps running during the pause because it is handled before this early
            // return.
            if (waitCounter > 0)
            {
                waitCounter -= 1;
                return;
            }
            Vector2 endPos = Vector2.Zero;
            if (direction == -1)
                endPos = endPosition;
            else
                endPos = startPosition;
            // Velocity is 70% of the remaining distance, clamped to MAX_SPEED on each axis. The
            // platform moves at 2 per update until it is within about 2.86 of the end, then each
            // step closes 70% of the gap. From a gap of 0.75 it goes to 0.225, 0.0675, 0.02 and
            // 0.006, which is inside the 0.01 arrival check.
            Velocity = new Vector2((endPos.X - Position.X) * .7f, (endPos.Y - Position.Y) * .7f);
            if (Velocity.X > MAX_SPEED)
                Velocity.X = MAX_SPEED;
            if (Velocity.X < -MAX_SPEED)
                Velocity.X = -MAX_SPEED;
            if (Velocity.Y > MAX_SPEED)
                Velocity.Y = MAX_SPEED;
            if (Velocity.Y < -MAX_SPEED)
                Velocity.Y = -MAX_SPEED;
            
            Position += Velocity;
            // Arrival snaps the platform exactly onto the end point, starts the 30-update pause
            // and reverses direction.
            if (Position.X > endPos.X - .01f && Position.X < endPos.X + .01f && Position.Y > endPos.Y - .01f && Position.Y < endPos.Y + .01f)
            {
                Position = endPos;
                waitCounter = 30;
                direction *= -1;
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Each 16x20 source piece is drawn at 4x, making it 64 pixels wide, and row Frame * 20
            // selects the animation frame. A one-piece platform draws only the left cap because i
            // == 0 is checked first.
            for (int i = 0; i < Size.X / 64; i += 1)
            {
                if (i == 0)
                {
                    spriteBatch.Draw(Sprite, Position, new Rectangle(0, Frame * 20, 16, 20), Color.White, 0f, Vector2.Zero,
                            4, SpriteEffects.None, Zdepth);
                }
                else if (i == (Size.X / 64) - 1)
                {
                    spriteBatch.Draw(Sprite, Position + new Vector2(Size.X - 64, 0), new Rectangle(32, Frame * 20, 16, 20), Color.White, 0f, Vector2.Zero,
                            4, SpriteEffects.None, Zdepth);
                }
                else
                {
                    spriteBatch.Draw(Sprite, Position + new Vector2(i * 64, 0), new Rectangle(16, Frame * 20, 16, 20), Color.White, 0f, Vector2.Zero,
                            4, SpriteEffects.None, Zdepth);
                }
                
            }
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Same layout at a position given by the caller, always using the first animation row.
            for (int i = 0; i < Size.X / 64; i += 1)
            {
                if (i == 0)
                {
                    spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 16, 20), Color.White, 0f, Vector2.Zero,
                            4, SpriteEffects.None, Zdepth);
                }
                else if (i == (Size.X / 64) - 1)
                {
                    spriteBatch.Draw(Sprite, position + new Vector2(Size.X - 64, 0), new Rectangle(32, 0, 16, 20), Color.White, 0f, Vector2.Zero,
                            4, SpriteEffects.None, Zdepth);
                }
                else
                {
                    spriteBatch.Draw(Sprite, position + new Vector2(i * 64, 0), new Rectangle(16, 0, 16, 20), Color.White, 0f, Vector2.Zero,
                            4, SpriteEffects.None, Zdepth);
                }

            }
        }
    }
}
