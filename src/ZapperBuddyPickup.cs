/*
 * Runs a pickup pad that hands the player a companion bot on first contact. Velocity.X serves as a
 * collected flag: while it is 0, Update animates the bot sitting on the pad and Draw shows it. The
 * first collision sets the flag to 1, shows a ticker message and adds a separate ZapperBuddy
 * object to the level. After that only the empty base is drawn.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class ZapperBuddyPickup : LevelObject
    {
        public ZapperBuddyPickup(Vector2 position)
        {
            Name = "zapperBuddyPickup";
            Position = position;
            Size = new Vector2(64, 64);

            // Zero means not yet collected; onCollision sets it to 1, and Update and Draw both
            // test it.
            Velocity.X = 0;

            Zdepth = 70f + Game1.RandomNumber.Next(100) / 100f;

            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/ZapperBuddy/base-22x10-3");
            buddy = Game1.content.Load<Texture2D>("Sprites/LevelObjects/ZapperBuddy/zapperBuddy-30x30-5");
        }

        Texture2D buddy;

        public override void onCollision(string xy)
        {
            // The flag makes this run once, so repeated contact never spawns a second companion.
            if (Velocity.X == 0)
            {
                Game1.gui.AddTickerMessage("My Zappy Buddy-Bot Friend!", new Color(60, 188, 252));
                Velocity.X = 1;
                Game1.playSoundCue("blank036", Position);

                // The live companion starts 44 pixels right of and 4 below the pad's Position.
                ZapperBuddy zb = new ZapperBuddy(this.Position + new Vector2(44f, 4f));
                Game1.CurrentLevel.LevelObjects.Add(zb);
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (Velocity.X == 0)
            {
                // Idle bobbing cycles frames 0..2 every 90 ms, only while the bot is still on the
                // pad.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 90)
                {
                    Timer = 0;
                    Frame += 1;

                    if (Frame > 2)
                        Frame = 0;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The 22x10 base at scale 4 is 88x40 on screen and is drawn whether or not the pickup
            // was taken.
            spriteBatch.Draw(Sprite, Position, new Rectangle(0, 0, 22, 10),
                            Color.White, 0f, new Vector2(0), 4, SpriteEffects.None, Zdepth);

            if (Velocity.X == 0)
            {
                // Inside this branch Velocity.X is 0, so the source row is always the top row; the
                // bot is drawn 52 pixels above the base and just in front of it by depth.
                spriteBatch.Draw(buddy, Position - new Vector2(16f, 52), new Rectangle(Frame * 30, (int)Velocity.X, 30, 30),
                Color.White, 0, new Vector2(0, 0), 4f * 1, SpriteEffects.None, this.Zdepth - 0.1f);
            }
        }

        #region Unused

        /// <summary>
        /// Draws only the base at the given position, never the bot.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 22, 10),
                            Color.White, 0f, new Vector2(0), 4, SpriteEffects.None, Zdepth);
        }
        #endregion
    }
}
