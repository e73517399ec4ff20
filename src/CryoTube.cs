/*
 * CryoTube is a tube with a base the player can stand on and a lid that slides up and down,
 * tracked by lidOffset from 0 (closed) to -128 (open). Update opens the lid by one unit per call
 * while opening is set, and closes it again once it is cleared, steering a player marked elevating
 * toward the middle. onCollision acts only when the lid is nearly open: the player can jump in
 * through a small ceiling band with interact, and landing on the base clears opening and sets the
 * player's elevating flag, which starts the closing. Draw places the lid and side panels by
 * lidOffset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class CryoTube : LevelObject
    {
        private Texture2D lid;
        private Texture2D leftPanel;
        private Texture2D rightPannel;

        /// <summary>
        /// This class only ever sets this to false, which starts the lid closing.
        /// </summary>
        public bool opening;
        /// <summary>
        /// Ranges from 0 (closed) to -128 (fully open), changing by 1 per Update.
        /// </summary>
        public float lidOffset;

        public CryoTube(Vector2 position)
        {
            this.Name = "cryoTube";
            this.Position = position;
            // A fixed 128x144 box; the rectangle tests in onCollision are laid out inside it.
            this.Size = new Vector2(128, 144);
            this.Zdepth = 65.275f;
            this.Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/CryoTube/base-38x37");
            this.lid = Game1.content.Load<Texture2D>("Sprites/LevelObjects/CryoTube/lid-32x178");
            this.leftPanel = Game1.content.Load<Texture2D>("Sprites/LevelObjects/CryoTube/leftpanel-9x8-7");
            this.rightPannel = Game1.content.Load<Texture2D>("Sprites/LevelObjects/CryoTube/rightpanel-9x8-7");
        }

        public override void onCollision(string xy)
        {
            // Acts only on vertical contact, with the lid opened past -125, the player not rising
            // faster than 10 per update, and the jetpack off.
            if (xy == "y" && this.opening && this.lidOffset < -125 && Game1.player.velocity.Y > -10 && !Game1.player.usingJetpack)
            {
                // The player's top 12-pixel strip is tested against a 6-high band at Y+84 that
                // spans x+56 to x+72, since Size.X-112 is 16.
                Rectangle playerRectThroughCeiling = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y, 48, 12);
                Rectangle ceilingRect = new Rectangle((int)this.Position.X + 56, (int)this.Position.Y + 84, (int)this.Size.X - 112, 6);
                if(playerRectThroughCeiling.Intersects(ceilingRect))
                {
                    // In the level named "bad-cryoRoom2.tmx" no interact prompt is offered, though
                    // the interact press below still works.
                    if (Game1.CurrentLevel.name != "bad-cryoRoom2.tmx")
                    {
                        Game1.player.canInteract = Player.InteractOptions.general;
                    }
                    // Interacting launches the player upward at -13 with controls removed, nudged
                    // 2 pixels per update toward the tube centre at Position.X+64; for example, a
                    // player at Position.X+40 has a centre of 72 and gets -2.
                    if (Input.PressedInteract())
                    {
                        Game1.player.RemoveControls = true;
                        Game1.player.velocity.Y = -13;
                        if (Game1.player.position.X + 32 > this.Position.X + 64)
                        {
                            Game1.player.velocity.X = -2;
                        }
                        else if (Game1.player.position.X + 32 < this.Position.X + 64)
                        {
                            Game1.player.velocity.X = 2;
                        }
                    }
                }
                // The player's feet strip at Y+56, 11 high, is tested against a 48-wide, 7-high
                // strip on the base from x+40.
                Rectangle playerRect = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 56, 48, 11);
                Rectangle baseRect = new Rectangle((int)this.Position.X + 40, (int)this.Position.Y + 84, (int)this.Size.X - 80, 7);
                if (playerRect.Intersects(baseRect))
                {
                    if (Game1.CurrentLevel.name != "bad-cryoRoom2.tmx")
                    {
                        Game1.player.canInteract = Player.InteractOptions.general;
                    }
                    // Standing on the base: the player is grounded, moved with the tube's
                    // Velocity, and set 64 pixels above the base line at Y+84.
                    Game1.player.onGround = true;
                    Game1.player.doubleJump = false;
                    Game1.player.velocity.Y = 4;
                    Game1.player.GRAVITY = 1;
                    Game1.player.position += this.Velocity;
                    Game1.player.position.Y = this.Position.Y + 84 - 64;
                    // With controls present, interact closes the tube only in "cryoRoom2.tmx", and
                    // does nothing while the lid is at rest closed.
                    if (!Game1.player.RemoveControls)
                    {
                        if (Input.PressedInteract())
                        {
                            if (!this.opening && this.lidOffset > -1)
                            {
                                return;
                            }
                            if (Game1.CurrentLevel.name == "cryoRoom2.tmx")
                            {
                                this.opening = false;
                                Game1.player.elevating = true;
                                Game1.player.position.Y = this.Position.Y + 84 - 64;
                                Game1.playSoundCue("cryotube_closing", this.Position);
                            }
                        }
                    }
                    else
                    {
                        // Controls are removed only by the jump-in above, so arriving that way
                        // restores them and closes the tube with the player elevating.
                        this.opening = false;
                        Game1.player.RemoveControls = false;
                        Game1.player.elevating = true;
                        Game1.player.position.Y = this.Position.Y + 84 - 64;
                        Game1.playSoundCue("cryotube_closing", this.Position);
                    }
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Timer and Frame drive the side panels, advancing one of seven frames (0..6) every
            // 100 ms.
            this.Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (this.Timer > 100)
            {
                this.Timer = 0;
                this.Frame++;
                if (this.Frame > 6)
                {
                    this.Frame = 0;
                }
            }
            // The lid moves one unit per Update call, not per millisecond, so fully opening takes
            // 128 calls; at -128 an elevating player is released.
            if(this.opening && this.lidOffset > -128)
            {
                this.lidOffset-=1;
                if(this.lidOffset <= -128 && Game1.player.elevating)
                {
                    Game1.player.elevating = false;
                }
            }
            // While closing, an elevating player moves 1 pixel per call until their X is between
            // Position.X+32 and +33, which matches the +32 centre used by the jump-in.
            if (!this.opening && this.lidOffset < 0)
            {
                this.lidOffset +=1;
                if (Game1.player.elevating)
                {
                    if (Game1.player.position.X > this.Position.X+33)
                    {
                        Game1.player.position.X-=1;
                    }
                    else if (Game1.player.position.X < this.Position.X + 32)
                    {
                        Game1.player.position.X += 1;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The base is 38*4 = 152 wide, 24 more than Size.X, so shifting it 12 left centres it
            // on the box.
            spriteBatch.Draw(this.Sprite, this.Position - new Vector2(12, 0), new Rectangle(0, 0, 38, 37),
                   Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, this.Zdepth);
            if (Game1.player.elevating)
            {
                // The 178*4 = 712-tall lid sits 596 above Position.Y when closed and rises with
                // lidOffset; while the player is elevating it uses the fixed depth 70.174 instead
                // of Zdepth+0.1.
                spriteBatch.Draw(this.lid, this.Position - new Vector2(0, 596-this.lidOffset), new Rectangle(0, 0, 32, 178),
                    Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, 70.174f);
            }
            else
            {
                spriteBatch.Draw(this.lid, this.Position - new Vector2(0, 596 - this.lidOffset), new Rectangle(0, 0, 32, 178),
                    Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, this.Zdepth+0.1f);
            }
            // The panels rise with the lid, and each shows the current 9x8 frame of its strip.
            spriteBatch.Draw(this.leftPanel, this.Position + new Vector2(-16, 52)+ new Vector2(0, this.lidOffset), new Rectangle(this.Frame*9, 0, 9, 8),
                   Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, this.Zdepth + 0.2f);
            spriteBatch.Draw(this.rightPannel, this.Position + new Vector2(108, 52) + new Vector2(0, this.lidOffset), new Rectangle(this.Frame * 9, 0, 9, 8),
                   Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, this.Zdepth + 0.2f);
        }

        /// <summary>
        /// Draws the tube at the given position with the lid closed and the panels at rest,
        /// ignoring lidOffset and the elevating state.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(this.Sprite, position - new Vector2(12, 0), new Rectangle(0, 0, 38, 37),
                   Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, this.Zdepth);
            spriteBatch.Draw(this.lid, position - new Vector2(0, 596), new Rectangle(0, 0, 32, 178),
                   Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, this.Zdepth + 0.1f);
            spriteBatch.Draw(this.leftPanel, position + new Vector2(-16, 52), new Rectangle(this.Frame * 9, 0, 9, 8),
                   Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, this.Zdepth + 0.2f);
            spriteBatch.Draw(this.rightPannel, position + new Vector2(108, 52), new Rectangle(this.Frame * 9, 0, 9, 8),
                   Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, this.Zdepth + 0.2f);
        }
    }
}
