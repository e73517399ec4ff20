/*
 * Queues spoken lines and shows the head of the queue as a speech bubble above its speaker,
 * revealing it one character at a time. Callers append with addLine, then call update and draw
 * each frame. update fades the bubble in, advances the reveal, holds a finished line for 120
 * updates, fires its integer trigger through LastIntegerTrigger and then drops the line. addLine
 * and update both recompute boxTopCornerOffset and dislplayLeft from DLines[0], and draw reads
 * these together with printLineLength and convoFade. Triggers change global game state: the
 * objective, player controls, level objects, a sound cue or a return to the menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
   public class DialoguerFree
    {
        /// <summary>
        /// Pending lines in speaking order. Only index 0 is ever typed or drawn, and update removes
        /// it once its trigger has fired.
        /// </summary>
        public List<DialogueLine> DLines = new List<DialogueLine>();
        /// <summary>
        /// Number of characters of the head line revealed so far. The first line queued starts at
        /// its name's length, so that prefix appears at once; each following line restarts at 1. It
        /// can run past the line's end, so draw clamps it before taking the substring.
        /// </summary>
        public int printLineLength = 1;//also includes name 

        /// <summary>
        /// Tail sprite drawn under the bubble, pointing toward the speaker.
        /// </summary>
        Texture2D corner;

        /// <summary>
        /// Milliseconds since the last revealed character. A '*' sets it to -500, which delays the
        /// next character to roughly 525 ms.
        /// </summary>
        public float typingTimer;
        /// <summary>
        /// Counts update calls after a line is fully revealed; at 120 the line is retired.
        /// </summary>
        public int waitTimer;
        /// <summary>
        /// Fade level of the bubble. It climbs by 15 per update to 255 while lines are queued and
        /// falls by 15 to -400 once the queue is empty. Any negative value is reset to 0 when lines
        /// arrive, so fading in takes 17 updates however low it had fallen.
        /// </summary>
        public int convoFade = -400;

        public string textMinusSpaces = "";

        /// <summary>
        /// Offset from the speaker position to the top-left of the bubble fill. It is replaced
        /// whenever the head line changes, so the first addLine overwrites this initial value.
        /// </summary>
        public Vector2 boxTopCornerOffset = new Vector2(0, -120);

        public DialoguerFree()
        {
            corner = Game1.content.Load<Texture2D>("Sprites/dialogueCorner");
        }

        public void addLine(string name, string line, Vector2 position)
        {



            // This overload stores -1 as the trigger, which matches no case in LastIntegerTrigger,
            // so the line fires nothing.
            DLines.Add(new DialogueLine(name, line, position, Vector2.Zero, false, -1));
            
            // Only the first line queued seeds the reveal with its name length; lines added behind
            // it leave the current reveal untouched.
            if (DLines.Count == 1) { printLineLength = DLines[0].name.Length; }
            if (DLines[0].position.X > Game1.player.position.X)
            {
                dislplayLeft = false;
                boxTopCornerOffset = new Vector2(32 - (int)Game1.dialogueFont.MeasureString(DLines[0].line).X / 2, -(int)Game1.dialogueFont.MeasureString(DLines[0].line).Y - 30);
            }
            else
            {
                dislplayLeft = true;
                boxTopCornerOffset = new Vector2(32 - (int)Game1.dialogueFont.MeasureString(DLines[0].line).X / 2, -(int)Game1.dialogueFont.MeasureString(DLines[0].line).Y - 30);
            }

        }
        public void addLine(string name, string line, Vector2 position, int trigger)
        {



            // Same as the overload above, but this trigger number is handed to LastIntegerTrigger
            // when the line is retired.
            DLines.Add(new DialogueLine(name, line, position, Vector2.Zero, false, trigger));


            if (DLines.Count == 1) { printLineLength = DLines[0].name.Length; }
            if (DLines[0].position.X > Game1.player.position.X)
            {
                dislplayLeft = false;
                boxTopCornerOffset = new Vector2(32 - (int)Game1.dialogueFont.MeasureString(DLines[0].line).X / 2, -(int)Game1.dialogueFont.MeasureString(DLines[0].line).Y - 30);
            }
            else
            {
                dislplayLeft = true;
                boxTopCornerOffset = new Vector2(32 - (int)Game1.dialogueFont.MeasureString(DLines[0].line).X / 2, -(int)Game1.dialogueFont.MeasureString(DLines[0].line).Y - 30);
            }

        }

        /// <summary>
        /// True when the speaker is at or left of the player. It selects where the tail is drawn
        /// and whether it is mirrored.
        /// </summary>
        bool dislplayLeft;


        public void update(GameTime gameTime)
        {
            if (DLines.Count > 0)
            {
                // Typing waits until the fade-in completes. From 0 in steps of 15, the value
                // reaches exactly 255 on the 17th update.
                if (convoFade < 255)
                {
                    if (convoFade < 0) { convoFade = 0; }
                    convoFade += 15;
                }
                else
                {
                    // At most one character is revealed per update, so a low frame rate slows
                    // typing however much time has passed.
                    typingTimer += gameTime.ElapsedGameTime.Milliseconds;
                    //typing effect
                    if (typingTimer > 25)
                    {
                        printLineLength++;
                        if (printLineLength < DLines[0].line.Length)
                        {
                            // A talking sound plays on every sixth reveal position, placed at the
                            // speaker's position.
                            if (printLineLength % 6 == 0)
                            {
                                Game1.playSoundCue("dialogTalking",DLines[0].position);
                            }
                            typingTimer = 0;
                            // The character checked is the next one to be revealed, since draw
                            // shows only indexes below printLineLength. A '*' there is cut from
                            // the stored line before it ever appears, and the timer is set to -500
                            // to make a pause. Example: with 'Hi*yo' and printLineLength reaching
                            // 2, the line becomes 'Hiyo' and 'y' appears about 525 ms later.
                            if (DLines[0].line[printLineLength] == '*')
                            {
                                typingTimer = -500;
                                DLines[0].line = DLines[0].line.Remove(printLineLength,1);
                            }
                            
                        }
                    }
                    // A fully shown line stays for 120 updates. Its trigger then fires before
                    // removal, so trigger code still sees this line at index 0.
                    if (printLineLength >= DLines[0].line.Length)
                    {
                        if (waitTimer < 120)
                        {
                            waitTimer++;
                        }
                        else
                        {
                            if (DLines.Count > 0) { LastIntegerTrigger(DLines[0].integerTrigger); }
                            waitTimer = 0;
                            // Removing the head brings the next line into view. Its reveal
                            // restarts at 1, and its layout is recomputed below in the same way
                            // addLine does it.
                            DLines.RemoveAt(0);
                            printLineLength = 1;
                            if (DLines.Count > 0) {
                                if (DLines[0].position.X > Game1.player.position.X)
                                {
                                    dislplayLeft = false;
                                    boxTopCornerOffset = new Vector2(32 - (int)Game1.dialogueFont.MeasureString(DLines[0].line).X / 2, -(int)Game1.dialogueFont.MeasureString(DLines[0].line).Y - 30);
                                }
                                else
                                {
                                    dislplayLeft = true;
                                    boxTopCornerOffset = new Vector2(32 - (int)Game1.dialogueFont.MeasureString(DLines[0].line).X / 2, -(int)Game1.dialogueFont.MeasureString(DLines[0].line).Y - 30);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // With the queue empty, the fade falls by 15 per update until it reaches -400.
                if(convoFade>-400)
                {
                    convoFade -= 15;
                }
            }
        }

        /// <summary>
        /// Draws the head line's bubble only while convoFade is positive and a line is queued. The
        /// box is built from several rectangles of the shared square textures, with layer depths
        /// around 67; how they stack depends on the sort mode passed to Begin.
        /// </summary>
        public void draw(SpriteBatch spriteBatch)
        {
            if (convoFade > 0)
            {
                if (DLines.Count > 0)
                {
                    Color bgcolorBlack = new Color(0, 0, 0, 255);
                    Color bgcolorWhite = new Color(255, 255, 255, 255);

        // Writing Text
                    if (printLineLength > DLines[0].line.Length) { printLineLength = DLines[0].line.Length; }
                    // Shows only the revealed prefix; the clamp above keeps Substring inside the
                    // line once printLineLength has passed its end.
                    string writeText = DLines[0].line.Substring(0, printLineLength);

                    // Only the tail sprite uses the fade value as alpha; the box and the text are
                    // drawn opaque.
                    int fadeAlpha = convoFade;




        // Resizing Background
                    string printMinusStars = DLines[0].line.Replace("*", "");
                    // Width comes from the full line with stars removed, so the bubble is full
                    // width from the first character and doesn't shrink as stars are cut during
                    // typing.
                    int bgWidth = (int)Game1.dialogueFont.MeasureString(printMinusStars).X + 32;
                    // Height follows the revealed text, so the bubble grows as more rows of text
                    // appear.
                    int bgHeight = (int)(Game1.dialogueFont.MeasureString(writeText).Y) + 16;
                    Vector2 offsetYText = Vector2.Zero;
                    // Keeps the bubble's bottom 30 px above the speaker position while it grows
                    // upward. Example: for a 48 px tall line with 24 px revealed, bgHeight is 40
                    // and the shift is 8, putting the bottom at position.Y - 30; once fully
                    // revealed, bgHeight is 64 and the shift is -16, and the bottom is again at
                    // position.Y - 30.
                    if(bgHeight < (int)Game1.dialogueFont.MeasureString(DLines[0].line).Y) { offsetYText.Y = (int)Game1.dialogueFont.MeasureString(DLines[0].line).Y - bgHeight; }
                    else { offsetYText.Y = -16; }

        // Drawing Backgrounds

                    spriteBatch.Draw(Game1.square, DLines[0].position + boxTopCornerOffset + new Vector2(-4, 0)+ offsetYText,
                        new Rectangle(0, 0, 4, bgHeight),
                        bgcolorBlack, 0f, Vector2.Zero, 1f,
                        SpriteEffects.None, 67.005f);

                    // Together with the strip drawn just before, this forms a 4 px black edge
                    // outside the left and right sides of the fill.
                    spriteBatch.Draw(Game1.square, DLines[0].position + boxTopCornerOffset + new Vector2(bgWidth, 0)+ offsetYText,
                        new Rectangle(0, 0, 4, bgHeight),
                        bgcolorBlack, 0f, Vector2.Zero, 1f,
                        SpriteEffects.None, 67.005f);

                    // Black bars above the fill (8 px tall, from -8) and below it (4 px, from
                    // bgHeight + 4), both inset 4 px on each side.
                    spriteBatch.Draw(Game1.square, DLines[0].position + boxTopCornerOffset + new Vector2(4, -8) + offsetYText,
                       new Rectangle(0, 0, bgWidth - 8, 8),
                       bgcolorBlack, 0f, Vector2.Zero, 1f,
                       SpriteEffects.None, 67.001f);

                    spriteBatch.Draw(Game1.square, DLines[0].position + boxTopCornerOffset + new Vector2(4, bgHeight + 4) + offsetYText,
                        new Rectangle(0, 0, bgWidth - 8, 4),
                        bgcolorBlack, 0f, Vector2.Zero, 1f,
                        SpriteEffects.None, 67.001f);

                    // White bands 4 px above and below the fill, inset 4 px from each side, extend
                    // the white area while leaving its corners cut.
                    spriteBatch.Draw(Game1.whiteSquare, DLines[0].position + boxTopCornerOffset + new Vector2(4, -4) + offsetYText,
                      new Rectangle(0, 0, bgWidth - 8, 4),
                      bgcolorWhite, 0f, Vector2.Zero, 1f,
                      SpriteEffects.None, 67.010f);

                    spriteBatch.Draw(Game1.whiteSquare, DLines[0].position + boxTopCornerOffset + new Vector2(4, bgHeight) + offsetYText,
                        new Rectangle(0, 0, bgWidth - 8, 4),
                        bgcolorWhite, 0f, Vector2.Zero, 1f,
                        SpriteEffects.None, 67.010f);

                    // Black backing that reaches 4 px beyond the fill at the top and the bottom.
                    spriteBatch.Draw(Game1.square, DLines[0].position + boxTopCornerOffset - new Vector2(0, 4) + offsetYText,
                        new Rectangle(0, 0, bgWidth, bgHeight + 8),
                        bgcolorBlack, 0f, Vector2.Zero, 1f,
                        SpriteEffects.None, 67.001f);

                    spriteBatch.Draw(Game1.whiteSquare, DLines[0].position + boxTopCornerOffset + offsetYText,
                       new Rectangle(0, 0, bgWidth, bgHeight),
                       bgcolorWhite, 0f, Vector2.Zero, 1f,
                       SpriteEffects.None, 67.010f);

                    // The tail sits below the bubble's bottom edge. For a speaker right of the
                    // player it lands at position.X + 64, because the box offset cancels out;
                    // otherwise it is mirrored at position.X - 24.
                    if (!dislplayLeft)
                    {
                        spriteBatch.Draw(corner, DLines[0].position + boxTopCornerOffset + new Vector2(64 - boxTopCornerOffset.X, bgHeight + 4)+ offsetYText,
                                       null,
                                       new Color(255, 255, 255, fadeAlpha), 0f, Vector2.Zero, 4f,
                                       SpriteEffects.None, 67.020f);

                    }
                    else
                    {
                        spriteBatch.Draw(corner, DLines[0].position + new Vector2(-24,boxTopCornerOffset.Y + bgHeight + 4f)+ offsetYText,
                                       null,
                                       new Color(255, 255, 255, fadeAlpha), 0f, Vector2.Zero, 4f,
                                       SpriteEffects.FlipHorizontally, 67.020f);
                    }








                    // Revealed text is inset 16 px across and 12 px down from the fill's top-left
                    // corner.
                    spriteBatch.DrawString(Game1.dialogueFont, writeText, DLines[0].position + boxTopCornerOffset + offsetYText + new Vector2(16, 12),
                        new Color(bgcolorBlack.R, bgcolorBlack.G, bgcolorBlack.B), 0f, Vector2.Zero, 1f,
                        SpriteEffects.None, 67.031f);
                    // When the line contains the speaker's name, the name is drawn again in grey
                    // at the same origin, over the start of the text; it lines up with the black
                    // text only when the name opens the line.
                    if (DLines[0].line.Contains(DLines[0].name))
                    {
                        spriteBatch.DrawString(Game1.dialogueFont, DLines[0].name, DLines[0].position + boxTopCornerOffset + offsetYText + new Vector2(16, 12),
                        new Color(100, 100, 100), 0f, Vector2.Zero, 1f,
                        SpriteEffects.None, 67.040f);
                    }
                }
            }
        }





        /// <summary>
        /// Runs the side effect tied to a retired line's trigger number. Numbers with no case,
        /// including -1, do nothing.
        /// </summary>
        void LastIntegerTrigger(int p)
        {

            // Sets the next objective, gives control back to the player and sets the player's
            // direction to -1.
            if (p == 1)
            {
                Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_TCS_talkToNPCGaurd;
                Game1.player.RemoveControls = false;
                Game1.player.direction = -1;
            }



            if (p == 2)
            {


                // Acts only on a sprite 17 NPC found at index 1 of the level's objects. It sets
                // that NPC's wait to 200 and restarts its animation at frame 0 of row 5 at 1 fps.
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is NPC)
                    {
                        if (((NPC)Game1.CurrentLevel.LevelObjects[i]).spriteNumber == 17)
                        {
                            if (i == 1)
                            {
                                ((NPC)Game1.CurrentLevel.LevelObjects[i]).waitTimer = 200;
                                ((NPC)Game1.CurrentLevel.LevelObjects[i]).Frame = 0;
                                ((NPC)Game1.CurrentLevel.LevelObjects[i]).row = 5;
                                ((NPC)Game1.CurrentLevel.LevelObjects[i]).fps = 1;
                            }
                        }
                    }
                }
            }

            if (p == 3)
            {
                // Counts replacements so that at most five sprite 17 NPCs are swapped for
                // head-slime animations; the fourth one made starts with Timer -100.
                int headChange = 0;
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is NPC)
                    {
                        if (((NPC)Game1.CurrentLevel.LevelObjects[i]).spriteNumber == 17)
                        {
                            if (headChange < 5)
                            {
                                HeadSlimeGaurdAnimation newHSlime = new HeadSlimeGaurdAnimation(Game1.CurrentLevel.LevelObjects[i].Position);
                                if (headChange == 3)
                                {
                                    newHSlime.Timer = -100;
                                }
                                // Each replacement is appended at the end of the list and the NPC
                                // is removed. Stepping i back makes the loop examine the object
                                // that shifted into the freed index.
                                Game1.CurrentLevel.LevelObjects.Add(newHSlime);
                                headChange++;
                                Game1.CurrentLevel.LevelObjects.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                }
            }


            if (p == 4)
            {

                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is NPC)
                    {
                        if (((NPC)Game1.CurrentLevel.LevelObjects[i]).spriteNumber == 17)
                        {
                            // Replaces every sprite 17 NPC found with an animation starting at
                            // frame 1, using the same append, remove and step-back pattern as case
                            // 3 but with no cap.
                            HeadSlimeGaurdAnimation newHSlime = new HeadSlimeGaurdAnimation(Game1.CurrentLevel.LevelObjects[i].Position);
                            newHSlime.Frame = 1;
                            Game1.CurrentLevel.LevelObjects.Add(newHSlime);
                            Game1.CurrentLevel.LevelObjects.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }


            if (p == 9)
            {
                // Plays the end cutscene cue at the camera's center rather than at a speaker.
                Game1.playSoundCue(cues.endcutscene, Game1.Camera.Center); 
            }



            if (p == 10)
            {
                // Sets the global flag for returning to the menu.
                Game1.BackToMenu = true;
            }



        }
    }
}
