/*
 * Builds the ship map from the Tiled file Maps/ShipMap.tmx and draws it. The constructor reads one
 * object layer, turning each object into a MapSection with a tile-unit rectangle and an optional
 * levelName. DrawTiles reveals the sections the player has discovered, is currently in or must
 * reach, and overlays blinking tints on the current and objective sections. Section names are
 * matched against Game1.CurrentLevel.name, discoveredLevels and MainObjectiveLevels, so the file
 * and the game must spell them the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Xml;

namespace SYSAZA
{
    //a map contains sections for each level, 

    public class Map
    {
        public const int TILESIZE = 64; //tiled 2 size
        public const float drawOrderBetween = 110.1f; // depth of the pause overlay, as the map and book overlays draw theirs

        public Vector2 scrollOffset = Vector2.Zero; //get offset from center (level)

        public List<MapSection> MapSections = new List<MapSection>();
        public Point DrawCenter = new Point(50, 50); //in tiles
        public Point Size = new Point(724, 273); //in tiles

        /// <summary>
        /// Loading happens in the constructor, so a missing or malformed map file throws from here.
        /// </summary>
        public Map()
        {
            populateLevel();
        }

        private void populateLevel()
        {
            XmlDocument xml = new XmlDocument();
            xml.Load("Maps/ShipMap.tmx");

            XmlDocument sectionsDoc = new XmlDocument();
            // Picks the section layer by fixed position: the 11th child of the document's second
            // top-level node. Adding or reordering layers in the file changes which node is read.
            sectionsDoc.LoadXml(xml.ChildNodes[1].ChildNodes[10].OuterXml);
            loadLevelObjects(sectionsDoc);
        }

        private void loadLevelObjects(XmlDocument doc)
        {
            // Every child of the layer becomes one section, in file order.
            foreach (XmlNode node in doc.ChildNodes[0].ChildNodes)
            {
                MapSection level = new MapSection();

                // Pixel values are divided by 16 with integer division, so x = 1000 becomes 62.
                // Int32.Parse throws on non-integer attribute values.
                level.Position.X = Int32.Parse(node.Attributes["x"].Value.ToString()) / 16;
                level.Position.Y = Int32.Parse(node.Attributes["y"].Value.ToString()) / 16;
                level.Size.X = Int32.Parse(node.Attributes["width"].Value.ToString()) / 16;
                level.Size.Y = Int32.Parse(node.Attributes["height"].Value.ToString()) / 16;

                // Only the first child is read as the property list, and only levelName is used.
                // Other properties are ignored, and a section without one keeps MapSection's
                // default name.
                if (node.ChildNodes.Count > 0)
                {
                    foreach (XmlNode Property in node.ChildNodes[0].ChildNodes)
                    {
                        switch (Property.Attributes["name"].Value.ToString())
                        {
                            case "levelName":
                                level.Name = Property.Attributes["value"].Value.ToString();
                                break;
                        }
                    }
                }

                MapSections.Add(level);
            }
        }

        public void DrawTiles(SpriteBatch spriteBatch)
        {
            // Constant scale of 1 for every draw below.
            float pulsateScale = 1f;

            bool discoveredLevel = false;
            bool localLevel = false;
            bool mainObjectiveLevel = false;
            // First pass: reveals each section that is discovered, current or the objective. It
            // draws the matching region of the full-map mapBG and mapOL textures at the section's
            // position, so sections that meet none of the tests stay blank.
            foreach (MapSection map in MapSections)
            {
                discoveredLevel = false;
                localLevel = false;
                mainObjectiveLevel = false;
                // Loose match: the names are equal or either one contains the other, so a section
                // named "A" also matches a level named "A2".
                if (map.Name == Game1.CurrentLevel.name || map.Name.Contains(Game1.CurrentLevel.name) || Game1.CurrentLevel.name.Contains(map.Name))
                    localLevel = true;
                // CurrentObjective is cast to an index into MainObjectiveLevels.
                if (map.Name == Game1.Globals.MainObjectiveLevels[(int)Game1.Globals.CurrentObjective])
                    mainObjectiveLevel = true;
                if (Game1.Globals.discoveredLevels.Contains(map.Name))
                        discoveredLevel = true;
                if (discoveredLevel || localLevel || mainObjectiveLevel)
                {
                    spriteBatch.Draw(Game1.Texturer.mapBG, map.Position, new Rectangle((int)map.Position.X, (int)map.Position.Y, (int)map.Size.X, (int)map.Size.Y), new Color(255, 255, 255), 0, new Vector2(0), pulsateScale, SpriteEffects.None, 1);
                    spriteBatch.Draw(Game1.Texturer.mapOL, map.Position, new Rectangle((int)map.Position.X, (int)map.Position.Y, (int)map.Size.X, (int)map.Size.Y), new Color(255, 255, 255), 0, new Vector2(0), pulsateScale, SpriteEffects.None, 1);
                }

            }


            // Second pass tints over the revealed map, recomputing the same three tests for each
            // section.
            foreach (MapSection section in MapSections)
            {
                discoveredLevel = false;
                localLevel = false;
                mainObjectiveLevel = false;

                if (section.Name == Game1.CurrentLevel.name || section.Name.Contains(Game1.CurrentLevel.name) || Game1.CurrentLevel.name.Contains(section.Name))
                    localLevel = true;
                if (section.Name == Game1.Globals.MainObjectiveLevels[(int)Game1.Globals.CurrentObjective])
                    mainObjectiveLevel = true;
                if (Game1.Globals.discoveredLevels.Contains(section.Name))
                    discoveredLevel = true;

                // Current and objective together: green while oneSecondPauseTimer is above 400,
                // yellow otherwise. Current only: green above 400 and no tint otherwise, so it
                // blinks. Objective only: yellow above 400, blinking the same way. mapOL is drawn
                // again after each tint.
                if (localLevel && mainObjectiveLevel != false)
                {
                    if (Game1.Mapper.oneSecondPauseTimer > 400)
                        spriteBatch.Draw(Game1.whiteSquare, section.Position, new Rectangle(0, 0, (int)section.Size.X, (int)section.Size.Y), new Color(20, 250, 20), 0, new Vector2(0), pulsateScale, SpriteEffects.None, 1);
                    else
                        spriteBatch.Draw(Game1.whiteSquare, section.Position, new Rectangle(0, 0, (int)section.Size.X, (int)section.Size.Y), new Color(255, 255, 50), 0, new Vector2(0), pulsateScale, SpriteEffects.None, 1);
                    spriteBatch.Draw(Game1.Texturer.mapOL, section.Position, new Rectangle((int)section.Position.X, (int)section.Position.Y, (int)section.Size.X, (int)section.Size.Y), new Color(255, 255, 255), 0, new Vector2(0), pulsateScale, SpriteEffects.None, 1);
                }
                else if (localLevel)
                {
                    if (Game1.Mapper.oneSecondPauseTimer > 400)
                        spriteBatch.Draw(Game1.whiteSquare, section.Position, new Rectangle(0, 0, (int)section.Size.X, (int)section.Size.Y), new Color(20, 250, 20), 0, new Vector2(0), pulsateScale, SpriteEffects.None, 1);
                    spriteBatch.Draw(Game1.Texturer.mapOL, section.Position, new Rectangle((int)section.Position.X, (int)section.Position.Y, (int)section.Size.X, (int)section.Size.Y), new Color(255, 255, 255), 0, new Vector2(0), pulsateScale, SpriteEffects.None, 1);
                }
                else if (mainObjectiveLevel)
                {
                    if (Game1.Mapper.oneSecondPauseTimer > 400)
                        spriteBatch.Draw(Game1.whiteSquare, section.Position, new Rectangle(0, 0, (int)section.Size.X, (int)section.Size.Y), new Color(255, 255, 50), 0, new Vector2(0), pulsateScale, SpriteEffects.None, 1);
                    spriteBatch.Draw(Game1.Texturer.mapOL, section.Position, new Rectangle((int)section.Position.X, (int)section.Position.Y, (int)section.Size.X, (int)section.Size.Y), new Color(255, 255, 255), 0, new Vector2(0), pulsateScale, SpriteEffects.None, 1);
                }
            }
        }
    }
}
