/*
 * Level object that plays a sprite-strip animation once something sets running, stepping frames at
 * fps. At the end of the strip it either stops on the last frame, wraps, or plays back and forth,
 * depending on looping and backThenForth. controlID picks which loaded strip is drawn, and Size
 * holds the 4x-scaled frame size from which Draw derives the source rectangle. With killAfter set,
 * the object is drawn only while running.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class TriggeredAnimation : LevelObject
    {
        /// <summary>
        /// Index into sprites: 0 or 1, for the two strips loaded in the constructor.
        /// </summary>
        public int controlID;
        List<Texture2D> sprites = new List<Texture2D>();
        public int totalFrames;
        public bool running;
        public bool looping;
        /// <summary>
        /// True while frames step backward; it is set on reaching the end of a looping
        /// back-and-forth run.
        /// </summary>
        public bool isPonging;
        public bool backThenForth;
        public bool killAfter;
        public int fps = 6;
        public TriggeredAnimation(Vector2 position)
        {
            Name = "triggeredAnimation";
            Position = position;
            Zdepth = 64.978f;
            controlID = 0;
            totalFrames = 8;
            Size = new Vector2(154f * 4, 54f * 4);
            sprites.Add(Game1.content.Load<Texture2D>("Sprites/LevelObjects/TriggeredAnimations/windowShutter-154x54-8"));
            sprites.Add(Game1.content.Load<Texture2D>("Sprites/LevelObjects/TriggeredAnimations/foodCatch-19x20-10"));
        }
        public override void Update(GameTime gameTime)
        {
            if (running)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                // The frame interval is 1000 / fps in whole milliseconds, which is 166 at the
                // default of 6; fps must not be 0.
                if (Timer > 1000 / fps)
                {
                    Timer = 0;
                    if (isPonging)
                    {
                        Frame -= 1;
                        // On stepping past the first frame, a back-and-forth loop resumes forward
                        // from 0, a plain loop jumps to the last frame, and a non-looping run
                        // rests at 0 and stops.
                        if (Frame < 0)
                        {
                            if (looping)
                            {
                                if (backThenForth)
                                {
                                    Frame = 0;
                                    isPonging = false;
                                    return;
                                }
                                else
                                {
                                    Frame = totalFrames - 1;
                                    return;
                                }
                            }
                            else
                            {
                                Frame = 0;
                                running = false;
                                isPonging = false;
                                return;
                            }
                        }
                        
                    }
                    else
                    {
                        Frame += 1;
                        // On stepping past the last frame (for example Frame 8 with totalFrames
                        // 8), a back-and-forth loop steps back to 7 and starts ponging, a plain
                        // loop wraps to 0, and a non-looping run holds frame 7 and stops.
                        if (Frame > totalFrames-1)
                        {
                            if (looping)
                            {
                                if (backThenForth)
                                {
                                    Frame -= 1;
                                    isPonging = true;
                                    return;
                                }
                                else
                                {
                                    Frame = 0;
                                    return;
                                }
                            }
                            else
                            {
                                Frame -= 1;
                                running = false;
                            }
                        }
                    }                   
                }
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (killAfter)
            {
                if (running)
                {
                    // The source rectangle is Size / 4 (154x54 by default), offset by Frame frame
                    // widths, and is drawn at 4x to fill Size.
                    spriteBatch.Draw(sprites[controlID], Position, new Rectangle((int)(Frame * (Size.X / 4)), 0, (int)Size.X / 4, (int)Size.Y / 4), Color.White, 0f, Vector2.Zero,
                        4, SpriteEffects.None, Zdepth);
                }
            }
            else
            {
                spriteBatch.Draw(sprites[controlID], Position, new Rectangle((int)(Frame * (Size.X / 4)), 0, (int)Size.X / 4, (int)Size.Y / 4), Color.White, 0f, Vector2.Zero,
                        4, SpriteEffects.None, Zdepth);
            }
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Shows the first frame at a position given by the caller, whatever the running state.
            spriteBatch.Draw(sprites[controlID], position, new Rectangle(0, 0, (int)Size.X / 4, (int)Size.Y / 4), Color.White, 0f, Vector2.Zero,
                        4, SpriteEffects.None, Zdepth);
        }
    }
}
