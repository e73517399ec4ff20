/*
 * Implements an in-level record player for choosing and playing music tracks the player owns.
 * onCollision offers an interact prompt when the player's x+32 point lies over the 64-pixel-wide
 * object. On interact it opens a panel, locks the player's controls and rebuilds the owned-record
 * list from inventory ids 40–57. Update zooms the panel in or out and, while it is open, handles
 * close, pause, play and left/right selection; after closing, it releases the player once the
 * panel has shrunk away. DrawOnGUI draws the panel, record icons, the selected title and button
 * prompts, while the world Draw stays empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class RecordPlayer : LevelObject
    {
        private int holdDownTimer;
        /// <summary>
        /// Only onCollision sets this; only the menu-back check in Update clears it.
        /// </summary>
        private bool showGUI;
        /// <summary>
        /// An index into records, not a record id. It is kept between openings and reset to 0 only
        /// when it no longer fits the rebuilt list.
        /// </summary>
        private int recordNumber;
        /// <summary>
        /// Panel zoom, stepped by 0.1 per update toward 1 when open and toward 0 when closed.
        /// Content is drawn only above 0.8.
        /// </summary>
        private float scale;

        /// <summary>
        /// Counts down by one per update. While it is above 0, Update ignores panel input and
        /// DrawOnGUI draws the records at ibright and ibleft instead of the normal strip.
        /// </summary>
        private int ibtimer;
        /// <summary>
        /// Positions in records captured on each left or right step: the previous and new
        /// selection, placed according to direction, or both 0 when only one record exists.
        /// </summary>
        private int ibleft,ibright;

        /// <summary>
        /// The record indices 0–17 the player owns, in ascending order. Each index picks a title in
        /// recordNames, a cue name in recordNames000 and an icon column in the inventory sheet.
        /// </summary>
        private List<int> records = new List<int>();
        /// <summary>
        /// This array, recordNames000 and inventory ids 40–57 must stay parallel, 18 entries in the
        /// same order. Otherwise a record would show one title and play another, or index past the
        /// end.
        /// </summary>
        private string[] recordNames = { "Or Was It", "No Problem Here", "Commander's Theme", "Don't Go in There", "Got A Plan", "No Stopping Me", "Where And When", "Still Going Strong", "It's Getting Warm", "Catch Your Breath", "Appetite Suppressant", "Enforce This", "Gigawhaaaat", "A Tad Overkill", "Smash Irregular", "Tension Headaches", "STAND STILL", "Opposing Platforms"};
        private string[] recordNames000 = { "bgMusic_000", "bgMusic_001", "bgMusic_101", "bgMusic_102", "bgMusic_201", "bgMusic_202", "bgMusic_203", "bgMusic_301", "bgMusic_302", "bgMusic_303", "bgMusic_901", "bgMusic_902", "bgMusic_903", "bgMusic_904", "bgMusic_905", "bgMusic_906", "bgMusic_907", "bgMusic_908" };

        public RecordPlayer(Vector2 position)
        {
            Name = "RecordPlayer";
            Position = position;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(64, 64);
            Zdepth = 60.8f;
            // Inventory sheet of 22x22 cells; record icons come from the row at y 88, one column
            // per record index.
            Sprite = Game1.content.Load<Texture2D>("Sprites/Paused/inventory_22x22");
        }

        public override void onCollision(string xy)
        {
            // The point 32 px right of the player's position must lie strictly inside the object's
            // 64 px width; both bounds are exclusive.
            if (Game1.player.position.X + 32 > Position.X && Game1.player.position.X + 32 < Position.X + 64)
            {
                Game1.player.canInteract = Player.InteractOptions.general;

                // When the panel is already open, interact only plays the confirm sound.
                if (Input.PressedInteract())
                {
                    Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);

                    if (!showGUI)
                    {
                        showGUI = true;
                        // These three player flags stay set until Update finishes shrinking the
                        // panel after it closes.
                        Game1.player.facingBack = true;
                        Game1.player.RemoveControls = true;
                        Game1.player.UsingRecordPlayer = true;

                        //Make list of available records
                        records.Clear();

                        // Inventory id 40+n unlocks record n. The checks run in order, so records
                        // stays sorted; for example, owning ids 41 and 45 gives records [1, 5].
                        if (Game1.Globals.inventory.Contains(40)) { records.Add(0); }
                        if (Game1.Globals.inventory.Contains(41)) { records.Add(1); }
                        if (Game1.Globals.inventory.Contains(42)) { records.Add(2); }
                        if (Game1.Globals.inventory.Contains(43)) { records.Add(3); }
                        if (Game1.Globals.inventory.Contains(44)) { records.Add(4); }
                        if (Game1.Globals.inventory.Contains(45)) { records.Add(5); }
                        if (Game1.Globals.inventory.Contains(46)) { records.Add(6); }
                        if (Game1.Globals.inventory.Contains(47)) { records.Add(7); }
                        if (Game1.Globals.inventory.Contains(48)) { records.Add(8); }
                        if (Game1.Globals.inventory.Contains(49)) { records.Add(9); }

                        if (Game1.Globals.inventory.Contains(50)) { records.Add(10); }
                        if (Game1.Globals.inventory.Contains(51)) { records.Add(11); }
                        if (Game1.Globals.inventory.Contains(52)) { records.Add(12); }
                        if (Game1.Globals.inventory.Contains(53)) { records.Add(13); }
                        if (Game1.Globals.inventory.Contains(54)) { records.Add(14); }
                        if (Game1.Globals.inventory.Contains(55)) { records.Add(15); }
                        if (Game1.Globals.inventory.Contains(56)) { records.Add(16); }
                        if (Game1.Globals.inventory.Contains(57)) { records.Add(17); }

                        // A saved index of 5 with 2 records becomes 0. With no records, Count-1 is
                        // -1, so the index also becomes 0; every records lookup is guarded by
                        // Count > 0.
                        if (recordNumber > records.Count - 1) recordNumber = 0;
                    }
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (showGUI)
            {
                // While ibtimer runs down, scale growth and all input below are skipped for that
                // update.
                if (ibtimer > 0) ibtimer--;
                else
                {
                    // Reaches full size in about ten updates.
                    if (scale < 1) scale += 0.1f;

                    // Closing only clears showGUI. The rest of this update still handles the other
                    // buttons, and the shrink and player release happen in the else branch on
                    // later updates.
                    if (Input.MenuBack()) { Game1.playSoundCue("blank001", Game1.Camera.Center); showGUI = false; }

                    if (records.Count > 0)
                    {
                        // Pauses the cue rather than stopping it, and only when it is playing.
                        if (Input.PressedRecordStop() && Game1.CurrentMusic.IsPlaying)
                        {
                            Game1.CurrentMusic.Pause();
                        }

                        if (Input.MenuSelect())
                        {
                            // The current cue is stopped and disposed before the reference is
                            // replaced. The new cue is looked up by name through the selected
                            // record: recordNumber 1 in records [1, 5] plays bgMusic_202, titled
                            // No Stopping Me.
                            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                            Game1.CurrentMusic.Dispose();
                            Game1.CurrentMusic = Game1.soundBank.GetCue(recordNames000[records[recordNumber]]);
                            Game1.CurrentMusic.Play();
                        }

                        if (Input.PressedKSRight())
                        {
                            // A right step wraps past the end: with 3 records, index 2 goes to 0.
                            // ibright keeps the old index and ibleft the new one.
                            ibright = recordNumber;
                            recordNumber++;
                            ibtimer = 0;
                            if (recordNumber < 0) recordNumber = records.Count - 1;
                            if (recordNumber > records.Count - 1) recordNumber = 0;
                            if (records.Count == 1)
                            {
                                ibleft = 0;
                                ibright = 0;
                            }
                            else
                            {
                                ibleft = recordNumber;
                            }
                        }
                        else if (Input.PressedKSLeft())
                        {
                            // Mirrors the right step: index 0 wraps to Count-1, ibleft keeps the
                            // old index and ibright the new one.
                            ibleft = recordNumber;
                            recordNumber--;
                            ibtimer = 0;
                            if (recordNumber < 0) recordNumber = records.Count - 1;
                            if (recordNumber > records.Count - 1) recordNumber = 0;
                            if (records.Count == 1)
                            {
                                ibleft = 0;
                                ibright = 0;
                            }
                            else
                            {
                                ibright = recordNumber;
                            }
                        }
                        // The final clamp keeps recordNumber a valid index on every update,
                        // whichever branch ran above.
                        if (recordNumber < 0) recordNumber = records.Count - 1;
                        if (recordNumber > records.Count - 1) recordNumber = 0;
                    }
                }
            }
            else
            {
                // Shrinks by 0.1 per update. Once scale is 0 or below, the player flags are
                // cleared, and these writes repeat on every update while the panel stays closed.
                if (scale > 0) scale -= 0.1f;
                else
                {
                    Game1.player.facingBack = false;
                    Game1.player.RemoveControls = false;
                    Game1.player.UsingRecordPlayer = false;
                }
            }
        }

        public void DrawOnGUI(SpriteBatch spriteBatch)
        {
            if (scale > 0)
            {
                // Screen-space panel centre. Both rectangles use origins at half their size, so
                // scale zooms them about this point.
                Vector2 panelCenter = new Vector2(640, 268);

                spriteBatch.Draw(Game1.whiteSquare, panelCenter, new Rectangle(0, 0, 628, 308), Color.White, 0, new Vector2(314, 154), scale, SpriteEffects.None, 0);
                // The 620x300 black fill inside the 628x308 white one leaves a 4 px white border
                // on each side.
                spriteBatch.Draw(Game1.square, panelCenter, new Rectangle(0, 0, 620, 300), Color.Black, 0, new Vector2(310, 150), scale, SpriteEffects.None, 0);

                if (scale > 0.8f)
                {
                    // Centred by subtracting half the measured text width.
                    spriteBatch.DrawString(Game1.hudFont, "RECORD PLAYER", new Vector2(panelCenter.X - Game1.hudFont.MeasureString("RECORD PLAYER").X / 2, panelCenter.Y - 116), Color.Yellow);

                    if (records.Count > 0)
                    {
                        if (ibtimer > 0)
                        {
                            spriteBatch.Draw(Sprite, panelCenter - new Vector2(152, 0), new Rectangle(records[ibright] * 22, 88, 22, 22), Color.White, 0f, new Vector2(11), 4f, SpriteEffects.None, 0);
                            spriteBatch.Draw(Sprite, panelCenter - new Vector2(56, 0), new Rectangle(records[ibleft] * 22, 88, 22, 22), Color.White, 0f, new Vector2(11), 4f, SpriteEffects.None, 0);
                        }
                        else
                        {
                            #region current records -2+3
                            // With a single record, only the current icon is drawn, 104 px left of
                            // centre. Otherwise the strip adds the right 10 px of the previous
                            // record and the left 11 px of the next, wrapping at both ends: with 3
                            // records and index 0, the left slice comes from records[2] and the
                            // right from records[1].
                            if (records.Count == 1)
                            {
                                spriteBatch.Draw(Sprite, panelCenter - new Vector2(104, 0), new Rectangle(records[recordNumber] * 22, 88, 22, 22), Color.White, 0f, new Vector2(11), 4f, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.Draw(Sprite, panelCenter - new Vector2(104, 0), new Rectangle(records[recordNumber] * 22, 88, 22, 22), Color.White, 0f, new Vector2(11), 4f, SpriteEffects.None, 0);
                                if (recordNumber != 0) spriteBatch.Draw(Sprite, panelCenter - new Vector2(164, 0), new Rectangle(records[recordNumber - 1] * 22 + 12, 88, 10, 22), Color.White, 0f, new Vector2(11), 4f, SpriteEffects.None, 0);
                                else spriteBatch.Draw(Sprite, panelCenter - new Vector2(164, 0), new Rectangle(records[records.Count - 1] * 22 + 12, 88, 10, 22), Color.White, 0f, new Vector2(11), 4f, SpriteEffects.None, 0);

                                if (recordNumber != records.Count - 1) spriteBatch.Draw(Sprite, panelCenter + new Vector2(8, 0), new Rectangle(records[recordNumber + 1] * 22, 88, 11, 22), Color.White, 0f, new Vector2(11), 4f, SpriteEffects.None, 0);
                                else spriteBatch.Draw(Sprite, panelCenter + new Vector2(8, 0), new Rectangle(records[0] * 22, 88, 11, 22), Color.White, 0f, new Vector2(11), 4f, SpriteEffects.None, 0);
                            }
                            #endregion
                        }

                        // The title is centred 100 px left of the panel centre, under the current
                        // icon drawn 104 px left.
                        spriteBatch.DrawString(Game1.hudFont, recordNames[records[recordNumber]], new Vector2(panelCenter.X - 100 - Game1.hudFont.MeasureString(recordNames[records[recordNumber]]).X / 2, panelCenter.Y + 80), Color.Yellow);
                    }
                    else
                    {
                        spriteBatch.DrawString(Game1.hudFont, "NO RECORDS", new Vector2(panelCenter.X - 100 - Game1.hudFont.MeasureString("NO RECORDS").X / 2, panelCenter.Y - 12), Color.Yellow);
                    }

                    #region Buttons
                    // Controller and keyboard use different glyphs from the button sheet. Play and
                    // Stop prompts appear only when records exist; Exit always appears.
                    if (Input.UsingController)
                    {
                        if (records.Count > 0)
                        {
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(panelCenter.X + 110, panelCenter.Y - 76 + 16), new Rectangle(16, 32, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(panelCenter.X + 110, panelCenter.Y - 76 + 70 + 8), new Rectangle(16, 64, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                        }
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(panelCenter.X + 110, panelCenter.Y - 76 + 140 - 0), new Rectangle(16, 48, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                    }
                    else
                    {
                        if (records.Count > 0)
                        {
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(panelCenter.X + 110 - 8, panelCenter.Y - 80 + 16), new Rectangle(128, 0, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(panelCenter.X + 110, panelCenter.Y - 80 + 70 + 8), new Rectangle(64, 0, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                        }
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(panelCenter.X + 110 - 4, panelCenter.Y - 80 + 140 - 0), new Rectangle(144, 0, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                    }

                    if (records.Count > 0)
                    {
                        // Label rows use the same 16, 78 and 140 px additions as the prompt icons,
                        // so each label lines up with its glyph.
                        spriteBatch.DrawString(Game1.dialogueFont, "Play", new Vector2(panelCenter.X + 180, panelCenter.Y - 55 + 16), Color.White);
                        spriteBatch.DrawString(Game1.dialogueFont, "Stop", new Vector2(panelCenter.X + 180, panelCenter.Y - 55 + 70 + 8), Color.White);
                    }
                    spriteBatch.DrawString(Game1.dialogueFont, "Exit", new Vector2(panelCenter.X + 180, panelCenter.Y - 55 + 140 - 0), Color.White);
                    #endregion
                }
            }
        }

        /// <summary>
        /// Empty, so the record player draws nothing in this pass; its visuals come only from
        /// DrawOnGUI.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {

        }
    }
}
