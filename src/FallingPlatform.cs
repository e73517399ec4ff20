/*
 * A platform that gives way after the player lands on it, then returns to its starting point.
 * onCollision holds a player whose feet touch its top while it is solid and starts counter. Update
 * then counts updates from there: it plays a sound at 20, switches to the falling state at 30,
 * moves the platform down on each update after that, and restores position and state once counter
 * passes 180. Draw reads the same counter to blink the platform before it falls, trail copies
 * while it drops, and flash a marker at the start spot shortly before it returns.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class FallingPlatform : LevelObject
    {
        /// <summary>
        /// Update calls since the first landing; 0 means idle, and Update only advances it once
        /// onCollision has set it to 1.
        /// </summary>
        public int counter = 0;
        public Vector2 startPosition = Vector2.Zero;
        /// <summary>
        /// 1 means the platform is solid and can be landed on; 2 means it is falling and
        /// onCollision no longer holds the player.
        /// </summary>
        public int state = 1;

        public FallingPlatform(Vector2 position)
        {
            this.Name = "fallingPlatform";
            this.Position = position;
            this.Size = new Vector2(32, 20);
            this.Zdepth = 63f + (Game1.RandomNumber.Next(100) / 100f);

            this.Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/fallAwayPlatforms8x5x2");
            this.startPosition = position;
        }//end FallingPlatform constructor method.

        public override void onCollision(string xy)
        {
            //Falling onto the platform from above:
            if (Game1.player.velocity.Y > -10 && !Game1.player.usingJetpack)
            {
                // A strip along the player's feet, 56 to 67 px below the player's position, tested
                // only against the top 10 px of the platform, so side contact does not count as
                // landing.
                Rectangle boxRect = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 56, 48, 11);
                Rectangle platRect = new Rectangle((int)this.Position.X, (int)this.Position.Y, (int)this.Size.X, 10);
                if (boxRect.Intersects(platRect))
                {
                    if (state == 1)
                    {
                        // Only the first landing starts the countdown; later contact while the
                        // counter runs leaves it unchanged.
                        if (counter < 1)
                        {
                            counter = 1;
                        }
                        Game1.player.onGround = true;
                        Game1.player.doubleJump = false;
                        Game1.player.usingJetpack = false;
                        Game1.player.velocity.Y = 0;
                        Game1.player.GRAVITY = 1f;
                        // Sets the player's position 64 px above the platform top and clears
                        // vertical speed, so the player stands on the platform instead of sinking
                        // in.
                        Game1.player.position.Y = this.Position.Y - 64f;
                    }//end if.
                }//end if.
            }//end if.

        }//end onCollision method.

        public override void Update(GameTime gameTime)
        {
            if (counter > 0)
            {
                counter++;
            }
            //Start the Animation:
            if (counter == 20)
            {
                Game1.playSoundCue("fallawayPlatform", this.Position);
            }

            //Change state to Falling:
            if (counter == 30)
            {
                state = 2;
            }

            //"Destroy" the Platform and reset it:
            if (counter > 180)
            {
                // The reset runs before the falling step, so on the update that clears counter the
                // platform does not move again.
                state = 1;
                counter = 0;
                this.Position = startPosition;
            }//end if.

            //Falling Motion:
            if (counter > 30)
            {
                // Counter values 31 to 180 give 150 updates of 10 px, so the platform drops 1500
                // px before jumping back to startPosition.
                this.Position.Y += 10;
            }//end if.

        }//end Update method.

        public override void Draw(SpriteBatch spriteBatch)
        {
            //This gives the impression that all 4 blocks vulnerable to falling, are falling away one after the other.
            if (state == 1 && counter > 1 && counter < 30)
            {
                // Draws frame 1 for five counts and skips five: counter 2 to 4 and 10 to 14 are
                // visible, 5 to 9 and 15 to 19 are hidden, and so on until 30.
                if ((counter / 5) % 2 == 0)
                {
                    spriteBatch.Draw(Sprite, this.Position + new Vector2(0), new Rectangle(1 * 8, 0, 8, 5), new Color(255, 255, 255) * 1f, 0f, new Vector2(0), 4f, SpriteEffects.None, this.Zdepth);
                }//end if.
            }
            else
            {
                // Alpha is 255 + (30 - counter) * 10: at or below 30 it is at least 255, at 40 it
                // is 155, and from 56 on it is below zero.
                spriteBatch.Draw(Sprite, this.Position + new Vector2(0), new Rectangle(0 * 8, 0, 8, 5), new Color(255, 255, 255, 255 + (30 - counter) * 10), 0f, new Vector2(0), 4f, SpriteEffects.None, this.Zdepth);
                if (counter > 30)
                {
                    // Each extra copy sits 8 px higher than the last, starts four counts later, is
                    // 10 lower in alpha and is drawn slightly behind.
                    spriteBatch.Draw(Sprite, this.Position - new Vector2(0, 1 * 8), new Rectangle(0 * 8, 0, 8, 5), new Color(255, 255, 255, 255 + (30 - counter) * 10 - 10), 0f, new Vector2(0), 4f, SpriteEffects.None, this.Zdepth - 0.01f);
                }//end if.
                if (counter > 34)
                {
                    spriteBatch.Draw(Sprite, this.Position - new Vector2(0, 2 * 8), new Rectangle(0 * 8, 0, 8, 5), new Color(255, 255, 255, 255 + (30 - counter) * 10 - 20), 0f, new Vector2(0), 4f, SpriteEffects.None, this.Zdepth - 0.02f);
                }//end if.
                if (counter > 38)
                {
                    spriteBatch.Draw(Sprite, this.Position - new Vector2(0, 3 * 8), new Rectangle(0 * 8, 0, 8, 5), new Color(255, 255, 255, 255 + (30 - counter) * 10 - 30), 0f, new Vector2(0), 4f, SpriteEffects.None, this.Zdepth - 0.03f);
                }//end if.
                if (counter > 42)
                {
                    spriteBatch.Draw(Sprite, this.Position - new Vector2(0, 4 * 8), new Rectangle(0 * 8, 0, 8, 5), new Color(255, 255, 255, 255 + (30 - counter) * 10 - 40), 0f, new Vector2(0), 4f, SpriteEffects.None, this.Zdepth - 0.04f);
                }//end if.


                // Flashes the platform at its start position during counts 141 to 149 and 161 to
                // 169, before the reset at 181 puts it back.
                if (counter > 140 && counter < 150 || counter > 160 && counter < 170)
                {
                    spriteBatch.Draw(Sprite, this.startPosition + new Vector2(0), new Rectangle(0 * 8, 0, 8, 5), Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, this.Zdepth);
                }//end if.

            }//end if.

            
        }//end Draw method.

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Draws the solid frame fully opaque at a supplied position, ignoring state and
            // counter.
            spriteBatch.Draw(Sprite, position + new Vector2(0), new Rectangle(0 * 8, 0, 8, 5), Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, this.Zdepth);
        }//end Draw method.

    }//end FallingPlatform class.
}//end namespace.
