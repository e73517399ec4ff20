/*
 * Rewrites the object layer of the current level's TMX map file from the level's objects and saves
 * the result. Save reads the file named by Game1.CurrentLevel.name and finds the first objectgroup
 * under the root whose first attribute value is "LevelObjects". It empties that group and refills
 * it with one object element per saveable LevelObject, followed by one parallaxScrollingController
 * object. Holding Shift sends the output to the name returned by Game1.Save, and the level's name
 * is then set to the output path so later saves go there. Nodes outside that group are carried
 * over from the loaded document.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Xml;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public partial class ObjectsEditor
    {
        /// <summary>
        /// Takes no arguments and reads all its input from shared state: Game1.CurrentLevel for the
        /// file name, the objects and the scroll settings, and the Input key state for the Shift
        /// test. It must run while CurrentLevel is set and its file exists on disk, because the
        /// source map is loaded by that name. It writes a file and changes CurrentLevel.name as
        /// side effects and returns nothing. An empty target name leaves both the file and the
        /// level unchanged.
        /// </summary>
        public void Save()
        {
            // The output path starts as the current level name, so a plain save overwrites the
            // file that was loaded.
            string returnName = Game1.CurrentLevel.name;

            // The input path is kept apart from the output path. The map is always read from the
            // current level's own file, so with Shift its other layers are copied into the new
            // file along with the rewritten objects.
            string levelName = Game1.CurrentLevel.name;

            // With either Shift key held, Game1.Save supplies the output name instead, which makes
            // this a save-as. Whatever string it returns is used as the path, and the ".tmx" step
            // below still applies to it.
            if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                returnName = Game1.Save();

            // The suffix is added only if ".tmx" appears nowhere in the name, because Contains is
            // used rather than an end test. "level1" becomes "level1.tmx", while "level1.tmx" and
            // "a.tmx.old" are left as they are. An empty name becomes exactly ".tmx", which the
            // guard below rejects.
            if (!returnName.Contains(".tmx"))
            {
                returnName += ".tmx";
            }

            // The same suffix rule applies to the input name, so a level whose name lacks the
            // extension is still loaded from its .tmx file.
            if (!levelName.Contains(".tmx"))
            {
                levelName += ".tmx";
            }

            // The suffix step turns "" into ".tmx", so the ".tmx" comparison is the test that
            // stops an empty target, such as an empty string from Game1.Save, from being written.
            // When it fails, nothing is loaded, saved or renamed.
            if (returnName != "" && returnName != ".tmx")
            {


                // The whole map is loaded into memory and edited in place, so only the
                // LevelObjects group changes. Tile layers and map attributes pass through from the
                // loaded document.
                XmlDocument xmlDocument = new XmlDocument();
                // Loads from the current level's path, not the output path. If that file does not
                // exist or is not well-formed XML, Load throws and nothing is saved.
                xmlDocument.Load(levelName);
                // ChildNodes[1] is taken as the map root, which holds when the file begins with an
                // XML declaration followed by the root element; any other leading node layout
                // shifts that index. The loop scans the root's direct children for the object
                // layer to rewrite.
                for (int childIndex = 0; childIndex < xmlDocument.ChildNodes[1].ChildNodes.Count; childIndex++)
                {
                    // A layer matches only if it is an objectgroup element whose first attribute
                    // has the value "LevelObjects", so attribute order matters: the same value in
                    // a later attribute is not found. If no group matches, the loop ends without
                    // changes and the loaded map is still saved to the output path.
                    if (xmlDocument.ChildNodes[1].ChildNodes[childIndex].Name == "objectgroup" &&
                        xmlDocument.ChildNodes[1].ChildNodes[childIndex].Attributes[0].Value == "LevelObjects")
                    {
                        // Removing the first child until none is left clears every existing object
                        // and any other child of the group, with none of the index shifting a
                        // forward loop over ChildNodes would cause. Attributes are not child
                        // nodes, so the group element keeps its attributes and its place in the
                        // map.
                        while (xmlDocument.ChildNodes[1].ChildNodes[childIndex].FirstChild != null)
                            xmlDocument.ChildNodes[1].ChildNodes[childIndex].RemoveChild(xmlDocument.ChildNodes[1].ChildNodes[childIndex].FirstChild);

                        // Objects are written in the order of Game1.CurrentLevel.LevelObjects, so
                        // that list's order becomes the order of object elements in the file.
                        foreach (LevelObject lo in Game1.CurrentLevel.LevelObjects)
                        {
                            // Lifter and BucketPlatform objects are never written. These type
                            // tests run before the name and save-flag checks, so those objects are
                            // dropped even when both checks would pass.
                            if (lo is Lifter)
                                continue;
                            if (lo is BucketPlatform)
                                continue;
                            // Objects with no usable name are dropped: an empty string, null, or a
                            // single newline. String == does not throw on null, so the order of
                            // these three tests does not matter.
                            if (lo.Name == "" || lo.Name == null || lo.Name == "\n")
                                continue;

                            // Objects whose save flag is false are left out, so they can exist in
                            // the running level without being stored in the map.
                            if (!lo.save)
                                continue;

                            // Each kept object becomes one object element with name, x, y, width
                            // and height attributes and a properties child built further down.
                            // objectGroup here is that single object element.
                            XmlElement objectGroup = xmlDocument.CreateElement("object");
                            XmlAttribute name = xmlDocument.CreateAttribute("name");
                            XmlAttribute xCoord = xmlDocument.CreateAttribute("x");
                            XmlAttribute yCoord = xmlDocument.CreateAttribute("y");
                            XmlAttribute width = xmlDocument.CreateAttribute("width");
                            XmlAttribute height = xmlDocument.CreateAttribute("height");

                            // The attribute carries the object's Name unchanged. The filter above
                            // guarantees it is not empty, null or "\n".
                            name.Value = lo.Name;
                            // Picks the point written as the x and y attributes. Types with a
                            // starting point (startPosition, first waypoint, or first elevator
                            // stop) store that field rather than the current Position. The tests
                            // run in order and the first match wins, so for a type deriving from
                            // two listed types, the one listed first decides. Every branch applies
                            // the same (v / 2) * 2 / 4 formula to X and Y.
                            if (lo is MovingPlatform)
                            {
                                // For X = 100 the formula gives 100 / 2 = 50, times 2 is 100,
                                // divided by 4 is 25, so the file holds a quarter of the in-game
                                // coordinate. With integer operands the first halving drops an odd
                                // unit and the last division truncates, so 101 and 102 both give
                                // 25. With floating-point values the expression is simply v / 4,
                                // so 101 gives 25.25. The width and height attributes are not
                                // scaled this way.
                                xCoord.Value = ((((MovingPlatform)lo).startPosition.X / 2) * 2 / 4).ToString();
                                yCoord.Value = ((((MovingPlatform)lo).startPosition.Y / 2) * 2 / 4).ToString();
                            }
                            else if (lo is MovingPlatformWait)
                            {
                                xCoord.Value = ((((MovingPlatformWait)lo).startPosition.X / 2) * 2 / 4).ToString();
                                yCoord.Value = ((((MovingPlatformWait)lo).startPosition.Y / 2) * 2 / 4).ToString();
                            }
                            else if (lo is FloatingBomb)
                            {
                                xCoord.Value = ((((FloatingBomb)lo).startPosition.X / 2) * 2 / 4).ToString();
                                yCoord.Value = ((((FloatingBomb)lo).startPosition.Y / 2) * 2 / 4).ToString();
                            }
                            else if (lo is Crusher)
                            {
                                xCoord.Value = ((((Crusher)lo).startPosition.X / 2) * 2 / 4).ToString();
                                yCoord.Value = ((((Crusher)lo).startPosition.Y / 2) * 2 / 4).ToString();
                            }
                            else if (lo is NPC)
                            {
                                // NPC types write their first waypoint as the position.
                                // wayPointPosition must hold at least one entry here, and at least
                                // three for the properties branch below, or indexing throws.
                                xCoord.Value = ((((NPC)lo).wayPointPosition[0].X / 2) * 2 / 4).ToString();
                                yCoord.Value = ((((NPC)lo).wayPointPosition[0].Y / 2) * 2 / 4).ToString();
                            }
                            else if (lo is NPCHover)
                            {
                                xCoord.Value = ((((NPCHover)lo).wayPointPosition[0].X / 2) * 2 / 4).ToString();
                                yCoord.Value = ((((NPCHover)lo).wayPointPosition[0].Y / 2) * 2 / 4).ToString();
                            }
                            else if (lo is NPCLaurenHover)
                            {
                                xCoord.Value = ((((NPCLaurenHover)lo).wayPointPosition[0].X / 2) * 2 / 4).ToString();
                                yCoord.Value = ((((NPCLaurenHover)lo).wayPointPosition[0].Y / 2) * 2 / 4).ToString();
                            }
                            else if (lo is FallingPlatform)
                            {
                                xCoord.Value = ((((FallingPlatform)lo).startPosition.X / 2) * 2 / 4).ToString();
                                yCoord.Value = ((((FallingPlatform)lo).startPosition.Y / 2) * 2 / 4).ToString();
                            }
                            else if (lo is Elevator)
                            {
                                // An Elevator is placed by its first stop, positions[0]. Its
                                // properties branch further down also reads positions[1] and
                                // positions[2].
                                xCoord.Value = ((((Elevator)lo).positions[0].X / 2) * 2 / 4).ToString();
                                yCoord.Value = ((((Elevator)lo).positions[0].Y / 2) * 2 / 4).ToString();
                            }
                            else if (lo is DirectionalPlatform)
                            {
                                xCoord.Value = ((((DirectionalPlatform)lo).startPosition.X / 2) * 2 / 4).ToString();
                                yCoord.Value = ((((DirectionalPlatform)lo).startPosition.Y / 2) * 2 / 4).ToString();
                            }
                            else if (lo is HydralicPress)
                            {
                                xCoord.Value = ((((HydralicPress)lo).startPosition.X / 2) * 2 / 4).ToString();
                                yCoord.Value = ((((HydralicPress)lo).startPosition.Y / 2) * 2 / 4).ToString();
                            }
                            else if (lo is RotatingPlatform)
                            {
                                xCoord.Value = ((((RotatingPlatform)lo).startPosition.X / 2) * 2 / 4).ToString();
                                yCoord.Value = ((((RotatingPlatform)lo).startPosition.Y / 2) * 2 / 4).ToString();
                            }
                            else if (lo is FourWayLaser)
                            {
                                xCoord.Value = ((((FourWayLaser)lo).startPosition.X / 2) * 2 / 4).ToString();
                                yCoord.Value = ((((FourWayLaser)lo).startPosition.Y / 2) * 2 / 4).ToString();
                            }
                            else
                            {
                                // Any type not listed above falls back to its current Position,
                                // scaled the same way. NPCInvisible is one of these, although it
                                // has its own properties branch.
                                xCoord.Value = ((lo.Position.X / 2) * 2 / 4).ToString();
                                yCoord.Value = ((lo.Position.Y / 2) * 2 / 4).ToString();
                            }
                            // width and height come from Size unscaled, unlike x and y. An object
                            // at X = 100 with Size.X = 64 is written as x = 25 and width = 64. The
                            // same Size values are repeated as the sizeX and sizeY properties.
                            width.Value = lo.Size.X.ToString();
                            height.Value = lo.Size.Y.ToString();


                            // Attributes are appended in this order, so each object element lists
                            // name, x, y, width, height in the saved XML.
                            objectGroup.Attributes.Append(name);
                            objectGroup.Attributes.Append(xCoord);
                            objectGroup.Attributes.Append(yCoord);
                            objectGroup.Attributes.Append(width);
                            objectGroup.Attributes.Append(height);

                            // Every object gets a properties element with sizeX, sizeY and zDepth
                            // first, then the type-specific entries chosen by the chain below.
                            // Each entry is the node returned by createObjectProperty for a key
                            // and a string value, appended in call order.
                            XmlElement objectProperties = xmlDocument.CreateElement("properties");
                            objectProperties.AppendChild(createObjectProperty(xmlDocument, "sizeX", lo.Size.X.ToString()));
                            objectProperties.AppendChild(createObjectProperty(xmlDocument, "sizeY", lo.Size.Y.ToString()));
                            // Zdepth is turned into text by its default ToString, like every
                            // number in this method, so numeric text follows the current culture's
                            // number formatting.
                            objectProperties.AppendChild(createObjectProperty(xmlDocument, "zDepth", lo.Zdepth.ToString()));
                            // At most one type-specific branch runs per object, the first that
                            // matches, so an object matching none gets only the three common
                            // entries. Many branches give their keys a type prefix or suffix,
                            // while velocityX and velocityY are shared by several types. Branch
                            // order decides for derived types, as in the position chain above.
                            if (lo is Door)
                            {
                                // A Door writes its number, target level name, active flag and the
                                // X part of scrollPercent. nextLevelName is converted with
                                // ToString, so it must be non-null here or the call throws.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "doorNumber", ((Door)lo).doorNumber.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "nextLevelName", ((Door)lo).nextLevelName.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "active", ((Door)lo).active.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "doorScrollX", ((Door)lo).scrollPercent.X.ToString()));
                            }
                            else if(lo is InvisibleDoor)
                            {
                                // An InvisibleDoor stores the same door number and target level as
                                // a Door, but under keys ending in "ID", plus its side.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "doorNumberID", ((InvisibleDoor)lo).doorNumber.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "nextLevelNameID", ((InvisibleDoor)lo).nextLevelName.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "sideID", ((InvisibleDoor)lo).side.ToString()));
                            }
                            else if (lo is MovingPlatform)
                            {
                                // MovingPlatform stores both path ends and MAX_SPEED unscaled. The
                                // properties keep full coordinates, while the x and y attributes
                                // above hold the scaled startPosition.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "startPositionX", ((MovingPlatform)lo).startPosition.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "startPositionY", ((MovingPlatform)lo).startPosition.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "endPositionX", ((MovingPlatform)lo).endPosition.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "endPositionY", ((MovingPlatform)lo).endPosition.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "maxSpeed", ((MovingPlatform)lo).MAX_SPEED.ToString()));
                            }
                            else if (lo is MovingPlatformWait)
                            {
                                // MovingPlatformWait writes the same five values as
                                // MovingPlatform, with "wait" appended to each key.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "startPositionXwait", ((MovingPlatformWait)lo).startPosition.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "startPositionYwait", ((MovingPlatformWait)lo).startPosition.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "endPositionXwait", ((MovingPlatformWait)lo).endPosition.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "endPositionYwait", ((MovingPlatformWait)lo).endPosition.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "maxSpeedwait", ((MovingPlatformWait)lo).MAX_SPEED.ToString()));
                            }
                            else if (lo is Emitor)
                            {
                                // An Emitor writes intensity, speed, particle speed and
                                // emitorType, the last under the key "particleType".
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "intensity", ((Emitor)lo).intensity.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "speed", ((Emitor)lo).speed.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "particleSpeed", ((Emitor)lo).particleSpeed.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "particleType", ((Emitor)lo).emitorType.ToString()));
                            }
                            else if (lo is Crusher)
                            {
                                // A Crusher writes maxDown, and writes bMT under the key
                                // "bottomMiddleTop". Its x and y attributes came from
                                // startPosition above.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "maxDown", ((Crusher)lo).maxDown.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "bottomMiddleTop", ((Crusher)lo).bMT.ToString()));
                            }
                            else if (lo is NPC)
                            {
                                // An NPC writes 19 entries: sprite number, fps, talk count,
                                // proxInt, five line pointers, three waypoints as X and Y pairs,
                                // three waypoint actions and the proximity radius. linePointers
                                // needs at least five entries, and wayPointPosition and
                                // wayPointAction at least three each, or indexing throws.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "spriteNumber", ((NPC)lo).spriteNumber.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "npcFPS", ((NPC)lo).fps.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "totalTalks", ((NPC)lo).totalTalkPointers.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "proxInt", ((NPC)lo).proxInt.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP1", ((NPC)lo).linePointers[0].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP2", ((NPC)lo).linePointers[1].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP3", ((NPC)lo).linePointers[2].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP4", ((NPC)lo).linePointers[3].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP5", ((NPC)lo).linePointers[4].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos1X", ((NPC)lo).wayPointPosition[0].X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos1Y", ((NPC)lo).wayPointPosition[0].Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos2X", ((NPC)lo).wayPointPosition[1].X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos2Y", ((NPC)lo).wayPointPosition[1].Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos3X", ((NPC)lo).wayPointPosition[2].X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos3Y", ((NPC)lo).wayPointPosition[2].Y.ToString()));

                                // Keys count from 1 while the arrays index from 0, so
                                // wayPointAction[0] is written as wayPointAction1. The actions
                                // follow all waypoint positions.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointAction1", ((NPC)lo).wayPointAction[0].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointAction2", ((NPC)lo).wayPointAction[1].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointAction3", ((NPC)lo).wayPointAction[2].ToString()));

                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "proxRadiusNPC", ((NPC)lo).proxRadius.ToString()));
                            }
                            else if (lo is NPCHover)
                            {
                                // NPCHover writes the same talk, waypoint, action and radius
                                // entries as NPC, with an "H" suffix on each key, but no sprite
                                // number or fps.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "totalTalksH", ((NPCHover)lo).totalTalkPointers.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "proxIntH", ((NPCHover)lo).proxInt.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP1H", ((NPCHover)lo).linePointers[0].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP2H", ((NPCHover)lo).linePointers[1].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP3H", ((NPCHover)lo).linePointers[2].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP4H", ((NPCHover)lo).linePointers[3].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP5H", ((NPCHover)lo).linePointers[4].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos1XH", ((NPCHover)lo).wayPointPosition[0].X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos1YH", ((NPCHover)lo).wayPointPosition[0].Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos2XH", ((NPCHover)lo).wayPointPosition[1].X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos2YH", ((NPCHover)lo).wayPointPosition[1].Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos3XH", ((NPCHover)lo).wayPointPosition[2].X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos3YH", ((NPCHover)lo).wayPointPosition[2].Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointAction1H", ((NPCHover)lo).wayPointAction[0].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointAction2H", ((NPCHover)lo).wayPointAction[1].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointAction3H", ((NPCHover)lo).wayPointAction[2].ToString()));

                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "proxRadiusNPCH", ((NPCHover)lo).proxRadius.ToString()));
                            }
                            else if (lo is NPCLaurenHover)
                            {
                                // NPCLaurenHover writes the NPCHover set with an "LH" suffix and
                                // adds leaveAfter. The same minimum array sizes apply: five line
                                // pointers, three waypoints and three actions.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "totalTalksLH", ((NPCLaurenHover)lo).totalTalkPointers.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "proxIntLH", ((NPCLaurenHover)lo).proxInt.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP1LH", ((NPCLaurenHover)lo).linePointers[0].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP2LH", ((NPCLaurenHover)lo).linePointers[1].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP3LH", ((NPCLaurenHover)lo).linePointers[2].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP4LH", ((NPCLaurenHover)lo).linePointers[3].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP5LH", ((NPCLaurenHover)lo).linePointers[4].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos1XLH", ((NPCLaurenHover)lo).wayPointPosition[0].X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos1YLH", ((NPCLaurenHover)lo).wayPointPosition[0].Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos2XLH", ((NPCLaurenHover)lo).wayPointPosition[1].X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos2YLH", ((NPCLaurenHover)lo).wayPointPosition[1].Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos3XLH", ((NPCLaurenHover)lo).wayPointPosition[2].X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointPos3YLH", ((NPCLaurenHover)lo).wayPointPosition[2].Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointAction1LH", ((NPCLaurenHover)lo).wayPointAction[0].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointAction2LH", ((NPCLaurenHover)lo).wayPointAction[1].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "wayPointAction3LH", ((NPCLaurenHover)lo).wayPointAction[2].ToString()));

                                // leaveAfter is written as separate X and Y entries, between the
                                // waypoint actions and the proximity radius.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "leaveAfterX", ((NPCLaurenHover)lo).leaveAfter.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "leaveAfterY", ((NPCLaurenHover)lo).leaveAfter.Y.ToString()));

                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "proxRadiusNPCLH", ((NPCLaurenHover)lo).proxRadius.ToString()));
                            }
                            else if (lo is NPCInvisible)
                            {
                                // NPCInvisible writes talk data and a dialogue position but no
                                // waypoints. Its x and y attributes come from Position, since the
                                // position chain has no branch for it.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "totalTalksI", ((NPCInvisible)lo).totalTalkPointers.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "proxIntI", ((NPCInvisible)lo).proxInt.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP1I", ((NPCInvisible)lo).linePointers[0].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP2I", ((NPCInvisible)lo).linePointers[1].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP3I", ((NPCInvisible)lo).linePointers[2].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP4I", ((NPCInvisible)lo).linePointers[3].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "talkP5I", ((NPCInvisible)lo).linePointers[4].ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "dPosXI", ((NPCInvisible)lo).dialoguePosition.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "dPosYI", ((NPCInvisible)lo).dialoguePosition.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "proxRadiusNPCI", ((NPCInvisible)lo).proxRadius.ToString()));
                            }
                            else if (lo is WallLaser)
                            {
                                // WallLaser writes length as "laserLength", plus shootStep and
                                // totalSteps. totalSteps is keyed "totalStepsWL", distinct from
                                // the FadePlatform key "totalSteps" below.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "laserLength", ((WallLaser)lo).length.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "shootStep", ((WallLaser)lo).shootStep.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "totalStepsWL", ((WallLaser)lo).totalSteps.ToString()));
                            }
                            else if (lo is FadePlatform)
                            {
                                // FadePlatform writes its on step, off step and total steps under
                                // keys with no prefix or suffix.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "onStep", ((FadePlatform)lo).onStep.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "offStep", ((FadePlatform)lo).offStep.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "totalSteps", ((FadePlatform)lo).totalSteps.ToString()));
                            }
                            else if (lo is CameraOverrider)
                            {
                                // CameraOverrider writes eleven entries: the override position as
                                // opX and opY, the zoom, overrideROC and overridePOC, the two
                                // follow-player values, and the minimum and maximum X and Y
                                // positions.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "opX", ((CameraOverrider)lo).overridePosition.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "opY", ((CameraOverrider)lo).overridePosition.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "oZoom", ((CameraOverrider)lo).overrideZoom.ToString()));

                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "oROC", ((CameraOverrider)lo).overrideROC.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "oPOC", ((CameraOverrider)lo).overridePOC.ToString()));

                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "followPX", ((CameraOverrider)lo).followPlayerX.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "followPY", ((CameraOverrider)lo).followPlayerY.ToString()));

                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "minPX", ((CameraOverrider)lo).minXPosition.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "minPY", ((CameraOverrider)lo).minYPosition.ToString()));

                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "maxPX", ((CameraOverrider)lo).maxXPosition.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "maxPY", ((CameraOverrider)lo).maxYPosition.ToString()));
                            }
                            else if (lo is BeamDoor)
                            {
                                // BeamDoor, BeamDoorSwitch and BeamDoorTrigger each write a number
                                // and an ON value under type-specific keys. BeamDoor also stores
                                // its start height and direction.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "startHeight",
                                        ((BeamDoor)lo).startHeight.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "beamNumber",
                                        ((BeamDoor)lo).number.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "beamDirection",
                                        ((BeamDoor)lo).direction.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "beamDoorOn",
                                        ((BeamDoor)lo).ON.ToString()));
                            }
                            else if (lo is BeamDoorSwitch)
                            {
                                // The switch's number is keyed "beamSwitchNumber", separate from
                                // the door's "beamNumber" and the trigger's "beamTriggerNumber".
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "beamSwitchNumber",
                                        ((BeamDoorSwitch)lo).number.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "beamDoorSwitchOn",
                                        ((BeamDoorSwitch)lo).ON.ToString()));
                            }
                            else if (lo is BeamDoorTrigger)
                            {
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "beamTriggerNumber",
                                        ((BeamDoorTrigger)lo).number.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "beamDoorTriggerOn",
                                        ((BeamDoorTrigger)lo).ON.ToString()));
                            }
                            else if (lo is TimedSpike)
                            {
                                // TimedSpike writes the same on, off and total step values as
                                // FadePlatform, with a "TS" suffix, plus its direction.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "onStepTS",
                                        ((TimedSpike)lo).onStep.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "offStepTS",
                                        ((TimedSpike)lo).offStep.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "totalStepsTS",
                                        ((TimedSpike)lo).totalSteps.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "directionTS",
                                        ((TimedSpike)lo).direction.ToString()));
                            }
                            else if (lo is FallingPlatform)
                            {
                                // FallingPlatform writes only its startPosition, unscaled, under
                                // FP-prefixed keys. The x and y attributes above hold the same
                                // point reduced by the position formula.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "FPstartPositionX",
                                        ((FallingPlatform)lo).startPosition.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "FPstartPositionY",
                                        ((FallingPlatform)lo).startPosition.Y.ToString()));

                            }
                            else if (lo is Conveyor)
                            {
                                // Conveyor reads Velocity through the base LevelObject reference
                                // and writes both components, followed by its flip value.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        lo.Velocity.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityY",
                                        lo.Velocity.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "flip",
                                        ((Conveyor)lo).flip.ToString()));
                            }
                            else if (lo is CollectibleStatic)
                            {
                                // CollectibleStatic writes its lowercase size field and its type.
                                // This size is separate from the Size already written as sizeX and
                                // sizeY.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "sizeCS",
                                        ((CollectibleStatic)lo).size.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "typeCS",
                                        ((CollectibleStatic)lo).type.ToString()));
                            }
                            else if (lo is InfoNode)
                            {
                                // InfoNode writes GLOBALid and pages under IN-prefixed keys.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "INGid",
                                        ((InfoNode)lo).GLOBALid.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "INpages",
                                        ((InfoNode)lo).pages.ToString()));


                            }
                            else if (lo is TriggeredAnimationSwitch)
                            {
                                // TriggeredAnimationSwitch is tested before TriggeredAnimation, so
                                // an object that is both takes this branch. It stores its
                                // controlID as "controlIDS", while TriggeredAnimation uses
                                // "controlID".
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "controlIDS",
                                        ((TriggeredAnimationSwitch)lo).controlID.ToString()));
                            }
                            else if (lo is TriggeredAnimation)
                            {
                                // TriggeredAnimation writes controlID plus looping, backThenForth,
                                // killAfter, totalFrames and fps.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "controlID",
                                        ((TriggeredAnimation)lo).controlID.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "looping",
                                        ((TriggeredAnimation)lo).looping.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "backThenForth",
                                        ((TriggeredAnimation)lo).backThenForth.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "killAfter",
                                        ((TriggeredAnimation)lo).killAfter.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "totalFrames",
                                        ((TriggeredAnimation)lo).totalFrames.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "fps",
                                        ((TriggeredAnimation)lo).fps.ToString()));
                            }
                            else if (lo is Elevator)
                            {
                                // Elevator writes both velocity components, all three stops and
                                // startInt, so positions must hold at least three entries.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        lo.Velocity.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityY",
                                        lo.Velocity.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "Eposition1X",
                                        ((Elevator)lo).positions[0].X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "Eposition1Y",
                                        ((Elevator)lo).positions[0].Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "Eposition2X",
                                        ((Elevator)lo).positions[1].X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "Eposition2Y",
                                        ((Elevator)lo).positions[1].Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "Eposition3X",
                                        ((Elevator)lo).positions[2].X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "Eposition3Y",
                                        ((Elevator)lo).positions[2].Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "EstartInt",
                                        ((Elevator)lo).startInt.ToString()));
                            }
                            else if (lo is CrankPlatform)
                            {
                                // CrankPlatform writes only the X part of Velocity, read through
                                // the CrankPlatform cast, then its target position, direction and
                                // maxWidth.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        ((CrankPlatform)lo).Velocity.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "CPTposX",
                                        ((CrankPlatform)lo).targetPosition.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "CPTposY",
                                        ((CrankPlatform)lo).targetPosition.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "CPTdirection",
                                        ((CrankPlatform)lo).direction.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "CPmaxWidth",
                                        ((CrankPlatform)lo).maxWidth.ToString()));
                            }
                            else if (lo is KeyCardDoor)
                            {
                                // KeyCardDoor writes its start height and number under
                                // KCD-prefixed keys.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "KCDstartHeight",
                                        ((KeyCardDoor)lo).startHeight.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "KCDnumber",
                                        ((KeyCardDoor)lo).number.ToString()));
                            }
                            else if (lo is DoomLaser)
                            {
                                // DoomLaser writes eight unscaled entries: start and end target
                                // points, its start position, and both velocity components.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "DMstartTargetPosX",
                                        ((DoomLaser)lo).startTargetPosition.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "DMstartTargetPosY",
                                        ((DoomLaser)lo).startTargetPosition.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "DMendTargetPosX",
                                        ((DoomLaser)lo).endTargetPosition.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "DMendTargetPosY",
                                        ((DoomLaser)lo).endTargetPosition.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "DMstartPosX",
                                        ((DoomLaser)lo).startPosition.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "DMstartPosY",
                                        ((DoomLaser)lo).startPosition.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        lo.Velocity.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityY",
                                        lo.Velocity.Y.ToString()));
                            }
                            else if (lo is Expansion)
                            {
                                // Expansion writes only the X component of Velocity under the
                                // shared velocityX key. Reflector and ShootToMove below do the
                                // same.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        lo.Velocity.X.ToString()));
                            }
                            else if (lo is LightningColumn)
                            {
                                // LightningColumn writes only its GLOBALid, keyed "LCGid".
                                // InventoryItem below does the same under "IIGid".
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "LCGid",
                                        ((LightningColumn)lo).GLOBALid.ToString()));
                            }
                            else if (lo is PillarDoor)
                            {
                                // PillarDoor writes its direction only. LockDoor below adds a
                                // length.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "PDdirection",
                                        ((PillarDoor)lo).direction.ToString()));
                            }
                            else if (lo is LockDoor)
                            {
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "LDlength",
                                        ((LockDoor)lo).length.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "LDdirection",
                                        ((LockDoor)lo).direction.ToString()));
                            }
                            else if (lo is InventoryItem)
                            {
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "IIGid",
                                        ((InventoryItem)lo).GLOBALid.ToString()));
                            }
                            else if (lo is WallCommunicator)
                            {
                                // WallCommunicator writes proxInt, actualProxInt and crewInt as
                                // three separate entries.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "WCproxInt",
                                        ((WallCommunicator)lo).proxInt.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "WCactproxInt",
                                        ((WallCommunicator)lo).actualProxInt.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "WCcrewInt",
                                        ((WallCommunicator)lo).crewInt.ToString()));
                            }
                            else if (lo is Reflector)
                            {
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        lo.Velocity.X.ToString()));
                            }
                            else if (lo is RotatingThing)
                            {
                                // RotatingThing writes both velocity components and its length as
                                // "RTlength".
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        lo.Velocity.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityY",
                                        lo.Velocity.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "RTlength",
                                        ((RotatingThing)lo).length.ToString()));
                            }
                            else if (lo is DirectionalPlatform)
                            {
                                // DirectionalPlatform writes only its velocity. Its x and y
                                // attributes came from startPosition above.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        lo.Velocity.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityY",
                                        lo.Velocity.Y.ToString()));
                            }
                            else if (lo is HydralicPress)
                            {
                                // HydralicPress writes its velocity, up and down wait times, and
                                // startState. Its x and y attributes also come from startPosition.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        lo.Velocity.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityY",
                                        lo.Velocity.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "HPuwt",
                                        ((HydralicPress)lo).upWaitTime.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "HPdwt",
                                        ((HydralicPress)lo).downWaitTime.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "HPss",
                                        ((HydralicPress)lo).startState.ToString()));
                            }
                            else if (lo is CeilingTrap)
                            {
                                // trapType is cast to int before ToString, so the file holds its
                                // numeric value rather than a member name.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "trapType",
                                        ((int)((CeilingTrap)lo).trapType).ToString()));
                            }
                            else if (lo is BreakingBlock)
                            {
                                // BreakingBlock writes only the Y component of Velocity.
                                // GravityPad below does the same.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityY",
                                        lo.Velocity.Y.ToString()));
                            }
                            else if (lo is Cocoon)
                            {
                                // Cocoon writes velocity X, the X part of its scrollPercent as
                                // "CCdoorScrollX", and its height and width radii.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        lo.Velocity.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "CCdoorScrollX", ((Cocoon)lo).scrollPercent.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "CCheightRadius", ((Cocoon)lo).heightRadius.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "CCwidthRadius", ((Cocoon)lo).widthRadius.ToString()));
                            }
                            else if (lo is RotatingPlatform)
                            {
                                // RotatingPlatform writes its velocity, length and startRotation.
                                // Its x and y attributes use startPosition.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        lo.Velocity.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityY",
                                        lo.Velocity.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "RPlength",
                                        ((RotatingPlatform)lo).length.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "RPstartRot",
                                        ((RotatingPlatform)lo).startRotation.ToString()));
                            }
                            else if (lo is ShootToMove)
                            {
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        lo.Velocity.X.ToString()));
                            }
                            else if (lo is FloorJetTwo)
                            {
                                // FloorJetTwo writes velocity X and its on, off and total steps,
                                // with FJ2-prefixed keys.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        lo.Velocity.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "FJ2onStep",
                                        ((FloorJetTwo)lo).onStep.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "FJ2offStep",
                                        ((FloorJetTwo)lo).offStep.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "FJ2totalSteps",
                                        ((FloorJetTwo)lo).totalSteps.ToString()));
                            }
                            else if (lo is GravityPad)
                            {
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityY",
                                        lo.Velocity.Y.ToString()));
                            }
                            else if (lo is FourWayLaser)
                            {
                                // FourWayLaser writes eleven entries: velocity, start position,
                                // the up, down, left and right values, radius, width radius and
                                // pattern. Its x and y attributes came from the same
                                // startPosition.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        lo.Velocity.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityY",
                                        lo.Velocity.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "FWLstartX",
                                        ((FourWayLaser)lo).startPosition.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "FWLstartY",
                                        ((FourWayLaser)lo).startPosition.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "FWLup",
                                        ((FourWayLaser)lo).up.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "FWLdown",
                                        ((FourWayLaser)lo).down.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "FWLleft",
                                        ((FourWayLaser)lo).left.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "FWLright",
                                        ((FourWayLaser)lo).right.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "FWLradius",
                                        ((FourWayLaser)lo).radius.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "FWLwidthradius",
                                        ((FourWayLaser)lo).widthRadius.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "FWLpattern",
                                        ((FourWayLaser)lo).pattern.ToString()));
                            }
                            else if (lo is BucketPlatformControl)
                            {
                                // BucketPlatformControl writes velocity Y, SpawnStep and
                                // TotalSteps. BucketPlatform objects were skipped at the top of
                                // the loop, so only this controller is stored.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityY",
                                        lo.Velocity.Y.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "BPCspawnstep",
                                        ((BucketPlatformControl)lo).SpawnStep.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "BPCtotalsteps",
                                        ((BucketPlatformControl)lo).TotalSteps.ToString()));
                            }
                            else if (lo is MovingPlatformBase)
                            {
                                // Only MovingPlatformBase objects that matched none of the earlier
                                // type tests reach this branch, and they get just their velocity.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityX",
                                        lo.Velocity.X.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "velocityY",
                                        lo.Velocity.Y.ToString()));
                            }
                            else if (lo is NPC_LaurenHologram)
                            {
                                // NPC_LaurenHologram writes proxInt and proxRadius. It is tested
                                // last, so only objects that matched no earlier test, including
                                // the MovingPlatformBase test, reach it.
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "LHproxInt",
                                        ((NPC_LaurenHologram)lo).proxInt.ToString()));
                                objectProperties.AppendChild(createObjectProperty(xmlDocument, "LHradius",
                                        ((NPC_LaurenHologram)lo).proxRadius.ToString()));
                            }

                            // The properties element is attached before the object is added to the
                            // layer. Each object goes to the end of the emptied group, so the
                            // final order follows LevelObjects.
                            objectGroup.AppendChild(objectProperties);
                            xmlDocument.ChildNodes[1].ChildNodes[childIndex].AppendChild(objectGroup);


                        }
                        // After all level objects, one extra object named
                        // parallaxScrollingController is added to the same group at 0,0 with zero
                        // size. It carries settings of the level itself: the layer scroll values
                        // and properName.
                        XmlElement objectGroup2 = xmlDocument.CreateElement("object");
                        XmlAttribute name2 = xmlDocument.CreateAttribute("name");
                        XmlAttribute xCoord2 = xmlDocument.CreateAttribute("x");
                        XmlAttribute yCoord2 = xmlDocument.CreateAttribute("y");
                        XmlAttribute width2 = xmlDocument.CreateAttribute("width");
                        XmlAttribute height2 = xmlDocument.CreateAttribute("height");

                        // The name and zero values are fixed, and this element is written on every
                        // save. The clearing step above removes the one written by a previous
                        // save, so repeated saves do not pile them up.
                        name2.Value = "parallaxScrollingController";
                        xCoord2.Value = "0";
                        yCoord2.Value = "0";
                        width2.Value = "0";
                        height2.Value = "0";

                        objectGroup2.Attributes.Append(name2);
                        objectGroup2.Attributes.Append(xCoord2);
                        objectGroup2.Attributes.Append(yCoord2);
                        objectGroup2.Attributes.Append(width2);
                        objectGroup2.Attributes.Append(height2);

                        XmlElement objectProperties2 = xmlDocument.CreateElement("properties");
                        // Nine layers are written as layer1X to layer9X from scrollPercent[0] to
                        // [8]. scrollPercent must have at least nine entries or indexing throws,
                        // and entries past the ninth are not saved.
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer1X", Game1.CurrentLevel.scrollPercent[0].X.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer2X", Game1.CurrentLevel.scrollPercent[1].X.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer3X", Game1.CurrentLevel.scrollPercent[2].X.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer4X", Game1.CurrentLevel.scrollPercent[3].X.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer5X", Game1.CurrentLevel.scrollPercent[4].X.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer6X", Game1.CurrentLevel.scrollPercent[5].X.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer7X", Game1.CurrentLevel.scrollPercent[6].X.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer8X", Game1.CurrentLevel.scrollPercent[7].X.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer9X", Game1.CurrentLevel.scrollPercent[8].X.ToString()));

                        // The Y components follow as a second run of nine keys, so all X entries
                        // come before all Y entries in the file.
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer1Y", Game1.CurrentLevel.scrollPercent[0].Y.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer2Y", Game1.CurrentLevel.scrollPercent[1].Y.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer3Y", Game1.CurrentLevel.scrollPercent[2].Y.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer4Y", Game1.CurrentLevel.scrollPercent[3].Y.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer5Y", Game1.CurrentLevel.scrollPercent[4].Y.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer6Y", Game1.CurrentLevel.scrollPercent[5].Y.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer7Y", Game1.CurrentLevel.scrollPercent[6].Y.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer8Y", Game1.CurrentLevel.scrollPercent[7].Y.ToString()));
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "layer9Y", Game1.CurrentLevel.scrollPercent[8].Y.ToString()));

                        // properName is passed as it is, without ToString, so the level's stored
                        // string is written as its value.
                        objectProperties2.AppendChild(createObjectProperty(xmlDocument, "properName", Game1.CurrentLevel.properName));

                        objectGroup2.AppendChild(objectProperties2);
                        // The controller is appended last, after every level object.
                        xmlDocument.ChildNodes[1].ChildNodes[childIndex].AppendChild(objectGroup2);
                        // Only the first matching LevelObjects group is rewritten. The break stops
                        // the scan, so any later group with the same first attribute keeps its old
                        // contents.
                        break;
                    }
                }

                // Writes the edited document to the output path, creating or overwriting that
                // file. An exception thrown earlier, such as an out-of-range index in an object's
                // branch, skips this call and leaves the file on disk unchanged.
                xmlDocument.Save(returnName);
                // The level takes the output path, with its ".tmx" suffix, so after a Shift save
                // later saves read and write the new file. For a plain save this only adds the
                // suffix when the name lacked it, as when "level1" becomes "level1.tmx".
                Game1.CurrentLevel.name = returnName;
            }


        }
    }
}
