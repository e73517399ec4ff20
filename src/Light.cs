/*
 * Animates and draws a sprite-sheet light in one of two modes, chosen by its opacity range. When
 * minOpacity equals maxOpacity, Update steps through frames, wrapping or ping-ponging, with random
 * frame jumps. Otherwise Update cycles opacity through hold-bright, fade-down, hold-dim and
 * fade-up phases timed by pauseOn and pauseOff, with random blackouts. Update also turns the
 * rotation and rebuilds the flip effects that both Draw overloads read, so it should run before
 * Draw. Draw places the chosen cell at four times scale, from a shared atlas or the light's own
 * texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Light
    {
        public bool dontsave;
        public Vector2 position = Vector2.Zero;
        public Microsoft.Xna.Framework.Graphics.Texture2D sprite;
        public int width, height;

        /// <summary>
        /// The frame period is 1000 / fps ms as float division, so 4 gives 250 ms.
        /// </summary>
        public float fps = 4;
        public int totalFrames;
        /// <summary>
        /// Maps the animation step to a sheet cell. The first Draw consults it only when it has
        /// three or more entries, and the position-based Draw when it has two or more; otherwise
        /// frame is the cell.
        /// </summary>
        public int[] frameOrder = new int[] { 1 };

        float animationTimer;
        /// <summary>
        /// Milliseconds spent in the current hold phase of fade mode; it resets whenever a phase
        /// changes.
        /// </summary>
        public float lightTimer;

        public int frame;
        public int startFrame;

        /// <summary>
        /// Number of times Draw renders the same frame on top of itself; zero or less draws
        /// nothing.
        /// </summary>
        public int intensity = 1;

        public Color colour = new Color(255, 255, 255);
        /// <summary>
        /// Alpha on a 0 to 255 scale, cast to int when the draw colour is built.
        /// </summary>
        public float opacity = 255;

        public int minOpacity = 255, maxOpacity = 255;

        public float fadeInSpeed = 0.5f;
        public float fadeOutSpeed = 0.5f;

        /// <summary>
        /// Milliseconds fade mode holds at maxOpacity (pauseOn) and at minOpacity (pauseOff) before
        /// fading again.
        /// </summary>
        public int pauseOn = 1000, pauseOff = 1000;

        public bool pingPong = false;
        bool isPonging = false;

        public bool startRandom = false;
        
        /// <summary>
        /// A chance per check. In animation mode it is a percent per frame step and makes a random
        /// frame jump. In fade mode it is out of 300 per update and starts a blackout.
        /// </summary>
        public int flickerPercent = 0;
        /// <summary>
        /// Remaining blackout milliseconds; while it is 1 or more, neither Draw renders anything.
        /// </summary>
        float flickerTimer = 0;

        public bool flipHorizontally = false;
        public bool flipVertically = false;

        /// <summary>
        /// Fraction of the camera's offset from the view centre by which the first Draw shifts the
        /// light, giving parallax; zero keeps it fixed in the world.
        /// </summary>
        public Vector2 scrollPercent = Vector2.Zero;
        public Vector2 scrollOffset = Vector2.Zero;

        /// <summary>
        /// Fade-mode state. With fading 0, on means holding bright and off means holding dim;
        /// fading 1 or -1 means a fade is running.
        /// </summary>
        bool on = true;
        int fading;

        public float rotation;
        public bool doesRotate = false;
        public float rotationSpeed = 0;

        public string name = "wrongsies";
        Microsoft.Xna.Framework.Graphics.SpriteEffects se;

        /// <summary>
        /// Top-left of this light's cells in the atlas; the non-atlas draw paths set it back to (0,
        /// 0).
        /// </summary>
        public Point texture_offset = new Point(0, 0);

        public Light()
        {
            
        }

        public void Update(GameTime gameTime)
        {
            // Rotation is in degrees and resets only after passing 360. Draw applies its
            // quarter-turn correction only at exactly 90 or 270.
            if(doesRotate == true)
            {
                rotation += rotationSpeed;
            }
            if(rotation > 360)
            {
                rotation = 0;
            }

            // Equal opacity bounds select frame animation; any difference selects fade mode, and
            // the frame then stays where it is.
            if (minOpacity == maxOpacity)
            {
                animationTimer += gameTime.ElapsedGameTime.Milliseconds;

                // The timer resets to zero rather than subtracting the period, so leftover time is
                // dropped.
                if (animationTimer > 1000 / fps)
                {
                    animationTimer = 0;

                    if (isPonging)
                    {
                        frame--;
                    }
                    else
                    {
                        frame++;
                    }

                    // A flicker replaces the step just taken with any frame from 0 to totalFrames
                    // - 1, which the bounds checks below leave in range.
                    if (Game1.RandomNumber.Next(100) < flickerPercent)
                {
                  frame = Game1.RandomNumber.Next(0, totalFrames);
                    }
                    

                    
                    // Ping-pong example with totalFrames 4: it shows 0, 1, 2, 3, then 4 is pulled
                    // back to 3, so the end frame shows twice before 2, 1, 0. At -1 the direction
                    // flips, so frame 0 also repeats.
                    if (frame > (totalFrames - 1))
                    {
                        if (pingPong)
                        {
                            isPonging = true;
                            frame --;
                        }
                        else
                        {
                            frame = 0;
                        }
                        
                    }

                    if(frame < 0)
                    {
                        isPonging = false;
                        frame = 0;
                    }
                }
            }
            else
            {
                lightTimer += gameTime.ElapsedGameTime.Milliseconds;

                // A blackout can only start when none is running. Next(300) makes flickerPercent
                // 30 a 10% chance per update, and a blackout lasts 0 to 249 ms.
                if( (Game1.RandomNumber.Next(300) < flickerPercent) && flickerTimer < 1)
                {
                    flickerTimer = Game1.RandomNumber.Next(250);
                }

                // The blackout counts down by elapsed time while the fade cycle keeps running
                // underneath it.
                if (flickerTimer > 0)
                {
                    flickerTimer -= gameTime.ElapsedGameTime.Milliseconds;
                }

                // fading -1 moves opacity toward minOpacity, and fading 1 moves it toward
                // maxOpacity, raising or lowering it as needed. The roles of minOpacity and
                // maxOpacity depend on which of them is larger.
                if (fading == -1)
                {
                    if (opacity < minOpacity)
                    {
                        opacity = MathHelper.Min(opacity + fadeOutSpeed, minOpacity);
                    }
                    else if (opacity > minOpacity)
                    {
                        opacity = MathHelper.Max(opacity - fadeOutSpeed, minOpacity);
                    }
                    // MathHelper.Min and Max stop each step at the target, so exact equality is
                    // reached without overshoot. Example: opacity 255, minOpacity 100 and
                    // fadeOutSpeed 0.5 reach 100 after 310 updates.
                    if (opacity == minOpacity)
                    {
                        opacity = minOpacity;
                        
                        fading = 0;
                        on = false;
                        lightTimer = 0;
                    }
                }

                else if (fading == 1)
                {
                    if (opacity > maxOpacity)
                    {
                        opacity = MathHelper.Max(opacity - fadeInSpeed, maxOpacity);
                    }
                    else if (opacity < maxOpacity)
                    {
                        opacity = MathHelper.Min(opacity + fadeInSpeed, maxOpacity);
                    }
                    if (opacity == maxOpacity)
                    {
                        opacity = maxOpacity;
                        
                        fading = 0;
                        on = true;
                        lightTimer = 0;
                    }
                }

                else if (on)
                {
                    // Holding bright: after pauseOn ms, start fading toward minOpacity.
                    if (lightTimer > pauseOn)
                    {
                        fading = -1;
                        lightTimer = 0;
                    }
                }
                else
                {
                    // Holding dim: after pauseOff ms, start fading up. Because on is set here, it
                    // already reads true during the fade-in.
                    if (lightTimer > pauseOff)
                    {
                        fading = 1;
                        lightTimer = 0;
                        on = true;
                    }
                }
            }

           
            // The flips are rebuilt every update. SpriteEffects is a flag set, so |= lets both
            // flips combine.
            se = Microsoft.Xna.Framework.Graphics.SpriteEffects.None;

            if (flipHorizontally)
            {
                se = Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally;
            }
            if (flipVertically)
            {
                se |= Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipVertically;
            }
            
        }

        public void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            // Parallax shift: the camera centre's distance from (640, 360), scaled by
            // scrollPercent, applied only on axes whose level camera bounds exceed 21 or 11.
            // Example: camera X 1000 with scrollPercent.X 0.5 gives 180, so the light draws 180
            // pixels further left.
            scrollOffset = new Vector2(0);
            if(Game1.CurrentLevel.cameraBoundsWidth > 21)
            {
                scrollOffset.X = (Game1.Camera.Center.X - 640) * scrollPercent.X;
            }
            if(Game1.CurrentLevel.cameraBoundsHeight > 11)
            {
                scrollOffset.Y = (Game1.Camera.Center.Y - 360) * scrollPercent.Y;
            }


            // This rounds down to an even number; for example width 7 gives 6.
            int evenWidth = (width / 2) * 2;
            int evenHeight = (height / 2) * 2;

            // The origin is the cell centre and scale is 4, so adding evenWidth * 2 and evenHeight
            // * 2 puts the sprite's top-left at position. For width 7, the origin is 3, which
            // scales to 12, matching the offset of 12.
            Vector2 rotationFix = new Vector2(0);

            // A quarter turn swaps the footprint, so the centre moves to (evenHeight * 2,
            // evenWidth * 2) past position, keeping the rotated box's top-left there. Example:
            // width 8 and height 4 give a fix of (-8, 8).
            if(rotation == 90 || rotation == 270)
            {
                rotationFix.X = evenHeight * 2 - evenWidth * 2;
                rotationFix.Y = -evenHeight * 2 + evenWidth * 2;
            }

            // The atlas path reads Game1.Texture_AnimALights at texture_offset; the other path
            // reads this light's own sprite from (0, 0).
            if (Game1.USINGATLASES == true)
            {
                for (int i = 0; i < intensity; i++)
                {
                    if (flickerTimer < 1)
                    {
                        if (frameOrder.Length < 3)
                        {
                            // Cells above 14 come from a second row, one cell height down,
                            // restarting at column 0. Frame 17 with width 8 reads x =
                            // texture_offset.X + 16.
                            if (frame > 14)
                            {
                                spriteBatch.Draw(Game1.Texture_AnimALights, -scrollOffset + position + rotationFix + new Vector2((evenWidth * 2), (evenHeight * 2)),
                        new Rectangle(texture_offset.X + (frame - 15) * width, texture_offset.Y + height, width, height),
                  new Color((int)colour.R, (int)colour.G, (int)colour.B, (int)opacity),
                  MathHelper.ToRadians(rotation),
                    new Vector2(width / 2, height / 2), 4f, se, 1.0f);
                            }

                            else
                            {
                                spriteBatch.Draw(Game1.Texture_AnimALights, -scrollOffset + position + rotationFix + new Vector2((evenWidth * 2), (evenHeight * 2)),
                          new Rectangle(texture_offset.X + frame * width, texture_offset.Y, width, height),
                    new Color((int)colour.R, (int)colour.G, (int)colour.B, (int)opacity),
                    MathHelper.ToRadians(rotation),
                      new Vector2(width / 2, height / 2), 4f, se, 1.0f);
                            }
                        }

                        else
                        {
                            if (frameOrder[frame] > 14)
                            {
                                spriteBatch.Draw(Game1.Texture_AnimALights, -scrollOffset + position + rotationFix + new Vector2((evenWidth * 2), (evenHeight * 2)),
                        new Rectangle(texture_offset.X + (frameOrder[frame] - 15) * width, texture_offset.Y + height, width, height),
                  new Color((int)colour.R, (int)colour.G, (int)colour.B, (int)opacity),
                  MathHelper.ToRadians(rotation),
                    new Vector2(width / 2, height / 2), 4f, se, 1.0f);
                            }

                            else
                            {
                                spriteBatch.Draw(Game1.Texture_AnimALights, -scrollOffset + position + rotationFix + new Vector2((evenWidth * 2), (evenHeight * 2)),
                          new Rectangle(texture_offset.X + frameOrder[frame] * width, texture_offset.Y, width, height),
                    new Color((int)colour.R, (int)colour.G, (int)colour.B, (int)opacity),
                    MathHelper.ToRadians(rotation),
                      new Vector2(width / 2, height / 2), 4f, se, 1.0f);
                            }
                        }
                    }
                }
            }
            else    //uses non atlases
            {
                // The reset is written back to the field, so it persists after this draw.
                texture_offset = new Point(0, 0);

                for (int i = 0; i < intensity; i++)
                {
                    if (flickerTimer < 1)
                    {
                        if (frameOrder.Length < 3)
                        {
                            if (frame > 14)
                            {
                                spriteBatch.Draw(sprite, -scrollOffset + position + rotationFix + new Vector2((evenWidth * 2), (evenHeight * 2)),
                        new Rectangle(texture_offset.X + (frame - 15) * width, texture_offset.Y + height, width, height),
                  new Color((int)colour.R, (int)colour.G, (int)colour.B, (int)opacity),
                  MathHelper.ToRadians(rotation),
                    new Vector2(width / 2, height / 2), 4f, se, 1.0f);
                            }

                            else
                            {
                                spriteBatch.Draw(sprite, -scrollOffset + position + rotationFix + new Vector2((evenWidth * 2), (evenHeight * 2)),
                        new Rectangle(texture_offset.X + frame * width, texture_offset.Y, width, height),
                  new Color((int)colour.R, (int)colour.G, (int)colour.B, (int)opacity),
                  MathHelper.ToRadians(rotation),
                    new Vector2(width / 2, height / 2), 4f, se, 1.0f);
                            }
                        }
                        else
                        {
                            if (frameOrder[frame] > 14)
                            {
                                spriteBatch.Draw(sprite, -scrollOffset + position + rotationFix + new Vector2((evenWidth * 2), (evenHeight * 2)),
                        new Rectangle(texture_offset.X + (frameOrder[frame] - 15) * width, texture_offset.Y + height, width, height),
                  new Color((int)colour.R, (int)colour.G, (int)colour.B, (int)opacity),
                  MathHelper.ToRadians(rotation),
                    new Vector2(width / 2, height / 2), 4f, se, 1.0f);
                            }

                            else
                            {
                                spriteBatch.Draw(sprite, -scrollOffset + position + rotationFix + new Vector2((evenWidth * 2), (evenHeight * 2)),
                        new Rectangle(texture_offset.X + frameOrder[frame] * width, texture_offset.Y, width, height),
                  new Color((int)colour.R, (int)colour.G, (int)colour.B, (int)opacity),
                  MathHelper.ToRadians(rotation),
                    new Vector2(width / 2, height / 2), 4f, se, 1.0f);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws at a caller-supplied position with no parallax, always from the light's own
        /// sprite. It uses frameOrder once it has two or more entries, and resets texture_offset to
        /// (0, 0) before drawing.
        /// </summary>
        public void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Vector2 pos)
        {
            int evenWidth = (width / 2) * 2;
            int evenHeight = (height / 2) * 2;

            Vector2 rotationFix = new Vector2(0);

            if (rotation == 90 || rotation == 270)
            {
                rotationFix.X = evenHeight * 2 - evenWidth * 2;
                rotationFix.Y = -evenHeight * 2 + evenWidth * 2;
            }

                texture_offset = new Point(0, 0);

                for (int i = 0; i < intensity; i++)
                {
                    if (flickerTimer < 1)
                    {
                        if (frameOrder.Length < 2)
                        {
                            if (frame > 14)
                            {
                                spriteBatch.Draw(sprite, pos + rotationFix + new Vector2((evenWidth * 2), (evenHeight * 2)),
                        new Rectangle(texture_offset.X + (frame - 15) * width, texture_offset.Y + height, width, height),
                  new Color((int)colour.R, (int)colour.G, (int)colour.B, (int)opacity),
                  MathHelper.ToRadians(rotation),
                    new Vector2(width / 2, height / 2), 4f, se, 1.0f);
                            }

                            else
                            {
                                spriteBatch.Draw(sprite, pos + rotationFix + new Vector2((evenWidth * 2), (evenHeight * 2)),
                        new Rectangle(texture_offset.X + frame * width, texture_offset.Y, width, height),
                  new Color((int)colour.R, (int)colour.G, (int)colour.B, (int)opacity),
                  MathHelper.ToRadians(rotation),
                    new Vector2(width / 2, height / 2), 4f, se, 1.0f);
                            }
                        }
                        else
                        {
                            if (frameOrder[frame] > 14)
                            {
                                spriteBatch.Draw(sprite, pos+ rotationFix + new Vector2((evenWidth * 2), (evenHeight * 2)),
                        new Rectangle(texture_offset.X + (frameOrder[frame] - 15) * width, texture_offset.Y + height, width, height),
                  new Color((int)colour.R, (int)colour.G, (int)colour.B, (int)opacity),
                  MathHelper.ToRadians(rotation),
                    new Vector2(width / 2, height / 2), 4f, se, 1.0f);
                            }

                            else
                            {
                                spriteBatch.Draw(sprite, pos + rotationFix + new Vector2((evenWidth * 2), (evenHeight * 2)),
                        new Rectangle(texture_offset.X + frameOrder[frame] * width, texture_offset.Y, width, height),
                  new Color((int)colour.R, (int)colour.G, (int)colour.B, (int)opacity),
                  MathHelper.ToRadians(rotation),
                    new Vector2(width / 2, height / 2), 4f, se, 1.0f);
                            }
                        }
                    }
                }
            

        }
    }
}
