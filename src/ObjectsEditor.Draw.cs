#region File Description
//-----------------------------------------------------------------------------
// Use these guys to fiddle with the object parameters
//-----------------------------------------------------------------------------
#endregion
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
    public partial class ObjectsEditor
    {

        /// <summary>
        /// Draws the editor's debug overlay for one frame while debugging is set: a translucent
        /// drag box while the right mouse button is held, a grid-snapped cursor marker with a
        /// preview of either the pasted objects or the placement template, and a side panel listing
        /// fields of the object picked by the selection rules. The method only reads Game1, Input,
        /// ObjectTypes and selectingRectStart and issues SpriteBatch calls, so the caller must have
        /// called Begin on the batch before this and calls End after it. The layer depth values
        /// used here affect stacking only under a sort mode that orders by depth.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            // Every part of the overlay sits inside this check, so with debugging off the method
            // draws nothing at all and costs only this one test.
            if (debugging == true)
            {
                // The drag box exists only while the right button is held; selectingRectStart is
                // read here but never written in this method, and it must be in the same
                // coordinates as endingPoint for the width and height below to mean anything.
                if (Input.MouseRightButtonDown == true)
                {
                    // Turns the screen-relative mouse position into camera-relative coordinates by
                    // adding it to the camera center minus 640 and 360. Example: center (1000,
                    // 500) and mouse (100, 50) give (360, 140) + (100, 50) = (460, 190). The
                    // center is cast to int first, so a center of 1000.7 counts as 1000 and the
                    // result moves in whole steps as the camera drifts.
                    Vector2 endingPoint = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;
                    Rectangle selectionBox;
                    int x, y, w, h;
                    // The int casts truncate any fraction toward zero. Width and height come out
                    // negative when the mouse is left of or above the start point, which the two
                    // checks below undo.
                    x = (int)selectingRectStart.X;
                    y = (int)selectingRectStart.Y;
                    w = (int)(endingPoint.X - selectingRectStart.X);
                    h = (int)(endingPoint.Y - selectingRectStart.Y);

                    // Flips a negative width and moves the left edge to the mouse, so the
                    // rectangle always has a positive width and its left edge is the smaller x.
                    // Example: start x 300 and mouse x 200 give w = -100, then w = 100 and x =
                    // 200, so the box covers 200 to 300.
                    if (w < 0)
                    {
                        w *= -1;
                        x -= w;
                    }
                    // Same fix for height: start y 150 and mouse y 90 give h = -60, then h = 60
                    // and y = 90, so the box covers 90 to 150 whichever way the drag went.
                    if (h < 0)
                    {
                        h *= -1;
                        y -= h;
                    }
                    // selectionBox is passed below as the source rectangle, not the destination;
                    // its position picks a region of the texture and its size sets how big the
                    // drawn patch is.
                    selectionBox = new Rectangle(x, y, w, h);

                    // Draws at (x, y) with scale 1, so the patch is exactly w by h. Its texels
                    // come from Game1.square starting at (x, y), and how a region larger than the
                    // texture is filled depends on the sampler state the caller set. Alpha 150 of
                    // 255 leaves the objects under the box visible. A drag of zero size gives a 0
                    // by 0 rectangle, so nothing shows.
                    spriteBatch.Draw(Game1.square, new Vector2(x, y), selectionBox, new Color(255, 0, 0, 150), 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.0001f);
                }

                // Runs every frame whether or not the button is down, so the marker keeps
                // following the mouse during a drag, and recomputes the same point as the drag-box
                // code rather than reusing endingPoint, which only exists inside that branch.
                if (debugging == true)
                {
                    Vector2 temp = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;
                    // Snaps to a multiple of 4 by dividing, truncating to int and multiplying
                    // back. Example: 461.7 / 4 = 115.425, truncated to 115, times 4 gives 460.
                    // Because the cast truncates toward zero, negative values snap toward zero
                    // instead of down: -3 becomes 0 and -6 becomes -4.
                    temp.X = (int)(temp.X / 4) * 4;
                    temp.Y = (int)(temp.Y / 4) * 4;
                    // Copied into ints so the coarser snap below can use integer division; without
                    // Shift these copies are unused and temp keeps its 4-unit value.
                    int roundedX = (int)temp.X;
                    int roundedY = (int)temp.Y;
                    // Either Shift key switches to the coarser grid; the check is made every
                    // frame, so releasing Shift goes straight back to 4-unit snapping.
                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                    {
                        // Integer division on the already 4-aligned values drops the remainder.
                        // Example: 460 / 64 = 7, times 64 gives 448. As with the 4-unit snap this
                        // truncates toward zero, so -100 becomes -64, not -128.
                        roundedX = (roundedX / 64) * 64;
                        roundedY = (roundedY / 64) * 64;

                        // Writing the coarse values back into temp is what makes the marker and
                        // both previews use the 64-unit position; they all read temp, never
                        // roundedX or roundedY.
                        temp.X = roundedX;
                        temp.Y = roundedY;

                    }
                    // Two white bars from the snapped point, 4 wide by 20 tall going down and 20
                    // wide by 4 tall going right, form a corner whose inside angle is the
                    // placement point. Both source rectangles start at the texture's top-left.
                    // Depths 101 and 102 are the highest used in this method, so under a depth
                    // sort the marker sits above the drag box and the panel.
                    spriteBatch.Draw(Game1.square, temp, new Rectangle(0, 0, 4, 20), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 101f);
                    spriteBatch.Draw(Game1.square, temp, new Rectangle(0, 0, 20, 4), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 102f);

                    // Previews appear only when no drag is in progress and nothing is selected, so
                    // they never draw over the drag box or over a selection being inspected in the
                    // panel.
                    if (!Input.MouseRightButtonDown && Game1.selectedIndexes.Count == 0)
                    {
                        // The pasted objects take priority: as long as Game1.pasteObjects has any
                        // entry, the placement template is not drawn, even though the panel below
                        // still lists the template's fields when nothing is selected.
                        if (Game1.pasteObjects.Count > 0)
                        {
                            foreach (LevelObject pasted in Game1.pasteObjects)
                            {
                                // Each pasted object's Position is added to the snapped cursor, so
                                // the preview treats those positions as offsets from the marker.
                                // Example: a pasted object at Position (64, 0) with the marker at
                                // (448, 192) is drawn at (512, 192). The sum is passed as the draw
                                // location; the object's own Position is not assigned here.
                                pasted.Draw(spriteBatch, (temp + pasted.Position));
                            }
                        }
                        else
                        {
                            // Draws the placement template at the snapped point, the same object
                            // whose fields the panel shows when the selection is empty; no offset
                            // is added here, unlike the pasted objects.
                            ObjectTypes.cursorTarget.Draw(spriteBatch, temp);
                        }
                    }
                }

                #region objectProperties
                if (debugging == true)
                {
                    // offset is the horizontal distance from the camera center to the panel's text
                    // column; every row below uses it, and the background starts 10 units left of
                    // it so the text has a margin.
                    int offset = 465;
                    // Background box, 180 wide and 700 tall, black at alpha 200, with its top-left
                    // at (center.X + 455, center.Y - 350). Rows below are placed at center.Y - 360
                    // plus offsets from 15 to 655, so each starts inside the box, which covers
                    // offsets 10 to 710. Depth 100.4 sits below the text's 100.5 under a depth
                    // sort.
                    spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X + offset - 10, (int)Game1.Camera.Center.Y - 360 + 10), new Rectangle(0, 0, 180, 700), new Color(0, 0, 0, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.4f);

                    // Starts as a fresh LevelObject so the variable is always assigned. Inside the
                    // text block below it has always been replaced: that block runs only when the
                    // count is 0 or 1, or a sub-selection is set, and those are exactly the cases
                    // the first three branches here handle.
                    LevelObject selectedObject = new LevelObject();
                    // Selection rules checked in order: one selected index uses that level object;
                    // none uses the placement template; several use the one subSelectedIndex
                    // picks; otherwise the first pasted object.
                    if (Game1.selectedIndexes.Count == 1)
                    {
                        selectedObject = Game1.CurrentLevel.LevelObjects[Game1.selectedIndexes[0]];
                    }
                    else if (Game1.selectedIndexes.Count == 0)
                    {
                        selectedObject = ObjectTypes.cursorTarget;
                    }
                    else if (Game1.subSelectedIndex != -1)
                    {
                        // Two-step lookup: subSelectedIndex is a position within
                        // Game1.selectedIndexes, whose value is an index into LevelObjects.
                        // Example: selectedIndexes [4, 9, 12] with subSelectedIndex 1 picks
                        // LevelObjects[9]. Both values must be in range or the list indexer throws
                        // while drawing.
                        selectedObject = Game1.CurrentLevel.LevelObjects[Game1.selectedIndexes[Game1.subSelectedIndex]];
                    }
                    else if (Game1.pasteObjects.Count > 0)
                    {
                        selectedObject = Game1.pasteObjects[0];
                    }


                    // Text is drawn only for one object; with two or more selected and no
                    // sub-selection, only the empty background box appears.
                    if (Game1.selectedIndexes.Count < 2 || Game1.subSelectedIndex != -1)
                    {


                        // The chain stops at the first type test that matches, and `is` also
                        // matches derived types, so if a listed type derives from one listed
                        // earlier, only the earlier branch's rows are drawn and reordering
                        // branches can change what appears. Each label names a key and the field
                        // it shows; values are only read here. Types matching no branch still get
                        // the shared rows at the end.
                        if (selectedObject is MovingPlatform)
                        {
                            // Width is shown in units of 64, so a Size.X of 256 shows 4. Rows in
                            // this branch step by 40 because each label holding "\n" spans two
                            // text lines at scale 0.5.
                            spriteBatch.DrawString(Game1.font, "B = width: \n    " + ((selectedObject.Size.X) / 64).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // Label-only rows: no value is appended for the start and end
                            // positions, so they keep their 40-unit slots without showing anything
                            // from the object.
                            spriteBatch.DrawString(Game1.font, "T = startPosition", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = endposition", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // MAX_SPEED is reached through a cast because it is read from the
                            // MovingPlatform type, not from LevelObject.
                            spriteBatch.DrawString(Game1.font, "M = maxSpeed: \n    " + ((MovingPlatform)selectedObject).MAX_SPEED.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                        }
                        else if (selectedObject is MovingPlatformWait)
                        {
                            // Same four rows and positions as the MovingPlatform branch, read
                            // through the MovingPlatformWait cast; the two need separate branches
                            // because each cast names its own type.
                            spriteBatch.DrawString(Game1.font, "B = width: \n    " + ((selectedObject.Size.X) / 64).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "T = startPosition", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = endposition", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "M = maxSpeed: \n    " + ((MovingPlatformWait)selectedObject).MAX_SPEED.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                        }
                        else if (selectedObject is Door)
                        {
                            // Door rows at offsets 15, 55 and 95. nextLevelName is concatenated
                            // without ToString, and C# string concatenation treats a null string
                            // as empty, so an unset name leaves the second line blank.
                            spriteBatch.DrawString(Game1.font, "N = doorNumber: \n    " + ((Door)selectedObject).doorNumber.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "K = nextLevel: \n    " + ((Door)selectedObject).nextLevelName, new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // The scroll value sits on its own line without the four-space indent
                            // the other two-line rows use.
                            spriteBatch.DrawString(Game1.font, "A: scroll%: \n" + ((Door)selectedObject).scrollPercent.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is InvisibleDoor)
                        {
                            // InvisibleDoor repeats Door's first two rows, then shows side and the
                            // raw Size.Y in place of Door's scroll row.
                            spriteBatch.DrawString(Game1.font, "N = doorNumber: \n    " + ((InvisibleDoor)selectedObject).doorNumber.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "K = nextLevel: \n    " + ((InvisibleDoor)selectedObject).nextLevelName, new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "B = side: \n    " + ((InvisibleDoor)selectedObject).side.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "Q = height: \n    " + ((InvisibleDoor)selectedObject).Size.Y.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is Emitor)
                        {
                            // Six Emitor rows, 40 apart, from offset 15 to 215, each a two-line
                            // label with its value on the second line.
                            spriteBatch.DrawString(Game1.font, "I = intensity: \n    " + ((Emitor)selectedObject).intensity.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "P = speed: \n    " + ((Emitor)selectedObject).speed.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "T = particleSpeed: \n    " + ((Emitor)selectedObject).particleSpeed.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // Size is printed through its own ToString, so both components appear
                            // in that type's format rather than as separate width and height
                            // values.
                            spriteBatch.DrawString(Game1.font, "W = size: \n    " + ((Emitor)selectedObject).Size.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = type: \n    " + ((Emitor)selectedObject).emitorType.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 175), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "R = rotation: \n    " + ((Emitor)selectedObject).rotation.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 215), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is FloatingBomb)
                        { //do nothing
                        }
                        else if (selectedObject is NPC)
                        {
                            // NPC rows read wayPointAction[0] to [2] and linePointers[0] to [4],
                            // so those arrays must hold at least 3 and 5 entries or indexing
                            // throws during drawing. The sprite number label is one line.
                            spriteBatch.DrawString(Game1.font, "N = sprite#: " + ((NPC)selectedObject).spriteNumber.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // The red, green and blue words appear only in the label text; no
                            // color is set here, as every row is drawn in white.
                            spriteBatch.DrawString(Game1.font, "Q = wayPoint1 - Red \n  animation: " + ((NPC)selectedObject).wayPointAction[0].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "W = wayPoint2 - Green \n  animation: " + ((NPC)selectedObject).wayPointAction[1].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = wayPoint3 - Blue \n  animation: " + ((NPC)selectedObject).wayPointAction[2].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                            // totalTalkPointers is shown between the waypoint rows ending at 135
                            // and the line pointer rows starting at 215.
                            spriteBatch.DrawString(Game1.font, "T = totTalks:  " + ((NPC)selectedObject).totalTalkPointers.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 175), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                            // The five line pointer rows sit 40 apart, from offset 215 to 375,
                            // with nothing drawn in the slots between them.
                            spriteBatch.DrawString(Game1.font, "Y = 1:   " + ((NPC)selectedObject).linePointers[0].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 215), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "H = 2:   " + ((NPC)selectedObject).linePointers[1].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 255), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "I = 3:   " + ((NPC)selectedObject).linePointers[2].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 295), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "O = 4:   " + ((NPC)selectedObject).linePointers[3].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 335), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "P = 5:   " + ((NPC)selectedObject).linePointers[4].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 375), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                            // proxInt at 415 and proxRadius at 435 are only 20 apart because both
                            // labels are one line. The fps row is drawn before proxRadius in code
                            // but at 495, so it appears below it on screen.
                            spriteBatch.DrawString(Game1.font, "X = proxInt:   " + ((NPC)selectedObject).proxInt.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 415), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "F = fps:   " + ((NPC)selectedObject).fps.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 495), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "B = proxRadius:   " + ((NPC)selectedObject).proxRadius.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 435), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is NPCHover)
                        {
                            // NPCHover starts with three label-only rows 20 apart, since none
                            // holds "\n"; the two-line waypoint animation rows then begin at 95
                            // and step by 40.
                            spriteBatch.DrawString(Game1.font, "Q = wayPnt1 -Red", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "W = wayPnt2 -Green", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 35), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = wayPnt3 -Blue", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // Same array needs as the NPC branch: wayPointAction must have at
                            // least 3 entries and linePointers at least 5 for these rows.
                            spriteBatch.DrawString(Game1.font, "A = wayPoint1 - Red \n  animation: " + ((NPCHover)selectedObject).wayPointAction[0].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "F = wayPoint2 - Green \n  animation: " + ((NPCHover)selectedObject).wayPointAction[1].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "G = wayPoint3 - Blue \n  animation: " + ((NPCHover)selectedObject).wayPointAction[2].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 175), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                            // totalTalkPointers here sits at 235, leaving a gap after the last
                            // animation row, which starts at 175.
                            spriteBatch.DrawString(Game1.font, "T = totTalks:  " + ((NPCHover)selectedObject).totalTalkPointers.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 235), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                            // Line pointer rows in this branch are 20 apart, from 255 to 335,
                            // unlike the NPC branch's 40, because these labels are one line each.
                            spriteBatch.DrawString(Game1.font, "Y = 1:   " + ((NPCHover)selectedObject).linePointers[0].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 255), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "H = 2:   " + ((NPCHover)selectedObject).linePointers[1].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 275), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // The leading space in this label shifts its text one character right
                            // of the rows around it.
                            spriteBatch.DrawString(Game1.font, " I = 3:   " + ((NPCHover)selectedObject).linePointers[2].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 295), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "O = 4:   " + ((NPCHover)selectedObject).linePointers[3].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 315), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "P = 5:   " + ((NPCHover)selectedObject).linePointers[4].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 335), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                            // proxInt and proxRadius use the same 415 and 435 slots as the NPC
                            // branch, so these two rows line up across the NPC variants.
                            spriteBatch.DrawString(Game1.font, "X = proxInt:   " + ((NPCHover)selectedObject).proxInt.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 415), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "B = proxRadius:   " + ((NPCHover)selectedObject).proxRadius.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 435), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is NPCLaurenHover)
                        {
                            // NPCLaurenHover uses NPCHover's layout row for row, with the same
                            // array needs, and adds leaveAfter below.
                            spriteBatch.DrawString(Game1.font, "Q = wayPnt1 -Red", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "W = wayPnt2 -Green", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 35), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = wayPnt3 -Blue", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "A = wayPoint1 - Red \n  animation: " + ((NPCLaurenHover)selectedObject).wayPointAction[0].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "F = wayPoint2 - Green \n  animation: " + ((NPCLaurenHover)selectedObject).wayPointAction[1].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "G = wayPoint3 - Blue \n  animation: " + ((NPCLaurenHover)selectedObject).wayPointAction[2].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 175), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                            spriteBatch.DrawString(Game1.font, "T = totTalks:  " + ((NPCLaurenHover)selectedObject).totalTalkPointers.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 235), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                            spriteBatch.DrawString(Game1.font, "Y = 1:   " + ((NPCLaurenHover)selectedObject).linePointers[0].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 255), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "H = 2:   " + ((NPCLaurenHover)selectedObject).linePointers[1].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 275), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, " I = 3:   " + ((NPCLaurenHover)selectedObject).linePointers[2].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 295), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "O = 4:   " + ((NPCLaurenHover)selectedObject).linePointers[3].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 315), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "P = 5:   " + ((NPCLaurenHover)selectedObject).linePointers[4].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 335), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                            spriteBatch.DrawString(Game1.font, "X = proxInt:   " + ((NPCLaurenHover)selectedObject).proxInt.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 415), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // leaveAfter is a two-line row placed at 365, filling the gap between
                            // the last line pointer row at 335 and proxInt at 415.
                            spriteBatch.DrawString(Game1.font, "K = leaveAfter:  \n " + ((NPCLaurenHover)selectedObject).leaveAfter.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 365), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "B = proxRadius:   " + ((NPCLaurenHover)selectedObject).proxRadius.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 435), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is NPCInvisible)
                        {
                            // NPCInvisible shows one label-only row at 35 and no waypoint rows;
                            // its talk and line pointer rows reuse NPCHover's positions from 235
                            // down.
                            spriteBatch.DrawString(Game1.font, "Q - DialogPosition", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 35), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "T = totTalks:  " + ((NPCInvisible)selectedObject).totalTalkPointers.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 235), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                            // The same five-entry linePointers need applies here, indexes 0 to 4.
                            spriteBatch.DrawString(Game1.font, "Y = 1:   " + ((NPCInvisible)selectedObject).linePointers[0].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 255), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "H = 2:   " + ((NPCInvisible)selectedObject).linePointers[1].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 275), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, " I = 3:   " + ((NPCInvisible)selectedObject).linePointers[2].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 295), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "O = 4:   " + ((NPCInvisible)selectedObject).linePointers[3].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 315), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "P = 5:   " + ((NPCInvisible)selectedObject).linePointers[4].ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 335), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                            // proxInt and proxRadius sit in the shared 415 and 435 slots.
                            spriteBatch.DrawString(Game1.font, "X = proxInt:   " + ((NPCInvisible)selectedObject).proxInt.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 415), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "B = proxRadius:   " + ((NPCInvisible)selectedObject).proxRadius.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 435), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is WallLaser)
                        {
                            // WallLaser length is the raw Size.Y, with no scaling, unlike the
                            // MovingPlatform width row.
                            spriteBatch.DrawString(Game1.font, "H = length: " + (selectedObject.Size.Y).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // shootStep and totalSteps are shown as separate rows, 40 apart.
                            spriteBatch.DrawString(Game1.font, "N = shootStep: " + ((WallLaser)selectedObject).shootStep.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "T = totalSteps: " + ((WallLaser)selectedObject).totalSteps.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is FadePlatform)
                        {
                            // FadePlatform shows its three timing values in rows at 15, 55 and 95.
                            spriteBatch.DrawString(Game1.font, "N = onStep: " + ((FadePlatform)selectedObject).onStep.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "F = offStep: " + ((FadePlatform)selectedObject).offStep.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // totalSteps is concatenated without ToString; the + operator converts
                            // it to text the same way.
                            spriteBatch.DrawString(Game1.font, "T = totalSteps: " + ((FadePlatform)selectedObject).totalSteps, new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is CameraOverrider)
                        {
                            // CameraOverrider has eleven rows; two-line labels are followed by a
                            // 40-unit step and one-line labels by 20, from offset 15 down to 315.
                            spriteBatch.DrawString(Game1.font, "W = Position: \n  " + ((CameraOverrider)selectedObject).overridePosition.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = Size: \n  " + ((CameraOverrider)selectedObject).Size.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // Zoom, ROC and POC are one-line rows at 95, 135 and 155.
                            spriteBatch.DrawString(Game1.font, "R = Zoom: " + ((CameraOverrider)selectedObject).overrideZoom.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "T = ROC: " + ((CameraOverrider)selectedObject).overrideROC.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "O = POC: " + ((CameraOverrider)selectedObject).overridePOC.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 155), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // followPlayerX and followPlayerY are two-line rows at 175 and 215.
                            spriteBatch.DrawString(Game1.font, "X = followPX: \n  " + ((CameraOverrider)selectedObject).followPlayerX.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 175), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "Y = followPY: \n  " + ((CameraOverrider)selectedObject).followPlayerY.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 215), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // The four min and max bounds are one-line rows 20 apart, from 255 to
                            // 315.
                            spriteBatch.DrawString(Game1.font, "V = set minX: " + ((CameraOverrider)selectedObject).minXPosition.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 255), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "B = set minY: " + ((CameraOverrider)selectedObject).minYPosition.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 275), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "N = set maxX: " + ((CameraOverrider)selectedObject).maxXPosition.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 295), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "M = set maxY: " + ((CameraOverrider)selectedObject).maxYPosition.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 315), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is CollectibleStatic)
                        {
                            // CollectibleStatic shows only a three-line instruction and no field
                            // values.
                            spriteBatch.DrawString(Game1.font, "G + Arrows: \n to switch type \n and size", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is BeamDoor)
                        {
                            // BeamDoor rows: number at 15, raw Size.Y at 55, direction at 95, ON
                            // at 135.
                            spriteBatch.DrawString(Game1.font, "N = Number: " + ((BeamDoor)selectedObject).number.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "H = Length: \n  " + (selectedObject.Size.Y).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "R = Direction: " + ((BeamDoor)selectedObject).direction.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // ON is printed through bool-style ToString in the slot at 135.
                            spriteBatch.DrawString(Game1.font, "F On/Off: " + ((BeamDoor)selectedObject).ON.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is BeamDoorSwitch)
                        {
                            // BeamDoorSwitch keeps its ON row at 135, the same slot as BeamDoor,
                            // leaving 55 and 95 empty.
                            spriteBatch.DrawString(Game1.font, "N = Number: " + ((BeamDoorSwitch)selectedObject).number.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "F On/Off: " + ((BeamDoorSwitch)selectedObject).ON.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is BeamDoorTrigger)
                        {
                            // BeamDoorTrigger uses the same two slots as BeamDoorSwitch, 15 and
                            // 135.
                            spriteBatch.DrawString(Game1.font, "N = Number: " + ((BeamDoorTrigger)selectedObject).number.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "F On/Off: " + ((BeamDoorTrigger)selectedObject).ON.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is TimedSpike)
                        {
                            // TimedSpike shows its three timing values at 15, 55 and 95, then its
                            // direction field under a rotation label at 135.
                            spriteBatch.DrawString(Game1.font, "N = onStep: " + ((TimedSpike)selectedObject).onStep.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "F = offStep: " + ((TimedSpike)selectedObject).offStep.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "T = totalSteps: " + ((TimedSpike)selectedObject).totalSteps.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "R = rotation: " + ((TimedSpike)selectedObject).direction.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is Conveyor)
                        {
                            // The rotate row is a label only; the flip row shows the flip field.
                            spriteBatch.DrawString(Game1.font, "R = rotate: ", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "F = flip: " + ((Conveyor)selectedObject).flip.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is InfoNode)
                        {
                            // InfoNode's Size components are cast to int before printing, dropping
                            // fractions, so a Size of (63.9, 128) shows w 63 and h 128.
                            spriteBatch.DrawString(Game1.font, "E = width/height: \nw: " + ((int)(((InfoNode)selectedObject).Size.X)).ToString() + " h: " + ((int)(((InfoNode)selectedObject).Size.Y)).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // The InfoNode row shows GLOBALid as its id.
                            spriteBatch.DrawString(Game1.font, "N = id: " + ((InfoNode)selectedObject).GLOBALid.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // pages is shown at 95.
                            spriteBatch.DrawString(Game1.font, "W = pages: " + ((InfoNode)selectedObject).pages.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is TriggeredAnimation)
                        {
                            // TriggeredAnimation rows start with controlID at 15; totalFrames and
                            // fps at 55 and 95 rely on concatenation to convert.
                            spriteBatch.DrawString(Game1.font, "C = controlID: " + ((TriggeredAnimation)selectedObject).controlID.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "T = totalFrames: " + ((TriggeredAnimation)selectedObject).totalFrames, new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "F = fps: " + ((TriggeredAnimation)selectedObject).fps, new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // backThenForth appears under a PingPong label at 135, and looping at
                            // 175.
                            spriteBatch.DrawString(Game1.font, "B = PingPong: " + ((TriggeredAnimation)selectedObject).backThenForth.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "P = looping: " + ((TriggeredAnimation)selectedObject).looping.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 175), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // Size is divided by 4 before truncating, so the panel shows quarter
                            // units: a Size of (130, 64) gives 32.5 and 16, shown as w 32 and h
                            // 16.
                            spriteBatch.DrawString(Game1.font, "E = width/height: \nw: " + ((int)(((TriggeredAnimation)selectedObject).Size.X / 4)).ToString() + " h: " + ((int)(((TriggeredAnimation)selectedObject).Size.Y / 4)).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 225), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // killAfter is a two-line row at 265, below the size row.
                            spriteBatch.DrawString(Game1.font, "K = killAfter: \n " + ((TriggeredAnimation)selectedObject).killAfter.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 265), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is TriggeredAnimationSwitch)
                        {
                            // TriggeredAnimationSwitch shows only its controlID, in the slot
                            // TriggeredAnimation uses for the same field.
                            spriteBatch.DrawString(Game1.font, "C = controlID: " + ((TriggeredAnimationSwitch)selectedObject).controlID.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is OneWayPlatform)
                        {
                            // OneWayPlatform shows raw Size.X, not divided by 64 as in the
                            // MovingPlatform branches.
                            spriteBatch.DrawString(Game1.font, "W = width: " + (selectedObject.Size.X).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is Elevator)
                        {
                            // Elevator's three position rows are labels only, at 55, 95 and 135.
                            spriteBatch.DrawString(Game1.font, "Q = pos1 - Red \n  ", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "W = pos2 - Green \n  ", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = pos3 - Blue \n  ", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                            // startInt is the only Elevator field value shown, at 175.
                            spriteBatch.DrawString(Game1.font, "T = startPos: \n    " + ((Elevator)selectedObject).startInt.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 175), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // The cable length row is a label only, at 215.
                            spriteBatch.DrawString(Game1.font, "H = cableLength: \n   all arrows ", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 215), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is Crusher)
                        {
                            // Crusher's start position row shows bMT, and the speed row shows
                            // maxDown.
                            spriteBatch.DrawString(Game1.font, "G = strtPos: \n  " + ((Crusher)selectedObject).bMT.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "F = speed:  " + ((Crusher)selectedObject).maxDown.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is CrankPlatform)
                        {
                            // CrankPlatform's direction comes from Velocity.X, so the Vector2
                            // carries a setting here rather than a motion value.
                            spriteBatch.DrawString(Game1.font, "Q = direction: " + (selectedObject.Velocity.X).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // maxWidth is shown on a second line at 55.
                            spriteBatch.DrawString(Game1.font, "W = maxWidth  \n  " + ((CrankPlatform)selectedObject).maxWidth.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = speed: " + (selectedObject.Velocity.X).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // Label-only row at 135; targetPosition follows at 175.
                            spriteBatch.DrawString(Game1.font, "R = targetRot \n  ", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "T = targetPos: \n " + ((CrankPlatform)selectedObject).targetPosition.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 175), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is KeyCardDoor)
                        {
                            // KeyCardDoor shows its number and raw Size.Y.
                            spriteBatch.DrawString(Game1.font, "T = Number: " + ((KeyCardDoor)selectedObject).number.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "W = Length: \n  " + (selectedObject.Size.Y).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is Expansion)
                        {
                            // Expansion shows a label only.
                            spriteBatch.DrawString(Game1.font, "W = switchExpansion: ", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is PillarDoor)
                        {
                            // PillarDoor shows raw Size.Y and direction; LockDoor below uses the
                            // same two rows.
                            spriteBatch.DrawString(Game1.font, "W = height: " + ((PillarDoor)selectedObject).Size.Y.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = direction: " + ((PillarDoor)selectedObject).direction.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is LockDoor)
                        {
                            spriteBatch.DrawString(Game1.font, "W = height: " + ((LockDoor)selectedObject).Size.Y.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = direction: " + ((LockDoor)selectedObject).direction.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is DoomLaser)
                        {
                            // DoomLaser rows show startTargetPosition, endTargetPosition and
                            // Velocity, each on its own second line.
                            spriteBatch.DrawString(Game1.font, "W = strtTrgtPos: \n " + ((DoomLaser)selectedObject).startTargetPosition.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = strtTrgtPos: \n " + ((DoomLaser)selectedObject).endTargetPosition.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "R = Velocity: \n " + ((DoomLaser)selectedObject).Velocity.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is InventoryItem)
                        {
                            // InventoryItem shows only GLOBALid.
                            spriteBatch.DrawString(Game1.font, "N = ID: " + ((InventoryItem)selectedObject).GLOBALid.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is WallCommunicator)
                        {
                            // WallCommunicator rows at 15, 55 and 95, each with its value on a
                            // second line.
                            spriteBatch.DrawString(Game1.font, "N = proxInt: \n " + ((WallCommunicator)selectedObject).proxInt.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "M = actualProxInt: \n " + ((WallCommunicator)selectedObject).proxInt.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // crewInt is shown at 95.
                            spriteBatch.DrawString(Game1.font, "B = crewInt: \n " + ((WallCommunicator)selectedObject).crewInt.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }

                        else if (selectedObject is RotatingThing)
                        {
                            // RotatingThing splits Velocity into two settings: X under the
                            // direction label and Y under the speed label.
                            spriteBatch.DrawString(Game1.font, "R = direction: \n " + (selectedObject.Velocity.X).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "T = speed: \n " + (selectedObject.Velocity.Y).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // length is shown at 95.
                            spriteBatch.DrawString(Game1.font, "E = length: \n " + ((RotatingThing)selectedObject).length.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is DirectionalPlatform)
                        {
                            // DirectionalPlatform shows the whole Velocity in one row.
                            spriteBatch.DrawString(Game1.font, "T + arrows: \n " + (selectedObject.Velocity).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is HydralicPress)
                        {
                            // HydralicPress size comes from Velocity divided by 64 and truncated:
                            // Velocity (192, 130) shows "3 | 2". The next row prints the same
                            // Velocity unscaled.
                            spriteBatch.DrawString(Game1.font, "W = Size: \n " + ((int)(selectedObject.Velocity.X / 64)).ToString() + " | " + ((int)(selectedObject.Velocity.Y / 64)).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = speed: \n " + (selectedObject.Velocity).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // upWaitTime and downWaitTime are shown at 95 and 135; their labels
                            // name the arrow keys.
                            spriteBatch.DrawString(Game1.font, "R = UD arrows: \n " + ((HydralicPress)selectedObject).upWaitTime.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "R = LR arrows: \n " + ((HydralicPress)selectedObject).downWaitTime.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // startState is shown at 175.
                            spriteBatch.DrawString(Game1.font, "T = \n " + ((HydralicPress)selectedObject).startState.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 175), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is CeilingTrap)
                        {
                            // CeilingTrap shows only trapType.
                            spriteBatch.DrawString(Game1.font, "T + arrows: \n " + (((CeilingTrap)selectedObject).trapType).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is BreakingBlock)
                        {
                            // BreakingBlock shows a label only.
                            spriteBatch.DrawString(Game1.font, "W - ", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is Cocoon)
                        {
                            // Cocoon rows: a label at 15, then heightRadius and widthRadius 20
                            // apart, then scrollPercent at 95.
                            spriteBatch.DrawString(Game1.font, "E: Person", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "R: Radius's H : " + ((Cocoon)selectedObject).heightRadius.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 35), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "   Radius's W: " + ((Cocoon)selectedObject).widthRadius.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // As in the Door branch, the scroll value starts its own line with no
                            // indent.
                            spriteBatch.DrawString(Game1.font, "W: scroll%: \n" + ((Cocoon)selectedObject).scrollPercent.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is RotatingPlatform)
                        {
                            // RotatingPlatform splits Velocity like RotatingThing: X under
                            // direction, Y under speed.
                            spriteBatch.DrawString(Game1.font, "R = direction: \n " + ((RotatingPlatform)selectedObject).Velocity.X.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "T = speed: \n " + ((RotatingPlatform)selectedObject).Velocity.Y.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = length: \n " + ((RotatingPlatform)selectedObject).length.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // startRotation is shown at 135 and again at 175.
                            spriteBatch.DrawString(Game1.font, "W = startRot: \n " + ((RotatingPlatform)selectedObject).startRotation.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "Q = startPos: \n " + ((RotatingPlatform)selectedObject).startRotation.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 175), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is ShootToMove)
                        {
                            // ShootToMove shows Velocity.X under direction and a size instruction
                            // label.
                            spriteBatch.DrawString(Game1.font, "R = direction: \n " + (selectedObject.Velocity.X).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "W + arrows = size", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is FloorJetTwo)
                        {
                            // The rotate row is drawn first in code but at 135, below the three
                            // timing rows at 15, 55 and 95.
                            spriteBatch.DrawString(Game1.font, "R = rotate: \n " + (selectedObject.Velocity.X).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "N = onStep: " + ((FloorJetTwo)selectedObject).onStep.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "F = offStep: " + ((FloorJetTwo)selectedObject).offStep.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "T = totalSteps: " + ((FloorJetTwo)selectedObject).totalSteps.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is GravityPad)
                        {
                            // GravityPad shows a label only.
                            spriteBatch.DrawString(Game1.font, "R = flip ", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is FourWayLaser)
                        {
                            // One string of four newline-separated lines fills the top of the
                            // panel from 15, and the pattern row follows at 95.
                            spriteBatch.DrawString(Game1.font, "Q = Up \nW = Left \nE = Down \nR = Right \n ", new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "T = pattern: " + ((FourWayLaser)selectedObject).pattern.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "A = velocity: \n " + ((FourWayLaser)selectedObject).Velocity.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "Y = radius:" + ((FourWayLaser)selectedObject).radius.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 175), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // The widthRadius row has no key in its label, directly under radius
                            // at 175.
                            spriteBatch.DrawString(Game1.font, "widthRadius:  " + ((FourWayLaser)selectedObject).widthRadius.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 195), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is BucketPlatformControl)
                        {
                            // BucketPlatformControl rows start at 55, leaving the top slot empty.
                            spriteBatch.DrawString(Game1.font, "E = spawn step: \n " + ((BucketPlatformControl)selectedObject).SpawnStep.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "T = total steps: \n " + ((BucketPlatformControl)selectedObject).TotalSteps.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "W = size.y : \n " + ((BucketPlatformControl)selectedObject).Size.Y.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            // Speed is shown from Velocity.Y.
                            spriteBatch.DrawString(Game1.font, "Q = speed : \n " + ((BucketPlatformControl)selectedObject).Velocity.Y.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 175), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                        else if (selectedObject is MovingPlatformBase)
                        {
                            // MovingPlatformBase shows Velocity.Y alone, in the 55 slot.
                            spriteBatch.DrawString(Game1.font, "W = velY: \n " + (selectedObject.Velocity.Y).ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }

                        else if (selectedObject is NPC_LaurenHologram)
                        {
                            // NPC_LaurenHologram shows only proxInt and proxRadius, in the 415 and
                            // 435 slots shared by the other NPC branches.
                            spriteBatch.DrawString(Game1.font, "X = proxInt:   " + ((NPC_LaurenHologram)selectedObject).proxInt.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 415), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "R = proxRadius:   " + ((NPC_LaurenHologram)selectedObject).proxRadius.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 435), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }

                        // Shared rows drawn for whichever object is displayed, including branches
                        // with no rows and types matching none: Zdepth, Name and Position, at 575,
                        // 615 and 655 at the bottom of the box.
                        spriteBatch.DrawString(Game1.font, "? = zDepth: \n   " + selectedObject.Zdepth.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 575), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        // Name is concatenated directly, so a null name leaves the second line
                        // blank.
                        spriteBatch.DrawString(Game1.font, "Name: \n" + selectedObject.Name, new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 615), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        // Position components are printed as they are, with no rounding here, so a
                        // value off the 4-unit grid shows its exact number.
                        spriteBatch.DrawString(Game1.font, "Position: \n x: " + selectedObject.Position.X.ToString() + "  y: " + selectedObject.Position.Y.ToString(), new Vector2((int)Game1.Camera.Center.X + offset, (int)Game1.Camera.Center.Y - 360 + 655), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                    }


                }
                #endregion
            }
        }
    }
}
