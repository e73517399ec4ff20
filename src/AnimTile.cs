/*
 * Animates a tile from a sprite sheet, pushes the player out of it on collision, and draws it at
 * four times the sheet's pixel size with optional parallax. Update advances the frame on an fps
 * timer, with looping, ping-pong and random flicker, and rebuilds the flip effects. Draw then
 * reads frame, rotation and Se to pick a source cell and place it. Sheets hold 15 cells per row,
 * and frames 15 and up come from a second row. The caller resolves collision one axis at a time by
 * passing "y" or another string, and the result is written straight into the Player's position,
 * velocity and flags.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Steamworks;

namespace SYSAZA
{
    public class AnimTile
    {
        public Vector2 position = Vector2.Zero;
        public Vector2 offset = Vector2.Zero;
        public Point texture_offset;
        public Texture2D sprite;
        /// <summary>
        /// Cell size in sheet pixels; on screen it is multiplied by 4, and placement rounds odd
        /// values down to even.
        /// </summary>
        public int width;
        public int height;
        public int collWidth;
        public int collHeight;
        public int totalFrames;
        /// <summary>
        /// Update steps the frame once timer passes 1000 / fps milliseconds, so 10 gives 100 ms,
        /// and 0 gives an infinite threshold so the frame never moves.
        /// </summary>
        public float fps;
        private float timer;
        /// <summary>
        /// Current animation step, from 0 to totalFrames - 1; it is the sheet cell itself, or an
        /// index into frameOrder when that array has 3 or more entries.
        /// </summary>
        public int frame;
        public int startFrame;
        public bool pingPong;
        private bool isPonging;
        /// <summary>
        /// Chance out of 100, rolled on each frame step, of jumping to a random frame; 0 never
        /// flickers and 100 always does.
        /// </summary>
        public int flickerPercent;
        public bool doesRotate;
        public float rotation;
        public float rotationSpeed;
        public bool collidable;
        public bool flipHorizontally;
        public bool flipVertically;
        public bool startRandom;
        public int dim;
        public float zDepth = 11;
        /// <summary>
        /// Update calls left to wait; while above 0 the tile neither animates nor draws through
        /// Draw(SpriteBatch).
        /// </summary>
        private int randomStarWaitTimer = 0;
        /// <summary>
        /// Only read when it has at least 3 entries, and then it needs at least totalFrames
        /// entries, because frame indexes it directly.
        /// </summary>
        public int[] frameOrder = new int[] { 1 };
        public string name = "yellowLightGrid16x32x10";

        public int opacity = 255;

        public bool dontsave = false;

        public SpriteEffects Se;

        public Vector2 scrollPercent = new Vector2(0);
        public Vector2 scrollOffset;
        public Vector2 finalDrawVector;

        public AnimTile()
        {
            
        }

        /// <summary>
        /// Resolves an overlap on one axis, and only when collidable is set. Tile sizes are scaled
        /// by 4, and the player is placed as a 64 by 64 body.
        /// </summary>
        public void onCollision(Player player, string xy)
        {
            if (collidable == true)
            {
                if (xy == "y")
                {
                    // The player's top is below the tile's top, so this is a hit from underneath;
                    // the player is put just under the tile's bottom edge.
                    if (player.position.Y > position.Y)
                    {
                        player.position.Y = position.Y + (collHeight*4);
                        // Caps upward speed after a head bump: -20 becomes -12, and -5 is kept.
                        if (player.velocity.Y < -12)
                        {
                            player.velocity.Y = -12;
                        }
                    }
                    else
                    {
                        // Landing on top clears the air-only state, resets gravity and stands the
                        // 64-pixel-tall player on the tile's top edge.
                        player.onGround = true;
                        player.doubleJump = false;
                        player.usingJetpack = false;
                        player.velocity.Y = 0;
                        player.GRAVITY = 1;
                        player.position.Y = position.Y - 64;

                        // First frame on the ground after being airborne; this call goes to
                        // Game1.player, not to the player argument.
                        if (player.prevOnGround == false)
                        {
                            Game1.player.NotPrevOnGround();
                        }
                    }
                }
                else
                {
                    // On a wall while airborne and off the jetpack, any vertical speed above -4,
                    // falling included, becomes -4, and faster upward speed is kept.
                    if (player.onGround == false && player.usingJetpack == false)
                    {
                        if (player.velocity.Y > -4)
                        {
                            player.velocity.Y = -4;
                        }
                        // True unless the player was already rising faster than 12; in that case
                        // the double jump and gun-out timer are reset and dust may appear.
                        if (player.velocity.Y > -12)
                        {
                            player.doubleJump = false;
                            player.gunOutTimer = 0;
                            // Next(10) > 4 passes for 5 to 9, about half the time, and only when
                            // the player's top is below the tile's top.
                            if (player.position.Y > position.Y && Game1.RandomNumber.Next(10) > 4)
                            {
                                Vector2 dustPosition;
                                Vector2 dustVelocity = Vector2.Zero;
                                int shade = Game1.RandomNumber.Next(100, 255);
                                // Direction 1 puts the dust at the player's right edge drifting
                                // left by 1 or 2, and otherwise at the left edge drifting right by
                                // 0 to 2. Next's upper bound is exclusive.
                                if (player.direction == 1)
                                {
                                    dustPosition = Game1.player.position + new Vector2(64, 30);
                                    dustVelocity = new Vector2(Game1.RandomNumber.Next(-2, 0), Game1.RandomNumber.Next(-2, 0));
                                }
                                else
                                {
                                    dustPosition = Game1.player.position + new Vector2(0, 30);
                                    dustVelocity = new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-2, 0));
                                }
                                Game1.particles.Add(new Particle(dustPosition, dustVelocity, Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(shade, shade, shade), 1, "square", Game1.RandomNumber.Next(21, 75) + .03f, 20));
                            }
                        }
                    }
                    // The player is right of the tile's X, so they are pushed out to the right:
                    // with X 200 and collWidth 16 they end at 200 + 64 - 8 = 256.
                    if (player.position.X > position.X)
                    {
                        player.position.X = position.X + (collWidth*4) - 8;
                        player.velocity.X = 0; //Don't let the player remember the fact that they were moving!
                        if (player.onGround == false && player.usingJetpack == false && player.velocity.Y > -12)
                        {
                            player.onLeftWall = true;
                        }
                    }
                    else
                    {
                        if (player.onGround == false && player.usingJetpack == false && player.velocity.Y > -12)
                        {
                            player.onRightWall = true;
                        }
                        if (player.onGround)//let this check to on ground, can jump off of thin blocks some times otherwise
                        {
                            player.position.X = position.X - 64 + 8;
                        }
                        else
                        {
                            // In the air, holding right or pushing the stick past 0.4 keeps 8
                            // pixels of overlap; otherwise the player lands one pixel further
                            // left, at X - 57.
                            if ((Input.IsKeyDown(Input.rightKey) || Input.gps.ThumbSticks.Left.X > .4f))
                            {
                                player.position.X = position.X - 64 + 8;
                       
                            }
                            else
                            {
                                player.position.X = position.X - 64 + 7;
                            }
                        }
                        player.velocity.X = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Must run each frame before Draw, which only reads the frame, rotation and Se set here.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // The countdown drops by one per call, not per millisecond, and rotation and animation
            // stay frozen until it ends.
            if (randomStarWaitTimer > 0)
            {
                randomStarWaitTimer--;
            }
            else
            {
                timer += gameTime.ElapsedGameTime.Milliseconds;

                if (doesRotate)
                {
                    rotation += rotationSpeed;
                }
                if (rotation > 360)
                {
                    rotation = 0;
                }

                // Float division, so fps 12 gives about 83.3 ms; timer resets to 0, so leftover
                // time is dropped.
                if (timer > 1000 / fps)
                {
                    timer = 0;

                    if (isPonging)
                    {
                        frame--;
                    }
                    else
                    {
                        frame++;
                    }

                    // Flicker picks any frame from 0 to totalFrames - 1 before the bounds checks
                    // below.
                    if (Game1.RandomNumber.Next(100) < flickerPercent)
                    {
                        frame = Game1.RandomNumber.Next(0, totalFrames);
                    }

                    // Past the last frame. Ping-pong steps back to the last frame, so both ends
                    // show twice: for 3 frames the order is 0, 1, 2, 2, 1, 0, 0, 1. Without
                    // ping-pong the frame wraps to 0.
                    if (frame > totalFrames - 1)
                    {
                        // Tiles with this name freeze and disappear for 5 to 99 Update calls each
                        // time their cycle ends.
                        if (name == "window-star-95x1-10")
                        {
                            randomStarWaitTimer = Game1.RandomNumber.Next(5, 100);
                        }
                        if (pingPong)
                        {
                            isPonging = true;
                            frame--;
                        }
                        else
                        {
                            frame = 0;
                        }
                    }

                    // Ponging went below 0, so the direction turns and counting restarts up from
                    // 0.
                    if (frame < 0)
                    {
                        isPonging = false;
                        frame = 0;
                    }
                }

            }
            Se = SpriteEffects.None;

            if (flipHorizontally)
            {
                Se = SpriteEffects.FlipHorizontally;
            }
            if (flipVertically)
            {
                // OR keeps any horizontal flip, so both flags flip on both axes.
                Se = SpriteEffects.FlipVertically | Se;
            }

            
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (randomStarWaitTimer < 1)
            {
                scrollOffset = new Vector2(0);
                // Parallax applies only when the camera bounds exceed 21 wide or 11 high. For
                // camera centre X 1640 and scrollPercent.X 0.5, the offset is (1640 - 640) * 0.5 =
                // 500, and that is subtracted from the drawn X.
                if (Game1.CurrentLevel.cameraBoundsWidth > 21)
                {
                    scrollOffset.X = (int)((Game1.Camera.Center.X - (1280 / 2)) * scrollPercent.X);
                }
                if (Game1.CurrentLevel.cameraBoundsHeight > 11)
                {
                    scrollOffset.Y = (int)((Game1.Camera.Center.Y - (720 / 2)) * scrollPercent.Y);
                }
                int itWidth = (width / 2) * 2;
                int itHeight = (height / 2) * 2;
                Vector2 ROO = new Vector2(0);
                // At 90 or 270 degrees the cell's width and height swap on screen. A 16 by 32 cell
                // gets ROO = (64 - 32, -64 + 32) = (32, -32), and other angles get no shift.
                if (rotation == 90 || rotation == 270)
                {
                    ROO.X = (itHeight * 2) - (itWidth * 2);
                    ROO.Y = -(itHeight * 2) + (itWidth * 2);
                }
                // The origin is the cell centre and the scale is 4, so adding twice the cell size
                // puts the cell's top-left at the truncated position.
                finalDrawVector = -scrollOffset + new Vector2((int)position.X, (int)position.Y) + ROO + offset + new Vector2(itWidth * 2, itHeight * 2);
                // Atlas mode reads from one shared texture at texture_offset, and the other branch
                // reads each tile's own sprite from (0,0).
                if (Game1.USINGATLASES == true)
                {
                    if (frameOrder.Length < 3)
                    {
                        // Cells 15 and up come from the second row: frame 17 reads column 2, one
                        // cell height down.
                        if (frame > 14)
                        {
                            // The tint is grey 255 - dim, scaled by opacity / 255, so opacity 128
                            // gives about half.
                            spriteBatch.Draw(Game1.Texture_AnimALights,
                                finalDrawVector,
                                new Rectangle(texture_offset.X + ((frame - 15) * width), texture_offset.Y + height, width, height),
                                new Color(255 - dim, 255 - dim, 255 - dim) * (opacity / 255f),
                                MathHelper.ToRadians(rotation),
                                new Vector2(width / 2, height / 2), 4, Se, zDepth);

                        }
                        else
                        {
                            spriteBatch.Draw(Game1.Texture_AnimALights,
                                finalDrawVector,
                                new Rectangle(texture_offset.X + (frame * width), texture_offset.Y, width, height),
                                new Color(255 - dim, 255 - dim, 255 - dim) * (opacity / 255f),
                                MathHelper.ToRadians(rotation),
                                new Vector2(width / 2, height / 2), 4, Se, zDepth);
                        }
                    }
                    else
                    {
                        // The value stored in frameOrder picks the cell, with the same 15-per-row
                        // split.
                        if (frameOrder[frame] > 14)
                        {
                            spriteBatch.Draw(Game1.Texture_AnimALights,
                                finalDrawVector,
                                new Rectangle(texture_offset.X + ((frameOrder[frame] - 15) * width), texture_offset.Y + height, width, height),
                                new Color(255 - dim, 255 - dim, 255 - dim) * (opacity / 255f),
                                MathHelper.ToRadians(rotation),
                                new Vector2(width / 2, height / 2), 4, Se, zDepth);

                        }
                        else
                        {
                            spriteBatch.Draw(Game1.Texture_AnimALights,
                                finalDrawVector,
                                new Rectangle(texture_offset.X + (frameOrder[frame] * width), texture_offset.Y, width, height),
                                new Color(255 - dim, 255 - dim, 255 - dim) * (opacity / 255f),
                                MathHelper.ToRadians(rotation),
                                new Vector2(width / 2, height / 2), 4, Se, zDepth);
                        }
                    }
                }
                else
                {
                    // This overwrites the field, so any atlas offset stays lost until something
                    // sets it again.
                    texture_offset = new Point(0, 0);
                    if (frameOrder.Length < 3)
                    {
                        if (frame > 14)
                        {
                            spriteBatch.Draw(sprite,
                                finalDrawVector,
                                new Rectangle(texture_offset.X + ((frame - 15) * width), texture_offset.Y + height, width, height),
                                new Color(255 - dim, 255 - dim, 255 - dim) * (opacity / 255f),
                                MathHelper.ToRadians(rotation),
                                new Vector2(width / 2, height / 2), 4, Se, zDepth);

                        }
                        else
                        {
                            spriteBatch.Draw(sprite,
                                finalDrawVector,
                                new Rectangle(texture_offset.X + (frame * width), texture_offset.Y, width, height),
                                new Color(255 - dim, 255 - dim, 255 - dim) * (opacity / 255f),
                                MathHelper.ToRadians(rotation),
                                new Vector2(width / 2, height / 2), 4, Se, zDepth);
                        }
                    }
                    else
                    {
                        if (frameOrder[frame] > 14)
                        {
                            spriteBatch.Draw(sprite,
                                finalDrawVector,
                                new Rectangle(texture_offset.X + ((frameOrder[frame] - 15) * width), texture_offset.Y + height, width, height),
                                new Color(255 - dim, 255 - dim, 255 - dim) * (opacity / 255f),
                                MathHelper.ToRadians(rotation),
                                new Vector2(width / 2, height / 2), 4, Se, zDepth);

                        }
                        else
                        {
                            spriteBatch.Draw(sprite,
                                finalDrawVector,
                                new Rectangle(texture_offset.X + (frameOrder[frame] * width), texture_offset.Y, width, height),
                                new Color(255 - dim, 255 - dim, 255 - dim) * (opacity / 255f),
                                MathHelper.ToRadians(rotation),
                                new Vector2(width / 2, height / 2), 4, Se, zDepth);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws at pos from sprite whatever randomStarWaitTimer holds. The result goes to a local,
        /// so the finalDrawVector field keeps its last value.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            scrollOffset = new Vector2(0);
            if (Game1.CurrentLevel.cameraBoundsWidth > 21)
            {
                scrollOffset.X = (int)((Game1.Camera.Center.X - (1280 / 2)) * scrollPercent.X);
            }
            if (Game1.CurrentLevel.cameraBoundsHeight > 11)
            {
                scrollOffset.Y = (int)((Game1.Camera.Center.Y - (720 / 2)) * scrollPercent.Y);
            }
            int itWidth = (width / 2) * 2;
            int itHeight = (height / 2) * 2;
            Vector2 ROO = new Vector2(0);
            if (rotation == 90 || rotation == 270)
            {
                ROO.X = (itHeight * 2) - (itWidth * 2);
                ROO.Y = -(itHeight * 2) + (itWidth * 2);
            }
            Vector2 finalDrawVector = -scrollOffset + new Vector2((int)pos.X, (int)pos.Y) + ROO + offset + new Vector2(itWidth * 2, itHeight * 2);
           
           { //non atlas mode
               texture_offset = new Point(0, 0);
               if (frameOrder.Length < 3)
               {
                   if (frame > 14)
                   {
                       spriteBatch.Draw(sprite,
                           finalDrawVector,
                           new Rectangle(texture_offset.X + ((frame - 15) * width), texture_offset.Y + height, width, height),
                           new Color(255 - dim, 255 - dim, 255 - dim) * (opacity / 255f),
                           MathHelper.ToRadians(rotation),
                           new Vector2(width / 2, height / 2), 4, Se, zDepth);

                   }
                   else
                   {
                       spriteBatch.Draw(sprite,
                           finalDrawVector,
                           new Rectangle(texture_offset.X + (frame * width), texture_offset.Y, width, height),
                           new Color(255 - dim, 255 - dim, 255 - dim) * (opacity / 255f),
                           MathHelper.ToRadians(rotation),
                           new Vector2(width / 2, height / 2), 4, Se, zDepth);
                   }
               }
               else
               {
                   if (frameOrder[frame] > 14)
                   {
                       spriteBatch.Draw(sprite,
                           finalDrawVector,
                           new Rectangle(texture_offset.X + ((frameOrder[frame] - 15) * width), texture_offset.Y + height, width, height),
                           new Color(255 - dim, 255 - dim, 255 - dim) * (opacity / 255f),
                           MathHelper.ToRadians(rotation),
                           new Vector2(width / 2, height / 2), 4, Se, zDepth);

                   }
                   else
                   {
                       spriteBatch.Draw(sprite,
                           finalDrawVector,
                           new Rectangle(texture_offset.X + (frameOrder[frame] * width), texture_offset.Y, width, height),
                           new Color(255 - dim, 255 - dim, 255 - dim) * (opacity / 255f),
                           MathHelper.ToRadians(rotation),
                           new Vector2(width / 2, height / 2), 4, Se, zDepth);
                   }
               }
           }
        }
    }
}
