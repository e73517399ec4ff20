using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public partial class ObjectsEditor
    {
        /// <summary>
        /// Input for the object editor, laid out like the enemy, light and tile editors: Space
        /// plus keys or a left drag moves the camera; otherwise the selection is edited, or with
        /// nothing selected the cursor type is chosen and left click places it (or the copies).
        /// Right drag selects, J [ ] step through a selection, - or D deletes, + or C copies,
        /// arrows nudge (Shift 64), "." snaps to 64, / with Up/Down or the wheel sets the depth,
        /// the letters listed in the Draw panel edit the object's own values, and S saves.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Outside debugging the method does nothing, not even snapping the camera, so the game
            // camera works normally.
            if (!debugging)
                return;
            // Snapping every frame keeps the editor's target and zoom in charge of the view,
            // overriding the gameplay camera while editing.
            Game1.Camera.Snap(debugCameraTarget, debugZoom);
            // While Space is held, the keys and the left mouse button drive only the camera, and
            // the return at the end of this block stops them from also editing objects.
            if (Input.IsKeyDown(Keys.Space))
            {
                // Space with "." goes back to the position kept in originalCameraPosition and to
                // zoom 1.
                if (Input.KeyPressed(Keys.OemPeriod))
                {
                    debugCameraTarget = originalCameraPosition;
                    debugZoom = 1;
                }
                if (Ctrl)
                {
                    // Zoom moves in 0.1 steps and only rises while below 2 and falls while above
                    // 0.5, which keeps it near that range.
                    if (Input.KeyPressed(Keys.Up) && debugZoom < 2) debugZoom += .1f;
                    if (Input.KeyPressed(Keys.Down) && debugZoom > .5f) debugZoom -= .1f;
                }
                else if (ShiftDown)
                    debugCameraTarget += new Vector2(Dir(Input.KeyPressed(Keys.D), Input.KeyPressed(Keys.A)) * 1280, Dir(Input.KeyPressed(Keys.S), Input.KeyPressed(Keys.W)) * 720);
                else
                    debugCameraTarget += 12 * new Vector2(Dir(Input.IsKeyDown(Keys.D), Input.IsKeyDown(Keys.A)), Dir(Input.IsKeyDown(Keys.S), Input.IsKeyDown(Keys.W)));

                // The press records an anchor so that the drag below moves the view by mouse
                // deltas measured from the previous frame.
                if (Input.MouseLeftButtonPressed)
                    lastClickPosition = Input.MousePosition;
                else if (Input.MouseLeftButtonDown)
                {
                    // The target moves opposite to the mouse, so the world follows the hand:
                    // dragging 10 px right moves the camera target 10 px left.
                    debugCameraTarget += lastClickPosition - Input.MousePosition;
                    lastClickPosition = Input.MousePosition;
                }
                else if (Input.MouseLeftButtonTapped)
                    debugCameraTarget = new Vector2(((int)debugCameraTarget.X + 4) / 4 * 4, ((int)debugCameraTarget.Y + 4) / 4 * 4);
                // A tap without a drag rounds the target through (v + 4) / 4 * 4, so a target x of
                // 101 becomes 104.
                return;
            }

            // The selection stores indexes into this list, so every path that removes objects
            // below must rebuild or clear the selection.
            List<LevelObject> objects = Game1.CurrentLevel.LevelObjects;
            List<int> selected = Game1.selectedIndexes;
            // Each action accepts two keys; D can only mean delete here because Space with D
            // returned already in camera mode.
            bool copyKey = Input.KeyPressed(Keys.OemPlus) || Input.KeyPressed(Keys.C);
            bool deleteKey = Input.KeyPressed(Keys.OemMinus) || Input.KeyPressed(Keys.D);
            // The copy key drops held copies; with a selection it copies again below.
            if (Game1.pasteObjects.Count > 0 && copyKey)
                Game1.pasteObjects.Clear();

            // With a selection, keys edit the selected objects and no new object is placed this
            // frame.
            if (selected.Count > 0)
            {
                // -1 means no object is sub-selected, so keys reach every selected object.
                // Otherwise ] and [ step round the selection with wraparound: with 3 selected, [
                // from 0 gives (0 + 3 - 1) % 3 = 2.
                if (Game1.subSelectedIndex == -1)
                {
                    // J enters stepping mode at the first selected object, and the J branch below
                    // leaves it again.
                    if (Input.KeyPressed(Keys.J))
                        Game1.subSelectedIndex = 0;
                    else
                    {
                        // Every selected object gets the keys; a held letter of its type (or /)
                        // takes the arrows, otherwise they move it.
                        bool typeKey = false;
                        // Edit runs first for each object; when it reports a held type key or /,
                        // Move is skipped so the arrows aren't applied both as an edit and as a
                        // nudge.
                        foreach (int i in selected)
                        {
                            // typeKey turns true if any selected object used a key, and that
                            // blocks the copy below for the whole selection.
                            if (Edit(objects[i]))
                                typeKey = true;
                            else
                                Move(objects[i]);
                        }
                        // Deletion removes objects by reference from a snapshot, because removing
                        // by index would shift the later indexes.
                        if (deleteKey)
                        {
                            // ToList takes the snapshot before any Remove changes the list.
                            foreach (LevelObject o in selected.Select(i => objects[i]).ToList())
                                objects.Remove(o);
                            // The stored indexes no longer match the list, so the selection has to
                            // be cleared.
                            selected.Clear();
                        }
                        // C is also a TriggeredAnimation key, so it copies only when no type used it.
                        else if (copyKey && !typeKey)
                        {
                            // Copies keep their offset from the cursor; a click places them there.
                            Vector2 cursor = Cursor();
                            // Each copy stores its offset from the snapped cursor as its Position:
                            // an object at (300, 200) with the cursor at (256, 128) is held at
                            // (44, 72), and a later click at (512, 512) places it at (556, 584).
                            foreach (int i in selected)
                                Game1.pasteObjects.Add(Copy(objects[i], objects[i].Position - cursor));
                            // Clearing the selection moves the editor into placement mode with the
                            // held copies, so a later left click drops them.
                            selected.Clear();
                        }
                    }
                }
                else if (Input.KeyPressed(Keys.J))
                    Game1.subSelectedIndex = -1;
                else if (Input.KeyPressed(Keys.OemCloseBrackets))
                    Game1.subSelectedIndex = (Game1.subSelectedIndex + 1) % selected.Count;
                else if (Input.KeyPressed(Keys.OemOpenBrackets))
                    Game1.subSelectedIndex = (Game1.subSelectedIndex + selected.Count - 1) % selected.Count;
                else if (deleteKey)
                {
                    // Only the sub-selected object goes; the rest stay selected at their new indexes.
                    LevelObject gone = objects[selected[Game1.subSelectedIndex]];
                    // The objects that stay are taken by reference before the removal, because
                    // their indexes change once the removal happens.
                    List<LevelObject> keep = selected.Select(i => objects[i]).Where(o => o != gone).ToList();
                    objects.Remove(gone);
                    selected.Clear();
                    // The selection is rebuilt by scanning the new list, so the indexes come out
                    // in list order.
                    selected.AddRange(Enumerable.Range(0, objects.Count).Where(i => keep.Contains(objects[i])));
                    // Stepping mode ends because the sub-selected object no longer exists.
                    Game1.subSelectedIndex = -1;
                }
            }

            // This also runs in a frame where delete or copy has just emptied the selection, and
            // after a copy the held copies block the type scroll.
            if (selected.Count == 0)
            {
                // The cursor object takes the same letters, so a placed object starts with them.
                if (Game1.pasteObjects.Count == 0 && !Edit(ObjectTypes.cursorTarget))
                {
                    // The wheel or the brackets step the cursor type by one when no held key took
                    // the frame for editing the cursor object itself.
                    int step = Dir(Input.MouseScrollUp || Input.KeyPressed(Keys.OemCloseBrackets), Input.MouseScrollDown || Input.KeyPressed(Keys.OemOpenBrackets));
                    if (step != 0)
                    {
                        // Adding the length before the modulo keeps the result nonnegative: with
                        // 10 types, stepping down from 0 gives (0 - 1 + 10) % 10 = 9, and stepping
                        // up from 9 gives 0.
                        scrollNum = (scrollNum + step + ObjectTypes.objecttypes.Length) % ObjectTypes.objecttypes.Length;
                        // The cursor object is replaced by what ReturnTile returns for the chosen
                        // entry, so values set on the old cursor object are lost.
                        ObjectTypes.cursorTarget = ObjectTypes.ReturnTile(ObjectTypes.objecttypes[scrollNum]);
                    }
                }
                // A left click places the held copies or a copy of the cursor object at the
                // snapped cursor; the held copies remain, so one set can be placed many times.
                if (Input.MouseLeftButtonPressed)
                {
                    Vector2 cursor = Cursor();
                    // Each held copy is copied again, so the objects placed from one click don't
                    // share arrays with the held set.
                    if (Game1.pasteObjects.Count > 0)
                        objects.AddRange(Game1.pasteObjects.Select(p => Copy(p, cursor + p.Position)));
                    else
                        objects.Add(Copy(ObjectTypes.cursorTarget, cursor));
                }
            }

            // This runs after placement, so a click that places an object also clears the
            // selection; when something was selected, placement was skipped above and the click
            // only deselects.
            if (Input.MouseLeftButtonPressed)
            {
                selected.Clear();
                Game1.subSelectedIndex = -1;
            }
            // Right press selects what is under the mouse; release selects everything the drag
            // box touches, or for a click (box under 10 px) only the object with the highest depth.
            if (Input.MouseRightButtonPressed)
            {
                // A right press discards held copies and selects, straight away, every object
                // whose box contains the press point.
                Game1.pasteObjects.Clear();
                selected.Clear();
                // The drag box starts from the raw mouse position in world space, not the snapped
                // cursor.
                selectingRectStart = World();
                selected.AddRange(Enumerable.Range(0, objects.Count).Where(i => Box(objects[i]).Contains((int)selectingRectStart.X, (int)selectingRectStart.Y)));
            }
            if (Input.MouseRightButtonReleased)
            {
                Vector2 end = World();
                // Taking Min and Abs makes the drag work in any direction: a start of (300, 200)
                // and an end of (250, 260) give the box (250, 200, 50, 60).
                Rectangle rect = new Rectangle((int)Math.Min(selectingRectStart.X, end.X), (int)Math.Min(selectingRectStart.Y, end.Y), (int)Math.Abs(end.X - selectingRectStart.X), (int)Math.Abs(end.Y - selectingRectStart.Y));
                selected.Clear();
                // For a click, top becomes the hit object with the highest Zdepth; hits at depth 0
                // or below can't beat the starting comparison with 0, and then all hits stay
                // selected.
                int top = -1;
                for (int i = 0; i < objects.Count; i++)
                {
                    Rectangle box = Box(objects[i]);
                    // Intersects covers partial overlap, and the Contains test on the box catches
                    // a click whose box has zero size, which Intersects would miss.
                    if (rect.Contains(box) || rect.Intersects(box) || box.Contains(rect.X, rect.Y))
                    {
                        selected.Add(i);
                        // The comparison is strict, so between two hits with equal depth the
                        // earlier index is kept.
                        if (rect.Width < 10 && rect.Height < 10 && objects[i].Zdepth > (top == -1 ? 0 : objects[top].Zdepth))
                            top = i;
                    }
                }
                // After a drag top stays -1 and every object touched by the box stays selected.
                if (top != -1)
                {
                    selected.Clear();
                    selected.Add(top);
                }
            }

            // Save() reads Shift itself for Save As.
            if (Input.IsKeyUp(Keys.Space) && Input.KeyPressed(Keys.S))
                Save();
        }

        /// <summary>
        /// The type's own keys from the Draw panel, then / for depth. A held key takes the arrows
        /// and returns true. Pixel values step 4, or 64 with Shift.
        /// </summary>
        private bool Edit(LevelObject o)
        {
            // Pixel-valued edits step 4 per arrow press, or 64 with Shift, while counts and other
            // values use their own fixed steps.
            float m = ShiftDown ? 64 : 4;
            bool typeKey;
            // The first case whose type matches takes the object, and inside a case the || chain
            // runs only the first held key in listed order.
            switch (o)
            {
                case MovingPlatform p:
                    // B widens in 64 px steps with 64 as the minimum; T moves the start and
                    // current positions together; M changes the speed, with 1 as the minimum.
                    typeKey = H(Keys.B, () => p.Size.X = Math.Max(64, p.Size.X + St(64))) || H(Keys.T, () => { Vector2 a = A(m); p.startPosition += a; p.Position += a; })
                        || H(Keys.E, () => p.endPosition += A(m)) || H(Keys.M, () => p.MAX_SPEED = Math.Max(1, p.MAX_SPEED + N(1)));
                    break;
                case MovingPlatformWait p:
                    // Uses the same keys and limits as MovingPlatform.
                    typeKey = H(Keys.B, () => p.Size.X = Math.Max(64, p.Size.X + St(64))) || H(Keys.T, () => { Vector2 a = A(m); p.startPosition += a; p.Position += a; })
                        || H(Keys.E, () => p.endPosition += A(m)) || H(Keys.M, () => p.MAX_SPEED = Math.Max(1, p.MAX_SPEED + N(1)));
                    break;
                case Door d:
                    // K opens the name prompt once per press because it goes through P; A changes
                    // the horizontal scroll factor in 0.01 steps.
                    typeKey = H(Keys.N, () => d.doorNumber += N(1)) || P(Keys.K, () => d.nextLevelName = Ask(d.nextLevelName)) || H(Keys.A, () => d.scrollPercent.X += St(.01f));
                    break;
                case InvisibleDoor d:
                    // B changes side by one per arrow press, and Q changes the height by the pixel
                    // step.
                    typeKey = H(Keys.N, () => d.doorNumber += N(1)) || P(Keys.K, () => d.nextLevelName = Ask(d.nextLevelName)) || H(Keys.B, () => d.side += N(1)) || H(Keys.Q, () => d.Size.Y += St(m));
                    break;
                case Emitor e:
                    // E cycles emitorType through five values, wrapping from the last back to 0; R
                    // turns rotation in 45 steps.
                    typeKey = H(Keys.I, () => e.intensity += N(1)) || H(Keys.P, () => e.speed += N(1)) || H(Keys.T, () => e.particleSpeed += N(1)) || H(Keys.W, () => e.Size += A(m))
                        || P(Keys.E, () => e.emitorType = (Emitor.EmitorTypes)(((int)e.emitorType + 1) % 5)) || H(Keys.R, () => e.rotation += St(45));
                    break;
                case NPC n:
                    // Talk runs first, so Y H I O P T X B claim the frame before N and F;
                    // spriteNumber stays within 0 to 42, and for the walking NPC Q W E both move
                    // and animate waypoints.
                    typeKey = Talk(n.linePointers, ref n.totalTalkPointers, ref n.proxInt, ref n.proxRadius) || H(Keys.N, () => n.spriteNumber = MathHelper.Clamp(n.spriteNumber + N(1), 0, 42))
                        || H(Keys.F, () => n.fps += N(1)) || Waypoints(n.wayPointPosition, n.wayPointAction, Keys.Q, Keys.W, Keys.E, m);
                    break;
                case NPCHover n:
                    // Hover NPCs move waypoints freely with Q W E and step their actions with A, F
                    // and G.
                    typeKey = Talk(n.linePointers, ref n.totalTalkPointers, ref n.proxInt, ref n.proxRadius) || Waypoints(n.wayPointPosition, n.wayPointAction, Keys.A, Keys.F, Keys.G, m);
                    break;
                case NPCLaurenHover n:
                    // K shifts leaveAfter by one unit per arrow press in screen directions.
                    typeKey = Talk(n.linePointers, ref n.totalTalkPointers, ref n.proxInt, ref n.proxRadius) || Waypoints(n.wayPointPosition, n.wayPointAction, Keys.A, Keys.F, Keys.G, m)
                        || H(Keys.K, () => n.leaveAfter += A(1));
                    break;
                case NPCInvisible n:
                    // Q moves the dialogue position, which Offset also carries when the object
                    // moves.
                    typeKey = Talk(n.linePointers, ref n.totalTalkPointers, ref n.proxInt, ref n.proxRadius) || H(Keys.Q, () => n.dialoguePosition += A(m));
                    break;
                case WallLaser w:
                    // H changes the beam height by the pixel step; N and T step shootStep and
                    // totalSteps by one.
                    typeKey = H(Keys.H, () => w.Size.Y += St(m)) || H(Keys.N, () => w.shootStep += N(1)) || H(Keys.T, () => w.totalSteps += N(1));
                    break;
                case FadePlatform f:
                    // The on and off steps and the step total change by one per arrow press.
                    typeKey = H(Keys.N, () => f.onStep += N(1)) || H(Keys.F, () => f.offStep += N(1)) || H(Keys.T, () => f.totalSteps += N(1));
                    break;
                case CameraOverrider c:
                    // R and T step zoom by 0.1 and overrideROC by 0.005; the follow toggles use P
                    // so that holding the key flips them only once.
                    typeKey = H(Keys.W, () => c.overridePosition += A(m)) || H(Keys.E, () => c.Size += A(m)) || H(Keys.R, () => c.overrideZoom += St(.1f))
                        || H(Keys.T, () => c.overrideROC += St(.005f)) || H(Keys.O, () => c.overridePOC += St(.005f))
                        || P(Keys.X, () => c.followPlayerX = !c.followPlayerX) || P(Keys.Y, () => c.followPlayerY = !c.followPlayerY)
                        // "set": the bound takes the cursor's position.
                        || P(Keys.V, () => c.minXPosition = (int)Cursor().X) || P(Keys.B, () => c.minYPosition = (int)Cursor().Y)
                        || P(Keys.N, () => c.maxXPosition = (int)Cursor().X) || P(Keys.M, () => c.maxYPosition = (int)Cursor().Y);
                    break;
                case CollectibleStatic s:
                    // Up/Down the type, Left/Right the size (64, 32 or 16 px as in the constructor).
                    typeKey = H(Keys.G, () => { s.type = Math.Max(0, s.type + (int)UD(1)); s.size = MathHelper.Clamp(s.size + (int)LR(1), 0, 2); s.Size = new Vector2(64 >> s.size); });
                    break;
                case BeamDoor b:
                    // H changes the height in 32 px steps and copies it to startHeight. R flips
                    // direction with 5 - d, so 1 and 4 swap and 2 and 3 swap, and it swaps the
                    // width and height to match.
                    typeKey = H(Keys.N, () => b.number += N(1)) || H(Keys.H, () => b.startHeight = (int)(b.Size.Y += St(32)))
                        || P(Keys.R, () => { b.direction = 5 - b.direction; b.Size = new Vector2(b.Size.Y, b.Size.X); }) || P(Keys.F, () => b.ON = !b.ON);
                    break;
                case BeamDoorSwitch b:
                    typeKey = H(Keys.N, () => b.number += N(1)) || P(Keys.F, () => b.ON = !b.ON);
                    break;
                case BeamDoorTrigger b:
                    typeKey = H(Keys.N, () => b.number += N(1)) || P(Keys.F, () => b.ON = !b.ON);
                    break;
                case TimedSpike t:
                    // R cycles direction 1, 2, 3, 4 and back to 1 through d % 4 + 1.
                    typeKey = H(Keys.N, () => t.onStep += N(1)) || H(Keys.F, () => t.offStep += N(1)) || H(Keys.T, () => t.totalSteps += N(1)) || P(Keys.R, () => t.direction = t.direction % 4 + 1);
                    break;
                case Conveyor c:
                    // R turns the velocity a quarter turn, (vx, vy) to (-vy, vx), so (3, 0)
                    // becomes (0, 3), and swaps the box size to match.
                    typeKey = P(Keys.R, () => { c.Velocity = new Vector2(-c.Velocity.Y, c.Velocity.X); c.Size = new Vector2(c.Size.Y, c.Size.X); }) || P(Keys.F, () => c.flip = !c.flip);
                    break;
                case InfoNode i:
                    // E resizes the box; N and W step the id and the page count by one.
                    typeKey = H(Keys.E, () => i.Size += A(m)) || H(Keys.N, () => i.GLOBALid += N(1)) || H(Keys.W, () => i.pages += N(1));
                    break;
                case TriggeredAnimation t:
                    // C steps controlID here, and that is why Update lets C copy only when no type
                    // claimed it.
                    typeKey = H(Keys.C, () => t.controlID += N(1)) || H(Keys.T, () => t.totalFrames += N(1)) || H(Keys.F, () => t.fps += N(1)) || P(Keys.B, () => t.backThenForth = !t.backThenForth)
                        || P(Keys.P, () => t.looping = !t.looping) || H(Keys.E, () => t.Size += A(m)) || P(Keys.K, () => t.killAfter = !t.killAfter);
                    break;
                case TriggeredAnimationSwitch t:
                    typeKey = H(Keys.C, () => t.controlID += N(1));
                    break;
                case OneWayPlatform w:
                    typeKey = H(Keys.W, () => w.Size.X += St(m));
                    break;
                case Elevator e:
                    // Q W E move the three stored positions; startInt stays from 0 to 2, matching
                    // those three; H changes Velocity by 64 per arrow press.
                    typeKey = H(Keys.Q, () => e.positions[0] += A(m)) || H(Keys.W, () => e.positions[1] += A(m)) || H(Keys.E, () => e.positions[2] += A(m))
                        || H(Keys.T, () => e.startInt = MathHelper.Clamp(e.startInt + N(1), 0, 2)) || H(Keys.H, () => e.Velocity += A(64));
                    break;
                case Crusher c:
                    // G cycles bMT through 0, 1 and 2.
                    typeKey = P(Keys.G, () => c.bMT = (c.bMT + 1) % 3) || H(Keys.F, () => c.maxDown += N(1));
                    break;
                case CrankPlatform c:
                    // Q negates Velocity.X, W changes maxWidth by 64 per press, and R cycles
                    // direction through 0 to 3.
                    typeKey = P(Keys.Q, () => c.Velocity.X *= -1) || H(Keys.W, () => c.maxWidth += N(64)) || H(Keys.E, () => c.Velocity.X += St(1))
                        || P(Keys.R, () => c.direction = (c.direction + 1) % 4) || H(Keys.T, () => c.targetPosition += A(m));
                    break;
                case KeyCardDoor k:
                    // W changes the height in 16 px steps and copies it into startHeight.
                    typeKey = H(Keys.T, () => k.number += N(1)) || H(Keys.W, () => k.startHeight = (int)(k.Size.Y += St(16)));
                    break;
                case Expansion x:
                    // W cycles Velocity.X through 0, 30 and 60 when it starts at one of them.
                    typeKey = P(Keys.W, () => x.Velocity.X = (x.Velocity.X + 30) % 90);
                    break;
                case PillarDoor d:
                    // The height steps by 64 within 192 to 320, giving 192, 256 or 320; E cycles
                    // direction: 1 goes to -1, -1 to 0, 0 to 1.
                    typeKey = H(Keys.W, () => d.Size.Y = MathHelper.Clamp(d.Size.Y + St(64), 192, 320)) || P(Keys.E, () => d.direction = d.direction == 1 ? -1 : d.direction + 1);
                    break;
                case LockDoor d:
                    // Same direction cycle as PillarDoor, but the height changes freely by the
                    // pixel step.
                    typeKey = H(Keys.W, () => d.Size.Y += St(m)) || P(Keys.E, () => d.direction = d.direction == 1 ? -1 : d.direction + 1);
                    break;
                case DoomLaser d:
                    // W and E move the start and end targets; R changes Velocity by one unit per
                    // arrow press.
                    typeKey = H(Keys.W, () => d.startTargetPosition += A(m)) || H(Keys.E, () => d.endTargetPosition += A(m)) || H(Keys.R, () => d.Velocity += A(1));
                    break;
                case InventoryItem i:
                    typeKey = H(Keys.N, () => i.GLOBALid += N(1));
                    break;
                case WallCommunicator w:
                    // Each of the three values changes by one per arrow press while its key is
                    // held.
                    typeKey = H(Keys.N, () => w.proxInt += N(1)) || H(Keys.M, () => w.actualProxInt += N(1)) || H(Keys.B, () => w.crewInt += N(1));
                    break;
                case RotatingThing r:
                    // R negates Velocity.X; T changes Velocity.Y by 0.5 per press; E changes
                    // length by one.
                    typeKey = P(Keys.R, () => r.Velocity.X *= -1) || H(Keys.T, () => r.Velocity.Y += St(.5f)) || H(Keys.E, () => r.length += N(1));
                    break;
                case DirectionalPlatform d:
                    typeKey = H(Keys.T, () => d.Velocity += A(1));
                    break;
                case HydralicPress h:
                    // With R held, Up/Down change upWaitTime by 100 and Left/Right change
                    // downWaitTime by 100; startState stays within 0 to 3.
                    typeKey = H(Keys.W, () => h.Size += A(64)) || H(Keys.E, () => h.Velocity += A(1))
                        || H(Keys.R, () => { h.upWaitTime += (int)UD(100); h.downWaitTime += (int)LR(100); }) || H(Keys.T, () => h.startState = MathHelper.Clamp(h.startState + N(1), 0, 3));
                    break;
                case CeilingTrap c:
                    // Adding 4 before the modulo lets Down wrap as well: from type 0, (0 - 1 + 4)
                    // % 4 = 3.
                    typeKey = H(Keys.T, () => c.trapType = (CeilingTrap.TrapType)(((int)c.trapType + N(1) + 4) % 4));
                    break;
                case BreakingBlock b:
                    // W switches Velocity.Y between 0 and 17.
                    typeKey = P(Keys.W, () => b.Velocity.Y = b.Velocity.Y == 0 ? 17 : 0);
                    break;
                case Cocoon c:
                    // E cycles Velocity.X through 0 to 4; R changes the height radius with Up/Down
                    // and the width radius with Left/Right, 10 per press.
                    typeKey = P(Keys.E, () => c.Velocity.X = (c.Velocity.X + 1) % 5) || H(Keys.R, () => { c.heightRadius += (int)UD(10); c.widthRadius += (int)LR(10); })
                        || H(Keys.W, () => c.scrollPercent.X += St(.01f));
                    break;
                case RotatingPlatform r:
                    typeKey = P(Keys.R, () => r.Velocity.X *= -1) || H(Keys.T, () => r.Velocity.Y += St(.5f)) || H(Keys.E, () => r.length += N(1))
                        || H(Keys.W, () => r.startRotation += St(45)) || H(Keys.Q, () => r.startPosition += A(m));
                    break;
                case ShootToMove s:
                    // R cycles Velocity.X through 0 to 3.
                    typeKey = P(Keys.R, () => s.Velocity.X = (s.Velocity.X + 1) % 4) || H(Keys.W, () => s.Size += A(m));
                    break;
                case FloorJetTwo f:
                    // R cycles Velocity.X 1, 2, 3, 4 and back to 1.
                    typeKey = P(Keys.R, () => f.Velocity.X = f.Velocity.X % 4 + 1) || H(Keys.N, () => f.onStep += N(1)) || H(Keys.F, () => f.offStep += N(1)) || H(Keys.T, () => f.totalSteps += N(1));
                    break;
                case GravityPad g:
                    typeKey = P(Keys.R, () => g.Velocity.Y *= -1);
                    break;
                case FourWayLaser f:
                    typeKey = P(Keys.Q, () => f.up = !f.up) || P(Keys.W, () => f.left = !f.left) || P(Keys.E, () => f.down = !f.down) || P(Keys.R, () => f.right = !f.right)
                        || P(Keys.T, () => f.pattern = (f.pattern + 1) % 4) || H(Keys.A, () => f.Velocity += A(1)) || H(Keys.Y, () => f.radius += N(16));
                    break;
                case BucketPlatformControl b:
                    // W changes the height in 64 px steps; Q changes Velocity.Y by one per press.
                    typeKey = H(Keys.E, () => b.SpawnStep += N(1)) || H(Keys.T, () => b.TotalSteps += N(1)) || H(Keys.W, () => b.Size.Y += St(64)) || H(Keys.Q, () => b.Velocity.Y += St(1));
                    break;
                case MovingPlatformBase b:
                    typeKey = H(Keys.W, () => b.Velocity.Y += St(1));
                    break;
                case NPC_LaurenHologram l:
                    // X steps the proximity line by one; R changes the radius by 10, unless Ctrl
                    // is held.
                    typeKey = H(Keys.X, () => l.proxInt += N(1)) || H(Keys.R, () => l.proxRadius += N(10));
                    break;
                default:
                    // Types without their own keys still reach the / depth edit below.
                    typeKey = false;
                    break;
            }
            // Depth: 1 a step, 5 with Shift, 0.1 with Ctrl, 0.01 with both; "." drops the fraction.
            return typeKey || H(Keys.OemQuestion, () =>
            {
                // The depth step is 1, 5 with Shift, 0.1 with Ctrl and 0.01 with Ctrl and Shift.
                float s = Ctrl ? (ShiftDown ? .01f : .1f) : (ShiftDown ? 5 : 1);
                // Each bound is checked before the step is added, so it limits when a change may
                // start and doesn't clamp the result.
                if ((Input.KeyPressed(Keys.Up) || Input.MouseScrollUp) && o.Zdepth < 99) o.Zdepth += s;
                if ((Input.KeyPressed(Keys.Down) || Input.MouseScrollDown) && o.Zdepth > 2) o.Zdepth -= s;
                // "." drops the fraction, so a depth of 3.75 becomes 3.
                if (Input.KeyPressed(Keys.OemPeriod)) o.Zdepth = (int)o.Zdepth;
            });
        }

        /// <summary>
        /// Arrows nudge the object (4 px, Shift 64); "." snaps it to the 64 px grid.
        /// </summary>
        private static void Move(LevelObject o)
        {
            // Each arrow press nudges once, because A reads key presses and not held keys.
            Vector2 step = A(ShiftDown ? 64 : 4);
            // Snapping truncates each coordinate to a multiple of 64: x = 130 becomes 128;
            // negative values truncate toward zero, so -10 becomes 0.
            if (step != Vector2.Zero)
                Offset(o, step);
            else if (Input.KeyPressed(Keys.OemPeriod))
                Offset(o, new Vector2((int)(o.Position.X / 64) * 64, (int)(o.Position.Y / 64) * 64) - o.Position);
        }

        /// <summary>
        /// Moves an object with the points that travel with it. Save writes these (start,
        /// first waypoint or stop) as the map position, so they must follow the object.
        /// </summary>
        private static void Offset(LevelObject o, Vector2 d)
        {
            // The object and every point that travels with it move by the same delta, which keeps
            // paths and targets in the same place relative to the object.
            o.Position += d;
            switch (o)
            {
                case MovingPlatform p: p.startPosition += d; p.endPosition += d; break;
                case MovingPlatformWait p: p.startPosition += d; p.endPosition += d; break;
                case FloatingBomb p: p.startPosition += d; break;
                case Crusher p: p.startPosition += d; break;
                case FallingPlatform p: p.startPosition += d; break;
                case DirectionalPlatform p: p.startPosition += d; break;
                case HydralicPress p: p.startPosition += d; break;
                case RotatingPlatform p: p.startPosition += d; break;
                case ShootToMove p: p.startPosition += d; break;
                case FourWayLaser p: p.startPosition += d; break;
                case DoomLaser p: p.startPosition += d; break;
                case CrankPlatform p: p.targetPosition += d; break;
                case CameraOverrider p: p.overridePosition += d; break;
                case NPCInvisible p: p.dialoguePosition += d; break;
                // This type keeps only an integer start Y, so any fraction of d.Y is dropped and
                // its x isn't stored.
                case NPC_LaurenHologram p: p.startY += (int)d.Y; break;
            }
            // The waypoint and position arrays change in place, so a copy needs arrays of its own
            // before it is moved, or the source object would move as well.
            Vector2[] points = o is NPC n ? n.wayPointPosition : o is NPCHover h ? h.wayPointPosition : o is NPCLaurenHover l ? l.wayPointPosition : o is Elevator e ? e.positions : new Vector2[0];
            for (int i = 0; i < points.Length; i++)
                points[i] += d;
        }

        /// <summary>
        /// MemberwiseClone is protected on object, so it is reached through reflection to clone any
        /// LevelObject from outside the class.
        /// </summary>
        private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// A copy of the object with its own arrays (waypoints, line pointers), moved to position.
        /// </summary>
        private static LevelObject Copy(LevelObject o, Vector2 position)
        {
            // The clone is shallow: reference fields, arrays included, still point at the source's
            // data until the loop below replaces them.
            LevelObject copy = (LevelObject)memberwiseClone.Invoke(o, null);
            // Every array field the reflection lists gets its own shallow copy, which makes arrays
            // of structs or ints such as waypoints and line pointers independent of the source.
            foreach (FieldInfo f in copy.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.GetValue(copy) is Array a)
                    f.SetValue(copy, a.Clone());
            // Moving by the difference also moves the copy's companion points: a template at (0,
            // 0) whose start point is (0, 0), placed at (128, 64), has both at (128, 64).
            Offset(copy, position - copy.Position);
            return copy;
        }

        /// <summary>
        /// Line pointers on Y H I O P, talk count on T, proximity line on X, radius on B.
        /// </summary>
        private static bool Talk(int[] linePointers, ref int totalTalks, ref int proxInt, ref int proxRadius)
        {
            // The five keys map to linePointers entries 0 to 4 in order, so the array needs at
            // least five entries.
            Keys[] keys = { Keys.Y, Keys.H, Keys.I, Keys.O, Keys.P };
            // Only the first held line key's entry changes, and returning then stops T, X and B
            // from acting in the same frame.
            for (int i = 0; i < keys.Length; i++)
                if (Input.IsKeyDown(keys[i]))
                {
                    linePointers[i] += N(1);
                    return true;
                }
            // T, X and B aren't short-circuited, so holding several changes each of their values
            // in the same frame.
            totalTalks += Input.IsKeyDown(Keys.T) ? N(1) : 0;
            proxInt += Input.IsKeyDown(Keys.X) ? N(1) : 0;
            proxRadius += Input.IsKeyDown(Keys.B) ? N(10) : 0;
            // A held T, X or B claims the frame even without an arrow press, so the arrows don't
            // nudge the object.
            return Input.IsKeyDown(Keys.T) || Input.IsKeyDown(Keys.X) || Input.IsKeyDown(Keys.B);
        }

        /// <summary>
        /// Q W E move the red, green and blue waypoints (a walking NPC only along x); the three
        /// action keys (Q W E again for a walking NPC) step each waypoint's animation with Up/Down.
        /// </summary>
        private static bool Waypoints(Vector2[] points, int[] actions, Keys a1, Keys a2, Keys a3, float m)
        {
            // Both arrays need at least three entries, one for each waypoint.
            Keys[] move = { Keys.Q, Keys.W, Keys.E }, act = { a1, a2, a3 };
            // The walking NPC passes Q W E as its action keys, so the move branch always catches
            // those keys first and handles both jobs.
            bool walking = a1 == Keys.Q;
            for (int i = 0; i < 3; i++)
            {
                if (Input.IsKeyDown(move[i]))
                {
                    // Walking waypoints move only along x with Left/Right, while Up/Down step that
                    // waypoint's action; hover waypoints move in both axes.
                    points[i] += walking ? new Vector2(LR(m), 0) : A(m);
                    actions[i] += walking ? (int)UD(1) : 0;
                    return true;
                }
                if (Input.IsKeyDown(act[i]))
                {
                    // Only reached for hover NPCs, whose action keys differ from Q W E.
                    actions[i] += N(1);
                    return true;
                }
            }
            // False lets the caller try its later keys.
            return false;
        }

        /// <summary>
        /// A new name from Game1.Save() (the editors' file-name prompt); an empty answer keeps the old one.
        /// </summary>
        private static string Ask(string name)
        {
            // Called through P, so the prompt opens only once per press.
            string answer = Game1.Save();
            return answer == "" ? name : answer;
        }

        // Held key: runs the edit (which steps on arrow presses) and takes the frame. R is left to
        // Ctrl+R (reload), as in the other editors.
        private static bool H(Keys key, Action edit)
        {
            // R with Ctrl is left to reload, so it neither edits nor claims the frame; any other
            // held key claims the frame even with no arrow pressed.
            bool down = Input.IsKeyDown(key) && !(key == Keys.R && Ctrl);
            if (down) edit();
            return down;
        }

        // Pressed key: toggles or cycles once, and the held key still takes the frame.
        private static bool P(Keys key, Action edit)
        {
            // The edit runs only on the frame the key goes down, but the result follows the held
            // state so that the arrows stay off the object for as long as the key is held.
            if (Input.KeyPressed(key) && !(key == Keys.R && Ctrl)) edit();
            return Input.IsKeyDown(key) && !(key == Keys.R && Ctrl);
        }

        private static bool ShiftDown => Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift);
        private static bool Ctrl => Input.IsKeyDown(Keys.LeftControl) || Input.IsKeyDown(Keys.RightControl);
        /// <summary>
        /// Gives +1, -1 or 0; pressing both keys gives 0.
        /// </summary>
        private static int Dir(bool plus, bool minus) => (plus ? 1 : 0) - (minus ? 1 : 0);
        /// <summary>
        /// Up counts as positive here; A negates it for screen space, where y grows downward.
        /// </summary>
        private static float UD(float s) => Dir(Input.KeyPressed(Keys.Up), Input.KeyPressed(Keys.Down)) * s;
        private static float LR(float s) => Dir(Input.KeyPressed(Keys.Right), Input.KeyPressed(Keys.Left)) * s;
        // Up or Right raise a value, Down or Left lower it.
        private static float St(float s) => UD(s) + LR(s);
        /// <summary>
        /// Truncating to int makes N suited to whole steps such as N(1) or N(64).
        /// </summary>
        private static int N(int s) => (int)St(s);
        // Arrows as a screen direction.
        private static Vector2 A(float s) => new Vector2(LR(s), -UD(s));

        /// <summary>
        /// The camera center minus half of a 1280x720 view gives the view's top-left: center (1000,
        /// 500) with the mouse at (10, 20) gives (370, 160).
        /// </summary>
        private static Vector2 World() => new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;

        // The mouse snapped as Draw shows the cursor: to 4 px, or 64 with Shift.
        private static Vector2 Cursor()
        {
            // The unsnapped mouse in world space is the starting point.
            Vector2 w = World();
            int snap = ShiftDown ? 64 : 4;
            // The position snaps to 4 first and then to the chosen grid: (131, 70) gives (128,
            // 68), or with Shift, (128, 64).
            return new Vector2((int)(w.X / 4) * 4 / snap * snap, (int)(w.Y / 4) * 4 / snap * snap);
        }

        // Doors scroll on x, so their box moves with the camera as their outline does.
        private static Rectangle Box(LevelObject o) => new Rectangle((int)(o.Position.X - (o is Door d ? (Game1.Camera.Center.X - 640) * d.scrollPercent.X : 0)), (int)o.Position.Y, (int)o.Size.X, (int)o.Size.Y);
    }
}
