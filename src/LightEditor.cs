/*
 * Runs an in-game light editor that, while debugging is set, reads keyboard and mouse input in
 * Update, draws its own overlay in Draw and writes the level's lights back to its map file in
 * Save. Holding Space puts Update into a camera mode that moves and zooms a free debug camera.
 * Otherwise Update edits Game1.CurrentLevel.Lights through static state on Game1 that it shares
 * with the rest of the program: selectedIndexes holds indexes into the light list,
 * subSelectedIndex is a position inside selectedIndexes (-1 for none), and pasteLights holds
 * copies whose positions are offsets from the cursor. A right-drag selects, a left click places or
 * pastes, and held letter keys with the arrows tune every selected light. Draw reads
 * selectingRectStart, which Update writes on a right-button press, and uses the same snapped
 * cursor point that placement uses. Save finds the "Lights" object group in the .tmx XML, replaces
 * its objects with one per light plus a dark-level entry, and writes the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA {
    /// <summary>
    /// Keeps instance state between frames: the debug camera target and zoom, the anchor for drag
    /// panning, the light-type cursor index and the anchor of a right-drag selection. Everything
    /// else it reads or changes lives on Game1 and LightTypes.
    /// </summary>
    public class LightEditor {

        /// <summary>
        /// Gate for both Update and Draw; when false neither does anything. Save does not check it
        /// itself.
        /// </summary>
        public bool debugging;
        /// <summary>
        /// Level position passed to Game1.Camera.Snap on every debugging frame; keys and a
        /// left-drag change it only while Space is held.
        /// </summary>
        public Vector2 debugCameraTarget = Vector2.Zero;
        /// <summary>
        /// Target that Space + period restores. Nothing in this class assigns it after
        /// initialisation, so it stays at zero unless it is set from outside.
        /// </summary>
        public Vector2 originalCameraPosition = Vector2.Zero;
        /// <summary>
        /// Zoom passed to Camera.Snap together with debugCameraTarget; Ctrl+Up/Down move it in 0.1
        /// steps and Space + period resets it to 1.
        /// </summary>
        public float debugZoom = 1f;
        /// <summary>
        /// Mouse position from the previous frame of a left-drag in camera mode; the difference to
        /// the current position is how far the camera target moves.
        /// </summary>
        Vector2 lastClickPosition = Vector2.Zero;

        /// <summary>
        /// Index into LightTypes.lighttypes for the type shown at the cursor. It wraps at both ends
        /// when scrolled, so it always stays a valid index.
        /// </summary>
        int scrollNum = 0;

        /// <summary>
        /// Level-space point where the right button went down; Update uses it on release to build
        /// the selection rectangle, and Draw uses it to show that rectangle during the drag.
        /// </summary>
        Vector2 selectingRectStart = Vector2.Zero;

        /// <summary>
        /// Handles one frame of editor input. The dark level and shoulder light keys work in both
        /// modes; the rest splits on Space, with camera controls while it is held and light editing
        /// otherwise. In editing, the selected-lights block runs before the empty-selection block,
        /// so an action that empties the selection (copy, delete) lets the empty-selection code run
        /// in that same frame.
        /// </summary>
        public void Update(GameTime gameTime) {
            if(debugging)
            {
                // D0 steps darkLevel through 0, 1, 2, 3 and back to 0; Save writes the current
                // value into the map file.
                if (Input.KeyPressed(Keys.D0)) {
                    // cycle dark levels
                    Game1.darkLevel += 1;
                    if (Game1.darkLevel > 3) Game1.darkLevel = 0;
                }

                // D9 flips Game1.shoulderLight once per press, in either mode.
                if (Input.KeyPressed(Keys.D9)) {
                    // toggle shoulder light
                    Game1.shoulderLight =!Game1.shoulderLight;
                    
                }

                // camera movement
                Game1.Camera.Snap(debugCameraTarget, debugZoom);
                // The Camera.Snap call above runs on every debugging frame, edit mode included, so
                // the view stays where camera mode left it. Changes made below only show on the
                // next frame's Snap.
                if(Input.IsKeyDown(Keys.Space))
                {
                    // reset camera zoom
                    if(Input.KeyPressed(Keys.OemPeriod))
                    {
                        // Space + period returns the camera to originalCameraPosition at zoom 1.
                        debugCameraTarget = originalCameraPosition;
                        debugZoom = 1;
                    }
                    

                    // Ctrl, Shift and neither are exclusive: Ctrl+arrows zoom, Shift+WASD jump a
                    // whole step, and bare WASD scroll smoothly.
                    if(Input.IsKeyDown(Keys.LeftControl) || Input.IsKeyDown(Keys.RightControl))
                    {
                        // Each bound is tested before the 0.1 step is applied, so the value can
                        // reach a bound but a press is refused once it is at or past it.
                        if(Input.KeyPressed(Keys.Up)&&debugZoom<2)
                        {
                            debugZoom+=0.1f;
                        }
                        if(Input.KeyPressed(Keys.Down) && debugZoom > 0.5f)
                        {
                            debugZoom -= 0.1f;
                        }
                    }
                    else if(Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                    {
                        // Shift+WASD move the target by 1280 horizontally or 720 vertically once
                        // per key press, not per frame.
                        if (Input.KeyPressed(Keys.W))
                        {
                            debugCameraTarget.Y-=720;
                        }
                        if (Input.KeyPressed(Keys.S))
                        {
                            debugCameraTarget.Y += 720;
                        }
                        if (Input.KeyPressed(Keys.A))
                        {
                            debugCameraTarget.X -=1280;
                        }
                        if (Input.KeyPressed(Keys.D))
                        {
                            debugCameraTarget.X += 1280;
                        }
                    }
                    else
                    {
                        // Bare WASD are checked with IsKeyDown, so the target moves 12 units on
                        // every frame a key is held, and two keys held together move it
                        // diagonally.
                        if (Input.IsKeyDown(Keys.W))
                        {
                            debugCameraTarget.Y-=12;
                        }
                        if (Input.IsKeyDown(Keys.S))
                        {
                            debugCameraTarget.Y += 12;
                        }
                        if (Input.IsKeyDown(Keys.A))
                        {
                            debugCameraTarget.X -= 12;
                        }
                        if (Input.IsKeyDown(Keys.D))
                        {
                            debugCameraTarget.X += 12;
                        }
                    }
                    

                    // Left-drag panning: the press records an anchor, and each held frame moves
                    // the target by the mouse movement reversed and then re-anchors.
                    if(Input.MouseLeftButtonPressed)
                    {
                        lastClickPosition = Input.MousePosition;
                    }
                    else if(Input.MouseLeftButtonDown) { 
                       
                        // Example: anchor (500, 300) and mouse now at (520, 300) add (-20, 0). The
                        // target moves 20 left while the mouse moved 20 right, so the level
                        // appears to follow the cursor.
                        debugCameraTarget += lastClickPosition-Input.MousePosition;
                        lastClickPosition = Input.MousePosition;

                    }
                    else if(Input.MouseLeftButtonTapped)
                    {
                        // On MouseLeftButtonTapped the target is rounded to a multiple of 4 by
                        // adding 4 before integer division. For example, 13 gives 17 / 4 * 4 = 16,
                        // and an exact 12 also gives 16, so for non-negative values the result
                        // always lands above the old value.
                        debugCameraTarget.X = ((int)debugCameraTarget.X + 4) / 4 * 4;
                        debugCameraTarget.Y = ((int)debugCameraTarget.Y + 4) / 4 * 4;
                    }

                }
                else
                {
                    // cursorTarget is the template light drawn at the cursor and copied on a left
                    // click; it gets its Update call only in edit mode.
                    LightTypes.cursorTarget.Update(gameTime);

                    // cancel paste on copy key
                    if (Game1.pasteLights.Count > 0) { 
                        // While copies are pending, the copy key (plus or C) drops them and ends
                        // paste mode. If lights are selected as well, the copy block below refills
                        // the list later in the same frame.
                        if(Input.KeyPressed(Keys.OemPlus) || Input.KeyPressed(Keys.C))
                        { 
                            Game1.pasteLights.Clear();
                        }
                    }
                    // do stuff if a light is selected
                    if (Game1.selectedIndexes.Count>0)
                    {
                        // no light being moved or changed within sub selection, move set of lights as one
                        if (Game1.subSelectedIndex == -1)
                        {
                            // J enters sub-selection at the first selected light. That press does
                            // nothing else, because the per-light edits sit in the else branch.
                            if (Input.KeyPressed(Keys.J))
                            {
                                Game1.subSelectedIndex = 0;
                            }
                            else
                            {
                                // Every selected light gets the same edit: the outer loop walks
                                // the level list and the inner loop checks whether that index is
                                // selected. Property keys are tested in a fixed else-if order, so
                                // A outranks R, R outranks M, and so on, down to plain arrows
                                // moving the light. R, V, H, E, G and T act on the press frame
                                // only.
                                for (int i = 0; i < Game1.CurrentLevel.Lights.Count(); i++)
                                {
                                    for (int j = 0; j < Game1.selectedIndexes.Count; j++)
                                    {
                                        if (i == Game1.selectedIndexes[j])
                                        {

                                            // A + arrows adjust scrollPercent, which the selection
                                            // code further down uses to shift a light's hit
                                            // rectangle against the camera. Steps are 0.01, or 0.1
                                            // with left Shift only, and period zeroes both axes.
                                            if (Input.IsKeyDown(Keys.A))
                                            {
                                                float val = 0.01f;
                                                if (Input.IsKeyDown(Keys.LeftShift)) val = 0.1f;
                                                if (Input.KeyPressed(Keys.Up))
                                                {
                                                    Game1.CurrentLevel.Lights[i].scrollPercent.Y += val;
                                                }
                                                if (Input.KeyPressed(Keys.Down))
                                                {
                                                    Game1.CurrentLevel.Lights[i].scrollPercent.Y -= val;
                                                }
                                                if (Input.KeyPressed(Keys.Right))
                                                {
                                                    Game1.CurrentLevel.Lights[i].scrollPercent.X += val;
                                                }
                                                if (Input.KeyPressed(Keys.Left))
                                                {
                                                    Game1.CurrentLevel.Lights[i].scrollPercent.X -= val;
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    Game1.CurrentLevel.Lights[i].scrollPercent = Vector2.Zero;
                                                }
                                            }
                                            // rotation
                                            else if (Input.KeyPressed(Keys.R) && Input.IsKeyUp(Keys.LeftControl) && Input.IsKeyUp(Keys.RightControl))
                                            {
                                                // R turns the light by 90 per press and wraps past
                                                // 359 to 0, so rotation cycles 0, 90, 180, 270.
                                                // Ctrl+R is kept out of this branch.
                                                Game1.CurrentLevel.Lights[i].rotation += 90;
                                                if (Game1.CurrentLevel.Lights[i].rotation > 359) Game1.CurrentLevel.Lights[i].rotation = 0;
                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    Game1.CurrentLevel.Lights[i].rotation = 0;
                                                }
                                            }
                                            // opacity
                                            else if (Input.IsKeyDown(Keys.M))
                                            {
                                                // Opacity steps by 5 and wraps inside 1..255: 255 +
                                                // 5 = 260 becomes 1, and 1 - 5 = -4 becomes 255.
                                                // Period sets it to 1.
                                                if (Input.KeyPressed(Keys.Up))
                                                {
                                                    Game1.CurrentLevel.Lights[i].opacity += 5;
                                                }
                                                if (Input.KeyPressed(Keys.Down))
                                                {
                                                    Game1.CurrentLevel.Lights[i].opacity -= 5;
                                                }
                                                if (Game1.CurrentLevel.Lights[i].opacity < 1) Game1.CurrentLevel.Lights[i].opacity = 255;
                                                if (Game1.CurrentLevel.Lights[i].opacity > 255) Game1.CurrentLevel.Lights[i].opacity = 1;
                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    Game1.CurrentLevel.Lights[i].opacity = 1;
                                                }
                                            }
                                            // colour
                                            // red
                                            else if (Input.IsKeyDown(Keys.Q))
                                            {
                                                // Q + Up/Down step red by 5; W and Y below do the
                                                // same for green and blue.
                                                if (Input.KeyPressed(Keys.Up))
                                                {
                                                    Game1.CurrentLevel.Lights[i].colour.R += 5;
                                                }
                                                if (Input.KeyPressed(Keys.Down))
                                                {
                                                    Game1.CurrentLevel.Lights[i].colour.R -= 5;
                                                }

                                                // A channel that reads 4 is raised to 5. If the
                                                // channels wrap as bytes, 255 + 5 lands on 4, so
                                                // this keeps upward steps on multiples of 5. Period
                                                // then flips the channel between 255 and 0.
                                                if (Game1.CurrentLevel.Lights[i].colour.R == 4) Game1.CurrentLevel.Lights[i].colour.R = 5;


                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    if (Game1.CurrentLevel.Lights[i].colour.R == 255) Game1.CurrentLevel.Lights[i].colour.R = 0;
                                                    else Game1.CurrentLevel.Lights[i].colour.R = 255;
                                                }
                                            }
                                            // green
                                            else if (Input.IsKeyDown(Keys.W))
                                            {
                                                // Green uses the same 5 step, the same 4-to-5
                                                // correction and the same period toggle as red.
                                                if (Input.KeyPressed(Keys.Up))
                                                {
                                                    Game1.CurrentLevel.Lights[i].colour.G += 5;
                                                }
                                                if (Input.KeyPressed(Keys.Down))
                                                {
                                                    Game1.CurrentLevel.Lights[i].colour.G -= 5;
                                                }

                                                if (Game1.CurrentLevel.Lights[i].colour.G == 4) Game1.CurrentLevel.Lights[i].colour.G = 5;


                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    if (Game1.CurrentLevel.Lights[i].colour.G == 255) Game1.CurrentLevel.Lights[i].colour.G = 0;
                                                    else Game1.CurrentLevel.Lights[i].colour.G = 255;
                                                }
                                            }
                                            // blue
                                            else if (Input.IsKeyDown(Keys.Y))
                                            {
                                                // Blue uses the same 5 step, the same 4-to-5
                                                // correction and the same period toggle as red.
                                                if (Input.KeyPressed(Keys.Up))
                                                {
                                                    Game1.CurrentLevel.Lights[i].colour.B += 5;
                                                }
                                                if (Input.KeyPressed(Keys.Down))
                                                {
                                                    Game1.CurrentLevel.Lights[i].colour.B -= 5;
                                                }

                                                if (Game1.CurrentLevel.Lights[i].colour.B == 4) Game1.CurrentLevel.Lights[i].colour.B = 5;


                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    if (Game1.CurrentLevel.Lights[i].colour.B == 255) Game1.CurrentLevel.Lights[i].colour.B = 0;
                                                    else Game1.CurrentLevel.Lights[i].colour.B = 255;
                                                }
                                            }
                                            // flip vertically
                                            else if (Input.KeyPressed(Keys.V))
                                            {
                                                // V flips flipVertically on each press; H below does
                                                // the same for flipHorizontally.
                                                if (Game1.CurrentLevel.Lights[i].flipVertically) Game1.CurrentLevel.Lights[i].flipVertically = false;
                                                else Game1.CurrentLevel.Lights[i].flipVertically = true;

                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    Game1.CurrentLevel.Lights[i].flipVertically = false;
                                                }
                                            }
                                            // flip horizontally
                                            else if (Input.KeyPressed(Keys.H))
                                            {
                                                if (Game1.CurrentLevel.Lights[i].flipHorizontally) Game1.CurrentLevel.Lights[i].flipHorizontally = false;
                                                else Game1.CurrentLevel.Lights[i].flipHorizontally = true;

                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    Game1.CurrentLevel.Lights[i].flipHorizontally = false;
                                                }
                                            }
                                            // flicker
                                            else if (Input.IsKeyDown(Keys.K))
                                            {
                                                // K + arrows change flickerPercent by 1, or 5 with
                                                // either Shift, and the result is clamped to 0..200
                                                // after every change. Period zeroes it.
                                                int value = 1;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) value = 5;
                                                if (Input.KeyPressed(Keys.Up))
                                                {
                                                    Game1.CurrentLevel.Lights[i].flickerPercent += value;
                                                }
                                                if (Input.KeyPressed(Keys.Down))
                                                {
                                                    Game1.CurrentLevel.Lights[i].flickerPercent -= value;
                                                }

                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    Game1.CurrentLevel.Lights[i].flickerPercent = 0;
                                                }

                                                if (Game1.CurrentLevel.Lights[i].flickerPercent < 0) Game1.CurrentLevel.Lights[i].flickerPercent = 0;
                                                if (Game1.CurrentLevel.Lights[i].flickerPercent > 200) Game1.CurrentLevel.Lights[i].flickerPercent = 200;
                                            }
                                            // does rotate
                                            else if (Input.KeyPressed(Keys.E))
                                            {
                                                // E toggles doesRotate. Switching it off also zeroes
                                                // rotationSpeed, so turning rotation back on starts
                                                // from a stopped speed.
                                                if (Game1.CurrentLevel.Lights[i].doesRotate)
                                                {
                                                    Game1.CurrentLevel.Lights[i].doesRotate = false;
                                                    Game1.CurrentLevel.Lights[i].rotationSpeed = 0;
                                                }
                                                else Game1.CurrentLevel.Lights[i].doesRotate = true;



                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    Game1.CurrentLevel.Lights[i].doesRotate = false;
                                                    Game1.CurrentLevel.Lights[i].rotationSpeed = 0;
                                                }
                                            }
                                            // FPS
                                            else if (Input.IsKeyDown(Keys.F))
                                            {
                                                // F + arrows or the mouse wheel change fps by 1, or
                                                // 5 with Shift. A decrease only happens while fps is
                                                // above 0, and period sets it to 6.
                                                int value = 1;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) value = 5;
                                                if (Input.KeyPressed(Keys.Up) || Input.MouseScrollUp)
                                                {
                                                    Game1.CurrentLevel.Lights[i].fps += value;
                                                }
                                                if (Input.KeyPressed(Keys.Down) || Input.MouseScrollDown)
                                                {
                                                    if (Game1.CurrentLevel.Lights[i].fps > 0)
                                                    {
                                                        Game1.CurrentLevel.Lights[i].fps -= value;

                                                    }
                                                }

                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    Game1.CurrentLevel.Lights[i].fps = 6;
                                                }
                                            }
                                            // ping pongs
                                            else if (Input.KeyPressed(Keys.G))
                                            {
                                                // G toggles pingPong on each press.
                                                if (Game1.CurrentLevel.Lights[i].pingPong)
                                                {
                                                    Game1.CurrentLevel.Lights[i].pingPong = false;
                                                }
                                                else Game1.CurrentLevel.Lights[i].pingPong = true;
                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    Game1.CurrentLevel.Lights[i].pingPong = false;
                                                }
                                            }
                                            // rotation speed
                                            else if (Input.IsKeyDown(Keys.N))
                                            {
                                                // N + arrows change rotationSpeed with no clamp, by
                                                // 0.1 per press or by the finer 0.01 with Shift.
                                                // Period stops the rotation.
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                                {
                                                    if (Input.KeyPressed(Keys.Up))
                                                    {
                                                        Game1.CurrentLevel.Lights[i].rotationSpeed += 0.01f;
                                                    }
                                                    if (Input.KeyPressed(Keys.Down))
                                                    {
                                                        Game1.CurrentLevel.Lights[i].rotationSpeed -= 0.01f;
                                                    }
                                                }

                                                else
                                                {
                                                    if (Input.KeyPressed(Keys.Up))
                                                    {
                                                        Game1.CurrentLevel.Lights[i].rotationSpeed += 0.1f;
                                                    }
                                                    if (Input.KeyPressed(Keys.Down))
                                                    {
                                                        Game1.CurrentLevel.Lights[i].rotationSpeed -= 0.1f;
                                                    }
                                                }


                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    Game1.CurrentLevel.Lights[i].rotationSpeed = 0;
                                                }
                                            }
                                            // intensity
                                            else if (Input.IsKeyDown(Keys.I))
                                            {

                                                // I + arrows keep intensity within 1..8 by checking
                                                // the bound before each step of 1. Intensity also
                                                // decides which light wins a small click-selection
                                                // further down.
                                                if (Input.KeyPressed(Keys.Up) && Game1.CurrentLevel.Lights[i].intensity < 8)
                                                {
                                                    Game1.CurrentLevel.Lights[i].intensity += 1;
                                                }
                                                if (Input.KeyPressed(Keys.Down) && Game1.CurrentLevel.Lights[i].intensity > 1)
                                                {
                                                    Game1.CurrentLevel.Lights[i].intensity -= 1;
                                                }
                                            }
                                            // start random
                                            else if (Input.KeyPressed(Keys.T))
                                            {
                                                // T toggles startRandom on each press.
                                                if (Game1.CurrentLevel.Lights[i].startRandom) Game1.CurrentLevel.Lights[i].startRandom = false;
                                                else Game1.CurrentLevel.Lights[i].startRandom = true;
                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    Game1.CurrentLevel.Lights[i].startRandom = false;
                                                }
                                            }
                                            // fade speeds
                                            else if (Input.IsKeyDown(Keys.B))
                                            {
                                                // B: Up/Down change fadeInSpeed and Right/Left
                                                // change fadeOutSpeed, by 0.1 each. Both are floored
                                                // at 0 afterwards, and period sets both to 1.
                                                if (Input.KeyPressed(Keys.Up))
                                                {
                                                    Game1.CurrentLevel.Lights[i].fadeInSpeed += 0.1f;
                                                }
                                                if (Input.KeyPressed(Keys.Down))
                                                {
                                                    Game1.CurrentLevel.Lights[i].fadeInSpeed -= 0.1f;
                                                }
                                                if (Input.KeyPressed(Keys.Right))
                                                {
                                                    Game1.CurrentLevel.Lights[i].fadeOutSpeed += 0.1f;
                                                }
                                                if (Input.KeyPressed(Keys.Left))
                                                {
                                                    Game1.CurrentLevel.Lights[i].fadeOutSpeed -= 0.1f;
                                                }

                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    Game1.CurrentLevel.Lights[i].fadeInSpeed = 1f;
                                                    Game1.CurrentLevel.Lights[i].fadeOutSpeed = 1f;
                                                }



                                                if (Game1.CurrentLevel.Lights[i].fadeInSpeed < 0) Game1.CurrentLevel.Lights[i].fadeInSpeed = 0;
                                                if (Game1.CurrentLevel.Lights[i].fadeOutSpeed < 0) Game1.CurrentLevel.Lights[i].fadeOutSpeed = 0;
                                            }
                                            // min and max opacity
                                            else if (Input.IsKeyDown(Keys.O))
                                            {
                                                // O: Up/Down change minOpacity and Right/Left change
                                                // maxOpacity. The step is 5, and Shift gives the
                                                // finer 1, which is the reverse of the flicker and
                                                // fps keys.
                                                int value = 5;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) value = 1;
                                                if (Input.KeyPressed(Keys.Up))
                                                {
                                                    Game1.CurrentLevel.Lights[i].minOpacity += value;
                                                }
                                                if (Input.KeyPressed(Keys.Down))
                                                {
                                                    Game1.CurrentLevel.Lights[i].minOpacity -= value;
                                                }
                                                if (Input.KeyPressed(Keys.Right))
                                                {
                                                    Game1.CurrentLevel.Lights[i].maxOpacity += value;
                                                }
                                                if (Input.KeyPressed(Keys.Left))
                                                {
                                                    Game1.CurrentLevel.Lights[i].maxOpacity -= value;
                                                }

                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    Game1.CurrentLevel.Lights[i].minOpacity = 255;
                                                    Game1.CurrentLevel.Lights[i].maxOpacity = 255;
                                                }

                                                // Both values wrap within 1..255 the same way
                                                // opacity does, and period sets both to 255. The two
                                                // are not compared with each other.
                                                if (Game1.CurrentLevel.Lights[i].minOpacity > 255) Game1.CurrentLevel.Lights[i].minOpacity = 1;
                                                if (Game1.CurrentLevel.Lights[i].minOpacity < 1) Game1.CurrentLevel.Lights[i].minOpacity = 255;
                                                if (Game1.CurrentLevel.Lights[i].maxOpacity > 255) Game1.CurrentLevel.Lights[i].maxOpacity = 1;
                                                if (Game1.CurrentLevel.Lights[i].maxOpacity < 1) Game1.CurrentLevel.Lights[i].maxOpacity = 255;
                                            }

                                            // pausing
                                            else if (Input.IsKeyDown(Keys.P))
                                            {
                                                // P: Up/Down change pauseOn and Right/Left change
                                                // pauseOff, by 10 or by 50 with Shift. No clamp is
                                                // applied, and period zeroes both.
                                                int value = 10;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) value = 50;
                                                if (Input.KeyPressed(Keys.Up))
                                                {
                                                    Game1.CurrentLevel.Lights[i].pauseOn += value;
                                                }
                                                if (Input.KeyPressed(Keys.Down))
                                                {
                                                    Game1.CurrentLevel.Lights[i].pauseOn -= value;
                                                }
                                                if (Input.KeyPressed(Keys.Right))
                                                {
                                                    Game1.CurrentLevel.Lights[i].pauseOff += value;
                                                }
                                                if (Input.KeyPressed(Keys.Left))
                                                {
                                                    Game1.CurrentLevel.Lights[i].pauseOff -= value;
                                                }



                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                {
                                                    Game1.CurrentLevel.Lights[i].pauseOn = 0;
                                                    Game1.CurrentLevel.Lights[i].pauseOff = 0;
                                                }

                                            }
                                            // coordinates
                                            else
                                            {
                                                // With no property key held, the arrows move the
                                                // light by 4, or by 64 with Shift. The else-if chain
                                                // handles one direction per frame, and Up decreases
                                                // Y.
                                                if (Input.KeyPressed(Keys.Right) && Input.IsKeyUp(Keys.Space))
                                                {
                                                    int num = 4;
                                                    if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift)) num = 64;
                                                    Game1.CurrentLevel.Lights[i].position.X += num;
                                                }
                                                else if (Input.KeyPressed(Keys.Left) && Input.IsKeyUp(Keys.Space))
                                                {
                                                    int num = 4;
                                                    if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift)) num = 64;
                                                    Game1.CurrentLevel.Lights[i].position.X -= num;
                                                }
                                                else if (Input.KeyPressed(Keys.Up) && Input.IsKeyUp(Keys.Space))
                                                {
                                                    int num = 4;
                                                    if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift)) num = 64;
                                                    Game1.CurrentLevel.Lights[i].position.Y -= num;
                                                }
                                                else if (Input.KeyPressed(Keys.Down) && Input.IsKeyUp(Keys.Space))
                                                {
                                                    int num = 4;
                                                    if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift)) num = 64;
                                                    Game1.CurrentLevel.Lights[i].position.Y += num;
                                                }
                                                // reset position
                                                else if (Input.KeyPressed(Keys.OemPeriod) && Input.IsKeyUp(Keys.Space))
                                                {
                                                    // snap to 64
                                                    Game1.CurrentLevel.Lights[i].position.X = (int)(Game1.CurrentLevel.Lights[i].position.X / 64) * 64;
                                                    // Period snaps both axes to a multiple of 64 through
                                                    // truncating division: 200 gives 3 * 64 = 192, and
                                                    // -70 gives -64 because the cast rounds toward zero.
                                                    Game1.CurrentLevel.Lights[i].position.Y = (int)(Game1.CurrentLevel.Lights[i].position.Y / 64) * 64;
                                                }
                                            }

                                        }
                                    }
                                }

                                // delete all
                                if (Input.KeyPressed(Keys.OemMinus) || Input.KeyPressed(Keys.D))
                                {
                                    // Delete (minus or D) gathers the selected Light objects first
                                    // and then removes them by reference. Removing by index one at
                                    // a time would shift every later index and remove the wrong
                                    // lights.
                                    List<Light> lightsToDelete = new List<Light>();
                                    foreach (int index in Game1.selectedIndexes)
                                    {

                                        lightsToDelete.Add(Game1.CurrentLevel.Lights[index]);
                                    }

                                    foreach (Light light in lightsToDelete)
                                    {
                                        Game1.CurrentLevel.Lights.Remove(light);
                                    }

                                    // Every stored index is stale after the removals, so the
                                    // selection has to be emptied.
                                    Game1.selectedIndexes.Clear();
                                    // turn off paste mode completely
                                    Game1.pasteLights.Clear();
                                }
                                // copy all
                                if (Input.KeyPressed(Keys.OemPlus) || Input.KeyPressed(Keys.C))
                                {
                                    // is paste mode
                                    Game1.pasteLights.Clear();
                                    // Copy (plus or C) fills pasteLights with one new Light per
                                    // selected light, copying its settings field by field. It then
                                    // empties the selection, so the empty-selection code handles
                                    // pasting.
                                    foreach (int index in Game1.selectedIndexes)
                                    {
                                        Light newLight = new Light();
                                        newLight.flickerPercent = Game1.CurrentLevel.Lights[index].flickerPercent;
                                        newLight.flipHorizontally = Game1.CurrentLevel.Lights[index].flipHorizontally;
                                        newLight.flipVertically = Game1.CurrentLevel.Lights[index].flipVertically;
                                        newLight.fps = Game1.CurrentLevel.Lights[index].fps;
                                        newLight.startFrame = Game1.CurrentLevel.Lights[index].startFrame;
                                        newLight.frameOrder = Game1.CurrentLevel.Lights[index].frameOrder;
                                        newLight.height = Game1.CurrentLevel.Lights[index].height;
                                        newLight.name = Game1.CurrentLevel.Lights[index].name;
                                        newLight.pingPong = Game1.CurrentLevel.Lights[index].pingPong;
                                        newLight.rotation = Game1.CurrentLevel.Lights[index].rotation;
                                        newLight.sprite = Game1.CurrentLevel.Lights[index].sprite;
                                        newLight.totalFrames = Game1.CurrentLevel.Lights[index].totalFrames;
                                        newLight.width = Game1.CurrentLevel.Lights[index].width;
                                        newLight.intensity = Game1.CurrentLevel.Lights[index].intensity;
                                        newLight.name = Game1.CurrentLevel.Lights[index].name;
                                        newLight.colour = Game1.CurrentLevel.Lights[index].colour;
                                        newLight.doesRotate = Game1.CurrentLevel.Lights[index].doesRotate;
                                        newLight.fadeInSpeed = Game1.CurrentLevel.Lights[index].fadeInSpeed;
                                        newLight.fadeOutSpeed = Game1.CurrentLevel.Lights[index].fadeOutSpeed;
                                        newLight.maxOpacity = Game1.CurrentLevel.Lights[index].maxOpacity;
                                        newLight.minOpacity = Game1.CurrentLevel.Lights[index].minOpacity;
                                        newLight.pauseOff = Game1.CurrentLevel.Lights[index].pauseOff;
                                        newLight.pauseOn = Game1.CurrentLevel.Lights[index].pauseOn;
                                        newLight.startRandom = Game1.CurrentLevel.Lights[index].startRandom;
                                        newLight.rotationSpeed = Game1.CurrentLevel.Lights[index].rotationSpeed;
                                        newLight.opacity = Game1.CurrentLevel.Lights[index].opacity;
                                        newLight.scrollPercent = Game1.CurrentLevel.Lights[index].scrollPercent;
                                        newLight.frameOrder = Game1.CurrentLevel.Lights[index].frameOrder;


                                        // pos is the level point under the cursor: the camera
                                        // centre minus (640, 360) plus the mouse position.
                                        // Placement and Draw use the same formula.
                                        Vector2 pos = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;

                                        // Truncated to multiples of 4, or to multiples of 64 while
                                        // Shift is held.
                                        int posX = ((int)(pos.X / 4) * 4);
                                        int posY = ((int)(pos.Y / 4) * 4);

                                        if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                        {

                                            posX = (posX / 64) * 64;
                                            posY = (posY / 64) * 64;
                                            pos.X = posX;
                                            pos.Y = posY;
                                        }
                                        // Each copy's position becomes an offset from the cursor:
                                        // cursor minus original, snapped to 4, then negated.
                                        // Example: cursor (400, 300) and light (420, 310) give
                                        // (-20, -10) and then (20, 10); a later paste with the
                                        // cursor at (1000, 500) places the light at (1020, 510).
                                        newLight.position.X = pos.X - Game1.CurrentLevel.Lights[index].position.X;
                                        newLight.position.Y = pos.Y - Game1.CurrentLevel.Lights[index].position.Y;

                                        newLight.position.X = (int)(newLight.position.X / 4) * 4;
                                        newLight.position.Y = (int)(newLight.position.Y / 4) * 4;

                                        newLight.position *= -1;

                                        Game1.pasteLights.Add(newLight);
                                    }
                                    // An empty selection is what switches the left click to
                                    // pasting and lets Draw show the copies under the cursor.
                                    Game1.selectedIndexes.Clear();

                                }


                            }
                        }
                        // single light selected to edit
                        else
                        {
                            // go back to selecting all
                            if (Input.KeyPressed(Keys.J))
                            {
                                // J leaves sub-selection, so the whole set is edited again.
                                Game1.subSelectedIndex = -1;
                            }
                            // move up and down
                            else if(Input.KeyPressed(Keys.OemCloseBrackets))
                            {
                                // ] advances subSelectedIndex and wraps to 0 after the last entry;
                                // [ below steps back and wraps to the last one. With three lights
                                // selected, 2 goes to 0 and 0 goes to 2.
                                if(Game1.subSelectedIndex < Game1.selectedIndexes.Count() - 1)
                                {
                                    Game1.subSelectedIndex += 1;
                                }
                                else
                                {
                                    Game1.subSelectedIndex = 0;
                                }
                            }
                            else if (Input.KeyPressed(Keys.OemOpenBrackets))
                            {
                                if (Game1.subSelectedIndex > 0)
                                {
                                    Game1.subSelectedIndex -= 1;
                                }
                                else
                                {
                                    Game1.subSelectedIndex = Game1.selectedIndexes.Count()-1;
                                }
                            }
                            // delete single
                            else if (Input.KeyPressed(Keys.OemMinus) || Input.KeyPressed(Keys.D))
                            {
                                // get indexes
                                List<Light> lightsToKeep = new List<Light>();
                                // Delete in sub-selection removes only one light. References to
                                // all selected lights are taken before RemoveAt, because that call
                                // moves every later light down one index.
                                foreach (int index in Game1.selectedIndexes)
                                {

                                    lightsToKeep.Add(Game1.CurrentLevel.Lights[index]);
                                }

                                // subSelectedIndex is a position inside selectedIndexes, so it is
                                // first mapped to a level index.
                                Game1.CurrentLevel.Lights.RemoveAt(Game1.selectedIndexes[Game1.subSelectedIndex]);

                                Game1.selectedIndexes.Clear();
                                // The selection is rebuilt by matching the saved references
                                // against the shortened list. Example: selection [2, 5, 7] with
                                // subSelectedIndex 1 removes index 5, the light at 7 moves to 6,
                                // and the rebuild gives [2, 6]; the removed light no longer
                                // matches anything.
                                for (int i = 0; i < Game1.CurrentLevel.Lights.Count; i++)
                                {
                                    foreach (Light light in lightsToKeep)
                                    {
                                        if (light == Game1.CurrentLevel.Lights[i]) Game1.selectedIndexes.Add(i);
                                    }
                                }

                                // Sub-selection ends after every single delete.
                                Game1.subSelectedIndex = -1;
                            }
                        }
                        
                    }
                    
                    // no light selected
                    if (Game1.selectedIndexes.Count == 0)
                    {
                        
                        // With nothing selected and no copies pending, the wheel or the bracket
                        // keys cycle the cursor light type. Example with five types: scrollNum 0
                        // scrolled down wraps to 4, and 4 scrolled up wraps to 0.
                        if (Game1.pasteLights.Count == 0)
                        {
                            // scroll through default lights
                            if (Input.MouseScrollDown || Input.KeyPressed(Keys.OemOpenBrackets))
                            {
                                scrollNum--;
                                if (scrollNum < 0) scrollNum = LightTypes.lighttypes.Length - 1;
                                // ReturnTile is given the chosen entry, and its result replaces
                                // cursorTarget, the object a left click copies from.
                                LightTypes.cursorTarget = LightTypes.ReturnTile(LightTypes.lighttypes[scrollNum]);

                            }
                            else if (Input.MouseScrollUp || Input.KeyPressed(Keys.OemCloseBrackets))
                            {
                                scrollNum++;
                                if (scrollNum > LightTypes.lighttypes.Length - 1) scrollNum = 0;
                                LightTypes.cursorTarget = LightTypes.ReturnTile(LightTypes.lighttypes[scrollNum]);
                            }


                        }
                        // add light
                        if (Input.MouseLeftButtonPressed)
                        {
                            Game1.selectedIndexes.Clear();
                            Game1.subSelectedIndex = -1;
                            // With copies pending, each one is stamped as a new Light at the
                            // cursor plus its stored offset. pasteLights is not cleared here, so
                            // each later click stamps the same group again.
                            if (Game1.pasteLights.Count() > 0) // paste light
                            {
                                foreach (Light lights in Game1.pasteLights)
                                {
                                    Light newLight = new Light();


                                    newLight.doesRotate = lights.doesRotate;
                                    newLight.flickerPercent = lights.flickerPercent;
                                    newLight.flipHorizontally = lights.flipHorizontally;
                                    newLight.flipVertically = lights.flipVertically;
                                    newLight.fps = lights.fps;
                                    newLight.startFrame = lights.startFrame;
                                    newLight.frameOrder = lights.frameOrder;
                                    newLight.startRandom = lights.startRandom;
                                    newLight.height = lights.height;
                                    newLight.name = lights.name;
                                    newLight.pingPong = lights.pingPong;
                                    newLight.rotation = lights.rotation;
                                    newLight.rotationSpeed = lights.rotationSpeed;
                                    newLight.sprite = lights.sprite;
                                    newLight.totalFrames = lights.totalFrames;
                                    newLight.width = lights.width;
                                    newLight.name = lights.name;
                                    newLight.intensity = lights.intensity;
                                    newLight.opacity = lights.opacity;
                                    newLight.fadeInSpeed = lights.fadeInSpeed;
                                    newLight.fadeOutSpeed = lights.fadeOutSpeed;
                                    newLight.minOpacity = lights.minOpacity;
                                    newLight.maxOpacity = lights.maxOpacity;
                                    newLight.pauseOn = lights.pauseOn;
                                    newLight.pauseOff = lights.pauseOff;
                                    newLight.colour = lights.colour;
                                    newLight.scrollPercent = lights.scrollPercent;
                                    newLight.frameOrder = lights.frameOrder;
                                    // snap to 4
                                    int posX = (int)((int)Game1.Camera.Center.X - 640 + (int)Input.MousePosition.X + lights.position.X);
                                    int posY = (int)((int)Game1.Camera.Center.Y - 360 + (int)Input.MousePosition.Y + lights.position.Y);

                                    // Shift snaps to 64 first, and the 4 snap after it then
                                    // changes nothing. Integer division truncates toward zero, so
                                    // -70 becomes -68 with the 4 snap alone.
                                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                    {
                                        posX = (posX / 64) * 64;
                                        posY = (posY / 64) * 64;
                                    }
                                    posX = (posX / 4) * 4;
                                    posY = (posY / 4) * 4;
                                    newLight.position.X =posX;
                                    newLight.position.Y = posY;

                                    Game1.CurrentLevel.Lights.Add(newLight);
                                }
                            }
                            else // add new
                            {
                                // Without copies, the new light takes its settings from
                                // cursorTarget and goes at the snapped cursor point.
                                Light newLight = new Light();

                                
                                newLight.doesRotate = LightTypes.cursorTarget.doesRotate;
                                newLight.flickerPercent = LightTypes.cursorTarget.flickerPercent;
                                newLight.flipHorizontally = LightTypes.cursorTarget.flipHorizontally;
                                newLight.flipVertically = LightTypes.cursorTarget.flipVertically;
                                newLight.fps = LightTypes.cursorTarget.fps;
                                newLight.startFrame = LightTypes.cursorTarget.startFrame;
                                newLight.startRandom = LightTypes.cursorTarget.startRandom;
                                newLight.frameOrder = LightTypes.cursorTarget.frameOrder;
                                newLight.height = LightTypes.cursorTarget.height;
                                newLight.name = LightTypes.cursorTarget.name;
                                newLight.pingPong = LightTypes.cursorTarget.pingPong;
                                newLight.rotation = LightTypes.cursorTarget.rotation;
                                newLight.rotationSpeed = LightTypes.cursorTarget.rotationSpeed;
                                newLight.sprite = LightTypes.cursorTarget.sprite;
                                newLight.totalFrames = LightTypes.cursorTarget.totalFrames;
                                newLight.width = LightTypes.cursorTarget.width;
                                newLight.name = LightTypes.cursorTarget.name;
                                newLight.intensity = LightTypes.cursorTarget.intensity;
                                newLight.opacity = LightTypes.cursorTarget.opacity;
                                newLight.fadeInSpeed = LightTypes.cursorTarget.fadeInSpeed;
                                newLight.fadeOutSpeed = LightTypes.cursorTarget.fadeOutSpeed;
                                newLight.minOpacity = LightTypes.cursorTarget.minOpacity;
                                newLight.maxOpacity = LightTypes.cursorTarget.maxOpacity;
                                newLight.pauseOn = LightTypes.cursorTarget.pauseOn;
                                newLight.pauseOff = LightTypes.cursorTarget.pauseOff;
                                newLight.colour = LightTypes.cursorTarget.colour;
                                newLight.scrollPercent = LightTypes.cursorTarget.scrollPercent;
                                newLight.frameOrder = LightTypes.cursorTarget.frameOrder;
                                // snap to 4

                                int posX = ((int)Game1.Camera.Center.X - 640) + (int)(Input.MousePosition.X);
                                int posY = ((int)Game1.Camera.Center.Y - 360) + (int)(Input.MousePosition.Y);

                                // The same 64-then-4 snapping as pasting, applied to the bare
                                // cursor point.
                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                {
                                    posX = (posX / 64) * 64;
                                    posY = (posY / 64) * 64;

                                }
                                posX = (posX / 4) * 4;
                                posY = (posY / 4) * 4;
                                newLight.position.X = posX;
                                newLight.position.Y = posY;

                                Game1.CurrentLevel.Lights.Add(newLight);
                            }
                        }

                    }
                    
                    // Any left press empties the selection. Placing only happens when the
                    // selection was already empty, so a click while lights are selected just
                    // deselects them, and the next click places.
                    if (Input.MouseLeftButtonPressed)
                    {
                        Game1.selectedIndexes.Clear();
                        Game1.subSelectedIndex = -1;
                    }

                    // right click rect selecting
                    if (Input.MouseRightButtonPressed)
                    {
                        // A right press starts a new selection: paste mode ends, the selection is
                        // emptied and the start point is stored in level coordinates.
                        if (Game1.pasteLights.Count > 0)
                        {
                            Game1.pasteLights.Clear();
                        }
                        // clear any previous lights collections
                        Game1.selectedIndexes.Clear();
                        selectingRectStart = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;

                        // checks if rect contains a light
                        for (int i = 0; i < Game1.CurrentLevel.Lights.Count(); i++)
                        {
                            // A light's hit rectangle starts at its position, with width and
                            // height each multiplied by 4.
                            Rectangle lightRect = new Rectangle((int)Game1.CurrentLevel.Lights[i].position.X, (int)Game1.CurrentLevel.Lights[i].position.Y, Game1.CurrentLevel.Lights[i].width * 4, Game1.CurrentLevel.Lights[i].height * 4);

                            // Lights with a nonzero scrollPercent are shifted against the camera
                            // offset. Example: a camera centre X of 1640 gives an offset of 1000;
                            // with scrollPercent.X 0.5 the rectangle moves 500 left, so a light at
                            // X 1200 is tested at 700.
                            if (Game1.CurrentLevel.Lights[i].scrollPercent != Vector2.Zero)
                            {
                                lightRect = new Rectangle(-(int)((Game1.Camera.Center.X - 640) * Game1.CurrentLevel.Lights[i].scrollPercent.X) + (int)Game1.CurrentLevel.Lights[i].position.X, -(int)((Game1.Camera.Center.Y - 360) * Game1.CurrentLevel.Lights[i].scrollPercent.Y) + (int)Game1.CurrentLevel.Lights[i].position.Y, Game1.CurrentLevel.Lights[i].width * 4, Game1.CurrentLevel.Lights[i].height * 4);

                            }

                            // Lights under the press point are selected right away, so they show
                            // as selected during the drag; the release below replaces this list.
                            if (lightRect.Contains((int)selectingRectStart.X, (int)selectingRectStart.Y))
                            {
                                Game1.selectedIndexes.Add(i);
                            }
                        }
                    }
                    // On release the drag becomes a rectangle from start to end, flipped when the
                    // drag went left or up. A light is selected if the rectangle contains it or
                    // overlaps it, or if the light covers the rectangle's corner.
                    if (Input.MouseRightButtonReleased)
                    {
                        Vector2 selectingRectEnd = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;
                        // get indexes of lights
                        Game1.selectedIndexes.Clear();

                        int posStartX = (int)selectingRectStart.X;
                        int posStartY = (int)selectingRectStart.Y;
                        // right
                        int width = (int)(selectingRectEnd.X - selectingRectStart.X);

                        // down
                        int height = (int)(selectingRectEnd.Y - selectingRectStart.Y);
                        // Example: start (300, 200) and end (100, 250) give width -200, which
                        // becomes 200 with the left edge moved to 100.
                        if (width < 0)
                        {
                            width *= -1;
                            posStartX -= width;
                        }
                        if (height < 0)
                        {
                            height *= -1;
                            posStartY -= height;
                        }
                        Rectangle rect = new Rectangle(posStartX, posStartY, width, height);


                        // Tracks the strongest light hit when the rectangle is tiny. Because it
                        // starts at 0, a light only wins with an intensity above 0.
                        float intensityHigh = 0;
                        int intensityHighIndex = -1;
                        // checks if rect contains a light
                        for (int i = 0; i < Game1.CurrentLevel.Lights.Count(); i++)
                        {
                          

                            Rectangle lightRect = new Rectangle((int)Game1.CurrentLevel.Lights[i].position.X, (int)Game1.CurrentLevel.Lights[i].position.Y, Game1.CurrentLevel.Lights[i].width * 4, Game1.CurrentLevel.Lights[i].height * 4);

                            if(Game1.CurrentLevel.Lights[i].scrollPercent != Vector2.Zero)
                            {
                                lightRect = new Rectangle(-(int)((Game1.Camera.Center.X-640) * Game1.CurrentLevel.Lights[i].scrollPercent.X)+(int)Game1.CurrentLevel.Lights[i].position.X, -(int)((Game1.Camera.Center.Y-360) * Game1.CurrentLevel.Lights[i].scrollPercent.Y) + (int)Game1.CurrentLevel.Lights[i].position.Y, Game1.CurrentLevel.Lights[i].width * 4, Game1.CurrentLevel.Lights[i].height * 4);


                            }
                            // contains rect
                            if (rect.Contains(lightRect) || rect.Intersects(lightRect) || lightRect.Contains(rect.X,rect.Y))
                            {
                                Game1.selectedIndexes.Add(i);
                                // when rect is super small, check intensity of collided lights, highest intensity gets collected
                                if(rect.Width < 10 && rect.Height < 10 && Game1.CurrentLevel.Lights[i].intensity > intensityHigh)
                                {
                                    // The test is strictly greater, so on a tie the first light
                                    // found keeps the win. A rectangle under 10 by 10 is treated
                                    // as a click rather than a drag.
                                    intensityHigh = Game1.CurrentLevel.Lights[i].intensity;
                                    intensityHighIndex = i;
                                }
                            }
                        }

                        // get the highest intensity light only
                        if(intensityHighIndex != -1)
                        {
                            // A click over overlapping lights keeps only the strongest one. If no
                            // hit beat 0, every hit stays selected.
                            Game1.selectedIndexes.Clear();
                            Game1.selectedIndexes.Add(intensityHighIndex);
                        }
                    }

                      if (Input.IsKeyUp(Keys.Space))
                    {
                        // save light editor
                        if(Input.KeyPressed(Keys.S))
                        {
                            // S saves the level; Save itself checks Shift to choose a new target
                            // path.
                            Save();
                        }
                    }

                }

                
            }
            
        }
        /// <summary>
        /// Draws the editor overlay in level coordinates: a translucent red rectangle while the
        /// right button is held, an L-shaped marker at the snapped cursor point, and a preview of
        /// what a left click would place.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            if(debugging)
            {
                if (Input.MouseRightButtonDown)
                {
                    // Rebuilds the same flipped rectangle that Update builds on release, from
                    // selectingRectStart to the current cursor.
                    Vector2 selectingRectEnd = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;
                    // redraw rect
                    int posStartX = (int)selectingRectStart.X;
                    int posStartY = (int)selectingRectStart.Y;

                    int width = 0;
                    int height = 0;
                    // right
                    width = (int)(selectingRectEnd.X - selectingRectStart.X);

                    // down
                    height = (int)(selectingRectEnd.Y - selectingRectStart.Y);
                    if (width < 0)
                    {
                        width *= -1;
                        posStartX -= width;
                    }
                    if (height < 0)
                    {
                        height *= -1;
                        posStartY -= height;
                    }
                    Rectangle rect = new Rectangle(posStartX, posStartY, width, height);
                    // Game1.square is drawn with the rectangle as its source region at scale 1, so
                    // the region's size sets the size of the highlight; the colour is red with
                    // alpha 150.
                    spriteBatch.Draw(Game1.square, new Vector2(posStartX , posStartY), rect, new Color(255, 0, 0, 150), 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.0001f);

                }
                if (debugging)
                {
                    // The cursor point uses the same camera offset and mouse position as
                    // placement, snapped to 4, and to 64 with Shift.
                    Vector2 pos = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;
                    pos.X = (int)(pos.X / 4) * 4;
                    pos.Y = (int)(pos.Y / 4) * 4;
                    int posX = (int)pos.X;
                    int posY = (int)pos.Y;
                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                    {
                        posX = (posX / 64) * 64;
                        posY = (posY / 64) * 64;
                        pos.X = posX;
                        pos.Y = posY;
                    }
                    // draw cursor around the snapped position
                    spriteBatch.Draw(Game1.square, pos, new Rectangle(0, 0, 4, 20), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 101);
                    // Two strips from the same corner, 4 by 20 and 20 by 4, form an L that marks
                    // the snapped point.
                    spriteBatch.Draw(Game1.square, pos, new Rectangle(0, 0, 20, 4), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 102);

                    // draw item
                    if (!Input.MouseRightButtonDown && Game1.selectedIndexes.Count == 0)
                    {
                        // The preview appears only when no right-drag is in progress and nothing
                        // is selected: the pending copies at cursor plus offset, or else the
                        // current cursorTarget.
                        if (Game1.pasteLights.Count > 0)
                        {
                            foreach (Light light in Game1.pasteLights)
                            {
                                light.Draw(spriteBatch, pos + light.position);
                            }
                        }
                        else
                        {
                            LightTypes.cursorTarget.Draw(spriteBatch, pos);
                        }
                    }

                }


            }
        }

        /// <summary>
        /// Writes the current level's lights into its map file. The file is always read from the
        /// level's own name, but Shift picks a different target. After a save the level's name
        /// becomes the target path, so later saves load from there.
        /// </summary>
        public void Save() {
            string savePath = Game1.CurrentLevel.name;
            string loadPath = Game1.CurrentLevel.name;
            // save as
            if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
            {
                // Game1.Save supplies the chosen path; an empty result becomes just ".tmx" below
                // and is treated as cancelled.
                savePath = Game1.Save(); // explorer
            }

            // Both paths get ".tmx" appended unless they already contain it.
            if (!savePath.Contains(".tmx")) savePath += ".tmx";
            if (!loadPath.Contains(".tmx")) loadPath += ".tmx";

            // clicked cancel
            if (savePath != "" && savePath != ".tmx")
            {
                // Create an XmlDocument object.
                var xDoc = new XmlDocument();
                // With no resolver set, Load does not fetch DTDs or other external resources that
                // the file refers to.
                xDoc.XmlResolver = null;

                // Load the xml file.
                xDoc.Load(loadPath);
                // overwrite lights
                for (int i = 0; i < xDoc.ChildNodes[1].ChildNodes.Count; i++)
                {
                    // objectgroup name lights
                    if (xDoc.ChildNodes[1].ChildNodes[i].Name == "objectgroup" && xDoc.ChildNodes[1].ChildNodes[i].Attributes[0].Value == "Lights")
                    {

                        // remove the existing lights from the group
                        while (xDoc.ChildNodes[1].ChildNodes[i].FirstChild != null)
                        {
                            // The map root is taken to be the document's second top-level node,
                            // and the group is the first objectgroup whose first attribute is
                            // "Lights". Its children are removed from the front until none remain,
                            // which drops the previous save's lights and anything else in that
                            // group.
                            xDoc.ChildNodes[1].ChildNodes[i].RemoveChild(xDoc.ChildNodes[1].ChildNodes[i].FirstChild);
                        }
                        foreach (Light light in Game1.CurrentLevel.Lights)
                        {
                            // Lights flagged dontsave are left out of the file.
                            if(!light.dontsave)
                            {
                                // create a new object element for the light
                                XmlElement newElement = xDoc.CreateElement("object");
                                // position
                                XmlAttribute objectName = xDoc.CreateAttribute("name");
                                XmlAttribute objectX = xDoc.CreateAttribute("x");
                                XmlAttribute objectY = xDoc.CreateAttribute("y");

                                XmlAttribute objectWidth = xDoc.CreateAttribute("width");
                                XmlAttribute objectHeight = xDoc.CreateAttribute("height");


                                objectName.Value = (light.name);
                                // x and y are written as position divided by 4, since the two 2f
                                // factors cancel; a light at X 128 is saved as "32".
                                objectX.Value = (light.position.X / 2f * 2f / 4f).ToString();
                                objectY.Value = (light.position.Y / 2f * 2f / 4f).ToString();

                                // Width and height are written unscaled, while the hit tests above
                                // multiply them by 4.
                                objectWidth.Value = (light.width).ToString();
                                objectHeight.Value = (light.height).ToString();


                                newElement.Attributes.Append(objectName);
                                newElement.Attributes.Append(objectX);
                                newElement.Attributes.Append(objectY);
                                newElement.Attributes.Append(objectWidth);
                                newElement.Attributes.Append(objectHeight);


                                XmlElement properties = xDoc.CreateElement("properties");
                                // Each setting becomes one property element keyed by the given
                                // name. Colours, booleans and numbers go through ToString, and
                                // frameOrder is joined with commas.
                                properties.AppendChild(createObjectProperty(xDoc, "colorR", light.colour.R.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "colorG", light.colour.G.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "colorB", light.colour.B.ToString()));

                                properties.AppendChild(createObjectProperty(xDoc, "pauseOn", light.pauseOn.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "pauseOff", light.pauseOff.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "fadeInSpeed", light.fadeInSpeed.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "fadeOutSpeed", light.fadeOutSpeed.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "minOpacity", light.minOpacity.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "maxOpacity", light.maxOpacity.ToString()));

                                properties.AppendChild(createObjectProperty(xDoc, "doesRotate", light.doesRotate.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "flickerPercent", light.flickerPercent.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "flipHorizontally", light.flipHorizontally.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "flipVertically", light.flipVertically.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "fps", light.fps.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "startFrame", light.startFrame.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "startRandom", light.startRandom.ToString()));

                                properties.AppendChild(createObjectProperty(xDoc, "name", light.name.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "pingPong", light.pingPong.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "rotation", light.rotation.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "rotationSpeed", light.rotationSpeed.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "totalFrames", light.totalFrames.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "frameOrder", String.Join(",", light.frameOrder)));

                                properties.AppendChild(createObjectProperty(xDoc, "opacity", light.opacity.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "intensity", light.intensity.ToString()));

                                properties.AppendChild(createObjectProperty(xDoc, "scrollPercentX", light.scrollPercent.X.ToString()));
                                properties.AppendChild(createObjectProperty(xDoc, "scrollPercentY", light.scrollPercent.Y.ToString()));





                                // The properties block goes inside the object, and the object is
                                // appended to the Lights group.
                                newElement.AppendChild(properties);

                                // make new elemnt a child of children of parent object
                                xDoc.ChildNodes[1].ChildNodes[i].AppendChild(newElement);
                            }
                           
                        }

                        // dark level
                        XmlElement underwaterLevel = xDoc.CreateElement("object");
                        // position
                        XmlAttribute underwaterName = xDoc.CreateAttribute("name");
                        XmlAttribute underwaterX = xDoc.CreateAttribute("x");
                        XmlAttribute underwaterY = xDoc.CreateAttribute("y");

                        XmlAttribute underwaterWidth = xDoc.CreateAttribute("width");
                        XmlAttribute underwaterHeight = xDoc.CreateAttribute("height");


                        // After the lights, one extra object named darkLevelController, at 0,0
                        // with zero size, carries Game1.darkLevel, so the dark level cycled with
                        // D0 is saved with the map.
                        underwaterName.Value = ("darkLevelController");
                        underwaterX.Value = (0).ToString();
                        underwaterY.Value = (0).ToString();

                        underwaterWidth.Value = (0).ToString();
                        underwaterHeight.Value = (0).ToString();


                        underwaterLevel.Attributes.Append(underwaterName);
                        underwaterLevel.Attributes.Append(underwaterX);
                        underwaterLevel.Attributes.Append(underwaterY);
                        underwaterLevel.Attributes.Append(underwaterWidth);
                        underwaterLevel.Attributes.Append(underwaterHeight);


                        XmlElement underwaterProperties = xDoc.CreateElement("properties");
                        underwaterProperties.AppendChild(createObjectProperty(xDoc, "darkLevel", Game1.darkLevel.ToString()));
      
                        underwaterLevel.AppendChild(underwaterProperties);

                        // make new elemnt a child of children of parent object
                        xDoc.ChildNodes[1].ChildNodes[i].AppendChild(underwaterLevel);


                        // Only the first matching group is rewritten. If there is none, the
                        // document is still saved, just without any light changes.
                        break;
                    }
                }
                // The document is written to savePath, and the level takes that path as its name.
                xDoc.Save(savePath);
                Game1.CurrentLevel.name = savePath;
            }
        }

        /// <summary>
        /// Builds a property element with name and value attributes, owned by xDoc but not attached
        /// to anything; the caller appends it where it belongs.
        /// </summary>
        private XmlElement createObjectProperty(XmlDocument xDoc, string name, string value)
        {
            XmlElement child = xDoc.CreateElement("property");
            child.SetAttribute("name", name);
            child.SetAttribute("value", value);
            return child;
        }
    }
}
