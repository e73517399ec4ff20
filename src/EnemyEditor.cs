/*
 * Lets the level's enemies be placed, selected, tuned, copied, deleted and written back into the
 * level's map file, but only while debugging is set. Update runs once per frame. With Space held
 * it steers a free camera. Otherwise it edits the selection, switches the cursor's enemy type,
 * places enemies or the paste set, builds selections with the right mouse button, and saves on S.
 * Draw shows the live selection box, a snapped crosshair, a preview of what a left click would
 * place, and a side panel with one enemy's settings. Both methods share state on Game1 and
 * EnemyTypes: selectedIndexes, subSelectedIndex, pasteEnemies and cursorTarget.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using System.Xml;
using System.Xml.Linq;
using System.Collections;
using System.Reflection;

namespace SYSAZA
{
    /// <summary>
    /// Editing state that must last between frames lives in these fields or on Game1. This class
    /// resets none of it when debugging is cleared, so the camera target, zoom and cursor type
    /// index carry over to the next session.
    /// </summary>
    public class EnemyEditor
    {
        /// <summary>
        /// Gate for both Update and Draw; while false neither method reads input, moves the camera
        /// or touches the level.
        /// </summary>
        public bool debugging;
        
        /// <summary>
        /// World-space point where the current right-button drag began. Update writes it on the
        /// press, Draw reads it while the button is held to show the box, and Update reads it again
        /// on release to build the selection.
        /// </summary>
        private Vector2 selectingRectStart;
        /// <summary>
        /// Index into EnemyTypes.objecttypes for the cursor's enemy type; it starts at 0 and wraps
        /// at both ends when scrolled.
        /// </summary>
        private int scrollNum;

        /// <summary>
        /// World point the camera is snapped to on every debug frame. The keyboard and mouse-drag
        /// controls change it, and the change shows at the next Snap call.
        /// </summary>
        public Vector2 debugCameraTarget;
        /// <summary>
        /// Point that Space+'.' sends the camera target back to. This class only zeroes it in the
        /// constructor, so any other value has to be assigned from outside.
        /// </summary>
        public Vector2 originalCameraPosition;
        /// <summary>
        /// Zoom passed to Snap; Space+Ctrl with Up or Down moves it in 0.1 steps within roughly 0.5
        /// to 2.
        /// </summary>
        public float debugZoom;

        /// <summary>
        /// Screen-space mouse position from the previous drag frame. The drag moves the camera by
        /// the difference between this and the current mouse position.
        /// </summary>
        private Vector2 lastClickPosition;

        /// <summary>
        /// Zoom starts at 1, the same value Space+'.' restores; everything else starts at zero.
        /// </summary>
        public EnemyEditor()
        {
            selectingRectStart = Vector2.Zero;
            debugCameraTarget = Vector2.Zero;
            originalCameraPosition = Vector2.Zero;
            debugZoom = 1;
            lastClickPosition = Vector2.Zero;
        }

        /// <summary>
        /// Runs one editor frame, and the order of its blocks matters. The camera is snapped first,
        /// then selection edits run, then the no-selection block (type scrolling and placing), then
        /// the left-click deselect, then right-button selection, then Save. Later blocks see what
        /// earlier ones did in the same frame. A delete or copy that empties the selection lets the
        /// placement block run in that same frame, and a left click made while something is
        /// selected only deselects.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (debugging)
            {
                // Snap runs before this frame's input, so any target or zoom change made below
                // takes effect on the next frame.
                Game1.Camera.Snap(debugCameraTarget, debugZoom);
                // Space switches the controls to camera mode. All level editing is in the else
                // branch, so none of the editing keys act while Space is held.
                if (Input.IsKeyDown(Keys.Space))
                {
                    // Space+'.' resets both target and zoom with one press.
                    if (Input.KeyPressed(Keys.OemPeriod))
                    {
                        debugCameraTarget = originalCameraPosition;
                        debugZoom = 1;
                    }
                    // Ctrl, Shift and no modifier are exclusive here: Ctrl zooms, Shift jumps by
                    // whole screens, and only with neither does held WASD scroll smoothly.
                    if (Input.IsKeyDown(Keys.LeftControl) || Input.IsKeyDown(Keys.RightControl))
                    {
                        // The bound is tested before the step, so zoom can end up one 0.1 step
                        // past 2 or below 0.5; a value of 1.95, for example, still rises to 2.05.
                        if (Input.KeyPressed(Keys.Up))
                            if (debugZoom < 2)
                                debugZoom += 0.1f;
                        if (Input.KeyPressed(Keys.Down))
                            if (debugZoom > 0.5f)
                                debugZoom -= 0.1f;
                    }
                    else if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                    {
                        // Each press moves the target by one full 1280×720 screen, the view size
                        // that the mouse-to-world conversions assume with their 640 and 360 half
                        // offsets.
                        if (Input.KeyPressed(Keys.W))
                            debugCameraTarget.Y -= 720;
                        if (Input.KeyPressed(Keys.S))
                            debugCameraTarget.Y += 720;
                        if (Input.KeyPressed(Keys.A))
                            debugCameraTarget.X -= 1280;
                        if (Input.KeyPressed(Keys.D))
                            debugCameraTarget.X += 1280;
                    }
                    else
                    {
                        // Plain WASD uses IsKeyDown, so the target moves 12 units on every frame
                        // the key is held rather than once per press.
                        if (Input.IsKeyDown(Keys.W))
                            debugCameraTarget.Y -= 12;
                        if (Input.IsKeyDown(Keys.S))
                            debugCameraTarget.Y += 12;
                        if (Input.IsKeyDown(Keys.A))
                            debugCameraTarget.X -= 12;
                        if (Input.IsKeyDown(Keys.D))
                            debugCameraTarget.X += 12;
                    }


                    // Left-button drag pans the view. The press records where the mouse started,
                    // and each held frame adds last minus current. Dragging the mouse 10 pixels
                    // right therefore moves the target 10 left, so the world follows the cursor.
                    // Press is tested first, so the frame the button goes down only records the
                    // start.
                    if (Input.MouseLeftButtonPressed)
                    {
                        lastClickPosition = Input.MousePosition;
                    }
                    else if (Input.MouseLeftButtonDown)
                    {
                        debugCameraTarget += (lastClickPosition - Input.MousePosition);
                        lastClickPosition = Input.MousePosition;
                    }
                    else if (Input.MouseLeftButtonTapped)
                    {
                        // A tap truncates the target to an integer and then rounds up to the next
                        // multiple of 4. For example, 101 gives (101+4)/4*4 = 104, and 100 also
                        // gives 104, so a value that is already aligned still moves by 4.
                        debugCameraTarget.X = ((int)debugCameraTarget.X + 4)/4*4;
                        debugCameraTarget.Y = ((int)debugCameraTarget.Y + 4) / 4 * 4;
                    }
                }
                else
                {
                    // Selection editing. With subSelectedIndex at -1, every selected enemy is
                    // edited together. J switches to stepping through the selection one enemy at a
                    // time; in that mode only navigation and delete apply.
                    if (Game1.selectedIndexes.Count > 0)
                    {
                        if (Game1.subSelectedIndex == -1)
                        {
                            if (Input.KeyPressed(Keys.J))
                            {
                                // J enters sub-selection on the first selected enemy, and the
                                // per-enemy edits below are skipped for this frame.
                                Game1.subSelectedIndex = 0;
                            }
                            else
                            {
                                // For each enemy, the inner loop checks whether its index is in
                                // selectedIndexes, so every selected enemy receives the same key
                                // edits; the cost grows with level size times selection size. In
                                // the else-if chain below, the first matching key and type wins.
                                // Holding a type's setting key therefore turns the arrows into
                                // setting changes and stops them from moving that enemy. Held keys
                                // act as modifiers, while KeyPressed changes happen once per
                                // press.
                                for (int i = 0; i < Game1.CurrentLevel.Enemies.Count(); i++)
                                {
                                    for (int j = 0; j < Game1.selectedIndexes.Count; j++)
                                    {
                                        if (i == Game1.selectedIndexes[j])
                                        {
                                            // Some branches compare Name strings and some use
                                            // 'is'. A Name test matches only an enemy whose Name
                                            // holds that exact string, while 'is' also accepts
                                            // subclasses. For this robot, R with Up or Down
                                            // changes radius by 1, or by 10 with Shift, with no
                                            // lower bound.
                                            if (Input.IsKeyDown(Keys.R) && Game1.CurrentLevel.Enemies[i].Name == "LightningRobot")
                                            {
                                                int lr_radMod = 1;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                                {
                                                    lr_radMod = 10;
                                                }
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((LightningRobot)Game1.CurrentLevel.Enemies[i]).radius += lr_radMod;
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((LightningRobot)Game1.CurrentLevel.Enemies[i]).radius -= lr_radMod;
                                            }
                                            else if (Input.KeyPressed(Keys.W) && Game1.CurrentLevel.Enemies[i] is BasicSlime)
                                            {
                                                // One W press reverses a slime. Direction and
                                                // velocity are negated together so that the two keep
                                                // agreeing.
                                                Game1.CurrentLevel.Enemies[i].direction *= -1;
                                                Game1.CurrentLevel.Enemies[i].Velocity *= -1;
                                            }
                                            else if (Input.IsKeyDown(Keys.E) && Game1.CurrentLevel.Enemies[i].Name == "WallBot")
                                            {
                                                // E moves the WallBot's end point and W (next
                                                // branch) its start point, by 4 per press or 64 with
                                                // Shift, without moving the robot itself. The plain
                                                // arrow move further down shifts all three together.
                                                int moveAmount = 4;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                                {
                                                    moveAmount = 64;
                                                }
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).endPosition.Y -= moveAmount;
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).endPosition.Y += moveAmount;
                                                if (Input.KeyPressed(Keys.Left))
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).endPosition.X -= moveAmount;
                                                if (Input.KeyPressed(Keys.Right))
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).endPosition.X += moveAmount;
                                            }
                                            else if (Input.IsKeyDown(Keys.W) && Game1.CurrentLevel.Enemies[i].Name == "WallBot")
                                            {
                                                int moveAmount = 4;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                                {
                                                    moveAmount = 64;
                                                }
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).startPosition.Y -= moveAmount;
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).startPosition.Y += moveAmount;
                                                if (Input.KeyPressed(Keys.Left))
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).startPosition.X -= moveAmount;
                                                if (Input.KeyPressed(Keys.Right))
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).startPosition.X += moveAmount;
                                            }
                                            else if (Input.IsKeyDown(Keys.W) && Game1.CurrentLevel.Enemies[i].Name == "SlimePuddleSpawn")
                                            {
                                                // Width changes by one 64-unit tile per press.
                                                // Shrinking happens only while the width is above
                                                // 196, so 256 goes to 192 and then stops. The panel
                                                // in Draw shows the width as (Size.X − 128)/64 + 2,
                                                // which reads 3 for 192 and 4 for 256. Position is
                                                // not adjusted, unlike the BombDropperSpawn resize
                                                // further down.
                                                if (Input.KeyPressed(Keys.Left) && Game1.CurrentLevel.Enemies[i].Size.X > 196)
                                                    Game1.CurrentLevel.Enemies[i].Size.X -= 64;
                                                if (Input.KeyPressed(Keys.Right))
                                                    Game1.CurrentLevel.Enemies[i].Size.X += 64;
                                            }
                                            else if (Input.IsKeyDown(Keys.A) && Game1.CurrentLevel.Enemies[i].Name == "SlimePuddleSpawn")
                                            {
                                                // A changes the drop amount by 1 per press, with no
                                                // clamp, so it can go below zero.
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((SlimePuddleSpawn)Game1.CurrentLevel.Enemies[i]).dropAmount -= 1;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((SlimePuddleSpawn)Game1.CurrentLevel.Enemies[i]).dropAmount += 1;
                                            }
                                            else if (Input.IsKeyDown(Keys.T) && Game1.CurrentLevel.Enemies[i].Name == "SlimePuddleSpawn")
                                            {
                                                // T changes the wait time by 500 per press, also
                                                // unclamped.
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((SlimePuddleSpawn)Game1.CurrentLevel.Enemies[i]).waitTime -= 500;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((SlimePuddleSpawn)Game1.CurrentLevel.Enemies[i]).waitTime += 500;
                                            }
                                            else if (Input.IsKeyDown(Keys.E) && Game1.CurrentLevel.Enemies[i].Name == "SlimePuddleSpawn")
                                            {
                                                // Here Shift makes the step finer, 1 instead of 20.
                                                // In the position edits, Shift makes the step
                                                // coarser.
                                                int subAmount = 20;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                                {
                                                    subAmount = 1;
                                                }
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((SlimePuddleSpawn)Game1.CurrentLevel.Enemies[i]).totalEnemies -= subAmount;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((SlimePuddleSpawn)Game1.CurrentLevel.Enemies[i]).totalEnemies += subAmount;
                                            }

                                            else if (Input.IsKeyDown(Keys.A) && Game1.CurrentLevel.Enemies[i].Name == "SlimeDropper")
                                            {
                                                // SlimeDropper takes the same A, T and E edits as
                                                // SlimePuddleSpawn but has no width control, so W
                                                // with the arrows falls through to the plain move.
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((SlimeDropper)Game1.CurrentLevel.Enemies[i]).dropAmount -= 1;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((SlimeDropper)Game1.CurrentLevel.Enemies[i]).dropAmount += 1;
                                            }
                                            else if (Input.IsKeyDown(Keys.T) && Game1.CurrentLevel.Enemies[i].Name == "SlimeDropper")
                                            {
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((SlimeDropper)Game1.CurrentLevel.Enemies[i]).waitTime -= 500;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((SlimeDropper)Game1.CurrentLevel.Enemies[i]).waitTime += 500;
                                            }
                                            else if (Input.IsKeyDown(Keys.E) && Game1.CurrentLevel.Enemies[i].Name == "SlimeDropper")
                                            {
                                                int subAmount = 20;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                                {
                                                    subAmount = 1;
                                                }
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((SlimeDropper)Game1.CurrentLevel.Enemies[i]).totalEnemies -= subAmount;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((SlimeDropper)Game1.CurrentLevel.Enemies[i]).totalEnemies += subAmount;
                                            }
                                            else if (Input.IsKeyDown(Keys.A) && Game1.CurrentLevel.Enemies[i].Name == "HelperBotContainer")
                                            {
                                                // HelperBotContainer has only drop amount and wait
                                                // time. With E held, no branch matches it, so the
                                                // arrows still move it.
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((HelperBotContainer)Game1.CurrentLevel.Enemies[i]).dropAmount -= 1;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((HelperBotContainer)Game1.CurrentLevel.Enemies[i]).dropAmount += 1;
                                            }
                                            else if (Input.IsKeyDown(Keys.T) && Game1.CurrentLevel.Enemies[i].Name == "HelperBotContainer")
                                            {
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((HelperBotContainer)Game1.CurrentLevel.Enemies[i]).waitTime -= 500;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((HelperBotContainer)Game1.CurrentLevel.Enemies[i]).waitTime += 500;
                                            }

                                            else if (Input.IsKeyDown(Keys.W) && Game1.CurrentLevel.Enemies[i].Name == "BombDropperSpawn")
                                            {
                                                // Resizing also shifts Position by half the change.
                                                // This keeps the left edge in place, because the
                                                // selection box treats Position as the centre (left
                                                // = Position − Size/2). Widening from 256 to 320
                                                // moves Position 32 right, and the left edge stays
                                                // where it was. Shrinking again stops once the width
                                                // is 196 or less.
                                                int moveAmount = 4;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                                {
                                                    moveAmount = 64;
                                                }
                                                if (Input.KeyPressed(Keys.Left) && Game1.CurrentLevel.Enemies[i].Size.X > 196)
                                                {
                                                    Game1.CurrentLevel.Enemies[i].Size.X -= moveAmount;
                                                    Game1.CurrentLevel.Enemies[i].Position.X -= moveAmount/2;
                                                }
                                                if (Input.KeyPressed(Keys.Right))
                                                {
                                                    Game1.CurrentLevel.Enemies[i].Size.X += moveAmount;
                                                    Game1.CurrentLevel.Enemies[i].Position.X += moveAmount/2;
                                                }
                                            }
                                            else if (Input.IsKeyDown(Keys.A) && Game1.CurrentLevel.Enemies[i].Name == "BombDropperSpawn")
                                            {
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((BombDropperSpawn)Game1.CurrentLevel.Enemies[i]).dropAmount -= 1;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((BombDropperSpawn)Game1.CurrentLevel.Enemies[i]).dropAmount += 1;
                                            }
                                            else if (Input.IsKeyDown(Keys.T) && Game1.CurrentLevel.Enemies[i].Name == "BombDropperSpawn")
                                            {
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((BombDropperSpawn)Game1.CurrentLevel.Enemies[i]).waitTime -= 500;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((BombDropperSpawn)Game1.CurrentLevel.Enemies[i]).waitTime += 500;
                                            }
                                            else if (Input.KeyPressed(Keys.F) && Game1.CurrentLevel.Enemies[i].Name == "BombDropperSpawn")
                                            {
                                                ((BombDropperSpawn)Game1.CurrentLevel.Enemies[i]).direction *= -1;
                                            }
                                            else if (Input.IsKeyDown(Keys.W) && Game1.CurrentLevel.Enemies[i].Name == "SlimeSkeletonSpawn")
                                            {
                                                // SlimeSkeletonSpawn repeats the SlimePuddleSpawn
                                                // controls: width in 64-unit steps with the same 196
                                                // floor, then drop amount, wait time and total
                                                // enemies on A, T and E.
                                                if (Input.KeyPressed(Keys.Left) && Game1.CurrentLevel.Enemies[i].Size.X > 196)
                                                    Game1.CurrentLevel.Enemies[i].Size.X -= 64;
                                                if (Input.KeyPressed(Keys.Right))
                                                    Game1.CurrentLevel.Enemies[i].Size.X += 64;
                                            }
                                            else if (Input.IsKeyDown(Keys.A) && Game1.CurrentLevel.Enemies[i].Name == "SlimeSkeletonSpawn")
                                            {
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((SlimeSkeletonSpawn)Game1.CurrentLevel.Enemies[i]).dropAmount -= 1;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((SlimeSkeletonSpawn)Game1.CurrentLevel.Enemies[i]).dropAmount += 1;
                                            }
                                            else if (Input.IsKeyDown(Keys.T) && Game1.CurrentLevel.Enemies[i].Name == "SlimeSkeletonSpawn")
                                            {
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((SlimeSkeletonSpawn)Game1.CurrentLevel.Enemies[i]).waitTime -= 500;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((SlimeSkeletonSpawn)Game1.CurrentLevel.Enemies[i]).waitTime += 500;
                                            }
                                            else if (Input.IsKeyDown(Keys.E) && Game1.CurrentLevel.Enemies[i].Name == "SlimeSkeletonSpawn")
                                            {
                                                int subAmount = 20;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                                {
                                                    subAmount = 1;
                                                }
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((SlimeSkeletonSpawn)Game1.CurrentLevel.Enemies[i]).totalEnemies -= subAmount;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((SlimeSkeletonSpawn)Game1.CurrentLevel.Enemies[i]).totalEnemies += subAmount;
                                            }
                                            else if (Input.KeyPressed(Keys.R) && Game1.CurrentLevel.Enemies[i].Name == "WallCanon")
                                            {
                                                ((WallCanon)Game1.CurrentLevel.Enemies[i]).rotation += 90;
                                                // R steps the rotation by 90 and wraps anything past
                                                // 270 to 0, cycling 0, 90, 180, 270. The cursor
                                                // prototype uses the same cycle before placing.
                                                if (((WallCanon)Game1.CurrentLevel.Enemies[i]).rotation > 270)
                                                    ((WallCanon)Game1.CurrentLevel.Enemies[i]).rotation = 0;
                                            }
                                            else if (Input.IsKeyDown(Keys.W) && Game1.CurrentLevel.Enemies[i].Name == "WallCanon")
                                            {
                                                // W with Up or Down changes waitTimer by 10 per
                                                // press, unclamped.
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((WallCanon)Game1.CurrentLevel.Enemies[i]).waitTimer -= 10;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((WallCanon)Game1.CurrentLevel.Enemies[i]).waitTimer += 10;
                                            }
                                            else if (Input.IsKeyDown(Keys.E) && Game1.CurrentLevel.Enemies[i] is HoverBotPlatform)
                                            {
                                                    // E edits the platform's end point by 4 per press,
                                                    // or 32 with Shift; the platform itself stays put.
                                                    int moveAmount = 4;
                                                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                                    {
                                                        moveAmount = 32;
                                                    }
                                                    if (Input.KeyPressed(Keys.Right))
                                                        ((HoverBotPlatform)Game1.CurrentLevel.Enemies[i]).endPosition.X += moveAmount;
                                                    if (Input.KeyPressed(Keys.Left))
                                                        ((HoverBotPlatform)Game1.CurrentLevel.Enemies[i]).endPosition.X -= moveAmount;
                                                    if (Input.KeyPressed(Keys.Up))
                                                        ((HoverBotPlatform)Game1.CurrentLevel.Enemies[i]).endPosition.Y -= moveAmount;
                                                    if (Input.KeyPressed(Keys.Down))
                                                        ((HoverBotPlatform)Game1.CurrentLevel.Enemies[i]).endPosition.Y += moveAmount;
                                           
                                            }
                                            else if (Input.IsKeyDown(Keys.T) && Game1.CurrentLevel.Enemies[i] is HoverBotPlatform)
                                            {

                                                // T edits StartPosition, the same member the plain
                                                // arrow move changes and that Save writes as the
                                                // platform's x and y. Moving it here therefore
                                                // changes where the platform is saved to start.
                                                int moveAmount = 4;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                                {
                                                    moveAmount = 32;
                                                }
                                                if (Input.KeyPressed(Keys.Right))
                                                    ((HoverBotPlatform)Game1.CurrentLevel.Enemies[i]).StartPosition.X += moveAmount;
                                                if (Input.KeyPressed(Keys.Left))
                                                    ((HoverBotPlatform)Game1.CurrentLevel.Enemies[i]).StartPosition.X -= moveAmount;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((HoverBotPlatform)Game1.CurrentLevel.Enemies[i]).StartPosition.Y -= moveAmount;
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((HoverBotPlatform)Game1.CurrentLevel.Enemies[i]).StartPosition.Y += moveAmount;
                                            }
                                            else if (Input.IsKeyDown(Keys.M) && Game1.CurrentLevel.Enemies[i] is HoverBotPlatform)
                                            {
                                                // MAX_SPEED changes by 1 per press. It is raised
                                                // back to 1 on every frame M is held, so it cannot
                                                // be lowered below 1 here.
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((HoverBotPlatform)Game1.CurrentLevel.Enemies[i]).MAX_SPEED += 1;
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((HoverBotPlatform)Game1.CurrentLevel.Enemies[i]).MAX_SPEED -= 1;
                                                if (((HoverBotPlatform)Game1.CurrentLevel.Enemies[i]).MAX_SPEED < 1)
                                                    ((HoverBotPlatform)Game1.CurrentLevel.Enemies[i]).MAX_SPEED = 1;
                                            }
                                            else if (Input.IsKeyDown(Keys.R) && Game1.CurrentLevel.Enemies[i] is SlimeVatJumper)
                                            {

                                                // R, T and E change onStep, totalSteps and
                                                // horizontal velocity by 1 per press. The panel
                                                // labels the velocity as the jump.
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((SlimeVatJumper)Game1.CurrentLevel.Enemies[i]).onStep -= 1;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((SlimeVatJumper)Game1.CurrentLevel.Enemies[i]).onStep += 1;
                                            }
                                            else if (Input.IsKeyDown(Keys.T) && Game1.CurrentLevel.Enemies[i] is SlimeVatJumper)
                                            {

                                                if (Input.KeyPressed(Keys.Down))
                                                    ((SlimeVatJumper)Game1.CurrentLevel.Enemies[i]).totalSteps -= 1;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((SlimeVatJumper)Game1.CurrentLevel.Enemies[i]).totalSteps += 1;
                                            }
                                            else if (Input.IsKeyDown(Keys.E) && Game1.CurrentLevel.Enemies[i] is SlimeVatJumper)
                                            {

                                                if (Input.KeyPressed(Keys.Down))
                                                    ((SlimeVatJumper)Game1.CurrentLevel.Enemies[i]).Velocity.X -= 1;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((SlimeVatJumper)Game1.CurrentLevel.Enemies[i]).Velocity.X += 1;
                                            }
                                            else if (Input.IsKeyDown(Keys.E) && Game1.CurrentLevel.Enemies[i] is OrbSquare)
                                            {
                                                // Velocity changes by 0.5 per press on each axis. Up
                                                // adds to Y, the opposite sign from the plain Up
                                                // move, which subtracts from Position.Y.
                                                if (Input.KeyPressed(Keys.Down))
                                                    Game1.CurrentLevel.Enemies[i].Velocity.Y -= 0.5f;
                                                if (Input.KeyPressed(Keys.Up))
                                                    Game1.CurrentLevel.Enemies[i].Velocity.Y += 0.5f;
                                                if (Input.KeyPressed(Keys.Left))
                                                    Game1.CurrentLevel.Enemies[i].Velocity.X -= 0.5f;
                                                if (Input.KeyPressed(Keys.Right))
                                                    Game1.CurrentLevel.Enemies[i].Velocity.X += 0.5f;
                                            }
                                            else if (Input.IsKeyDown(Keys.W) && Game1.CurrentLevel.Enemies[i] is OrbCircle)
                                            {
                                                // OrbCircle has both a Speed (W) and a Velocity (E),
                                                // each stepped by 0.5. Only Speed gets its own saved
                                                // property; Velocity goes through the common
                                                // velocityX and velocityY.
                                                if (Input.KeyPressed(Keys.Down))
                                                    Game1.CurrentLevel.Enemies[i].Speed -= 0.5f;
                                                if (Input.KeyPressed(Keys.Up))
                                                    Game1.CurrentLevel.Enemies[i].Speed += 0.5f;
                                            }
                                            else if (Input.IsKeyDown(Keys.E) && Game1.CurrentLevel.Enemies[i] is OrbCircle)
                                            {
                                                if (Input.KeyPressed(Keys.Down))
                                                    Game1.CurrentLevel.Enemies[i].Velocity.Y -= 0.5f;
                                                if (Input.KeyPressed(Keys.Up))
                                                    Game1.CurrentLevel.Enemies[i].Velocity.Y += 0.5f;
                                                if (Input.KeyPressed(Keys.Left))
                                                    Game1.CurrentLevel.Enemies[i].Velocity.X -= 0.5f;
                                                if (Input.KeyPressed(Keys.Right))
                                                    Game1.CurrentLevel.Enemies[i].Velocity.X += 0.5f;
                                            }
                                            else if (Input.KeyPressed(Keys.W) && Game1.CurrentLevel.Enemies[i] is FloorCanon)
                                            {
                                                // W toggles Velocity.X between 0 and 1; any non-zero
                                                // value, such as −1 or 0.5, becomes 0 first. The
                                                // panel labels this setting as the angle.
                                                if (Game1.CurrentLevel.Enemies[i].Velocity.X == 0)
                                                {
                                                    Game1.CurrentLevel.Enemies[i].Velocity.X = 1;
                                                }
                                                else
                                                {
                                                    Game1.CurrentLevel.Enemies[i].Velocity.X = 0;
                                                }
                                            }
                                            else if (Input.KeyPressed(Keys.W) && Game1.CurrentLevel.Enemies[i] is Tank)
                                            {
                                                // Each W press flips stationary; Save writes it as
                                                // the 'stationary' property.
                                                if(((Tank)Game1.CurrentLevel.Enemies[i]).stationary)
                                                {
                                                    ((Tank)Game1.CurrentLevel.Enemies[i]).stationary = false;
                                                }
                                                else
                                                {
                                                    ((Tank)Game1.CurrentLevel.Enemies[i]).stationary = true;
                                                }
                                            }
                                            else if (Input.IsKeyDown(Keys.W) && Game1.CurrentLevel.Enemies[i] is ClawBot)
                                            {
                                                // Width changes by 4, or 32 with Shift, with no
                                                // clamp. Size is left as it is, so the selection box
                                                // does not follow this width.
                                                int moveAmount = 4;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                                {
                                                    moveAmount = 32;
                                                }
                                                if (Input.KeyPressed(Keys.Right))
                                                    ((ClawBot)Game1.CurrentLevel.Enemies[i]).width += moveAmount;
                                                if (Input.KeyPressed(Keys.Left))
                                                    ((ClawBot)Game1.CurrentLevel.Enemies[i]).width -= moveAmount;
                                            }
                                            else if (Input.IsKeyDown(Keys.W) && Game1.CurrentLevel.Enemies[i] is SlimeBat)
                                            {
                                                // heightRadius changes by 10 per press, unclamped.
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((SlimeBat)Game1.CurrentLevel.Enemies[i]).heightRadius -= 10;
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((SlimeBat)Game1.CurrentLevel.Enemies[i]).heightRadius += 10;
                                            }
                                            else if (Input.KeyPressed(Keys.T) && Game1.CurrentLevel.Enemies[i] is Bunker)
                                            {
                                                // Each T press turns the enemy by stepping
                                                // Velocity.X through −1, 0, 1 and back to −1, since
                                                // 1 + 1 = 2 exceeds 1 and becomes −1. A fractional
                                                // value joins the cycle at the next wrap: 0.5 → 1.5
                                                // → −1.
                                                Game1.CurrentLevel.Enemies[i].Velocity.X += 1;
                                                if (Game1.CurrentLevel.Enemies[i].Velocity.X > 1)
                                                    Game1.CurrentLevel.Enemies[i].Velocity.X = -1;
                                            }
                                            else if (Input.KeyPressed(Keys.T) && Game1.CurrentLevel.Enemies[i] is Mortar)
                                            {
                                                // Mortar uses the same T cycle, and Draw shows both
                                                // types under one turn label.
                                                Game1.CurrentLevel.Enemies[i].Velocity.X += 1;
                                                if (Game1.CurrentLevel.Enemies[i].Velocity.X > 1)
                                                    Game1.CurrentLevel.Enemies[i].Velocity.X = -1;
                                            }
                                            else if (Input.IsKeyDown(Keys.Q) && Game1.CurrentLevel.Enemies[i] is LaserEyeMiniTank)
                                            {
                                                // Q with Up or Down changes the laser count by 1;
                                                // the W branch below changes rotation speed by 0.1.
                                                // Neither is clamped.
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((LaserEyeMiniTank)Game1.CurrentLevel.Enemies[i]).laserCount++;
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((LaserEyeMiniTank)Game1.CurrentLevel.Enemies[i]).laserCount--;
                                            }
                                            else if (Input.IsKeyDown(Keys.W) && Game1.CurrentLevel.Enemies[i] is LaserEyeMiniTank)
                                            {
                                                if (Input.KeyPressed(Keys.Up))
                                                    ((LaserEyeMiniTank)Game1.CurrentLevel.Enemies[i]).rotationSpeed += 0.1f;
                                                if (Input.KeyPressed(Keys.Down))
                                                    ((LaserEyeMiniTank)Game1.CurrentLevel.Enemies[i]).rotationSpeed -= 0.1f;
                                            }
                                            else if (Input.IsKeyDown(Keys.W) && Game1.CurrentLevel.Enemies[i] is BeeHive)
                                            {
                                                // W steps Velocity.X by 1. The panel labels it as
                                                // the spawn setting, and Save stores it only through
                                                // the common velocityX property.
                                                if (Input.KeyPressed(Keys.Up))
                                                    Game1.CurrentLevel.Enemies[i].Velocity.X += 1;
                                                if (Input.KeyPressed(Keys.Down))
                                                    Game1.CurrentLevel.Enemies[i].Velocity.X -= 1;
                                            }
                                            else if (Input.IsKeyDown(Keys.Q) && Game1.CurrentLevel.Enemies[i] is BoltShooter)
                                            {
                                                // Q with Up or Down changes Velocity.Y by 32, and
                                                // with Left or Right changes Velocity.X by 1. The
                                                // panel shows Y as a shoot radius and X as speed;
                                                // both are saved through velocityX and velocityY.
                                                if (Input.KeyPressed(Keys.Up))
                                                    Game1.CurrentLevel.Enemies[i].Velocity.Y += 32;
                                                if (Input.KeyPressed(Keys.Down))
                                                    Game1.CurrentLevel.Enemies[i].Velocity.Y -= 32;
                                                if (Input.KeyPressed(Keys.Right))
                                                    Game1.CurrentLevel.Enemies[i].Velocity.X += 1;
                                                if (Input.KeyPressed(Keys.Left))
                                                    Game1.CurrentLevel.Enemies[i].Velocity.X -= 1;
                                            }
                                            else if (Input.IsKeyDown(Keys.G))
                                            {
                                                // G works for any type, but because it sits after
                                                // every type branch it only acts when no
                                                // type-specific key is also held. Up and Down change
                                                // the shared Radius by 32, or 64 with Shift.
                                                int moveAmount = 32;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                                {
                                                    moveAmount = 64;
                                                }
                                                if (Input.KeyPressed(Keys.Up))
                                                    Game1.CurrentLevel.Enemies[i].Radius += moveAmount;
                                                if (Input.KeyPressed(Keys.Down))
                                                    Game1.CurrentLevel.Enemies[i].Radius -= moveAmount;
                                            }
                                            else if (Input.IsKeyDown(Keys.OemQuestion))
                                            {
                                                // Depth step is 1, 5 with Shift, 0.1 with Ctrl and
                                                // 0.01 with Ctrl+Shift. Ctrl is checked second, so
                                                // it overrides the Shift-only value.
                                                float moveAmount = 1;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                                {
                                                    moveAmount = 5;
                                                }
                                                if (Input.IsKeyDown(Keys.LeftControl) || Input.IsKeyDown(Keys.RightControl))
                                                {
                                                    moveAmount = 0.1f;
                                                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                                    {
                                                        moveAmount = 0.01f;
                                                    }
                                                }

                                                // The bound is checked before the step, so depth can
                                                // end one step past 99 or below 2; 98.5 with a step
                                                // of 5 becomes 103.5. While '?' is held, the mouse
                                                // wheel works as well as the arrows.
                                                if (Input.KeyPressed(Keys.Up) || Input.MouseScrollUp)
                                                {
                                                    if (Game1.CurrentLevel.Enemies[i].Zdepth < 99)
                                                        Game1.CurrentLevel.Enemies[i].Zdepth += moveAmount;
                                                }
                                                if (Input.KeyPressed(Keys.Down) || Input.MouseScrollDown)
                                                {
                                                    if (Game1.CurrentLevel.Enemies[i].Zdepth > 2)
                                                        Game1.CurrentLevel.Enemies[i].Zdepth -= moveAmount;
                                                }
                                                // '.' drops the fraction by truncation, so 12.37
                                                // becomes 12, not a rounded value.
                                                if (Input.KeyPressed(Keys.OemPeriod))
                                                    Game1.CurrentLevel.Enemies[i].Zdepth = (int)Game1.CurrentLevel.Enemies[i].Zdepth;
                                            }
                                            else if (Input.KeyPressed(Keys.Right) && Input.IsKeyUp(Keys.Space))
                                            {
                                                // Arrow moves are the last resort in the chain and
                                                // run only when no key above matched. Position and
                                                // StartPosition move together so the saved spawn
                                                // point follows the enemy. A WallBot's path is
                                                // carried along so its start and end keep their
                                                // offsets. The step is 4, or 64 (one tile) with
                                                // Shift.
                                                int moveAmount = 4;
                                                if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift))
                                                {
                                                    moveAmount = 64;
                                                }
                                                Game1.CurrentLevel.Enemies[i].Position.X += moveAmount;
                                                Game1.CurrentLevel.Enemies[i].StartPosition.X += moveAmount;
                                                if (Game1.CurrentLevel.Enemies[i].Name == "WallBot")
                                                {
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).startPosition.X += moveAmount;
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).endPosition.X += moveAmount;
                                                }
                                            }
                                            else if (Input.KeyPressed(Keys.Left) && Input.IsKeyUp(Keys.Space))
                                            {
                                                int moveAmount = 4;
                                                if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift))
                                                {
                                                    moveAmount = 64;
                                                }
                                                Game1.CurrentLevel.Enemies[i].Position.X -= moveAmount;
                                                Game1.CurrentLevel.Enemies[i].StartPosition.X -= moveAmount;
                                                if (Game1.CurrentLevel.Enemies[i].Name == "WallBot")
                                                {
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).startPosition.X -= moveAmount;
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).endPosition.X -= moveAmount;
                                                }
                                            }
                                            else if (Input.KeyPressed(Keys.Up) && Input.IsKeyUp(Keys.Space))
                                            {
                                                int moveAmount = 4;
                                                if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift))
                                                {
                                                    moveAmount = 64;
                                                }
                                                // Up lowers Y, the same direction in which W moves
                                                // the camera.
                                                Game1.CurrentLevel.Enemies[i].Position.Y -= moveAmount;
                                                Game1.CurrentLevel.Enemies[i].StartPosition.Y -= moveAmount;
                                                if (Game1.CurrentLevel.Enemies[i].Name == "WallBot")
                                                {
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).startPosition.Y -= moveAmount;
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).endPosition.Y -= moveAmount;
                                                }
                                            }
                                            else if (Input.KeyPressed(Keys.Down) && Input.IsKeyUp(Keys.Space))
                                            {
                                                int moveAmount = 4;
                                                if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift))
                                                {
                                                    moveAmount = 64;
                                                }
                                                Game1.CurrentLevel.Enemies[i].Position.Y += moveAmount;
                                                Game1.CurrentLevel.Enemies[i].StartPosition.Y += moveAmount;
                                                if (Game1.CurrentLevel.Enemies[i].Name == "WallBot")
                                                {
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).startPosition.Y += moveAmount;
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).endPosition.Y += moveAmount;
                                                }
                                            }
                                            else if (Input.KeyPressed(Keys.OemPeriod) && Input.IsKeyUp(Keys.Space))
                                            {
                                                // '.' snaps the enemy to the 64-unit grid by
                                                // truncation, so 130 → 128 and 191 → 128, and a
                                                // negative coordinate truncates toward zero (−10 →
                                                // 0). StartPosition is computed from the Position
                                                // that has just been snapped, so the two end up
                                                // equal.
                                                Game1.CurrentLevel.Enemies[i].Position.X = (int)(Game1.CurrentLevel.Enemies[i].Position.X / 64) * 64;
                                                Game1.CurrentLevel.Enemies[i].Position.Y = (int)(Game1.CurrentLevel.Enemies[i].Position.Y / 64) * 64;
                                                Game1.CurrentLevel.Enemies[i].StartPosition.X = (int)(Game1.CurrentLevel.Enemies[i].Position.X / 64) * 64;
                                                Game1.CurrentLevel.Enemies[i].StartPosition.Y = (int)(Game1.CurrentLevel.Enemies[i].Position.Y / 64) * 64;

                                                // A WallBot's start and end both collapse onto the
                                                // snapped position, so its path has to be set again
                                                // with W and E.
                                                if (Game1.CurrentLevel.Enemies[i].Name == "WallBot")
                                                {
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).startPosition = Game1.CurrentLevel.Enemies[i].Position;
                                                    ((WallBot)Game1.CurrentLevel.Enemies[i]).endPosition = Game1.CurrentLevel.Enemies[i].Position;
                                                }
                                            }
                                        }
                                    }
                                }



                                // Deletes the whole selection. The enemies are collected first and
                                // then removed by reference. Removing by index would shift every
                                // later index, so the remaining selectedIndexes would point at the
                                // wrong enemies. D deletes only here, without Space; with Space it
                                // pans the camera.
                                if (Input.KeyPressed(Keys.OemMinus) || Input.KeyPressed(Keys.D))
                                {
                                    List<Enemy> removeList = new List<Enemy>();
                                    foreach (int index in Game1.selectedIndexes)
                                    {
                                        removeList.Add(Game1.CurrentLevel.Enemies[index]);
                                    }
                                    foreach (Enemy e in removeList)
                                        Game1.CurrentLevel.Enemies.Remove(e);
                                    Game1.selectedIndexes.Clear();
                                }

                                // Copy works as a toggle. If a paste set already exists, '+' or C
                                // discards it. Otherwise each selected enemy is copied with its
                                // offset from the snapped cursor, and the selection is cleared.
                                // That hands control to the placement block, which previews and
                                // stamps the paste set.
                                if (Input.KeyPressed(Keys.OemPlus) || Input.KeyPressed(Keys.C))
                                {

                                    if (Game1.pasteEnemies.Count > 0)
                                    {
                                        Game1.pasteEnemies.Clear();
                                    }
                                    else
                                    {
                                        foreach (int index in Game1.selectedIndexes)
                                        {
                                            Enemy enemy = new Enemy();
                                            // Screen to world: the camera centre minus half of a
                                            // 1280×720 view gives the world point at the screen's
                                            // top-left corner. Adding the mouse's screen position
                                            // gives the world cursor.
                                            Vector2 mousePosition = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;

                                            // The cursor is snapped to 4 units, or to 64 with
                                            // Shift, as the crosshair in Draw is, so offsets are
                                            // measured from the point the crosshair marks.
                                            int newPosX = (int)(mousePosition.X / 4) * 4;
                                            int newPosY = (int)(mousePosition.Y / 4) * 4;

                                            if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                            {
                                                newPosX = (newPosX / 64) * 64;
                                                newPosY = (newPosY / 64) * 64;
                                                mousePosition.X = newPosX;
                                                mousePosition.Y = newPosY;
                                            }
                                            // Each copied enemy is held at its offset from the
                                            // cursor. Example: cursor at (400,300)
                                            // and enemy at (448,320) gives (-48,-20) here, then
                                            // (48,20) after the negation below. Placing the copies
                                            // later adds this offset to the new cursor position.
                                            enemy.Position.X = mousePosition.X - Game1.CurrentLevel.Enemies[index].Position.X;
                                            enemy.Position.Y = mousePosition.Y - Game1.CurrentLevel.Enemies[index].Position.Y;

                                            // The offset is snapped to 4 by truncation toward
                                            // zero, so −48 stays −48 while −50 becomes −48.
                                            enemy.Position.X = (int)(enemy.Position.X / 4) * 4;
                                            enemy.Position.Y = (int)(enemy.Position.Y / 4) * 4;

                                            enemy.Position *= -1;
                                            
                                            // Copy adds its offset to the original's position, so
                                            // passing offset minus the original position leaves
                                            // the copy's Position equal to the offset itself. With
                                            // the original at (448,320) and offset (48,20), the
                                            // call passes (−400,−300) and the copy sits at
                                            // (48,20). StartPosition and a WallBot's path shift by
                                            // the same amount, so they also become relative to the
                                            // cursor.
                                            Game1.pasteEnemies.Add(Copy(Game1.CurrentLevel.Enemies[index], enemy.Position - Game1.CurrentLevel.Enemies[index].Position));
                                        }
                                        // Clearing the selection lets the Count == 0 block below
                                        // run in this same frame with the new paste set in place.
                                        Game1.selectedIndexes.Clear();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // In sub-selection, J leaves the mode, and ']' and '[' step forward
                            // and back through the selection with wrap-around. With 3 selected,
                            // ']' goes from 2 to 0 and '[' goes from 0 to 2.
                            if (Input.KeyPressed(Keys.J))
                            {
                                Game1.subSelectedIndex = -1;
                            }
                            else if(Input.KeyPressed(Keys.OemCloseBrackets))
                            {
                                if (Game1.subSelectedIndex < Game1.selectedIndexes.Count()-1)
                                    Game1.subSelectedIndex++;
                                else
                                    Game1.subSelectedIndex = 0;
                            }
                            else if (Input.KeyPressed(Keys.OemOpenBrackets))
                            {
                                if (Game1.subSelectedIndex > 0)
                                    Game1.subSelectedIndex--;
                                else
                                    Game1.subSelectedIndex = Game1.selectedIndexes.Count()-1;
                            }

                            else if (Input.KeyPressed(Keys.OemMinus) || Input.KeyPressed(Keys.D))
                            {
                                // Only the sub-selected enemy is removed, but every selected enemy
                                // is remembered first. After RemoveAt the later indexes shift
                                // down, so the selection is rebuilt by matching those references
                                // against the new list. For example, selection [2,5,7] with the
                                // sub-selection on 5 becomes [2,6]. The removed enemy is no longer
                                // in the list, so it drops out.
                                List<Enemy> removeList = new List<Enemy>();
                                foreach (int index in Game1.selectedIndexes)
                                {
                                    removeList.Add(Game1.CurrentLevel.Enemies[index]);
                                }
                                Game1.CurrentLevel.Enemies.RemoveAt(Game1.selectedIndexes[Game1.subSelectedIndex]);
                                Game1.selectedIndexes.Clear();

                                for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
                                {
                                    foreach (Enemy e in removeList)
                                    {
                                        if (e == Game1.CurrentLevel.Enemies[i])
                                            Game1.selectedIndexes.Add(i);
                                    }
                                }

                                // The delete ends sub-selection, so from the next frame the
                                // remaining selection is edited as a group again.
                                Game1.subSelectedIndex = -1;
                            }
                        }
                    }

                    // With nothing selected, the cursor shows and places either the paste set or
                    // one new enemy of the scrolled type. The type, rotation and depth controls
                    // below act only when there is no paste set.
                    if (Game1.selectedIndexes.Count == 0)
                    {
                        if (Game1.pasteEnemies.Count == 0)
                        {
                            // Wheel down or '[' goes to the previous type and wraps from 0 to the
                            // last one. Wheel up or ']' goes forward and wraps past the last one
                            // to 0. cursorTarget is replaced only on a scroll, so until the first
                            // scroll it keeps its earlier value.
                            if (Input.MouseScrollDown || Input.KeyPressed(Keys.OemOpenBrackets))
                            {
                                scrollNum--;
                                if (scrollNum < 0)
                                    scrollNum = EnemyTypes.objecttypes.Length - 1;


                                // ReturnEnemy turns the type entry at scrollNum into the prototype
                                // that is drawn at the cursor, shown in the panel and used for
                                // placement.
                                EnemyTypes.cursorTarget = EnemyTypes.ReturnEnemy(EnemyTypes.objecttypes[scrollNum]);
                            }
                            else if (Input.MouseScrollUp || Input.KeyPressed(Keys.OemCloseBrackets))
                            {
                                scrollNum++;
                                if (scrollNum > EnemyTypes.objecttypes.Length - 1)
                                    scrollNum = 0;

                                EnemyTypes.cursorTarget = EnemyTypes.ReturnEnemy(EnemyTypes.objecttypes[scrollNum]);
                            }
                            // R cycles a WallBot prototype through 0, π/2, π and −π/2 using exact
                            // float comparisons; any other value matches no case and stays as it
                            // is. Placed WallBots take this rotation from the prototype, which is
                            // why the panel says rotation is set only before placing. Save writes
                            // these four values as 0, 3, 2 and 1.
                            if (Input.KeyPressed(Keys.R) && EnemyTypes.cursorTarget.Name == "WallBot")
                            {
                                if (((WallBot)EnemyTypes.cursorTarget).rotation == 0)
                                    ((WallBot)EnemyTypes.cursorTarget).rotation = MathHelper.Pi / 2;
                                else if (((WallBot)EnemyTypes.cursorTarget).rotation == MathHelper.Pi / 2)
                                    ((WallBot)EnemyTypes.cursorTarget).rotation = MathHelper.Pi;
                                else if (((WallBot)EnemyTypes.cursorTarget).rotation == MathHelper.Pi)
                                    ((WallBot)EnemyTypes.cursorTarget).rotation = -MathHelper.Pi / 2;
                                else if (((WallBot)EnemyTypes.cursorTarget).rotation == -MathHelper.Pi / 2)
                                    ((WallBot)EnemyTypes.cursorTarget).rotation = 0;
                            }
                            else if (Input.KeyPressed(Keys.R) && EnemyTypes.cursorTarget.Name == "WallCanon")
                            {
                                // R cycles the WallCanon prototype through 0, 90, 180 and 270. A
                                // placed WallCanon copies this value and can still be rotated
                                // afterwards with R.
                                if (((WallCanon)EnemyTypes.cursorTarget).rotation == 0)
                                    ((WallCanon)EnemyTypes.cursorTarget).rotation = 90;
                                else if (((WallCanon)EnemyTypes.cursorTarget).rotation == 90)
                                    ((WallCanon)EnemyTypes.cursorTarget).rotation = 180;
                                else if (((WallCanon)EnemyTypes.cursorTarget).rotation == 180)
                                    ((WallCanon)EnemyTypes.cursorTarget).rotation = 270;
                                else if (((WallCanon)EnemyTypes.cursorTarget).rotation == 270)
                                    ((WallCanon)EnemyTypes.cursorTarget).rotation = 0;
                            }

                            //Zdepth
                            if (Input.IsKeyDown(Keys.OemQuestion))
                            {
                                // Same depth stepping as for a selected enemy, applied to the
                                // prototype, so every enemy placed from it starts at that depth.
                                float moveAmount = 1;
                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                {
                                    moveAmount = 5;
                                }
                                if (Input.IsKeyDown(Keys.LeftControl) || Input.IsKeyDown(Keys.RightControl))
                                {
                                    moveAmount = 0.1f;
                                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                    {
                                        moveAmount = 0.01f;
                                    }
                                }

                                if (Input.KeyPressed(Keys.Up) || Input.MouseScrollUp)
                                {
                                    if (EnemyTypes.cursorTarget.Zdepth < 99)
                                        EnemyTypes.cursorTarget.Zdepth += moveAmount;
                                }
                                if (Input.KeyPressed(Keys.Down) || Input.MouseScrollDown)
                                {
                                    if (EnemyTypes.cursorTarget.Zdepth > 2)
                                        EnemyTypes.cursorTarget.Zdepth -= moveAmount;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod))
                                    EnemyTypes.cursorTarget.Zdepth = (int)EnemyTypes.cursorTarget.Zdepth;
                            }
                        }
                        //Place Enemy
                        if (Input.MouseLeftButtonPressed)
                        {
                            // Placing also resets the selection and the sub-selection.
                            Game1.selectedIndexes.Clear();
                            Game1.subSelectedIndex = -1;
                            if (Game1.pasteEnemies.Count > 0)
                            {
                                // Each paste enemy stores its offset from the cursor in Position,
                                // so the world cursor plus that offset gives its target. Shift
                                // snaps each target to the 64 grid, and all targets are then
                                // snapped to 4. For example, a world cursor of (400,300) with
                                // offset (48,20) gives (448,320). The paste set is kept, so each
                                // later click stamps another set of copies.
                                foreach (Enemy enemy in Game1.pasteEnemies)
                                {
                                    int newPosX = (int)((int)Game1.Camera.Center.X - 640 + (int)Input.MousePosition.X + enemy.Position.X);
                                    int newPosY = (int)((int)Game1.Camera.Center.Y - 360 + (int)Input.MousePosition.Y + enemy.Position.Y);
                                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                    {
                                        newPosX = (newPosX / 64) * 64;
                                        newPosY = (newPosY / 64) * 64;
                                    }
                                    newPosX = (newPosX / 4) * 4;
                                    newPosY = (newPosY / 4) * 4;

                                    // Passing target minus the stored offset makes Copy place the
                                    // new enemy's Position exactly on the target, while the stored
                                    // copy stays cursor-relative for the next click.
                                    Enemy spawnEnemy = Copy(enemy, new Vector2(newPosX, newPosY) - enemy.Position);
                                    Game1.CurrentLevel.Enemies.Add(spawnEnemy);
                                }
                            }
                            else
                            {
                                // Fallback: when cursorTarget matches no branch below, this plain
                                // Enemy is what gets added.
                                Enemy spawnEnemy = new Enemy();
                                // Placement snapping matches the crosshair: 64 with Shift, then 4,
                                // by truncating integer division. A world x of 141 becomes 140
                                // without Shift and 128 with it.
                                int newPosX = (int)Game1.Camera.Center.X - 640 + (int)Input.MousePosition.X;
                                int newPosY = (int)Game1.Camera.Center.Y - 360 + (int)Input.MousePosition.Y;

                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                                {
                                    newPosX = newPosX / 64 * 64;
                                    newPosY = newPosY / 64 * 64;
                                }
                                newPosX = newPosX / 4 * 4;
                                newPosY = newPosY / 4 * 4;


                                // A new enemy of the prototype's type is built at the snapped
                                // point. From the prototype, only WallBot rotation, WallCanon
                                // rotation and depth are carried over. Each test uses 'is', which
                                // also matches subclasses, so a subclass must come before its base
                                // type in this chain or it will be built as the base type.
                                if (EnemyTypes.cursorTarget is LightningRobot)
                                {
                                    spawnEnemy = new LightningRobot(new Vector2(newPosX, newPosY));
                                }
                                else if (EnemyTypes.cursorTarget is BasicSlime)
                                {
                                    // Slimes go to the vertical centre of a 64-unit row; y 200
                                    // becomes 3·64 + 32 = 224. Grid_Collision is indexed [row,
                                    // column]. If the tile below is 1, the slime walks right on
                                    // the floor. Otherwise, if the tile above is 1, it walks left
                                    // upside down at rotation π. If neither is 1, spawnEnemy stays
                                    // the plain Enemy.
                                    newPosY = (newPosY / 64) * 64 + 32;
                                    if (Game1.CurrentLevel.Grid_Collision[(newPosY / 64) + 1, (newPosX / 64)] == 1)
                                    {
                                        spawnEnemy = new BasicSlime(new Vector2(newPosX, newPosY), new Vector2(1.5f, 0), 1);
                                        ((BasicSlime)spawnEnemy).rotation = 0;
                                    }
                                    else if (Game1.CurrentLevel.Grid_Collision[(newPosY / 64) - 1, (newPosX / 64)] == 1)
                                    {
                                        spawnEnemy = new BasicSlime(new Vector2(newPosX, newPosY), new Vector2(-1.5f, 0), 1);
                                        ((BasicSlime)spawnEnemy).rotation = MathHelper.Pi;
                                    }
                                }
                                else if (EnemyTypes.cursorTarget is WallBot)
                                {
                                    spawnEnemy = new WallBot(new Vector2(newPosX, newPosY), ((WallBot)EnemyTypes.cursorTarget).rotation);
                                }
                                else if (EnemyTypes.cursorTarget is BouncingSlime)
                                {
                                    spawnEnemy = new BouncingSlime(new Vector2(newPosX, newPosY));
                                }
                                else if (EnemyTypes.cursorTarget is SlimeDropper)
                                {
                                    spawnEnemy = new SlimeDropper(new Vector2(newPosX, newPosY));
                                }
                                else if (EnemyTypes.cursorTarget is SlimePuddleSpawn)
                                {
                                    spawnEnemy = new SlimePuddleSpawn(new Vector2(newPosX, newPosY));
                                }
                                else if (EnemyTypes.cursorTarget is HelperBotContainer)
                                {
                                    spawnEnemy = new HelperBotContainer(new Vector2(newPosX, newPosY));
                                }
                                else if (EnemyTypes.cursorTarget is SweeperBot)
                                {
                                    spawnEnemy = new SweeperBot(new Vector2(newPosX, newPosY));
                                }
                                else if (EnemyTypes.cursorTarget is SlimeBat)
                                {
                                    spawnEnemy = new SlimeBat(new Vector2(newPosX, newPosY));
                                }
                                else if (EnemyTypes.cursorTarget is BombDropperSpawn)
                                {
                                    spawnEnemy = new BombDropperSpawn(new Vector2(newPosX, newPosY));
                                }
                                else if (EnemyTypes.cursorTarget is SlimeSkeletonSpawn)
                                {
                                    spawnEnemy = new SlimeSkeletonSpawn(new Vector2(newPosX, newPosY));
                                }
                                else if (EnemyTypes.cursorTarget is SlimeSkeleton)
                                {
                                    // The walk animation is set explicitly after construction.
                                    spawnEnemy = new SlimeSkeleton(new Vector2(newPosX, newPosY));
                                    ((SlimeSkeleton)spawnEnemy).currentAnimation = SlimeSkeleton.Animations.walk;
                                }
                                else if (EnemyTypes.cursorTarget is WallCanon)
                                {
                                    // WallCanon is built first and then given the prototype's
                                    // rotation, unlike WallBot, which receives it through its
                                    // constructor.
                                    spawnEnemy = new WallCanon(new Vector2(newPosX, newPosY));
                                    ((WallCanon)spawnEnemy).rotation = ((WallCanon)EnemyTypes.cursorTarget).rotation;
                                }
                                else if (EnemyTypes.cursorTarget is SlimeGuard)
                                {
                                    spawnEnemy = new SlimeGuard((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is EnforcerBot)
                                {
                                    spawnEnemy = new EnforcerBot((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is MovingWall)
                                {
                                    spawnEnemy = new MovingWall((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is Pounder)
                                {
                                    spawnEnemy = new Pounder((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is HoverBotPlatform)
                                {
                                    spawnEnemy = new HoverBotPlatform((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is ShieldBot)
                                {
                                    spawnEnemy = new ShieldBot((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is SlimeVatJumper)
                                {
                                    spawnEnemy = new SlimeVatJumper((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is LaserEye)
                                {
                                    spawnEnemy = new LaserEye((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is FloorCanon)
                                {
                                    spawnEnemy = new FloorCanon((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is ChargeShotBot)
                                {
                                    spawnEnemy = new ChargeShotBot((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is OctoBot)
                                {
                                    spawnEnemy = new OctoBot((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is Mortar)
                                {
                                    spawnEnemy = new Mortar((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is Bunker)
                                {
                                    spawnEnemy = new Bunker((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is RotatingCanon)
                                {
                                    spawnEnemy = new RotatingCanon((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is SlimeGuardShield)
                                {
                                    spawnEnemy = new SlimeGuardShield((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is ClawBot)
                                {
                                    spawnEnemy = new ClawBot((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is Tank)
                                {
                                    spawnEnemy = new Tank((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is DroneBot)
                                {
                                    spawnEnemy = new DroneBot((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is CutterBot)
                                {
                                    spawnEnemy = new CutterBot((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is SlimeGuardParachute)
                                {
                                    spawnEnemy = new SlimeGuardParachute((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is OrbSquare)
                                {
                                    spawnEnemy = new OrbSquare((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is OrbCircle)
                                {
                                    // OrbCircle is centred in its 64-unit tile whether or not
                                    // Shift is held; x 141 gives 2·64 + 32 = 160.
                                    spawnEnemy = new OrbCircle((new Vector2(newPosX / 64 * 64 + 32, newPosY / 64 * 64 + 32)));
                                }
                                else if (EnemyTypes.cursorTarget is CactusBot)
                                {
                                    spawnEnemy = new CactusBot((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is BouncerBot)
                                {
                                    spawnEnemy = new BouncerBot((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is BeeHive)
                                {
                                    spawnEnemy = new BeeHive((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is SineWaveTripod)
                                {
                                    spawnEnemy = new SineWaveTripod((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is JellyFish)
                                {
                                    spawnEnemy = new JellyFish((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is BoltShooter)
                                {
                                    spawnEnemy = new BoltShooter((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is FireSnake)
                                {
                                    spawnEnemy = new FireSnake((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is SmashNShoot)
                                {
                                    spawnEnemy = new SmashNShoot((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is HelicopterSpawn)
                                {
                                    spawnEnemy = new HelicopterSpawn((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is LaserEyeMiniTank)
                                {
                                    spawnEnemy = new LaserEyeMiniTank((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is RedTank)
                                {
                                    spawnEnemy = new RedTank((new Vector2(newPosX, newPosY)));
                                }
                                else if (EnemyTypes.cursorTarget is LightningRobotRed)
                                {
                                    spawnEnemy = new LightningRobotRed((new Vector2(newPosX, newPosY)));
                                }
                                // Depth is the prototype's depth plus Next(100)/1000, a fraction
                                // such as 37 → 0.037. Enemies placed at the same nominal depth
                                // therefore tend to get distinct depths, which the click-to-select
                                // rule below ranks by.
                                spawnEnemy.Zdepth = EnemyTypes.cursorTarget.Zdepth + Game1.RandomNumber.Next(100)/1000.0f;

                                Game1.CurrentLevel.Enemies.Add(spawnEnemy);
                            }
                        }
                    }

                    // Runs after placement, so a left click always ends with an empty selection.
                    // When something was selected, the placement block above was skipped, so this
                    // click only deselects.
                    if (Input.MouseLeftButtonPressed)
                    {
                        Game1.selectedIndexes.Clear();
                        Game1.subSelectedIndex = -1;
                    }
                    //Selecting Enemies
                    if (Input.MouseRightButtonPressed)
                    {
                        // Starting a right-button selection discards any paste set.
                        if (Game1.pasteEnemies.Count > 0)
                        {
                            Game1.pasteEnemies.Clear();
                        }
                        Game1.selectedIndexes.Clear();
                        // The press point, in world space, is both the drag start and a point
                        // pick: every enemy whose box contains it is selected at once.
                        selectingRectStart = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;
                        for (int i = 0; i < Game1.CurrentLevel.Enemies.Count(); i++)
                        {
                            // Boxes are Size centred on Position, with each part truncated
                            // separately. An enemy at (100,100) with size 64 gets a box starting
                            // at (68,68), and a size of 65 gives a half-width of 32.
                            Rectangle enemyRect = new Rectangle((int)Game1.CurrentLevel.Enemies[i].Position.X - (int)Game1.CurrentLevel.Enemies[i].Size.X / 2,
                                                                (int)Game1.CurrentLevel.Enemies[i].Position.Y - (int)Game1.CurrentLevel.Enemies[i].Size.Y / 2,
                                                                (int)Game1.CurrentLevel.Enemies[i].Size.X,
                                                                (int)Game1.CurrentLevel.Enemies[i].Size.Y);
                            if (enemyRect.Contains((int)selectingRectStart.X, (int)selectingRectStart.Y))
                            {
                                Game1.selectedIndexes.Add(i);
                            }
                        }
                    }
                    // On release the drag box is normalised and the selection is rebuilt from
                    // scratch, replacing the point pick made on the press.
                    if (Input.MouseRightButtonReleased)
                    {
                        Vector2 selectingRectEnd = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;
                        Game1.selectedIndexes.Clear();

                        int x = 0, y = 0, w = 0, h = 0;
                        x = (int)selectingRectStart.X;
                        y = (int)selectingRectStart.Y;
                        w = (int)(selectingRectEnd.X - selectingRectStart.X);
                        h = (int)(selectingRectEnd.Y - selectingRectStart.Y);

                        // A drag up or left gives a negative size. Flipping the sign and moving
                        // the origin back describes the same box: start x 300 and end x 250 give w
                        // = −50 → 50 and x = 250.
                        if (w < 0)
                        {
                            w *= -1;
                            x -= w;
                        }
                        if (h < 0)
                        {
                            h *= -1;
                            y -= h;
                        }

                        Rectangle selectingRect = new Rectangle(x, y, w, h);
                        // zSelect and topEnemyIndex track the highest-Zdepth candidate for the
                        // click case below.
                        float zSelect = 0;
                        int topEnemyIndex = -1;
                        for (int i = 0; i < Game1.CurrentLevel.Enemies.Count(); i++)
                        {
                            Rectangle enemyRect = new Rectangle((int)Game1.CurrentLevel.Enemies[i].Position.X - (int)Game1.CurrentLevel.Enemies[i].Size.X / 2,
                                                                (int)Game1.CurrentLevel.Enemies[i].Position.Y - (int)Game1.CurrentLevel.Enemies[i].Size.Y / 2,
                                                                (int)Game1.CurrentLevel.Enemies[i].Size.X,
                                                                (int)Game1.CurrentLevel.Enemies[i].Size.Y);
                            // An enemy counts when its box overlaps the drag box or contains the
                            // drag box's top-left corner.
                            if (selectingRect.Contains(enemyRect) || selectingRect.Intersects(enemyRect) || enemyRect.Contains(selectingRect.X, selectingRect.Y))
                            {
                                Game1.selectedIndexes.Add(i);
                                // A drag under 10 units in both directions counts as a click, and
                                // only the overlapping enemy with the greatest Zdepth is kept; on
                                // a tie, the first one found wins. zSelect starts at 0 and the
                                // test is a strict '>', so an enemy at depth 0 or below never
                                // wins. If none has positive depth, all overlapping enemies stay
                                // selected.
                                if (selectingRect.Width < 10 && selectingRect.Height < 10)
                                {
                                    if (Game1.CurrentLevel.Enemies[i].Zdepth > zSelect)
                                    {
                                        zSelect = Game1.CurrentLevel.Enemies[i].Zdepth;
                                        topEnemyIndex = i;
                                    }
                                }
                            }
                        }
                        if (topEnemyIndex != -1)
                        {
                            Game1.selectedIndexes.Clear();
                            Game1.selectedIndexes.Add(topEnemyIndex);
                        }
                    }

                    // S saves only without Space, because with Space held S pans the camera. Save
                    // itself checks Shift to choose a new file name.
                    if (Input.IsKeyUp(Keys.Space) && Input.KeyPressed(Keys.S))
                    {
                        Save();
                    }
                }
            }
        }

        /// <summary>
        /// Draws the editor overlay in world coordinates, positioned from Camera.Center. The
        /// overlay uses layer depths from about 100 to 102, above the 2 to 99 range the depth
        /// controls keep enemies in.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            if (debugging)
            {
                // While the right button is held, the same normalisation used on release draws the
                // box the selection will use, in translucent red.
                if (Input.MouseRightButtonDown)
                {
                    Vector2 selectingRectEnd = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;

                    int x = 0, y = 0, w = 0, h = 0;
                    x = (int)selectingRectStart.X;
                    y = (int)selectingRectStart.Y;
                    w = (int)(selectingRectEnd.X - selectingRectStart.X);
                    h = (int)(selectingRectEnd.Y - selectingRectStart.Y);

                    if (w < 0)
                    {
                        w *= -1;
                        x -= w;
                    }
                    if (h < 0)
                    {
                        h *= -1;
                        y -= h;
                    }

                    Rectangle selectingRect = new Rectangle(x, y, w, h);
                    spriteBatch.Draw(Game1.square, new Vector2(x, y), selectingRect, new Color(255, 0, 0, 150), 0, Vector2.Zero, 1, 0, 100.0001f);

                }
                if (debugging)
                {
                    // The crosshair uses the placement snapping (4, or 64 with Shift), so it marks
                    // where a left click puts a new enemy or the paste set's reference point. For
                    // non-negative coordinates, snapping to 4 and then 64 gives the same result as
                    // the 64-then-4 order used when placing.
                    Vector2 mousePosition = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;
                    mousePosition.X = (int)(mousePosition.X / 4) * 4;
                    mousePosition.Y = (int)(mousePosition.Y / 4) * 4;

                    int newPosX = (int)mousePosition.X;
                    int newPosY = (int)mousePosition.Y;

                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                    {
                        newPosX = (newPosX / 64) * 64;
                        newPosY = (newPosY / 64) * 64;
                        mousePosition.X = newPosX;
                        mousePosition.Y = newPosY;
                    }
                    // Two bars, 4 thick and 20 long, form a corner whose inner point is the
                    // snapped position.
                    spriteBatch.Draw(Game1.square, mousePosition, new Rectangle(0, 0, 4, 20), Color.White, 0, Vector2.Zero, 1, 0, 101);
                    spriteBatch.Draw(Game1.square, mousePosition, new Rectangle(0, 0, 20, 4), Color.White, 0, Vector2.Zero, 1, 0, 102);
                    // Previews appear only when no selection is being dragged and nothing is
                    // selected, which matches when a left click would place.
                    if (!Input.MouseRightButtonDown)
                    {
                        if (Game1.selectedIndexes.Count == 0)
                        {
                            if (Game1.pasteEnemies.Count > 0)
                            {
                                foreach (Enemy enemy in Game1.pasteEnemies)
                                {
                                    // Each paste enemy is drawn at the snapped cursor plus its
                                    // stored offset.
                                    enemy.Draw(spriteBatch, mousePosition + enemy.Position);
                                }
                            }
                            else
                            {
                                // Without a paste set, the prototype of the scrolled type is drawn
                                // at the cursor.
                                EnemyTypes.cursorTarget.Draw(spriteBatch, mousePosition);
                            }

                        }
                    }

                    {

                        if (debugging)
                        {
                            // w sets the panel near the right edge. Its backdrop starts at camera
                            // centre + 455 and is 180 wide, so it ends at +635, inside the +640
                            // edge of a 1280-wide view. It is 700 tall, from −350 to +350.
                            int w = 465;


                            spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X + w - 10, (int)Game1.Camera.Center.Y - 350), new Rectangle(0, 0, 180, 700), new Color(0, 0, 0, 200), 0, Vector2.Zero, 1, 0, 100.4f);

                            // Chooses which enemy the panel describes: the single selected enemy,
                            // the cursor prototype when nothing is selected, or the sub-selected
                            // one when several are selected. With several selected and no
                            // sub-selection, the rows below are not drawn.
                            Enemy selectedEnemy = new Enemy();
                            if (Game1.selectedIndexes.Count == 1)
                            {
                                selectedEnemy = Game1.CurrentLevel.Enemies[Game1.selectedIndexes[0]];
                            }
                            else if (Game1.selectedIndexes.Count == 0)
                            {
                                selectedEnemy = EnemyTypes.cursorTarget;
                            }
                            else
                            {
                                if (Game1.subSelectedIndex != -1)
                                {
                                    selectedEnemy = Game1.CurrentLevel.Enemies[Game1.selectedIndexes[Game1.subSelectedIndex]];
                                }
                                else if (Game1.pasteEnemies.Count > 0)
                                {
                                    selectedEnemy = Game1.pasteEnemies[0];
                                }
                            }

                            // Type rows sit 40 units apart, from −345 down to −185, and rows
                            // shared by every type come lower. Tests by GetType().Name match only
                            // that exact class, while tests using 'is' also match subclasses.
                            if (Game1.selectedIndexes.Count < 2 || Game1.subSelectedIndex != -1)
                            {
                                if (selectedEnemy.GetType().Name == "LightningRobot")
                                {
                                    spriteBatch.DrawString(Game1.font, "R = radius: \n " + ((LightningRobot)selectedEnemy).radius, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy.GetType().Name == "BasicSlime")
                                {
                                    spriteBatch.DrawString(Game1.font, "W = direction: " + ((BasicSlime)selectedEnemy).direction, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy.GetType().Name == "WallBot")
                                {
                                    // The rotation shown here can only be changed on the
                                    // prototype, before the WallBot is placed.
                                    spriteBatch.DrawString(Game1.font, "R - rotation " + ((WallBot)selectedEnemy).rotation + "\n(only before placing)", new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "W = startP - Green: \n  " + ((WallBot)selectedEnemy).startPosition, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 265), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "E = endP - Red: \n  " + ((WallBot)selectedEnemy).endPosition, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 225), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy.GetType().Name == "SlimePuddleSpawn")
                                {
                                    // Width is shown in tiles, (Size.X − 128)/64 + 2, so a width
                                    // of 256 reads 4.
                                    spriteBatch.DrawString(Game1.font, "W = width: \n  " + ((((SlimePuddleSpawn)selectedEnemy).Size.X - 128) / 64 + 2), new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "A = dropAmount: \n  " + ((SlimePuddleSpawn)selectedEnemy).dropAmount, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 265), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "T = waitTime: \n  " + ((SlimePuddleSpawn)selectedEnemy).waitTime, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 225), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "E = totalEnemies: \n  " + ((SlimePuddleSpawn)selectedEnemy).totalEnemies, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 185), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy.GetType().Name == "SlimeDropper")
                                {
                                    spriteBatch.DrawString(Game1.font, "A = dropAmount: \n  " + ((SlimeDropper)selectedEnemy).dropAmount, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 265), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "T = waitTime: \n  " + ((SlimeDropper)selectedEnemy).waitTime, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 225), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "E = totalEnemies: \n  " + ((SlimeDropper)selectedEnemy).totalEnemies, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 185), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy.GetType().Name == "HelperBotContainer")
                                {
                                    spriteBatch.DrawString(Game1.font, "A = dropAmount: \n  " + ((HelperBotContainer)selectedEnemy).dropAmount, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 265), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "T = waitTime: \n  " + ((HelperBotContainer)selectedEnemy).waitTime, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 225), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy.GetType().Name == "BombDropperSpawn")
                                {
                                    // Unlike the tile count above, BombDropperSpawn's width is
                                    // shown in raw units, which W changes by 4 or 64.
                                    spriteBatch.DrawString(Game1.font, "W = width: \n  " + ((BombDropperSpawn)selectedEnemy).Size.X, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "A = dropAmount: \n  " + ((BombDropperSpawn)selectedEnemy).dropAmount, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 265), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "T = waitTime: \n  " + ((BombDropperSpawn)selectedEnemy).waitTime, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 225), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "F = direction: \n  " + ((BombDropperSpawn)selectedEnemy).direction, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 185), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy is SlimeSkeletonSpawn)
                                {
                                    spriteBatch.DrawString(Game1.font, "W = width: \n  " + ((((SlimeSkeletonSpawn)selectedEnemy).Size.X - 128) / 64 + 2), new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "A = dropAmount: \n  " + ((SlimeSkeletonSpawn)selectedEnemy).dropAmount, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 265), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "T = waitTime: \n  " + ((SlimeSkeletonSpawn)selectedEnemy).waitTime, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 225), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "E = totalEnemies: \n  " + ((SlimeSkeletonSpawn)selectedEnemy).totalEnemies, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 185), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy is WallCanon)
                                {
                                    spriteBatch.DrawString(Game1.font, "R = rotate: \n  ", new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "W = waitTime: \n  " + ((WallCanon)selectedEnemy).waitTimer, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 265), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy is HoverBotPlatform)
                                {
                                    spriteBatch.DrawString(Game1.font, "T = startPosition", new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 305), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "E = endposition", new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 265), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    // The platform's start and end points are shown only as key
                                    // hints; MAX_SPEED is the one value printed.
                                    spriteBatch.DrawString(Game1.font, "M = maxSpeed: \n    " + ((HoverBotPlatform)selectedEnemy).MAX_SPEED, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 225), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy is SlimeVatJumper)
                                {
                                    spriteBatch.DrawString(Game1.font, "R = onStep: " + ((SlimeVatJumper)selectedEnemy).onStep, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "T = totStep: " + ((SlimeVatJumper)selectedEnemy).totalSteps, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 305), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "E = jump: " + ((SlimeVatJumper)selectedEnemy).Velocity.X, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 265), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy is OrbSquare)
                                {
                                    spriteBatch.DrawString(Game1.font, "E = Vel: \n " + ((OrbSquare)selectedEnemy).Velocity, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy is OrbCircle)
                                {
                                    spriteBatch.DrawString(Game1.font, "E = Vel (= speed) \n " + ((OrbCircle)selectedEnemy).Velocity, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "W = speed(+) \n " + ((OrbCircle)selectedEnemy).Speed, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 305), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy is FloorCanon)
                                {
                                    // This row names the key that toggles FloorCanon's Velocity.X
                                    // between 0 and 1, without printing the value.
                                    spriteBatch.DrawString(Game1.font, "W = angle: \n ", new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy is Tank)
                                {
                                    spriteBatch.DrawString(Game1.font, "W = stationary: \n " + ((Tank)selectedEnemy).stationary, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy is ClawBot)
                                {
                                    spriteBatch.DrawString(Game1.font, "W - width " + ((ClawBot)selectedEnemy).width, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy is SlimeBat)
                                {
                                    spriteBatch.DrawString(Game1.font, "W - heightRadius:  \n " + ((SlimeBat)selectedEnemy).heightRadius, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy is Bunker || selectedEnemy is Mortar)
                                {
                                    spriteBatch.DrawString(Game1.font, "T - turn:  \n " + selectedEnemy.Velocity.X, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy is BeeHive)
                                {
                                    spriteBatch.DrawString(Game1.font, "W - spawn:  " + selectedEnemy.Velocity.X, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy is LaserEyeMiniTank)
                                {
                                    spriteBatch.DrawString(Game1.font, "Q - #lasers: " + ((LaserEyeMiniTank)selectedEnemy).laserCount, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "W - rotSpeed: " + ((LaserEyeMiniTank)selectedEnemy).rotationSpeed, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 305), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                else if (selectedEnemy is BoltShooter)
                                {
                                    spriteBatch.DrawString(Game1.font, "Q - shootRad UDarrows: \n    " + ((BoltShooter)selectedEnemy).Velocity.Y, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                    spriteBatch.DrawString(Game1.font, "Q - speed LRarrows: \n   " + ((BoltShooter)selectedEnemy).Velocity.X, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 305), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                }
                                // Rows shown for every type: radius, depth, name and position,
                                // lowest on the panel.
                                spriteBatch.DrawString(Game1.font, "G = radius: \n  " + selectedEnemy.Radius, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y - 95), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                spriteBatch.DrawString(Game1.font, "? = zDepth: \n    " + selectedEnemy.Zdepth, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y + 175), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                spriteBatch.DrawString(Game1.font, "Name: \n" + selectedEnemy.Name, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y + 255), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                                spriteBatch.DrawString(Game1.font, "Position: \n x: " + selectedEnemy.Position.X + "  y: " + selectedEnemy.Position.Y, new Vector2((int)Game1.Camera.Center.X + w, (int)Game1.Camera.Center.Y + 295), Color.White, 0, Vector2.Zero, 0.5f, 0, 100.5f);
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the level's enemies into the 'Enemies' object group of the map file. The file
        /// named by the current level is always the one read. With Shift held, the name returned by
        /// Game1.Save() is the one written to, so the source file is left as it was and the level
        /// then takes the new name. A name that ends up empty skips saving.
        /// </summary>
        public void Save()
        {
            // tempName is where the file is written and tempName2 is the file read; both start as
            // the level's current name.
            string tempName = Game1.CurrentLevel.name;
            string tempName2 = Game1.CurrentLevel.name;
            if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
            {
                tempName = Game1.Save();
            }

            // '.tmx' is appended only when it appears nowhere in the name, so 'level1' becomes
            // 'level1.tmx'. An empty name then reads '.tmx', which the check below refuses.
            if (!tempName.Contains(".tmx"))
            {
                tempName += ".tmx";
            }
            if (!tempName2.Contains(".tmx"))
            {
                tempName2 += ".tmx";
            }

            if (tempName != "" && tempName != ".tmx")
            {
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, loading does not fetch external resources, such as a DTD, that
                // the file refers to.
                xDoc.XmlResolver = null;
                // The current file is loaded even for a save-as, so the new file keeps everything
                // in the old one and only the enemy group is replaced.
                xDoc.Load(tempName2);

                // The map element is taken to be the second top-level node, as in a file that
                // opens with an XML declaration. The enemy group is found by its first attribute
                // having the value 'Enemies', read by position. Without such a group, the file is
                // saved with no enemy changes.
                for (int i = 0; i < xDoc.ChildNodes[1].ChildNodes.Count; i++)
                {
                    if(xDoc.ChildNodes[1].ChildNodes[i].Name == "objectgroup" && xDoc.ChildNodes[1].ChildNodes[i].Attributes[0].Value == "Enemies")
                    {
                        // The group is emptied first, so enemies deleted in the editor disappear
                        // from the file and each kept enemy is written exactly once.
                        while (xDoc.ChildNodes[1].ChildNodes[i].FirstChild != null)
                            xDoc.ChildNodes[1].ChildNodes[i].RemoveChild(xDoc.ChildNodes[1].ChildNodes[i].FirstChild);
                        foreach (Enemy enemy2 in Game1.CurrentLevel.Enemies)
                        {
                            // Enemies whose name is empty, null or a single newline, or whose save
                            // flag is cleared, are left out of the file.
                            if (enemy2.Name != "" && enemy2.Name != null && enemy2.Name != "\n" && enemy2.save)
                            {
                                // create a new element node
                                XmlElement element = xDoc.CreateElement("object");

                                // create the node values
                                XmlAttribute name = xDoc.CreateAttribute("name");
                                XmlAttribute x = xDoc.CreateAttribute("x");
                                XmlAttribute y = xDoc.CreateAttribute("y");
                                XmlAttribute width = xDoc.CreateAttribute("width");
                                XmlAttribute height = xDoc.CreateAttribute("height");

                                // give the elementName node a value
                                name.Value = enemy2.Name;
                                // These four types are written at their current Position; all
                                // others at StartPosition, their spawn point, which the arrow
                                // moves keep in step with Position.
                                if (enemy2.Name == "WallBot" || enemy2.Name == "BombDropperSpawn" || enemy2.Name == "SlimeDropper" || enemy2.Name == "SlimePuddleSpawn")
                                {
                                    x.Value = enemy2.Position.X.ToString();
                                    y.Value = enemy2.Position.Y.ToString();
                                }
                                else
                                {
                                    x.Value = enemy2.StartPosition.X.ToString();
                                    y.Value = enemy2.StartPosition.Y.ToString();
                                }
                                // Size goes both into the width and height attributes and into the
                                // sizeX and sizeY properties below.
                                width.Value = enemy2.Size.X.ToString();
                                height.Value = enemy2.Size.Y.ToString();

                                //Append Name
                                element.Attributes.Append(name);
                                //Append _x
                                element.Attributes.Append(x);
                                //Append _y
                                element.Attributes.Append(y);
                                //Append width
                                element.Attributes.Append(width);
                                //Append height
                                element.Attributes.Append(height);

                                //Create Properties Element
                                XmlElement propertiesElement = xDoc.CreateElement("properties");

                                // Every saved enemy gets size, depth, velocity and radius as
                                // property elements. Its type's own settings follow in the
                                // matching branch.
                                propertiesElement.AppendChild(createObjectProperty(xDoc, "sizeX", enemy2.Size.X.ToString()));
                                propertiesElement.AppendChild(createObjectProperty(xDoc, "sizeY", enemy2.Size.Y.ToString()));
                                propertiesElement.AppendChild(createObjectProperty(xDoc, "zDepth", enemy2.Zdepth.ToString()));
                                propertiesElement.AppendChild(createObjectProperty(xDoc, "velocityX", enemy2.Velocity.X.ToString()));
                                propertiesElement.AppendChild(createObjectProperty(xDoc, "velocityY", enemy2.Velocity.Y.ToString()));
                                propertiesElement.AppendChild(createObjectProperty(xDoc, "radius", enemy2.Radius.ToString()));

                                //Enemy Specifications
                                if (enemy2 is LightningRobot)
                                {
                                    // Only the first matching 'is' branch adds settings, with
                                    // names prefixed by type, such as LR or BS. A type with an
                                    // empty branch or none gets only the common properties.
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "LRradius", ((LightningRobot)enemy2).radius.ToString()));
                                }
                                else if (enemy2 is BasicSlime)
                                {
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "directionBS", ((BasicSlime)enemy2).direction.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "rotationBS", ((BasicSlime)enemy2).rotation.ToString()));
                                }
                                else if (enemy2 is WallBot)
                                {
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "WBstartPositionX", ((WallBot)enemy2).startPosition.X.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "WBstartPositionY", ((WallBot)enemy2).startPosition.Y.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "WBendPositionX", ((WallBot)enemy2).endPosition.X.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "WBendPositionY", ((WallBot)enemy2).endPosition.Y.ToString()));
                                    // WallBot rotation is written as a code: 0 for 0, 1 for −π/2,
                                    // 2 for π and 3 for π/2. A rotation other than these four
                                    // writes no WBrotation property.
                                    if (((WallBot)enemy2).rotation == 0)
                                        propertiesElement.AppendChild(createObjectProperty(xDoc, "WBrotation", "0"));
                                    else if (((WallBot)enemy2).rotation == -MathHelper.Pi / 2)
                                        propertiesElement.AppendChild(createObjectProperty(xDoc, "WBrotation", "1"));
                                    else if (((WallBot)enemy2).rotation == MathHelper.Pi)
                                        propertiesElement.AppendChild(createObjectProperty(xDoc, "WBrotation", "2"));
                                    else if (((WallBot)enemy2).rotation == MathHelper.Pi / 2)
                                        propertiesElement.AppendChild(createObjectProperty(xDoc, "WBrotation", "3"));
                                }
                                else if (enemy2 is SlimePuddleSpawn)
                                {
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "SPdropAmount", ((SlimePuddleSpawn)enemy2).dropAmount.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "SPwaitTime", ((SlimePuddleSpawn)enemy2).waitTime.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "SPtotalEnemies", ((SlimePuddleSpawn)enemy2).totalEnemies.ToString()));
                                }
                                else if (enemy2 is SlimeDropper)
                                {
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "SDdropAmount", ((SlimeDropper)enemy2).dropAmount.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "SDwaitTime", ((SlimeDropper)enemy2).waitTime.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "SDtotalEnemies", ((SlimeDropper)enemy2).totalEnemies.ToString()));
                                }
                                else if (enemy2 is HelperBotContainer)
                                {
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "HBCdropAmount", ((HelperBotContainer)enemy2).dropAmount.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "HBCwaitTime", ((HelperBotContainer)enemy2).waitTime.ToString()));
                                }
                                else if (enemy2 is BombDropperSpawn)
                                {
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "BDdropAmount", ((BombDropperSpawn)enemy2).dropAmount.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "BDwaitTime", ((BombDropperSpawn)enemy2).waitTime.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "BDdirection", ((BombDropperSpawn)enemy2).direction.ToString()));
                                }
                                else if (enemy2 is SweeperBot)
                                {

                                }
                                else if (enemy2 is SlimeSkeletonSpawn)
                                {
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "SSSdropAmount", ((SlimeSkeletonSpawn)enemy2).dropAmount.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "SSSwaitTime", ((SlimeSkeletonSpawn)enemy2).waitTime.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "SSStotalEnemies", ((SlimeSkeletonSpawn)enemy2).totalEnemies.ToString()));
                                }
                                else if (enemy2 is WallCanon)
                                {
                                    // WallCanon rotation is written as the stored number itself,
                                    // one of the 0, 90, 180, 270 values the R key cycles through.
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "WCrotation", ((WallCanon)enemy2).rotation.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "WCwaitTimer", ((WallCanon)enemy2).waitTimer.ToString()));
                                }
                                else if (enemy2 is SlimeGuard)
                                {

                                }
                                else if (enemy2 is HoverBotPlatform)
                                {
                                    // Only the end point and max speed are extra; the start point
                                    // is the object's x and y, taken from StartPosition.
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "endPositionX", ((HoverBotPlatform)enemy2).endPosition.X.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "endPositionY", ((HoverBotPlatform)enemy2).endPosition.Y.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "maxSpeed", ((HoverBotPlatform)enemy2).MAX_SPEED.ToString()));
                                }
                                else if (enemy2 is SlimeVatJumper)
                                {
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "SVJonStep", ((SlimeVatJumper)enemy2).onStep.ToString()));
                                }


                                else if (enemy2 is OrbCircle)
                                {
                                    // OrbCircle's Speed gets its own property; its Velocity is
                                    // already in velocityX and velocityY.
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "speed", enemy2.Speed.ToString()));
                                }
                                else if (enemy2 is Tank)
                                {
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "stationary", ((Tank)enemy2).stationary.ToString()));
                                }
                                else if (enemy2 is SlimeBat)
                                {
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "heightRadius", ((SlimeBat)enemy2).heightRadius.ToString()));
                                }
                                else if (enemy2 is LaserEyeMiniTank)
                                {
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "LEMTcount", ((LaserEyeMiniTank)enemy2).laserCount.ToString()));
                                    propertiesElement.AppendChild(createObjectProperty(xDoc, "LEMTspeed", ((LaserEyeMiniTank)enemy2).rotationSpeed.ToString()));
                                }

                                // The properties block goes inside the object element, and the
                                // object goes into the group that was found.
                                element.AppendChild(propertiesElement);
                                // add the object node to the enemy object group
                                xDoc.ChildNodes[1].ChildNodes[i].AppendChild(element);
                            }
                        }
                        // Stops after the first 'Enemies' group, so no later group with the same
                        // value is emptied.
                        break;
                    }
                }
                // The document is written to tempName, which is the loaded file unless Shift chose
                // a new name. The level then keeps that name, with '.tmx' added.
                xDoc.Save(tempName);
                Game1.CurrentLevel.name = tempName;
                
            }
        }

        /// <summary>
        /// Handle to object.MemberwiseClone, which is protected and so is reached through
        /// reflection. It is looked up once and shared by every Copy call.
        /// </summary>
        private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// A copy of the enemy with its type and settings and its own lists (a CactusBot's neck, a
        /// FireSnake's healths), moved by offset as the arrow keys move an enemy.
        /// </summary>
        private static Enemy Copy(Enemy enemy, Vector2 offset)
        {
            // Shallow clone of the runtime type: value fields are copied, and reference fields
            // still point at the original's objects.
            Enemy copy = (Enemy)memberwiseClone.Invoke(enemy, null);
            // Each list field gets a new list of the same type with cloned items, so later changes
            // to a copy's list do not touch the original's. Value-type items arrive as boxed
            // copies; reference items are shallow-cloned.
            foreach (FieldInfo f in copy.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // An array also implements IList, hence the exclusion, so an array field still
                // refers to the same array in both. A null field fails the pattern and is skipped.
                if (f.GetValue(copy) is IList list && !(list is Array))
                {
                    // Activator needs the list type to have a public parameterless constructor.
                    IList own = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list)
                        own.Add(item is ValueType ? item : memberwiseClone.Invoke(item, null));
                    f.SetValue(copy, own);
                }
            }
            // The offset moves Position, StartPosition and a WallBot's path together, the same set
            // the arrow keys move, so an offset of (64,0) shifts all of them one tile right.
            copy.Position += offset;
            copy.StartPosition += offset;
            // A WallBot's startPosition and endPosition are separate from StartPosition and need
            // their own shift; otherwise the copy's path would stay at the original's coordinates.
            if (copy is WallBot)
            {
                ((WallBot)copy).startPosition += offset;
                ((WallBot)copy).endPosition += offset;
            }
            return copy;
        }

        /// <summary>
        /// Builds one property element with name and value attributes; the caller appends it to an
        /// enemy's properties block.
        /// </summary>
        private XmlElement createObjectProperty(XmlDocument xDoc, string name, string value)
        {
            XmlElement property = xDoc.CreateElement("property");
            property.SetAttribute("name", name);
            property.SetAttribute("value", value);
            return property;
        }
    }
}
