/*
 * Drives a hovering NPC that drifts between three waypoints, faces the player, and opens dialogue
 * runs either when the player presses interact beside it or, once, when the player first comes
 * within range. The fadein value also acts as a state machine: onCollision or the proximity check
 * sets fade and fadein to 0.02, Update ramps it to 1 and queues a run, waits while either dialogue
 * queue has lines, then ramps it back to 0 with fadeOut. Movement and idle animation only run
 * while fadein is at or below 0.02, and Draw shows a portrait whose alpha follows fadein.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    public class NPCLaurenHover: LevelObject
    {
        Texture2D laurenSprite;

        /// <summary>
        /// Per-frame speed cap in pixels; the vertical cap is 0.8 times this, and leaving after a
        /// conversation raises it to 6.
        /// </summary>
        public int MaxSpeed = 3;

        /// <summary>
        /// Candidate destinations; the constructor puts all three at the spawn point, so the NPC
        /// stays put until they are changed.
        /// </summary>
        public Vector2[] wayPointPosition = new Vector2[3];
        /// <summary>
        /// Sprite row shown after arriving at the matching waypoint; each row is 20 texels tall in
        /// the head sheet.
        /// </summary>
        public int[] wayPointAction = new int[3];

        ///<summary>
        ///the total amount of walking frames
        ///</summary>
        public int totalFrames = 2;
        ///<summary>
        ///tile map image - animate by moving through a tilemap
        ///</summary>
        public int row = 1;
        float timer;
        public int frame; 
        int nextWaypoint;
        /// <summary>
        /// 1 faces right and draws unflipped; any other value flips the head and places the
        /// portrait on the left.
        /// </summary>
        public int direction = 1;

        /// <summary>
        /// Frames left to idle before moving again; counts down by one per Update, not by elapsed
        /// time.
        /// </summary>
        float waitTimer;

        public bool isTalking;
        /// <summary>
        /// Set when the proximity run starts; nothing in this class clears it, so that run plays at
        /// most once per instance.
        /// </summary>
        bool saidProximity;

        /// <summary>
        /// Dialogue run ids cycled by AddDialogue; only the first totalTalkPointers entries are
        /// used.
        /// </summary>
        public int[] linePointers = new int[5];
        /// <summary>
        /// Dialogue run id for the proximity greeting; zero disables the proximity check.
        /// </summary>
        public int proxInt;
        int proxResetTimer;
        public int timesTalked;

        /// <summary>
        /// Number of linePointers entries in use; zero keeps the interact press from starting a
        /// conversation.
        /// </summary>
        public int totalTalkPointers;




        /// <summary>
        /// Vertical bob added to every draw position; Update swings its Y between about -4 and 4.
        /// </summary>
        public Vector2 offset = new Vector2(0.0f);
        float offsetVelocity = 0.1f;

        //the hover timer can be used for animation
        float hoverTimer;
        public int hoverFrame;

        /// <summary>
        /// Millisecond countdown set to 1000 by the proximity trigger; while positive, the fade-in
        /// plays proxInt instead of linePointers and onCollision offers no interaction. It only
        /// counts down once fadein is below 0.02.
        /// </summary>
        float justTalked;

        public Vector2 desiredPosition = Vector2.Zero;

        /// <summary>
        /// Exit direction after a conversation: the sign of each component picks an off-screen
        /// edge, and zero means stay.
        /// </summary>
        public Vector2 leaveAfter = Vector2.Zero;

        /// <summary>
        /// Half the side of the square trigger area around Position, not a true circle radius.
        /// </summary>
        public int proxRadius = 350;


        public bool fade;
        /// <summary>
        /// Portrait fade progress from 0 to 1; values at or below 0.02 also mean the NPC is free to
        /// move and idle.
        /// </summary>
        public float fadein;
        public bool fadeOut;




        public NPCLaurenHover(Vector2 pos)
        {
            wayPointPosition[0] = pos;
            wayPointPosition[1] = pos;
            wayPointPosition[2] = pos;

            wayPointAction[0] = 0;
            wayPointAction[1] = 0;
            wayPointAction[2] = 0;

            desiredPosition = pos;

            Name = "npcLaurenHover";
            Position = pos;
            Velocity = Vector2.Zero;
            Size = new Vector2(64.0f);

            // The random hundredths, 0 to 0.99, keep overlapping NPCs from sharing one exact
            // depth.
            Zdepth = 65.0f + Game1.RandomNumber.Next(100)/100.0f;

            Sprite = Game1.content.Load<Texture2D>("Sprites/NPCs/Lauren/laurd-bot-head-18x20-2");
            laurenSprite = Game1.content.Load<Texture2D>("Sprites/NPCs/Lauren/Lauren-32x32");
        }

        /// <summary>
        /// Only acts on the horizontal collision pass and only when no other dialogue or info node
        /// is open.
        /// </summary>
        public override void onCollision(String xy)
        {
            

            if (xy == "x" && Game1.player.onGround
                && Game1.infoNoder.INodes.Count < 1 && Game1.dialoguer.DLines.Count<1 && justTalked < 1)
            {
                if (!isTalking && fadein < 0.01f)
                {
                    // Shows the dialogue prompt without starting anything; the press below starts
                    // the fade-in that Update finishes.
                    Game1.player.canInteract = Player.InteractOptions.dialog;
                }

                if (!isTalking && fadein < 0.01f && Input.PressedInteract() && totalTalkPointers > 0)
                {
                    fade = true;
                    // Any value above 0.02 stops movement in Update, and this branch needs fadein
                    // under 0.01, so a second press cannot trigger until the fade-out ends.
                    fadein = 0.02f;
                    if (Game1.player.position.X > Position.X)
                        direction = 1;
                    else
                        direction = -1;
                }
            }
        }

        /// <summary>
        /// Queues the next normal run 176 pixels to the side the NPC faces, matching the portrait
        /// offset in Draw, then advances timesTalked with wraparound: with totalTalkPointers 3 the
        /// runs go 0, 1, 2, 0.
        /// </summary>
        public void AddDialogue()
        {
            isTalking = true;

            DialogueLibrary.AddRun(linePointers[timesTalked], Position + new Vector2(176*direction, 0.0f));
            timesTalked++;

            if (timesTalked > totalTalkPointers-1)
            {
                timesTalked = 0;
            }

        }

        #region Content Load
        #endregion

        #region Update
        public override void Update(GameTime gameTime)
        {
            // Fade-in starts at 0.02 and rises 0.04 per frame, so it passes 1 after 25 frames and
            // then queues exactly one run; setting isTalking ends this branch.
            if (!isTalking && fade)
            {
                if (Game1.player.position.X > Position.X)
                    direction = 1;
                else
                    direction = -1;

                if (fadein < 1)
                {
                    fadein += 0.04f;
                }

                if (fadein >= 1)
                {
                    // justTalked can only be positive here after the proximity trigger, since it
                    // is not counted down while fadein is at or above 0.02 and onCollision
                    // requires it below 1.
                    if (justTalked > 0)
                    {
                        isTalking = true;
                        saidProximity = true;
                        if (Game1.player.position.X > Position.X)
                            direction = 1;
                        else
                            direction = -1;
                        DialogueLibrary.AddRun(proxInt, Position + new Vector2(176 * direction, 0.0f));
                        
                        fadein = 1;
                    }
                    else
                    {
                        if (Game1.player.position.X > Position.X)
                            direction = 1;
                        else
                            direction = -1;
                        AddDialogue();
                        fadein = 1;
                    }
                }
            }


            // Fade-out from 0.98 at 0.02 per frame takes about 49 frames; isTalking stays true
            // until it reaches zero, so the fade-in cannot restart meanwhile.
            if (fadeOut && !fade)
            {
                if (fadein > 0)
                {
                    fadein -= 0.02f;
                }


                if (fadein <= 0)
                {
                    fadeOut = false;
                    isTalking = false;

                    if (leaveAfter != Vector2.Zero)
                    {
                        Vector2 leavePos = Position;

                        // Camera bounds times 64 give pixels; adding 100 puts the target just past
                        // the right or bottom edge, while negative signs use -100.
                        if(leaveAfter.X > 0)
                            leavePos.X = ((Game1.CurrentLevel.cameraBoundsWidthStart + Game1.CurrentLevel.cameraBoundsWidth) * 64) + 100;

                        if (leaveAfter.Y > 0)
                            leavePos.Y = ((Game1.CurrentLevel.cameraBoundsHeightStart + Game1.CurrentLevel.cameraBoundsHeight) * 64) + 100;

                        if(leaveAfter.X < 0)
                            leavePos.X = -100;

                        if (leaveAfter.Y < 0)
                            leavePos.Y = -100;

                        // Pointing all waypoints at the exit keeps the random waypoint choice from
                        // bringing the NPC back.
                        wayPointPosition[0] = leavePos;
                        wayPointPosition[1] = leavePos;
                        wayPointPosition[2] = leavePos;

                        desiredPosition = leavePos;

                        // Short 10-frame pause, then a doubled speed cap for leaving.
                        waitTimer = 10;
                        MaxSpeed = 6;
                    }
                }
            }

            if (justTalked > 0 && fadein < 0.02f)
            {
                justTalked -= gameTime.ElapsedGameTime.Milliseconds;
            }

            if (saidProximity)
            {
                proxResetTimer += 1;
                if (proxResetTimer > 30 * 60)
                {
                    proxResetTimer = 0;
                }
            }

            // At 0.1 per frame the bob takes about 80 frames for each sweep between the limits.
            offset.Y += offsetVelocity;

            if (offset.Y > 4 || offset.Y < -4)
            {
                offsetVelocity *= -1;
            }

            timer += gameTime.ElapsedGameTime.Milliseconds;
            hoverTimer += gameTime.ElapsedGameTime.Milliseconds;


            //provide the hover animations
            if (hoverTimer > 1000.0f / 16.0f)
            {
                // hoverFrame steps about 16 times a second through 0 to 5.
                hoverTimer = 0.0f;
                hoverFrame += 1;
                if (hoverFrame > 5)
                {
                    hoverFrame = 0;
                }
            }


            // While talking, the mouth frame is random every 333 ms, and the conversation ends
            // once both dialogue queues are empty.
            if (isTalking && !fadeOut)
            {
                if (timer > 1000.0f / 3.0f)
                {
                    row = 0;
                    timer = 0.0f;
                    frame = Game1.RandomNumber.Next(0, 2);

                }

                if (Game1.dialoguer.DLines.Count < 1 && Game1.dialoguerFree.DLines.Count < 1)
                {
                    fade = false;
                    // Starting just under 1 with fade cleared hands control to the fade-out branch
                    // on the next frame.
                    fadein = 0.98f;

                    isTalking = true;
                    fadeOut = true;
                }
            }
            else
            {
                // Nothing moves or animates while the portrait is visible or fading.
                if (fadein > 0.02f)
                {
                    
                }
                else
                {
                    // Holds still while fadein is between 0 and 0.02 near the end of a fade-out.
                    if (fadeOut)
                        return;

                    if (timer > 1000.0f / 3.0f)
                    {
                        row = 0;
                        timer = 0.0f;
                        frame += 1;
                        if (frame > 1)
                        {
                            frame = 0;
                        }

                    }

                    if (proxInt != 0 && !saidProximity) //the npc contains a proximity post dialog
                    {
                        // Example: with proxRadius 350 the area is a 700 by 700 square centred on
                        // Position, tested against a 10 by 10 box at the player's position.
                        Rectangle areaCircle = new Rectangle((int)Position.X - proxRadius,
                                                             (int)Position.Y - proxRadius,
                                                             proxRadius * 2,
                                                             proxRadius * 2);

                        Rectangle pRect = new Rectangle((int)Game1.player.position.X,
                                                        (int)Game1.player.position.Y,
                                                        10,
                                                        10);

                        if (areaCircle.Intersects(pRect) && Game1.dialoguerFree.DLines.Count < 1 && Game1.infoNoder.INodes.Count <1 && Game1.dialoguer.DLines.Count<1 && fadein<0.02f)
                        {
                            // Reuses the interact fade-in path; justTalked tells it to queue
                            // proxInt instead of the next linePointers run.
                            justTalked = 1000;
                            fade = true;
                            fadein = 0.02f;
                        }

                    }


                    if (waitTimer < 1)
                    {
                        // Moves 5 percent of the remaining gap each frame, clamped: 200 pixels
                        // away gives 10, capped to 3 with the default MaxSpeed.
                        Velocity.X = ((desiredPosition.X - Position.X) * 0.05f);
                        Velocity.Y = ((desiredPosition.Y - Position.Y) * 0.05f);

                        if (Velocity.X > MaxSpeed)
                            Velocity.X = MaxSpeed;

                        if (Velocity.X < -MaxSpeed)
                            Velocity.X = -MaxSpeed;

                        if (Velocity.Y > MaxSpeed * 0.8f)
                            Velocity.Y = MaxSpeed * 0.8f;

                        if (Velocity.Y < -MaxSpeed * 0.8f)
                            Velocity.Y = -MaxSpeed * 0.8f;

                        Position.X += Velocity.X;
                        Position.Y += Velocity.Y;


                        // Arrival is when both components are under about 0.32, roughly within 6.3
                        // pixels of the target; the reached waypoint's action sets the row before
                        // a new random target and a 30 to 119 frame wait.
                        if (Velocity.X * Velocity.X < 0.1f && Velocity.Y * Velocity.Y < 0.1f)
                        {
                            row = wayPointAction[nextWaypoint];
                            nextWaypoint = Game1.RandomNumber.Next(0, 3);

                            desiredPosition = wayPointPosition[nextWaypoint];

                            //Waiting should be conducted here...
                            waitTimer = Game1.RandomNumber.Next(30, 120);
                            frame = 0;
                            Velocity = Vector2.Zero;
                        }
                    }
                    else
                    {
                        waitTimer -= 1;

                        if (waitTimer < 1)
                        {
                            if (desiredPosition.X > Position.X)
                                direction = 1;
                            else
                                direction = -1;

                        }

                    }

                    // Runs last on every idle frame, so the NPC ends each idle update facing the
                    // player.
                    if (Game1.player.position.X > Position.X)
                        direction = 1;
                    else
                        direction = -1;
                }

            }
            
            
        }
        #endregion

        #region Draw
        public override void Draw(SpriteBatch spriteBatch)
        {
            SpriteEffects flipped = SpriteEffects.None;

            if(direction != 1)
                flipped = SpriteEffects.FlipHorizontally;

            // Origin 9,10 is the centre of an 18 by 20 cell; at scale 4 it covers 72 by 80 pixels
            // centred on the 64-pixel box.
            spriteBatch.Draw(Sprite, Position + new Vector2(32.0f) + offset
                , new Rectangle(
                frame * 18, row * 20, 18, 20), Color.White, 0.0f, new Vector2(9.0f, 10.0f),
                4.0f, flipped, Zdepth);

            if (fadein > 0.25f)
            {
                // Alpha is (fadein - 0.25) times 300: 75 at fadein 0.5 and 225 at 1, so the
                // portrait appears once fadein passes 0.25.
                spriteBatch.Draw(laurenSprite, Position + new Vector2(32 + (176*direction), 28.0f) + offset, new Rectangle(0,0,32,32), 
                    new Color(255, 255, 255, (int)((fadein - 0.25f)*300)), 0.0f, new Vector2(16.0f), 4.0f, flipped, Zdepth);
            }

        }

        /// <summary>
        /// Draws the head at a given position with no flip and no portrait.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            spriteBatch.Draw(Sprite, pos + new Vector2(32.0f) + offset
                , new Rectangle(
                frame * 18, row * 20, 18, 20), Color.White, 0.0f, new Vector2(9.0f, 10.0f),
                4.0f, SpriteEffects.None, Zdepth);
        }
        #endregion
    }
}
