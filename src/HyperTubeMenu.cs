/*
 * Shows a map of transport-tube stops over the current view and lets the player pick one to travel
 * to. Four parallel arrays share one index per stop: the level file, the label shown, the node's
 * offset from the camera centre and whether the stop is drawn. update advances a blink timer,
 * moves SelectedLocation from menu input, and either closes the menu or hands the chosen level
 * file to Game1's fade fields and the player's hyperTubing flag. draw reads the same
 * SelectedLocation, unlock flags and timer, plus the current objective, to build the map each
 * frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class HyperTubeMenu
    {
        /// <summary>
        /// Level file per stop; on select it is compared with Game1.CurrentLevel.name, so entries
        /// must match level names exactly to be refused as the current stop. All four per-stop
        /// arrays must keep the same length and order.
        /// </summary>
        public string[] levelNames = new string[] { "bad-elevator.tmx", "lower-deck-1-7.tmx", "lower-deck-1-23.tmx", "barracks-0.tmx", "barracks-19.tmx", "final-0.tmx", "final-28-hyperTube.tmx", "final-26-cutscene.tmx" };
        /// <summary>
        /// Label drawn beside the selected node; its length also sets the wrap limit for forward
        /// navigation.
        /// </summary>
        public string[] locationNames = new string[] { "Upper Deck", "Lower Deck Room 7", "Lower Deck Room 23", "Barracks Room 4", "Barracks Room 19", "Engine Core",
        "Engine Core Room 17", "Engine Core Room 26"};
        /// <summary>
        /// Offset of each node's top-left corner from the camera centre, in screen pixels; the node
        /// sprites are drawn with a zero origin at scale 4.
        /// </summary>
        public Vector2[] tubeLocations = new Vector2[] { new Vector2(72, -95), new Vector2(132, -3), new Vector2(257, 104), new Vector2(-243, -83), new Vector2(-108, -15), new Vector2(-284, 77),
            new Vector2(-164, 97), new Vector2(-88, 133)};
        /// <summary>
        /// Gates which nodes draw and some navigation steps; indices 6 and 1 are also consulted
        /// when placing the objective marker.
        /// </summary>
        public bool[] locationUnlocked = new bool[] { true, true, true, true, true, true, true, true};

        Texture2D map;
        Texture2D buttons;

        /// <summary>
        /// Cleared by update on back or on a successful select; the menu never sets it to true
        /// itself.
        /// </summary>
        public bool isShowing = false;
        /// <summary>
        /// Running milliseconds, wrapped by 1000 each time it passes 999; draw shows the blinking
        /// sprites while it is under 800, so they are visible 800 ms and hidden 200 ms of each
        /// second.
        /// </summary>
        public int oneSecondPauseTimer = 0;
        public bool running = false;

        /// <summary>
        /// Index into the four per-stop arrays; starts at the first stop and is kept within 0..7 by
        /// update.
        /// </summary>
        public int SelectedLocation = 0;

        /// <summary>
        /// Loads both textures through the shared content manager, so Game1.content must be ready
        /// before the menu is built.
        /// </summary>
        public HyperTubeMenu()
        {
            this.map = Game1.content.Load<Texture2D>(@"Sprites/GUI/HyperTubeMap/hyperMap");
            this.buttons = Game1.content.Load<Texture2D>(@"Sprites/GUI/HyperTubeMap/hyperMapNodes-7x8");
        }

        /// <summary>
        /// Input is read in a fixed order: back, then one navigation step, then select, all within
        /// the same call.
        /// </summary>
        public void update(GameTime gameTime)
        {
            oneSecondPauseTimer += gameTime.ElapsedGameTime.Milliseconds;
            // Subtracts rather than resets so leftover time carries over: 990 + 16 gives 1006,
            // which becomes 6.
            if (oneSecondPauseTimer > 999)
                oneSecondPauseTimer -= 1000;

            // Closing here does not return, so a select or navigation pressed in the same frame is
            // still handled below.
            if (Input.MenuBack())
            {
                isShowing = false;
                Game1.playSoundCue("blank001", Game1.Camera.Center);
            }

            // Down and right win over up and left when both are pressed, because of the else.
            if(Input.PressedAnyDownKey() || Input.PressedAnyRightKey())
            {
                Game1.playSoundCue("dialogTalking", Game1.Camera.Center);

                SelectedLocation += 1;
                // Wraps past the last label back to the first stop: from 7, one step forward gives
                // 0.
                if (SelectedLocation > locationNames.Length - 1)
                    SelectedLocation = 0;
                // A locked stop sends the cursor straight back to 0 instead of searching for the
                // next unlocked one: from 2 with stop 3 locked, the result is 0.
                if (locationUnlocked[SelectedLocation] == false)
                    SelectedLocation = 0;
            }
            else if (Input.PressedAnyUpKey() || Input.PressedAnyLeftKey())
            {
                Game1.playSoundCue("dialogTalking", Game1.Camera.Center);

                // Only the wrap below 0 checks the unlock flags; stepping down from 5 lands on 4
                // whether or not it is unlocked.
                SelectedLocation -= 1;
                if (SelectedLocation < 0)
                {
                    // Wrapping below 0 picks the highest unlocked index, checked downward from 7;
                    // with nothing unlocked it goes back to 0, as Down does.
                    if (locationUnlocked[7])
                        SelectedLocation = 7;
                    else if (locationUnlocked[6])
                        SelectedLocation = 6;
                    else if (locationUnlocked[5])
                        SelectedLocation = 5;
                    else if (locationUnlocked[4])
                        SelectedLocation = 4;
                    else if (locationUnlocked[3])
                        SelectedLocation = 3;
                    else if (locationUnlocked[2])
                        SelectedLocation = 2;
                    else if (locationUnlocked[1])
                        SelectedLocation = 1;
                    else
                        SelectedLocation = 0;
                }
            }

            if (Input.MenuSelect())
            {
                // Choosing the stop the player is already on plays a refusal sound and keeps the
                // menu open, with no level change requested.
                if (levelNames[SelectedLocation] == Game1.CurrentLevel.name)
                {
                    Game1.playSoundCue("doorDenied", Game1.Camera.Center);
                    return;
                }
                // Closing the menu and setting the fade fields together; the level change is not
                // performed here but left to whatever reads Game1.fadeNewLevelName and
                // Game1.fadeNewDoorNumber.
                isShowing = false;
                Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                Game1.player.hyperTubing = true;
                Game1.fadeNewDoorNumber = 42;
                Game1.fadeNewLevelName = levelNames[SelectedLocation];
            }
        }

        /// <summary>
        /// Everything is placed relative to the camera centre, truncated to whole pixels, so the
        /// menu follows the view. Depth values rise from the backdrop at 110.13 through the map at
        /// 111.16, nodes at 116.15, the blinking highlight at 116.17 and objective marker at
        /// 116.18, to the label box and text at 117.19 and 117.20; keep new layers within that
        /// order.
        /// </summary>
        public void draw(SpriteBatch spriteBatch)
        {
            // draw transparent background
            spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y), new Rectangle(0, 0, 1280, 720), new Color(255, 255, 255) * 0.6f,
                0, new Vector2(640, 360), 1, SpriteEffects.None, 110.130f);

            // draw background box
            spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y), new Rectangle(0, 0, 1100, 44), new Color(0, 0, 0, 240),
                0, new Vector2(550, 288), 1, SpriteEffects.None, 110.140f);
            // With origins (550,288) and (550,236) the header bar spans 288 to 244 pixels above
            // centre and the body 236 above to 284 below, leaving an 8 pixel gap between them.
            spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y), new Rectangle(0, 0, 1100, 520), new Color(0, 0, 0, 240),
                            0, new Vector2(550, 236), 1, SpriteEffects.None, 110.150f);

            // draw title
            spriteBatch.DrawString(Game1.hudFont, "Transport Tube - System Map", new Vector2(Game1.Camera.Center.X - Game1.hudFont.MeasureString("Transport Tube - System Map").X / 2, Game1.Camera.Center.Y - 282), 
                Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 110.200f);

            // Full map texture, no source rectangle, drawn at 60 percent opacity with its top-left
            // 550 pixels left of and 220 above the centre.
            spriteBatch.Draw(map, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y), null,
            Color.White * 0.6f, 0, new Vector2(550, 220), 1, SpriteEffects.None, 111.160f);

            // Each unlocked node draws column 0 of the node sheet at 4x, giving a 28 by 32 pixel
            // node; the source row differs by group: row 0 for stops 0 to 2, row 8 for 3 and 4,
            // row 16 for 5 to 7.
            if(locationUnlocked[0] == true)
                spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[0] + new Vector2(0, 0), new Rectangle(0, 0, 7, 8), new Color(255, 255, 255),
                            0, new Vector2(0, 0), 4, SpriteEffects.None, 116.150f);
            if(locationUnlocked[1] == true)
                spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[1] + new Vector2(0, 0), new Rectangle(0, 0, 7, 8), new Color(255, 255, 255),
                            0, new Vector2(0, 0), 4, SpriteEffects.None, 116.150f);
            if(locationUnlocked[2] == true)
                spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[2] + new Vector2(0, 0), new Rectangle(0, 0, 7, 8), new Color(255, 255, 255),
                            0, new Vector2(0, 0), 4, SpriteEffects.None, 116.150f);
            if(locationUnlocked[3] == true)
                spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[3] + new Vector2(0, 0), new Rectangle(0, 8, 7, 8), new Color(255, 255, 255),
                            0, new Vector2(0, 0), 4, SpriteEffects.None, 116.150f);
            if(locationUnlocked[4] == true)
                spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[4] + new Vector2(0, 0), new Rectangle(0, 8, 7, 8), new Color(255, 255, 255),
                            0, new Vector2(0, 0), 4, SpriteEffects.None, 116.150f);
            if(locationUnlocked[5] == true)
                spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[5] + new Vector2(0, 0), new Rectangle(0, 16, 7, 8), new Color(255, 255, 255),
                            0, new Vector2(0, 0), 4, SpriteEffects.None, 116.150f);
            if(locationUnlocked[6] == true)
                spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[6] + new Vector2(0, 0), new Rectangle(0, 16, 7, 8), new Color(255, 255, 255),
                            0, new Vector2(0, 0), 4, SpriteEffects.None, 116.150f);
            if(locationUnlocked[7] == true)
                spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[7] + new Vector2(0, 0), new Rectangle(0, 16, 7, 8), new Color(255, 255, 255),
                            0, new Vector2(0, 0), 4, SpriteEffects.None, 116.150f);
            
            // The selection highlight uses column 7 of the same row as the node below it, and is
            // drawn whether or not that stop is unlocked.
            if (oneSecondPauseTimer < 800)
            {
                if (SelectedLocation == 0)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[0] + new Vector2(0, 0), new Rectangle(7, 0, 7, 8), new Color(255, 255, 255),
                                0, new Vector2(0, 0), 4, SpriteEffects.None, 116.170f);
                else if(SelectedLocation == 1)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[1] + new Vector2(0, 0), new Rectangle(7, 0, 7, 8), new Color(255, 255, 255),
                                0, new Vector2(0, 0), 4, SpriteEffects.None, 116.170f);
                else if (SelectedLocation == 2)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[2] + new Vector2(0, 0), new Rectangle(7, 0, 7, 8), new Color(255, 255, 255),
                                0, new Vector2(0, 0), 4, SpriteEffects.None, 116.170f);
                else if(SelectedLocation == 3)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[3] + new Vector2(0, 0), new Rectangle(7, 8, 7, 8), new Color(255, 255, 255),
                                0, new Vector2(0, 0), 4, SpriteEffects.None, 116.170f);
                else if(SelectedLocation == 4)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[4] + new Vector2(0, 0), new Rectangle(7, 8, 7, 8), new Color(255, 255, 255),
                                0, new Vector2(0, 0), 4, SpriteEffects.None, 116.170f);
                else if(SelectedLocation == 5)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[5] + new Vector2(0, 0), new Rectangle(7, 16, 7, 8), new Color(255, 255, 255),
                                0, new Vector2(0, 0), 4, SpriteEffects.None, 116.170f);
                else if(SelectedLocation == 6)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[6] + new Vector2(0, 0), new Rectangle(7, 16, 7, 8), new Color(255, 255, 255),
                                0, new Vector2(0, 0), 4, SpriteEffects.None, 116.170f);
                else if(SelectedLocation == 7)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[7] + new Vector2(0, 0), new Rectangle(7, 16, 7, 8), new Color(255, 255, 255),
                                0, new Vector2(0, 0), 4, SpriteEffects.None, 116.170f);
            }

            // Chooses which node gets the objective marker; -1 leaves it undrawn. The three named
            // objectives are tested first, so they win over the numeric ranges below.
            int level = -1;
            if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.deck1_headBackToTechRoom)
                level = 0;
            else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.barracks_headBackToTechRoom)
                level = 0;
            else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.engine_headBackToHologramRoom)
                level = 0;
            else if ((int)Game1.Globals.CurrentObjective > 57 && (int)Game1.Globals.CurrentObjective < 68)
            {
                // For an objective value from 58 to 67 the marker goes to stop 6 if unlocked, else
                // stop 5: value 60 with stop 6 locked gives 5.
                if (locationUnlocked[6])
                    level = 6;
                else
                    level = 5;
            }
            else if ((int)Game1.Globals.CurrentObjective > 33 && (int)Game1.Globals.CurrentObjective < 56)
                level = 3;
            else if (locationUnlocked[1] && (int)Game1.Globals.CurrentObjective < 29)
                level = 1;
            else if ((int)Game1.Globals.CurrentObjective >= 69 && (int)Game1.Globals.CurrentObjective < 70)
                level = 7;
            // The marker blinks in step with the selection highlight and uses row 24, column 7 of
            // the node sheet, drawn above the highlight.
            if (oneSecondPauseTimer < 800)
            {
                // Marker and node share the same offset, so a marker on the selected stop covers
                // its highlight during the visible part of the blink.
                if (level == 0)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[0] + new Vector2(0, 0), new Rectangle(7, 24, 7, 8), new Color(255, 255, 255),
                                    0, new Vector2(0, 0), 4, SpriteEffects.None, 116.180f);
                else if(level == 1)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[1] + new Vector2(0, 0), new Rectangle(7, 24, 7, 8), new Color(255, 255, 255),
                                    0, new Vector2(0, 0), 4, SpriteEffects.None, 116.180f);
                else if(level == 2)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[2] + new Vector2(0, 0), new Rectangle(7, 24, 7, 8), new Color(255, 255, 255),
                                    0, new Vector2(0, 0), 4, SpriteEffects.None, 116.180f);
                else if(level == 3)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[3] + new Vector2(0, 0), new Rectangle(7, 24, 7, 8), new Color(255, 255, 255),
                                    0, new Vector2(0, 0), 4, SpriteEffects.None, 116.180f);
                else if (level == 4)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[4] + new Vector2(0, 0), new Rectangle(7, 24, 7, 8), new Color(255, 255, 255),
                                    0, new Vector2(0, 0), 4, SpriteEffects.None, 116.180f);
                else if (level == 5)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[5] + new Vector2(0, 0), new Rectangle(7, 24, 7, 8), new Color(255, 255, 255),
                                    0, new Vector2(0, 0), 4, SpriteEffects.None, 116.180f);
                else if (level == 6)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[6] + new Vector2(0, 0), new Rectangle(7, 24, 7, 8), new Color(255, 255, 255),
                                    0, new Vector2(0, 0), 4, SpriteEffects.None, 116.180f);
                else if (level == 7)
                    spriteBatch.Draw(buttons, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[7] + new Vector2(0, 0), new Rectangle(7, 24, 7, 8), new Color(255, 255, 255),
                                    0, new Vector2(0, 0), 4, SpriteEffects.None, 116.180f);
            }

            // draw the box
            spriteBatch.Draw(Game1.whiteSquare, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[SelectedLocation] + new Vector2(40, -6), 
                new Rectangle(0, 0, (int)(20 + Game1.dialogueFont.MeasureString(locationNames[SelectedLocation]).X), 40),
            new Color(255, 255, 255), 0, new Vector2(0, 0), 1, SpriteEffects.None, 117.190f);

            // draw text
            spriteBatch.DrawString(Game1.dialogueFont, locationNames[SelectedLocation], new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y) + tubeLocations[SelectedLocation] + new Vector2(50, 4),
            Color.Black, 0, Vector2.Zero, 1, SpriteEffects.None, 117.200f);

            // draw buttons

            if (Input.UsingController)
                spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Game1.Camera.Center.X + 220, (int)Game1.Camera.Center.Y + 208), new Rectangle(0, 32, 16, 16), Color.White,
                0, new Vector2(0), 4f, SpriteEffects.None, 110.320f);
            else
                spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Game1.Camera.Center.X + 220, (int)Game1.Camera.Center.Y + 204), new Rectangle(128, 0, 16, 16), Color.White,
                    0, new Vector2(0), 4f, SpriteEffects.None, 110.320f);
            // The icon is drawn at 4x from a 16 pixel cell, so it is 64 pixels wide; the text
            // starts at 220 + 64 + 4 = 288.
            spriteBatch.DrawString(Game1.dialogueFont, "Select", new Vector2(Game1.Camera.Center.X + 288, Game1.Camera.Center.Y + 228), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 110.200f);

            // Controller icons sit 4 pixels lower than keyboard icons, here 212 against 208, as
            // with the Select icon.
            if (Input.UsingController)
                spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Game1.Camera.Center.X + 382, (int)Game1.Camera.Center.Y + 212), new Rectangle(0, 48, 16, 16), Color.White,
                        0, new Vector2(0), 4f, SpriteEffects.None, 110.330f);
            else
                spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Game1.Camera.Center.X + 382, (int)Game1.Camera.Center.Y + 208), new Rectangle(144, 0, 16, 16), Color.White,
                    0, new Vector2(0), 4f, SpriteEffects.None, 110.330f);
            // Same spacing as Select: 382 + 64 + 4 = 450.
            spriteBatch.DrawString(Game1.dialogueFont, "Back", new Vector2(Game1.Camera.Center.X + 450, Game1.Camera.Center.Y + 232), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 110.200f);
        }
    }
}
