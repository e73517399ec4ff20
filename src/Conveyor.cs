/*
 * Conveyor is a solid block that the player can land on, bump from below or cling to from the
 * side, and that carries a standing player along at its own speed. onCollision receives the axis
 * of contact and moves the shared Game1.player out of the block, changing that player's flags and
 * velocity. Update steps a three-frame animation every 50 ms, running forward or backward
 * depending on the sign of Velocity. Draw uses Velocity and flip to choose between a still frame,
 * an animated horizontal belt and a vertical belt turned a quarter turn.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class Conveyor : LevelObject
    {
        /// <summary>
        /// Index into the three 48x16 cells of the sprite strip; Update keeps it in 0..2 and Draw
        /// multiplies it by 48 to get the source x.
        /// </summary>
        private int frame;
        /// <summary>
        /// Milliseconds since the last frame step; Update clears it once it passes 50.
        /// </summary>
        private float timer;

        /// <summary>
        /// Read only by Draw for vertical belts, where it mirrors the sprite.
        /// </summary>
        public bool flip;
        public bool running;

        public Conveyor(Vector2 position, Vector2 velocity, Vector2 size, bool flip)
        {
            this.Name = "conveyor";
            this.Position = position;
            this.Velocity = velocity;
            this.Size = size;
            // The random 0.00 to 0.99 added to 65 makes it unlikely that two overlapping belts
            // share the same layer depth.
            this.Zdepth = 65 + (float)Game1.RandomNumber.Next(100) / 100;
            this.Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/conveyorBelts-48x16-3");
            this.flip = flip;
        }

        /// <summary>
        /// Only the value "y" is treated as a vertical hit; any other string goes to the
        /// side-contact branch.
        /// </summary>
        public override void onCollision(string xy)
        {
            if (xy == "y")
            {
                // A player whose Y is greater than the belt's is below it, so this is a hit from
                // underneath: the player is put at the bottom edge, and an upward speed such as
                // -18 is cut to -12.
                if (Game1.player.position.Y > this.Position.Y)
                {
                    Game1.player.position.Y = this.Position.Y + this.Size.Y;
                    if (Game1.player.velocity.Y < -12)
                    {
                        Game1.player.velocity.Y = -12;
                    }
                }
                else
                {
                    // Landing on top: the player is grounded, loses double jump and jetpack, and
                    // is set 64 pixels above the belt's top edge.
                    Game1.player.onGround = true;
                    Game1.player.doubleJump = false;
                    Game1.player.usingJetpack = false;
                    Game1.player.velocity.Y = 0;
                    Game1.player.GRAVITY = 1;
                    Game1.player.position.Y = this.Position.Y - 64;
                    // The belt's horizontal speed goes into extraVelocity.X, which is how a
                    // standing player is carried along.
                    Game1.player.extraVelocity.X = this.Velocity.X;
                }
            }
            else
            {
                // Side contact: a player to the right is put at the right edge minus 7 and marked
                // on a left wall; otherwise the player goes 57 pixels left of the belt and is
                // marked on a right wall.
                if (Game1.player.position.X > this.Position.X)
                {
                    Game1.player.position.X = this.Position.X + this.Size.X - 7;
                    Game1.player.onLeftWall = true;

                }
                else
                {
                    Game1.player.position.X = this.Position.X - 57;
                    Game1.player.onRightWall = true;
                }
                // The player moves with the belt's vertical speed, and setting velocity.Y to
                // -GRAVITY cancels one step of gravity so the player hangs on the wall.
                Game1.player.position.Y += Velocity.Y;
                Game1.player.velocity.Y = -Game1.player.GRAVITY;
                // A jump is a Z press or an A press that was released in the previous pad state
                // (pgps), so holding A does not repeat it; because && binds tighter than ||, Z
                // alone is enough.
                if (Input.KeyPressed(Keys.Z) || Input.gps.Buttons.A == ButtonState.Pressed && Input.pgps.Buttons.A == ButtonState.Released)
                {
                    if (Game1.player.onRightWall || Game1.player.onLeftWall)
                    {
                        // Jump to the right: the keyboard Right key counts only when the player is
                        // right of the belt, but a stick tilt above 0.5 or a fresh D-pad Right
                        // press counts from either side.
                        if (Game1.player.position.X > this.Position.X && Input.IsKeyDown(Keys.Right) ||
                            Input.gps.ThumbSticks.Left.X > 0.5f ||
                            Input.gps.DPad.Right == ButtonState.Pressed && Input.pgps.DPad.Right == ButtonState.Released)
                        {
                            Game1.player.doubleJump = false;
                            Game1.playSoundCue("hero_wallJump", this.Position);
                            Game1.player.jumpOffWallTimer = 30;
                            Game1.player.velocity.Y = -20;
                            Game1.player.velocity.X = 10;
                            Game1.player.direction = 1;
                            Game1.player.position += Velocity;
                            Game1.player.onLeftWall = false;
                            Game1.player.onRightWall = false;
                        }
                        else if (Game1.player.position.X < this.Position.X && Input.IsKeyDown(Keys.Left) ||
                                 Input.gps.ThumbSticks.Left.X < -0.5f ||
                                 Input.gps.DPad.Left == ButtonState.Pressed && Input.pgps.DPad.Left == ButtonState.Released)
                        {
                            Game1.player.doubleJump = false;
                            Game1.playSoundCue("hero_wallJump", this.Position);
                            Game1.player.jumpOffWallTimer = 30;
                            Game1.player.velocity.Y = -20;
                            Game1.player.velocity.X = -10;
                            Game1.player.direction = -1;
                            Game1.player.position += Velocity;
                            Game1.player.onLeftWall = false;
                            Game1.player.onRightWall = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every 50 ms the frame moves one step: a positive X or Y velocity counts 2,1,0,2 and any
        /// other velocity counts 0,1,2,0.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            this.timer += gameTime.ElapsedGameTime.Milliseconds;
            if (this.timer > 50)
            {
                this.timer = 0;
                if (this.Velocity.X > 0 || this.Velocity.Y > 0)
                {
                    this.frame--;
                    if (this.frame < 0)
                    {
                        this.frame = 2;
                    }
                }
                else
                {
                    this.frame++;
                    if (this.frame > 2)
                    {
                        this.frame = 0;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // A still belt always shows frame 0 whatever the animation index; a belt with only
            // horizontal speed draws the animated strip unrotated at scale 4.
            if (Velocity.X == 0 && Velocity.Y == 0)
            {
                spriteBatch.Draw(this.Sprite, this.Position + new Vector2(0, 0), new Rectangle(0, 0, 48, 16),
                      Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, this.Zdepth);
            }
            else if (Velocity.Y == 0)
            {
                spriteBatch.Draw(this.Sprite, this.Position, new Rectangle(this.frame*48, 0, 48, 16),
                      Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, this.Zdepth);
            }
            else if (!this.flip)
            {
                // A vertical belt is turned by PI/2 around its top-left corner, so the 192-pixel
                // strip runs downward and its 64-pixel height reaches into negative x; the +64
                // offset moves it back over the object's box.
                spriteBatch.Draw(this.Sprite, this.Position + new Vector2(64, 0), new Rectangle(this.frame * 48, 0, 48, 16),
                      Color.White, ((float)Math.PI / 2), new Vector2(0, 0), 4, SpriteEffects.None, this.Zdepth);
            }
            else
            {
                // Same as the vertical case, with the source flipped vertically for belts built
                // with flip set.
                spriteBatch.Draw(this.Sprite, this.Position + new Vector2(64, 0), new Rectangle(this.frame * 48, 0, 48, 16),
                      Color.White, ((float)Math.PI / 2), new Vector2(0, 0), 4, SpriteEffects.FlipVertically, this.Zdepth);
            }
        }

        /// <summary>
        /// Draws at the given position with the current frame and no rotation, whatever Velocity
        /// and flip are.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(this.Sprite, position, new Rectangle(this.frame*48, 0, 48, 16),
                  Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, this.Zdepth);
        }
    }
}
