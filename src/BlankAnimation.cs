/*
 * Plays short sprite-sheet animations for scripted scenes, with the integer passed to the
 * constructor choosing the texture, screen position, cell size, frame count, frame rate and draw
 * depth. The caller creates one, calls Update each tick to step the frame on a millisecond timer,
 * and calls Draw inside an open SpriteBatch to draw the current cell at scale 4. Update and Draw
 * pick out certain scenes by field values rather than by type: width 353, width 161, height 23, X
 * 740 and X 580. Each of those values must stay unique to its scene. alive goes false when an
 * animation without dontkill finishes, or when a reversed one steps past frame 0. A dontkill
 * animation instead holds its last frame or loops part of its sheet.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class BlankAnimation
    {
        /// <summary>
        /// Frames sit side by side on the sheet, and width and height give one cell in texture
        /// pixels, so frame n of a single-row sheet starts at x = n * width.
        /// </summary>
        public Texture2D sprite;
        public int width, height;
        public int totalFrames;
        public float fps;
        /// <summary>
        /// Milliseconds gathered since the last frame step.
        /// </summary>
        float timer;
        public int frame;
        public int startFrame;
        public bool pingPong;
        /// <summary>
        /// While true, Update counts frame down instead of up.
        /// </summary>
        bool isPonging;
        public bool flipHorizontally, flipVertically;
        /// <summary>
        /// Draw subtracts dim from each colour channel, so dim 55 gives a tint of 200, 200, 200.
        /// </summary>
        public int dim;
        /// <summary>
        /// alive false tells the owner the animation has ended, and dontkill makes it hold or loop
        /// rather than end.
        /// </summary>
        public bool alive, dontkill;
        public Vector2 position = Vector2.Zero;
        public float zDepth = 31;
        public int opacity = 255;

        public BlankAnimation(int type)
        {
            alive = true;
            // The square is loaded first so that an unmatched type still has a texture. The
            // default case leaves width, height, totalFrames and fps at 0, which makes 1000 / fps
            // infinite, so the frame never advances.
            sprite = Game1.content.Load<Texture2D>("Sprites/square");


            switch (type)
            {
                case 0: //zanaDoorExit
                    sprite = Game1.content.Load<Texture2D>("Sprites/BlankAnimations/zanaDoorExit_34x28x18");
                    position = new Vector2(90, 464);
                    width = 34;
                    height = 28;
                    totalFrames = 18;
                    fps = 12;
                    zDepth = 67.45f;
                    break;

                case 1: //zana flash
                    sprite = Game1.content.Load<Texture2D>("Sprites/Guns/Blaster/flash-27x24-6");
                    position = new Vector2(0, 0);
                    width = 27;
                    height = 24;
                    totalFrames = 6;
                    fps = 18;
                    zDepth = 67.45f;
                    break;

                case 2: //woken up
                    // Both sheets share the same cell size and frame count, so only the texture
                    // differs.
                    if (Game1.GENDER)
                    {
                        sprite = Game1.content.Load<Texture2D>("Sprites/BlankAnimations/bedGetOut-32x23-10");

                    }
                    else
                    {
                        sprite = Game1.content.Load<Texture2D>("Sprites/BlankAnimations/rexanna-bedGetOut-32x23-10");
                    
                    }
                    position = new Vector2(740, 232);
                    width = 32;
                    height = 23;
                    totalFrames = 10;
                    fps = 6;
                    zDepth = 87.45f;
                    dontkill = true;
                    break;

                case 3: //blast radius window
                    sprite = Game1.content.Load<Texture2D>("Sprites/BlankAnimations/window");
                    position = new Vector2(240, 52);
                    width = 98;
                    height = 179;
                    totalFrames = 1;
                    fps = 1;
                    zDepth = 8.33f;
                    dontkill = true;
                    break;

                case 4://zana reads end
                    sprite = Game1.content.Load<Texture2D>("Sprites/BlankAnimations/zana_end");
                    position = new Vector2(896, 256);
                    width = 13;
                    height = 16;
                    totalFrames = 1;
                    fps = 1;
                    zDepth = 87.47f;
                    dontkill = true;
                    break;

                case 5://engine scene
                    sprite = Game1.content.Load<Texture2D>("Sprites/BlankAnimations/tylerAndZana_engine_scene-104x13-10");
                    position = new Vector2(1384, 1208);
                    // Cells are stepped 106 by 15, so frame 3 of this sheet starts at x = 318.
                    width = 104 + 2;
                    height = 13 + 2;
                    totalFrames = 10;
                    fps = 16;
                    zDepth = 67.47f;
                    dontkill = true;
                    break;

                case 6: //zana removing brainsucker
                    // Case 6 is the only type with width 353 and 28 frames, and Update and Draw
                    // recognise it by those values.
                    sprite = Game1.content.Load<Texture2D>("Sprites/BlankAnimations/laurenAwakeMaster-353x53-28-loop24-28");
                    position = new Vector2(-20, 1344);
                    width = 353;
                    height = 53;
                    totalFrames = 28;
                    fps = 6;
                    zDepth = 87.47f;
                    dontkill = true;
                    break;

                case 7: //engine scene 2
                    sprite = Game1.content.Load<Texture2D>("Sprites/BlankAnimations/tylerAndZana_engine_scene-104x13-10");
                    position = new Vector2(580, 392);
                    width = 104 + 2;
                    height = 13 + 2;
                    totalFrames = 10;
                    fps = 16;
                    zDepth = 67.47f;
                    dontkill = true;
                    break;

                case 8: //cutscene in reactor
                    sprite = Game1.content.Load<Texture2D>("Sprites/BlankAnimations/drBellCutSceneInTechRoom-161x60-15");
                    position = new Vector2(312, 120);
                    width = 161;
                    height = 60;
                    totalFrames = 14;
                    fps = 12;
                    zDepth = 63.47f;
                    dontkill = true;
                    break;

                case 9: //baby transmitting
                    sprite = Game1.content.Load<Texture2D>("Sprites/BlankAnimations/transmissionEnd");
                    position = new Vector2(312, 120);
                    width = 162;
                    height = 60;
                    totalFrames = 1;
                    fps = 1;
                    zDepth = 64.47f;
                    dontkill = true;
                    break;

                case 10://engine scene reverse
                    sprite = Game1.content.Load<Texture2D>("Sprites/BlankAnimations/tylerAndZana_engine_scene-104x13-10");
                    position = new Vector2(580, 392);
                    width = 104 + 2;
                    height = 13 + 2;
                    totalFrames = 12;
                    fps = 16;
                    // Cases 10 and 11 begin reversed at frame 9 and count down to 0. When frame
                    // reaches -1, the animation ends even though dontkill is set. Counting down
                    // never reaches frame 11, the last frame for totalFrames 12, so the hold
                    // branch in Update never catches these cases.
                    isPonging = true;
                    frame = 9;
                    zDepth = 67.47f;
                    dontkill = true;
                    break;

                case 11://engine scene 2 reverse
                    sprite = Game1.content.Load<Texture2D>("Sprites/BlankAnimations/tylerAndZana_engine_scene-104x13-10");
                    position = new Vector2(1384, 1208);
                    width = 104 + 2;
                    height = 13 + 2;
                    totalFrames = 12;
                    isPonging = true;
                    frame = 9;
                    fps = 16;
                    zDepth = 67.47f;
                    dontkill = true;
                    break;

                default:
                    break;
            }
        }

        public void Update(GameTime gameTime)
        {
            // Once a dontkill animation sits on its last frame, this branch stops it from
            // advancing. Only the width-353 sheet moves on: it jumps back to frame 23, so frames
            // 23 to 27 replay in a loop. pingPong is reused here as a once-only flag, so dialogue
            // 1014 is added a single time.
            if (dontkill && frame == totalFrames - 1)
            {
                if (width == 353) //master lauren
                {
                    frame = 23;
                    if (!pingPong)
                    {
                        pingPong = true;
                        DialogueLibrary.AddRun(1014, Game1.player.position);
                    }
                }
            }
            else
            {
                // The timer only runs while fadeAlpha is below 1, so a full fade freezes the
                // animation.
                if (Game1.fadeAlpha < 1)
                {
                    timer += gameTime.ElapsedGameTime.Milliseconds;
                }

                // At fps 12 the threshold is 83.3 ms. Setting timer back to 0 discards any
                // overshoot instead of carrying it into the next frame.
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
                        // These checks tie sounds to specific scenes: only case 6 has 28 frames,
                        // and only case 2 sits at X 740.
                        if (frame == 20 && totalFrames == 28)
                        {
                            Game1.playSoundCue("slimeboss_slimeRise", Game1.Camera.Center);
                        }
                        if (frame == 8 && position.X == 740)
                        {
                            Game1.playSoundCue("hero_jump", Game1.Camera.Center);
                        }
                    }

                    // Height 23 belongs only to case 2. When that animation reaches frame 9 while
                    // the objective is over, dialogue 701 is queued at a fixed point.
                    if (frame == 9 && height == 23 && Game1.Globals.CurrentObjective == Globaler.MainGameObjective.over)
                    {
                        DialogueLibrary.AddRun(701, new Vector2(880, 258));
                    }

                    // With pingPong on a 6-frame sheet, frame goes 5, then 6, then back to 5 with
                    // isPonging set, so frame 5 shows for two steps. Frame then counts down to -1.
                    if (frame > totalFrames - 1)
                    {
                        if (pingPong)
                        {
                            isPonging = true;
                            frame--;
                        }
                        else
                        {
                            // A held animation that passes its end is rewound to a fixed loop or
                            // hold frame, and its alive flag is left as it was.
                            if (dontkill)
                            {
                                if (width == 353)
                                {
                                    frame = 23;
                                }
                                if (width == 161)
                                {
                                    frame = 12;
                                }
                            }
                            else
                            {
                                // Types 0 and 1 lack dontkill, so they end here after one pass.
                                frame = 0;
                                alive = false;
                            }
                        }
                    }

                    // A reversed animation that passes frame 0 ends and is reset, whether or not
                    // dontkill is set.
                    if (frame < 0)
                    {
                        alive = false;
                        isPonging = false;
                        frame = 0;
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Both flip flags can apply at once because the vertical flag is ORed onto the
            // horizontal one.
            SpriteEffects s = SpriteEffects.None;

            if (flipHorizontally)
            {
                s = SpriteEffects.FlipHorizontally;
            }
            if (flipVertically)
            {
                s |= SpriteEffects.FlipVertically;
            }

            // This sheet holds five cells per row, so the column is frame mod 5 and the row is
            // frame / 5. For example, frame 12 reads from x = 2 * 353 = 706 and y = 2 * 53 = 106.
            if (width == 353)
            {
                if (frame < 5)
                {
                    spriteBatch.Draw(sprite, position, new Rectangle(frame * width, 0, width, height), new Color(255 - dim, 255 - dim, 255 - dim, opacity), 0, new Vector2(0), 4, s, zDepth);
                }
                else if (frame < 10)
                {
                    spriteBatch.Draw(sprite, position, new Rectangle((frame - 5) * width, height, width, height), new Color(255 - dim, 255 - dim, 255 - dim, opacity), 0, new Vector2(0), 4, s, zDepth);
                }
                else if (frame < 15)
                {
                    spriteBatch.Draw(sprite, position, new Rectangle((frame - 10) * width, height * 2, width, height), new Color(255 - dim, 255 - dim, 255 - dim, opacity), 0, new Vector2(0), 4, s, zDepth);
                }
                else if (frame < 20)
                {
                    spriteBatch.Draw(sprite, position, new Rectangle((frame - 15) * width, height * 3, width, height), new Color(255 - dim, 255 - dim, 255 - dim, opacity), 0, new Vector2(0), 4, s, zDepth);
                }
                else if (frame < 25)
                {
                    spriteBatch.Draw(sprite, position, new Rectangle((frame - 20) * width, height * 4, width, height), new Color(255 - dim, 255 - dim, 255 - dim, opacity), 0, new Vector2(0), 4, s, zDepth);
                }
                else if (frame < 30)
                {
                    spriteBatch.Draw(sprite, position, new Rectangle((frame - 25) * width, height * 5, width, height), new Color(255 - dim, 255 - dim, 255 - dim, opacity), 0, new Vector2(0), 4, s, zDepth);
                }
            }
            else
            {
                // This sheet holds seven cells per row, with the second row at y 60, which equals
                // height. Frame 9 reads from x = 2 * 161 = 322.
                if (width == 161)
                {
                    if (frame < 7)
                    {
                        spriteBatch.Draw(sprite, position, new Rectangle(frame * width, 0, width, height), new Color(255 - dim, 255 - dim, 255 - dim, opacity), 0, new Vector2(0), 4, s, zDepth);
                    }
                    else
                    {
                        spriteBatch.Draw(sprite, position, new Rectangle((frame - 7) * width, 60, width, height), new Color(255 - dim, 255 - dim, 255 - dim, opacity), 0, new Vector2(0), 4, s, zDepth);
                    }
                }
                else
                {
                    // Types 7 and 10 sit at X 580. For them, the source rectangle keeps the frame
                    // * width step but is only 18 pixels wide.
                    if (position.X == 580)
                    {
                        spriteBatch.Draw(sprite, position, new Rectangle(frame * width, 0, 18, height), new Color(255 - dim, 255 - dim, 255 - dim, opacity), 0, new Vector2(0), 4, s, zDepth);
                    }
                    else
                    {
                        spriteBatch.Draw(sprite, position, new Rectangle(frame * width, 0, width, height), new Color(255 - dim, 255 - dim, 255 - dim, opacity), 0, new Vector2(0), 4, s, zDepth);
                    }
                }
            }
        }
    }
}
