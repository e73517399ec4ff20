/*
 * Shows a queue of spoken lines one at a time in a speech box near the speaker, reveals each line
 * with a typewriter effect, and runs a numbered scripted game event when the player dismisses a
 * line. addLine appends to DLines and uses the front line to decide the side flag and where the
 * box sits. update fades the conversation in, advances the revealed character count, and on a
 * confirm press either completes the line or dismisses it. draw renders only the front line from
 * the state update leaves behind. LastIntegerTrigger runs just before a dismissed line leaves the
 * queue and changes objectives, music, bosses, GUI and level objects through Game1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    /// <summary>
    /// Holds one conversation at a time. Adding more lines extends the conversation already on
    /// screen, and convoFade is not reset between conversations, so a new one resumes its fade from
    /// wherever the last one left it.
    /// </summary>
    public class Dialoguer
    {
        /// <summary>
        /// Lines waiting to be shown, used as a first-in first-out queue. Only DLines[0] is typed,
        /// drawn and dismissed, and update removes it from index 0. addLine only appends, so lines
        /// appear in the order they were added.
        /// </summary>
        public List<DialogueLine> DLines = new List<DialogueLine>();
        /// <summary>
        /// Tail sprite drawn under the box at 4x scale. It is loaded once in the constructor and
        /// shared by every line.
        /// </summary>
        private Texture2D corner;
        /// <summary>
        /// Number of characters of DLines[0].line currently shown, because draw takes Substring(0,
        /// printLineLength). It starts at the speaker name's length so those characters appear at
        /// once, and it grows by one per typing tick. update can push it past the line length, and
        /// draw clamps it back before taking the substring.
        /// </summary>
        public int printLineLength = 1;
        /// <summary>
        /// Conversation fade value. At rest it sits at or below -400. While lines are queued,
        /// update snaps it to 0 and raises it by 15 per call, and typing and input are handled only
        /// once it reaches 255. It is also the alpha of the tail and the confirm prompt, and draw
        /// shows nothing while it is 0 or below.
        /// </summary>
        public int convoFade = -400;
        /// <summary>
        /// Milliseconds gathered since the last revealed character, and a character is revealed
        /// once it passes 25. At a '*', update sets it to -500, so the next character waits until
        /// about 525 more milliseconds have been added.
        /// </summary>
        public float typingTimer = 0f;
        /// <summary>
        /// True when the front line's position.X is not greater than its otherPosition.X, so equal
        /// X values count as left. It is set by addLine and again whenever update moves the next
        /// line to the front.
        /// </summary>
        private bool dislplayLeft = false;
        public string textMinusSpaces = "";
        /// <summary>
        /// Offset from the front speaker's position to the box's top-left corner. It is recomputed
        /// from DLines[0] in addLine and when the next line reaches the front. The (0, -120)
        /// starting value only applies before any line has been added.
        /// </summary>
        public Vector2 boxTopCornerOffset = new Vector2(0, -120);

        /// <summary>
        /// Loads the tail texture through Game1.content, so the shared content manager must be
        /// ready before a Dialoguer is constructed.
        /// </summary>
        public Dialoguer()
        {
            corner = Game1.content.Load<Texture2D>("Sprites/dialogueCorner");
        }

        /// <summary>
        /// Queues a line with no event: the -1 passed as the trigger fails LastIntegerTrigger's p
        /// &gt; 0 check, so dismissing this line runs nothing. isPlayer is only passed through to
        /// the new DialogueLine.
        /// </summary>
        public void addLine(string name, string line,Vector2 position, Vector2 otherPosition, bool isPlayer)
        {
            DLines.Add(new DialogueLine(name, line, position, otherPosition, isPlayer, -1));
            // The reveal count is reset to the name length only when this line is the first one
            // queued. Adding to a conversation already on screen leaves the typing progress of the
            // front line untouched.
            if (DLines.Count == 1)
            {
                printLineLength = DLines[0].name.Length;
            }
            // Side and offset always come from DLines[0], the line on screen, not from the line
            // just added, so adding a later line recomputes the same values. The comparison is
            // strict, so a speaker level with the other position counts as left.
            if (DLines[0].position.X > DLines[0].otherPosition.X)
            {
                dislplayLeft = false;
                // X centres the box on the speaker's X plus 32 by subtracting half the measured
                // width. The (int) cast applies to the X component before the integer division. Y
                // sets the top so the box ends above the speaker: minus the text height and 30
                // more. For a line measuring 200.6 by 24: X = 32 - 200/2 = -68 and Y = -24 - 30 =
                // -54.
                boxTopCornerOffset = new Vector2(32 - (int)Game1.dialogueFont.MeasureString(DLines[0].line).X / 2, -(int)Game1.dialogueFont.MeasureString(DLines[0].line).Y - 30);
            }
            else
            {
                // The offset formula here matches the other branch, so only dislplayLeft depends
                // on which position is further right.
                dislplayLeft = true;
                boxTopCornerOffset = new Vector2(32 - (int)Game1.dialogueFont.MeasureString(DLines[0].line).X / 2, -(int)Game1.dialogueFont.MeasureString(DLines[0].line).Y - 30);
            }
        }
        /// <summary>
        /// Queues a line that carries a trigger number for LastIntegerTrigger, which runs when the
        /// player dismisses this line. Lines added this way always have isPlayer false. The
        /// first-line reset and the positioning from DLines[0] follow the same rules as the other
        /// overload.
        /// </summary>
        public void addLine(string name, string line, Vector2 position, Vector2 otherPosition, int intTrigger)
        {
            DLines.Add(new DialogueLine(name, line, position, otherPosition, false, intTrigger));
            // As in the other overload, this reset happens only for the first queued line, so a
            // trigger line appended mid-conversation does not disturb the typing in progress.
            if (DLines.Count == 1)
            {
                printLineLength = DLines[0].name.Length;
            }
            // Positioning is taken from the front line here too, not from the trigger line just
            // appended.
            if (DLines[0].position.X > DLines[0].otherPosition.X)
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
        /// Called once per frame. With lines queued, it first finishes the fade-in, and on later
        /// calls it advances typing and handles the confirm input. With no lines queued, it fades
        /// convoFade back down. Typing speed follows game time through typingTimer, while the fade
        /// moves 15 per call whatever the frame time.
        /// </summary>
        public void update(GameTime gameTime)
        {
            if (DLines.Count > 0)
            {
                // Fade-in, and typing and input wait until this reaches 255. From rest the value
                // jumps to 0 and then climbs by 15 per call: 15, 30, … 255 on the 17th call. The
                // line starts typing on the 18th call.
                if (convoFade < 255)
                {
                    // Only values below 0 are snapped to 0. A conversation queued while a fade-out
                    // is partway, say at 120, resumes from there and reaches 135 on the next call.
                    if (convoFade < 0)
                    {
                        convoFade = 0;
                    }
                    convoFade += 15;
                }
                else
                {
                    // ElapsedGameTime.Milliseconds is the whole-millisecond part of the frame
                    // time. At 60 updates per second, 16 is added each call, so 16 then 32 passes
                    // 25, and a character appears about every second update.
                    typingTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (typingTimer > 25)
                    {
                        // One more character is revealed once 25 ms have gathered. The increment
                        // also runs after the whole line is showing, and the timer is reset only
                        // inside the check below. Past the end, the count therefore keeps rising
                        // each update until draw clamps it or a press handles the line.
                        printLineLength++;
                        // After the increment, line[printLineLength] is the next character still
                        // hidden. This check keeps that index inside the string before it is read.
                        if (printLineLength < DLines[0].line.Length)
                        {
                            // The talking sound plays on every sixth count (6, 12, 18 and so on),
                            // not on every character.
                            if (printLineLength % 6 == 0)
                            {
                                Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                            }
                            // The timer is reset to 0 rather than reduced by 25, so any surplus is
                            // dropped and one update never reveals more than one character.
                            typingTimer = 0;

                            // A '*' in the text marks a pause. When it is the next hidden
                            // character, it is cut out of the line itself, so it never shows and
                            // the later characters move down one index, and the timer goes to
                            // -500. Example: in "Hi*yo", once the count becomes 2, line[2] is '*'.
                            // The line becomes "Hiyo", and "y" appears only after the timer climbs
                            // from -500 past 25.
                            if (DLines[0].line[printLineLength] == '*')
                            {
                                typingTimer = -500;
                                DLines[0].line = DLines[0].line.Remove(printLineLength, 1);
                            }
                        }
                    }
                    // The confirm press is read only after the fade-in has finished. What it does
                    // depends on whether the front line is fully shown.
                    if (Input.PressedDialogA() || Input.PressedInteract())
                    {
                        // When the line is fully shown, the press dismisses it. The trigger runs
                        // first, while the line is still at the front of the queue, and only then
                        // is the line removed.
                        if (printLineLength >= DLines[0].line.Length)
                        {
                            Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                            //TRIGGERS
                            if (DLines.Count > 0)
                            {
                                // Trigger numbers of 0 or less, including the -1 from the first
                                // addLine overload, run no event.
                                LastIntegerTrigger(DLines[0].integerTrigger);
                            }
                            // Removing index 0 moves the next queued line to the front.
                            DLines.RemoveAt(0);
                            // If the queue is now empty, this 1 stays until addLine sets the next
                            // conversation's first line to its name length.
                            printLineLength = 1;
                            // These player fields are reset on every dismissal, including
                            // dismissals that leave more lines queued.
                            Game1.player.canInteract = Player.InteractOptions.none;
                            Game1.player.pressAAlpha = 0;
                            Game1.player.gunOutTimer = 0;
                            // Prepares the next line the way addLine prepares a first line: its
                            // name is revealed at once, and the side flag and box offset follow
                            // the new front line's positions and text size. typingTimer is not
                            // reset here, so the first new character can follow on the next tick.
                            if (DLines.Count > 0)
                            {
                                if (DLines[0].position.X > DLines[0].otherPosition.X)
                                {
                                    printLineLength = DLines[0].name.Length;
                                    dislplayLeft = false;
                                    boxTopCornerOffset = new Vector2(32 - (int)Game1.dialogueFont.MeasureString(DLines[0].line).X / 2, -(int)Game1.dialogueFont.MeasureString(DLines[0].line).Y - 30);
                                }
                                else
                                {
                                    printLineLength = DLines[0].name.Length;
                                    dislplayLeft = true;
                                    boxTopCornerOffset = new Vector2(32 - (int)Game1.dialogueFont.MeasureString(DLines[0].line).X / 2, -(int)Game1.dialogueFont.MeasureString(DLines[0].line).Y - 30);
                                }
                            }
                        }
                        else
                        {
                            // When the line is not fully shown, the press skips the typing. Every
                            // remaining '*' is stripped first, so the count can equal the length
                            // of the text that will actually be drawn. The count then jumps to
                            // that length, and the next press dismisses the line.
                            DLines[0].line = DLines[0].line.Replace("*", "");
                            printLineLength = DLines[0].line.Length;
                        }
                    }
                }
            }
            else
                if (convoFade > -400)
                {
                    // With no lines queued, the value falls by 15 per call while it is above -400.
                    // From 255 this takes 44 calls and ends at -405, because the check comes
                    // before the subtraction. Nothing is drawn meanwhile, since draw needs a
                    // queued line, so this only sets where the next conversation's fade-in starts.
                    convoFade -= 15;
                }
        }

        /// <summary>
        /// Draws the front line's speech box, its tail, the revealed text, the speaker name in grey
        /// and, near the end of the line, a confirm button prompt. Nothing is drawn until convoFade
        /// is above 0 and a line is queued. draw also writes printLineLength by clamping it, which
        /// keeps the counter within the line for update's next comparison.
        /// </summary>
        public void draw(SpriteBatch spriteBatch)
        {
            if (convoFade > 0)
            {
                if (DLines.Count > 0)
                {
                    // Both colours are fully opaque, so the box and border never fade with
                    // convoFade; only the tail and the prompt use it as alpha.
                    Color black = new Color(0, 0, 0, 255);
                    Color white = new Color(255, 255, 255, 255);
                    // update can push the count past the end of the line. Clamping here keeps
                    // Substring(0, printLineLength) from throwing ArgumentOutOfRangeException.
                    if (printLineLength > DLines[0].line.Length)
                    {
                        printLineLength = DLines[0].line.Length;
                    }
                    // Only the first printLineLength characters are drawn. The rest appear as
                    // update raises the count.
                    string line = DLines[0].line.Substring(0, printLineLength);
                    // The fade is copied once, so the tail below uses the value as it was at the
                    // start of this draw.
                    int fade = convoFade;

                    // Width is measured on the whole line with '*' removed. The box is therefore
                    // sized for the finished text from the first frame, and it does not widen as
                    // characters appear or as update cuts stars out.
                    string minusStars = DLines[0].line.Replace("*", "");
                    // The 32 extra pixels give 16 on each side, matching the text's 16-pixel inset
                    // from the left edge.
                    int FrameWidth = (int)Game1.dialogueFont.MeasureString(minusStars).X + 32;
                    // Height comes from the revealed part only, plus 16. When the line contains
                    // line breaks, the box grows one text row at a time as rows are revealed.
                    int FrameHeight = (int)Game1.dialogueFont.MeasureString(line).Y + 16;

                    Vector2 boxOffset = Vector2.Zero;
                    // Each coordinate is truncated to whole pixels before it is added, so the box
                    // always starts on whole-pixel positions.
                    Vector2 actualBoxPosition = new Vector2((int)DLines[0].position.X + (int)boxTopCornerOffset.X, (int)DLines[0].position.Y + (int)boxTopCornerOffset.Y);
                    //make sure it doesnt poke out the top of the map
                    if (FrameHeight < (int)Game1.dialogueFont.MeasureString(DLines[0].line).Y)
                    {
                        // Both branches keep the box bottom at the speaker's Y minus 30 when the
                        // line is fully shown. Example with 20-pixel rows and a three-row line
                        // (full height 60, offset Y -90): with one row shown, FrameHeight is 36
                        // and boxOffset.Y is 24, so the top is Y - 66 and the bottom Y - 30. With
                        // all rows shown, FrameHeight is 76 and the else gives -16, so the top is
                        // Y - 106 and the bottom is again Y - 30.
                        boxOffset.Y = (int)Game1.dialogueFont.MeasureString(DLines[0].line).Y - FrameHeight;
                    }
                    else
                    {
                        // Reached when the revealed height is within 16 of the full height, which
                        // includes the fully shown line. The box then sits 16 higher than
                        // boxTopCornerOffset alone would place it.
                        boxOffset.Y = -16;
                    }

                    //border
                    spriteBatch.Draw(Game1.square, actualBoxPosition + new Vector2(-4, 0) + boxOffset,
                        new Rectangle(0, 0, 4, FrameHeight), black, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 101.3005f);
                    // These four black strips surround the white face. There are 4-pixel bars just
                    // left of x 0 and at x FrameWidth, an 8-pixel bar above starting at y -8, and
                    // a 4-pixel bar below starting at FrameHeight + 4. The top and bottom bars run
                    // only from x 4 to FrameWidth - 4, leaving the corners open. Strip sizes come
                    // from the source rectangles.
                    spriteBatch.Draw(Game1.square, actualBoxPosition + new Vector2(FrameWidth, 0) + boxOffset,
                        new Rectangle(0, 0, 4, FrameHeight), black, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 101.3005f);
                    // The top bar is twice as thick as the bottom bar and starts 8 above the box
                    // corner, so the outline reaches further up than down.
                    spriteBatch.Draw(Game1.square, actualBoxPosition + new Vector2(4, -8) + boxOffset,
                        new Rectangle(0, 0, FrameWidth - 8, 8), black, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 101.3001f);
                    // The bottom bar starts 4 below the box's measured height, just under the
                    // white strip drawn at FrameHeight.
                    spriteBatch.Draw(Game1.square, actualBoxPosition + new Vector2(4, (int)FrameHeight + 4) + boxOffset,
                        new Rectangle(0, 0, FrameWidth - 8, 4), black, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 101.3001f);
                    //box
                    spriteBatch.Draw(Game1.whiteSquare, actualBoxPosition + new Vector2(4, -4) + boxOffset,
                        new Rectangle(0, 0, FrameWidth - 8, 4), white, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 101.301f);
                    // White 4-pixel strips sit directly above (y -4) and below (y FrameHeight) the
                    // main white face, inset 4 pixels at each end like the black top and bottom
                    // bars.
                    spriteBatch.Draw(Game1.whiteSquare, actualBoxPosition + new Vector2(4, (int)FrameHeight) + boxOffset,
                        new Rectangle(0, 0, FrameWidth - 8, 4), white, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 101.301f);
                    // A black rectangle the full box width and 8 pixels taller than the face,
                    // starting at y -4, spans the face plus both white strips. Its layer depth
                    // matches the top and bottom bars, and the white pieces use a different depth,
                    // so their overlap is set by depth under the caller's sort mode rather than by
                    // call order.
                    spriteBatch.Draw(Game1.square, actualBoxPosition - new Vector2(0, 4) + boxOffset,
                        new Rectangle(0, 0, FrameWidth, FrameHeight + 8), black, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 101.3001f);

                    // Main white face, FrameWidth by FrameHeight, at the box corner itself. The
                    // text is drawn inside it at (16, 12).
                    spriteBatch.Draw(Game1.whiteSquare, actualBoxPosition + boxOffset,
                        new Rectangle(0, 0, FrameWidth, FrameHeight), white, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 101.301f);

                    // The tail's X always works out to the speaker's X plus 64, whatever the box
                    // width, because boxTopCornerOffset.X is added into actualBoxPosition and
                    // subtracted again here. With position.X 500 and offset X -68: 432 + 64 + 68 =
                    // 564. Its Y is 4 below the box's measured height, and it is the only box
                    // piece drawn with the fade alpha.
                    if (!dislplayLeft)
                        spriteBatch.Draw(corner, new Vector2((int)actualBoxPosition.X+64-(int)boxTopCornerOffset.X, actualBoxPosition.Y +
                            FrameHeight + 4) + boxOffset,
                            null, new Color(255, 255, 255, fade), 0, Vector2.Zero, 4f, SpriteEffects.None, 101.302f);
                    else
                        spriteBatch.Draw(corner, new Vector2((int)actualBoxPosition.X+64-(int)boxTopCornerOffset.X, actualBoxPosition.Y +
                            FrameHeight + 4) + boxOffset,
                            null, new Color(255, 255, 255, fade), 0, Vector2.Zero, 4f, SpriteEffects.None, 101.302f);
                    // The revealed text is drawn 16 in from the left and 12 down from the box
                    // corner. The three-argument Color constructor gives opaque black, so the text
                    // does not fade with convoFade.
                    spriteBatch.DrawString(Game1.dialogueFont, line, actualBoxPosition + boxOffset + new Vector2(16, 4 + 8),
                        new Color((int)black.R, (int)black.G, (int)black.B), 0, Vector2.Zero, 1.0f, SpriteEffects.None, 101.303f);

                    // When the line's text contains the speaker name, the name is drawn again in
                    // grey at the same origin with a higher layer depth than the text. If the line
                    // begins with the name, that part therefore shows grey over black. Because
                    // printLineLength starts at the name's length, the name part is never waiting
                    // to be typed.
                    if (DLines[0].line.Contains(DLines[0].name))
                        spriteBatch.DrawString(Game1.dialogueFont, DLines[0].name, actualBoxPosition + boxOffset + new Vector2(16, 4 + 8),
                        new Color(100, 100, 100), 0, Vector2.Zero, 1.0f, SpriteEffects.None, 101.304f);

                    // The prompt appears only after the fade-in is complete and once fewer than 5
                    // characters remain hidden, so a 40-character line shows it from a count of
                    // 36. It is placed from actualBoxPosition without boxOffset. It is drawn
                    // around its centre, because the origin (8, 8) is the middle of the 16 by 16
                    // source area.
                    if (convoFade > 254 && printLineLength > DLines[0].line.Length-5)
                    {
                        // Controller and keyboard use different icons from Game1.hudButtons. The
                        // controller icon is drawn at scale 4, 4 pixels above the measured box
                        // height; the keyboard icon at scale 3, 10 pixels above it.
                        if (Input.UsingController)
                        {
                            spriteBatch.Draw(Game1.hudButtons, actualBoxPosition + new Vector2(FrameWidth-40,FrameHeight-4), new Rectangle(32, 32, 16, 16), new Color(255, 255, 255, convoFade),
                            0, new Vector2(8), 4.0f, SpriteEffects.None, 101.312f);
                        }
                        else
                        {
                            spriteBatch.Draw(Game1.hudButtons, actualBoxPosition + new Vector2(FrameWidth-40,FrameHeight-10), new Rectangle(144, 48, 16, 16), new Color(255, 255, 255, convoFade),
                            0, new Vector2(8), 3.0f, SpriteEffects.None, 101.312f);
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Runs the scripted event numbered p when update dismisses a line. Each number from 1 to
        /// 41 has its own branch in one else-if chain, so at most one branch runs per call, and 0,
        /// negatives and numbers above 41 do nothing. The branches work directly on Game1 state:
        /// the objective in Game1.Globals, the current music cue, the boss bar in Game1.gui, the
        /// player, and the current level's Enemies, LevelObjects and AnimatedTiles lists. Several
        /// branches cast Enemies[0] to a specific boss type, so the level must hold that boss
        /// first, or the cast or the index throws.
        /// </summary>
        void LastIntegerTrigger(int p)
        {
            if (p > 0)
            {
                if (p == 1)
                {
                    // The boss is placed at X 1380 and Y -200 (0 * 64 - 200). It is added before
                    // the three falling objects, so when Enemies was empty beforehand it ends up
                    // at index 0, which trigger 2 relies on when it casts Enemies[0] to
                    // Boss_Enforcer.
                    Boss_Enforcer boss = new Boss_Enforcer(new Vector2(1380, 0 * 64 - 200));
                    Game1.CurrentLevel.Enemies.Add(boss);
                    Game1.playSoundCue("blank025", Game1.Camera.Center);

                    //add falling boxes
                    Game1.CurrentLevel.Enemies.Add(new FallingObject(new Vector2(1300,1*64+30)));
                    // The three falling objects also go into Enemies, not LevelObjects. They sit
                    // at X 1300, 1450 and 1370, at one 64 step plus 30, 20 and 30.
                    Game1.CurrentLevel.Enemies.Add(new FallingObject(new Vector2(1450,1*64+20)));
                    Game1.CurrentLevel.Enemies.Add(new FallingObject(new Vector2(1370,1*64+30)));
                }
                else
                    if (p == 2)
                    {
                        // Starts the fight: it sets the objective, swaps the music, gives the boss
                        // its pattern state and shows its health bar.
                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.deck1_Enforcer_StartFight;
                        // The old cue is stopped immediately and disposed before the reference is
                        // replaced, because nothing here can reach it after the assignment. The
                        // new cue is fetched by name from the sound bank and started. Every music
                        // change in this method uses this same four-step order.
                        Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                        Game1.CurrentMusic.Dispose();
                        Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_902");
                        Game1.CurrentMusic.Play();

                        // The cast assumes the enforcer is Enemies[0]. Another type there throws
                        // InvalidCastException, and an empty list throws
                        // ArgumentOutOfRangeException.
                        Boss_Enforcer boss = (Boss_Enforcer)Game1.CurrentLevel.Enemies[0];
                        // The same pair, onPattern 0 with donePattern true, is set in triggers 21,
                        // 22, 24, 25 and 27. Trigger 19 sets onPattern 1 instead.
                        boss.onPattern = 0; boss.donePattern = true;
                        // The GUI boss reference must be set before bossMaxHealth below reads its
                        // Health.
                        Game1.gui.boss = Game1.CurrentLevel.Enemies[0];
                        Game1.gui.showBossHealthBar = true; Game1.gui.bossName = "Enforcer Bot";
                        // The maximum is copied from the boss's current Health, so the bar starts
                        // full at the moment the fight begins.
                        Game1.gui.bossMaxHealth = Game1.gui.boss.Health;
                    }
                    else
                        if (p == 3)
                        {
                            // Sets the objective and gives the player an item, without calling
                            // Game1.MapUpdated.
                            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.intro_escapedSlimeTankRoom;

                            // The item spawns at the player's own position rather than at a fixed
                            // point, so it appears wherever the conversation took place.
                            InventoryItem item = new InventoryItem(Game1.player.position);
                            item.GLOBALid = 0;
                            Game1.CurrentLevel.LevelObjects.Add(item);
                        }
                        else
                            if (p == 4)
                            {
                                // Scans every level object, and every matching NPC is changed
                                // because the loop never stops early. NPCs with spriteNumber 13
                                // get their first three wayPointAction entries set, so that array
                                // needs at least three slots. NPCs with spriteNumber 15 get
                                // direction -1.
                                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                                {
                                    if (Game1.CurrentLevel.LevelObjects[i] is NPC)
                                    {
                                        if (((NPC)Game1.CurrentLevel.LevelObjects[i]).spriteNumber == 13)
                                        {
                                            ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointAction[0] = 0;
                                            ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointAction[1] = 6;
                                            ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointAction[2] = 0;
                                        }
                                        if (((NPC)Game1.CurrentLevel.LevelObjects[i]).spriteNumber == 15)
                                        {
                                            ((NPC)Game1.CurrentLevel.LevelObjects[i]).direction = -1;
                                        }
                                    }
                                }
                                // The objective changes only after the NPCs are adjusted, and it
                                // is followed by another item at the player's position.
                                Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_sectionTwo;

                                InventoryItem item = new InventoryItem(Game1.player.position);
                                item.GLOBALid = 13;
                                Game1.CurrentLevel.LevelObjects.Add(item);
                            }
                            else
                                if (p == 5)
                                {
                                    // Sets the objective before opening the door. The objective
                                    // stays set even if no LockDoor exists.
                                    Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_TCS_shootOrWalkPast;


                                    // Opens only the first LockDoor found: the return ends both
                                    // the loop and the method, so any later LockDoor stays as it
                                    // was. The door sound plays only when a door is found.
                                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                                    {
                                        if (Game1.CurrentLevel.LevelObjects[i] is LockDoor)
                                        {
                                            ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).direction = 0;
                                            ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).ON = false;
                                            Game1.playSoundCue("pillarDoorUp", Game1.Camera.Center);
                                            return;
                                        }
                                    }
                                }
                                else
                                    if (p == 6)
                                    {
                                        // The beam's top is the level's camera bounds start times
                                        // 64, and its height is the camera bounds height times 64,
                                        // so it spans the camera area vertically. For
                                        // cameraBoundsHeightStart 2 and cameraBoundsHeight 10, it
                                        // sits at Y 128 and is 32 wide by 640 tall. It starts at X
                                        // 3660 with velocity (-3, 0).
                                        Vector2 position = new Vector2(3660, Game1.CurrentLevel.cameraBoundsHeightStart * 64);
                                        Vector2 size = new Vector2(32, Game1.CurrentLevel.cameraBoundsHeight * 64);
                                        DoomLaserBeam laserBeam = new DoomLaserBeam(position);
                                        laserBeam.Size = new Vector2(size.X, size.Y);
                                        laserBeam.Velocity = new Vector2(-3, 0);
                                        laserBeam.running = true;
                                        Game1.CurrentLevel.LevelObjects.Add(laserBeam);
                                        // A one-shot cue plays at the player's position, and the
                                        // laser sound held in Game1.Globals is resumed rather than
                                        // fetched anew.
                                        Game1.playSoundCue("blank021", Game1.player.position);
                                        Game1.Globals.laserRunningSFX.Resume();
                                    }
                                    else
                                        if (p == 7)
                                        {
                                            // Unlocks entry 5 of the HyperTuber's location array,
                                            // so that array must have at least six entries, and
                                            // announces the change on the GUI ticker in white.
                                            Game1.HyperTuber.locationUnlocked[5] = true;
                                            Game1.gui.AddTickerMessage("A new Hyper-Tube location has been added!", new Color(255, 255, 255));
                                            Game1.playSoundCue("blank039", Game1.Camera.Center);
                                        }
                                        else
                                            if (p == 8)//fake lauren stage 1
                                            {
                                                ((Fake_Lauren)Game1.CurrentLevel.Enemies[0]).stage = 1;
                                                // The sound follows the stage change above. Like the
                                                // boss starts, the Fake_Lauren cast needs that enemy
                                                // at Enemies[0].
                                                Game1.playSoundCue("blank058", Game1.Camera.Center);
                                            }
                                            else
                                                if (p == 9)//ADD FAKE SLIME BOSS
                                                {
                                                    // Spawns the boss at (1400, 720) and takes controls
                                                    // away from the player. In this method, only
                                                    // triggers 22 to 25 set RemoveControls back to
                                                    // false.
                                                    Fake_SlimeBoss boss = new Fake_SlimeBoss(new Vector2(1400, 720));
                                                    Game1.CurrentLevel.Enemies.Add(boss);
                                                    Game1.player.RemoveControls = true;
                                                    // Unlike trigger 5, this loop never stops at the
                                                    // first match: every LockDoor is closed with
                                                    // direction -1 and ON true, and every NPC gets
                                                    // turnPause.
                                                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                                                    {
                                                        if (Game1.CurrentLevel.LevelObjects[i] is LockDoor)
                                                        {
                                                            ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).direction = -1;//close door.
                                                            ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).ON = true;//close door.

                                                        }
                                                        if (Game1.CurrentLevel.LevelObjects[i] is NPC)
                                                        {
                                                            ((NPC)Game1.CurrentLevel.LevelObjects[i]).turnPause = true;
                                                        }
                                                    }
                                                }
                                                else
                                                    if (p == 10)//back to hologram room.
                                                    {
                                                        // Switches every NPC_LaurenHologram off and rewinds
                                                        // it to Frame 6 with Timer 0. Trigger 38 does the
                                                        // same to the first one only.
                                                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                                                        {
                                                            if (Game1.CurrentLevel.LevelObjects[i] is NPC_LaurenHologram)
                                                            {
                                                                ((NPC_LaurenHologram)Game1.CurrentLevel.LevelObjects[i]).ON = false;

                                                                ((NPC_LaurenHologram)Game1.CurrentLevel.LevelObjects[i]).Frame = 6;
                                                                ((NPC_LaurenHologram)Game1.CurrentLevel.LevelObjects[i]).Timer = 0;
                                                            }

                                                        }

                                                        // Adds BlankAnimation number 5 without clearing
                                                        // Game1.blankAnimations first, unlike triggers 11,
                                                        // 15 and 17, which clear the list before adding.
                                                        Game1.blankAnimations.Add(new BlankAnimation(5));
                                                        // Looks for the first animated tile whose name
                                                        // contains the on-state name. That tile is replaced
                                                        // by a tile built from AnimatedTileTypes, with its
                                                        // scroll settings, position and zDepth copied so the
                                                        // new tile appears in the same place.
                                                        for (int i = 0; i < Game1.CurrentLevel.AnimatedTiles.Count; i++)
                                                        {
                                                            if (Game1.CurrentLevel.AnimatedTiles[i].name.Contains("computer-139x45-5"))
                                                            {
                                                                AnimTile temp = new AnimTile();
                                                                // The tile built on the line above is discarded; the
                                                                // tile that is kept comes from
                                                                // AnimatedTileTypes.ReturnTile.
                                                                temp = AnimatedTileTypes.ReturnTile("engine/computer-139x45-5-off");
                                                                temp.scrollPercent = Game1.CurrentLevel.AnimatedTiles[i].scrollPercent;
                                                                temp.scrollOffset = Game1.CurrentLevel.AnimatedTiles[i].scrollOffset;
                                                                temp.position = Game1.CurrentLevel.AnimatedTiles[i].position;
                                                                temp.zDepth = Game1.CurrentLevel.AnimatedTiles[i].zDepth;

                                                                // The old tile is removed and the new one is
                                                                // appended at the end of the list, so the
                                                                // replacement ends up at a different index from the
                                                                // tile it replaces.
                                                                Game1.CurrentLevel.AnimatedTiles.RemoveAt(i);

                                                                Game1.CurrentLevel.AnimatedTiles.Add(temp);
                                                                // Returning right after the swap ends the search at
                                                                // the first match. The loop never continues after
                                                                // RemoveAt has shifted the later tiles down one
                                                                // index.
                                                                return;
                                                            }
                                                        }
                                                    }
                                                    else
                                                        if (p == 11)
                                                        {
                                                            // Plays the cue first, then sets the objective and
                                                            // refreshes the map through Game1.MapUpdated.
                                                            Game1.playSoundCue("blank017", Game1.Camera.Center);

                                                            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.engine_headBackToHologramRoom;
                                                            Game1.MapUpdated();


                                                            // Clears any running BlankAnimation before adding
                                                            // number 11, so afterwards only that one is in the
                                                            // list.
                                                            Game1.blankAnimations.Clear();
                                                            Game1.blankAnimations.Add(new BlankAnimation(11));

                                                            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                                                            {
                                                                // Removes only the first BlankSwitch. The return
                                                                // stops the loop right after RemoveAt, before it
                                                                // reaches the shifted indices.
                                                                if (Game1.CurrentLevel.LevelObjects[i] is BlankSwitch)
                                                                {
                                                                    Game1.CurrentLevel.LevelObjects.RemoveAt(i);
                                                                    return;
                                                                }
                                                            }
                                                        }
                                                        else
                                                            if (p == 12)
                                                            {
                                                                //delete camera overrider
                                                                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                                                                {
                                                                    // Removes the first CameraOverrider and uses break
                                                                    // rather than return, so the rest of this branch
                                                                    // runs whether or not one was found.
                                                                    if (Game1.CurrentLevel.LevelObjects[i] is CameraOverrider)
                                                                    {
                                                                        Game1.CurrentLevel.LevelObjects.RemoveAt(i);
                                                                        break;
                                                                    }
                                                                }
                                                                // The item spawns at the player's position after the
                                                                // CameraOverrider is gone.
                                                                InventoryItem item = new InventoryItem(Game1.player.position);
                                                                item.GLOBALid = 14;
                                                                Game1.CurrentLevel.LevelObjects.Add(item);
                                                                // Both player direction offsets are set to the
                                                                // distance from the player to the camera centre plus
                                                                // 32. With Camera.Center.X 800 and player X 600, the
                                                                // value is 232.
                                                                Game1.player.TargetPlayerDirectionOffset.X = Game1.Camera.Center.X - Game1.player.position.X + 32;
                                                                Game1.player.FinalPlayerDirectionOffset.X = Game1.Camera.Center.X - Game1.player.position.X + 32;

                                                                // The objective is set and the map refreshed after
                                                                // the player offsets are changed.
                                                                Game1.Globals.CurrentObjective = Globaler.MainGameObjective.engine_headToCrusherBoss;
                                                                Game1.MapUpdated();
                                                            }
                                                            else
                                                                if (p == 13)
                                                                {
                                                                    // Only the objective and the map are updated here,
                                                                    // with no sound or object changes.
                                                                    Game1.Globals.CurrentObjective = Globaler.MainGameObjective.intro_TalkInMedicalBay;
                                                                    Game1.MapUpdated();

                                                                }
                                                                else
                                                                    if (p == 14)
                                                                    {
                                                                        // Both offsets become 88, with Final copied from
                                                                        // Target once Target is set.
                                                                        Game1.player.TargetPlayerDirectionOffset.X = 88;
                                                                        Game1.player.FinalPlayerDirectionOffset.X = Game1.player.TargetPlayerDirectionOffset.X;
                                                                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_getToLifterTop;
                                                                        // Controls are removed here. In this method, only
                                                                        // triggers 22 to 25 set them back to false.
                                                                        Game1.player.RemoveControls = true;

                                                                        // The gib starts at the fixed point (950, 5 * 64 +
                                                                        // 24), which is (950, 344), rather than at the
                                                                        // player, and it moves with velocity (-6, 1).
                                                                        InventoryItemGib item = new InventoryItemGib(new Vector2(950, 5 * 64 + 24));
                                                                        item.Velocity = new Vector2(-6, 1);
                                                                        item.GLOBALid = 19;
                                                                        Game1.CurrentLevel.LevelObjects.Add(item);
                                                                    }
                                                                    else
                                                                        if (p == 15)
                                                                        {
                                                                            // Sets the objective and refreshes the map before
                                                                            // replacing the running animations.
                                                                            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.deck1_FinishedLaurenAndAdaConvo;
                                                                            Game1.MapUpdated();

                                                                            // Replaces whatever BlankAnimations are running with
                                                                            // number 10.
                                                                            Game1.blankAnimations.Clear(); Game1.blankAnimations.Add(new BlankAnimation(10));
                                                                        }
                                                                        else
                                                                            if (p == 16)
                                                                            {
                                                                                // Adds number 8 alongside any BlankAnimations
                                                                                // already running.
                                                                                Game1.blankAnimations.Add(new BlankAnimation(8));

                                                                            }
                                                                            else
                                                                                if (p == 17)
                                                                                {
                                                                                    // Replaces whatever BlankAnimations are running with
                                                                                    // number 9.
                                                                                    Game1.blankAnimations.Clear(); Game1.blankAnimations.Add(new BlankAnimation(9));
                                                                                }
                                                                                else
                                                                                    if (p == 18)
                                                                                    {
                                                                                        // Sets the objective and refreshes the map, then
                                                                                        // drops an item at a fixed point.
                                                                                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.intro_WaitForWarning;
                                                                                        Game1.MapUpdated();
                                                                                        // This item is placed at the fixed point (412, 276),
                                                                                        // not at the player's position.
                                                                                        InventoryItem item = new InventoryItem(new Vector2(412, 276));
                                                                                        item.GLOBALid = 20;
                                                                                        Game1.CurrentLevel.LevelObjects.Add(item);
                                                                                    }
                                                                                    else
                                                                                        if (p == 19)
                                                                                        {
                                                                                            // Same objective, music swap and boss-bar steps as
                                                                                            // trigger 2, but with the Boss_Electro cast and
                                                                                            // onPattern 1.
                                                                                            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.deck1_Electro_StartFight;
                                                                                            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                                                                            Game1.CurrentMusic.Dispose();
                                                                                            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_903");
                                                                                            Game1.CurrentMusic.Play();

                                                                                            // Like the other boss starts, this needs a
                                                                                            // Boss_Electro at Enemies[0].
                                                                                            Boss_Electro e = (Boss_Electro)Game1.CurrentLevel.Enemies[0];
                                                                                            e.onPattern = 1; e.donePattern = true;
                                                                                            Game1.gui.boss = Game1.CurrentLevel.Enemies[0];
                                                                                            Game1.gui.showBossHealthBar = true; Game1.gui.bossName = "ElectroBot";
                                                                                            Game1.gui.bossMaxHealth = Game1.gui.boss.Health;
                                                                                        }
                                                                                        else
                                                                                            if (p == 20)//fake commando bot begin walking.
                                                                                            {
                                                                                                // Only switches the animation to walk; no objective,
                                                                                                // music or GUI change happens here. The cast needs a
                                                                                                // Fake_CommandoBoss at Enemies[0].
                                                                                                Fake_CommandoBoss boss = ((Fake_CommandoBoss)Game1.CurrentLevel.Enemies[0]);
                                                                                                boss.currentAnimation = Fake_CommandoBoss.Animations.walk;
                                                                                            }
                                                                                            else
                                                                                                if (p == 21)
                                                                                                {
                                                                                                    // Same objective, music swap and boss-bar steps as
                                                                                                    // trigger 2, with a Boss_Commando expected at
                                                                                                    // Enemies[0].
                                                                                                    Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_Commando_StartFight;
                                                                                                    Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                                                                                    Game1.CurrentMusic.Dispose();
                                                                                                    Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_906");
                                                                                                    Game1.CurrentMusic.Play();

                                                                                                    Boss_Commando c = (Boss_Commando)Game1.CurrentLevel.Enemies[0];
                                                                                                    c.onPattern = 0; c.donePattern = true;
                                                                                                    Game1.gui.boss = Game1.CurrentLevel.Enemies[0];
                                                                                                    Game1.gui.showBossHealthBar = true; Game1.gui.bossName = "Commando Bot";
                                                                                                    Game1.gui.bossMaxHealth = Game1.gui.boss.Health;
                                                                                                }
                                                                                                else
                                                                                                    if (p == 22)
                                                                                                    {
                                                                                                        // Unlike triggers 2, 19 and 21, this branch does not
                                                                                                        // assign Game1.gui.boss. The bar's maximum is read
                                                                                                        // from whatever enemy gui.boss already refers to,
                                                                                                        // which must not be null.
                                                                                                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_mechFight;

                                                                                                        Game1.gui.showBossHealthBar = true; Game1.gui.bossName = "SlimeMech";
                                                                                                        Game1.gui.bossMaxHealth = Game1.gui.boss.Health;

                                                                                                        Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                                                                                        Game1.CurrentMusic.Dispose();
                                                                                                        Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_904");
                                                                                                        Game1.CurrentMusic.Play();


                                                                                                        ((Boss_SlimeMech)Game1.CurrentLevel.Enemies[0]).donePattern = true;
                                                                                                        ((Boss_SlimeMech)Game1.CurrentLevel.Enemies[0]).onPattern = 0;
                                                                                                        // Frame and Timer are reset through the base enemy
                                                                                                        // type, so these two lines do not depend on the cast
                                                                                                        // above.
                                                                                                        Game1.CurrentLevel.Enemies[0].Frame = 0;
                                                                                                        Game1.CurrentLevel.Enemies[0].Timer = 0;
                                                                                                        // Gives controls back to the player before the lift
                                                                                                        // scene is started.
                                                                                                        Game1.player.RemoveControls = false;


                                                                                                        //set lift and debris
                                                                                                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                                                                                                        {
                                                                                                            // Sets paraTimer to 1 on the first
                                                                                                            // LiftSceneController only. The return ends the
                                                                                                            // method, and nothing follows the loop anyway.
                                                                                                            if (Game1.CurrentLevel.LevelObjects[i] is LiftSceneController)
                                                                                                            {
                                                                                                                ((LiftSceneController)Game1.CurrentLevel.LevelObjects[i]).paraTimer = 1;
                                                                                                                return;
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                    else
                                                                                                        if (p == 23)
                                                                                                        {
                                                                                                            // Moves the objective on and gives controls back,
                                                                                                            // with no music, boss or object changes.
                                                                                                            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_enterMainBarracks;
                                                                                                            Game1.player.RemoveControls = false;
                                                                                                        }
                                                                                                        else
                                                                                                            if (p == 24)
                                                                                                            {
                                                                                                                // Assigns Game1.gui.boss first, so that the Health
                                                                                                                // read for bossMaxHealth comes from this enemy.
                                                                                                                Game1.gui.boss = Game1.CurrentLevel.Enemies[0];
                                                                                                                Game1.gui.showBossHealthBar = true; Game1.gui.bossName = "CrusherBot";
                                                                                                                Game1.gui.bossMaxHealth = Game1.gui.boss.Health;

                                                                                                                Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                                                                                                Game1.CurrentMusic.Dispose();
                                                                                                                Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_908");
                                                                                                                Game1.CurrentMusic.Play();

                                                                                                                ((Boss_Crusher)Game1.CurrentLevel.Enemies[0]).donePattern = true;
                                                                                                                ((Boss_Crusher)Game1.CurrentLevel.Enemies[0]).onPattern = 0;
                                                                                                                ((Boss_Crusher)Game1.CurrentLevel.Enemies[0]).Velocity.Y = 4;
                                                                                                                // Velocity.Y 4 is set alongside the pattern reset
                                                                                                                // here for Boss_Crusher, and again in trigger 25 for
                                                                                                                // Boss_Lauren.
                                                                                                                Game1.player.RemoveControls = false;



                                                                                                                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                                                                                                                {
                                                                                                                    // Only the first TramSceneController gets
                                                                                                                    // platformKiller 1000. The return then ends the
                                                                                                                    // method.
                                                                                                                    if (Game1.CurrentLevel.LevelObjects[i] is TramSceneController)
                                                                                                                    {
                                                                                                                        ((TramSceneController)Game1.CurrentLevel.LevelObjects[i]).platformKiller = 1000;
                                                                                                                        return;
                                                                                                                    }
                                                                                                                }

                                                                                                            }
                                                                                                            else
                                                                                                                if (p == 25)
                                                                                                                {
                                                                                                                    // Same boss-bar steps as trigger 24, with a
                                                                                                                    // Boss_Lauren expected at Enemies[0].
                                                                                                                    Game1.gui.boss = Game1.CurrentLevel.Enemies[0];
                                                                                                                    Game1.gui.showBossHealthBar = true; Game1.gui.bossName = "L.A.U.R.E.N.";
                                                                                                                    Game1.gui.bossMaxHealth = Game1.gui.boss.Health;

                                                                                                                    // Music is swapped only when the current cue's name
                                                                                                                    // does not already contain the target name, so a
                                                                                                                    // track already playing is not restarted.
                                                                                                                    if (!Game1.CurrentMusic.Name.Contains("bgMusic_910"))
                                                                                                                    {
                                                                                                                        Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                                                                                                        Game1.CurrentMusic.Dispose();
                                                                                                                        Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_910");
                                                                                                                        Game1.CurrentMusic.Play();
                                                                                                                    }

                                                                                                                    ((Boss_Lauren)Game1.CurrentLevel.Enemies[0]).donePattern = true;
                                                                                                                    ((Boss_Lauren)Game1.CurrentLevel.Enemies[0]).onPattern = 0;
                                                                                                                    ((Boss_Lauren)Game1.CurrentLevel.Enemies[0]).Velocity.Y = 4;
                                                                                                                    // Gives controls back after the boss's pattern and
                                                                                                                    // velocity are set.
                                                                                                                    Game1.player.RemoveControls = false;
                                                                                                                }
                                                                                                                else
                                                                                                                    if (p == 26)
                                                                                                                    {
                                                                                                                        // gui.boss is not assigned here either, so the bar
                                                                                                                        // uses the enemy gui.boss already holds.
                                                                                                                        Game1.gui.showBossHealthBar = true; Game1.gui.bossName = "WasteBot";
                                                                                                                        Game1.gui.bossMaxHealth = Game1.gui.boss.Health;

                                                                                                                        // Every Boss_Lifter in Enemies is changed. The boss
                                                                                                                        // is found by type here rather than assumed to be at
                                                                                                                        // index 0.
                                                                                                                        for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
                                                                                                                        {
                                                                                                                            if (Game1.CurrentLevel.Enemies[i] is Boss_Lifter)
                                                                                                                            {
                                                                                                                                ((Boss_Lifter)Game1.CurrentLevel.Enemies[i]).secondaryTimer = 101;
                                                                                                                                ((Boss_Lifter)Game1.CurrentLevel.Enemies[i]).onPattern = 0;
                                                                                                                            }
                                                                                                                        }
                                                                                                                        // Every Conveyor gets velocity (2, 0), set through
                                                                                                                        // the base object's Velocity without a cast.
                                                                                                                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                                                                                                                        {
                                                                                                                            if (Game1.CurrentLevel.LevelObjects[i] is Conveyor)
                                                                                                                            {
                                                                                                                                Game1.CurrentLevel.LevelObjects[i].Velocity.X = 2;
                                                                                                                                Game1.CurrentLevel.LevelObjects[i].Velocity.Y = 0;
                                                                                                                            }
                                                                                                                        }

                                                                                                                        // This music swap has no name check, so the cue is
                                                                                                                        // restarted even if the same one is already current.
                                                                                                                        Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                                                                                                        Game1.CurrentMusic.Dispose();
                                                                                                                        Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_906");
                                                                                                                        Game1.CurrentMusic.Play();
                                                                                                                    }
                                                                                                                    else
                                                                                                                        if (p == 27)
                                                                                                                        {
                                                                                                                            // Unpauses the player and sets up the boss bar,
                                                                                                                            // again reading from the gui.boss already held.
                                                                                                                            Game1.player.pauseplayer = false;
                                                                                                                            Game1.gui.showBossHealthBar = true; Game1.gui.bossName = "TeleportBot";
                                                                                                                            Game1.gui.bossMaxHealth = Game1.gui.boss.Health;

                                                                                                                            // Every Boss_Teleport in Enemies is given the
                                                                                                                            // pattern reset, found by type.
                                                                                                                            for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
                                                                                                                            {
                                                                                                                                if (Game1.CurrentLevel.Enemies[i] is Boss_Teleport)
                                                                                                                                {
                                                                                                                                    ((Boss_Teleport)Game1.CurrentLevel.Enemies[i]).donePattern = true;
                                                                                                                                    ((Boss_Teleport)Game1.CurrentLevel.Enemies[i]).onPattern = 0;
                                                                                                                                }
                                                                                                                            }
                                                                                                                            // Compares the exact cue name, where triggers 25, 34
                                                                                                                            // and 35 check with Contains.
                                                                                                                            if (Game1.CurrentMusic.Name != "bgMusic_907")
                                                                                                                            {
                                                                                                                                Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                                                                                                                Game1.CurrentMusic.Dispose();
                                                                                                                                Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_907");
                                                                                                                                Game1.CurrentMusic.Play();
                                                                                                                            }
                                                                                                                        }
                                                                                                                        else
                                                                                                                            if (p == 28)//talk in hologram room
                                                                                                                            {
                                                                                                                                // Objective-only triggers such as 13, 28, 29 and 32
                                                                                                                                // set CurrentObjective and then call
                                                                                                                                // Game1.MapUpdated.
                                                                                                                                Game1.Globals.CurrentObjective = Globaler.MainGameObjective.intro_TalkInHoloRoom;
                                                                                                                                Game1.MapUpdated();
                                                                                                                            }
                                                                                                                            else
                                                                                                                                if (p == 29)//talk to ada
                                                                                                                                {
                                                                                                                                    // Another objective change followed by a map
                                                                                                                                    // refresh.
                                                                                                                                    Game1.Globals.CurrentObjective = Globaler.MainGameObjective.intro_TalkToAdaInCryoRoom;
                                                                                                                                    Game1.MapUpdated();
                                                                                                                                }
                                                                                                                                else
                                                                                                                                    if (p == 30)
                                                                                                                                    {
                                                                                                                                        // This cue plays at the player's position rather
                                                                                                                                        // than at the camera centre.
                                                                                                                                        Game1.playSoundCue("blank016", Game1.player.position);
                                                                                                                                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.pre_HeadToLowerDeck;
                                                                                                                                        Game1.MapUpdated();
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                        if (p == 31)
                                                                                                                                        {
                                                                                                                                            // Plays a sound only.
                                                                                                                                            Game1.playSoundCue("blank017", Game1.Camera.Center);
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                            if (p == 32)//top engine objectives
                                                                                                                                            {
                                                                                                                                                // Sets the objective and refreshes the map, with
                                                                                                                                                // nothing else.
                                                                                                                                                Game1.Globals.CurrentObjective = Globaler.MainGameObjective.engine_start;//basic engine objectives
                                                                                                                                                Game1.MapUpdated();
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                                if (p == 33)//close engines.
                                                                                                                                                {
                                                                                                                                                    // Walks every animated tile. Tiles with any of four
                                                                                                                                                    // exact names are removed, and tiles named exactly
                                                                                                                                                    // "corepanel-violet-88x54-5" stay in the list with
                                                                                                                                                    // fps and frame set to 0.
                                                                                                                                                    for (int i = 0; i < Game1.CurrentLevel.AnimatedTiles.Count; i++)
                                                                                                                                                    {
                                                                                                                                                        if (Game1.CurrentLevel.AnimatedTiles[i].name == "engine/corepanel-red-88x54-5" ||
                                                                                                                                                            Game1.CurrentLevel.AnimatedTiles[i].name == "engine/corepanel-orange-88x54-5" ||
                                                                                                                                                            Game1.CurrentLevel.AnimatedTiles[i].name == "engine/electricity-88x54-9" ||
                                                                                                                                                            Game1.CurrentLevel.AnimatedTiles[i].name == "engine/corepanel-deepOrange-88x54-5")
                                                                                                                                                        {
                                                                                                                                                            Game1.CurrentLevel.AnimatedTiles.RemoveAt(i);
                                                                                                                                                            // After RemoveAt(i), the next tile has moved into
                                                                                                                                                            // index i, so i is stepped back to check that tile
                                                                                                                                                            // on the next pass. Example: in [red, orange,
                                                                                                                                                            // other], removing red at 0 and decrementing lets
                                                                                                                                                            // the loop look at orange at 0; without the step
                                                                                                                                                            // back, orange would be skipped.
                                                                                                                                                            i--;
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                            if (Game1.CurrentLevel.AnimatedTiles[i].name == "corepanel-violet-88x54-5")
                                                                                                                                                            {
                                                                                                                                                                // The matched tile keeps its place in the list, with
                                                                                                                                                                // only its fps and frame changed.
                                                                                                                                                                Game1.CurrentLevel.AnimatedTiles[i].fps = 0;
                                                                                                                                                                Game1.CurrentLevel.AnimatedTiles[i].frame = 0;
                                                                                                                                                            }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                    if (p == 34)
                                                                                                                                                    {
                                                                                                                                                        // Adds a FinalSceneController at the origin, then
                                                                                                                                                        // swaps the music only if a matching cue is not
                                                                                                                                                        // already current.
                                                                                                                                                        Game1.CurrentLevel.LevelObjects.Add(new FinalSceneController(Vector2.Zero));
                                                                                                                                                        if (!Game1.CurrentMusic.Name.Contains("bgMusic_402"))
                                                                                                                                                        {
                                                                                                                                                            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                                                                                                                                            Game1.CurrentMusic.Dispose();
                                                                                                                                                            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_402");
                                                                                                                                                            Game1.CurrentMusic.Play();
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                        if (p == 35)
                                                                                                                                                        {
                                                                                                                                                            // Shows the credits and swaps the music only if a
                                                                                                                                                            // matching cue is not already current.
                                                                                                                                                            Game1.Crediter.isShowing = true;
                                                                                                                                                            if (!Game1.CurrentMusic.Name.Contains("bgMusic_403"))
                                                                                                                                                            {
                                                                                                                                                                Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                                                                                                                                                Game1.CurrentMusic.Dispose();
                                                                                                                                                                Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_403");
                                                                                                                                                                Game1.CurrentMusic.Play();
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                            if (p == 36)//stars sound effect
                                                                                                                                                            {
                                                                                                                                                                // Plays a sound only.
                                                                                                                                                                Game1.playSoundCue("blank013", Game1.Camera.Center);
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                                if (p == 37)//laser
                                                                                                                                                                {
                                                                                                                                                                    // Same beam as trigger 6, but it starts at X 76 and
                                                                                                                                                                    // moves right with velocity (5, 0).
                                                                                                                                                                    Vector2 position = new Vector2(76, Game1.CurrentLevel.cameraBoundsHeightStart * 64);
                                                                                                                                                                    Vector2 size = new Vector2(32, Game1.CurrentLevel.cameraBoundsHeight * 64);
                                                                                                                                                                    DoomLaserBeam laserBeam = new DoomLaserBeam(position);
                                                                                                                                                                    laserBeam.Size = new Vector2(size.X, size.Y);
                                                                                                                                                                    laserBeam.Velocity = new Vector2(5, 0);
                                                                                                                                                                    laserBeam.running = true;
                                                                                                                                                                    Game1.CurrentLevel.LevelObjects.Add(laserBeam);
                                                                                                                                                                    Game1.playSoundCue("blank021", Game1.player.position);
                                                                                                                                                                    Game1.Globals.laserRunningSFX.Resume();
                                                                                                                                                                }
                                                                                                                                                                else
                                                                                                                                                                    if (p == 38)//lauren hologram morph into lauren
                                                                                                                                                                    {
                                                                                                                                                                        // Only the first hologram is switched off and
                                                                                                                                                                        // rewound before the return, whereas trigger 10
                                                                                                                                                                        // changes all of them.
                                                                                                                                                                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                                                                                                                                                                        {
                                                                                                                                                                            if (Game1.CurrentLevel.LevelObjects[i] is NPC_LaurenHologram)
                                                                                                                                                                            {
                                                                                                                                                                                ((NPC_LaurenHologram)Game1.CurrentLevel.LevelObjects[i]).ON = false;
                                                                                                                                                                                ((NPC_LaurenHologram)Game1.CurrentLevel.LevelObjects[i]).Frame = 6;
                                                                                                                                                                                ((NPC_LaurenHologram)Game1.CurrentLevel.LevelObjects[i]).Timer = 0;
                                                                                                                                                                                return;
                                                                                                                                                                            }
                                                                                                                                                                        }
                                                                                                                                                                    }
                                                                                                                                                                    else
                                                                                                                                                                        if (p == 39)//spinning thing spin backwards.
                                                                                                                                                                        {
                                                                                                                                                                            // Sets rotation to 180 on every RotatingThing, since
                                                                                                                                                                            // the loop never returns early.
                                                                                                                                                                            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                                                                                                                                                                            {
                                                                                                                                                                                if (Game1.CurrentLevel.LevelObjects[i] is RotatingThing)
                                                                                                                                                                                {
                                                                                                                                                                                    ((RotatingThing)Game1.CurrentLevel.LevelObjects[i]).rotation = 180;
                                                                                                                                                                                }
                                                                                                                                                                            }
                                                                                                                                                                        }
                                                                                                                                                                        else
                                                                                                                                                                            if (p == 40)//engine complete! activate
                                                                                                                                                                            {
                                                                                                                                                                                // Triggers 40 and 41 only call Game1.MapUpdated.
                                                                                                                                                                                Game1.MapUpdated();
                                                                                                                                                                            }
                                                                                                                                                                            else
                                                                                                                                                                                if (p == 41)//engine fuel
                                                                                                                                                                                {
                                                                                                                                                                                    Game1.MapUpdated();
                                                                                                                                                                                }
            }
        }
    }
}
