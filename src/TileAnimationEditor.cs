/*
 * Runs an in-game editor for the current level's animated tiles whenever debugging is true. Update
 * reads keyboard and mouse through Input once per frame, Draw renders the selection box, cursor
 * preview and a property panel, and Save writes the tiles back into the level's .tmx XML file.
 * State is shared through Game1 statics: CurrentLevel.AnimatedTiles holds the placed tiles,
 * selectedIndexes lists positions in that list, subSelectedIndex (-1 for none) picks one entry of
 * the selection, and pasteAnimTiles holds copied tiles whose positions are offsets from the
 * cursor. With Space down, Update only steers the debug camera. Otherwise it edits, in order of
 * precedence, the selection, the paste tiles or AnimatedTileTypes.cursorTarget. Because
 * selectedIndexes stores list positions, every removal from AnimatedTiles is followed by clearing
 * or rebuilding the selection.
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
using System.Xml;

namespace SYSAZA {
    /// <summary>
    /// Holds only editor-local state: camera steering values, the right-drag anchor and the cursor
    /// type index. Everything it edits lives in Game1 and AnimatedTileTypes statics, so several
    /// instances would all act on the same level, selection and cursor tile.
    /// </summary>
    public class TileAnimationEditor {
        /// <summary>
        /// Master switch for the whole editor. While it is false, Update and Draw do nothing at
        /// all, so no input is read, the camera is not snapped and no overlay is drawn.
        /// </summary>
        public bool debugging= false;
        /// <summary>
        /// Level-space point where the right mouse button went down. Update sets it on the press
        /// and reads it on the release to build the selection box, and Draw reads it every frame
        /// while the button is held to show that box.
        /// </summary>
        Vector2 selectingRectStart = Vector2.Zero;
        /// <summary>
        /// Index into AnimatedTileTypes.animatedtiles for the tile type on the cursor. The wheel
        /// and bracket keys move it and wrap at both ends, so stepping down from 0 jumps to Length
        /// - 1 and stepping up from Length - 1 returns to 0.
        /// </summary>
        int scrollNum=0;
        /// <summary>
        /// Position passed to Camera.Snap on every debug frame. The pan keys, page jumps, mouse
        /// drag and grid snapping all change this value rather than the camera itself.
        /// </summary>
        public Vector2 debugCameraTarget = Vector2.Zero;
        /// <summary>
        /// Position that Space+Period copies back into debugCameraTarget, together with resetting
        /// the zoom to 1. This class only reads it.
        /// </summary>
        public Vector2 originalCameraPosition = Vector2.Zero;
        /// <summary>
        /// Zoom passed to Camera.Snap along with the target. Space+Ctrl+Up and Space+Ctrl+Down
        /// change it in steps of 0.1, and Space+Period resets it to 1.
        /// </summary>
        public float debugZoom = 1;
        /// <summary>
        /// Mouse position from the previous frame of a Space+left drag. Each drag frame adds the
        /// difference between it and the current mouse position to the camera target, then
        /// overwrites it.
        /// </summary>
        Vector2 lastClickPosition = Vector2.Zero;
        /// <summary>
        /// All state comes from the field initializers. Because debugging starts false, a new
        /// editor stays inert until something sets that flag.
        /// </summary>
        public TileAnimationEditor() {

        }
        /// <summary>
        /// Called once per frame. The Space test splits camera control from editing, so the two
        /// never run in the same frame. Within editing, the selection blocks run before placement
        /// and box selection, so later checks see counts already changed by a copy, delete or click
        /// earlier in the same call.
        /// </summary>
        public void Update(GameTime gameTime) {
            if (debugging) {
                // The snap happens before this frame's input is read, so the camera shows the
                // target as it stood after the previous frame. Changes made below appear on the
                // next Update.
                Game1.Camera.Snap(debugCameraTarget, debugZoom);
                // While Space is held, every key below steers the camera instead of editing. That
                // is why save waits for Space to be up, since S here pans the view.
                if (Input.IsKeyDown(Keys.Space)) {
                    // Period returns the view to originalCameraPosition at zoom 1 in a single
                    // press, whatever panning or zooming came before.
                    if (Input.KeyPressed(Keys.OemPeriod)) {
                        debugCameraTarget = originalCameraPosition;
                        debugZoom = 1;
                    }
                    // Ctrl is tested before Shift. With both held, the arrows change zoom and the
                    // Shift page jumps are ignored, because the else-if never reaches them.
                    if (Input.IsKeyDown(Keys.LeftControl) || Input.IsKeyDown(Keys.RightControl)) {
                        // The bound is tested before the step is added, so the last step can land
                        // at or just past the limit. Starting from 1, repeated Up presses stop at
                        // about 2 and repeated Down presses stop at about 0.5.
                        if (Input.KeyPressed(Keys.Up) && debugZoom<2) {
                            debugZoom += .1f;
                        }
                        // The lower bound of 0.5 mirrors the upper bound of 2. Both are checked
                        // against the current value before subtracting.
                        if (Input.KeyPressed(Keys.Down) && debugZoom > .5f) {
                            debugZoom -= .1f;
                        }
                    } else if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                        // Shift+W/A/S/D moves the target by whole steps of 720 vertically or 1280
                        // horizontally, one step per KeyPressed. Two presses of D move the target
                        // 2560 to the right.
                        if (Input.KeyPressed(Keys.W)) {
                            debugCameraTarget.Y -= 720;
                        }
                        if (Input.KeyPressed(Keys.S)) {
                            debugCameraTarget.Y += 720;
                        }
                        if (Input.KeyPressed(Keys.A)) {
                            debugCameraTarget.X -= 1280;
                        }
                        if (Input.KeyPressed(Keys.D)) {
                            debugCameraTarget.X += 1280;
                        }
                    } else {

                        // Without a modifier the pan uses IsKeyDown, so it repeats on every Update
                        // while the key is down. At 12 units per frame, 60 frames of D add 720 to
                        // X. Diagonal movement comes from holding two keys at once.
                        if (Input.IsKeyDown(Keys.W)) {
                            debugCameraTarget.Y -= 12;
                        }
                        if (Input.IsKeyDown(Keys.S)) {
                            debugCameraTarget.Y += 12;
                        }
                        if (Input.IsKeyDown(Keys.A)) {
                            debugCameraTarget.X -= 12;
                        }
                        if (Input.IsKeyDown(Keys.D)) {
                            debugCameraTarget.X += 12;
                        }
                    }
                    // The press records an anchor. While the button stays down, the target moves
                    // by anchor minus current mouse, and then the anchor is reset so the same
                    // motion is not counted twice. For example, an anchor at (100, 100) and the
                    // mouse at (110, 100) subtract 10 from the target's X.
                    if (Input.MouseLeftButtonPressed) {
                        lastClickPosition = Input.MousePosition;
                    }
                    else if (Input.MouseLeftButtonDown) {
                        debugCameraTarget += lastClickPosition - Input.MousePosition;
                        lastClickPosition = Input.MousePosition;
                    } else if (Input.MouseLeftButtonTapped) {
                        // Rounds each coordinate to a multiple of 4 by adding 4 and truncating. 13
                        // gives 16, and 12 also gives 16, so a target already on the grid still
                        // moves by 4. Integer division truncates toward zero, so -5 gives 0.
                        debugCameraTarget.X = ((int)debugCameraTarget.X + 4) / 4 * 4;
                        debugCameraTarget.Y = ((int)debugCameraTarget.Y + 4) / 4 * 4;
                    }
                } else {
                    // Advances the cursor preview's own animation on every editing frame, even in
                    // frames where Draw does not show it because tiles are selected.
                    AnimatedTileTypes.cursorTarget.Update(gameTime);
                    // Plus or C drops any pending paste tiles. This runs before the copy branch
                    // further down, which uses the same keys and refills the list whenever there
                    // is a selection, so one press both clears and copies.
                    if (Game1.pasteAnimTiles.Count > 0) {
                        if (Input.KeyPressed(Keys.OemPlus) || Input.KeyPressed(Keys.C)) {
                            Game1.pasteAnimTiles.Clear();
                        }
                    }
                    // Selection editing. A subSelectedIndex of -1 applies every edit to all
                    // selected tiles. Any other value edits only
                    // AnimatedTiles[selectedIndexes[subSelectedIndex]].
                    if (Game1.selectedIndexes.Count > 0) {
                        if (Game1.subSelectedIndex == -1) {
                            // J switches to sub-selection starting at the first selected tile. In
                            // that frame no other whole-selection key is handled, because the
                            // edits sit in the else branch.
                            if (Input.KeyPressed(Keys.J)) {
                                Game1.subSelectedIndex = 0;
                            } else {
                                // Walks every tile and every selection entry, and edits tile i
                                // once for each entry equal to i, so every selected tile receives
                                // the same change. The work grows with the number of tiles times
                                // the number of selected entries.
                                for (int i = 0; i < Game1.CurrentLevel.AnimatedTiles.Count(); i++) {
                                    for (int j = 0; j < Game1.selectedIndexes.Count; j++) {
                                        if (i == Game1.selectedIndexes[j]) {
                                            // With A down, arrows change scrollPercent by 0.01 per
                                            // press, or by 0.1 with left Shift (right Shift is not
                                            // checked). Up raises Y and Right raises X, and Period
                                            // zeroes both axes. A non-zero scrollPercent also
                                            // changes where right-click selection tests the tile.
                                            if (Input.IsKeyDown(Keys.A)) {
                                                float scroll = .01f;
                                                if (Input.IsKeyDown(Keys.LeftShift)) {
                                                    scroll = .1f;
                                                }
                                                if (Input.KeyPressed(Keys.Up)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].scrollPercent.Y += scroll;
                                                }
                                                if (Input.KeyPressed(Keys.Down)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].scrollPercent.Y -= scroll;
                                                }
                                                if (Input.KeyPressed(Keys.Right)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].scrollPercent.X += scroll;
                                                }
                                                if (Input.KeyPressed(Keys.Left)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].scrollPercent.X -= scroll;
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].scrollPercent = Vector2.Zero;
                                                }
                                            } else if (Input.KeyPressed(Keys.R) && Input.IsKeyUp(Keys.LeftControl) && Input.IsKeyUp(Keys.RightControl)) {
                                                Game1.CurrentLevel.AnimatedTiles[i].rotation += 90;
                                                if (Game1.CurrentLevel.AnimatedTiles[i].rotation > 359) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].rotation = 0;
                                                }
                                                // If Period is pressed in the same frame, rotation
                                                // and collision size go back to the unrotated width
                                                // and height. The swap that follows still runs after
                                                // this reset.
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].rotation = 0;
                                                    Game1.CurrentLevel.AnimatedTiles[i].collWidth = Game1.CurrentLevel.AnimatedTiles[i].width;
                                                    Game1.CurrentLevel.AnimatedTiles[i].collHeight = Game1.CurrentLevel.AnimatedTiles[i].height;
                                                }
                                                int temp = Game1.CurrentLevel.AnimatedTiles[i].collWidth;
                                                Game1.CurrentLevel.AnimatedTiles[i].collWidth = Game1.CurrentLevel.AnimatedTiles[i].collHeight;
                                                Game1.CurrentLevel.AnimatedTiles[i].collHeight = temp;
                                            } else if (Input.IsKeyDown(Keys.I)) {
                                                int dim = 1;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                                    dim = 5;
                                                }
                                                if (Input.KeyPressed(Keys.Up)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].dim += dim;
                                                }
                                                if (Input.KeyPressed(Keys.Down)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].dim -= dim;
                                                }
                                                if (Game1.CurrentLevel.AnimatedTiles[i].dim < 0) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].dim = 255;
                                                }
                                                if (Game1.CurrentLevel.AnimatedTiles[i].dim > 255) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].dim = 0;
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].dim = 0;
                                                }
                                            } else if (Input.IsKeyDown(Keys.M)) {
                                                // M changes opacity with the same steps and wrap as
                                                // dim. The only difference is that Period restores
                                                // 255 instead of 0, so the reset gives full opacity
                                                // and no dimming.
                                                int dim = 1;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                                    dim = 5;
                                                }
                                                if (Input.KeyPressed(Keys.Up)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].opacity += dim;
                                                }
                                                if (Input.KeyPressed(Keys.Down)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].opacity -= dim;
                                                }
                                                if (Game1.CurrentLevel.AnimatedTiles[i].opacity < 0) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].opacity = 255;
                                                }
                                                if (Game1.CurrentLevel.AnimatedTiles[i].opacity > 255) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].opacity = 0;
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].opacity = 255;
                                                }
                                            } else if (Input.KeyPressed(Keys.V)) {
                                                if (Game1.CurrentLevel.AnimatedTiles[i].flipVertically) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].flipVertically = false;
                                                } else {
                                                    Game1.CurrentLevel.AnimatedTiles[i].flipVertically = true;
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].flipVertically = false;
                                                }
                                            } else if (Input.KeyPressed(Keys.H)) {
                                                if (Game1.CurrentLevel.AnimatedTiles[i].flipHorizontally) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].flipHorizontally = false;
                                                } else {
                                                    Game1.CurrentLevel.AnimatedTiles[i].flipHorizontally = true;
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].flipHorizontally = false;
                                                }
                                            } else if (Input.KeyPressed(Keys.K)) {
                                                if (Game1.CurrentLevel.AnimatedTiles[i].flickerPercent < 100) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].flickerPercent += 5;
                                                } else {
                                                    Game1.CurrentLevel.AnimatedTiles[i].flickerPercent = 0;
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].flickerPercent = 0;
                                                }
                                            }
                                            else if (Input.KeyPressed(Keys.B)) {
                                                if (Game1.CurrentLevel.AnimatedTiles[i].collidable) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].collidable = false;
                                                } else {
                                                    Game1.CurrentLevel.AnimatedTiles[i].collidable = true;
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].collidable = false;
                                                }
                                            } else if (Input.KeyPressed(Keys.E)) {
                                                if (Game1.CurrentLevel.AnimatedTiles[i].doesRotate) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].doesRotate = false;
                                                    Game1.CurrentLevel.AnimatedTiles[i].rotationSpeed = 0;
                                                } else {
                                                    Game1.CurrentLevel.AnimatedTiles[i].doesRotate = true;
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].doesRotate = false;
                                                    Game1.CurrentLevel.AnimatedTiles[i].rotationSpeed = 0;
                                                }
                                            }
                                            else if (Input.IsKeyDown(Keys.F)) {
                                                int fps = 1;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                                    fps = 5;
                                                }
                                                if (Input.KeyPressed(Keys.Up) || Input.MouseScrollUp) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].fps += fps;
                                                }
                                                if (Input.KeyPressed(Keys.Down) || Input.MouseScrollDown) {
                                                    if (Game1.CurrentLevel.AnimatedTiles[i].fps > 0) {
                                                        Game1.CurrentLevel.AnimatedTiles[i].fps -= fps;
                                                    }
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].fps = 6;
                                                }
                                            }
                                            else if (Input.KeyPressed(Keys.G)) {
                                                if (Game1.CurrentLevel.AnimatedTiles[i].pingPong) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].pingPong = false;
                                                } else {
                                                    Game1.CurrentLevel.AnimatedTiles[i].pingPong = true;
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].pingPong = false;
                                                }
                                            } else if (Input.IsKeyDown(Keys.N)) {
                                                if (Input.IsKeyDown(Keys.N)) {
                                                    if (Input.KeyPressed(Keys.Up)) {
                                                        Game1.CurrentLevel.AnimatedTiles[i].rotationSpeed += .01f;
                                                    }
                                                    if (Input.KeyPressed(Keys.Down) && Game1.CurrentLevel.AnimatedTiles[i].rotationSpeed>0) {
                                                        Game1.CurrentLevel.AnimatedTiles[i].rotationSpeed -= .01f;
                                                    }
                                                } else {
                                                    if (Input.KeyPressed(Keys.Up)) {
                                                        Game1.CurrentLevel.AnimatedTiles[i].rotationSpeed += .1f;
                                                    }
                                                    if (Input.KeyPressed(Keys.Down) && Game1.CurrentLevel.AnimatedTiles[i].rotationSpeed > 0) {
                                                        Game1.CurrentLevel.AnimatedTiles[i].rotationSpeed -= .1f;
                                                    }
                                                }
                                                if (Game1.CurrentLevel.AnimatedTiles[i].rotationSpeed > 359) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].rotationSpeed = 0;
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].rotationSpeed = 0;
                                                }
                                            } else if (Input.IsKeyDown(Keys.OemQuestion)) {
                                                float zD = 1;
                                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                                    zD = 5;
                                                }
                                                if (Input.IsKeyDown(Keys.LeftControl) || Input.IsKeyDown(Keys.RightControl)) {
                                                    zD = .1f;
                                                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                                        zD = .01f;
                                                    }
                                                }
                                                if (Input.KeyPressed(Keys.Up) || Input.MouseScrollUp) {
                                                    if (Game1.CurrentLevel.AnimatedTiles[i].zDepth < 99) {
                                                        Game1.CurrentLevel.AnimatedTiles[i].zDepth += zD;
                                                    }
                                                }
                                                if (Input.KeyPressed(Keys.Down) || Input.MouseScrollDown) {
                                                    if (Game1.CurrentLevel.AnimatedTiles[i].zDepth > 2) {
                                                        Game1.CurrentLevel.AnimatedTiles[i].zDepth -= zD;
                                                    }
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    // Period drops the fraction, so 4.37 becomes 4. The
                                                    // cast truncates toward zero, so -2.5 becomes -2.
                                                    Game1.CurrentLevel.AnimatedTiles[i].zDepth = (int)Game1.CurrentLevel.AnimatedTiles[i].zDepth;
                                                }
                                            } else if (Input.KeyPressed(Keys.Z)) {
                                                if (!Game1.CurrentLevel.AnimatedTiles[i].startRandom) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].startRandom = true;
                                                } else {
                                                    Game1.CurrentLevel.AnimatedTiles[i].startRandom = false;
                                                }
                                            } else if (Input.IsKeyDown(Keys.O)) {
                                                if (Input.KeyPressed(Keys.Right)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].offset.X += 1;
                                                }
                                                if (Input.KeyPressed(Keys.Left)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].offset.X -= 1;
                                                }
                                                if (Input.KeyPressed(Keys.Up)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].offset.Y -= 1;
                                                }
                                                if (Input.KeyPressed(Keys.Down)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].offset.Y += 1;
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].offset = Vector2.Zero;
                                                }
                                            } else if (Input.IsKeyDown(Keys.T)) {
                                                if (Input.KeyPressed(Keys.Up) && Game1.CurrentLevel.AnimatedTiles[i].startFrame<Game1.CurrentLevel.AnimatedTiles[i].totalFrames) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].startFrame++;
                                                }
                                                if (Input.KeyPressed(Keys.Down) && Game1.CurrentLevel.AnimatedTiles[i].startFrame>0) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].startFrame--;
                                                }
                                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                                    Game1.CurrentLevel.AnimatedTiles[i].startFrame = 0;
                                                }
                                            } else if (Input.KeyPressed(Keys.Right) && Input.IsKeyUp(Keys.Space)) {
                                                int num = 4;
                                                if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift)) {
                                                    num = 64;
                                                }
                                                Game1.CurrentLevel.AnimatedTiles[i].position.X += num;
                                            } else if (Input.KeyPressed(Keys.Left) && Input.IsKeyUp(Keys.Space)) {
                                                int num = 4;
                                                if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift)) {
                                                    num = 64;
                                                }
                                                Game1.CurrentLevel.AnimatedTiles[i].position.X -= num;
                                            } else if (Input.KeyPressed(Keys.Up) && Input.IsKeyUp(Keys.Space)) {
                                                int num = 4;
                                                if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift)) {
                                                    num = 64;
                                                }
                                                Game1.CurrentLevel.AnimatedTiles[i].position.Y -= num;
                                            } else if (Input.KeyPressed(Keys.Down) && Input.IsKeyUp(Keys.Space)) {
                                                int num = 4;
                                                if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift)) {
                                                    num = 64;
                                                }
                                                Game1.CurrentLevel.AnimatedTiles[i].position.Y += num;
                                            } else if (Input.KeyPressed(Keys.OemPeriod) && Input.IsKeyUp(Keys.Space)) {
                                                Game1.CurrentLevel.AnimatedTiles[i].position.X = (int)(Game1.CurrentLevel.AnimatedTiles[i].position.X / 64) * 64;
                                                Game1.CurrentLevel.AnimatedTiles[i].position.Y = (int)(Game1.CurrentLevel.AnimatedTiles[i].position.Y / 64) * 64;
                                            }
                                        }
                                    }
                                }
                                // Minus or D deletes the selection. Tile references are gathered
                                // first and removed by reference, because removing by index would
                                // shift later tiles and the remaining indexes would hit the wrong
                                // ones. The selection is then cleared, since its indexes no longer
                                // match the list.
                                if (Input.KeyPressed(Keys.OemMinus) || Input.KeyPressed(Keys.D)) {
                                    List<AnimTile> clone = new List<AnimTile>();
                                    foreach (int index in Game1.selectedIndexes) {
                                        clone.Add(Game1.CurrentLevel.AnimatedTiles[index]);
                                    }
                                    foreach (AnimTile tile in clone) {
                                        Game1.CurrentLevel.AnimatedTiles.Remove(tile);
                                    }
                                    Game1.selectedIndexes.Clear();
                                }
                                // Plus or C copies the selection into pasteAnimTiles, replacing
                                // anything pending. It then clears the selection, so from the next
                                // check onward the paste tiles become what the keys edit and what
                                // a left click places.
                                if (Input.KeyPressed(Keys.OemPlus) || Input.KeyPressed(Keys.C)) {
                                    Game1.pasteAnimTiles.Clear();
                                    foreach (int index in Game1.selectedIndexes) {
                                        // Fields are copied one by one into a new AnimTile. A
                                        // field added to AnimTile needs a line here, in both
                                        // placement copies further down, and in Save, or copies
                                        // and saved files will not carry it.
                                        AnimTile cloned = new AnimTile();
                                        cloned.collidable = Game1.CurrentLevel.AnimatedTiles[index].collidable;
                                        cloned.doesRotate = Game1.CurrentLevel.AnimatedTiles[index].doesRotate;
                                        cloned.flickerPercent = Game1.CurrentLevel.AnimatedTiles[index].flickerPercent;
                                        cloned.flipHorizontally = Game1.CurrentLevel.AnimatedTiles[index].flipHorizontally;
                                        cloned.flipVertically = Game1.CurrentLevel.AnimatedTiles[index].flipVertically;
                                        cloned.fps = Game1.CurrentLevel.AnimatedTiles[index].fps;
                                        cloned.startFrame = Game1.CurrentLevel.AnimatedTiles[index].startFrame;
                                        cloned.frameOrder = Game1.CurrentLevel.AnimatedTiles[index].frameOrder;
                                        cloned.height = Game1.CurrentLevel.AnimatedTiles[index].height;
                                        cloned.name = Game1.CurrentLevel.AnimatedTiles[index].name;
                                        cloned.offset = Game1.CurrentLevel.AnimatedTiles[index].offset;
                                        cloned.pingPong = Game1.CurrentLevel.AnimatedTiles[index].pingPong;
                                        cloned.rotation = Game1.CurrentLevel.AnimatedTiles[index].rotation;
                                        cloned.rotationSpeed = Game1.CurrentLevel.AnimatedTiles[index].rotationSpeed;
                                        cloned.sprite = Game1.CurrentLevel.AnimatedTiles[index].sprite;
                                        cloned.totalFrames = Game1.CurrentLevel.AnimatedTiles[index].totalFrames;
                                        cloned.width = Game1.CurrentLevel.AnimatedTiles[index].width;
                                        // A copy sits 0.001 deeper than its source, so a paste
                                        // placed at the same spot does not share the source's
                                        // exact zDepth.
                                        cloned.zDepth = Game1.CurrentLevel.AnimatedTiles[index].zDepth + .001f;
                                        cloned.name = Game1.CurrentLevel.AnimatedTiles[index].name;
                                        cloned.collWidth = Game1.CurrentLevel.AnimatedTiles[index].collWidth;
                                        cloned.collHeight = Game1.CurrentLevel.AnimatedTiles[index].collHeight;
                                        cloned.startRandom = Game1.CurrentLevel.AnimatedTiles[index].startRandom;
                                        cloned.dim = Game1.CurrentLevel.AnimatedTiles[index].dim;
                                        cloned.opacity = Game1.CurrentLevel.AnimatedTiles[index].opacity;
                                        cloned.scrollPercent = Game1.CurrentLevel.AnimatedTiles[index].scrollPercent;
                                        // Cursor in level coordinates: camera center minus (640,
                                        // 360), plus the mouse position. Placement, box selection
                                        // and Draw all use this same conversion.
                                        Vector2 pos = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;
                                        // Snaps the cursor to the 4 grid, and to the 64 grid with
                                        // Shift, so the stored offsets are measured from the same
                                        // point where Draw shows the cross.
                                        int dX = (int)(pos.X / 4) * 4;
                                        int dY = (int)(pos.Y / 4) * 4;
                                        if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                            dX = (dX / 64) * 64;
                                            dY = (dY / 64) * 64;
                                            pos.X = dX; pos.Y = dY;
                                        }
                                        // Offset math, traced: a tile at (200, 100) with the
                                        // snapped cursor at (128, 88) gives (-72, -12). That is
                                        // snapped to the 4 grid and negated to (72, 12), the
                                        // tile's position relative to the cursor, which placement
                                        // later adds back to the cursor.
                                        cloned.position.X = pos.X - Game1.CurrentLevel.AnimatedTiles[index].position.X;
                                        cloned.position.Y = pos.Y - Game1.CurrentLevel.AnimatedTiles[index].position.Y;
                                        cloned.position.X = (int)(cloned.position.X / 4) * 4;
                                        cloned.position.Y = (int)(cloned.position.Y / 4) * 4;
                                        cloned.position *= -1;
                                        Game1.pasteAnimTiles.Add(cloned);
                                    }
                                    // Clearing the selection makes the empty-selection branch
                                    // further down handle this frame and later ones as paste mode.
                                    Game1.selectedIndexes.Clear();
                                }
                            }
                        } else {
                            // J again leaves sub-selection. The selection is kept and edits apply
                            // to all of it once more.
                            if (Input.KeyPressed(Keys.J)) {
                                Game1.subSelectedIndex = -1;
                            } else if (Input.KeyPressed(Keys.OemCloseBrackets)) {
                                if (Game1.subSelectedIndex < Game1.selectedIndexes.Count() - 1) {
                                    Game1.subSelectedIndex++;
                                } else {
                                    Game1.subSelectedIndex = 0;
                                }
                            } else if (Input.KeyPressed(Keys.OemOpenBrackets)) {
                                if (Game1.subSelectedIndex > 0) {
                                    Game1.subSelectedIndex--;
                                } else {
                                    Game1.subSelectedIndex = Game1.selectedIndexes.Count() - 1;
                                }
                            }

                            else if (Input.IsKeyDown(Keys.A)) {
                                if (Input.KeyPressed(Keys.Up)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].scrollPercent.Y += .01f;
                                }
                                if (Input.KeyPressed(Keys.Down)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].scrollPercent.Y -= .01f;
                                }
                                if (Input.KeyPressed(Keys.Left)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].scrollPercent.X -= .01f;
                                }
                                if (Input.KeyPressed(Keys.Right)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].scrollPercent.X += .01f;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].scrollPercent = Vector2.Zero;
                                }
                            }
                            else if (Input.KeyPressed(Keys.R) && Input.IsKeyUp(Keys.LeftControl) && Input.IsKeyUp(Keys.RightControl)) {
                                Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotation += 90;
                                if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotation > 359) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotation = 0;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotation = 0;
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].collWidth = Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].width;
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].collHeight = Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].height;
                                }
                                int temp = Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].collWidth;
                                Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].collWidth = Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].collHeight;
                                Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].collHeight = temp;
                            } else if (Input.IsKeyDown(Keys.I)) {
                                int dim = 1;
                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                    dim = 5;
                                }
                                if (Input.KeyPressed(Keys.Up)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].dim += dim;
                                }
                                if (Input.KeyPressed(Keys.Down)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].dim -= dim;
                                }
                                if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].dim < 0) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].dim = 255;
                                }
                                if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].dim > 255) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].dim = 0;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].dim = 0;
                                }
                            } else if (Input.IsKeyDown(Keys.M)) {
                                int dim = 1;
                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                    dim = 5;
                                }
                                if (Input.KeyPressed(Keys.Up)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].opacity += dim;
                                }
                                if (Input.KeyPressed(Keys.Down)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].opacity -= dim;
                                }
                                if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].opacity < 0) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].opacity = 255;
                                }
                                if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].opacity > 255) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].opacity = 0;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].opacity = 255;
                                }
                            } else if (Input.KeyPressed(Keys.V)) {
                                if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].flipVertically) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].flipVertically = false;
                                } else {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].flipVertically = true;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].flipVertically = false;
                                }
                            } else if (Input.KeyPressed(Keys.H)) {
                                if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].flipHorizontally) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].flipHorizontally = false;
                                } else {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].flipHorizontally = true;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].flipHorizontally = false;
                                }
                            } else if (Input.KeyPressed(Keys.K)) {
                                if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].flickerPercent < 100) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].flickerPercent += 5;
                                } else {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].flickerPercent = 0;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].flickerPercent = 0;
                                }
                            }
                            else if (Input.KeyPressed(Keys.B)) {
                                if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].collidable) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].collidable = false;
                                } else {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].collidable = true;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].collidable = false;
                                }
                            }
                            else if (Input.KeyPressed(Keys.E)) {
                                if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].doesRotate) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].doesRotate = false;
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotationSpeed = 0;
                                } else {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].doesRotate = true;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].doesRotate = false;
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotationSpeed = 0;
                                }
                            }
                            else if (Input.IsKeyDown(Keys.F)) {
                                int fps = 1;
                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                    fps = 5;
                                }
                                if (Input.KeyPressed(Keys.Up) || Input.MouseScrollUp) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].fps += fps;
                                }
                                if (Input.KeyPressed(Keys.Down) || Input.MouseScrollDown) {
                                    if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].fps > 0) {
                                        Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].fps -= fps;
                                    }
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].fps = 6;
                                }
                            }
                            else if (Input.KeyPressed(Keys.G)) {
                                if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].pingPong) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].pingPong = false;
                                } else {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].pingPong = true;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].pingPong = false;
                                }
                            } else if (Input.IsKeyDown(Keys.N)) {
                                if (Input.IsKeyDown(Keys.N)) {
                                    if (Input.KeyPressed(Keys.Up)) {
                                        Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotationSpeed += .01f;
                                    }
                                    if (Input.KeyPressed(Keys.Down) && Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotationSpeed > 0) {
                                        Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotationSpeed -= .01f;
                                    }
                                } else {
                                    if (Input.KeyPressed(Keys.Up)) {
                                        Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotationSpeed += .1f;
                                    }
                                    if (Input.KeyPressed(Keys.Down) && Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotationSpeed > 0) {
                                        Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotationSpeed -= .1f;
                                    }
                                }
                                if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotationSpeed > 359) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotationSpeed = 0;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].rotationSpeed = 0;
                                }
                            } else if (Input.IsKeyDown(Keys.OemQuestion)) {
                                float zD = 1;
                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                    zD = 5;
                                }
                                if (Input.IsKeyDown(Keys.LeftControl) || Input.IsKeyDown(Keys.RightControl)) {
                                    zD = .1f;
                                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                        zD = .01f;
                                    }
                                }
                                if (Input.KeyPressed(Keys.Up) || Input.MouseScrollUp) {
                                    if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].zDepth < 99) {
                                        Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].zDepth += zD;
                                    }
                                }
                                if (Input.KeyPressed(Keys.Down) || Input.MouseScrollDown) {
                                    if (Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].zDepth > 2) {
                                        Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].zDepth -= zD;
                                    }
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].zDepth = (int)Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].zDepth;
                                }
                            } else if (Input.KeyPressed(Keys.Z)) {
                                if (!Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].startRandom) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].startRandom = true;
                                } else {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].startRandom = false;
                                }
                            } else if (Input.IsKeyDown(Keys.O)) {
                                if (Input.KeyPressed(Keys.Right)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].offset.X += 1;
                                }
                                if (Input.KeyPressed(Keys.Left)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].offset.X -= 1;
                                }
                                if (Input.KeyPressed(Keys.Up)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].offset.Y -= 1;
                                }
                                if (Input.KeyPressed(Keys.Down)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].offset.Y += 1;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].offset = Vector2.Zero;
                                }
                            } else if (Input.IsKeyDown(Keys.T)) {
                                if (Input.KeyPressed(Keys.Up) && Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].startFrame<Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].totalFrames) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].startFrame++;
                                }
                                if (Input.KeyPressed(Keys.Down) && Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].startFrame>0) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].startFrame--;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].startFrame = 0;
                                }
                            } else if (Input.KeyPressed(Keys.Right) && Input.IsKeyUp(Keys.Space)) {
                                int num = 4;
                                if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift)) {
                                    num = 64;
                                }
                                Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].position.X += num;
                            } else if (Input.KeyPressed(Keys.Left) && Input.IsKeyUp(Keys.Space)) {
                                int num = 4;
                                if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift)) {
                                    num = 64;
                                }
                                Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].position.X -= num;
                            } else if (Input.KeyPressed(Keys.Up) && Input.IsKeyUp(Keys.Space)) {
                                int num = 4;
                                if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift)) {
                                    num = 64;
                                }
                                Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].position.Y -= num;
                            } else if (Input.KeyPressed(Keys.Down) && Input.IsKeyUp(Keys.Space)) {
                                int num = 4;
                                if (Input.IsKeyDown(Keys.RightShift) || Input.IsKeyDown(Keys.LeftShift)) {
                                    num = 64;
                                }
                                Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].position.Y += num;
                            } else if (Input.KeyPressed(Keys.OemPeriod) && Input.IsKeyUp(Keys.Space)) { 
                                Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].position.X = (int)(Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].position.X / 64) * 64;
                                Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].position.Y = (int)(Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]].position.Y / 64) * 64;
                            }
                            else if (Input.KeyPressed(Keys.OemMinus) || Input.KeyPressed(Keys.D)) {
                                List<AnimTile> clone = new List<AnimTile>();
                                foreach (int index in Game1.selectedIndexes) {
                                    clone.Add(Game1.CurrentLevel.AnimatedTiles[index]);
                                }
                                Game1.CurrentLevel.AnimatedTiles.RemoveAt(Game1.selectedIndexes[Game1.subSelectedIndex]);
                                Game1.selectedIndexes.Clear();
                                for (int i = 0; i < Game1.CurrentLevel.AnimatedTiles.Count; i++) {
                                    foreach (AnimTile tile in clone) {
                                        if (tile == Game1.CurrentLevel.AnimatedTiles[i]) {
                                            Game1.selectedIndexes.Add(i);
                                        }
                                    }
                                }
                                Game1.subSelectedIndex = -1;
                            }
                        }
                    }
                    // Paste editing, type cycling and placement happen only with nothing selected.
                    // The count is read after the edits above, so a copy or delete earlier in the
                    // same frame already counts as empty here.
                    if (Game1.selectedIndexes.Count == 0) {
                        // With paste tiles pending, every property key applies to each paste tile
                        // in turn. The list stays until a later copy, a right press without Alt,
                        // or Plus/C. Paste tiles have no A, arrow or Period-position keys, because
                        // their positions are cursor offsets fixed at copy time.
                        if (Game1.pasteAnimTiles.Count > 0) {
                            for (int i=0; i<Game1.pasteAnimTiles.Count(); i++) {
                                // R turns every paste tile a quarter turn and swaps each one's
                                // collision size. Each tile turns on its own; the group's offsets
                                // are not rotated around the cursor.
                                if (Input.KeyPressed(Keys.R) && Input.IsKeyUp(Keys.LeftControl) && Input.IsKeyUp(Keys.RightControl)) {
                                    Game1.pasteAnimTiles[i].rotation += 90;
                                    if (Game1.pasteAnimTiles[i].rotation > 359) {
                                        Game1.pasteAnimTiles[i].rotation = 0;
                                    }
                                    if (Input.KeyPressed(Keys.OemPeriod)) {
                                        Game1.pasteAnimTiles[i].rotation = 0;
                                        Game1.pasteAnimTiles[i].collWidth = Game1.pasteAnimTiles[i].width;
                                        Game1.pasteAnimTiles[i].collHeight = Game1.pasteAnimTiles[i].height;
                                    }
                                    int temp = Game1.pasteAnimTiles[i].collWidth;
                                    Game1.pasteAnimTiles[i].collWidth = Game1.pasteAnimTiles[i].collHeight;
                                    Game1.pasteAnimTiles[i].collHeight = temp;
                                } else if (Input.IsKeyDown(Keys.I)) {
                                    int dim = 1;
                                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                        dim = 5;
                                    }
                                    if (Input.KeyPressed(Keys.Up)) {
                                        Game1.pasteAnimTiles[i].dim += dim;
                                    }
                                    if (Input.KeyPressed(Keys.Down)) {
                                        Game1.pasteAnimTiles[i].dim -= dim;
                                    }
                                    if (Game1.pasteAnimTiles[i].dim < 0) {
                                        Game1.pasteAnimTiles[i].dim = 255;
                                    }
                                    if (Game1.pasteAnimTiles[i].dim > 255) {
                                        Game1.pasteAnimTiles[i].dim = 0;
                                    }
                                    if (Input.KeyPressed(Keys.OemPeriod)) {
                                        Game1.pasteAnimTiles[i].dim = 0;
                                    }
                                } else if (Input.IsKeyDown(Keys.M)) {
                                    int dim = 1;
                                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                        dim = 5;
                                    }
                                    if (Input.KeyPressed(Keys.Up)) {
                                        Game1.pasteAnimTiles[i].opacity += dim;
                                    }
                                    if (Input.KeyPressed(Keys.Down)) {
                                        Game1.pasteAnimTiles[i].opacity -= dim;
                                    }
                                    if (Game1.pasteAnimTiles[i].opacity < 0) {
                                        Game1.pasteAnimTiles[i].opacity = 255;
                                    }
                                    if (Game1.pasteAnimTiles[i].opacity > 255) {
                                        Game1.pasteAnimTiles[i].opacity = 0;
                                    }
                                    if (Input.KeyPressed(Keys.OemPeriod)) {
                                        Game1.pasteAnimTiles[i].opacity = 255;
                                    }
                                } else if (Input.KeyPressed(Keys.V)) {
                                    if (Game1.pasteAnimTiles[i].flipVertically) {
                                        Game1.pasteAnimTiles[i].flipVertically = false;
                                    } else {
                                        Game1.pasteAnimTiles[i].flipVertically = true;
                                    }
                                    if (Input.KeyPressed(Keys.OemPeriod)) {
                                        Game1.pasteAnimTiles[i].flipVertically = false;
                                    }
                                } else if (Input.KeyPressed(Keys.H)) {
                                    if (Game1.pasteAnimTiles[i].flipHorizontally) {
                                        Game1.pasteAnimTiles[i].flipHorizontally = false;
                                    } else {
                                        Game1.pasteAnimTiles[i].flipHorizontally = true;
                                    }
                                    if (Input.KeyPressed(Keys.OemPeriod)) {
                                        Game1.pasteAnimTiles[i].flipHorizontally = false;
                                    }
                                } else if (Input.KeyPressed(Keys.K)) {
                                    if (Game1.pasteAnimTiles[i].flickerPercent < 100) {
                                        Game1.pasteAnimTiles[i].flickerPercent += 5;
                                    } else {
                                        Game1.pasteAnimTiles[i].flickerPercent = 0;
                                    }
                                    if (Input.KeyPressed(Keys.OemPeriod)) {
                                        Game1.pasteAnimTiles[i].flickerPercent = 0;
                                    }
                                }
                                else if (Input.KeyPressed(Keys.B)) {
                                    if (Game1.pasteAnimTiles[i].collidable) {
                                        Game1.pasteAnimTiles[i].collidable = false;
                                    } else {
                                        Game1.pasteAnimTiles[i].collidable = true;
                                    }
                                    if (Input.KeyPressed(Keys.OemPeriod)) {
                                        Game1.pasteAnimTiles[i].collidable = false;
                                    }
                                }
                                else if (Input.KeyPressed(Keys.E)) {
                                    if (Game1.pasteAnimTiles[i].doesRotate) {
                                        Game1.pasteAnimTiles[i].doesRotate = false;
                                        Game1.pasteAnimTiles[i].rotationSpeed = 0;
                                    } else {
                                        Game1.pasteAnimTiles[i].doesRotate = true;
                                    }
                                    if (Input.KeyPressed(Keys.OemPeriod)) {
                                        Game1.pasteAnimTiles[i].doesRotate = false;
                                        Game1.pasteAnimTiles[i].rotationSpeed = 0;
                                    }
                                }
                                else if (Input.IsKeyDown(Keys.F)) {
                                    int fps = 1;
                                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                        fps = 5;
                                    }
                                    if (Input.KeyPressed(Keys.Up) || Input.MouseScrollUp) {
                                        Game1.pasteAnimTiles[i].fps += fps;
                                    }
                                    if (Input.KeyPressed(Keys.Down) || Input.MouseScrollDown) {
                                        if (Game1.pasteAnimTiles[i].fps > 0) {
                                            Game1.pasteAnimTiles[i].fps -= fps;
                                        }
                                    }
                                    if (Input.KeyPressed(Keys.OemPeriod)) {
                                        Game1.pasteAnimTiles[i].fps = 6;
                                    }
                                }
                                else if (Input.KeyPressed(Keys.G)) {
                                    if (Game1.pasteAnimTiles[i].pingPong) {
                                        Game1.pasteAnimTiles[i].pingPong = false;
                                    } else {
                                        Game1.pasteAnimTiles[i].pingPong = true;
                                    }
                                    if (Input.KeyPressed(Keys.OemPeriod)) {
                                        Game1.pasteAnimTiles[i].pingPong = false;
                                    }
                                } else if (Input.IsKeyDown(Keys.N)) {
                                    if (Input.IsKeyDown(Keys.N)) {
                                        if (Input.KeyPressed(Keys.Up)) {
                                            Game1.pasteAnimTiles[i].rotationSpeed += .01f;
                                        }
                                        if (Input.KeyPressed(Keys.Down) && Game1.pasteAnimTiles[i].rotationSpeed > 0) {
                                            Game1.pasteAnimTiles[i].rotationSpeed -= .01f;
                                        }
                                    } else {
                                        if (Input.KeyPressed(Keys.Up)) {
                                            Game1.pasteAnimTiles[i].rotationSpeed += .1f;
                                        }
                                        if (Input.KeyPressed(Keys.Down) && Game1.pasteAnimTiles[i].rotationSpeed > 0) {
                                            Game1.pasteAnimTiles[i].rotationSpeed -= .1f;
                                        }
                                    }
                                    if (Game1.pasteAnimTiles[i].rotationSpeed > 359) {
                                        Game1.pasteAnimTiles[i].rotationSpeed = 0;
                                    }
                                    if (Input.KeyPressed(Keys.OemPeriod)) {
                                        Game1.pasteAnimTiles[i].rotationSpeed = 0;
                                    }
                                } else if (Input.IsKeyDown(Keys.OemQuestion)) {
                                    float zD = 1;
                                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                        zD = 5;
                                    }
                                    if (Input.IsKeyDown(Keys.LeftControl) || Input.IsKeyDown(Keys.RightControl)) {
                                        zD = .1f;
                                        if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                            zD = .01f;
                                        }
                                    }
                                    if (Input.KeyPressed(Keys.Up) || Input.MouseScrollUp) {
                                        if (Game1.pasteAnimTiles[i].zDepth < 99) {
                                            Game1.pasteAnimTiles[i].zDepth += zD;
                                        }
                                    }
                                    if (Input.KeyPressed(Keys.Down) || Input.MouseScrollDown) {
                                        if (Game1.pasteAnimTiles[i].zDepth > 2) {
                                            Game1.pasteAnimTiles[i].zDepth -= zD;
                                        }
                                    }
                                    if (Input.KeyPressed(Keys.OemPeriod)) {
                                        Game1.pasteAnimTiles[i].zDepth = (int)Game1.pasteAnimTiles[i].zDepth;
                                    }
                                } else if (Input.KeyPressed(Keys.Z)) {
                                    if (!Game1.pasteAnimTiles[i].startRandom) {
                                        Game1.pasteAnimTiles[i].startRandom = true;
                                    } else {
                                        Game1.pasteAnimTiles[i].startRandom = false;
                                    }
                                } else if (Input.IsKeyDown(Keys.O)) {
                                    if (Input.KeyPressed(Keys.Right)) {
                                        Game1.pasteAnimTiles[i].offset.X += 1;
                                    }
                                    if (Input.KeyPressed(Keys.Left)) {
                                        Game1.pasteAnimTiles[i].offset.X -= 1;
                                    }
                                    if (Input.KeyPressed(Keys.Up)) {
                                        Game1.pasteAnimTiles[i].offset.Y -= 1;
                                    }
                                    if (Input.KeyPressed(Keys.Down)) {
                                        Game1.pasteAnimTiles[i].offset.Y += 1;
                                    }
                                    if (Input.KeyPressed(Keys.OemPeriod)) {
                                        Game1.pasteAnimTiles[i].offset = Vector2.Zero;
                                    }
                                } else if (Input.IsKeyDown(Keys.T)) {
                                    if (Input.KeyPressed(Keys.Up) && Game1.pasteAnimTiles[i].startFrame<Game1.pasteAnimTiles[i].totalFrames) {
                                        Game1.pasteAnimTiles[i].startFrame++;
                                    }
                                    if (Input.KeyPressed(Keys.Down) && Game1.pasteAnimTiles[i].startFrame>0) {
                                        Game1.pasteAnimTiles[i].startFrame--;
                                    }
                                    if (Input.KeyPressed(Keys.OemPeriod)) {
                                        Game1.pasteAnimTiles[i].startFrame = 0;
                                    }
                                }
                            }
                        } else {
                            // With nothing pending, the wheel or brackets cycle through
                            // AnimatedTileTypes.animatedtiles, wrapping at both ends, and replace
                            // cursorTarget with the tile ReturnTile gives for that entry. The
                            // previous zDepth is carried over so a chosen depth survives a change
                            // of type, while every other property comes from the new tile.
                            if (Input.MouseScrollDown || Input.KeyPressed(Keys.OemOpenBrackets)) {
                                scrollNum--;
                                if (scrollNum < 0) {
                                    scrollNum = AnimatedTileTypes.animatedtiles.Length - 1;
                                }
                                float oldZdepth = AnimatedTileTypes.cursorTarget.zDepth;
                                if (Game1.pasteAnimTiles.Count>0) {
                                    oldZdepth = Game1.pasteAnimTiles[0].zDepth;
                                }
                                AnimatedTileTypes.cursorTarget = AnimatedTileTypes.ReturnTile(AnimatedTileTypes.animatedtiles[scrollNum]);
                                AnimatedTileTypes.cursorTarget.zDepth = oldZdepth;
                            } else if (Input.MouseScrollUp || Input.KeyPressed(Keys.OemCloseBrackets)) {
                                scrollNum++;
                                if (scrollNum > AnimatedTileTypes.animatedtiles.Length - 1) {
                                    scrollNum = 0;
                                }
                                float oldZdepth = AnimatedTileTypes.cursorTarget.zDepth;
                                AnimatedTileTypes.cursorTarget = AnimatedTileTypes.ReturnTile(AnimatedTileTypes.animatedtiles[scrollNum]);
                                AnimatedTileTypes.cursorTarget.zDepth = oldZdepth;
                            }
                            
                            // R on the cursor tile, with the same quarter turn and collision swap,
                            // so the next placed tile starts rotated.
                            if (Input.KeyPressed(Keys.R) && Input.IsKeyUp(Keys.LeftControl) && Input.IsKeyUp(Keys.RightControl)) {
                                AnimatedTileTypes.cursorTarget.rotation += 90;
                                if (AnimatedTileTypes.cursorTarget.rotation > 359) {
                                    AnimatedTileTypes.cursorTarget.rotation = 0;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    AnimatedTileTypes.cursorTarget.rotation = 0;
                                    AnimatedTileTypes.cursorTarget.collWidth = AnimatedTileTypes.cursorTarget.width;
                                    AnimatedTileTypes.cursorTarget.collHeight = AnimatedTileTypes.cursorTarget.height;
                                }
                                int temp = AnimatedTileTypes.cursorTarget.collWidth;
                                AnimatedTileTypes.cursorTarget.collWidth = AnimatedTileTypes.cursorTarget.collHeight;
                                AnimatedTileTypes.cursorTarget.collHeight = temp;
                            } else if (Input.IsKeyDown(Keys.I)) {
                                int dim = 1;
                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                    dim = 5;
                                }
                                if (Input.KeyPressed(Keys.Up)) {
                                    AnimatedTileTypes.cursorTarget.dim += dim;
                                }
                                if (Input.KeyPressed(Keys.Down)) {
                                    AnimatedTileTypes.cursorTarget.dim -= dim;
                                }
                                if (AnimatedTileTypes.cursorTarget.dim < 0) {
                                    AnimatedTileTypes.cursorTarget.dim = 255;
                                }
                                if (AnimatedTileTypes.cursorTarget.dim > 255) {
                                    AnimatedTileTypes.cursorTarget.dim = 0;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    AnimatedTileTypes.cursorTarget.dim = 0;
                                }
                            } else if (Input.IsKeyDown(Keys.M)) {
                                int dim = 1;
                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                    dim = 5;
                                }
                                if (Input.KeyPressed(Keys.Up)) {
                                    AnimatedTileTypes.cursorTarget.opacity += dim;
                                }
                                if (Input.KeyPressed(Keys.Down)) {
                                    AnimatedTileTypes.cursorTarget.opacity -= dim;
                                }
                                if (AnimatedTileTypes.cursorTarget.opacity < 0) {
                                    AnimatedTileTypes.cursorTarget.opacity = 255;
                                }
                                if (AnimatedTileTypes.cursorTarget.opacity > 255) {
                                    AnimatedTileTypes.cursorTarget.opacity = 0;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    AnimatedTileTypes.cursorTarget.opacity = 255;
                                }
                            } else if (Input.KeyPressed(Keys.V)) {
                                if (AnimatedTileTypes.cursorTarget.flipVertically) {
                                    AnimatedTileTypes.cursorTarget.flipVertically = false;
                                } else {
                                    AnimatedTileTypes.cursorTarget.flipVertically = true;
                                }
                            } else if (Input.KeyPressed(Keys.H)) {
                                if (AnimatedTileTypes.cursorTarget.flipHorizontally) {
                                    AnimatedTileTypes.cursorTarget.flipHorizontally = false;
                                } else {
                                    AnimatedTileTypes.cursorTarget.flipHorizontally = true;
                                }
                            } else if (Input.KeyPressed(Keys.K)) {
                                if (AnimatedTileTypes.cursorTarget.flickerPercent < 100) {
                                    AnimatedTileTypes.cursorTarget.flickerPercent += 5;
                                } else {
                                    AnimatedTileTypes.cursorTarget.flickerPercent = 0;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    AnimatedTileTypes.cursorTarget.flickerPercent = 0;
                                }
                            }
                            else if (Input.KeyPressed(Keys.B)) {
                                if (AnimatedTileTypes.cursorTarget.collidable) {
                                    AnimatedTileTypes.cursorTarget.collidable = false;
                                } else {
                                    AnimatedTileTypes.cursorTarget.collidable = true;
                                }
                            }
                            else if (Input.KeyPressed(Keys.E)) {
                                if (AnimatedTileTypes.cursorTarget.doesRotate) {
                                    AnimatedTileTypes.cursorTarget.doesRotate = false;
                                } else {
                                    AnimatedTileTypes.cursorTarget.doesRotate = true;
                                }
                            }
                            else if (Input.IsKeyDown(Keys.F)) {
                                int fps = 1;
                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                    fps = 5;
                                }
                                if (Input.KeyPressed(Keys.Up) || Input.MouseScrollUp) {
                                    AnimatedTileTypes.cursorTarget.fps += fps;
                                }
                                if (Input.KeyPressed(Keys.Down) || Input.MouseScrollDown) {
                                    if (AnimatedTileTypes.cursorTarget.fps > 0) {
                                        AnimatedTileTypes.cursorTarget.fps -= fps;
                                    }
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    AnimatedTileTypes.cursorTarget.fps = 6;
                                }
                            }
                            else if (Input.KeyPressed(Keys.G)) {
                                if (AnimatedTileTypes.cursorTarget.pingPong) {
                                    AnimatedTileTypes.cursorTarget.pingPong = false;
                                } else {
                                    AnimatedTileTypes.cursorTarget.pingPong = true;
                                }
                            } else if (Input.IsKeyDown(Keys.N)) {
                                if (Input.IsKeyDown(Keys.N)) {
                                    if (Input.KeyPressed(Keys.Up)) {
                                        AnimatedTileTypes.cursorTarget.rotationSpeed += .01f;
                                    }
                                    if (Input.KeyPressed(Keys.Down) && AnimatedTileTypes.cursorTarget.rotationSpeed > 0) {
                                        AnimatedTileTypes.cursorTarget.rotationSpeed -= .01f;
                                    }
                                } else {
                                    if (Input.KeyPressed(Keys.Up)) {
                                        AnimatedTileTypes.cursorTarget.rotationSpeed += .1f;
                                    }
                                    if (Input.KeyPressed(Keys.Down) && AnimatedTileTypes.cursorTarget.rotationSpeed > 0) {
                                        AnimatedTileTypes.cursorTarget.rotationSpeed -= .1f;
                                    }
                                }
                                if (AnimatedTileTypes.cursorTarget.rotationSpeed > 359) {
                                    AnimatedTileTypes.cursorTarget.rotationSpeed = 0;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    AnimatedTileTypes.cursorTarget.rotationSpeed = 0;
                                }
                            } else if (Input.IsKeyDown(Keys.OemQuestion)) {
                                float zD = 1;
                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                    zD = 5;
                                }
                                if (Input.IsKeyDown(Keys.LeftControl) || Input.IsKeyDown(Keys.RightControl)) {
                                    zD = .1f;
                                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                        zD = .01f;
                                    }
                                }
                                if (Input.KeyPressed(Keys.Up) || Input.MouseScrollUp) {
                                    if (AnimatedTileTypes.cursorTarget.zDepth < 99) {
                                        AnimatedTileTypes.cursorTarget.zDepth += zD;
                                    }
                                }
                                if (Input.KeyPressed(Keys.Down) || Input.MouseScrollDown) {
                                    if (AnimatedTileTypes.cursorTarget.zDepth > 2) {
                                        AnimatedTileTypes.cursorTarget.zDepth -= zD;
                                    }
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    AnimatedTileTypes.cursorTarget.zDepth = (int)AnimatedTileTypes.cursorTarget.zDepth;
                                }
                            } else if (Input.KeyPressed(Keys.Z)) {
                                if (!AnimatedTileTypes.cursorTarget.startRandom) {
                                    AnimatedTileTypes.cursorTarget.startRandom = true;
                                } else {
                                    AnimatedTileTypes.cursorTarget.startRandom = false;
                                }
                            }else if (Input.IsKeyDown(Keys.O)) {
                                if (Input.KeyPressed(Keys.Right)) {
                                    AnimatedTileTypes.cursorTarget.offset.X += 1;
                                }
                                if (Input.KeyPressed(Keys.Left)) {
                                    AnimatedTileTypes.cursorTarget.offset.X -= 1;
                                }
                                if (Input.KeyPressed(Keys.Up)) {
                                    AnimatedTileTypes.cursorTarget.offset.Y -= 1;
                                }
                                if (Input.KeyPressed(Keys.Down)) {
                                    AnimatedTileTypes.cursorTarget.offset.Y += 1;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    AnimatedTileTypes.cursorTarget.offset = Vector2.Zero;
                                }
                            } else if (Input.IsKeyDown(Keys.T)) {
                                if (Input.KeyPressed(Keys.Up) && AnimatedTileTypes.cursorTarget.startFrame<AnimatedTileTypes.cursorTarget.totalFrames) {
                                    AnimatedTileTypes.cursorTarget.startFrame++;
                                }
                                if (Input.KeyPressed(Keys.Down) && AnimatedTileTypes.cursorTarget.startFrame>0) {
                                    AnimatedTileTypes.cursorTarget.startFrame--;
                                }
                                if (Input.KeyPressed(Keys.OemPeriod)) {
                                    AnimatedTileTypes.cursorTarget.startFrame = 0;
                                }
                            }
                        }

                        // A left press with nothing selected places tiles: every paste tile at the
                        // cursor plus its stored offset, or one copy of cursorTarget at the
                        // cursor. The paste list is kept, so repeated clicks stamp the same group
                        // again.
                        if (Input.MouseLeftButtonPressed) {
                            Game1.selectedIndexes.Clear();
                            Game1.subSelectedIndex = -1;
                            if (Game1.pasteAnimTiles.Count > 0) {
                                foreach (AnimTile tile in Game1.pasteAnimTiles) {
                                    AnimTile temp = new AnimTile();
                                    temp.collidable = tile.collidable;
                                    temp.doesRotate = tile.doesRotate;
                                    temp.flickerPercent = tile.flickerPercent;
                                    temp.flipHorizontally = tile.flipHorizontally;
                                    temp.flipVertically = tile.flipVertically;
                                    temp.fps = tile.fps;
                                    temp.startFrame = tile.startFrame;
                                    temp.frameOrder = tile.frameOrder;
                                    temp.height = tile.height;
                                    temp.name = tile.name;
                                    temp.offset = tile.offset;
                                    temp.pingPong = tile.pingPong;
                                    temp.rotation = tile.rotation;
                                    temp.rotationSpeed = tile.rotationSpeed;
                                    temp.sprite = tile.sprite;
                                    temp.totalFrames = tile.totalFrames;
                                    temp.width = tile.width;
                                    // Another 0.001 is added at placement, so a tile that is
                                    // copied and then placed ends 0.002 deeper than its source,
                                    // for example 5 becomes 5.002. Repeated placements of the same
                                    // paste all share that value.
                                    temp.zDepth = tile.zDepth + .001f;
                                    temp.name = tile.name;
                                    temp.collWidth = tile.collWidth;
                                    temp.collHeight = tile.collHeight;
                                    temp.startRandom = tile.startRandom;
                                    temp.dim = tile.dim;
                                    temp.opacity = tile.opacity;
                                    temp.scrollPercent = tile.scrollPercent;
                                    // Position is the cursor plus the stored offset, snapped to
                                    // the 64 grid with Shift and always to the 4 grid, so 203
                                    // becomes 200, or 192 with Shift. With Shift each tile's sum
                                    // is snapped separately, so offsets that are not multiples of
                                    // 64 can change.
                                    int tX = (int)((int)Game1.Camera.Center.X - 640 + (int)Input.MousePosition.X + tile.position.X);
                                    int tY = (int)((int)Game1.Camera.Center.Y - 360 + (int)Input.MousePosition.Y + tile.position.Y);
                                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                        tX = (tX / 64) * 64;
                                        tY = (tY / 64) * 64;
                                    }
                                    tX = (int)(tX / 4) * 4;
                                    tY = (int)(tY / 4) * 4;
                                    temp.position.X = tX;
                                    temp.position.Y = tY;
                                    Game1.CurrentLevel.AnimatedTiles.Add(temp);
                                }
                            } else {
                                // Without paste tiles, a single copy of the cursor tile is placed.
                                AnimTile temp = new AnimTile();
                                temp.collidable = AnimatedTileTypes.cursorTarget.collidable;
                                temp.doesRotate = AnimatedTileTypes.cursorTarget.doesRotate;
                                temp.flickerPercent = AnimatedTileTypes.cursorTarget.flickerPercent;
                                temp.flipHorizontally = AnimatedTileTypes.cursorTarget.flipHorizontally;
                                temp.flipVertically = AnimatedTileTypes.cursorTarget.flipVertically;
                                temp.fps = AnimatedTileTypes.cursorTarget.fps;
                                temp.startFrame = AnimatedTileTypes.cursorTarget.startFrame;
                                temp.frameOrder = AnimatedTileTypes.cursorTarget.frameOrder;
                                temp.height = AnimatedTileTypes.cursorTarget.height;
                                temp.name = AnimatedTileTypes.cursorTarget.name;
                                temp.offset = AnimatedTileTypes.cursorTarget.offset;
                                temp.pingPong = AnimatedTileTypes.cursorTarget.pingPong;
                                temp.rotation = AnimatedTileTypes.cursorTarget.rotation;
                                temp.rotationSpeed = AnimatedTileTypes.cursorTarget.rotationSpeed;
                                temp.sprite = AnimatedTileTypes.cursorTarget.sprite;
                                temp.totalFrames = AnimatedTileTypes.cursorTarget.totalFrames;
                                temp.width = AnimatedTileTypes.cursorTarget.width;
                                // The cursor tile's zDepth is copied exactly, with no 0.001 added,
                                // so consecutive placements at one depth share the same value.
                                temp.zDepth = AnimatedTileTypes.cursorTarget.zDepth;
                                temp.name = AnimatedTileTypes.cursorTarget.name;
                                temp.collWidth = AnimatedTileTypes.cursorTarget.collWidth;
                                temp.collHeight = AnimatedTileTypes.cursorTarget.collHeight;
                                temp.startRandom = AnimatedTileTypes.cursorTarget.startRandom;
                                temp.dim = AnimatedTileTypes.cursorTarget.dim;
                                temp.opacity = AnimatedTileTypes.cursorTarget.opacity;
                                temp.scrollPercent = AnimatedTileTypes.cursorTarget.scrollPercent;
                                // Same cursor conversion and snapping as Draw's cross: 64 grid
                                // with Shift, then 4 grid. For positive coordinates the placed
                                // tile lands exactly where the cross is drawn.
                                int tX = (int)Game1.Camera.Center.X - 640 + (int)Input.MousePosition.X;
                                int tY = (int)Game1.Camera.Center.Y - 360 + (int)Input.MousePosition.Y;
                                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                                    tX = (tX / 64) * 64;
                                    tY = (tY / 64) * 64;
                                }
                                tX = (int)(tX / 4) * 4;
                                tY = (int)(tY / 4) * 4;
                                temp.position.X = tX;
                                temp.position.Y = tY;
                                Game1.CurrentLevel.AnimatedTiles.Add(temp);
                            }
                        }
                    }

                    // Any left press clears the selection and leaves sub-selection. When tiles
                    // were selected, the placement block was skipped, so that click only deselects
                    // and the next one places.
                    if (Input.MouseLeftButtonPressed) {
                        Game1.selectedIndexes.Clear();
                        Game1.subSelectedIndex = -1;
                    }

                    // A right press starts a box selection, or a toggle when Alt is held.
                    if (Input.MouseRightButtonPressed) {
                        // Anchor for the box, in the same level coordinates as tile positions. It
                        // is kept until the next right press.
                        selectingRectStart = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;
                        Game1.subSelectedIndex = -1;
                        // Without Alt, the press starts a new selection: pending paste tiles are
                        // dropped, and every tile whose box contains the press point is selected
                        // immediately. The release then recomputes the selection from the full
                        // box.
                        if (Input.IsKeyUp(Keys.LeftAlt) && Input.IsKeyUp(Keys.RightAlt)) {
                            if (Game1.pasteAnimTiles.Count > 0) {
                                Game1.pasteAnimTiles.Clear();
                            }
                            Game1.selectedIndexes.Clear();
                            for (int i = 0; i < Game1.CurrentLevel.AnimatedTiles.Count(); i++) {
                                // A tile's hit box starts at its position and measures
                                // collWidth×collHeight times 4. This is the same factor of 4 that
                                // Save divides positions by.
                                Rectangle tempRect = new Rectangle((int)Game1.CurrentLevel.AnimatedTiles[i].position.X, (int)Game1.CurrentLevel.AnimatedTiles[i].position.Y, Game1.CurrentLevel.AnimatedTiles[i].collWidth * 4, Game1.CurrentLevel.AnimatedTiles[i].collHeight * 4);
                                // A tile with a non-zero scrollPercent is tested at an offset
                                // position sized by width and height. The offset is minus the
                                // camera's top-left times scrollPercent: with the camera center at
                                // X 1640 and scrollPercent.X of 0.5, a tile at X 300 is tested at
                                // 300 - 500 = -200.
                                if (Game1.CurrentLevel.AnimatedTiles[i].scrollPercent != Vector2.Zero) {
                                    tempRect = new Rectangle((int)(-(int)((Game1.Camera.Center.X - 640) * Game1.CurrentLevel.AnimatedTiles[i].scrollPercent.X)) + (int)Game1.CurrentLevel.AnimatedTiles[i].position.X, (int)(-(int)((Game1.Camera.Center.Y - 360) * Game1.CurrentLevel.AnimatedTiles[i].scrollPercent.Y)) + (int)Game1.CurrentLevel.AnimatedTiles[i].position.Y, Game1.CurrentLevel.AnimatedTiles[i].width * 4, Game1.CurrentLevel.AnimatedTiles[i].height * 4);
                                }
                                if (tempRect.Contains((int)selectingRectStart.X, (int)selectingRectStart.Y)) {
                                    Game1.selectedIndexes.Add(i);
                                }
                            }
                        }
                    }
                    // On release, the box from the anchor to the current mouse decides the final
                    // selection.
                    if (Input.MouseRightButtonReleased) {
                        Vector2 selectingRectEnd = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;
                        int height = 0;
                        int tempX = (int)selectingRectStart.X;
                        int tempY = (int)selectingRectStart.Y;
                        // Width and height are made positive by flipping the sign and moving the
                        // corner. Start (500, 400) and end (450, 420) give a box at (450, 400)
                        // sized 50×20.
                        int width = (int)(selectingRectEnd.X - selectingRectStart.X);
                        height = (int)(selectingRectEnd.Y - selectingRectStart.Y);
                        if (width < 0) {
                            width *= -1;
                            tempX -= width;
                        }
                        if (height < 0) {
                            height *= -1;
                            tempY -= height;
                        }
                        Rectangle selectingRect = new Rectangle(tempX, tempY, width, height);
                        // closestZdepth starts at 0, so only a tile with zDepth above 0 can be
                        // picked as the single click target. If every hit is at 0 or below, all
                        // hits stay selected.
                        float closestZdepth = 0;
                        int closestIndex = -1;
                        // Without Alt, the selection is replaced by every tile whose box is inside
                        // the drag box, overlaps it, or contains its top-left corner, with the
                        // same scroll adjustment as the press.
                        if (Input.IsKeyUp(Keys.LeftAlt) && Input.IsKeyUp(Keys.RightAlt)) {
                            Game1.selectedIndexes.Clear();
                            for (int i = 0; i < Game1.CurrentLevel.AnimatedTiles.Count(); i++) {
                                Rectangle itemRect = new Rectangle((int)Game1.CurrentLevel.AnimatedTiles[i].position.X, (int)Game1.CurrentLevel.AnimatedTiles[i].position.Y, Game1.CurrentLevel.AnimatedTiles[i].collWidth*4, Game1.CurrentLevel.AnimatedTiles[i].collHeight*4);
                                if (Game1.CurrentLevel.AnimatedTiles[i].scrollPercent != Vector2.Zero) {
                                    itemRect = new Rectangle((int)(-(int)((Game1.Camera.Center.X-640) * Game1.CurrentLevel.AnimatedTiles[i].scrollPercent.X)) + (int)Game1.CurrentLevel.AnimatedTiles[i].position.X, (int)(-(int)((Game1.Camera.Center.Y-360) * Game1.CurrentLevel.AnimatedTiles[i].scrollPercent.Y)) + (int)Game1.CurrentLevel.AnimatedTiles[i].position.Y, Game1.CurrentLevel.AnimatedTiles[i].width * 4, Game1.CurrentLevel.AnimatedTiles[i].height * 4);
                                }
                                // Three tests are combined: the drag box contains the tile, the
                                // two overlap, or the tile contains the box's corner.
                                if (selectingRect.Contains(itemRect) || selectingRect.Intersects(itemRect) || itemRect.Contains(selectingRect.X,selectingRect.Y) ) {
                                    Game1.selectedIndexes.Add(i);
                                    // A box smaller than 10×10 in both directions counts as a
                                    // click. Among the hits, the highest zDepth wins and the
                                    // selection is reduced to that one tile, so clicking on
                                    // stacked tiles picks the one with the greatest depth value.
                                    if (selectingRect.Width < 10 && selectingRect.Height < 10) {
                                        if (Game1.CurrentLevel.AnimatedTiles[i].zDepth > closestZdepth) {
                                            closestZdepth = Game1.CurrentLevel.AnimatedTiles[i].zDepth;
                                            closestIndex = i;
                                        }
                                    }
                                }
                            }
                            // Only a click-sized box sets closestIndex, so a real drag keeps every
                            // hit.
                            if (closestIndex != -1) {
                                Game1.selectedIndexes.Clear();
                                Game1.selectedIndexes.Add(closestIndex);
                            }
                        } else { //adding to currently selected objects (indexes)
                            // With Alt held, the selection is edited instead of replaced: a drag
                            // toggles every hit, and a click toggles only the highest-zDepth hit.
                            // These tests use the collision-size box for every tile, without the
                            // scrollPercent adjustment used in the branch above.
                            for (int i = 0; i < Game1.CurrentLevel.AnimatedTiles.Count(); i++) {
                                Rectangle itemRect = new Rectangle((int)Game1.CurrentLevel.AnimatedTiles[i].position.X, (int)Game1.CurrentLevel.AnimatedTiles[i].position.Y, Game1.CurrentLevel.AnimatedTiles[i].collWidth*4, Game1.CurrentLevel.AnimatedTiles[i].collHeight*4);
                                if (selectingRect.Contains(itemRect) || selectingRect.Intersects(itemRect) || itemRect.Contains(selectingRect.X, selectingRect.Y)) {
                                    if (selectingRect.Width < 10 && selectingRect.Height < 10) {
                                        if (Game1.CurrentLevel.AnimatedTiles[i].zDepth > closestZdepth) {
                                            closestZdepth = Game1.CurrentLevel.AnimatedTiles[i].zDepth;
                                            closestIndex = i;
                                        }
                                    } else {
                                        // Toggling keeps each index at most once in
                                        // selectedIndexes, which the whole-selection edit loop
                                        // relies on to apply each change once per tile.
                                        if (Game1.selectedIndexes.Contains(i)) {
                                            Game1.selectedIndexes.Remove(i);
                                        } else {
                                            Game1.selectedIndexes.Add(i);
                                        }
                                    }
                                }
                            }
                            // A click with Alt adds the top tile if it is missing and removes it
                            // if it is present.
                            if (closestIndex != -1) {
                                if (Game1.selectedIndexes.Contains(closestIndex)) {
                                    Game1.selectedIndexes.Remove(closestIndex);
                                } else {
                                    Game1.selectedIndexes.Add(closestIndex);
                                }
                            }
                        }
                    }
                    // S saves only with Space up, because Space+S pans the camera. Shift+S also
                    // turns into a save under a new name inside Save.
                    if (Input.IsKeyUp(Keys.Space)) {
                        if (Input.KeyPressed(Keys.S)) {
                            Save();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws the editor overlays in the same level coordinates used for tile positions. Like
        /// any SpriteBatch.Draw call, it must run between Begin and End. Every element is placed
        /// relative to the camera center, so the overlays move with the view.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch) {
            if (debugging) {
                // While the right button is down, rebuilds the same normalized box that Update
                // builds on release, from selectingRectStart and the current mouse, and fills it
                // with translucent red.
                if (Input.MouseRightButtonDown) {
                    Vector2 pos = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;
                    int height = 0;
                    int tempX = (int)selectingRectStart.X;
                    int tempY = (int)selectingRectStart.Y;
                    int width = (int)(pos.X - selectingRectStart.X);
                    height = (int)(pos.Y - selectingRectStart.Y);
                    if (width < 0) {
                        width *= -1;
                        tempX -= width;
                    }
                    if (height < 0) {
                        height *= -1;
                        tempY -= height;
                    }
                    Rectangle selectingRect = new Rectangle(tempX, tempY, width, height);
                    // selectingRect is used as the source rectangle, which sets the drawn width
                    // and height to the box's size at scale 1.
                    spriteBatch.Draw(Game1.square, new Vector2(tempX, tempY), selectingRect, new Color(255, 0, 0, 150), 0, Vector2.Zero, 1, SpriteEffects.None, 100.0001f);
                }

                // The cursor is snapped to the 4 grid first and then to the 64 grid with Shift.
                // For positive values this reaches the same point as placement, which snaps in the
                // other order: 203 gives 200 then 192, and placement gives 192 then 192.
                if (debugging) {
                    Vector2 pos = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;
                    pos.X = (int)(pos.X / 4) * 4;
                    pos.Y = (int)(pos.Y / 4) * 4;
                    int dX = (int)pos.X;
                    int dY = (int)pos.Y;
                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                        dX = (dX / 64) * 64;
                        dY = (dY / 64) * 64;
                        pos.X = dX; pos.Y = dY;
                    }
                    // Two bars, 4×20 and 20×4, both start at the snap point and mark its corner,
                    // the point where a placed tile's position will be.
                    spriteBatch.Draw(Game1.square, pos, new Rectangle(0, 0, 4, 20), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 101f);
                    spriteBatch.Draw(Game1.square, pos, new Rectangle(0, 0, 20, 4), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 102f);
                    // While no box is being dragged and nothing is selected, the preview shows
                    // either every paste tile at the cursor plus its offset, or the cursor tile at
                    // the cursor. These are the tiles a left click would place.
                    if (!Input.MouseRightButtonDown && Game1.selectedIndexes.Count == 0) {
                        if (Game1.pasteAnimTiles.Count > 0) {
                            foreach (AnimTile tile in Game1.pasteAnimTiles) {
                                tile.Draw(spriteBatch, pos + tile.position);
                            }
                        } else {
                            AnimatedTileTypes.cursorTarget.Draw(spriteBatch, pos);
                        }
                    }
                    // With nothing selected or pending, the cursor tile's name is shown 30 units
                    // above the cursor on a dark strip.
                    if (Game1.selectedIndexes.Count == 0 && Game1.pasteAnimTiles.Count==0) {
                        spriteBatch.Draw(Game1.square, pos-new Vector2(0,30), new Rectangle(0, 0, 300, 20), new Color(0, 0, 0, 200), 0, Vector2.Zero, 1, SpriteEffects.None, 100.4f);
                        if (Game1.pasteAnimTiles.Count == 0) {
                            spriteBatch.DrawString(Game1.font, AnimatedTileTypes.cursorTarget.name, pos - new Vector2(0, 30), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                    }
                    // When Game1.debugTarget is non-zero, the snapped cursor's distance from it is
                    // shown near the camera's top-left. For a cursor at (200, 96) and a target at
                    // (180, 100), it reads 20 and -4.
                    if (Game1.debugTarget != Vector2.Zero) {
                        spriteBatch.DrawString(Game1.font, "trgtOsX: " + (pos.X - Game1.debugTarget.X) + "\ntrgtOsY: " + (pos.Y - Game1.debugTarget.Y), new Vector2((int)Game1.Camera.Center.X - 610, (int)Game1.Camera.Center.Y - 225), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                    }
                }
                // Property panel on the right side of the view. Each label names the key that
                // edits the value shown.
                if (debugging) {
                    // rightMost is the text's X offset from the camera center. The dark background
                    // starts 10 units left of it and covers 180×700.
                    int rightMost = 465;
                    spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X + rightMost - 10, (int)Game1.Camera.Center.Y - 350), new Rectangle(0, 0, 180, 700), new Color(0, 0, 0, 200), 0, Vector2.Zero, 1, SpriteEffects.None, 100.4f);
                    // Picks the tile the panel describes: a single selection first, then the
                    // cursor tile when nothing is selected, then the sub-selected tile, then the
                    // first paste tile. A default AnimTile covers any remaining case.
                    AnimTile selectedTile = new AnimTile();
                    if (Game1.selectedIndexes.Count==1) {
                        selectedTile = Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[0]];
                    } else if (Game1.selectedIndexes.Count == 0) {
                        selectedTile = AnimatedTileTypes.cursorTarget;
                    } else if (Game1.subSelectedIndex!=-1) {
                        selectedTile = Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[Game1.subSelectedIndex]];
                    } else if (Game1.pasteAnimTiles.Count>0) {
                        selectedTile = Game1.pasteAnimTiles[0];
                    }
                    // The full list appears when fewer than two tiles are selected or one is
                    // sub-selected. Otherwise only the first selected tile's zDepth and scroll%
                    // are shown.
                    if (Game1.selectedIndexes.Count<2 || Game1.subSelectedIndex != -1) {
                        // The rows are spaced 40 units apart, starting 345 above the camera
                        // center. A new row needs its own offset to avoid overlapping the rest.
                        spriteBatch.DrawString(Game1.font, "B = collide: \n    " + selectedTile.collidable, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y - 345), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "E = doesRotate: \n    " + selectedTile.doesRotate, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y - 305), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "K = flickPercent: \n    " + selectedTile.flickerPercent, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y - 265), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "H = flipHor: \n    " + selectedTile.flipHorizontally, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y - 225), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "V = flipVer: \n    " + selectedTile.flipVertically, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y - 185), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "F = fps: \n    " + selectedTile.fps, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y - 145), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "T = startFrame: \n    " + selectedTile.startFrame, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y - 105), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "O = offset: \n x: " + selectedTile.offset.X + "  y: " + selectedTile.offset.Y, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y -65), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "Z = startRandom: \n    " + selectedTile.startRandom, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y - 25), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "G = pingPong: \n    " + selectedTile.pingPong, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y + 15), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "R = rotation: \n    " + selectedTile.rotation, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y + 55), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "N = rotSpeed: \n    " + selectedTile.rotationSpeed, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y + 95), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "? = zDepth: \n    " + selectedTile.zDepth, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y + 135), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "I = dim: \n    " + selectedTile.dim, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y + 175), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        // Opacity shares its line with its label, unlike most rows that put the
                        // value on a second line.
                        spriteBatch.DrawString(Game1.font, "M = opacity: " + selectedTile.opacity, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y + 215), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "A: scroll%: \n" + selectedTile.scrollPercent, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y + 235), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "Name: \n" + selectedTile.name, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y + 275), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        spriteBatch.DrawString(Game1.font, "Pos: x: " + selectedTile.position.X + "  y: " + selectedTile.position.Y, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y + 315), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                    } else {
                        // The multi-selection view reads selectedIndexes[0], so it only runs when
                        // the list has at least one entry.
                        if (Game1.selectedIndexes.Count > 0) {
                            selectedTile = Game1.CurrentLevel.AnimatedTiles[Game1.selectedIndexes[0]];
                            spriteBatch.DrawString(Game1.font, "? = zDepth: \n    " + selectedTile.zDepth, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y + 135), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "A: scroll%: \n X: " + selectedTile.scrollPercent.X + " Y: " + selectedTile.scrollPercent.Y, new Vector2((int)Game1.Camera.Center.X + rightMost, (int)Game1.Camera.Center.Y + 235), Color.White, 0, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes the level's animated tiles into a .tmx XML file. It loads the current level file,
        /// replaces the contents of its AnimatedTiles object group, and saves either over the same
        /// file or, with Shift, to the name returned by Game1.Save.
        /// </summary>
        public void Save() {
            // saved is the destination and reverting is the file read from. Both start as the
            // level name, and only saved changes with Shift.
            string saved = Game1.CurrentLevel.name;
            string reverting = Game1.CurrentLevel.name;
            if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift)) {
                saved = Game1.Save();
            }
            // The extension is appended only when .tmx appears nowhere in the name, so "level"
            // becomes "level.tmx" while "level.tmx" is left as it is.
            if (!saved.Contains(".tmx")) {
                saved += ".tmx";
            }
            if (!reverting.Contains(".tmx")) {
                reverting += ".tmx";
            }
            // The file is written only when the destination name holds more than the extension.
            if (saved != "" && saved != ".tmx") {
                XmlDocument xDoc = new XmlDocument();
                // With a null XmlResolver, Load does not fetch external resources such as DTDs
                // that the file refers to.
                xDoc.XmlResolver = null;
                xDoc.Load(reverting);
                // ChildNodes[1] is taken as the root element, which requires exactly one node,
                // such as the XML declaration, in front of it. The loop looks for the first
                // objectgroup whose first attribute has the value AnimatedTiles.
                for (int i = 0; i < xDoc.ChildNodes[1].ChildNodes.Count; i++) {
                    if (xDoc.ChildNodes[1].ChildNodes[i].Name == "objectgroup" && xDoc.ChildNodes[1].ChildNodes[i].Attributes[0].Value == "AnimatedTiles") {
                        // Every child of the group is removed before writing, so tiles deleted in
                        // the editor disappear from the file and saving twice does not duplicate
                        // entries.
                        while (xDoc.ChildNodes[1].ChildNodes[i].FirstChild != null) {
                            xDoc.ChildNodes[1].ChildNodes[i].RemoveChild(xDoc.ChildNodes[1].ChildNodes[i].FirstChild);
                        }
                        foreach (AnimTile tile in Game1.CurrentLevel.AnimatedTiles) {
                            // Tiles flagged dontsave stay in the level but are left out of the
                            // file.
                            if (!tile.dontsave) {
                                XmlElement eTile = xDoc.CreateElement("object");
                                XmlAttribute nameTile = xDoc.CreateAttribute("name"),
                                    xTile = xDoc.CreateAttribute("x"),
                                    yTile = xDoc.CreateAttribute("y"),
                                    wTile = xDoc.CreateAttribute("width"),
                                    hTile = xDoc.CreateAttribute("height");
                                nameTile.Value = tile.name;
                                // x and y are written as position divided by 4, since halving and
                                // then doubling cancel in floating point. A position of 128 gives
                                // "32", matching the factor of 4 the hit boxes use, while width
                                // and height are written unscaled.
                                xTile.Value = ((tile.position.X / 2) * 2 / 4).ToString();
                                yTile.Value = ((tile.position.Y / 2) * 2 / 4).ToString();
                                wTile.Value = tile.width.ToString();
                                hTile.Value = tile.height.ToString();
                                eTile.Attributes.Append(nameTile);
                                eTile.Attributes.Append(xTile);
                                eTile.Attributes.Append(yTile);
                                eTile.Attributes.Append(wTile);
                                eTile.Attributes.Append(hTile);
                                // Each editable field becomes a name/value property inside a
                                // properties element, all built by createObjectProperty.
                                XmlElement props = xDoc.CreateElement("properties");
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "collidable", tile.collidable.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "doesRotate", tile.doesRotate.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "flickerPercent", tile.flickerPercent.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "flipHorizontally", tile.flipHorizontally.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "flipVertically", tile.flipVertically.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "fps", tile.fps.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "startFrame", tile.startFrame.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "startRandom", tile.startRandom.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "name", tile.name.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "offsetX", tile.offset.X.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "offsetY", tile.offset.Y.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "pingPong", tile.pingPong.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "rotation", tile.rotation.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "rotationSpeed", tile.rotationSpeed.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "totalFrames", tile.totalFrames.ToString()));
                                // frameOrder is written as its entries joined by commas, for
                                // example 0, 1 and 2 become "0,1,2".
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "frameOrder", string.Join(",", tile.frameOrder)));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "zDepth", tile.zDepth.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "collWidth", tile.collWidth.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "collHeight", tile.collHeight.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "dim", tile.dim.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "opacity", tile.opacity.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "scrollPercentX", tile.scrollPercent.X.ToString()));
                                props.AppendChild((XmlNode)createObjectProperty(xDoc, "scrollPercentY", tile.scrollPercent.Y.ToString()));
                                eTile.AppendChild((XmlNode)props);
                                xDoc.ChildNodes[1].ChildNodes[i].AppendChild((XmlNode)eTile);
                            }
                        }
                        // Only the first matching group is rewritten. If no group matches, the
                        // document is saved unchanged and the tiles are not written at all.
                        break;
                    }
                }
                // Renaming the level after saving makes later plain saves read from and write to
                // the new file.
                xDoc.Save(saved);
                Game1.CurrentLevel.name = saved;
            }
        }

        /// <summary>
        /// Builds a property element with name and value attributes in xDoc and returns it without
        /// attaching it. Save appends it to the tile's properties element.
        /// </summary>
        private XmlElement createObjectProperty(XmlDocument xDoc, string name, string value) {
            XmlElement xMapElement = xDoc.CreateElement("property");
            xMapElement.SetAttribute("name", name);
            xMapElement.SetAttribute("value", value);
            return xMapElement;
        }
    }
}
