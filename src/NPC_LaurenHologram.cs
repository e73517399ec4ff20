/*
 * Shows a hologram NPC that materializes when the player comes near, talks while hovering, and
 * fades out once the dialogue ends. Update runs a small state machine over ON and Frame. Frame -1
 * means hidden. Frames 0–6 step through the intro/exit sheet every 60 ms. While ON and past the
 * intro, the figure bobs around startY. The trigger fires once per instance, and only when proxInt
 * is nonzero and no dialogue or info node is queued. Draw picks the sheet from Frame, and the
 * editor debug mode shows the idle frame instead.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace SYSAZA
{
    public class NPC_LaurenHologram : LevelObject
    {
        public Texture2D light;
        public Texture2D introexit;
        public Texture2D introexitlight;
        private bool saidProximity;
        /// <summary>
        /// Dialogue run id passed to DialogueLibrary.AddRun; 0 turns the proximity trigger off.
        /// </summary>
        public int proxInt;
        /// <summary>
        /// Resting Y captured in the constructor; the hover clamps Position.Y to startY ± 4.
        /// </summary>
        public int startY;
        /// <summary>
        /// Set by the proximity trigger and cleared once both dialogue lists are empty.
        /// </summary>
        public bool ON;
        /// <summary>
        /// Hover speed in pixels per update; its sign flips at each end of the ±4 band.
        /// </summary>
        private float yvel = -0.1f;
        /// <summary>
        /// Half the side of the square trigger area centered on Position, so the default covers 600
        /// × 600 px.
        /// </summary>
        public int proxRadius = 300;
        public int lightOpacity = 1;
        public int velocity = -1;

        public NPC_LaurenHologram(Vector2 pos)
        {
            Name = "NPC_LaurenHologram";
            Position = pos;
            this.startY = (int)pos.Y;
            Velocity = Vector2.Zero;
            this.Size = new Vector2(64f);
            // Spreads instances across depths 65.00–65.99, so two holograms rarely share a layer
            // depth.
            this.Zdepth = 65f + (float)Game1.RandomNumber.Next(100) / (float)100;
            // Frame -1 is the hidden state: Draw skips it and the outro countdown stops here.
            Frame = -1;    
            this.Sprite = Game1.content.Load<Texture2D>("Sprites/NPCs/LaurenHologram/idleFrame54x54");
            this.light = Game1.content.Load<Texture2D>("Sprites/NPCs/LaurenHologram/lauren-idleLight");
            this.introexit = Game1.content.Load<Texture2D>("Sprites/NPCs/LaurenHologram/lauren-introexitbase-54x54-7");
            this.introexitlight = Game1.content.Load<Texture2D>("Sprites/NPCs/LaurenHologram/lauren-introexit-Light-54x54-7-Intensity2");

        }

        public override void onCollision(string xy)
        {
        }

        public override void Update(GameTime gameTime)
        {
		            Rectangle proxRect;


            if (ON)
            {
                if (Frame < 6)
                {
                    // Timer only advances while a sequence is stepping, so each frame lasts just
                    // over 60 ms of play time.
                    Timer += (float)gameTime.ElapsedGameTime.Milliseconds;
                    if (Timer > 60f)
                    {
                        Timer = 0f;
                        if (Frame == 0) //start the hover & hologram noises the very second she appears from her loading-in sequence
                        {
                            Game1.playSoundCue("blank008", base.Position);
                        }
                        Frame++;
                    }
                }
                else
                {//hover the hologram up and down
                    // Moves 0.1 px per update. With startY 200 it drifts up to 196, is clamped and
                    // reverses, then runs down to 204, so one full swing takes about 160 updates.
                    Position.Y += yvel;
                    if (Position.Y > (float)(startY + 4))
                    {
                        Position.Y = startY + 4;
                        yvel = -0.1f;
                    }
                    if (Position.Y < (float)(startY - 4))
                    {
                        Position.Y = startY - 4;
                        yvel = 0.1f;
                    }
                }
                // Both dialogue lists being empty ends the visit. ON drops, and Frame 6 with Timer
                // 0 starts the exit, which replays the intro sheet backward from its last cell.
                if (Game1.dialoguer.DLines.Count < 1 && Game1.dialoguerFree.DLines.Count < 1)
                {
                    ON = false;
                    Frame = 6;
                    Timer = 0f;
                }

                // Pulses between 50 and 255 by one step per update while ON. Starting at 1 with
                // velocity -1, the first update gives 0, which clamps to 50 and turns the pulse
                // upward.
                lightOpacity += velocity;
                if (lightOpacity > 255)
                {
                    lightOpacity = 255;
                    velocity = -1;
                }
                else if (lightOpacity < 50)
                {
                    lightOpacity = 50;
                    velocity = 1;
                }
            }
            else if (!ON)
            {
                // Counts Frame down from 6 to -1, one step per 60 ms, playing the hover cue as the
                // exit begins.
                if (Frame > -1)
                {
                    Timer += (float)gameTime.ElapsedGameTime.Milliseconds;
                    if (Timer > 60f)
                    {
                        Timer = 0f;
                        if (Frame == 6)
                        {
                            Game1.playSoundCue("blank008", Position);
                        }
                        Frame--;
                    }
                }
                if (proxInt != 0 && !saidProximity)
                {
                     // Square of side 2 × proxRadius around Position, tested against a 10 × 10 box
                     // at the player's position. For example, radius 300 at (1000, 500) spans X
                     // 700–1300 and Y 200–800.
                     proxRect = new Rectangle((int)Position.X - proxRadius, (int)Position.Y - proxRadius, proxRadius * 2, proxRadius * 2);
                     Rectangle playerRect = new Rectangle((int)Game1.player.position.X, (int)Game1.player.position.Y, 10, 10);
                    // Also waits until no dialogue, free dialogue or info node is showing, so the
                    // hologram does not start over another conversation.
                    if (proxRect.Intersects(playerRect) && Game1.dialoguerFree.DLines.Count < 1 && Game1.infoNoder.INodes.Count < 1 && Game1.dialoguer.DLines.Count < 1)
                    {
                        // Frame 0 restarts the intro, and saidProximity keeps this trigger to a
                        // single firing per instance.
                        Frame = 0;
                        saidProximity = true;
                        ON = true;
                        Game1.player.KillSoundFX();
                        // The dialogue run is anchored 32 px up and to the left of Position.
                        DialogueLibrary.AddRun(proxInt, Position + new Vector2(-32f, -32f));
                        // If sfx_MarioStar is playing, it is stopped immediately and the player's
                        // star and infinite-ammo counters and trail are zeroed, ending that effect
                        // as the dialogue starts.
                        if (Game1.sfx_MarioStar.IsPlaying)
                        {
                            Game1.sfx_MarioStar.Stop(AudioStopOptions.Immediate);
                            Game1.player.InfAmmoFrame = 0;
                            Game1.player.InfAmmoFrameTimer = 0;
                            Game1.player.InfAmmoFrame = 0;
                            Game1.player.MarioStarTIME = 0;
                            Game1.player.MarioStarTimer = 0f;
                            Game1.player.MarioStarFrame = 0;
                            Game1.player.MarioStarTrail.Clear();
                        }
                    }
                }
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Editor debug mode draws the idle frame whether or not the hologram is showing, then
            // returns.
            if (Game1.objectEditor.debugging)
            {
                Texture2D sprite = Sprite;
                Vector2 position = new Vector2((float)((int)Position.X), (float)((int)Position.Y));
                Rectangle? sourceRectangle = new Rectangle?(new Rectangle(0, 0, 54, 54));
                Color color = new Color(255, 255, 255);
                float rotation = 0f;
                Vector2 orgin = new Vector2(27f, 27f);
                float scale = 4f;
                SpriteEffects effects = SpriteEffects.None;
                double layerDepth = (double)Zdepth;
                spriteBatch.Draw(sprite, position, sourceRectangle, color, rotation, orgin, scale, effects, (float)layerDepth);
                return;
            }
            // Nothing is drawn while Frame is -1.
            if (Frame > -1)
            {
                // Frames 0–6 index the 7-cell intro/exit sheet in 54 px steps, so Frame 6 reads
                // from x 324. The origin (27, 27) centers the cell, and scale 4 draws it 216 px
                // wide.
                if (Frame < 7)
                {
                    Texture2D texture = introexit;
                    // Position is truncated to whole pixels before drawing.
                    Vector2 position2 = new Vector2((float)((int)Position.X), (float)((int)Position.Y));
                    Rectangle? sourceRectangle2 = new Rectangle?(new Rectangle(Frame * 54, 0, 54, 54));
                    Color color2 = new Color(255, 255, 255);
                    float rotation2 = 0f;
                    Vector2 origin = new Vector2(27f, 27f);
                    float scale2 = 4f;
                    SpriteEffects effects2 = SpriteEffects.None;
                    double layerDepth2 = (double)Zdepth;
                    spriteBatch.Draw(texture, position2, sourceRectangle2, color2, rotation2, origin, scale2, effects2, (float)layerDepth2);
                    return;
                }
                Texture2D sprite2 = Sprite;
                Vector2 position3 = new Vector2((float)((int)Position.X), (float)((int)Position.Y));
                Rectangle? sourceRectangle3 = new Rectangle?(new Rectangle(0, 0, 54, 54));
                Color color3 = new Color(255, 255, 255);
                float rotation3 = 0f;
                Vector2 orgin2 = new Vector2(27f, 27f);
                float scale3 = 4f;
                SpriteEffects effects3 = SpriteEffects.None;
                double layerDepth3 = (double)Zdepth;
                spriteBatch.Draw(sprite2, position3, sourceRectangle3, color3, rotation3, orgin2, scale3, effects3, (float)layerDepth3);
            }
        }
        /// <summary>
        /// Object-selector preview: the idle frame centered on the given point.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            Texture2D sprite = Sprite;
            Vector2 position = pos;
            Rectangle? sourceRectangle = new Rectangle?(new Rectangle(0, 0, 54, 54));
            Color color = new Color(255, 255, 255);
            float rotation = 0f;
            Vector2 orgin = new Vector2(27f, 27f);
            float scale = 4f;
            SpriteEffects effects = SpriteEffects.None;
            double layerDepth = (double)Zdepth;
            spriteBatch.Draw(sprite, position, sourceRectangle, color, rotation, orgin, scale, effects, (float)layerDepth);
        }
    }
}
