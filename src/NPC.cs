/*
 * Runs a pacing, talkable level character. Each update advances a sprite-sheet animation whose row
 * lengths depend on which of 43 loaded sheets spriteNumber selects. The character walks along X
 * between three waypoints, and while it is talking it holds still and faces the player. Dialogue
 * starts when the player presses interact while touching it, or once when the player enters a
 * square around it; both paths call DialogueLibrary.AddRun and set isTalking. isTalking then
 * blocks movement until the shared dialogue queues on Game1 drain, after which justTalked blocks
 * another start for about 1000 ms. Draw chooses a source rectangle and offset per sheet so that
 * frames of different sizes line up at 4x scale.
 */
using System;
using System.Linq;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Steamworks;

namespace SYSAZA
{
    /// <summary>
    /// Behaviour is driven by public fields that the constructor leaves at defaults, such as
    /// spriteNumber, the waypoint arrays, linePointers, totalTalkPointers and proxInt.
    /// </summary>
    public class NPC : LevelObject
    {
        /// <summary>
        /// Index into sprites that selects the animation rules in Update and the frame layout in
        /// Draw; it must stay within 0..42, because Draw indexes the array directly.
        /// </summary>
        public int spriteNumber = 0;
        public int totalFrames = 2;
        /// <summary>
        /// A frame advances once Timer passes 1000 / fps milliseconds; at 6 that is about 166.7 ms
        /// per frame. An fps of 0 makes the threshold float infinity, so Frame never advances.
        /// </summary>
        public float fps = 6;
        /// <summary>
        /// Sprite-sheet row to draw. Walking and talking force it to 1, and reaching a waypoint
        /// sets it to that waypoint's action value.
        /// </summary>
        public int row = 1;
        /// <summary>
        /// Only the X component is read; the character moves horizontally toward
        /// wayPointPosition[nextWaypoint].X.
        /// </summary>
        public Vector2[] wayPointPosition = new Vector2[3];
        /// <summary>
        /// Row to show on arrival at the waypoint with the same index, which is how a stop plays a
        /// special animation.
        /// </summary>
        public int[] wayPointAction = new int[3];
        public Texture2D[] sprites = new Texture2D[43];
        /// <summary>
        /// 1 faces right and -1 faces left; -1 makes most sheets draw horizontally flipped.
        /// </summary>
        public int direction = 1;
        public int nextWaypoint = 0;
        /// <summary>
        /// Counted in Update calls, not milliseconds. While it is 1 or more the character stands
        /// still. Several animation rows clear it when their loop ends, which ends the pause after
        /// one play-through.
        /// </summary>
        public float waitTimer = 0;
        public bool isTalking = false;
        /// <summary>
        /// Dialogue run ids handed to DialogueLibrary.AddRun in order, one per conversation; only
        /// the first totalTalkPointers entries are used, and there are five slots.
        /// </summary>
        public int[] linePointers = new int[5];
        /// <summary>
        /// Set when the proximity line starts, so that line plays once; nothing in this class sets
        /// it back to false.
        /// </summary>
        public bool saidProximity = false;
        /// <summary>
        /// Dialogue run id played when the player comes near; 0 turns the proximity trigger off.
        /// </summary>
        public int proxInt = 0;
        /// <summary>
        /// Counts Update calls while saidProximity is true and wraps to 0 once it passes 1800.
        /// </summary>
        public int proxResetTimer = 0;
        public int timesTalked = 0;
        /// <summary>
        /// Number of entries of linePointers in use; 0 means onCollision never offers or starts a
        /// conversation.
        /// </summary>
        public int totalTalkPointers = 0;
        /// <summary>
        /// Cooldown in milliseconds after a conversation ends; onCollision does nothing while it is
        /// 1 or more.
        /// </summary>
        private float justTalked = 0;
        /// <summary>
        /// Half the side of the square proximity box; 200 gives a 400 by 400 area centred on
        /// Position.
        /// </summary>
        public int proxRadius = 200;
        /// <summary>
        /// When true, Draw shows one fixed frame and ignores Frame, row and direction.
        /// </summary>
        public bool turnPause = false;
        /// <summary>
        /// Loads all 43 sheets into every instance so spriteNumber can be changed at any time.
        /// XNA's ContentManager caches assets by name, so repeated loads share textures.
        /// </summary>
        public NPC()
        {
            wayPointPosition[0] = Vector2.Zero;
            wayPointPosition[1] = Vector2.Zero;
            wayPointPosition[2] = Vector2.Zero;
            wayPointAction[0] = 0;
            wayPointAction[1] = 0;
            wayPointAction[2] = 0;
            Name = "npc";
            Position = Vector2.Zero;
            // 64 matches a 16-pixel frame drawn at the 4x scale Draw uses.
            Size = new Vector2(64);
            // Gives a depth between 65.00 and 65.99, since Next(100) returns 0..99, so overlapping
            // characters get varied draw depths.
            Zdepth = 65f + (Game1.RandomNumber.Next(100) / 100f);
            // Draw reads sprites[spriteNumber] and not Sprite, so this only sets the inherited
            // field.
            Sprite = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/DrCarson");
            sprites[0] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/DrCarson");
            sprites[1] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/DrEinstein");
            sprites[2] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/DrFeynman");
            sprites[3] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/DrSagan");
            sprites[4] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/DrTyson");
            sprites[5] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/DrWolfram");
            // Indices 6 to 9 reuse the same assets as 0 to 3; every index below 10 gets the same
            // two-frame animation in Update and the 16x16 layout in Draw.
            sprites[6] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/DrCarson");
            sprites[7] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/DrEinstein");
            sprites[8] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/DrFeynman");
            sprites[9] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/DrSagan");
            sprites[10] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/crew1-16x16");
            sprites[11] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/crew2-16x16");
            sprites[12] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/crew3-16x16");
            sprites[13] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/zana-16x16");
            sprites[14] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/Cyborg-16x20");
            sprites[15] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/Tyler-25x25");
            sprites[16] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/agatha-25x25");
            sprites[17] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/space-marine-32x32");
            sprites[18] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/scientist-16x16");
            sprites[19] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/scientist1-16x16");
            sprites[20] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/scientist2-16x16");
            sprites[21] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/scientist3-16x16");
            sprites[22] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/scientist4-16x16");
            sprites[23] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/scientist5-16x16");
            sprites[24] = Game1.content.Load<Texture2D>("Sprites/NPCs/Scientists/scientist6-16x16");
            sprites[25] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/rat-17x17-2");
            sprites[26] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/saskrotch-32x32");
            sprites[27] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/jon-16x16");
            sprites[28] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/mrsJon");
            sprites[29] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/nate-32x32");
            sprites[30] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/onery-master-32x32");
            sprites[31] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/james-master");
            sprites[32] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/merv-master");
            sprites[33] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/enzo-master");
            sprites[34] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/craig-master");
            sprites[35] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/ostborg");
            sprites[36] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/craig-master-blue");
            sprites[37] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/craig-master-red");
            sprites[38] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/jesse-master");
            sprites[39] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/rosstin-master");
            sprites[40] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/mo-master");
            sprites[41] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/allochi-master");
            sprites[42] = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/gaijin-master");
        }
        /// <summary>
        /// Invoked with the collision axis. Only a horizontal touch while the player stands on the
        /// ground, with no info nodes and no queued dialogue lines, can show the prompt or start
        /// talking.
        /// </summary>
        public override void onCollision(string xy)
        {
            // Skips everything for about a second after a conversation ends, so a held or repeated
            // interact press does not restart dialogue at once.
            if (justTalked < 1)
            {
                if (xy == "x" && Game1.player.onGround == true && Game1.infoNoder.INodes.Count < 1 && Game1.dialoguer.DLines.Count < 1)
                {
                    if (isTalking == false && totalTalkPointers > 0)
                    {
                        // Sets the player's interaction option on every qualifying collision, so
                        // the dialog prompt shows while the player keeps touching the character.
                        Game1.player.canInteract = Player.InteractOptions.dialog;
                    }
                    // Starts a conversation only on an interact press that lands during a touching
                    // frame, and only when at least one dialogue run is configured.
                    if (isTalking == false && Input.PressedInteract() && totalTalkPointers > 0)
                    {
                        this.AddDialogue();
                    }
                }
            }
        }
        /// <summary>
        /// Plays the next configured dialogue run and advances a cycling index. With
        /// totalTalkPointers 3, successive calls play linePointers[0], [1], [2] and then [0] again.
        /// </summary>
        public void AddDialogue()
        {
            // Achievement 5 is checked each time a conversation starts this way.
            Game1.Achievementer.CheckAchievment(5);
            // Stops the player's sound effects before the dialogue begins.
            Game1.player.KillSoundFX();
            // Setting isTalking first makes the next Update hold this character in its talking
            // pose and skip movement.
            isTalking = true;
            DialogueLibrary.AddRun(linePointers[timesTalked], this.Position);
            timesTalked += 1;
            // Wraps once the index reaches the count: with 3 pointers, timesTalked goes from 2 to
            // 3, 3 > 2, so it resets to 0.
            if (timesTalked > totalTalkPointers - 1)
            {
                timesTalked = 0;
            }
        }
        public override void Update(GameTime gameTime)
        {
            // Counts the post-dialogue cooldown down by this frame's elapsed milliseconds, so
            // justTalked = 1000 lasts about one second.
            if (justTalked > 0)
            {
                justTalked -= gameTime.ElapsedGameTime.Milliseconds;
            }
            if (saidProximity == true)
            {
                // Advances once per Update call, not per millisecond.
                proxResetTimer += 1;
                if (proxResetTimer > 1800)
                {
                    proxResetTimer = 0;
                }
            }
            // Animation time accumulates in milliseconds and is cleared each time a frame
            // advances.
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Sheets 0 to 9 loop two frames on whatever row is shown.
            if (spriteNumber < 10)
            {
                if (Timer > 1000 / fps)
                {
                    Timer = 0;
                    Frame += 1;
                    if (Frame > 1)
                    {
                        Frame = 0;
                    }
                }
            }
            else if (spriteNumber == 29)
            {
                // Sheet 29 frame counts per row are 2, 4, 13 and 13; a bound of "> N" gives N + 1
                // frames. Rows 2 and 3 clear waitTimer when they finish, so a waypoint stop lasts
                // one play-through: 13 frames at 6 fps is about 2.2 s.
                if (Timer > 1000 / fps)
                {
                    Timer = 0;
                    Frame += 1;
                    if (row == 0)
                    {
                        if (Frame > 1)
                        {
                            Frame = 0;
                        }
                    }
                    if (row == 1)
                    {
                        if (Frame > 3)
                        {
                            Frame = 0;
                        }
                    }
                    if (row == 2)
                    {
                        if (Frame > 12)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 3)
                    {
                        if (Frame > 12)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                }
            }
            else if (spriteNumber == 30)
            {
                // Sheet 30 loops 10 frames on row 0 and 4 on row 1. Both rows clear waitTimer at
                // the end of a loop.
                if (Timer > 1000 / fps)
                {
                    Timer = 0;
                    Frame += 1;
                    if (row == 0)
                    {
                        if (Frame > 9)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 1)
                    {
                        if (Frame > 3)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                }
            }
            else if (spriteNumber == 31)
            {
                // Sheet 31 loops 2, 4 and 8 frames on rows 0 to 2. Rows 1 and 2 end the waypoint
                // pause when they wrap.
                if (Timer > 1000 / fps)
                {
                    Timer = 0;
                    Frame += 1;
                    if (row == 0)
                    {
                        if (Frame > 1)
                        {
                            Frame = 0;
                        }
                    }
                    if (row == 1)
                    {
                        if (Frame > 3)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 2)
                    {
                        if (Frame > 7)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                }
            }
            else if (spriteNumber == 32)
            {
                // Sheet 32 loops 2, 4, 7 and 8 frames on rows 0 to 3. Every row except 0 clears
                // waitTimer on wrap.
                if (Timer > 1000 / fps)
                {
                    Timer = 0;
                    Frame += 1;
                    if (row == 0)
                    {
                        if (Frame > 1)
                        {
                            Frame = 0;
                        }
                    }
                    if (row == 1)
                    {
                        if (Frame > 3)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 2)
                    {
                        if (Frame > 6)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 3)
                    {
                        if (Frame > 7)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                }
            }
            else if (spriteNumber == 34 || spriteNumber == 36 || spriteNumber == 37)
            {
                // Sheets 34, 36 and 37 share a layout and loop 2, 4, 11 and 8 frames on rows 0 to
                // 3. Each row clears waitTimer when it wraps.
                if (Timer > 1000 / fps)
                {
                    Timer = 0;
                    Frame += 1;
                    if (row == 0)
                    {
                        if (Frame > 1)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 1)
                    {
                        if (Frame > 3)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 2)
                    {
                        if (Frame > 10)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 3)
                    {
                        if (Frame > 7)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                }
            }
            else if (spriteNumber == 41)
            {
                // Sheet 41 loops 2, 4, 6 and 15 frames on rows 0 to 3, clearing waitTimer at the
                // end of each loop.
                if (Timer > 1000 / fps)
                {
                    Timer = 0;
                    Frame += 1;
                    if (row == 0)
                    {
                        if (Frame > 1)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 1)
                    {
                        if (Frame > 3)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 2)
                    {
                        if (Frame > 5)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 3)
                    {
                        if (Frame > 14)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                }
            }
            else if (spriteNumber == 42)
            {
                // Sheet 42 loops 2, 4, 9 and 14 frames on rows 0 to 3, clearing waitTimer at the
                // end of each loop.
                if (Timer > 1000 / fps)
                {
                    Timer = 0;
                    Frame += 1;
                    if (row == 0)
                    {
                        if (Frame > 1)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 1)
                    {
                        if (Frame > 3)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 2)
                    {
                        if (Frame > 8)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 3)
                    {
                        if (Frame > 13)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                }
            }
            else if (spriteNumber == 38)
            {
                // Sheet 38 has six rows, looping 2, 4, 6, 7, 15 and 13 frames, and clears
                // waitTimer whenever one wraps.
                if (Timer > 1000 / fps)
                {
                    Timer = 0;
                    Frame += 1;
                    if (row == 0)
                    {
                        if (Frame > 1)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 1)
                    {
                        if (Frame > 3)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 2)
                    {
                        if (Frame > 5)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 3)
                    {
                        if (Frame > 6)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 4)
                    {
                        if (Frame > 14)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 5)
                    {
                        if (Frame > 12)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                }
            }
            else if (spriteNumber == 39)
            {
                // Sheet 39 loops 2, 4, 12, 14 and 15 frames on rows 0 to 4, clearing waitTimer on
                // wrap.
                if (Timer > 1000 / fps)
                {
                    Timer = 0;
                    Frame += 1;
                    if (row == 0)
                    {
                        if (Frame > 1)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 1)
                    {
                        if (Frame > 3)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 2)
                    {
                        if (Frame > 11)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 3)
                    {
                        if (Frame > 13)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 4)
                    {
                        if (Frame > 14)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                }
            }
            else if (spriteNumber == 40)
            {
                // Sheet 40 loops 2, 4, 12, 7 and 6 frames on rows 0 to 4, clearing waitTimer on
                // wrap.
                if (Timer > 1000 / fps)
                {
                    Timer = 0;
                    Frame += 1;
                    if (row == 0)
                    {
                        if (Frame > 1)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 1)
                    {
                        if (Frame > 3)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 2)
                    {
                        if (Frame > 11)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 3)
                    {
                        if (Frame > 6)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 4)
                    {
                        if (Frame > 5)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                }
            }
            else if (spriteNumber == 35)
            {
                // Sheet 35 loops 2, 4, 15 and 14 frames on rows 0 to 3, clearing waitTimer on
                // wrap.
                if (Timer > 1000 / fps)
                {
                    Timer = 0;
                    Frame += 1;
                    if (row == 0)
                    {
                        if (Frame > 1)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 1)
                    {
                        if (Frame > 3)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 2)
                    {
                        if (Frame > 14)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 3)
                    {
                        if (Frame > 13)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                }
            }
            else if (spriteNumber == 33)
            {
                // Sheet 33 loops 5, 2 and 5 frames on rows 0 to 2, clearing waitTimer on wrap.
                if (Timer > 1000 / fps)
                {
                    Timer = 0;
                    Frame += 1;
                    if (row == 0)
                    {
                        if (Frame > 4)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 1)
                    {
                        if (Frame > 1)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                    if (row == 2)
                    {
                        if (Frame > 4)
                        {
                            Frame = 0;
                            waitTimer = 0;
                        }
                    }
                }
            }
            else if (spriteNumber > 9)
            {
                // Sheets reaching this branch are 10 to 28, since 29 to 42 were matched above.
                // Sheet 17 loops four frames on every row.
                if (spriteNumber == 17)
                {
                    if (Timer > 1000 / fps)
                    {
                        Timer = 0;
                        Frame += 1;
                        if (Frame > 3)
                        {
                            Frame = 0;
                        }
                    }
                }
                else
                {
                    // The checks run in order: row 0 caps at 2 frames, any row caps at 8, and
                    // sheets 15 and above cap at 2. For example, sheet 12 on row 1 cycles 0 to 7,
                    // while sheet 20 on row 1 cycles 0 to 1.
                    if (Timer > 1000 / fps)
                    {
                        Timer = 0;
                        Frame += 1;
                        if (row == 0)
                        {
                            if (Frame > 1)
                            {
                                Frame = 0;
                            }
                        }
                        if (Frame > 7)
                        {
                            Frame = 0;
                        }
                        if (spriteNumber > 14)
                        {
                            if (Frame > 1)
                            {
                                Frame = 0;
                            }
                        }
                    }
                }
            }
            // Sheets below 29 show only two frames on row 2. This runs after the advance above, so
            // Frame is already wrapped before Draw uses it.
            if (spriteNumber < 29)
            {
                if (row == 2)
                {

                    if (Frame > 1)
                    {
                        Frame = 0;
                    }
                }
            }
            // While talking, the character holds the first frame of row 1 and turns toward the
            // player. The return skips the proximity check and all movement.
            if (isTalking == true)
            {
                row = 1;
                Frame = 0;
                if (Frame > 1)
                {
                    Frame = 0;
                }
                // The conversation ends only when both dialogue queues are empty. Clearing
                // waitTimer lets walking resume next update, and justTalked starts the onCollision
                // cooldown.
                if (Game1.dialoguer.DLines.Count < 1 && Game1.dialoguerFree.DLines.Count < 1)
                {
                    isTalking = false;
                    waitTimer = 0;
                    justTalked = 1000;
                }
                // Faces right when the player is to the right; an equal X faces left.
                if (Game1.player.position.X > Position.X)
                {
                    direction = 1;
                }
                else
                {
                    direction = -1;
                }
                return;
            }
            // The proximity check treats the player as a 10x10 rectangle at the player's position,
            // and Contains needs all of it inside the box. With Position (500, 300) and radius 200
            // the box spans X 300 to 700, so a player X of 690 triggers, since 690 + 10 ≤ 700, and
            // 695 does not.
            if (proxInt != 0 && saidProximity == false)
            {
                Rectangle proxBox = new Rectangle((int)Position.X - proxRadius, (int)Position.Y - proxRadius, proxRadius * 2, proxRadius * 2);
                Rectangle playerProx = new Rectangle((int)Game1.player.position.X, (int)Game1.player.position.Y, 10, 10);
                if (proxBox.Contains(playerProx))
                {
                    // Waits while any other dialogue or info node is active; because saidProximity
                    // stays false, the check repeats each update while the player remains in
                    // range.
                    if (Game1.dialoguerFree.DLines.Count < 1 && Game1.infoNoder.INodes.Count < 1 && Game1.dialoguer.DLines.Count < 1)
                    {
                        Game1.player.KillSoundFX();
                        isTalking = true;
                        saidProximity = true;
                        // Plays the proximity run without advancing timesTalked, so the interact
                        // cycle is unaffected.
                        DialogueLibrary.AddRun(proxInt, Position);
                    }
                }
            }

            // Walking moves 2 pixels per update toward the target X, and sheet 25 moves 4. Arrival
            // needs exact equality, so a target X must differ from the current X by a multiple of
            // the step to be reached.
            if (waitTimer < 1)
            {
                if (Position.X > wayPointPosition[nextWaypoint].X)
                {
                    if (spriteNumber < 10)
                    {
                        Position.X -= 2;
                    }
                    else
                    {
                        Position.X -= 2;
                    }
                    if (spriteNumber == 25)
                    {
                        if (spriteNumber < 10)
                        {
                            Position.X -= 2;
                        }
                        else
                        {
                            Position.X -= 2;
                        }
                    }
                    // Moving left sets the flip and the walking row; row is forced to 1 every step
                    // until the target is reached.
                    direction = -1;
                    row = 1;
                }
                if (Position.X < wayPointPosition[nextWaypoint].X)
                {
                    if (spriteNumber < 10)
                    {
                        Position.X += 2;
                    }
                    else
                    {
                        Position.X += 2;
                    }
                    if (spriteNumber == 25)
                    {
                        if (spriteNumber < 10)
                        {
                            Position.X += 2;
                        }
                        else
                        {
                            Position.X += 2;
                        }
                    }
                    direction = 1;
                    row = 1;
                }
                if (Position.X == wayPointPosition[nextWaypoint].X)
                {
                    // On arrival the waypoint's action row plays, and the next target is picked at
                    // random from 0 to 2 (Next excludes 3), which may repeat the current one.
                    this.row = wayPointAction[nextWaypoint];
                    nextWaypoint = Game1.RandomNumber.Next(0, 3);
                    // The pause lasts 30 to 119 updates, or 600 for sheets 29 and above; many of
                    // those rows cut it short by clearing waitTimer when their animation wraps.
                    waitTimer = Game1.RandomNumber.Next(30, 120);
                    if (spriteNumber > 28)
                    {
                        waitTimer = 600;
                    }
                    // Starting at frame 0 with a cleared timer makes the action row play from its
                    // first frame.
                    Frame = 0;
                    Timer = 0;
                }
                
            }
            else
            {
                // Counts the pause down by one per Update call, not by elapsed time.
                waitTimer -= 1;
            }
        }
        /// <summary>
        /// Every branch draws at scale 4, taking source rectangle X from Frame times the frame
        /// width and Y from row times the frame height. The offsets place frames of each size over
        /// the 64-pixel box at Position.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (turnPause == true)
            {
                // Draws the first frame of the second 32-pixel row, unflipped, whatever the
                // current state.
                spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-32, -64), new Rectangle(0, 32, 32, 32), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                return;
            }
            SpriteEffects sE = SpriteEffects.None;
            if (direction == -1)
            {
                // Flipping is passed to most branches; sheet 17 handles facing on its own.
                sE = SpriteEffects.FlipHorizontally;
            }
            if (spriteNumber == 14)
            {
                // A 16x20 frame scales to 64x80; shifting up 16 puts its bottom at Position.Y +
                // 64, level with the 64-pixel box.
                spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(0, -16), new Rectangle(Frame * 16, 0 + (row * 20), 16, 20), Color.White, 0, Vector2.Zero, 4, sE, Zdepth);
            }
            else if (spriteNumber == 15 || spriteNumber == 16)
            {
                // A 25x25 frame scales to 100x100, drawn from 18 left and 28 above Position.
                spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-18, -28), new Rectangle(Frame * 25, 0 + (row * 25), 25, 25), Color.White, 0, Vector2.Zero, 4, sE, Zdepth);
            }
            else if (spriteNumber == 17)
            {
                // Sheet 17 is never flipped. On row 1 facing left it reads the third row (Y 64);
                // every other case reads row * 32 in both directions.
                if (row == 1)
                {
                    if (direction == 1)
                    {
                        spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-32, -64), new Rectangle(Frame * 32, 0 + (row * 32), 32, 32), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                    }
                    else
                    {
                        spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-32, -64), new Rectangle(Frame * 32, 32 + 32, 32, 32), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                    }
                }
                else
                {
                    if (direction == 1)
                    {
                        spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-32, -64), new Rectangle(Frame * 32, 0 + (row * 32), 32, 32), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                    }
                    else
                    {
                        spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-32, -64), new Rectangle(Frame * 32, 0 + (row * 32), 32, 32), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                    }
                }
            }
            else if (spriteNumber == 25)
            {
                // A 17x17 frame scales to 68 pixels; the -4 offset makes it span from -4 to +64 on
                // both axes.
                spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-4, -4), new Rectangle(Frame * 17, 0 + (row * 17), 17, 17), Color.White, 0, Vector2.Zero, 4, sE, Zdepth);
            }
            else if (spriteNumber == 26)
            {
                // A 32x32 frame scales to 128 pixels; -32 centres it on the 64-pixel box
                // horizontally, and -64 puts its bottom at Position.Y + 64.
                spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-32, -64), new Rectangle(Frame * 32, 0 + (row * 32), 32, 32), Color.White, 0, Vector2.Zero, 4, sE, Zdepth);
            }
            else if (spriteNumber == 29)
            {
                // Sheets 29 to 32 use 32x32 frames with the same -64 vertical offset, but each has
                // its own horizontal shift.
                spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-16, -64), new Rectangle(Frame * 32, 0 + (row * 32), 32, 32), Color.White, 0, Vector2.Zero, 4, sE, Zdepth);
            }
            else if (spriteNumber == 30)
            {
                spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-13, -64), new Rectangle(Frame * 32, 0 + (row * 32), 32, 32), Color.White, 0, Vector2.Zero, 4, sE, Zdepth);
            }
            else if (spriteNumber == 31)
            {
                spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-20, -64), new Rectangle(Frame * 32, 0 + (row * 32), 32, 32), Color.White, 0, Vector2.Zero, 4, sE, Zdepth);
            }
            else if (spriteNumber == 32)
            {
                spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-3, -64), new Rectangle(Frame * 32, 0 + (row * 32), 32, 32), Color.White, 0, Vector2.Zero, 4, sE, Zdepth);
            }
            else if (spriteNumber == 33)
            {
                // A 25x17 frame scales to 100x68; shifting up 4 puts the bottom at Position.Y +
                // 64.
                spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-13, -4), new Rectangle(Frame * 25, 0 + (row * 17), 25, 17), Color.White, 0, Vector2.Zero, 4, sE, Zdepth);
            }
            else if (spriteNumber == 34 || spriteNumber == 36 || spriteNumber == 37)
            {
                spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-31, -64), new Rectangle(Frame * 32, 0 + (row * 32), 32, 32), Color.White, 0, Vector2.Zero, 4, sE, Zdepth);
            }
            else if (spriteNumber == 35)
            {
                spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-20, -64), new Rectangle(Frame * 32, 0 + (row * 32), 32, 32), Color.White, 0, Vector2.Zero, 4, sE, Zdepth);
            }
            else if (spriteNumber == 38 || spriteNumber == 39 || spriteNumber == 40 || spriteNumber == 41 || spriteNumber == 42)
            {
                spriteBatch.Draw(sprites[spriteNumber], Position + new Vector2(-32, -64), new Rectangle(Frame * 32, 0 + (row * 32), 32, 32), Color.White, 0, Vector2.Zero, 4, sE, Zdepth);
            }
            else
            {
                // Sheets 0 to 13 and 18 to 24, 27 and 28 use 16x16 frames, which scale to exactly
                // the 64-pixel box at Position.
                spriteBatch.Draw(sprites[spriteNumber], Position, new Rectangle(Frame * 16, 0 + (row * 16), 16, 16), Color.White, 0, Vector2.Zero, 4, sE, Zdepth);
            }
        }
        /// <summary>
        /// Draws at a given position with the 16x16 layout, unflipped, whatever sheet is selected.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            spriteBatch.Draw(sprites[spriteNumber], pos, new Rectangle(Frame * 16, 0 + (row * 16), 16, 16), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }
    }
}
