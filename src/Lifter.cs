/*
 * Moves a wide lift platform vertically and keeps the player standing on it. onCollision clamps
 * the player to the platform surface, and Update adds Velocity.Y to Position each update while
 * growing its magnitude toward 4. Draw places the platform, chains and cranks as offsets from
 * Position so they move together. The platform and cranks animate only while Velocity.X is
 * nonzero.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class Lifter : LevelObject
    {
        private Texture2D chain;
        private Texture2D topCrank;
        private int crankTimer;
        private int crankFrame;

        public Lifter(Vector2 position)
        {
            Name = "Lifter";
            Position = position;
            Velocity = Vector2.Zero;
            // Spans 1280x720, the area the debug Draw outlines.
            Size = new Vector2(1280, 720);
            Zdepth = 50f;
            chain = Game1.content.Load<Texture2D>("Sprites/ElevatorScene/chain-48x90");
            topCrank = Game1.content.Load<Texture2D>("Sprites/ElevatorScene/topCrank-8x14-2");
            Sprite = Game1.content.Load<Texture2D>("Sprites/ElevatorScene/platform-240x49-4");
        }

        // Level Object Methods =========================================
        public override void onCollision(string xy)
        {
            // The surface sits at Position.Y + 446. A player below it is lifted onto it, grounded,
            // has doubleJump cleared, and is held with a downward speed of 4 under gravity 1.
            if (Game1.player.position.Y > Position.Y + 510 - 64)
            {
                Game1.player.position.Y = Position.Y + 510 - 64;
                Game1.player.onGround = true;
                Game1.player.doubleJump = false;
                Game1.player.velocity.Y = 4;
                Game1.player.GRAVITY = 1.0f;
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Frames advance only while Velocity.X is nonzero, even though Update moves only
            // Position.Y.
            if (Velocity.X != 0)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 50)
                {
                    Timer = 0;

                    Frame += 1;
                    if (Frame > 3)
                        Frame = 0;
                }

                crankTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (crankTimer > 80)
                {
                    crankTimer = 0;

                    crankFrame += 1;
                    if (crankFrame > 1)
                        crankFrame = 0;
                }
            }

            Position.Y += Velocity.Y;
            // Speed grows 0.1 per update until its magnitude reaches 4, and a Velocity.Y of
            // exactly 0 stays 0; starting at 1, it takes about 30 updates to reach 4.
            if (Velocity.Y > 0 && Velocity.Y < 4) Velocity.Y += 0.1f;
            if (Velocity.Y < 0 && Velocity.Y > -4) Velocity.Y -= 0.1f;

            // While the lift is above the screen top, the player is pinned at Position.Y + 442,
            // truncated to whole pixels; that is 4 px higher than the onCollision clamp.
            if (Position.Y < 0)
            {
                Game1.player.position.Y = (int)Position.Y + 510-4 - 64;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Position is truncated to whole pixels so every part moves in lockstep; the platform
            // and cranks draw at depth +5, and the chains at +4.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(160, 510-4), new Rectangle?(new Rectangle(Frame*240, 0, 240, 49)), 
                Microsoft.Xna.Framework.Color.White, 0f, new Vector2(0f), 4, SpriteEffects.None, Zdepth + 5);

            spriteBatch.Draw(chain, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(192, 148), new Rectangle?(), Color.White, 0f, new Vector2(0f), 4, SpriteEffects.None, Zdepth+4);
            spriteBatch.Draw(topCrank, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(192, 168), new Rectangle?(new Rectangle(crankFrame*8, 0, 8, 14)), 
                Color.White, 0f, new Vector2(0f), 4, SpriteEffects.None, Zdepth + 5);
            spriteBatch.Draw(topCrank, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(352, 168), new Rectangle?(new Rectangle(crankFrame * 8, 0, 8, 14)),
                Color.White, 0f, new Vector2(0f), 4, SpriteEffects.None, Zdepth + 5);

            spriteBatch.Draw(chain, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(896, 148), new Rectangle?(), Color.White, 0f, new Vector2(0f), 4, SpriteEffects.None, Zdepth + 4);
            spriteBatch.Draw(topCrank, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(896, 168), new Rectangle?(new Rectangle(crankFrame * 8, 0, 8, 14)),
                Color.White, 0f, new Vector2(0f), 4, SpriteEffects.None, Zdepth + 5);
            spriteBatch.Draw(topCrank, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(1056, 168), new Rectangle?(new Rectangle(crankFrame * 8, 0, 8, 14)),
                Color.White, 0f, new Vector2(0f), 4, SpriteEffects.None, Zdepth + 5);
        }

        /// <summary>
        /// Debug outline that draws the full Size as a yellow rectangle at scale 1.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Game1.square, position, new Rectangle?(new Rectangle(0, 0, (int)Size.X, (int)Size.Y)),
                Color.Yellow, 0.0f, Vector2.Zero, 1f, SpriteEffects.None, Zdepth);
        }
    }
}
