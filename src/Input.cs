/*
 * Polls the mouse, the keyboard and the player-one gamepad once per frame and keeps both the
 * current and the previous snapshot of each, so the query methods can tell a fresh press (down
 * now, up last frame) from an input that is being held. Update must run once per frame before any
 * query, because every query reads the snapshots it stores. Update also switches UsingController
 * between keyboard and gamepad according to which device was used last, and pauses the game when
 * the pad disconnects in controller mode. UsingThumbstick chooses whether the direction queries
 * read the left stick or the D-pad. Many gameplay queries report nothing while
 * Game1.player.RemoveControls is set, unless the game is paused.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace SYSAZA
{
    /// <summary>
    /// All state is static and shared by every caller, so a query made anywhere in a frame sees the
    /// same snapshot until the next Update.
    /// </summary>
    public static class Input
    {

        /// <summary>
        /// Current and previous states start as the same reading taken when the type is
        /// initialised, so an edge query made before the first Update compares two equal states and
        /// reports no press.
        /// </summary>
        static MouseState mouse = Mouse.GetState();
        static MouseState mousePrev = Mouse.GetState();
        /// <summary>
        /// The keyboard and gamepad snapshots are public, so other code can read them directly or
        /// overwrite them, and that changes what every query returns until the next Update.
        /// </summary>
        public static KeyboardState kbs = Keyboard.GetState();
        public static KeyboardState pkbs = Keyboard.GetState();
        public static GamePadState gps = GamePad.GetState(PlayerIndex.One);
        public static GamePadState pgps = GamePad.GetState(PlayerIndex.One);
        /// <summary>
        /// Update resets this to false every frame, so setting it after Update silences
        /// PressedInteract and PressedUp for the rest of that frame only.
        /// </summary>
        public static bool byPass = false;
        /// <summary>
        /// Set to 5 when the active device switches and lowered by one in each Update until it
        /// reaches zero. A switch in frame N leaves 4 after frame N+1's Update and 0 after frame
        /// N+5's, so a value above zero means a switch happened within the last five frames.
        /// </summary>
        public static int controllerBypassTimer = 0;
        public static int keyboardBypassTimer = 0;
        /// <summary>
        /// True makes the direction queries read the left stick and false makes them read the
        /// D-pad. PressedInteract and EnterExitMechSuit use the opposite source, so interact never
        /// comes from the same control that is steering.
        /// </summary>
        public static bool UsingThumbstick = true;
        /// <summary>
        /// Starts in keyboard mode. Only Update changes it in the code shown, as devices are used
        /// or the pad disconnects.
        /// </summary>
        public static bool UsingController = false;

        /// <summary>
        /// These live bindings are read on every query, so assigning a new key takes effect on the
        /// next call without any reload.
        /// </summary>
        public static Keys pauseKey = Keys.P;
        public static Keys mapKey = Keys.M;
        public static Keys leftKey = Keys.Left;
        public static Keys rightKey = Keys.Right;
        public static Keys upKey = Keys.Up;
        public static Keys downKey = Keys.Down;
        public static Keys jumpKey = Keys.Z;
        public static Keys shootKey = Keys.X;
        public static Keys secondaryShootKey = Keys.C;
        public static Keys grenadeKey = Keys.V;
        public static Keys interactKey = Keys.Space;
        public static Keys placeTeleportBeaconKey = Keys.S;
        public static Keys teleportKey = Keys.D;
        public static Keys showGunSwitcherKey = Keys.F;
        public static Keys dashKey = Keys.A;

        /// <summary>
        /// These start with the same values as the live bindings above. Assigning a live binding
        /// does not change them.
        /// </summary>
        public static Keys DEFAULTleftKey = Keys.Left;
        public static Keys DEFAULTrightKey = Keys.Right;
        public static Keys DEFAULTupKey = Keys.Up;
        public static Keys DEFAULTdownKey = Keys.Down;
        public static Keys DEFAULTjumpKey = Keys.Z;
        public static Keys DEFAULTshootKey = Keys.X;
        public static Keys DEFAULTsecondaryShootKey = Keys.C;
        public static Keys DEFAULTgrenadeKey = Keys.V;
        public static Keys DEFAULTinteractKey = Keys.Space;
        public static Keys DEFAULTplaceTeleportBeaconKey = Keys.S;
        public static Keys DEFAULTteleportKey = Keys.D;
        public static Keys DEFAULTshowGunSwitcherKey = Keys.F;
        public static Keys DEFAULTdashKey = Keys.A;


        public static void loadKeys(){

        }

      


        /// <summary>
        /// Saves values for keyboard and gamepad States and MouseStates
        /// </summary>
        public static void Update()
        {
            // The timers count down before the new states are read, and they stop at zero rather
            // than going negative.
            if (keyboardBypassTimer > 0)
                keyboardBypassTimer--;
            if (controllerBypassTimer > 0)
                controllerBypassTimer--;
            // Current must move to previous before the new reads. If the order were reversed,
            // previous would equal current and every press or release edge would read false.
            mousePrev = mouse;
            pkbs =kbs;
            pgps = gps;

            mouse = Microsoft.Xna.Framework.Input.Mouse.GetState();
            kbs = Microsoft.Xna.Framework.Input.Keyboard.GetState();
            gps = Microsoft.Xna.Framework.Input.GamePad.GetState(PlayerIndex.One);


            // Cleared each frame, so a suppression set by other code lasts only until the next
            // Update.
            byPass = false;

            // In keyboard mode, any face, shoulder, stick, start or back button, any D-pad
            // direction, a trigger past 0.2, or any stick axis beyond ±0.2 switches to the
            // controller. A left-stick X of 0.15 is treated as drift and ignored, while 0.25 makes
            // the switch.
            if (!UsingController)
            {
                if (gps.IsConnected)
                {
                    if (
                        gps.Buttons.A == ButtonState.Pressed ||
                        gps.Buttons.B == ButtonState.Pressed ||
                        gps.Buttons.X == ButtonState.Pressed ||
                        gps.Buttons.Y == ButtonState.Pressed ||
                        gps.Buttons.Start == ButtonState.Pressed ||
                        gps.Buttons.Back == ButtonState.Pressed ||
                        gps.Buttons.LeftShoulder == ButtonState.Pressed ||
                        gps.Buttons.RightShoulder == ButtonState.Pressed ||
                        gps.Buttons.LeftStick == ButtonState.Pressed ||
                        gps.Buttons.RightStick == ButtonState.Pressed ||
                        gps.Triggers.Left > 0.2f ||
                        gps.Triggers.Right > 0.2f ||
                        gps.DPad.Down == ButtonState.Pressed ||
                        gps.DPad.Left == ButtonState.Pressed ||
                        gps.DPad.Right == ButtonState.Pressed ||
                        gps.DPad.Up == ButtonState.Pressed ||
                        gps.ThumbSticks.Left.X > 0.2f ||
                        gps.ThumbSticks.Left.X < -0.2f ||
                        gps.ThumbSticks.Left.Y > 0.2f ||
                        gps.ThumbSticks.Left.Y < -0.2f ||
                        gps.ThumbSticks.Right.X > 0.2f ||
                        gps.ThumbSticks.Right.X < -0.2f ||
                        gps.ThumbSticks.Right.Y > 0.2f ||
                        gps.ThumbSticks.Right.Y < -0.2f
                        )
                    {
                        UsingController = true;
                        // Starts the five-frame window that marks a switch away from the keyboard.
                        keyboardBypassTimer = 5;
                    }
                }
            }
            else
            {
                // In controller mode a disconnected pad pauses the game and pauses the star sound
                // effect if it is playing. The check just below also returns to keyboard mode in
                // the same frame, so this runs once for each disconnect rather than every frame.
                if (!gps.IsConnected)
                {
                    Game1.pauser.PressedPause();
                    if (Game1.sfx_MarioStar.IsPlaying)
                        Game1.sfx_MarioStar.Pause();

                }

                // Any keyboard key held, or a lost pad, returns to keyboard mode. Mouse input does
                // not count.
                if (kbs.GetPressedKeys().Length > 0 || !gps.IsConnected)
                {
                    UsingController = false;
                    controllerBypassTimer = 5;
                }
            }
        }


        /// <summary>
        /// Returns the snapshot taken by the most recent Update.
        /// </summary>
        public static KeyboardState GetKeyboardState()
        {
            return kbs;
        }

        /// <summary>
        /// Returns the snapshot from the Update before the latest one, for callers that do their
        /// own edge tests.
        /// </summary>
        public static KeyboardState GetPreviousKeyboardState()
        {
            return pkbs;
        }

        /// <summary>
        /// True only on the first frame of the press. byPass silences it even if controls are not
        /// removed, and RemoveControls is not checked here.
        /// </summary>
        public static bool PressedInteract()
        {
            if (!byPass)
            {
                if (kbs.IsKeyDown(interactKey) && pkbs.IsKeyUp(interactKey))
                    return true;

                // The pad source is the opposite of the one the direction queries use: D-pad up
                // when the stick steers, and the stick when the D-pad steers.
                if (UsingThumbstick)
                {
                    if (gps.DPad.Up == ButtonState.Pressed && pgps.DPad.Up == ButtonState.Released)
                        return true;
                }

                if (!UsingThumbstick)
                {

                    // Edge test on a 0.7 threshold. With a previous Y of 0.5 and a current Y of
                    // 0.8 it is true; the next frame at 0.9 has a previous of 0.8, so it is false.
                    // A previous value of exactly 0.7 also blocks it.
                    if (gps.ThumbSticks.Left.Y > 0.7f && pgps.ThumbSticks.Left.Y < 0.7f)
                        return true;

                }

                return false;
            }
            else
                return false;
        }

        public static bool PressedBlaster()
        {
            // Shared guard: while the player's controls are removed the gameplay action reads
            // false, but a paused game still gets input so menus work.
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            // Reads shootKey (X by default) or the pad's X button, on the first frame of the press
            // only.
            if (kbs.IsKeyDown(shootKey) && pkbs.IsKeyUp(shootKey))
                return true;

            if (gps.Buttons.X == ButtonState.Pressed && !(pgps.Buttons.X == ButtonState.Pressed))
                return true;

            return false;
        }

        public static bool PressedShoot()
        {
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            // Reads secondaryShootKey (C by default) or the pad's Y button, not shootKey.
            if (kbs.IsKeyDown(secondaryShootKey) && pkbs.IsKeyUp(secondaryShootKey))
                return true;

            if (gps.Buttons.Y == ButtonState.Pressed && !(pgps.Buttons.Y == ButtonState.Pressed))
                return true;

            return false;
        }

        public static bool ThrowGrenade()
        {
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            // Reads grenadeKey or the pad's B button. The same B button also drives PressedB and
            // MenuBack.
            if (kbs.IsKeyDown(grenadeKey) && pkbs.IsKeyUp(grenadeKey))
                return true;

            if (gps.Buttons.B == ButtonState.Pressed && !(pgps.Buttons.B == ButtonState.Pressed))
                return true;

            return false;
        }

        public static bool PlaceTeleportBeacon() { 
        if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
        // The left trigger fires at 0.9 or above, but only if the previous reading was not above
        // 0.9. A previous of 0.85 and a current of 0.92 gives true; the next frame at 0.95 has a
        // previous of 0.92, so it gives false.
        if(gps.Triggers.Left >= 0.9f && !(pgps.Triggers.Left > 0.9f))
                return true;
        if (kbs.IsKeyDown(placeTeleportBeaconKey) && pkbs.IsKeyUp(placeTeleportBeaconKey))
            return true;
        
        return false;
    }

        public static bool Teleport()
        {
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            // Same trigger edge rule as PlaceTeleportBeacon, on the right trigger, checked before
            // the teleport key.
            if (gps.Triggers.Right >= 0.9f && !(pgps.Triggers.Right > 0.9f))
                return true;
            if (kbs.IsKeyDown(SYSAZA.Input.teleportKey) && pkbs.IsKeyUp(SYSAZA.Input.teleportKey))
                return true;

            return false;
        }

    public static bool ShowGunSwitcher()
    {
        // Held test rather than edge: true every frame the right bumper or the switcher key is
        // down.
        if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
        if (gps.Buttons.RightShoulder == ButtonState.Pressed)
            return true;
        if (SYSAZA.Input.IsKeyDown(SYSAZA.Input.showGunSwitcherKey))
            return true;
        return false;
    }

        public static bool PressedGunSwitcher()
        {
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            // First-frame version of ShowGunSwitcher. The right bumper also drives
            // PressedRightBumper.
            if (gps.Buttons.RightShoulder == ButtonState.Pressed
                && pgps.Buttons.RightShoulder == ButtonState.Released)
                return true;
            if(SYSAZA.Input.kbs.IsKeyDown(showGunSwitcherKey) && SYSAZA.Input.pkbs.IsKeyUp(showGunSwitcherKey))
            return true;
            return false;
        }

        public static bool PressedUp()
        {
            // The guard runs before the byPass check, so either one suppresses the result.
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            if (!byPass)
            {
                if (kbs.IsKeyDown(upKey) && pkbs.IsKeyUp(upKey))
                    return true;

                if (!UsingThumbstick)
                {
                    if (gps.DPad.Up == ButtonState.Pressed && pgps.DPad.Up == ButtonState.Released)
                        return true;
                }

                if (UsingThumbstick)
                {
                    // The stick's up edge uses 0.2. The horizontal edges below use 0.3, so a
                    // sideways tilt must be larger to register.
                    if (gps.ThumbSticks.Left.Y > 0.2f && pgps.ThumbSticks.Left.Y < 0.2f)
                        return true;

                }

                return false;
            }
            else
                return false;
        }
        public static bool PressedRight()
        {

            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            if (kbs.IsKeyDown(rightKey) && pkbs.IsKeyUp(rightKey))
                return true;

            if (!UsingThumbstick)
            {
                if (gps.DPad.Right == ButtonState.Pressed && pgps.DPad.Right == ButtonState.Released)
                    return true;
            }

            if (UsingThumbstick)
            {
                // Crossing from under 0.3 to over it counts as one press. A stick held at 0.5
                // returns true only on the frame it crossed.
                if (gps.ThumbSticks.Left.X > 0.3f && pgps.ThumbSticks.Left.X < 0.3f)
                    return true;

            }

            return false;
        }

        public static bool PressedLeft()
        {
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            if (kbs.IsKeyDown(leftKey) && pkbs.IsKeyUp(leftKey))
                return true;

            if (!UsingThumbstick)
            {
                if (gps.DPad.Left == ButtonState.Pressed && pgps.DPad.Left == ButtonState.Released)
                    return true;
            }

            if (UsingThumbstick)
            {
                // Mirror of the right test: the X value must cross below -0.3 from above it.
                if (gps.ThumbSticks.Left.X < -0.3f && pgps.ThumbSticks.Left.X > -0.3f)
                    return true;

            }

            return false;
        }

        public static bool PressedDown()
        {
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            if (kbs.IsKeyDown(downKey) && pkbs.IsKeyUp(downKey))
                return true;

            if (!UsingThumbstick)
            {
                if (gps.DPad.Down == ButtonState.Pressed && pgps.DPad.Down == ButtonState.Released)
                    return true;
            }

            if (UsingThumbstick)
            {
                // The stick's down edge uses -0.2, matching the 0.2 used for up.
                if (gps.ThumbSticks.Left.Y < -0.2f && pgps.ThumbSticks.Left.Y > -0.2f)
                    return true;

            }

            return false;
        }

        public static bool PressedKSUp()
        {
            // Same as PressedUp, but with no RemoveControls guard and no byPass check, so it works
            // while gameplay controls are removed.
            if (kbs.IsKeyDown(upKey) && pkbs.IsKeyUp(upKey))
                return true;

            if (!UsingThumbstick)
            {
                if (gps.DPad.Up == ButtonState.Pressed && pgps.DPad.Up == ButtonState.Released)
                    return true;
            }

            if (UsingThumbstick)
            {
                if (gps.ThumbSticks.Left.Y > 0.2f && pgps.ThumbSticks.Left.Y < 0.2f)
                    return true;

            }

            return false;
        }

        public static bool PressedKSDown()
        {
            if (kbs.IsKeyDown(downKey) && pkbs.IsKeyUp(downKey))
                return true;

            if (!UsingThumbstick)
            {
                if (gps.DPad.Down == ButtonState.Pressed && pgps.DPad.Down == ButtonState.Released)
                    return true;
            }

            if (UsingThumbstick)
            {
                if (gps.ThumbSticks.Left.Y < -0.2f && pgps.ThumbSticks.Left.Y > -0.2f)
                    return true;

            }

            return false;
        }

        public static bool PressedKSRight()
        {
           
            // Unlike PressedRight, the stick threshold here is 0.2 and there is no RemoveControls
            // guard.
            if (kbs.IsKeyDown(rightKey) && pkbs.IsKeyUp(rightKey))
                return true;

            if (!UsingThumbstick)
            {
                if (gps.DPad.Right == ButtonState.Pressed && pgps.DPad.Right == ButtonState.Released)
                    return true;
            }

            if (UsingThumbstick)
            {
                if (gps.ThumbSticks.Left.X > 0.2f && pgps.ThumbSticks.Left.X < 0.2f)
                    return true;

            }

            return false;
        }

        public static bool PressedKSLeft()
        {
            if (kbs.IsKeyDown(leftKey) && pkbs.IsKeyUp(leftKey))
                return true;

            if (!UsingThumbstick)
            {
                if (gps.DPad.Left == ButtonState.Pressed && pgps.DPad.Left == ButtonState.Released)
                    return true;
            }

            if (UsingThumbstick)
            {
                // Stick threshold -0.2 and no guard, unlike PressedLeft's -0.3.
                if (gps.ThumbSticks.Left.X < -0.2f && pgps.ThumbSticks.Left.X > -0.2f)
                    return true;

            }

            return false;
        }

        public static bool PressingUp()
        {
            // Held test with no RemoveControls guard, while PressingRight and PressingLeft do
            // check it.
            if (kbs.IsKeyDown(upKey))
                return true;

            if (!UsingThumbstick)
            {
                if (gps.DPad.Up == ButtonState.Pressed)
                    return true;
            }

            if (UsingThumbstick)
            {
                if (gps.ThumbSticks.Left.Y > 0.2f)
                    return true;

            }

            return false;
        }

        public static bool PressingRight()
        {
            // Held test guarded by RemoveControls. The stick threshold is 0.2, lower than the 0.3
            // that PressedRight needs.
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            if (kbs.IsKeyDown(SYSAZA.Input.rightKey))
                return true;

            if (!UsingThumbstick)
            {
                if (gps.DPad.Right == ButtonState.Pressed)
                    return true;
            }

            if (UsingThumbstick)
            {
                if (gps.ThumbSticks.Left.X > 0.2f)
                    return true;

            }

            return false;
        }

        public static bool PressingLeft()
        {
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            if (kbs.IsKeyDown(leftKey))
                return true;

            if (!UsingThumbstick)
            {
                if (gps.DPad.Left == ButtonState.Pressed)
                    return true;
            }

            if (UsingThumbstick)
            {
                if (gps.ThumbSticks.Left.X < -0.2f)
                    return true;

            }

            return false;
        }

        public static bool PressingDown()
        {
            // Held down with no RemoveControls guard.
            if (kbs.IsKeyDown(downKey))
                return true;

            if (!UsingThumbstick)
            {
                if (gps.DPad.Down == ButtonState.Pressed)
                    return true;
            }

            if (UsingThumbstick)
            {
                if (gps.ThumbSticks.Left.Y < -0.2f)
                    return true;

            }

            return false;
        }


        public static bool PressingRightMS()
        {
            // Same as PressingRight without the RemoveControls guard.
            if (kbs.IsKeyDown(rightKey))
                return true;

            if (!UsingThumbstick)
            {
                if (gps.DPad.Right == ButtonState.Pressed)
                    return true;
            }

            if (UsingThumbstick)
            {
                if (gps.ThumbSticks.Left.X > 0.2f)
                    return true;

            }

            return false;
        }

        public static bool PressingLeftMS()
        {

            // Same as PressingLeft without the RemoveControls guard.
            if (kbs.IsKeyDown(leftKey))
                return true;

            if (!UsingThumbstick)
            {
                if (gps.DPad.Left == ButtonState.Pressed)
                    return true;
            }

            if (UsingThumbstick)
            {
                if (gps.ThumbSticks.Left.X < -0.2f)
                    return true;

            }

            return false;
        }

        public static bool NotPressingUp()
        {
            // True only when the key is up and the pad source chosen by UsingThumbstick is also
            // idle. It is not simply the negation of PressingUp, because neither has a deadzone
            // gap on this axis, yet both read only the active source.
            if (kbs.IsKeyUp(upKey))
            {
                if ((!UsingThumbstick && gps.DPad.Up == ButtonState.Released) || (UsingThumbstick && gps.ThumbSticks.Left.Y < 0.2f))
                {
                    return true;
                }

            }

            return false;
        }

        public static bool NotPressingRight()
        {
            if (kbs.IsKeyUp(rightKey))
            {
                // The stick test uses 0.3 while PressingRight uses 0.2, so an X of 0.25 makes both
                // PressingRight and NotPressingRight true in the same frame.
                if ((!UsingThumbstick && gps.DPad.Right == ButtonState.Released) || (UsingThumbstick && gps.ThumbSticks.Left.X < 0.3f))
                {
                    return true;
                }

            }

            return false;
        }

        public static bool NotPressingLeft()
        {
            if (kbs.IsKeyUp(leftKey))
            {
                // Mirror of NotPressingRight: an X of -0.25 counts as both pressing and not
                // pressing left.
                if ((!UsingThumbstick && gps.DPad.Left == ButtonState.Released) || (UsingThumbstick && gps.ThumbSticks.Left.X > -0.3f))
                {
                    return true;

                }

            }

            return false;
        }

        public static bool NotPressingDown()
        {
            if (kbs.IsKeyUp(downKey))
            {
                // The stick counts as released above -0.2, the same threshold PressingDown uses,
                // so the two never overlap.
                if ((!UsingThumbstick && gps.DPad.Down == ButtonState.Released) || (UsingThumbstick && gps.ThumbSticks.Left.Y > -0.2f))
                {
                    return true;
                }

            }

            return false;
        }

        public static bool PressedAnyUpKey()
        {
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            // Checks the key, the D-pad and the stick together, whatever UsingThumbstick says. The
            // stick needs to cross 0.7, a much larger tilt than the 0.2 the direction queries use.
            if (kbs.IsKeyDown(upKey) && pkbs.IsKeyUp(upKey))
                return true;

            if (gps.DPad.Up == ButtonState.Pressed && pgps.DPad.Up == ButtonState.Released)
                return true;

            if (gps.ThumbSticks.Left.Y > 0.7f && pgps.ThumbSticks.Left.Y < 0.7f)
                return true;

            return false;
        }

        public static bool PressedAnyRightKey()
        {
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            // Same three-source check for right, with the 0.7 stick edge.
            if (kbs.IsKeyDown(SYSAZA.Input.rightKey) && pkbs.IsKeyUp(SYSAZA.Input.rightKey))
                return true;

            if (gps.DPad.Right == ButtonState.Pressed && pgps.DPad.Right == ButtonState.Released)
                return true;

            if (gps.ThumbSticks.Left.X > 0.7f && pgps.ThumbSticks.Left.X < 0.7f)
                return true;

            return false;
        }

        public static bool PressedAnyLeftKey()
        {
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            // Same three-source check for left. The stick must cross below -0.7 from above it.
            if (kbs.IsKeyDown(leftKey) && pkbs.IsKeyUp(leftKey))
                return true;

            if (gps.DPad.Left == ButtonState.Pressed && pgps.DPad.Left == ButtonState.Released)
                return true;

            if (gps.ThumbSticks.Left.X < -0.7f && pgps.ThumbSticks.Left.X > -0.7f)
                return true;

            return false;
        }

        public static bool PressedAnyDownKey()
        {
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            // Same three-source check for down, with the -0.7 stick edge.
            if (kbs.IsKeyDown(downKey) && pkbs.IsKeyUp(downKey))
                return true;

            if (gps.DPad.Down == ButtonState.Pressed && pgps.DPad.Down == ButtonState.Released)
                return true;

            if (gps.ThumbSticks.Left.Y < -0.7f && pgps.ThumbSticks.Left.Y > -0.7f)
                return true;

            return false;
        }

        public static bool PressedDialogA(){

            // Pad A edge with no RemoveControls guard, so it still responds while gameplay
            // controls are removed.
            if (gps.Buttons.A == ButtonState.Pressed && pgps.Buttons.A == ButtonState.Released)
                return true;
            return false;

        }

        public static bool PressedA()
        {
            // Raw pad A edge under the gameplay guard, with no keyboard equivalent.
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
                if (gps.Buttons.A == ButtonState.Pressed && pgps.Buttons.A == ButtonState.Released)
                    return true;

            return false;
        }

        public static bool PressedB()
        {
            // Raw pad B edge under the gameplay guard.
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            if (gps.Buttons.B == ButtonState.Pressed && pgps.Buttons.B == ButtonState.Released)
                return true;

            return false;
        }

        public static bool PressedX()
        {
            // Raw pad X edge under the gameplay guard.
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            if (gps.Buttons.X == ButtonState.Pressed && pgps.Buttons.X == ButtonState.Released)
                return true;

            return false;
        }

        public static bool PressedY()
        {
            // Raw pad Y edge under the gameplay guard.
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            if (gps.Buttons.Y == ButtonState.Pressed && pgps.Buttons.Y == ButtonState.Released)
                return true;

            return false;
        }
        public static bool PressedStart()
        {
            // Guarded Start edge. PressedPause reads Start without the guard.
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            if (gps.Buttons.Start == ButtonState.Pressed && pgps.Buttons.Start == ButtonState.Released)
                return true;

            return false;
        }
        public static bool PressedBack()
        {
            // Guarded Back edge. PressedMap and MenuBack read Back without the guard.
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            if (gps.Buttons.Back == ButtonState.Pressed && pgps.Buttons.Back == ButtonState.Released)
                return true;

            return false;
        }

        public static bool PressedLeftBumper()
        {
            // Guarded left bumper edge. The same press also satisfies PressedDash.
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            if (gps.Buttons.LeftShoulder == ButtonState.Pressed && pgps.Buttons.LeftShoulder == ButtonState.Released)
                return true;

            return false;
        }
        public static bool PressedRightBumper()
        {
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            // Guarded right bumper edge, identical to the pad half of PressedGunSwitcher.
            if (gps.Buttons.RightShoulder == ButtonState.Pressed && pgps.Buttons.RightShoulder == ButtonState.Released)
                return true;

            return false;
        }

        public static bool PressedJump()
        {
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            // jumpKey or pad A on the first frame, so holding the button does not jump again.
            if (SYSAZA.Input.kbs.IsKeyDown(jumpKey) && SYSAZA.Input.pkbs.IsKeyUp(jumpKey))
                return true;

            if (gps.Buttons.A == ButtonState.Pressed && pgps.Buttons.A == ButtonState.Released)
                return true;

            return false;

        }

        public static bool PressingJump()
        {
            // Held version of PressedJump, true every frame either input is down.
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            if (SYSAZA.Input.kbs.IsKeyDown(jumpKey))
                return true;
            if (gps.Buttons.A == ButtonState.Pressed)
                return true;

            return false;
        }

        public static bool NotPressingJump()
        {
            // Under the guard this also returns false, so while controls are removed the jump is
            // reported neither as pressed nor as released.
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            if (SYSAZA.Input.kbs.IsKeyUp(jumpKey))
                if (gps.Buttons.A == ButtonState.Released)
                    return true;

            return false;
        }

        internal static bool PressedDash()
        {
            if (Game1.player.RemoveControls && !Game1.pauser.isPaused) return false;
            // dashKey or the left bumper, first frame only.
            if (kbs.IsKeyDown(dashKey) && pkbs.IsKeyUp(dashKey))
                return true;

            if (gps.Buttons.LeftShoulder == ButtonState.Pressed && pgps.Buttons.LeftShoulder == ButtonState.Released)
                return true;

            return false;
        }
        public static bool PressedPause()
        {
            // No RemoveControls guard, so pausing works even while gameplay controls are removed.
            if (kbs.IsKeyDown(pauseKey) && pkbs.IsKeyUp(pauseKey))
                return true;

            if (gps.Buttons.Start == ButtonState.Pressed && pgps.Buttons.Start == ButtonState.Released)
                return true;

            return false;
        }

        public static bool PressedMap()
        {
            // mapKey or the Back button, with no guard.
            if (kbs.IsKeyDown(mapKey) && pkbs.IsKeyUp(mapKey))
                return true;

            if (gps.Buttons.Back == ButtonState.Pressed && pgps.Buttons.Back == ButtonState.Released)
                return true;
            return false;
        }




        internal static bool ResetGame()
        {
            // Held four-input combination, with both triggers above 0.9 and both bumpers down. It
            // is not an edge test, so it stays true every frame the combination is held.
            if (gps.Triggers.Left > 0.9f
                && gps.Triggers.Right > 0.9f
                && gps.Buttons.LeftShoulder == ButtonState.Pressed
                && gps.Buttons.RightShoulder == ButtonState.Pressed)
                return true;

            return false;
        }

        internal static bool MenuSelect()
        {
            // Uses the fixed Space and Enter keys, not the rebindable bindings, so menus keep
            // working after a rebind.
            if (kbs.IsKeyDown(Keys.Space) && pkbs.IsKeyUp(Keys.Space))
                return true;
            if (kbs.IsKeyDown(Keys.Enter) && pkbs.IsKeyUp(Keys.Enter))
                return true;

            if (gps.Buttons.A == ButtonState.Pressed && pgps.Buttons.A == ButtonState.Released)
                return true;
            return false;
        }

        internal static bool MenuBack()
        {
            // Fixed B, Escape and Backspace keys, or the pad's B or Back, each as a first-frame
            // edge.
            if (kbs.IsKeyDown(Keys.B) && pkbs.IsKeyUp(Keys.B))
                return true;
            if (kbs.IsKeyDown(Keys.Escape) && pkbs.IsKeyUp(Keys.Escape))
                return true;
            if (kbs.IsKeyDown(Keys.Back) && pkbs.IsKeyUp(Keys.Back))
                return true;

            if (gps.Buttons.B == ButtonState.Pressed && pgps.Buttons.B == ButtonState.Released)
                return true;
            if (gps.Buttons.Back == ButtonState.Pressed && pgps.Buttons.Back == ButtonState.Released)
                return true;
            return false;
        }

        public static bool PressedRecordStop() {

            // Fixed C key, which is also the default secondaryShootKey, so with default bindings
            // one press satisfies both queries.
            if (kbs.IsKeyDown(Keys.C) && pkbs.IsKeyUp(Keys.C))
                return true;
            if (gps.Buttons.X == ButtonState.Pressed && pgps.Buttons.X == ButtonState.Released)
                return true;


            return false;
        
        }

        public static bool PressedJumpMS()
        {
            // Same as PressedJump but without the RemoveControls guard.
            if (SYSAZA.Input.kbs.IsKeyDown(jumpKey) && SYSAZA.Input.pkbs.IsKeyUp(jumpKey))
                return true;

            if (gps.Buttons.A == ButtonState.Pressed && pgps.Buttons.A == ButtonState.Released)
                return true;
            return false;


        }

        public static bool NotPressingJumpMS()
        {
            // Same as NotPressingJump but without the guard, so it can return true while controls
            // are removed.
            if (SYSAZA.Input.kbs.IsKeyUp(jumpKey))
                if (gps.Buttons.A == ButtonState.Released)
                    return true;

            return false;
        }

        public static bool PressedShootMS()
        {
            // Same as PressedBlaster but without the guard.
            if (SYSAZA.Input.kbs.IsKeyDown(shootKey) && SYSAZA.Input.pkbs.IsKeyUp(shootKey))
                return true;

            if (gps.Buttons.X == ButtonState.Pressed && pgps.Buttons.X == ButtonState.Released)
                return true;

            return false;

        }

        internal static bool EnterExitMechSuit()
        {
            // Same sources as PressedInteract, but byPass does not silence it.
            if (kbs.IsKeyDown(interactKey) && pkbs.IsKeyUp(interactKey))
                return true;

            if (UsingThumbstick)
            {
                if (gps.DPad.Up == ButtonState.Pressed && pgps.DPad.Up == ButtonState.Released)
                    return true;
            }

            if (!UsingThumbstick)
            {

                if (gps.ThumbSticks.Left.Y > 0.7f && pgps.ThumbSticks.Left.Y < 0.7f)
                    return true;

            }

            return false;
        }


        internal static bool MechSuitSwipe()
        {
            // Same inputs as PressedShoot, secondaryShootKey or pad Y, with no guard.
            if (kbs.IsKeyDown(secondaryShootKey) && pkbs.IsKeyUp(secondaryShootKey))
                return true;

            if (gps.Buttons.Y == ButtonState.Pressed && pgps.Buttons.Y == ButtonState.Released)
                return true;

            return false;
        }

        /// <summary>
        /// Held test on the current keyboard snapshot for any key, not only the bindings.
        /// </summary>
        public static bool IsKeyDown(Keys key)
        {
            return kbs.IsKeyDown(key);
        }

        public static bool IsKeyUp(Keys key)
        {
            return kbs.IsKeyUp(key);
        }

        /// <summary>
        /// True only on the frame the key goes down.
        /// </summary>
        public static bool KeyPressed(Keys key)
        {
            return (kbs.IsKeyDown(key) && pkbs.IsKeyUp(key));

        }

        /// <summary>
        /// True only on the frame the key comes up, the reverse of KeyPressed.
        /// </summary>
        public static bool KeyReleased(Keys key)
        {
            return (pkbs.IsKeyDown(key) && kbs.IsKeyUp(key));

        }




        /// <summary>
        /// Compares the wheel's cumulative value between frames. A previous value of 240 and a
        /// current value of 120 reads as scrolling down, and an equal value reads as neither
        /// direction.
        /// </summary>
        public static bool MouseScrollDown
        {
            get
            {
                if (mouse.ScrollWheelValue < mousePrev.ScrollWheelValue)
                    return true;
                else
                    return false;
            }
        }

        public static bool MouseScrollUp
        {
            get
            {
                // A current value above the previous one reads as scrolling up.
                if (mouse.ScrollWheelValue > mousePrev.ScrollWheelValue)
                    return true;
                else
                    return false;
            }
        }


        public static bool MouseLeftButtonPressed
        {
            get
            {
                // First-frame left click. MouseLeftButtonTapped below returns exactly the same
                // test.
                return ((mouse.LeftButton == ButtonState.Pressed) && (mousePrev.LeftButton == ButtonState.Released));
            }
        }

        public static bool MouseLeftButtonTapped
        {
            get
            {
                // Identical to MouseLeftButtonPressed.
                return ((mouse.LeftButton == ButtonState.Pressed) && (mousePrev.LeftButton == ButtonState.Released));
            }
        }

        public static bool MouseRightButtonPressed
        {
            get
            {
                // First-frame right click. MouseRightButtonTapped returns the same test.
                return ((mouse.RightButton == ButtonState.Pressed) && (mousePrev.RightButton == ButtonState.Released));
            }
        }

        public static bool MouseRightButtonTapped
        {
            get
            {
                // Identical to MouseRightButtonPressed.
                return ((mouse.RightButton == ButtonState.Pressed) && (mousePrev.RightButton == ButtonState.Released));
            }
        }

        public static bool MouseRightButtonReleased
        {
            get
            {
                // True only on the frame the right button comes up.
                return ((mouse.RightButton == ButtonState.Released) && (mousePrev.RightButton == ButtonState.Pressed));
            }
        }

        public static bool MouseMiddleButtonTapped
        {
            get
            {
                // First-frame middle click.
                return ((mouse.MiddleButton == ButtonState.Pressed) && (mousePrev.MiddleButton == ButtonState.Released));
            }
        }


        public static bool MouseLeftButtonDown
        {
            get
            {
                // Held test, true every frame the left button is down.
                return ((mouse.LeftButton == ButtonState.Pressed));
            }
        }

        public static bool MouseRightButtonDown
        {
            get
            {
                // Held test for the right button.
                return ((mouse.RightButton == ButtonState.Pressed));
            }
        }

        public static bool MouseMiddleButtonDown
        {
            get
            {
                // Held test for the middle button.
                return ((mouse.MiddleButton == ButtonState.Pressed));
            }
        }


        public static Vector2 MousePosition
        {
            get
            {
                // Builds a new vector from the current snapshot on each read. It does not change
                // between Updates.
                return new Vector2(mouse.X, mouse.Y);
            }
        }
        public static Vector2 MousePrevPosition
        {
            get
            {
                // Position from the previous frame. Subtracting it from MousePosition gives the
                // mouse movement over the last frame.
                return new Vector2(mousePrev.X, mousePrev.Y);
            }
        }

    }
}
