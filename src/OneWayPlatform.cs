/*
 * A drop-through platform 128 wide and 16 tall. When the player's feet overlap its top edge, it
 * lands them on it. Pressing jump while holding down drops them through and blocks landing for 30
 * updates. It is drawn only in debugging mode, or on request at a given position.
 */
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace SYSAZA
{
    public class OneWayPlatform : LevelObject
    {

        /// <summary>
        /// Updates left during which landing is ignored after a drop-through; Update counts it down
        /// to 0.
        /// </summary>
        int skipme;
        public OneWayPlatform(Vector2 position)
        {
            this.Name = "oneWayPlatform";
            this.Position = position;
            this.Size = new Vector2(128, 16);
            this.Zdepth = 80f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/square");
        }

        public override void onCollision(string xy)
        {
            // Landing is skipped while the player rises faster than 10, is using the jetpack, is
            // still on jump cooldown, or has just dropped through.
            if (Game1.player.velocity.Y > -10 && Game1.player.usingJetpack == false && Game1.player.cantJumpTimer < 1 && skipme < 1)
            {
                // Tests a 48x11 strip at the player's feet against only the top 7 pixels of the
                // platform.
                Rectangle player = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 56, 48, 11);
                Rectangle block = new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, 7);
                if (player.Intersects(block))
                {
                    Game1.player.onGround = true;
                    Game1.player.doubleJump = false;
                    Game1.player.velocity.Y = 4;
                    Game1.player.GRAVITY = 1f;
                    // Sets the player 64 pixels above the platform top. The downward velocity of 4
                    // keeps contact from one update to the next.
                    Game1.player.position.Y = Position.Y - 64;
                    if (Input.PressedJump() && Input.PressingDown())
                    {
                        // Drops through by nudging the player 10 down, blocking jumps for 3
                        // updates and ignoring this platform for 30.
                        Game1.player.cantJumpTimer = 3;
                        Game1.player.position.Y += 10;
                        skipme = 30;
                    }
                }
            }
        }
        public override void Update(GameTime gameTime)
        {
            if (skipme > 0)
                skipme--;
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // In normal play the platform is invisible; only collision matters.
            if (Game1.objectEditor.debugging)
            {
                spriteBatch.Draw(Sprite, Position, new Rectangle(0, 0, (int)Size.X, (int)Size.Y), Color.Blue, 0, Vector2.Zero, 1, SpriteEffects.None, this.Zdepth);
            }

        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, (int)Size.X, (int)Size.Y), Color.Blue, 0, Vector2.Zero, 1, SpriteEffects.None, this.Zdepth);

        }
    }
}
