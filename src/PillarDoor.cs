/*
 * A pillar that blocks the player from the side and lowers when the player comes near on one side.
 * Update opens it (ON false) when the player is inside a band around the door on the side named by
 * direction, and closes it again once the player leaves that band, playing a sound at each change.
 * While ON, Update steps Frame every 80 ms towards the last frame; while off, it steps Frame back
 * towards 0. onCollision pushes the player out only while ON. Size.Y chooses both the last frame
 * and which of three sprite sheets the Draw methods use.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class PillarDoor : LevelObject
    {
        /// <summary>
        /// With 1 the player opens the door from its right side, with -1 from its left; any other
        /// value never opens it.
        /// </summary>
        public int direction = 1;
        private Texture2D Sprite4;
        private Texture2D Sprite5;

        public int number;
        public int timer;

        /// <summary>
        /// True while the pillar blocks the player; onCollision does nothing when it is false.
        /// </summary>
        public bool ON = true;
        private float animTimer;

        public PillarDoor(Vector2 position)
        {
            this.Name = "pillarDoor";
            this.Position = position;
            this.Size = new Vector2(64, 192);
            this.Zdepth = 58f + (Game1.RandomNumber.Next(100) / 100f);

            this.Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/PillarDoor/pillarDoor_16x80x10");
            this.Sprite4 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/PillarDoor/pillardoor4");
            this.Sprite5 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/PillarDoor/pillardoor5");
        }//end PillarDoor constructor method.

        public override void onCollision(string xy)
        {
            // Only horizontal contact is resolved; any other xy value is ignored.
            if (this.ON && xy == "x")
            {
                if (Game1.player.position.X > this.Position.X)
                {
                    // With the player on the right, the player is placed 56 px right of the door's
                    // left edge, 8 px inside its 64 px width, and horizontal speed is cut.
                    Game1.player.position.X = this.Position.X + 64 - 8;
                    Game1.player.velocity.X = 0f;

                    // An airborne player who is not on the jetpack and whose vertical velocity is
                    // above -18 is marked as touching a wall on the left.
                    if (!Game1.player.onGround && !Game1.player.usingJetpack && Game1.player.velocity.Y > -18)
                    {
                        Game1.player.onLeftWall = true;
                    }//end if.
                }//end if.
                else
                {
                    // With the player on the left and on the ground, the player is placed 56 px
                    // left of the door's left edge.
                    if (Game1.player.onGround)
                    {
                        Game1.player.position.X = this.Position.X - 64 + 8;
                        Game1.player.velocity.X = 0f;
                    }
                    else
                    {
                        // In the air, pushing right (key, or stick past 0.4) keeps the player at
                        // that same spot and may set the right-wall flag; otherwise the player is
                        // placed one pixel further left.
                        if (Input.IsKeyDown(Input.rightKey) || Input.gps.ThumbSticks.Left.X > 0.4f)
                        {
                            Game1.player.position.X = this.Position.X - 64 + 8;

                            if (!Game1.player.onGround && !Game1.player.usingJetpack && Game1.player.velocity.Y > -18)
                            {
                                Game1.player.onRightWall = true;
                            }//end if.
                        }
                        else
                        {
                            Game1.player.position.X = this.Position.X - 64 + 7;
                        }//end else.

                        Game1.player.velocity.X = 0;
                    }//end else.
                }//end else.
            }//end if.
        }//end onCollision method.

        public override void Update(GameTime gameTime)
        {
            #region Door Activation Sync:
            // Heights 192, 256 and 320 have last frames 9, 11 and 13; a door that is ON with any
            // other height does not animate.
            if (this.ON && this.Size.Y == 192)
            {
                if (this.Frame < 9)
                {
                    // Milliseconds build up until they pass 80; then one frame is stepped and the
                    // timer restarts from 0, dropping any remainder.
                    this.animTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (this.animTimer > 80)
                    {
                        this.animTimer = 0;
                        this.Frame++;
                        if (this.Frame > 9)
                        {
                            this.Frame = 9;
                        }//end if.
                    }//end if.
                }//end if.
            }//end if.
            else if (this.ON && this.Size.Y == 256)
            {
                if (this.Frame < 11)
                {
                    this.animTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (this.animTimer > 80)
                    {
                        this.animTimer = 0;
                        this.Frame++;
                        if (this.Frame > 11)
                        {
                            this.Frame = 11;
                        }//end if.
                    }//end if.
                }//end if.
            }//end if.
            else if (this.ON && this.Size.Y == 320)
            {
                if (this.Frame < 13)
                {
                    this.animTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (this.animTimer > 80)
                    {
                        this.animTimer = 0;
                        this.Frame++;
                        if (this.Frame > 13)
                        {
                            this.Frame = 13;
                        }//end if.
                    }//end if.
                }//end if.
            }//end else.

            else if (!this.ON)
            {
                // While off, frames run back to 0 at the same 80 ms rate, whatever the height.
                if (this.Frame > 0)
                {
                    this.animTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (this.animTimer > 80)
                    {
                        this.animTimer = 0;
                        this.Frame--;
                        if (this.Frame < 0)
                        {
                            this.Frame = 0;
                        }
                    }//end if.
                }//end if.
            }//end else.
            #endregion

            // The point 32 px into the player's box must lie within the door's vertical span and
            // within 300 px either side of its left edge; otherwise the else branch closes the
            // door.
            if (Game1.player.position.Y + 32 > this.Position.Y && Game1.player.position.Y + 32 < this.Position.Y + this.Size.Y && Game1.player.position.X + 32 > this.Position.X - 300 && Game1.player.position.X + 32 < this.Position.X + 300)
            {
                if (this.direction == -1)
                {
                    // Example with the door at X 1000: the outer test allows player X between 668
                    // and 1268, so direction -1 opens for X between 732 and 1000 and direction 1
                    // for X between 1000 and 1268; on the other side within the band, ON is left
                    // as it is.
                    if (Game1.player.position.X < this.Position.X && Game1.player.position.X > this.Position.X + 32 - 300)
                    {
                        if (this.ON)
                        {
                            this.ON = false;
                            // The sound is placed at the camera centre, not at the door's
                            // position.
                            Game1.playSoundCue("pillarDoorUp", Game1.Camera.Center);
                        }//end if.
                    }//end if.
                }//end if.
                else if(this.direction == 1)
                {
                    if (Game1.player.position.X > this.Position.X && Game1.player.position.X < this.Position.X + 32 + 300)
                    {
                        if (this.ON)
                        {
                            this.ON = false;
                            Game1.playSoundCue("pillarDoorUp", Game1.Camera.Center);
                        }//end if.
                    }//end if.
                }//end else.
            }//end if.
            else
            {
                // Leaving the band closes the door and plays the closing sound once, because the
                // check on ON stops repeats.
                if(!this.ON)
                {
                    this.ON = true;
                    Game1.playSoundCue("pillarDoorDown", Game1.Camera.Center);
                }//end if.
            }//end else.
        }//end Update method.

        public override void Draw(SpriteBatch spriteBatch)
        {
            //Height 1 sprite (* 4):
            if(this.Size.Y == 192)
            {
                // Frames lie side by side, 16 px wide, scaled by 4 to the 64 px width and drawn 64
                // px above Position; a height of 192 uses 80 px tall frames.
                spriteBatch.Draw(Sprite, this.Position - new Vector2(0, 64), new Rectangle(this.Frame * 16, 0, 16, 80), Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, this.Zdepth);
            }//end if.
            else if (this.Size.Y == 320)
            {
                spriteBatch.Draw(Sprite5, this.Position - new Vector2(0, 64), new Rectangle(this.Frame * 16, 0, 16, 112), Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, this.Zdepth);
            }//end else if.
            else
            {
                // Any height other than 192 or 320, including 256, uses the 96 px frames of
                // Sprite4.
                spriteBatch.Draw(Sprite4, this.Position - new Vector2(0, 64), new Rectangle(this.Frame * 16, 0, 16, 96), Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, this.Zdepth);
            }//end else.
        }//end Draw method.

        public override void Draw(SpriteBatch spriteBatch, Vector2 Pos)
        {
            if (this.Size.Y == 192)
            {
                // Same choice of sheet and frame as the Draw method above, but at the supplied
                // position.
                spriteBatch.Draw(Sprite, Pos - new Vector2(0, 64), new Rectangle(this.Frame * 16, 0, 16, 80), Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, this.Zdepth);
            }//end if.
            else if (this.Size.Y == 320)
            {
                spriteBatch.Draw(Sprite5, Pos - new Vector2(0, 64), new Rectangle(this.Frame * 16, 0, 16, 112), Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, this.Zdepth);
            }//end else if.
            else
            {
                spriteBatch.Draw(Sprite4, Pos - new Vector2(0, 64), new Rectangle(this.Frame * 16, 0, 16, 96), Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, this.Zdepth);
            }//end else.
        }//end Draw method.

    }//end PillarDoor class.
}//end namespace.
