/*
 * Runs the in-game pause menu. Its top list has six sections. One level down, each section has its
 * own screen: view controls and rebind keyboard keys, browse collected info nodes and inventory
 * items, change fullscreen and volume, or leave the game. PressedPause resets the state, update
 * reads Input each frame to move between levels and change settings, and draw renders the same
 * state over the world around the camera centre. The two methods share sublevel, the selection and
 * scroll indices, and several timers that drive blinking highlights and the rejected-key message.
 * Rebinding writes straight into Input's static key fields, and other choices set flags on Game1
 * and its Mapper and Extraser objects.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    /// <summary>
    /// All menu state lives in instance fields. PressedPause is the one place that clears it, so
    /// anything not reset there carries over from one opening of the menu to the next.
    /// </summary>
    public class Pauser
    {
       /// <summary>
       /// Item sprite sheet. draw cuts 22×22 cells from it, ten per row, picked by item id. For
       /// example, id 31 reads the cell at (22, 66).
       /// </summary>
       private Texture2D inventory;

        /// <summary>
        /// Set by PressedPause. In this class it is cleared only by the back action at the top
        /// level in update.
        /// </summary>
        public bool isPaused;
        /// <summary>
        /// Index into topMenuChoices of the section open at sublevel 1. Both update and draw branch
        /// by comparing the string at this index, so renaming an entry in the array changes which
        /// branch runs.
        /// </summary>
        public int topMenuChoice;
        /// <summary>
        /// Six entries. This matches the 0–5 wraparound of level0choice in update and the six fixed
        /// rows in draw, so a change in count needs those limits and rows changed with it.
        /// </summary>
        public string[] topMenuChoices = new string[]{"Controls", "Info Nodes", "Map", "Inventory", "Options", "Exit"};

        /// <summary>
        /// infoNodeSelected indexes Game1.Globals.infoNodes and can be -1 when that list is empty.
        /// infoNodeStart is the first of the 11 lines shown, and draw moves it to keep the
        /// selection visible.
        /// </summary>
        private int infoNodeSelected;
        private int infoNodeStart;
        /// <summary>
        /// inventorySelected indexes Game1.Globals.inventory. inventoryStart is the first cell of
        /// the visible 6×4 grid; it starts at 0 and draw only ever sets it to multiples of 6.
        /// </summary>
        public int inventorySelected;
        private int inventoryStart;
        /// <summary>
        /// Binding being captured in a rebinding pass: 1 is up, then left, down, right, jump,
        /// shoot, secondary shoot, grenade, gun switcher, dash, beacon, and 12 is teleport.
        /// Reaching 13 ends the pass.
        /// </summary>
        public int keyChoice;

        public bool THEFUN = true;
        /// <summary>
        /// 0 shows the top list and 1 shows the chosen section. The back action steps it down by
        /// one.
        /// </summary>
        private int sublevel;
        /// <summary>
        /// Highlighted top-list entry, 0 to 5. It is copied into topMenuChoice only when a section
        /// is opened.
        /// </summary>
        private int level0choice;
        /// <summary>
        /// Row index shared by two screens: 0–2 in Options (fullscreen, music, SFX) and 0–1 on the
        /// Exit screen. Opening any section sets it back to 0.
        /// </summary>
        private int exitGameChoice;
        /// <summary>
        /// Milliseconds left to show the "Can't use that key!" message. It is set to 1000 when a
        /// key is refused and counted down in update.
        /// </summary>
        private int cantdoittimer;
        /// <summary>
        /// True during a rebinding pass. While set, update skips its general back handling, so back
        /// and the pause key go to the pass instead of closing a screen.
        /// </summary>
        private bool waitingForKeyInput;
        /// <summary>
        /// Millisecond blink clock used only during a rebinding pass. draw shows the prompt and the
        /// "[ ]" marker while it is below 700.
        /// </summary>
        private float waitingForInputTimer;
        /// <summary>
        /// Counts frames, not milliseconds, while up or down is held on the Info Nodes screen. It
        /// drives the auto-repeat there.
        /// </summary>
        private int heldDownTimer;
        /// <summary>
        /// Millisecond clock kept in 0–999 for the blinking highlights on the top list, Options and
        /// Exit screens. Navigation zeroes it so a new highlight shows at once.
        /// </summary>
        public int oneSecondPauseTimer;

        /// <summary>
        /// Loads the item sheet through Game1.content, so the instance can only be built once that
        /// content manager exists.
        /// </summary>
        public Pauser()
        {
            // Path is relative to the content root of Game1.content.
            inventory = Game1.content.Load<Texture2D>("Sprites/Paused/inventory_22x22");
        }

        /// <summary>
        /// Opens the menu at the top list with the first entry highlighted. Every selection, scroll
        /// position, rebinding step and timer is zeroed, so the menu never reopens inside a section
        /// or halfway through a rebinding pass.
        /// </summary>
        public void PressedPause()
        {
            isPaused = true;
            topMenuChoice = 0;

            infoNodeSelected = 0;
            infoNodeStart = 0;
            inventorySelected = 0;
            inventoryStart = 0;
            keyChoice = 0;
            sublevel = 0;
            level0choice = 0;
            exitGameChoice = 0;
            cantdoittimer = 0;
            waitingForKeyInput = false;
            waitingForInputTimer = 0;
            heldDownTimer = 0;
            oneSecondPauseTimer = 0;
        }

        #region states
        /// <summary>
        /// Advances the timers, handles the back action, then runs the input logic for the current
        /// level. The edge tests compare Input's current states (gps, kbs) with its previous ones
        /// (pgps, pkbs), so Input must already hold this frame's state when this runs.
        /// </summary>
        public void update(GameTime gameTime)
        {
            // Wraps the blink clock once per second. With 16 ms frames, 990 becomes 1006 and then
            // 6, so draw's "below 700" tests show highlights for about 700 ms of each second and
            // hide them for the rest.
            oneSecondPauseTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (oneSecondPauseTimer > 999)
            {
                oneSecondPauseTimer -= 1000;
            }

            // Counts the rejected-key message down. The value can drop below zero, which draw
            // treats the same as zero.
            if (cantdoittimer > 0)
            {
                cantdoittimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            #region Return
            // Outside a rebinding pass, back, the pause key or a Start press (on its rising edge)
            // closes one level. At the top level it unpauses. This runs before the level logic, so
            // a back press is handled before any sub-screen reads input in the same frame.
            if (!waitingForKeyInput && (Input.MenuBack() || Input.KeyPressed(Input.pauseKey) || (Input.gps.Buttons.Start == ButtonState.Pressed && Input.pgps.Buttons.Start == ButtonState.Released)))
            {
                // Every back action plays this cue, whether it unpauses or only leaves a section.
                Game1.playSoundCue("blank001", Game1.player.position);

                // At the top level, back closes the whole menu rather than stepping down a level.
                if (sublevel == 0)
                {
                    isPaused = false;

                    // MASTER_SFXVolume is kept in 0–100, so dividing by 100 gives the category's
                    // 0–1 level; 70 becomes 0.7.
                    Game1.SfxCategory.SetVolume( Game1.MASTER_SFXVolume / 100f);
                    // The star sound is resumed only if it is currently paused, so an already
                    // playing or stopped cue is left alone.
                    if (Game1.sfx_MarioStar.IsPaused)
                    {
                        Game1.sfx_MarioStar.Resume();
                    }
                }
                else
                {
                    // Inside a section, back returns to the top list. The sublevel 0 block below
                    // then runs in this same frame, so the top list also sees this frame's input.
                    sublevel--;
                }
            }
            #endregion
            // Exactly one of the two level blocks runs per frame, chosen by sublevel after the
            // back action has adjusted it.
            if (sublevel == 0)
            {
                #region Pick Top State
                // Down and up move the highlight with wraparound: down from 5 goes to 0, and up
                // from 0 goes to 5. Zeroing oneSecondPauseTimer restarts the blink so the new
                // entry lights up immediately.
                if (Input.PressedAnyDownKey())
                {
                    oneSecondPauseTimer = 0;
                    level0choice++;
                    Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                    if (level0choice > 5)
                    {
                        level0choice = 0;
                    }
                }
                if (Input.PressedAnyUpKey())
                {
                    oneSecondPauseTimer = 0;
                    level0choice--;
                    Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                    if (level0choice < 0)
                    {
                        level0choice = 5;
                    }
                }

                // Select opens the highlighted section. It also zeroes exitGameChoice so Options
                // and Exit always start on their first row.
                if (Input.MenuSelect())
                {
                    topMenuChoice = level0choice;
                    sublevel = 1;
                    Game1.playSoundCue("dialogConfirm", Game1.player.position);

                    exitGameChoice = 0;
                    // Map is the one entry that does not stay at level 1. The menu stays on the
                    // top list and Game1.Mapper is told to show itself.
                    if (topMenuChoices[topMenuChoice] == "Map")
                    {
                        sublevel = 0;
                        Game1.Mapper.isShowing = true;
                    }
                }
                #endregion
            }
            else if (sublevel == 1)
            {
                #region Controls
                // With a controller, Y switches Input.UsingThumbstick between the left stick and
                // the D-pad for movement. The rebinding pass below runs whether or not a
                // controller is in use.
                if (topMenuChoices[topMenuChoice] == "Controls")
                {
                    if (Input.UsingController)
                    {
                        if (Input.PressedY())
                        {
                            Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                            if (Input.UsingThumbstick)
                            {
                                Input.UsingThumbstick = false;
                            }
                            else
                            {
                                Input.UsingThumbstick = true;
                            }
                        }
                    }
                    #region Keyboard Input is Register Button
                    // A rebinding pass captures one new key per binding, in keyChoice order, until
                    // all twelve are set or the pass is cancelled.
                    if (waitingForKeyInput)
                    {
                        // The pass's blink clock restarts at 0 once it passes 1000 ms, giving the
                        // prompt about 700 ms on and 300 ms off.
                        waitingForInputTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (waitingForInputTimer > 1000)
                        {
                            waitingForInputTimer = 0;
                        }
                        // A key counts only if it is down now and was not down last frame. Only
                        // the first key in the pressed list is used, so holding a key or pressing
                        // several at once gives one binding per new press.
                        if (Input.kbs.GetPressedKeys().Length > 0)
                        {
                            // The later reads of GetKeyboardState() take this same first key for
                            // the checks and the assignment.
                            if (!Input.pkbs.GetPressedKeys().Contains(Input.GetKeyboardState().GetPressedKeys().ElementAt(0)))
                            {
                                // Keys the menu itself reacts to (Escape, Backspace, Space, Enter,
                                // B, P and F4) are refused for every binding.
                                bool cantregisterkey = false;
                                Keys currentKeyPressed = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                if (currentKeyPressed == Keys.Escape)
                                {
                                    cantregisterkey = true;
                                }
                                else if (currentKeyPressed == Keys.Back)
                                {
                                    cantregisterkey = true;
                                }
                                else if (currentKeyPressed == Keys.Space)
                                {
                                    cantregisterkey = true;
                                }
                                else if (currentKeyPressed == Keys.Enter)
                                {
                                    cantregisterkey = true;
                                }
                                else if (currentKeyPressed == Keys.B)
                                {
                                    cantregisterkey = true;
                                }
                                else if (currentKeyPressed == Keys.P)
                                {
                                    cantregisterkey = true;
                                }
                                else if (currentKeyPressed == Keys.F4)
                                {
                                    cantregisterkey = true;
                                }
                                else
                                {
                                    // Compares the new key with the bindings already set earlier
                                    // in this pass, walking from keyChoice - 1 down to 1 in the
                                    // assignment order. For example, keyChoice 4 (right) is
                                    // checked against down, left and up. Bindings later in the
                                    // order are not compared here.
                                    for (int i = keyChoice - 1; i > 0; i--)
                                    {
                                        if (i == 1)
                                        {
                                            if (currentKeyPressed == Input.upKey)
                                            {
                                                cantregisterkey = true;
                                                break;
                                            }
                                        }
                                        else if (i == 2)
                                        {
                                            if (currentKeyPressed == Input.leftKey)
                                            {
                                                cantregisterkey = true;
                                                break;
                                            }
                                        }
                                        else if (i == 3)
                                        {
                                            if (currentKeyPressed == Input.downKey)
                                            {
                                                cantregisterkey = true;
                                                break;
                                            }
                                        }
                                        else if (i == 4)
                                        {
                                            if (currentKeyPressed == Input.rightKey)
                                            {
                                                cantregisterkey = true;
                                                break;
                                            }
                                        }
                                        else if (i == 5)
                                        {
                                            if (currentKeyPressed == Input.jumpKey)
                                            {
                                                cantregisterkey = true;
                                                break;
                                            }
                                        }
                                        else if (i == 6)
                                        {
                                            if (currentKeyPressed == Input.shootKey)
                                            {
                                                cantregisterkey = true;
                                                break;
                                            }
                                        }
                                        else if (i == 7)
                                        {
                                            if (currentKeyPressed == Input.secondaryShootKey)
                                            {
                                                cantregisterkey = true;
                                                break;
                                            }
                                        }
                                        else if (i == 8)
                                        {
                                            if (currentKeyPressed == Input.grenadeKey)
                                            {
                                                cantregisterkey = true;
                                                break;
                                            }
                                        }
                                        else if (i == 9)
                                        {
                                            if (currentKeyPressed == Input.showGunSwitcherKey)
                                            {
                                                cantregisterkey = true;
                                                break;
                                            }
                                        }
                                        else if (i == 10)
                                        {
                                            if (currentKeyPressed == Input.dashKey)
                                            {
                                                cantregisterkey = true;
                                                break;
                                            }
                                        }
                                        else if (i == 11)
                                        {
                                            if (currentKeyPressed == Input.placeTeleportBeaconKey)
                                            {
                                                cantregisterkey = true;
                                                break;
                                            }
                                        }
                                        else if (i == 12)
                                        {
                                            if (currentKeyPressed == Input.teleportKey)
                                            {
                                                cantregisterkey = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                // Stores the key in the Input field that matches keyChoice. This
                                // numbering must stay in step with the duplicate check above and
                                // with the labels and prompts in draw.
                                if (cantregisterkey == false)
                                {
                                    if (keyChoice == 1)
                                    {
                                        Input.upKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                    }
                                    else if (keyChoice == 2)
                                    {
                                        Input.leftKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                    }
                                    else if (keyChoice == 3)
                                    {
                                        Input.downKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                    }
                                    else if (keyChoice == 4)
                                    {
                                        Input.rightKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                    }
                                    else if (keyChoice == 5)
                                    {
                                        Input.jumpKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                    }
                                    else if (keyChoice == 6)
                                    {
                                        Input.shootKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                    }
                                    else if (keyChoice == 7)
                                    {
                                        Input.secondaryShootKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                    }
                                    else if (keyChoice == 8)
                                    {
                                        Input.grenadeKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                    }
                                    else if (keyChoice == 9)
                                    {
                                        Input.showGunSwitcherKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                    }
                                    else if (keyChoice == 10)
                                    {
                                        Input.dashKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                    }
                                    else if (keyChoice == 11)
                                    {
                                        Input.placeTeleportBeaconKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                    }
                                    else if (keyChoice == 12)
                                    {
                                        Input.teleportKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                    }
                                }
                                // A refused key keeps keyChoice where it is and starts the
                                // one-second error message. An accepted key moves on to the next
                                // binding, and after the twelfth (keyChoice 13) the pass ends.
                                if (cantregisterkey == true)
                                {
                                    Game1.playSoundCue("blank001", Game1.Camera.Center);
                                    cantdoittimer = 1000;
                                }
                                else
                                {
                                    keyChoice++;
                                    Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                                    if (keyChoice == 13)
                                    {
                                        waitingForKeyInput = false;
                                    }
                                }
                            }
                        }
                        // F4 during a pass is also refused by the check above, and then ends the
                        // pass and restores every binding, including interact, to Input's DEFAULT
                        // values.
                        if (Input.KeyPressed(Keys.F4))
                        {
                            waitingForKeyInput = false;
                            Game1.playSoundCue("blank001", Game1.Camera.Center);
                            Input.jumpKey = Input.DEFAULTjumpKey;
                            Input.shootKey = Input.DEFAULTshootKey;
                            Input.secondaryShootKey = Input.DEFAULTsecondaryShootKey;
                            Input.grenadeKey = Input.DEFAULTgrenadeKey;
                            Input.showGunSwitcherKey = Input.DEFAULTshowGunSwitcherKey;
                            Input.interactKey = Input.DEFAULTinteractKey;
                            Input.placeTeleportBeaconKey = Input.DEFAULTplaceTeleportBeaconKey;
                            Input.teleportKey = Input.DEFAULTteleportKey;

                            Input.dashKey = Input.DEFAULTdashKey;

                            Input.upKey = Input.DEFAULTupKey;
                            Input.leftKey = Input.DEFAULTleftKey;
                            Input.downKey = Input.DEFAULTdownKey;
                            Input.rightKey = Input.DEFAULTrightKey;
                        }
                        // The back action during a pass also ends it and restores all defaults.
                        // The earlier Return block ignored this frame's back because the pass was
                        // still active when it ran.
                        if (Input.MenuBack())
                        {
                            waitingForKeyInput = false;
                            Game1.playSoundCue("blank001", Game1.Camera.Center);
                            Input.jumpKey = Input.DEFAULTjumpKey;
                            Input.shootKey = Input.DEFAULTshootKey;
                            Input.secondaryShootKey = Input.DEFAULTsecondaryShootKey;
                            Input.grenadeKey = Input.DEFAULTgrenadeKey;
                            Input.showGunSwitcherKey = Input.DEFAULTshowGunSwitcherKey;
                            Input.interactKey = Input.DEFAULTinteractKey;
                            Input.placeTeleportBeaconKey = Input.DEFAULTplaceTeleportBeaconKey;
                            Input.teleportKey = Input.DEFAULTteleportKey;
                            Input.dashKey = Input.DEFAULTdashKey;
                            Input.upKey = Input.DEFAULTupKey;
                            Input.leftKey = Input.DEFAULTleftKey;
                            Input.downKey = Input.DEFAULTdownKey;
                            Input.rightKey = Input.DEFAULTrightKey;

                        }
                    }
                    else
                    {
                        // Space starts a pass at the up binding. The pass first reads keys on the
                        // next frame, when Space is already in the previous state, so Space itself
                        // is not captured.
                        if (Input.KeyPressed(Keys.Space))
                        {
                            Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                            waitingForKeyInput = true;
                            keyChoice = 1;
                        }
                        // F4 outside a pass restores all defaults without starting one.
                        if (Input.KeyPressed(Keys.F4))
                        {
                            Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                            Input.jumpKey = Input.DEFAULTjumpKey;
                            Input.shootKey = Input.DEFAULTshootKey;
                            Input.secondaryShootKey = Input.DEFAULTsecondaryShootKey;
                            Input.grenadeKey = Input.DEFAULTgrenadeKey;
                            Input.showGunSwitcherKey = Input.DEFAULTshowGunSwitcherKey;
                            Input.interactKey = Input.DEFAULTinteractKey;
                            Input.placeTeleportBeaconKey = Input.DEFAULTplaceTeleportBeaconKey;
                            Input.teleportKey = Input.DEFAULTteleportKey;
                            Input.dashKey = Input.DEFAULTdashKey;
                            Input.upKey = Input.DEFAULTupKey;
                            Input.leftKey = Input.DEFAULTleftKey;
                            Input.downKey = Input.DEFAULTdownKey;
                            Input.rightKey = Input.DEFAULTrightKey;
                        }
                    }
                    #endregion
                }
                #endregion
                #region Info Nodes
                else if (topMenuChoices[topMenuChoice] == "Info Nodes")
                {
                    #region Toggle Node Selected
                    // Up and down wrap through the collected nodes. With an empty list Count - 1
                    // is -1, so down lands on 0 and up lands on -1; draw only shows node text for
                    // an index inside the list.
                    if (Input.PressedAnyDownKey())
                    {
                        heldDownTimer = 0;
                        infoNodeSelected++;
                        if (infoNodeSelected > Game1.Globals.infoNodes.Count - 1)
                        {
                            infoNodeSelected = 0;
                        }
                    }
                    // Holding down repeats the step. heldDownTimer counts frames while held and
                    // steps at frame 20, then on every multiple of 5 after 25 (30, 35, ...). A
                    // fresh press zeroes it, and that same frame counts as 1, so the second step
                    // follows 19 frames after the press.
                    if (Input.IsKeyDown(Keys.Down) || (Input.gps.ThumbSticks.Left.Y < -0.7f || Input.gps.DPad.Down == ButtonState.Pressed))
                    {
                        heldDownTimer++;
                        if (heldDownTimer == 20 || (heldDownTimer > 25 && heldDownTimer % 5 == 0))
                        {
                            infoNodeSelected++;
                            if (infoNodeSelected > Game1.Globals.infoNodes.Count - 1)
                            {
                                infoNodeSelected = 0;
                            }
                        }
                    }
                    if (Input.PressedAnyUpKey())
                    {
                        heldDownTimer = 0;
                        infoNodeSelected--;
                        if (infoNodeSelected < 0)
                        {
                            infoNodeSelected = Game1.Globals.infoNodes.Count - 1;
                        }
                    }
                    // Up uses the same repeat timing and shares heldDownTimer with down, so a
                    // fresh press either way restarts the delay.
                    if (Input.IsKeyDown(Keys.Up) || (Input.gps.ThumbSticks.Left.Y > 0.7f || Input.gps.DPad.Up == ButtonState.Pressed))
                    {
                        heldDownTimer++;
                        if (heldDownTimer == 20 || (heldDownTimer > 25 && heldDownTimer % 5 == 0))
                        {
                            infoNodeSelected--;
                            if (infoNodeSelected < 0)
                            {
                                infoNodeSelected = Game1.Globals.infoNodes.Count - 1;
                            }
                        }
                    }
                    #endregion
                }
                #endregion
                #region Inventory
                else if (topMenuChoices[topMenuChoice] == "Inventory")
                {
                    // Left and right move one cell and stop at the ends without wrapping.
                    if (Input.PressedLeft())
                    {
                        if (inventorySelected > 0)
                        {
                            inventorySelected -= 1;
                        }
                    }
                    if (Input.PressedRight())
                    {
                        if (inventorySelected < Game1.Globals.inventory.Count - 1)
                        {
                            inventorySelected += 1;
                        }
                    }
                    // Down moves a full row of six only when a cell exists six places further on.
                    // With 14 items, 7 goes to 13, but 8 stays because 8 is not below 14 - 6.
                    if (Input.PressedAnyDownKey())
                    {
                        if (inventorySelected < Game1.Globals.inventory.Count - 6)
                        {
                            inventorySelected += 6;
                        }
                    }
                    // Up moves a row only from the second row onward, that is from index 6 or
                    // higher.
                    if (Input.PressedAnyUpKey())
                    {
                        if (inventorySelected > 5)
                        {
                            inventorySelected -= 6;
                        }
                    }
                    // Select opens Game1.Extraser for items 30, 31 and 32 as books 1, 2 and 3. The
                    // bounds check keeps an empty inventory from being indexed.
                    if (Input.MenuSelect() && inventorySelected < Game1.Globals.inventory.Count)
                    {
                        if (Game1.Globals.inventory[inventorySelected] == 30)
                        {
                            Game1.Extraser.isShowing = true;
                            Game1.Extraser.showBook = 1;
                        }
                        else if (Game1.Globals.inventory[inventorySelected] == 31)
                        {
                            Game1.Extraser.isShowing = true;
                            Game1.Extraser.showBook = 2;
                        }
                        else if (Game1.Globals.inventory[inventorySelected] == 32)
                        {
                            Game1.Extraser.isShowing = true;
                            Game1.Extraser.showBook = 3;
                        }
                        else if (Game1.Globals.inventory[inventorySelected] == 16)
                        {
                        }
                        else if (Game1.Globals.inventory[inventorySelected] == 17)
                        {
                        }
                    }
                }
                #endregion
                #region Options
                else if (topMenuChoices[topMenuChoice] == "Options")
                {
                    // Up and down cycle the three option rows with wraparound. Left and right then
                    // act on the highlighted row.
                    if (Input.PressedAnyUpKey())
                    {
                        Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                        exitGameChoice--;
                        if (exitGameChoice < 0)
                        {
                            exitGameChoice = 2;
                        }
                    }
                    if (Input.PressedAnyDownKey())
                    {
                        Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                        exitGameChoice++;
                        if (exitGameChoice > 2)
                        {
                            exitGameChoice = 0;
                        }
                    }
                    // On the fullscreen row, left and right both toggle the mode, so either
                    // direction flips it.
                    if (Input.PressedAnyLeftKey())
                    {
                        if (exitGameChoice == 0)
                        {
                            Game1.graphics.ToggleFullScreen();
                        }
                        else if (exitGameChoice == 1)
                        {
                            // Music volume drops by 10 while above zero. From 100 it goes 90, 80
                            // ... 0, and the category gets the value divided by 100, so 70 becomes
                            // 0.7.
                            if (Game1.MASTER_MusicVolume > 0f)
                            {
                                Game1.MASTER_MusicVolume -= 10f;
                                Game1.MusicCategory.SetVolume(Game1.MASTER_MusicVolume / 100f);
                                Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                            }
                        }
                        else if (exitGameChoice == 2)
                        {
                            // SFX volume drives both the SFX and menu categories, so menu sounds
                            // follow the same setting.
                            if (Game1.MASTER_SFXVolume > 0f)
                            {
                                Game1.MASTER_SFXVolume -= 10f;
                                Game1.SfxCategory.SetVolume(Game1.MASTER_SFXVolume / 100f);
                                Game1.MenuCategory.SetVolume(Game1.MASTER_SFXVolume / 100f);
                                Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                            }
                        }
                        
                    }
                    // Right mirrors left, raising music or SFX by 10 while below 100.
                    if (Input.PressedAnyRightKey())
                    {
                        if (exitGameChoice == 0)
                        {
                            Game1.graphics.ToggleFullScreen();
                        }
                        else if (exitGameChoice == 1)
                        {
                            if (Game1.MASTER_MusicVolume < 100f)
                            {
                                Game1.MASTER_MusicVolume += 10f;
                                Game1.MusicCategory.SetVolume(Game1.MASTER_MusicVolume / 100f);
                                Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                            }
                        }
                        else if (exitGameChoice == 2)
                        {
                            if (Game1.MASTER_SFXVolume < 100f)
                            {
                                Game1.MASTER_SFXVolume += 10f;
                                Game1.SfxCategory.SetVolume(Game1.MASTER_SFXVolume / 100f);
                                Game1.MenuCategory.SetVolume(Game1.MASTER_SFXVolume / 100f);
                                Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                            }
                        }
                    }

                }
                #endregion
                #region Exit Game
                else if (topMenuChoices[topMenuChoice] == "Exit")
                {
                    // The Exit screen reacts only while Game1.fadeAlpha is below 1.
                    if (Game1.fadeAlpha < 1)
                    {
                        // With two rows, up and down both flip between them.
                        if (Input.PressedAnyDownKey() || Input.PressedAnyUpKey())
                        {
                            Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                            if (exitGameChoice == 0)
                            {
                                exitGameChoice = 1;
                            }
                            else
                            {
                                exitGameChoice = 0;
                            }
                        }
                        // Row 0 calls Game1.SaveStuff and then raises BackToMenu. Row 1 raises
                        // EXITGAME without calling SaveStuff.
                        if (Input.MenuSelect())
                        {
                            if (exitGameChoice == 0) // 0 - Exit to main menu
                            {
                                Game1.SaveStuff();
                                Game1.BackToMenu = true;
                            }
                            else // 1 - Exit game
                            {
                                Game1.EXITGAME = true;
                            }
                        }
                    }
                }
                #endregion
            }
        }
        #endregion

        #region Draw
        /// <summary>
        /// Draws the menu for the current sublevel around the camera centre. It reads the same
        /// fields update writes, and it also moves inventoryStart and infoNodeStart, so those
        /// scroll windows only follow the selection when draw runs.
        /// </summary>
        public void draw(SpriteBatch spriteBatch)
        {
            // Truncated to whole pixels so every offset below lands on integer positions.
            Vector2 cameraCenter = new Vector2((int)Game1.Camera.Center.X,(int)Game1.Camera.Center.Y);
            // A 1280×720 white wash at 60% with origin (640, 360) covers the view centred on the
            // camera. The two dark panels are 1100 wide with origin x 550, spanning ±550: the
            // title bar from y -288 to -244 and the body from -236 to 284.
            spriteBatch.Draw(Game1.square, cameraCenter, new Rectangle(0, 0, 1280, 720), new Color(255, 255, 255) * .6f, 0, new Vector2(640, 360), 1f, SpriteEffects.None, Map.drawOrderBetween + 0.03f);
            // Each layer depth is Map.drawOrderBetween plus a small offset. The offsets set the
            // order of wash, panels, text and icons relative to one another.
            spriteBatch.Draw(Game1.square, cameraCenter, new Rectangle(0, 0, 1100, 44), new Color(0, 0, 0, 240), 0, new Vector2(550, 288), 1f, SpriteEffects.None, Map.drawOrderBetween + 0.04f);
            spriteBatch.Draw(Game1.square, cameraCenter, new Rectangle(0, 0, 1100, 520), new Color(0, 0, 0, 240), 0, new Vector2(550, 236), 1f, SpriteEffects.None, Map.drawOrderBetween + 0.05f);

            // The title reads "Paused" on the top list and the open section's name inside a
            // section. It is centred by subtracting half its measured width.
            if (sublevel == 0)
            {
                spriteBatch.DrawString(Game1.hudFont, "Paused", new Vector2(cameraCenter.X - Game1.hudFont.MeasureString("Paused").X / 2, cameraCenter.Y - 282), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
            }
            else
            {
                spriteBatch.DrawString(Game1.hudFont, topMenuChoices[topMenuChoice], new Vector2(cameraCenter.X - Game1.hudFont.MeasureString(topMenuChoices[topMenuChoice]).X / 2, cameraCenter.Y - 282), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
            }

            // The six entries sit 45 px apart, from 130 px above the centre to 95 px below it.
            if (sublevel == 0)
            {
                spriteBatch.DrawString(Game1.hudFont, topMenuChoices[0], new Vector2(cameraCenter.X - Game1.hudFont.MeasureString(topMenuChoices[0]).X / 2, cameraCenter.Y - 130), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                spriteBatch.DrawString(Game1.hudFont, topMenuChoices[1], new Vector2(cameraCenter.X - Game1.hudFont.MeasureString(topMenuChoices[1]).X / 2, cameraCenter.Y - 85), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                spriteBatch.DrawString(Game1.hudFont, topMenuChoices[2], new Vector2(cameraCenter.X - Game1.hudFont.MeasureString(topMenuChoices[2]).X / 2, cameraCenter.Y - 40), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                spriteBatch.DrawString(Game1.hudFont, topMenuChoices[3], new Vector2(cameraCenter.X - Game1.hudFont.MeasureString(topMenuChoices[3]).X / 2, cameraCenter.Y + 5), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                spriteBatch.DrawString(Game1.hudFont, topMenuChoices[4], new Vector2(cameraCenter.X - Game1.hudFont.MeasureString(topMenuChoices[4]).X / 2, cameraCenter.Y + 50), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                spriteBatch.DrawString(Game1.hudFont, topMenuChoices[5], new Vector2(cameraCenter.X - Game1.hudFont.MeasureString(topMenuChoices[5]).X / 2, cameraCenter.Y + 95), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                // During the visible part of the blink, the highlighted entry is drawn again in
                // yellow with dashes around it, at a slightly higher depth over the white text.
                if (oneSecondPauseTimer < 700)
                {
                    if (level0choice == 0)
                    {
                        spriteBatch.DrawString(Game1.hudFont, "- " + topMenuChoices[0] + " -", new Vector2(cameraCenter.X - Game1.hudFont.MeasureString("- " + topMenuChoices[0] + " -").X / 2, cameraCenter.Y - 130), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                    }
                    if (level0choice == 1)
                    {
                        spriteBatch.DrawString(Game1.hudFont, "- " + topMenuChoices[1] + " -", new Vector2(cameraCenter.X - Game1.hudFont.MeasureString("- " + topMenuChoices[1] + " -").X / 2, cameraCenter.Y - 85), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                    }
                    if (level0choice == 2)
                    {
                        spriteBatch.DrawString(Game1.hudFont, "- " + topMenuChoices[2] + " -", new Vector2(cameraCenter.X - Game1.hudFont.MeasureString("- " + topMenuChoices[2] + " -").X / 2, cameraCenter.Y - 40), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                    }
                    if (level0choice == 3)
                    {
                        spriteBatch.DrawString(Game1.hudFont, "- " + topMenuChoices[3] + " -", new Vector2(cameraCenter.X - Game1.hudFont.MeasureString("- " + topMenuChoices[3] + " -").X / 2, cameraCenter.Y + 5), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                    }
                    if (level0choice == 4)
                    {
                        spriteBatch.DrawString(Game1.hudFont, "- " + topMenuChoices[4] + " -", new Vector2(cameraCenter.X - Game1.hudFont.MeasureString("- " + topMenuChoices[4] + " -").X / 2, cameraCenter.Y + 50), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                    }
                    if (level0choice == 5)
                    {
                        spriteBatch.DrawString(Game1.hudFont, "- " + topMenuChoices[5] + " -", new Vector2(cameraCenter.X - Game1.hudFont.MeasureString("- " + topMenuChoices[5] + " -").X / 2, cameraCenter.Y + 95), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                    }
                }
            }
            else if (sublevel == 1)
            {
                #region Controls
                // The Controls screen shows a button chart with a controller and the rebindable
                // key list otherwise.
                if (topMenuChoices[topMenuChoice] == "Controls")
                {
                    // Icons are 16×16 cells of Game1.hudButtons scaled 4× to 64 px. Rows are 70 px
                    // apart and raised by VERT; the left icon column is 460 px left of centre and
                    // the right one about 20–28 px right of it.
                    if (Input.UsingController)
                    {
                        int HORI = 460;
                        int VERT = 20;
                        // The movement icon changes with UsingThumbstick, so the chart shows
                        // whichever input Y last selected.
                        if (Input.UsingThumbstick)
                        {
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X - HORI, cameraCenter.Y - 160 - VERT), new Rectangle(48, 80, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.22f);
                        }
                        else
                        {
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X - HORI, cameraCenter.Y - 160 - VERT), new Rectangle(64, 16, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.22f);
                        }
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X - HORI, cameraCenter.Y - 90 - VERT), new Rectangle(16, 32, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.22f);
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X - HORI, cameraCenter.Y - 20 - VERT), new Rectangle(16, 64, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.22f);
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X - HORI, cameraCenter.Y + 50 - VERT), new Rectangle(16, 80, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.22f);
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X - HORI, cameraCenter.Y + 120 - VERT), new Rectangle(16, 48, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.22f);
                        if (Input.UsingThumbstick)
                        {
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X + 24, cameraCenter.Y - 160 - VERT), new Rectangle(0, 16, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.23f);
                        }
                        else
                        {
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X + 28, cameraCenter.Y - 160 - 8 - VERT), new Rectangle(48, 32, 15, 18), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.23f);
                        }
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X + 20, cameraCenter.Y - 90 - VERT), new Rectangle(17, 96, 17, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.23f);
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X + 20, cameraCenter.Y - 20 - VERT), new Rectangle(0, 96, 17, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.23f);
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X + 24, cameraCenter.Y + 50 - VERT), new Rectangle(0, 112, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.22f);
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X + 24, cameraCenter.Y + 120 - VERT), new Rectangle(16, 112, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.22f);

                        // font_6 at scale 3 gives the action labels. Each label sits 30 px below
                        // its icon's top edge, at 390 px left or 100 px right of centre.
                        spriteBatch.DrawString(Game1.font_6, ".....Movement/Aim", new Vector2(cameraCenter.X - 390, cameraCenter.Y - 130 - VERT), Color.White, 0, Vector2.Zero, 3f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        spriteBatch.DrawString(Game1.font_6, ".....Jump/Jetpack", new Vector2(cameraCenter.X - 390, cameraCenter.Y - 60 - VERT), Color.White, 0, Vector2.Zero, 3f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        spriteBatch.DrawString(Game1.font_6, ".....Shoot Blaster", new Vector2(cameraCenter.X - 390, cameraCenter.Y + 10 - VERT), Color.White, 0, Vector2.Zero, 3f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        spriteBatch.DrawString(Game1.font_6, ".....Shoot Secondary Weapon", new Vector2(cameraCenter.X - 390, cameraCenter.Y + 80 - VERT), Color.White, 0, Vector2.Zero, 3f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        spriteBatch.DrawString(Game1.font_6, ".....Throw Grenade", new Vector2(cameraCenter.X - 390, cameraCenter.Y + 150 - VERT), Color.White, 0, Vector2.Zero, 3f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        spriteBatch.DrawString(Game1.font_6, ".....Interact", new Vector2(cameraCenter.X + 100, cameraCenter.Y - 130 - VERT), Color.White, 0, Vector2.Zero, 3f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        spriteBatch.DrawString(Game1.font_6, ".....Switch Secondary Weapon", new Vector2(cameraCenter.X + 100, cameraCenter.Y - 60 - VERT), Color.White, 0, Vector2.Zero, 3f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        spriteBatch.DrawString(Game1.font_6, ".....Dash", new Vector2(cameraCenter.X + 100, cameraCenter.Y + 10 - VERT), Color.White, 0, Vector2.Zero, 3f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        spriteBatch.DrawString(Game1.font_6, ".....Place Beacon", new Vector2(cameraCenter.X + 100, cameraCenter.Y + 80 - VERT), Color.White, 0, Vector2.Zero, 3f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        spriteBatch.DrawString(Game1.font_6, ".....Use Teleporter", new Vector2(cameraCenter.X + 100, cameraCenter.Y + 150 - VERT), Color.White, 0, Vector2.Zero, 3f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);

                        // Names the mode Y would switch to. The whole line moves 40 px left for
                        // the longer LEFT THUMBSTICK text.
                        if (Input.UsingThumbstick)
                        {
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X - 256 - 0, cameraCenter.Y + 208), new Rectangle(16, 80, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.22f);
                            spriteBatch.DrawString(Game1.font_6, "Press      to switch movement to ", new Vector2(cameraCenter.X - 332 - 0, cameraCenter.Y + 228), Color.White, 0, Vector2.Zero, 3f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            spriteBatch.DrawString(Game1.font_6, "D PAD", new Vector2(cameraCenter.X + 116 - 0, cameraCenter.Y + 228), new Color(190, 190, 190), 0, Vector2.Zero, 3f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                        }
                        else
                        {
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X - 256 - 40, cameraCenter.Y + 208), new Rectangle(16, 80, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.22f);
                            spriteBatch.DrawString(Game1.font_6, "Press      to switch movement to ", new Vector2(cameraCenter.X - 332 - 40, cameraCenter.Y + 228), Color.White, 0, Vector2.Zero, 3f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            spriteBatch.DrawString(Game1.font_6, "LEFT THUMBSTICK", new Vector2(cameraCenter.X + 116 - 40, cameraCenter.Y + 228), new Color(190, 190, 190), 0, Vector2.Zero, 3f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                        }

                    }
                    else
                    {
                        #region Draw Keys
                        // Two columns of bindings. The left column, 300 px left of centre, runs
                        // from up to shoot secondary. The right column, 110 px right of centre
                        // because vertButtonPos is subtracted, runs from grenade to teleport plus
                        // a fixed interact row. Rows are 40 px apart from text1Pos, and key names
                        // are right-aligned by subtracting their measured width times the scale of
                        // 4.
                        int buttonPos = 300;
                        int vertButtonPos = -110;
                        int text1Pos = 130;
                        // The binding being captured shows a blinking "[ ]" at scale 5, in place
                        // of its key name, and its label turns yellow. The other rows show the
                        // current key.
                        if (waitingForKeyInput && keyChoice == 1)
                        {
                            if (waitingForInputTimer < 700)
                            {
                                spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(cameraCenter.X - buttonPos - Game1.font_6.MeasureString("[ ]").X * 5, cameraCenter.Y - text1Pos - 8), Color.Yellow, 0, Vector2.Zero, 5f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            }
                            spriteBatch.DrawString(Game1.dialogueFont, "..... UP", new Vector2(cameraCenter.X - buttonPos + 8, cameraCenter.Y - text1Pos), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        else
                        {
                            spriteBatch.DrawString(Game1.font_6, KeyName(Input.upKey.ToString()), new Vector2(cameraCenter.X - buttonPos - Game1.font_6.MeasureString(KeyName(Input.upKey.ToString())).X * 4, cameraCenter.Y - text1Pos - 4), Color.Yellow, 0, Vector2.Zero, 4f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            spriteBatch.DrawString(Game1.dialogueFont, "..... UP", new Vector2(cameraCenter.X - buttonPos + 8, cameraCenter.Y - text1Pos), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        if (waitingForKeyInput && keyChoice == 2)
                        {
                            if (waitingForInputTimer < 700)
                            {
                                spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(cameraCenter.X - buttonPos - Game1.font_6.MeasureString("[ ]").X * 5, cameraCenter.Y - text1Pos - 8 + 40), Color.Yellow, 0, Vector2.Zero, 5.0f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            }
                            spriteBatch.DrawString(Game1.dialogueFont, "..... LEFT", new Vector2(cameraCenter.X - buttonPos + 8, cameraCenter.Y - text1Pos + 40), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        else
                        {
                            spriteBatch.DrawString(Game1.font_6, KeyName(Input.leftKey.ToString()), new Vector2(cameraCenter.X - buttonPos - Game1.font_6.MeasureString(KeyName(Input.leftKey.ToString())).X * 4, cameraCenter.Y - text1Pos - 4 + 40), Color.Yellow, 0, Vector2.Zero, 4f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            spriteBatch.DrawString(Game1.dialogueFont, "..... LEFT", new Vector2(cameraCenter.X - buttonPos + 8, cameraCenter.Y - text1Pos + 40), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        if (waitingForKeyInput && keyChoice == 3)
                        {
                            if (waitingForInputTimer < 700)
                            {
                                spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(cameraCenter.X - buttonPos - Game1.font_6.MeasureString("[ ]").X * 5, cameraCenter.Y - text1Pos - 8 + 80), Color.Yellow, 0, Vector2.Zero, 5.0f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            }
                            spriteBatch.DrawString(Game1.dialogueFont, "..... DOWN", new Vector2(cameraCenter.X - buttonPos + 8, cameraCenter.Y - text1Pos + 80), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        else
                        {
                            spriteBatch.DrawString(Game1.font_6, KeyName(Input.downKey.ToString()), new Vector2(cameraCenter.X - buttonPos - Game1.font_6.MeasureString(KeyName(Input.downKey.ToString())).X * 4, cameraCenter.Y - text1Pos - 4 + 80), Color.Yellow, 0, Vector2.Zero, 4f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            spriteBatch.DrawString(Game1.dialogueFont, "..... DOWN", new Vector2(cameraCenter.X - buttonPos + 8, cameraCenter.Y - text1Pos + 80), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        if (waitingForKeyInput && keyChoice == 4)
                        {
                            if (waitingForInputTimer < 700)
                            {
                                spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(cameraCenter.X - buttonPos - Game1.font_6.MeasureString("[ ]").X * 5, cameraCenter.Y - text1Pos - 8 + 120), Color.Yellow, 0, Vector2.Zero, 5.0f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            }
                            spriteBatch.DrawString(Game1.dialogueFont, "..... RIGHT", new Vector2(cameraCenter.X - buttonPos + 8, cameraCenter.Y - text1Pos + 120), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        else
                        {
                            spriteBatch.DrawString(Game1.font_6, KeyName(Input.rightKey.ToString()), new Vector2(cameraCenter.X - buttonPos - Game1.font_6.MeasureString(KeyName(Input.rightKey.ToString())).X * 4, cameraCenter.Y - text1Pos - 4 + 120), Color.Yellow, 0, Vector2.Zero, 4f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            spriteBatch.DrawString(Game1.dialogueFont, "..... RIGHT", new Vector2(cameraCenter.X - buttonPos + 8, cameraCenter.Y - text1Pos + 120), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        if (waitingForKeyInput && keyChoice == 5)
                        {
                            if (waitingForInputTimer < 700)
                            {
                                spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(cameraCenter.X - buttonPos - Game1.font_6.MeasureString("[ ]").X * 5, cameraCenter.Y - text1Pos - 8 + 160), Color.Yellow, 0, Vector2.Zero, 5.0f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            }
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Jump/Jet Pack", new Vector2(cameraCenter.X - buttonPos + 8, cameraCenter.Y - text1Pos + 160), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        else
                        {
                            spriteBatch.DrawString(Game1.font_6, KeyName(Input.jumpKey.ToString()), new Vector2(cameraCenter.X - buttonPos - Game1.font_6.MeasureString(KeyName(Input.jumpKey.ToString())).X * 4, cameraCenter.Y - text1Pos - 4 + 160), Color.Yellow, 0, Vector2.Zero, 4f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Jump/Jet Pack", new Vector2(cameraCenter.X - buttonPos + 8, cameraCenter.Y - text1Pos + 160), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        if (waitingForKeyInput && keyChoice == 6)
                        {
                            if (waitingForInputTimer < 700)
                            {
                                spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(cameraCenter.X - buttonPos - Game1.font_6.MeasureString("[ ]").X * 5, cameraCenter.Y - text1Pos - 8 + 200), Color.Yellow, 0, Vector2.Zero, 5.0f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            }
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Shoot Blaster", new Vector2(cameraCenter.X - buttonPos + 8, cameraCenter.Y - text1Pos + 200), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        else
                        {
                            spriteBatch.DrawString(Game1.font_6, KeyName(Input.shootKey.ToString()), new Vector2(cameraCenter.X - buttonPos - Game1.font_6.MeasureString(KeyName(Input.shootKey.ToString())).X * 4, cameraCenter.Y - text1Pos - 4 + 200), Color.Yellow, 0, Vector2.Zero, 4f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Shoot Blaster", new Vector2(cameraCenter.X - buttonPos + 8, cameraCenter.Y - text1Pos + 200), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        if (waitingForKeyInput && keyChoice == 7)
                        {
                            if (waitingForInputTimer < 700)
                            {
                                spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(cameraCenter.X - buttonPos - Game1.font_6.MeasureString("[ ]").X * 5, cameraCenter.Y - text1Pos - 8 + 240), Color.Yellow, 0, Vector2.Zero, 5.0f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            }
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Shoot Secondary", new Vector2(cameraCenter.X - buttonPos + 8, cameraCenter.Y - text1Pos + 240), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        else
                        {
                            spriteBatch.DrawString(Game1.font_6, KeyName(Input.secondaryShootKey.ToString()), new Vector2(cameraCenter.X - buttonPos - Game1.font_6.MeasureString(KeyName(Input.secondaryShootKey.ToString())).X * 4, cameraCenter.Y - text1Pos - 4 + 240), Color.Yellow, 0, Vector2.Zero, 4f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Shoot Secondary", new Vector2(cameraCenter.X - buttonPos + 8, cameraCenter.Y - text1Pos + 240), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        if (waitingForKeyInput && keyChoice == 8)
                        {
                            if (waitingForInputTimer < 700)
                            {
                                spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(cameraCenter.X - vertButtonPos - Game1.font_6.MeasureString("[ ]").X * 5, cameraCenter.Y - text1Pos - 8), Color.Yellow, 0, Vector2.Zero, 5.0f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            }
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Grenade", new Vector2(cameraCenter.X - vertButtonPos + 8, cameraCenter.Y - text1Pos), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        else
                        {
                            spriteBatch.DrawString(Game1.font_6, KeyName(Input.grenadeKey.ToString()), new Vector2(cameraCenter.X - vertButtonPos - Game1.font_6.MeasureString(KeyName(Input.grenadeKey.ToString())).X * 4, cameraCenter.Y - text1Pos - 4), Color.Yellow, 0, Vector2.Zero, 4f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Grenade", new Vector2(cameraCenter.X - vertButtonPos + 8, cameraCenter.Y - text1Pos), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        if (waitingForKeyInput && keyChoice == 9)
                        {
                            if (waitingForInputTimer < 700)
                            {
                                spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(cameraCenter.X - vertButtonPos - Game1.font_6.MeasureString("[ ]").X * 5, cameraCenter.Y - text1Pos - 8 + 40), Color.Yellow, 0, Vector2.Zero, 5.0f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            }
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Gun Menu", new Vector2(cameraCenter.X - vertButtonPos + 8, cameraCenter.Y - text1Pos + 40), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        else
                        {
                            spriteBatch.DrawString(Game1.font_6, KeyName(Input.showGunSwitcherKey.ToString()), new Vector2(cameraCenter.X - vertButtonPos - Game1.font_6.MeasureString(KeyName(Input.showGunSwitcherKey.ToString())).X * 4, cameraCenter.Y - text1Pos - 4 + 40), Color.Yellow, 0, Vector2.Zero, 4f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Gun Menu", new Vector2(cameraCenter.X - vertButtonPos + 8, cameraCenter.Y - text1Pos + 40), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        if (waitingForKeyInput && keyChoice == 10)
                        {
                            if (waitingForInputTimer < 700)
                            {
                                spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(cameraCenter.X - vertButtonPos - Game1.font_6.MeasureString("[ ]").X * 5, cameraCenter.Y - text1Pos - 8 + 80), Color.Yellow, 0, Vector2.Zero, 5.0f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            }
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Dash", new Vector2(cameraCenter.X - vertButtonPos + 8, cameraCenter.Y - text1Pos + 80), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        else
                        {
                            spriteBatch.DrawString(Game1.font_6, KeyName(Input.dashKey.ToString()), new Vector2(cameraCenter.X - vertButtonPos - Game1.font_6.MeasureString(KeyName(Input.dashKey.ToString())).X * 4, cameraCenter.Y - text1Pos - 4 + 80), Color.Yellow, 0, Vector2.Zero, 4f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Dash", new Vector2(cameraCenter.X - vertButtonPos + 8, cameraCenter.Y - text1Pos + 80), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        if (waitingForKeyInput && keyChoice == 11)
                        {
                            if (waitingForInputTimer < 700)
                            {
                                spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(cameraCenter.X - vertButtonPos - Game1.font_6.MeasureString("[ ]").X * 5, cameraCenter.Y - text1Pos - 8 + 120), Color.Yellow, 0, Vector2.Zero, 5.0f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            }
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Place Beacon", new Vector2(cameraCenter.X - vertButtonPos + 8, cameraCenter.Y - text1Pos + 120), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        else
                        {
                            spriteBatch.DrawString(Game1.font_6, KeyName(Input.placeTeleportBeaconKey.ToString()), new Vector2(cameraCenter.X - vertButtonPos - Game1.font_6.MeasureString(KeyName(Input.placeTeleportBeaconKey.ToString())).X * 4, cameraCenter.Y - text1Pos - 4 + 120), Color.Yellow, 0, Vector2.Zero, 4f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Place Beacon", new Vector2(cameraCenter.X - vertButtonPos + 8, cameraCenter.Y - text1Pos + 120), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        if (waitingForKeyInput && keyChoice == 12)
                        {
                            if (waitingForInputTimer < 700)
                            {
                                spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(cameraCenter.X - vertButtonPos - Game1.font_6.MeasureString("[ ]").X * 5, cameraCenter.Y - text1Pos - 8 + 160), Color.Yellow, 0, Vector2.Zero, 5.0f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            }
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Teleport", new Vector2(cameraCenter.X - vertButtonPos + 8, cameraCenter.Y - text1Pos + 160), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        else
                        {
                            spriteBatch.DrawString(Game1.font_6, KeyName(Input.teleportKey.ToString()), new Vector2(cameraCenter.X - vertButtonPos - Game1.font_6.MeasureString(KeyName(Input.teleportKey.ToString())).X * 4, cameraCenter.Y - text1Pos - 4 + 160), Color.Yellow, 0, Vector2.Zero, 4f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Teleport", new Vector2(cameraCenter.X - vertButtonPos + 8, cameraCenter.Y - text1Pos + 160), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }

                        // Interact is drawn grey and has no step in the rebinding pass, so only a
                        // reset to defaults changes it.
                        spriteBatch.DrawString(Game1.font_6, KeyName(Input.interactKey.ToString()), new Vector2(cameraCenter.X - vertButtonPos - Game1.font_6.MeasureString(KeyName(Input.interactKey.ToString())).X * 4, cameraCenter.Y - text1Pos - 4 + 240), Color.Gray, 0, Vector2.Zero, 4f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        spriteBatch.DrawString(Game1.dialogueFont, "..... Interact", new Vector2(cameraCenter.X - vertButtonPos + 8, cameraCenter.Y - text1Pos + 240), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);

                        // The bottom-left prompt has three states: a Customize hint outside a
                        // pass, the refusal message while cantdoittimer runs, and otherwise a
                        // blinking prompt naming the current binding.
                        if (waitingForKeyInput == false)
                        {
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X + 382 - 450, cameraCenter.Y + 208), new Rectangle(128, 0, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.23f);

                            spriteBatch.DrawString(Game1.dialogueFont, "Customize", new Vector2(cameraCenter.X + 450 - 450, cameraCenter.Y + 232), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        else if (cantdoittimer > 0)
                        {
                            spriteBatch.DrawString(Game1.dialogueFont, "Can't use that key!", new Vector2(cameraCenter.X - Game1.dialogueFont.MeasureString("Can't use that key!").X / 2, cameraCenter.Y - 200), new Color(255, 50, 50), 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                        else
                        {
                            // The prompt text follows the same keyChoice numbering that update
                            // uses for assignment.
                            string refferingToString = "Enter key:";
                            if (keyChoice == 1)
                            {
                                refferingToString = "Enter UP key:";
                            }
                            if (keyChoice == 2)
                            {
                                refferingToString = "Enter LEFT key:";
                            }
                            if (keyChoice == 3)
                            {
                                refferingToString = "Enter DOWN key:";
                            }
                            if (keyChoice == 4)
                            {
                                refferingToString = "Enter RIGHT key:";

                            }
                            if (keyChoice == 5)
                            {
                                refferingToString = "Enter JUMP key:";

                            }
                            if (keyChoice == 6)
                            {
                                refferingToString = "Enter SHOOT key:";

                            }
                            if (keyChoice == 7)
                            {
                                refferingToString = "Enter SHOOT SECONDARY key:";

                            }
                            if (keyChoice == 8)
                            {
                                refferingToString = "Enter GRENADE key:";

                            }
                            if (keyChoice == 9)
                            {
                                refferingToString = "Enter GUN MENU key:";
                            }
                            if (keyChoice == 10)
                            {
                                refferingToString = "Enter DASH key:";
                            }
                            if (keyChoice == 11)
                            {
                                refferingToString = "Enter PLACE TELEPORT BEACON key:";
                            }
                            if (keyChoice == 12)
                            {
                                refferingToString = "Enter TELEPORT key:";
                            }
                            if (waitingForInputTimer < 700)
                            {
                                spriteBatch.DrawString(Game1.dialogueFont, refferingToString, new Vector2(cameraCenter.X - Game1.dialogueFont.MeasureString(refferingToString).X / 2, cameraCenter.Y - 200), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                            }
                        }
                        // The Reset Default hint is shown both inside and outside a pass, since F4
                        // resets in both.
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X + 382 - 250, cameraCenter.Y + 208), new Rectangle(128, 16, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.23f);
                        spriteBatch.DrawString(Game1.dialogueFont, "Reset Default", new Vector2(cameraCenter.X + 450 - 250, cameraCenter.Y + 232), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        #endregion
                    }
                }
                #endregion
                #region Inventory
                else if (topMenuChoices[topMenuChoice] == "Inventory")
                {
                    // The inventory grid shows 24 cells, six across and four down, starting at
                    // inventoryStart.
                    string itemName = "";
                    string itemText = "";
                    // Keeps the selection inside the 24 visible cells by moving inventoryStart in
                    // whole rows. With start 0 and selection 24, start becomes ((24 - 23) / 6 + 1)
                    // * 6 = 6. Moving above the window steps the start back one row.
                    if (inventorySelected - inventoryStart > 23)
                    {
                        inventoryStart = ((inventorySelected - 23) / 6 + 1) * 6;
                    }
                    if (inventorySelected < inventoryStart)
                    {
                        inventoryStart -= 6;
                    }
                    Vector2 inventoryStartPos = new Vector2(cameraCenter.X - 500, cameraCenter.Y - 180);
                    // Cells are 112 px apart across and 104 px down, at column (i - start) % 6 and
                    // row (i - start) / 6. With start 6, cell 13 sits at column 1, row 1.
                    for (int i = inventoryStart; i < inventoryStart + 24; i++)
                    {
                        if (i < Game1.Globals.inventory.Count)
                        {
                            // Unselected cells get a faint backing at alpha 80. The selected cell
                            // gets alpha 150 plus a highlight square and a yellow frame.
                            Color col = new Color(255, 255, 255, 80);
                            if (i == inventorySelected)
                            {
                                col = new Color(255, 255, 255, 150);
                                spriteBatch.Draw(Game1.whiteSquare, inventoryStartPos + new Vector2((i - inventoryStart) % 6 * 112, (i - inventoryStart) / 6 * 104), new Rectangle(0, 0, 26, 24), new Color(255, 255, 255) * .3f, 0, Vector2.Zero, 4, SpriteEffects.None, Map.drawOrderBetween + 0.12f);
                                

                                spriteBatch.Draw(Game1.Texturer.whiteSquare, inventoryStartPos + new Vector2((i - inventoryStart) % 6 * 112, (i - inventoryStart) / 6 * 104), null, Color.Yellow, 0, Vector2.Zero, 4, SpriteEffects.None, Map.drawOrderBetween + 0.2f);
                            }
                            InventoryLibrary.ReturnItem(Game1.Globals.inventory[i],out itemName, out itemText);
                            spriteBatch.Draw(Game1.Texturer.whiteSquare, inventoryStartPos + new Vector2((i - inventoryStart) % 6 * 112, (i - inventoryStart) / 6 * 104), null, col, 0, Vector2.Zero, 4, SpriteEffects.None, Map.drawOrderBetween + 0.18f);
                            // The icon's source cell comes from the item id: column id % 10 and
                            // row id / 10, each times 22. For example, id 16 reads (132, 22).
                            spriteBatch.Draw(inventory, inventoryStartPos + new Vector2(8, 4) + new Vector2((i - inventoryStart) % 6 * 112, (i - inventoryStart) / 6 * 104), new Rectangle(Game1.Globals.inventory[i] % 10 * 22, (int)(Game1.Globals.inventory[i] / 10.0) * 22, 22, 22), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Map.drawOrderBetween + 0.19f);
                        }
                    }
                    // When rows are hidden above, six thin strips are drawn just over the grid to
                    // show that more items lie that way.
                    if (inventoryStart > 0)
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            spriteBatch.Draw(Game1.Texturer.whiteSquare, inventoryStartPos + new Vector2(i * 112, -20), new Rectangle(0, 21, 26, 3), new Color(255, 255, 255, 80), 0, Vector2.Zero, 4, SpriteEffects.None, Map.drawOrderBetween + 0.18f);
                        }
                    }
                    // Below the grid, one strip is drawn per item in the next hidden row, at most
                    // six. With 33 items and start 0, 9 remain and 6 strips are drawn.
                    if (inventoryStart + 24 < Game1.Globals.inventory.Count)
                    {
                        int remaining = Game1.Globals.inventory.Count - inventoryStart - 24;
                        if (remaining > 6)
                        {
                            remaining = 6;
                        }
                        for (int i = 0; i < remaining; i++)
                        {
                            spriteBatch.Draw(Game1.Texturer.whiteSquare, inventoryStartPos + new Vector2(i * 112, 16 * 26), new Rectangle(0, 0, 26, 3), new Color(255, 255, 255, 80), 0, Vector2.Zero, 4, SpriteEffects.None, Map.drawOrderBetween + 0.18f);
                        }
                    }
                    // The selected item's name and description fill the right panel. Items 31 and
                    // 32 start their text 30 px lower, and items 30 to 32 show a Read hint,
                    // matching the items that select opens in update.
                    if (Game1.Globals.inventory.Count > 0)
                    {
                        InventoryLibrary.ReturnItem(Game1.Globals.inventory[inventorySelected], out itemName, out itemText);
                        spriteBatch.DrawString(Game1.dialogueFont, itemName, new Vector2(cameraCenter.X + 220, cameraCenter.Y - 165), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        if (Game1.Globals.inventory[inventorySelected] == 31 || Game1.Globals.inventory[inventorySelected] == 32)
                        {
                            spriteBatch.DrawString(Game1.dialogueFont, itemText, new Vector2(cameraCenter.X + 220, cameraCenter.Y - 100), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                        }
                        else
                        {
                            spriteBatch.DrawString(Game1.dialogueFont, itemText, new Vector2(cameraCenter.X + 220, cameraCenter.Y - 130), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                        }
                        if (Game1.Globals.inventory[inventorySelected] == 30 || Game1.Globals.inventory[inventorySelected] == 31 || Game1.Globals.inventory[inventorySelected] == 32)
                        {
                            if (Input.UsingController)
                            {
                                spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X + 220, cameraCenter.Y + 212), new Rectangle(16, 32, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.22f);
                            }
                            else
                            {
                                spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X + 220, cameraCenter.Y + 208), new Rectangle(128, 0, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.22f);
                            }
                            spriteBatch.DrawString(Game1.dialogueFont, "Read", new Vector2(cameraCenter.X + 288, cameraCenter.Y + 232), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        }
                    }
                }
                #endregion
                #region Info Nodes
                else if (topMenuChoices[topMenuChoice] == "Info Nodes")
                {
                    // The info node screen has a list of up to 11 shortened names on the left, the
                    // selected node's full text on the right, and a scrollbar between them.
                    string theNodeName = "";
                    string shortNodeName = "";
                    string nodeText = "";
                    Color holdThisColor = Color.White;
                    int heightoff = 10;
                    // Keeps the selection within the 11 visible lines. Past the bottom, start
                    // becomes selected - 10, so the selection sits on the last line; above the
                    // top, start jumps to the selection.
                    if (infoNodeSelected - infoNodeStart > 10)
                    {
                        infoNodeStart = infoNodeSelected - 10;
                    }
                    if (infoNodeSelected < infoNodeStart)
                    {
                        infoNodeStart = infoNodeSelected;
                    }
                    if (Game1.Globals.infoNodes.Count > 0)
                    {
                        for (int i = infoNodeStart; i < infoNodeStart + 11; i++)
                        {
                            if (Game1.Globals.infoNodes.Count > i)
                            {
                                InfoNodeLibrary.ReturnNode(Game1.Globals.infoNodes[i], out theNodeName, out nodeText);
                                shortNodeName = theNodeName;
                                // Shortens a name wider than 250 px. The first pass cuts four
                                // characters and adds "...", and each later pass cuts the ellipsis
                                // plus one more letter, so the name shrinks by one letter per
                                // pass.
                                while (Game1.dialogueFont.MeasureString(shortNodeName).X > 250)
                                {
                                    shortNodeName = shortNodeName.Substring(0, shortNodeName.Length - 4) + "...";
                                }
                                holdThisColor = Color.White;
                                // Only the colour differs between the selected and the other
                                // lines; their positions use the same 30 px spacing from the list
                                // top.
                                if (i == infoNodeSelected)
                                {
                                    holdThisColor = Color.Yellow;
                                    spriteBatch.DrawString(Game1.dialogueFont, shortNodeName, new Vector2(cameraCenter.X - 472, cameraCenter.Y - 150 + (i - infoNodeStart) * 30 - heightoff), holdThisColor, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                                }
                                else
                                {
                                    spriteBatch.DrawString(Game1.dialogueFont, shortNodeName, new Vector2(cameraCenter.X - 472, cameraCenter.Y - 150 + (i - infoNodeStart) * 30 - heightoff), holdThisColor, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                                }
                            }
                        }
                    }
                    // The range check skips the detail text when the selection is -1 because no
                    // nodes are collected.
                    if (infoNodeSelected > -1 && infoNodeSelected < Game1.Globals.infoNodes.Count)
                    {
                        InfoNodeLibrary.ReturnNode(Game1.Globals.infoNodes[infoNodeSelected], out theNodeName, out nodeText);
                        spriteBatch.DrawString(Game1.dialogueFont, theNodeName, new Vector2(cameraCenter.X - 150, cameraCenter.Y - 150 - 10 + 8 - heightoff), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                        spriteBatch.DrawString(Game1.dialogueFont, nodeText, new Vector2(cameraCenter.X - 150, cameraCenter.Y - 120 - 10 + 8 - heightoff), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                    }
                    // The scrollbar track is 20 px wide and 320 px tall, just left of the detail
                    // text.
                    spriteBatch.Draw(Game1.square, new Vector2(cameraCenter.X - 212, cameraCenter.Y - 150 - heightoff), new Rectangle(0, 0, 20, 320), new Color(60, 60, 60), 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                    // The thumb appears only when more than 11 nodes exist. It is 320 / (Count -
                    // 10) tall, and the second tooMany value works out to infoNodeStart, so the
                    // thumb sits that many thumb heights down. With 20 nodes it is 32 px tall, and
                    // at the last start, 9, it spans 288 to 320.
                    if (Game1.Globals.infoNodes.Count > 11)
                    {
                        int tooMany = Game1.Globals.infoNodes.Count - 10;
                        float toMove = 320.0f / tooMany;
                        tooMany = infoNodeSelected - (infoNodeSelected - infoNodeStart);
                        if (tooMany < 0)
                        {
                            tooMany = 0;
                        }
                        spriteBatch.Draw(Game1.whiteSquare, new Vector2(cameraCenter.X - 212, cameraCenter.Y - 150 - heightoff) + new Vector2(0, (int)(tooMany * toMove)), new Rectangle(0, 0, 20, (int)toMove), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                    }

                    // The collected count is centred at 170 px left of centre, in the gap left in
                    // the sentence. The total beside it is fixed text.
                    spriteBatch.DrawString(Game1.dialogueFont, "You've collected        of        Info Nodes", new Vector2(cameraCenter.X - 420, cameraCenter.Y + 224), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                    spriteBatch.DrawString(Game1.dialogueFont, Game1.Globals.infoNodes.Count.ToString(), new Vector2(cameraCenter.X - 170 - (int)Game1.dialogueFont.MeasureString(Game1.Globals.infoNodes.Count.ToString()).X / 2, cameraCenter.Y + 224), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                    spriteBatch.DrawString(Game1.dialogueFont, "90", new Vector2(cameraCenter.X - 68, cameraCenter.Y + 224), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                    
                }
                #endregion
                #region Options
                else if (topMenuChoices[topMenuChoice] == "Options")
                {
                    // Labels end 20 px left of centre, because their full measured width is
                    // subtracted. Values are centred 120 px right of centre.
                    spriteBatch.DrawString(Game1.hudFont, "Full Screen:", new Vector2(cameraCenter.X - 20 - Game1.hudFont.MeasureString("Full Screen:").X / 1, cameraCenter.Y - 100), Color.White,0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                    spriteBatch.DrawString(Game1.hudFont, "Music Volume:", new Vector2(cameraCenter.X - 20 - Game1.hudFont.MeasureString("Music Volume:").X / 1, cameraCenter.Y - 50), Color.White,0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                    spriteBatch.DrawString(Game1.hudFont, "SFX Volume:", new Vector2(cameraCenter.X - 20 - Game1.hudFont.MeasureString("SFX Volume:").X / 1, cameraCenter.Y + 0), Color.White,0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);

                    if (Game1.graphics.IsFullScreen)
                    {
                        spriteBatch.DrawString(Game1.hudFont, "ON", new Vector2(cameraCenter.X + 120 - Game1.hudFont.MeasureString("ON").X / 2, cameraCenter.Y - 100), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                    }
                    else
                    {
                        spriteBatch.DrawString(Game1.hudFont, "OFF", new Vector2(cameraCenter.X + 120 - Game1.hudFont.MeasureString("OFF").X / 2, cameraCenter.Y - 100), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                    }
                    spriteBatch.DrawString(Game1.hudFont, Game1.MASTER_MusicVolume + "%", new Vector2(cameraCenter.X + 120 - Game1.hudFont.MeasureString(Game1.MASTER_MusicVolume + "%").X / 2, cameraCenter.Y - 50), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                    spriteBatch.DrawString(Game1.hudFont, Game1.MASTER_SFXVolume + "%", new Vector2(cameraCenter.X + 120 - Game1.hudFont.MeasureString(Game1.MASTER_SFXVolume + "%").X / 2, cameraCenter.Y + 0), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);

                    
                    // During the visible blink, the highlighted row's value is drawn again in
                    // yellow with arrows, showing that left and right change it.
                    if (oneSecondPauseTimer < 700)
                    {
                        if (exitGameChoice == 0)
                        {
                            if (Game1.graphics.IsFullScreen)
                            {
                                spriteBatch.DrawString(Game1.hudFont, "< ON >", new Vector2(cameraCenter.X + 120 - Game1.hudFont.MeasureString("< ON >").X / 2, cameraCenter.Y - 100), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                            }
                            else
                            {
                                spriteBatch.DrawString(Game1.hudFont, "< OFF >", new Vector2(cameraCenter.X + 120 - Game1.hudFont.MeasureString("< OFF >").X / 2, cameraCenter.Y - 100), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                            }
                        }
                        if (exitGameChoice == 1)
                        {
                            spriteBatch.DrawString(Game1.hudFont, "< " + Game1.MASTER_MusicVolume + "% >", new Vector2(cameraCenter.X + 120 - Game1.hudFont.MeasureString("< " + Game1.MASTER_MusicVolume + "% >").X / 2, cameraCenter.Y - 50), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                        }
                        if (exitGameChoice == 2)
                        {
                            spriteBatch.DrawString(Game1.hudFont, "< " + Game1.MASTER_SFXVolume + "% >", new Vector2(cameraCenter.X + 120 - Game1.hudFont.MeasureString("< " + Game1.MASTER_SFXVolume + "% >").X / 2, cameraCenter.Y + 0), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                        }
                    }

                }
                #endregion
                #region Exit Game
                else if (topMenuChoices[topMenuChoice] == "Exit")
                {
                    // The warning and both choices are centred. The chosen row is redrawn in
                    // yellow with dashes during the visible part of the blink.
                    spriteBatch.DrawString(Game1.hudFont, "Are you sure you want to exit?", new Vector2(cameraCenter.X - Game1.hudFont.MeasureString("Are you sure you want to exit?").X / 2, cameraCenter.Y - 130), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                    spriteBatch.DrawString(Game1.hudFont, "You will lose all progress since", new Vector2(cameraCenter.X - Game1.hudFont.MeasureString("You will lose all progress since").X / 2, cameraCenter.Y - 50), new Color(255,22,22), 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                    spriteBatch.DrawString(Game1.hudFont, "your last checkpoint.", new Vector2(cameraCenter.X - Game1.hudFont.MeasureString("your last checkpoint.").X / 2, cameraCenter.Y - 0), new Color(255, 22, 22), 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);

                    spriteBatch.DrawString(Game1.hudFont, "Exit To Main Menu", new Vector2(cameraCenter.X - Game1.hudFont.MeasureString("Exit To Main Menu").X / 2, cameraCenter.Y + 80), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
                    spriteBatch.DrawString(Game1.hudFont, "Exit Game", new Vector2(cameraCenter.X - Game1.hudFont.MeasureString("Exit Game").X / 2, cameraCenter.Y + 120), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);

                    if (oneSecondPauseTimer < 700)
                    {
                        if (exitGameChoice == 0)
                        {
                            spriteBatch.DrawString(Game1.hudFont, "- Exit To Main Menu -", new Vector2(cameraCenter.X - Game1.hudFont.MeasureString("- Exit To Main Menu -").X / 2, cameraCenter.Y + 80), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                        }
                        if (exitGameChoice == 1)
                        {
                            spriteBatch.DrawString(Game1.hudFont, "- Exit Game -", new Vector2(cameraCenter.X - Game1.hudFont.MeasureString("- Exit Game -").X / 2, cameraCenter.Y + 120), Color.Yellow, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.11f);
                        }
                    }
                }
                #endregion
            }

            // The Select hint appears only where select does something in this menu: the top list
            // and the Exit screen.
            if (sublevel == 0 || (sublevel == 1 && topMenuChoices[topMenuChoice] == "Exit"))
            {
                if (Input.UsingController)
                {
                    spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X + 220, cameraCenter.Y + 212), new Rectangle(16, 32, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.22f);
                }
                else
                {
                    spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X + 220, cameraCenter.Y + 208), new Rectangle(128, 0, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.22f);
                }
                spriteBatch.DrawString(Game1.dialogueFont, "Select", new Vector2(cameraCenter.X + 288, cameraCenter.Y + 232), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
            }
            // The Back hint is hidden during a rebinding pass, when back ends the pass and
            // restores default bindings instead of leaving the screen.
            if (waitingForKeyInput == false)
            {
                if (Input.UsingController)
                {
                    spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X + 382, cameraCenter.Y + 212), new Rectangle(16, 48, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.23f);
                }
                else
                {
                    spriteBatch.Draw(Game1.hudButtons, new Vector2(cameraCenter.X + 382, cameraCenter.Y + 208), new Rectangle(144, 0, 16, 16), Color.White, 0, new Vector2(0), 4f, SpriteEffects.None, Map.drawOrderBetween + 0.23f);
                }
                spriteBatch.DrawString(Game1.dialogueFont, "Back", new Vector2(cameraCenter.X + 450, cameraCenter.Y + 232), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, Map.drawOrderBetween + 0.1f);
            }
        }
        #endregion

        /// <summary>
        /// Turns a Keys enum name into the short label shown on the Controls screen. Names not
        /// listed come back unchanged, so "A" stays "A" and "F1" stays "F1". The label's width
        /// matters because draw right-aligns it at scale 4.
        /// </summary>
        public string KeyName(string key)
        {

            // Matching is on the exact enum name text, so a case must use the name as
            // Keys.ToString() spells it.
            switch (key)
            {
                case "OemOpenBrackets":
                    return "[";
                case "OemCloseBrackets":
                    return "]";
                case "OemComma":
                    return ",";
                case "OemPeriod":
                    return ".";
                case "OemMinus":
                    return "-";
                case "OemPlus":
                    return "+";
                case "OemQuestion":
                    return "/";
                case "OemSemicolon":
                    return ";";
                case "OemQuotes":
                    return "\\";
                case "OemPipe":
                    return "|";
                case "OemTilde":
                    return "~";
                case "NumPad0":
                    return "num0";
                case "NumPad1":
                    return "num1";
                case "NumPad2":
                    return "num2";
                case "NumPad3":
                    return "num3";
                case "NumPad4":
                    return "num4";
                case "NumPad5":
                    return "num5";
                case "NumPad6":
                    return "num6";
                case "NumPad7":
                    return "num7";
                case "NumPad8":
                    return "num8";
                case "NumPad9":
                    return "num9";
                case "Add":
                    return "Add";
                case "Subtract":
                    return "-";
                case "Multiply":
                    return "*";
                case "Divide":
                    return "/";
                case "Decimal":
                    return ".";
                case "Enter":
                    return "ENTER";
                case "Tab":
                    return "TAB";
                case "Back":
                    return "BCKSPC";
                case "CapsLock":
                    return "CPSLCK";
                case "Delete":
                    return "DELETE";
                case "End":
                    return "END";
                case "Escape":
                    return "ESC";
                case "Home":
                    return "HOME";
                case "Insert":
                    return "INSERT";
                case "Up":
                    return "UP";
                case "Down":
                    return "DOWN";
                case "Left":
                    return "LEFT";
                case "Right":
                    return "RIGHT";
                case "LeftAlt":
                    return "L.ALT";
                case "LeftControl":
                    return "L.CTRL";
                case "LeftShift":
                    return "L.SHIFT";
                case "LeftWindows":
                    return "L.WIN";
                case "RightAlt":
                    return "R.ALT";
                case "RightControl":
                    return "R.CTRL";
                case "RightShift":
                    return "R.SHIFT";
                case "RightWindows":
                    return "R.WIN";
                default:
                    return key;
            }

        }

    }
}
