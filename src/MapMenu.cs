/*
 * Runs the ship map overlay. update closes it, steps the zoom, pans and recenters the view, and
 * draw renders the backdrop, a cropped and scaled region of Game1.mapTarget, the current objective
 * text and a button legend. The two methods share mapZoom and Game1.ShipMap.DrawCenter: update
 * clamps both each frame, and draw turns them into the source rectangle it samples. When the
 * overlay closes and the game is not paused, update restores the SFX volume and resumes a paused
 * sfx_MarioStar.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    public class MapMenu
    {
        /// <summary>
        /// Cleared by update when a back, map or start press closes the overlay.
        /// </summary>
        public bool isShowing = false;
        /// <summary>
        /// Milliseconds accumulated by update and wrapped back below 1000.
        /// </summary>
        public int oneSecondPauseTimer;
        /// <summary>
        /// Scale factor applied to the map texture. update keeps it within 1.4 to 4.4, and draw
        /// divides the viewport size by it to choose how much of the map to show.
        /// </summary>
        public float mapZoom = 3.2f;
        public MapMenu()
        {
        }
        public void update(GameTime gameTime)
        {
            // Wraps by subtracting rather than zeroing, so overshoot carries over: 990 plus a 16
            // ms frame gives 6.
            oneSecondPauseTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (oneSecondPauseTimer > 999)
                oneSecondPauseTimer -= 1000; // 1 second reset

            // Any of the three inputs closes the map. The closing work runs once per press, and
            // the rest of update still runs in the same frame.
            if (Input.MenuBack() || Input.KeyPressed(Input.mapKey) || Input.PressedStart())
            {
                isShowing = false;
                Game1.playSoundCue("blank001", Game1.player.position);

                // Volume and the paused cue are restored only when the pause menu is not active.
                // MASTER_SFXVolume is a percentage, so 100 becomes a volume of 1.0.
                if (!Game1.pauser.isPaused)
                {
                    Game1.SfxCategory.SetVolume(Game1.MASTER_SFXVolume / 100f);
                    if (Game1.sfx_MarioStar.IsPaused)
                        Game1.sfx_MarioStar.Resume();
                }
            }

            // gps holds the current gamepad state and pgps the previous one, so a trigger only
            // counts on the frame it crosses 0.9. Holding it steps the zoom once, not once per
            // frame.
            if (Input.KeyPressed(Keys.X) || (Input.gps.Triggers.Left >= 0.9f && Input.pgps.Triggers.Left < 0.9f))
                mapZoom -= 0.6f;

            if (Input.KeyPressed(Keys.C) || (Input.gps.Triggers.Right >= 0.9f && Input.pgps.Triggers.Right < 0.9f))
                mapZoom += 0.6f;

            // The clamps run after both zoom steps. From 3.2, three zoom-out presses give 2.6, 2.0
            // and then 1.4, and one more press stays at 1.4. Zooming in goes 3.8, then 4.4.
            if (mapZoom < 1.4f)
                mapZoom = 1.4f;

            if (mapZoom > 4.4f)
                mapZoom = 4.4f;

            // Pan speed in map-texture pixels per frame: 4 when mapZoom is at least 4, otherwise
            // 3, since both lower branches set 3.
            int moveMulti = 4;
            if (mapZoom < 4)
                moveMulti = 3;
            if (mapZoom < 3)
                moveMulti = 3;

            if (Input.PressingUp())
                Game1.ShipMap.DrawCenter.Y -= moveMulti;
            if (Input.PressingDown())
                Game1.ShipMap.DrawCenter.Y += moveMulti;
            if (Input.PressingLeft())
                Game1.ShipMap.DrawCenter.X -= moveMulti;
            if (Input.PressingRight())
                Game1.ShipMap.DrawCenter.X += moveMulti;

            // Keeps DrawCenter at least 20 pixels inside ShipMap.Size on each axis. The upper
            // bound is checked second, so on a map narrower than 40 pixels it wins.
            if (Game1.ShipMap.DrawCenter.Y < 20)
                Game1.ShipMap.DrawCenter.Y = 20;
            if (Game1.ShipMap.DrawCenter.Y > Game1.ShipMap.Size.Y - 20)
                Game1.ShipMap.DrawCenter.Y = Game1.ShipMap.Size.Y - 20;

            if (Game1.ShipMap.DrawCenter.X < 20)
                Game1.ShipMap.DrawCenter.X = 20;
            if (Game1.ShipMap.DrawCenter.X > Game1.ShipMap.Size.X - 20)
                Game1.ShipMap.DrawCenter.X = Game1.ShipMap.Size.X - 20;

            // Center on both Player pos and Objective
            if (Input.KeyPressed(Keys.Space) || Input.PressedY())
            {
                // If no section matches, the point stays at the origin and the midpoint below is
                // taken against (0, 0).
                Vector2 playerLocationOnMap = Vector2.Zero;
                Vector2 objectiveLocationOnMap = Vector2.Zero;

                // Every section is checked against both names. If several sections share a name,
                // the last one wins. Centers use integer halving, so a section at X 100 with width
                // 51 centers at 125.
                foreach (MapSection section in Game1.ShipMap.MapSections)
                {
                    if (section.Name == Game1.CurrentLevel.name)
                    {
                        playerLocationOnMap.X = (int)section.Position.X + (int)section.Size.X / 2;
                        playerLocationOnMap.Y = (int)section.Position.Y + (int)section.Size.Y / 2;
                    }
                    // The objective's section is found by indexing MainObjectiveLevels with
                    // CurrentObjective, the same index draw uses for MainObjectiveTexts.
                    if (section.Name == Game1.Globals.MainObjectiveLevels[(int)Game1.Globals.CurrentObjective])
                    {
                        objectiveLocationOnMap.X = (int)section.Position.X + (int)section.Size.X / 2;
                        objectiveLocationOnMap.Y = (int)section.Position.Y + (int)section.Size.Y / 2;
                    }
                }

                // Midpoint taken as the smaller coordinate plus half the gap, with integer
                // division: a player at 301 and an objective at 100 give 100 + 201/2 = 200. This
                // runs after the clamps above, so a result within 20 pixels of an edge is pulled
                // back on the next update.
                if (playerLocationOnMap.X > objectiveLocationOnMap.X)
                    Game1.ShipMap.DrawCenter.X = (int)objectiveLocationOnMap.X + ((int)playerLocationOnMap.X - (int)objectiveLocationOnMap.X) / 2;
                else
                    Game1.ShipMap.DrawCenter.X = (int)playerLocationOnMap.X + ((int)objectiveLocationOnMap.X - (int)playerLocationOnMap.X) / 2;

                if (playerLocationOnMap.Y > objectiveLocationOnMap.Y)
                    Game1.ShipMap.DrawCenter.Y = (int)objectiveLocationOnMap.Y + ((int)playerLocationOnMap.Y - (int)objectiveLocationOnMap.Y) / 2;
                else
                    Game1.ShipMap.DrawCenter.Y = (int)playerLocationOnMap.Y + ((int)objectiveLocationOnMap.Y - (int)playerLocationOnMap.Y) / 2;
            }
            
        }
        public void draw(SpriteBatch spriteBatch)
        {
            // Translucent white 1280x720 wash centered on the camera, since its origin is half its
            // size.
            spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y), new Rectangle(0, 0, 1280, 720), new Color(255, 255, 255) * 0.6f, 0, new Vector2(1280 / 2, 720 / 2), 1f, SpriteEffects.None, 110.13f);
            // Header bar 1100 wide and 44 tall. Its origin (550, 288) puts its top edge 288 above
            // camera center, and the body panel below starts at 236 above, leaving an 8-pixel gap.
            spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y), new Rectangle(0, 0, 1100, 44 + 0), new Color(0, 0, 0, 240), 0, new Vector2(550, 288), 1f, SpriteEffects.None, 110.14f);
            spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y), new Rectangle(0, 0, 1100, 494 + 26), new Color(0, 0, 0, 240), 0, new Vector2(550, 236), 1f, SpriteEffects.None, 110.15f);
            // Title drawn in yellow, 282 pixels above camera center.
            spriteBatch.DrawString(Game1.hudFont, "S.S. Montana", new Vector2(Game1.Camera.Center.X - Game1.hudFont.MeasureString("Ship Map").X / 2f, Game1.Camera.Center.Y - 282f), Color.Yellow, 0, new Vector2(0f, 0f), 1f, SpriteEffects.None, 110.2f);

            // The four gray bars frame the map viewport: top at -208, bottom at 196, left at -520
            // and right at 516, each 8 pixels thick, around the 1040x400 map area drawn below.
            spriteBatch.Draw(Game1.whiteSquare, Game1.Camera.Center + new Vector2(-520f, -208f), new Rectangle(0, 0, 1040+4, 8), Color.Gray, 0, new Vector2(0, 0), 1f, SpriteEffects.None, 178.1f); // Tedious but works for now...
            spriteBatch.Draw(Game1.whiteSquare, Game1.Camera.Center + new Vector2(-520f, 196f), new Rectangle(0, 0, 1040+4, 8), Color.Gray, 0, new Vector2(0f, 0f), 1f, SpriteEffects.None, 178.1f);
            spriteBatch.Draw(Game1.whiteSquare, Game1.Camera.Center + new Vector2(-520f, -200f), new Rectangle(0, 0, 8, 400), Color.Gray, 0, new Vector2(0f, 0f), 1f, SpriteEffects.None, 178.2f);
            spriteBatch.Draw(Game1.whiteSquare, Game1.Camera.Center + new Vector2(516f, -200f), new Rectangle(0, 0, 8, 400), Color.Gray, 0, new Vector2(0f, 0f), 1f, SpriteEffects.None, 178.2f);

            // Half the source size in map pixels. The int 1040/2 is 520, then 520 / 3.2f = 162.5,
            // truncated to 162. Height is 200 / 3.2f = 62.5, giving 62. So a 324x124 region around
            // DrawCenter is scaled by 3.2 to about 1037x397. At zoom 1.4 the region widens to 742
            // pixels.
            int mapZoomWidth = (int)(1040 / 2 / mapZoom);
            int mapZoomHeight = (int)(400 / 2 / mapZoom);
            // The origin is the center of the source rectangle, so DrawCenter lands at camera
            // center shifted up 4 pixels, matching the middle of the gray frame.
            spriteBatch.Draw(Game1.mapTarget, Game1.Camera.Center + new Vector2(0, -4), new Rectangle(Game1.ShipMap.DrawCenter.X - mapZoomWidth, Game1.ShipMap.DrawCenter.Y - mapZoomHeight, mapZoomWidth * 2, mapZoomHeight * 2), Color.White, 0, new Vector2(mapZoomWidth, mapZoomHeight), mapZoom, SpriteEffects.None, 168.2f);

            // White backing box sized to the objective text's measured width plus 20, 42 pixels
            // tall. The text is drawn in black just inside it.
            spriteBatch.Draw(Game1.square, Game1.Camera.Center + new Vector2(-516f, 162f), new Rectangle(0, 0, (int)Game1.dialogueFont.MeasureString(Game1.Globals.MainObjectiveTexts[(int)Game1.Globals.CurrentObjective].ToString()).X + 20, 42), Color.White, 0, new Vector2(0f, 0f), 1f, SpriteEffects.None, 170.9f);
            spriteBatch.DrawString(Game1.dialogueFont, Game1.Globals.MainObjectiveTexts[(int)Game1.Globals.CurrentObjective].ToString(), new Vector2((int)Game1.Camera.Center.X - 505, (int)Game1.Camera.Center.Y + 168), Color.Black, 0, Vector2.Zero, 1f, SpriteEffects.None, 171.45f);

            // Legend text. The green and yellow squares drawn next to its two lines, 30 pixels
            // apart, serve as the key swatches.
            spriteBatch.DrawString(Game1.dialogueFont, ": Location\n: Objective", new Vector2((int)Game1.Camera.Center.X - 478, (int)Game1.Camera.Center.Y + 220), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 110.2f);
            spriteBatch.Draw(Game1.whiteSquare, new Vector2((int)Game1.Camera.Center.X - 508, (int)Game1.Camera.Center.Y + 220), new Rectangle(0, 0, 20, 20), new Color(20, 250, 20), 0, new Vector2(0f), 1, SpriteEffects.None, 110.21f);
            spriteBatch.Draw(Game1.whiteSquare, new Vector2((int)Game1.Camera.Center.X - 508, (int)Game1.Camera.Center.Y + 250), new Rectangle(0, 0, 20, 20), new Color(255, 255, 50), 0, new Vector2(0f), 1, SpriteEffects.None, 110.21f);

            // Icons come from the hudButtons atlas, with one cell for a controller and one for the
            // keyboard, drawn at 4x so a 16x16 cell covers 64x64. The keyboard cells sit 4 pixels
            // higher, and this wider 19-pixel cell is also shifted 24 pixels left.
            if (Input.UsingController)
                spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Game1.Camera.Center.X + 382 - 600, (int)Game1.Camera.Center.Y + 212), new Rectangle(48, 80, 16, 16), Color.White, 0, new Vector2(0f), 4f, SpriteEffects.None, 110.33f);
            else
                spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Game1.Camera.Center.X + 382 - 600 - 24, (int)Game1.Camera.Center.Y + 208), new Rectangle(64, 80, 19, 16), Color.White, 0, new Vector2(0f), 4f, SpriteEffects.None, 110.33f);
            // Labels Pan, Zoom, Reset and Back are spaced 200 pixels apart, matching update's pan,
            // zoom, recenter and close inputs.
            spriteBatch.DrawString(Game1.dialogueFont, "Pan\n", new Vector2(Game1.Camera.Center.X + 450f - 600f, Game1.Camera.Center.Y + 218f + 14), Color.White, 0, new Vector2(0f, 0f), 1f, SpriteEffects.None, 110.2f);
            // The zoom icon cell is 32x16, so it draws 128 pixels wide, and the extra 64-pixel
            // left shift makes room for it.
            if (Input.UsingController)
                spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Game1.Camera.Center.X + 382 - 400 - 64, (int)Game1.Camera.Center.Y + 212+8), new Rectangle(32, 112, 32, 16), Color.White, 0, new Vector2(0f), 4f, SpriteEffects.None, 110.33f);
            else
                spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Game1.Camera.Center.X + 382 - 400 - 64, (int)Game1.Camera.Center.Y + 208), new Rectangle(48, 0, 32, 16), Color.White, 0, new Vector2(0f), 4f, SpriteEffects.None, 110.33f);
            spriteBatch.DrawString(Game1.dialogueFont, "Zoom\n", new Vector2(Game1.Camera.Center.X + 450f - 400f, Game1.Camera.Center.Y + 218 + 14), Color.White, 0, new Vector2(0f, 0f), 1f, SpriteEffects.None, 110.2f);
            // The Reset icon stands for the recenter input, Space or the Y button in update.
            if (Input.UsingController)
                spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Game1.Camera.Center.X + 382 - 200, (int)Game1.Camera.Center.Y + 212), new Rectangle(16, 80, 16, 16), Color.White, 0, new Vector2(0f), 4f, SpriteEffects.None, 110.33f);
            else
                spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Game1.Camera.Center.X + 382 - 200, (int)Game1.Camera.Center.Y + 208), new Rectangle(128, 0, 16, 16), Color.White, 0, new Vector2(0f), 4f, SpriteEffects.None, 110.33f);
            spriteBatch.DrawString(Game1.dialogueFont, "Reset\n", new Vector2(Game1.Camera.Center.X + 450f - 200f, Game1.Camera.Center.Y + 218+14), Color.White, 0, new Vector2(0f, 0f), 1f, SpriteEffects.None, 110.2f);
            // The Back icon sits on the right edge of the legend, next to its label drawn 68
            // pixels further right.
            if (Input.UsingController)
                spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Game1.Camera.Center.X + 382, (int)Game1.Camera.Center.Y + 212), new Rectangle(16, 48, 16, 16), Color.White, 0, new Vector2(0f), 4f, SpriteEffects.None, 110.33f);
            else
                spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Game1.Camera.Center.X + 382, (int)Game1.Camera.Center.Y + 208), new Rectangle(144, 0, 16, 16), Color.White, 0, new Vector2(0f), 4f, SpriteEffects.None, 110.33f);
            spriteBatch.DrawString(Game1.dialogueFont, "Back\n", new Vector2(Game1.Camera.Center.X + 450f, Game1.Camera.Center.Y + 218+14), Color.White, 0, new Vector2(0f, 0f), 1f, SpriteEffects.None, 110.2f);
        }
    }
}
