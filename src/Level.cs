/*
 * Builds one playable room from a map file. The constructor loads the XML, reads nine tile layers
 * and a collision grid into the public grids, and reads four object groups into the lists. It then
 * scans the layers to spawn generated decorations, lights, emitters and random enemies.
 * populateLevel fixes the order: layers first, then animated tiles, level objects (whose parallax
 * controller fills scrollPercent), enemies and lights, and only then populateUsingGrid, which
 * reads all of those. The per-layer emptiness flags live in the static EmptyLayer array, so the
 * most recent load decides which layers DrawTiles skips. DrawTiles draws each visible cell of each
 * non-empty layer, applying parallax, flip flags and wall fading, from a 16-pixel tileset cell
 * scaled four times.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Xml;
using System.Linq;

namespace SYSAZA
{
    /// <summary>
    /// Holds every grid and list of one room. Tile grids are indexed by row first, then column.
    /// Positions in the lists are in pixels. Objects, lights and animated tiles read from the file
    /// have their x and y multiplied by 4 on load; enemies keep the values as written.
    /// </summary>
    public class Level
    {
        /// <summary>
        /// Pixel edge of one map cell. DrawTiles draws each 16-pixel tileset cell at scale 4, which
        /// gives exactly this size. Every spawn offset in populateUsingGrid is written as a
        /// fraction of it, so changing it moves all generated content and changes how tile indices
        /// map to pixels.
        /// </summary>
        public const int TILESIZE = 64;

        /// <summary>
        /// Collision layer indexed [row, column], holding the id read for each cell.
        /// populateUsingGrid treats the value 1 as solid: it finds the camera rectangle from the 1
        /// cells and checks for neighbours equal to 1 before spawning enemies. DrawTiles uses the
        /// dimensions of the current level's collision grid as the outer bound of the visible
        /// range.
        /// </summary>
        public int[,] Grid_Collision;
        /// <summary>
        /// Sprite layers 9 down to 1, each indexed [row][column][k]. Entry k 0 is the tile id with
        /// the three flag bits removed, and entries 1 to 3 are those flags as 0 or 1, filled by
        /// loadSpriteLayer. Layer number z is also the depth band (z * 10) in DrawTiles and the
        /// index z - 1 into scrollPercent and EmptyLayer.
        /// </summary>
        public int[][][] Grid_9;
        public int[][][] Grid_8;
        public int[][][] Grid_7;
        public int[][][] Grid_6;
        public int[][][] Grid_5;
        public int[][][] Grid_4;
        public int[][][] Grid_3;
        public int[][][] Grid_2;
        public int[][][] Grid_1;


        private int[,] Grid_AnimTiles;
        private int[,] Grid_LevelObjects;
        private int[,] Grid_Enemies;

        /// <summary>
        /// Column and row of the first cell equal to 1 found by a row-major scan of the collision
        /// grid; the corner where the camera rectangle starts, in tiles.
        /// </summary>
        public int cameraBoundsWidthStart;
        public int cameraBoundsHeightStart;

        /// <summary>
        /// Size in tiles of the camera rectangle, measured from the start cell to the first 0 along
        /// its column and its row. If no 0 is met, they keep the full grid height and width.
        /// DrawTiles applies horizontal parallax only above 21 columns and vertical parallax only
        /// above 11 rows.
        /// </summary>
        public int cameraBoundsWidth;
        public int cameraBoundsHeight;

        /// <summary>
        /// Parallax factor per sprite layer, at index z - 1. DrawTiles shifts a layer by the camera
        /// centre minus 640 (or 360 on Y), times this factor, so 0 on an axis keeps the layer fixed
        /// to the world. The parallaxScrollingController object fills it, and populateUsingGrid
        /// copies the layer's entry onto each tile it generates.
        /// </summary>
        public Vector2[] scrollPercent =  {Vector2.Zero,Vector2.Zero,Vector2.Zero,Vector2.Zero,Vector2.Zero,Vector2.Zero,Vector2.Zero,Vector2.Zero,Vector2.Zero};

        

        /// <summary>
        /// File name of the map. populateLevel appends .tmx when it is missing, so the auto test in
        /// populateUsingGrid and the saved-state lookups by LevelName both see the suffixed form.
        /// </summary>
        public string name;
        /// <summary>
        /// Display name and music key. They keep the constructor defaults unless the parallax
        /// controller in the level-objects group supplies properName or levelMusic.
        /// </summary>
        public string properName;
        public string levelMusic;
        /// <summary>
        /// Count of info nodes in this room, and of those whose id is already in
        /// Game1.Globals.infoNodes. Both are incremented in loadLevelObjects when an INGid property
        /// is read. They start at 0 for each new Level, and nothing in this class resets them.
        /// </summary>
        public int totalInfoNodesInRoom;
        public int readInfoNodesInRoom;
        /// <summary>
        /// One flag per sprite layer, true when no cell of that layer has a nonzero id. The array
        /// is static: populateLevel replaces it at the start of each load, so every Level instance
        /// and DrawTiles see the flags of the map loaded most recently.
        /// </summary>
        public static bool[] EmptyLayer = new bool[9];
        /// <summary>
        /// The same array object EmptyLayer held when this level finished loading, not a copy. The
        /// instance keeps it after a later load replaces the static one.
        /// </summary>
        public bool[] EmptyLayer2;

        /// <summary>
        /// Animated tiles read from the file, followed by the ones populateUsingGrid generates from
        /// tile ids.
        /// </summary>
        public List<AnimTile> AnimatedTiles;
        
        /// <summary>
        /// Lights read from the file, followed by the ones generated from tile ids.
        /// </summary>
        public List<Light> Lights;

        /// <summary>
        /// Level objects in load order. Bucket platforms spawned by a BucketPlatformControl come
        /// before the control itself, and populateUsingGrid appends generated emitters and bombs
        /// after all file objects.
        /// </summary>
        public List<LevelObject> LevelObjects;

        /// <summary>
        /// Enemies read from the file in file order, followed by the random spawns from
        /// populateUsingGrid.
        /// </summary>
        public List<Enemy> Enemies;

        /// <summary>
        /// Holds the same instances that sit in LevelObjects, added right after each one is
        /// appended. DrawTiles reads these walls to fade tiles on layers 8 and 9.
        /// </summary>
        public List<InvisibleWall> InvisibleWalls;

        /// <summary>
        /// Holds the camera overriders among LevelObjects, as the same instances. loadLevelObjects
        /// clears it first and then refills it.
        /// </summary>
        public List<CameraOverrider> CameraOverriders;

        /// <summary>
        /// Does all loading synchronously, so every grid and list is filled when the constructor
        /// returns. Nothing here catches exceptions, so a missing file or an unparsable value
        /// surfaces from the constructor.
        /// </summary>
        public Level(string Name)
        {
            // Defaults kept when the map has no parallax controller, or the controller lacks these
            // properties.
            properName = "blank";
            levelMusic = "Silence";

            // The lists must exist before populateLevel runs, since every load method and
            // populateUsingGrid append to them.
            AnimatedTiles = new List<AnimTile>();
            
            Lights = new List<Light>();
            
            LevelObjects = new List<LevelObject>();
            
            Enemies = new List<Enemy>();

            InvisibleWalls = new List<InvisibleWall>();

            CameraOverriders = new List<CameraOverrider>();

            // Placeholder 2 by 2 grids. populateLevel replaces Grid_Collision with the file's
            // collision layer.
            Grid_Collision = new int[2, 2];
            Grid_AnimTiles = new int[2, 2];
            Grid_LevelObjects = new int[2, 2];
            Grid_Enemies = new int[2, 2];

            // Set before populateLevel, which extends it with .tmx and uses it for the file path.
            name = Name;

            populateLevel();
        }




        /// <summary>
        /// Reads the map file and fills the level in a fixed order. The root element is taken as
        /// the document's second child, and its children at positions 9 through 22 are read by
        /// index, not by name. A map whose layers or object groups are reordered, added or missing
        /// therefore loads the wrong section into a grid or fails.
        /// </summary>
        private void populateLevel()
        {
            XmlDocument doc, docFrag;

            // Fresh flag array for this load; each loadSpriteLayer call below fills one of its
            // nine entries.
            EmptyLayer = new bool[9];


            // For example room3 becomes room3.tmx, while room3.tmx stays as it is. The test is
            // Contains, so any name holding .tmx anywhere is left unchanged.
            if (!name.Contains(".tmx"))
            {
                name += ".tmx";
            }

            doc = new XmlDocument();
            // With no resolver, the loader does not fetch external DTDs or entities that the file
            // refers to.
            doc.XmlResolver = null;

            // With atlases the file comes from the Maps folder. Otherwise the name is used as
            // given, relative to the process's current directory.
            if (Game1.USINGATLASES)
            {
                doc.Load("Maps/" + name);
            }
            else
            {
                doc.Load(name);
            }

            // One scratch document is reused for every section. LoadXml replaces its whole
            // content, so each load method sees only its own section, as the document's first
            // child.
            docFrag = new XmlDocument();
            docFrag.XmlResolver = null;

            // Children 9 to 17 are the nine sprite layers, layer 1 first. The number passed in
            // selects the EmptyLayer entry that the call writes.
            docFrag.LoadXml(doc.ChildNodes[1].ChildNodes[9].OuterXml);
            // loadSpriteLayer reads docFrag.ChildNodes[0], the layer just loaded, so each LoadXml
            // must come right before its matching call.
            Grid_1 = loadSpriteLayer(docFrag, 1);

            docFrag.LoadXml(doc.ChildNodes[1].ChildNodes[10].OuterXml);
            Grid_2 = loadSpriteLayer(docFrag, 2);

            docFrag.LoadXml(doc.ChildNodes[1].ChildNodes[11].OuterXml);
            Grid_3 = loadSpriteLayer(docFrag, 3);

            docFrag.LoadXml(doc.ChildNodes[1].ChildNodes[12].OuterXml);
            Grid_4 = loadSpriteLayer(docFrag, 4);

            docFrag.LoadXml(doc.ChildNodes[1].ChildNodes[13].OuterXml);
            Grid_5 = loadSpriteLayer(docFrag, 5);

            docFrag.LoadXml(doc.ChildNodes[1].ChildNodes[14].OuterXml);
            Grid_6 = loadSpriteLayer(docFrag, 6);

            docFrag.LoadXml(doc.ChildNodes[1].ChildNodes[15].OuterXml);
            Grid_7 = loadSpriteLayer(docFrag, 7);

            docFrag.LoadXml(doc.ChildNodes[1].ChildNodes[16].OuterXml);
            Grid_8 = loadSpriteLayer(docFrag, 8);

            docFrag.LoadXml(doc.ChildNodes[1].ChildNodes[17].OuterXml);
            Grid_9 = loadSpriteLayer(docFrag, 9);

            // Child 18 is the collision layer. It must be read before populateUsingGrid, which
            // takes its dimensions as the loop bounds for every layer.
            docFrag.LoadXml(doc.ChildNodes[1].ChildNodes[18].OuterXml);
            Grid_Collision = loadCollisionLayer(docFrag);

            // Children 19 to 22 are the object groups: animated tiles, level objects, enemies and
            // lights, in that order.
            docFrag.LoadXml(doc.ChildNodes[1].ChildNodes[19].OuterXml);
            loadAnimatedTiles(docFrag);

            // Level objects load before populateUsingGrid because the parallax controller among
            // them sets scrollPercent, which the generated tiles copy.
            docFrag.LoadXml(doc.ChildNodes[1].ChildNodes[20].OuterXml);
            loadLevelObjects(docFrag);

            docFrag.LoadXml(doc.ChildNodes[1].ChildNodes[21].OuterXml);
            // File enemies go into Enemies before the random spawns that populateUsingGrid adds.
            loadEnemies(docFrag);

            docFrag.LoadXml(doc.ChildNodes[1].ChildNodes[22].OuterXml);
            // Among the lights, a darkLevelController entry sets the game-wide Game1.darkLevel
            // instead of creating a light.
            loadLights(docFrag);



            // Runs last. It reads all nine layers and the collision grid, and appends to
            // AnimatedTiles, LevelObjects, Enemies and Lights, so generated entries always follow
            // the file's entries.
            populateUsingGrid(Grid_Collision);

            // Keeps a reference to this load's flags on the instance; it is the same array that
            // the static field now holds.
            EmptyLayer2 = EmptyLayer;
        }

        /// <summary>
        /// Turns each object of the group into a LevelObject. The name attribute chooses the type
        /// through ObjectTypes.ReturnTile, and the child properties are applied in file order.
        /// Per-type adjustments then run on the final values. With NOEDITING set, saved game state
        /// can change or drop the object before it is added.
        /// </summary>
        private void loadLevelObjects(XmlDocument doc)
        {
            // Only these two index lists are reset here; LevelObjects itself is not cleared.
            InvisibleWalls.Clear();
            CameraOverriders.Clear();

            // doc.ChildNodes[0] is the object group. Each child is one object, and its first
            // child, when present, holds property elements with name and value attributes.
            foreach (XmlNode node in doc.ChildNodes[0].ChildNodes)
            {
                // Every object needs a name attribute; without one, the indexer returns null and
                // reading Value throws.
                switch (node.Attributes["name"].Value.ToString())
                {
                    // This controller only sets room-wide values and never becomes an object in
                    // any list.
                    case "parallaxScrollingController":

                        // Objects with no child elements have no properties, and the check avoids
                        // indexing an empty child list.
                        if(node.ChildNodes.Count > 0)
                        foreach(XmlNode subNode in node.ChildNodes[0].ChildNodes)
                        {
                            // Names layer1X to layer9X and layer1Y to layer9Y set the X or Y
                            // factor of layer N at index N - 1. Names not listed are skipped.
                            // Values use the invariant culture, so the decimal separator is always
                            // a dot, as in 0.5.
                            switch (subNode.Attributes["name"].Value.ToString())
                            {
                                case "layer1X":
                                    scrollPercent[0].X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer2X":
                                    scrollPercent[1].X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer3X":
                                    scrollPercent[2].X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer4X":
                                    scrollPercent[3].X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer5X":
                                    scrollPercent[4].X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer6X":
                                    scrollPercent[5].X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer7X":
                                    scrollPercent[6].X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer8X":
                                    scrollPercent[7].X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer9X":
                                    scrollPercent[8].X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;

                                // Y factors drive vertical parallax, which DrawTiles applies only
                                // when the camera rectangle is taller than 11 rows.
                                case "layer1Y":
                                    scrollPercent[0].Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer2Y":
                                    scrollPercent[1].Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer3Y":
                                    scrollPercent[2].Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer4Y":
                                    scrollPercent[3].Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer5Y":
                                    scrollPercent[4].Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer6Y":
                                    scrollPercent[5].Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer7Y":
                                    scrollPercent[6].Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer8Y":
                                    scrollPercent[7].Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;
                                case "layer9Y":
                                    scrollPercent[8].Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    continue;

                                // Replaces the blank default display name with the file's value.
                                case "properName":
                                    properName = subNode.Attributes["value"].Value.ToString();
                                    continue;

                                // Replaces the Silence default with the file's music key.
                                case "levelMusic":
                                    levelMusic = subNode.Attributes["value"].Value.ToString();
                                    continue;
                               
                            }
                        }
                        // Moves to the next object, so the controller skips the adding and fix-up
                        // steps of the default branch.
                        continue;
                        
                    default:

                        // ReturnTile builds a new instance for the type name. Any name the factory
                        // does not handle fails here, before any property is read.
                        LevelObject obj = ObjectTypes.ReturnTile(node.Attributes["name"].Value.ToString());

                        // File coordinates are multiplied by 4, for example x 40 becomes 160,
                        // matching the 4 times scale of tiles. Property values read later for
                        // positions are not scaled.
                        obj.Position.X = ((int.Parse(node.Attributes["x"].Value.ToString())) * 4);
                        obj.Position.Y = ((int.Parse(node.Attributes["y"].Value.ToString())) * 4);

                        // Types that remember a start point take it from the scaled position here,
                        // before properties are read. Later properties such as bottomMiddleTop and
                        // HPss can then move Position relative to it.
                        if (node.Attributes["name"].Value.ToString() == "floatingBomb")
                        {
                            ((FloatingBomb)obj).startPosition = obj.Position;
                        }
                        else if (node.Attributes["name"].Value.ToString() == "crusher")
                        {
                            ((Crusher)obj).startPosition = obj.Position;
                        }
                        else if (node.Attributes["name"].Value.ToString() == "pillarDoor")
                        {
                            // Provisional frame. If the object is a PillarDoor, the branch after
                            // the properties sets the frame again from its final height.
                            obj.Frame = 13;
                        }
                        else if (node.Attributes["name"].Value.ToString() == "DirectionalPlatform")
                        {
                            ((DirectionalPlatform)obj).startPosition = obj.Position;
                        }
                        else if (node.Attributes["name"].Value.ToString() == "HydralicPress")
                        {
                            ((HydralicPress)obj).startPosition = obj.Position;
                        }
                        else if (node.Attributes["name"].Value.ToString() == "RotatingPlatform")
                        {
                            ((RotatingPlatform)obj).startPosition = obj.Position;
                        }
                        else if (node.Attributes["name"].Value.ToString() == "ShootToMove")
                        {
                            ((ShootToMove)obj).startPosition = obj.Position;
                        }
                        else if (node.Attributes["name"].Value.ToString() == "FourWayLaser")
                        {
                            ((FourWayLaser)obj).startPosition = obj.Position;
                        }
                        else if (node.Attributes["name"].Value.ToString() == "NPC_LaurenHologram")
                        {
                            ((NPC_LaurenHologram)obj).startY = (int)obj.Position.Y;
                        }

                        // Properties are applied one by one in the order the file lists them, so
                        // later values overwrite earlier ones. Steps that read other fields, such
                        // as bottomMiddleTop, EstartInt and HPss, see only the values set before
                        // them. Each type-specific name casts obj, so such a name on an object of
                        // another type throws InvalidCastException.
                        if (node.ChildNodes.Count > 0)
                            foreach (XmlNode subNode in node.ChildNodes[0].ChildNodes)
                            {
                                switch (subNode.Attributes["name"].Value.ToString())
                                {

                                    // Size and velocity apply to every object type. Sizes are used
                                    // as written, not multiplied by 4 like the position.
                                    case "sizeY":
                                        obj.Size.Y = ((int.Parse(subNode.Attributes["value"].Value.ToString())));
                                        continue;

                                    case "sizeX":
                                        obj.Size.X = ((int.Parse(subNode.Attributes["value"].Value.ToString())));
                                        continue;

                                    // All float values are parsed with the invariant culture, so
                                    // 0.5 reads the same on any system locale.
                                    case "zDepth":
                                        obj.Zdepth = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                        continue;

                                    // Velocity matters to HPss and bottomMiddleTop only when it
                                    // comes before them in the file.
                                    case "velocityY":
                                        obj.Velocity.Y = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                        continue;

                                    case "velocityX":
                                        obj.Velocity.X = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                        continue;

                                    // Door settings: an integer number, a target level name and an
                                    // active flag.
                                    case "doorNumber":
                                        ((Door)obj).doorNumber = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        continue;

                                    case "nextLevelName":
                                        ((Door)obj).nextLevelName = (subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // Boolean.Parse accepts True or False in any letter case, with
                                    // surrounding spaces, and throws FormatException on anything
                                    // else.
                                    case "active":
                                        ((Door)obj).active = Boolean.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // The door's own parallax factor, separate from the level's
                                    // scrollPercent array.
                                    case "doorScrollX":
                                        ((Door)obj).scrollPercent.X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        continue;

                                    // Integer travel limit for the crusher; a value with a
                                    // fraction such as 2.5 makes int.Parse throw.
                                    case "maxDown":
                                        ((Crusher)obj).maxDown = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        continue;

                                    // Crusher start state. Value 1 puts it back at its start
                                    // height and makes it move up after a 30-step wait. Value 2
                                    // only makes it move up. Any other value leaves position and
                                    // velocity as already read.
                                    case "bottomMiddleTop":

                                        ((Crusher)obj).bMT = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        // This overwrites any velocityY read earlier, while a
                                        // velocityY listed after this property would override it
                                        // again.
                                        if (((Crusher)obj).bMT == 1)
                                        {
                                            // startPosition was copied from the scaled file
                                            // position before the properties, so this undoes
                                            // nothing set by the file.
                                            obj.Position.Y = ((Crusher)obj).startPosition.Y;
                                            obj.Velocity.Y = -1;
                                            ((Crusher)obj).waitCounter = 30;
                                        }
                                        else if (((Crusher)obj).bMT == 2)
                                        {
                                            // Unlike state 1, the position stays where the file
                                            // put it.
                                            obj.Velocity.Y = -1;
                                        }
                                        continue;

                                    // InvisibleDoor uses its own names ending in ID, so they never
                                    // collide with the Door names above.
                                    case "doorNumberID":
                                        ((InvisibleDoor)obj).doorNumber = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        continue;

                                    case "nextLevelNameID":
                                        ((InvisibleDoor)obj).nextLevelName = (subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "sideID":
                                        ((InvisibleDoor)obj).side = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // MovingPlatform path ends and top speed, taken as written,
                                    // not multiplied by 4 like the object position.
                                    case "startPositionX":
                                        ((MovingPlatform)obj).startPosition.X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "startPositionY":
                                        ((MovingPlatform)obj).startPosition.Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "endPositionX":
                                        ((MovingPlatform)obj).endPosition.X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "endPositionY":
                                        ((MovingPlatform)obj).endPosition.Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // Parsed as an integer, so a speed like 2.5 throws
                                    // FormatException.
                                    case "maxSpeed":
                                        ((MovingPlatform)obj).MAX_SPEED = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // MovingPlatformWait takes the same fields under names ending
                                    // in wait.
                                    case "startPositionXwait":
                                        ((MovingPlatformWait)obj).startPosition.X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "startPositionYwait":
                                        ((MovingPlatformWait)obj).startPosition.Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "endPositionXwait":
                                        ((MovingPlatformWait)obj).endPosition.X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "endPositionYwait":
                                        ((MovingPlatformWait)obj).endPosition.Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "maxSpeedwait":
                                        ((MovingPlatformWait)obj).MAX_SPEED = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // Emitor settings: intensity, emission speed and particle
                                    // speed, all integers.
                                    case "intensity":
                                        ((Emitor)obj).intensity = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "speed":
                                        ((Emitor)obj).speed = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "particleSpeed":
                                        ((Emitor)obj).particleSpeed = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // Maps a text name onto Emitor.EmitorTypes. An unknown name
                                    // leaves whatever type the factory gave.
                                    case "particleType":
                                        switch (subNode.Attributes["value"].Value.ToString())
                                        {
                                            case "smoke":
                                                ((Emitor)obj).emitorType = Emitor.EmitorTypes.smoke;
                                                // continue inside this nested switch goes on to the
                                                // next property, because the foreach is the nearest
                                                // enclosing loop.
                                                continue;

                                            case "greenSmoke":
                                                ((Emitor)obj).emitorType = Emitor.EmitorTypes.greenSmoke;
                                                continue;

                                            case "slimeDrip":
                                                ((Emitor)obj).emitorType = Emitor.EmitorTypes.slimeDrip;
                                                continue;

                                            case "spark":
                                                ((Emitor)obj).emitorType = Emitor.EmitorTypes.spark;
                                                continue;

                                            case "darkGreenSmoke":
                                                ((Emitor)obj).emitorType = Emitor.EmitorTypes.darkGreenSmoke;
                                                continue;

                                            // Unknown particle names are ignored without error.
                                            default:
                                                continue;
                                        }


                                    // NPC waypoints: three positions and three action codes at
                                    // indices 0 to 2. talkP1 to talkP5 fill linePointers 0 to 4,
                                    // and totalTalks, proxInt and proxRadiusNPC are single
                                    // integers.
                                    case "wayPointPos1X":
                                        ((NPC)obj).wayPointPosition[0].X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos1Y":
                                        ((NPC)obj).wayPointPosition[0].Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos2X":
                                        ((NPC)obj).wayPointPosition[1].X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos2Y":
                                        ((NPC)obj).wayPointPosition[1].Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos3X":
                                        ((NPC)obj).wayPointPosition[2].X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos3Y":
                                        ((NPC)obj).wayPointPosition[2].Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointAction1":
                                        ((NPC)obj).wayPointAction[0] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointAction2":
                                        ((NPC)obj).wayPointAction[1] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointAction3":
                                        ((NPC)obj).wayPointAction[2] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // Sprite choice and animation rate of an NPC.
                                    case "spriteNumber":
                                        ((NPC)obj).spriteNumber = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "npcFPS":
                                        ((NPC)obj).fps = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "totalTalks":
                                        ((NPC)obj).totalTalkPointers = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "proxInt":
                                        ((NPC)obj).proxInt = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP1":
                                        ((NPC)obj).linePointers[0] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP2":
                                        ((NPC)obj).linePointers[1] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP3":
                                        ((NPC)obj).linePointers[2] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP4":
                                        ((NPC)obj).linePointers[3] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP5":
                                        ((NPC)obj).linePointers[4] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "proxRadiusNPC":
                                        ((NPC)obj).proxRadius = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // The same set of settings for NPCHover, under names ending in
                                    // H. Its desiredPosition is set after the loop from the final
                                    // position.
                                    case "wayPointPos1XH":
                                        ((NPCHover)obj).wayPointPosition[0].X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos1YH":
                                        ((NPCHover)obj).wayPointPosition[0].Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos2XH":
                                        ((NPCHover)obj).wayPointPosition[1].X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos2YH":
                                        ((NPCHover)obj).wayPointPosition[1].Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos3XH":
                                        ((NPCHover)obj).wayPointPosition[2].X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos3YH":
                                        ((NPCHover)obj).wayPointPosition[2].Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointAction1H":
                                        ((NPCHover)obj).wayPointAction[0] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointAction2H":
                                        ((NPCHover)obj).wayPointAction[1] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointAction3H":
                                        ((NPCHover)obj).wayPointAction[2] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "totalTalksH":
                                        ((NPCHover)obj).totalTalkPointers = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "proxIntH":
                                        ((NPCHover)obj).proxInt = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP1H":
                                        ((NPCHover)obj).linePointers[0] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP2H":
                                        ((NPCHover)obj).linePointers[1] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP3H":
                                        ((NPCHover)obj).linePointers[2] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP4H":
                                        ((NPCHover)obj).linePointers[3] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP5H":
                                        ((NPCHover)obj).linePointers[4] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "proxRadiusNPCH":
                                        ((NPCHover)obj).proxRadius = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // The same settings again for a third NPC variant, under names
                                    // ending in LH. It also takes a leaveAfter point.
                                    case "wayPointPos1XLH":
                                        ((NPCLaurenHover)obj).wayPointPosition[0].X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos1YLH":
                                        ((NPCLaurenHover)obj).wayPointPosition[0].Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos2XLH":
                                        ((NPCLaurenHover)obj).wayPointPosition[1].X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos2YLH":
                                        ((NPCLaurenHover)obj).wayPointPosition[1].Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos3XLH":
                                        ((NPCLaurenHover)obj).wayPointPosition[2].X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointPos3YLH":
                                        ((NPCLaurenHover)obj).wayPointPosition[2].Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointAction1LH":
                                        ((NPCLaurenHover)obj).wayPointAction[0] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointAction2LH":
                                        ((NPCLaurenHover)obj).wayPointAction[1] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "wayPointAction3LH":
                                        ((NPCLaurenHover)obj).wayPointAction[2] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "totalTalksLH":
                                        ((NPCLaurenHover)obj).totalTalkPointers = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "proxIntLH":
                                        ((NPCLaurenHover)obj).proxInt = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP1LH":
                                        ((NPCLaurenHover)obj).linePointers[0] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP2LH":
                                        ((NPCLaurenHover)obj).linePointers[1] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP3LH":
                                        ((NPCLaurenHover)obj).linePointers[2] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP4LH":
                                        ((NPCLaurenHover)obj).linePointers[3] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP5LH":
                                        ((NPCLaurenHover)obj).linePointers[4] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "leaveAfterX":
                                        ((NPCLaurenHover)obj).leaveAfter.X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "leaveAfterY":
                                        ((NPCLaurenHover)obj).leaveAfter.Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "proxRadiusNPCLH":
                                        ((NPCLaurenHover)obj).proxRadius = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // Settings for NPCInvisible, under names ending in I. It has a
                                    // dialogue position instead of waypoints.
                                    case "dPosXI":
                                        ((NPCInvisible)obj).dialoguePosition.X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "dPosYI":
                                        ((NPCInvisible)obj).dialoguePosition.Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "totalTalksI":
                                        ((NPCInvisible)obj).totalTalkPointers = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "proxIntI":
                                        ((NPCInvisible)obj).proxInt = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP1I":
                                        ((NPCInvisible)obj).linePointers[0] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP2I":
                                        ((NPCInvisible)obj).linePointers[1] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP3I":
                                        ((NPCInvisible)obj).linePointers[2] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP4I":
                                        ((NPCInvisible)obj).linePointers[3] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "talkP5I":
                                        ((NPCInvisible)obj).linePointers[4] = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "proxRadiusNPCI":
                                        ((NPCInvisible)obj).proxRadius = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // FadePlatform timing: on step, off step and the total steps
                                    // in one cycle.
                                    case "onStep":
                                        ((FadePlatform)obj).onStep = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "offStep":
                                        ((FadePlatform)obj).offStep = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "totalSteps":
                                        ((FadePlatform)obj).totalSteps = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // WallLaser beam length and timing.
                                    case "laserLength":
                                        ((WallLaser)obj).length = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "shootStep":
                                        ((WallLaser)obj).shootStep = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "totalStepsWL":
                                        ((WallLaser)obj).totalSteps = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // CameraOverrider settings. They give a target position, a
                                    // zoom, the oROC and oPOC floats, whether to follow the player
                                    // on each axis, and integer minimum and maximum positions on
                                    // each axis.
                                    case "opX":
                                        ((CameraOverrider)obj).overridePosition.X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        continue;

                                    case "opY":
                                        ((CameraOverrider)obj).overridePosition.Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        continue;

                                    case "oZoom":
                                        ((CameraOverrider)obj).overrideZoom = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        continue;

                                    case "oROC":
                                        ((CameraOverrider)obj).overrideROC = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        continue;

                                    case "oPOC":
                                        ((CameraOverrider)obj).overridePOC = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        continue;

                                    case "followPX":
                                        ((CameraOverrider)obj).followPlayerX = Boolean.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "followPY":
                                        ((CameraOverrider)obj).followPlayerY = Boolean.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "minPX":
                                        ((CameraOverrider)obj).minXPosition = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "minPY":
                                        ((CameraOverrider)obj).minYPosition = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "maxPX":
                                        ((CameraOverrider)obj).maxXPosition = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "maxPY":
                                        ((CameraOverrider)obj).maxYPosition = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // BeamDoor, BeamDoorSwitch and BeamDoorTrigger each take a
                                    // number and an ON flag. With NOEDITING, ON can be replaced
                                    // below from the saved status.
                                    case "startHeight":
                                        ((BeamDoor)obj).startHeight = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "beamNumber":
                                        ((BeamDoor)obj).number = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "beamDirection":
                                        ((BeamDoor)obj).direction = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "beamDoorOn":
                                        ((BeamDoor)obj).ON = bool.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "beamSwitchNumber":
                                        ((BeamDoorSwitch)obj).number = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "beamDoorSwitchOn":
                                        ((BeamDoorSwitch)obj).ON = bool.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "beamTriggerNumber":
                                        ((BeamDoorTrigger)obj).number = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "beamDoorTriggerOn":
                                        ((BeamDoorTrigger)obj).ON = bool.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // TimedSpike timing and direction, under names ending in TS.
                                    case "onStepTS":
                                        ((TimedSpike)obj).onStep = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "offStepTS":
                                        ((TimedSpike)obj).offStep = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "totalStepsTS":
                                        ((TimedSpike)obj).totalSteps = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "directionTS":
                                        ((TimedSpike)obj).direction = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // Conveyor direction flag.
                                    case "flip":
                                        ((Conveyor)obj).flip = bool.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // CollectibleStatic size code and type code. Both are read
                                    // again after the loop, where the size code sets the object's
                                    // size.
                                    case "sizeCS":
                                        ((CollectibleStatic)obj).size = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "typeCS":
                                        ((CollectibleStatic)obj).type = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // Number of pages of an InfoNode.
                                    case "INpages":
                                        ((InfoNode)obj).pages = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // Each InfoNode carrying an INGid counts toward
                                    // totalInfoNodesInRoom. If its id is already in
                                    // Game1.Globals.infoNodes, it is marked not alive and counted
                                    // as read. An InfoNode without INGid is counted in neither.
                                    case "INGid":
                                        ((InfoNode)obj).GLOBALid = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        totalInfoNodesInRoom++;
                                        if (Game1.Globals.infoNodes.Contains(((InfoNode)obj).GLOBALid))
                                        {
                                            ((InfoNode)obj).Alive = false;
                                            readInfoNodesInRoom++;
                                        }
                                        continue;

                                    // controlIDS belongs to the switch type and controlID to the
                                    // animation type, so the two names must not be swapped.
                                    case "controlIDS":
                                        ((TriggeredAnimationSwitch)obj).controlID = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "controlID":
                                        ((TriggeredAnimation)obj).controlID = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // TriggeredAnimation playback: frame count, rate, looping,
                                    // back-then-forth and whether it ends after playing.
                                    case "totalFrames":
                                        ((TriggeredAnimation)obj).totalFrames = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "fps":
                                        ((TriggeredAnimation)obj).fps = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "looping":
                                        ((TriggeredAnimation)obj).looping = Boolean.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "backThenForth":
                                        ((TriggeredAnimation)obj).backThenForth = Boolean.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "killAfter":
                                        ((TriggeredAnimation)obj).killAfter = Boolean.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;


                                    // Elevator stop positions at indices 0 to 2 of positions, used
                                    // as written, not scaled.
                                    case "Eposition1X":
                                        ((Elevator)obj).positions[0].X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "Eposition1Y":
                                        ((Elevator)obj).positions[0].Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "Eposition2X":
                                        ((Elevator)obj).positions[1].X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "Eposition2Y":
                                        ((Elevator)obj).positions[1].Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "Eposition3X":
                                        ((Elevator)obj).positions[2].X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "Eposition3Y":
                                        ((Elevator)obj).positions[2].Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // startInt picks the stop the elevator starts at and moves it
                                    // there at once. Stops listed after this property are not set
                                    // yet when it runs. An index outside the array throws.
                                    case "EstartInt":
                                        ((Elevator)obj).startInt = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        obj.Position = ((Elevator)obj).positions[((Elevator)obj).startInt];
                                        ((Elevator)obj).currentPosition = ((Elevator)obj).startInt;
                                        continue;

                                    // FallingPlatform start point, used as written, not scaled.
                                    case "FPstartPositionX":
                                        ((FallingPlatform)obj).startPosition.X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "FPstartPositionY":
                                        ((FallingPlatform)obj).startPosition.Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;



                                    // CrankPlatform target point, direction code and width limit.
                                    case "CPTposX":
                                        ((CrankPlatform)obj).targetPosition.X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "CPTposY":
                                        ((CrankPlatform)obj).targetPosition.Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "CPTdirection":
                                        ((CrankPlatform)obj).direction = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "CPmaxWidth":
                                        ((CrankPlatform)obj).maxWidth = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // KeyCardDoor start height and matching number.
                                    case "KCDstartHeight":
                                        ((KeyCardDoor)obj).startHeight = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;
                                    case "KCDnumber":
                                        ((KeyCardDoor)obj).number = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // DoomLaser start and end target points and start position,
                                    // parsed as floats.
                                    case "DMstartTargetPosX":
                                        ((DoomLaser)obj).startTargetPosition.X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        continue;
                                    case "DMstartTargetPosY":
                                        ((DoomLaser)obj).startTargetPosition.Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        continue;
                                    case "DMendTargetPosX":
                                        ((DoomLaser)obj).endTargetPosition.X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        continue;
                                    case "DMendTargetPosY":
                                        ((DoomLaser)obj).endTargetPosition.Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        continue;

                                    case "DMstartPosX":
                                        ((DoomLaser)obj).startPosition.X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        continue;
                                    case "DMstartPosY":
                                        ((DoomLaser)obj).startPosition.Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        continue;


                                    // LightningColumn id.
                                    case "LCGid":
                                        ((LightningColumn)obj).GLOBALid = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // PillarDoor direction code; the frame is set separately from
                                    // its height after the loop.
                                    case "PDdirection":
                                        ((PillarDoor)obj).direction = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // LockDoor length and direction. With NOEDITING, a saved
                                    // status entry below zeroes both and turns the door off.
                                    case "LDlength":
                                        ((LockDoor)obj).length = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "LDdirection":
                                        ((LockDoor)obj).direction = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // An InventoryItem whose id is already in
                                    // Game1.Globals.inventory is still loaded, but marked not
                                    // alive.
                                    case "IIGid":
                                        ((InventoryItem)obj).GLOBALid = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        if (Game1.Globals.inventory.Contains(((InventoryItem)obj).GLOBALid))
                                        {
                                            ((InventoryItem)obj).Alive = false;
                                        }
                                        continue;

                                    // WallCommunicator integer settings.
                                    case "WCproxInt":
                                        ((WallCommunicator)obj).proxInt = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "WCactproxInt":
                                        ((WallCommunicator)obj).actualProxInt = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "WCcrewInt":
                                        ((WallCommunicator)obj).crewInt = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // RotatingThing length.
                                    case "RTlength":
                                        ((RotatingThing)obj).length = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // HydralicPress wait times at each end of its travel.
                                    case "HPuwt":
                                        ((HydralicPress)obj).upWaitTime = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "HPdwt":
                                        ((HydralicPress)obj).downWaitTime = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // HPss sets both startState and state. States 1 and 2 move the
                                    // press from its start by its size minus two tiles, along its
                                    // velocity. For example, start Y 640, Size.Y 320 and
                                    // Velocity.Y -1 give Position.Y = 640 - (320 - 128) = 448.
                                    // With zero velocity, or another state, the position stays.
                                    case "HPss":

                                        int temps = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        ((HydralicPress)obj).startState = temps;
                                        ((HydralicPress)obj).state = temps;

                                        if (temps == 1 || temps == 2)
                                        {
                                            // Checks run in this order: up, right, down, left.
                                            // Only the first match moves the press, so a diagonal
                                            // velocity uses its vertical part when that is
                                            // negative.
                                            if (obj.Velocity.Y < 0)
                                            {
                                                obj.Position.Y = ((HydralicPress)obj).startPosition.Y - (obj.Size.Y - TILESIZE * 2);
                                            }
                                            else if (obj.Velocity.X > 0)
                                            {
                                                obj.Position.X = ((HydralicPress)obj).startPosition.X + (obj.Size.X - TILESIZE * 2);
                                            }
                                            else if (obj.Velocity.Y > 0)
                                            {
                                                obj.Position.Y = ((HydralicPress)obj).startPosition.Y + (obj.Size.Y - TILESIZE * 2);
                                            }
                                            else if (obj.Velocity.X < 0)
                                            {
                                                obj.Position.X = ((HydralicPress)obj).startPosition.X - (obj.Size.X - TILESIZE * 2);
                                            }
                                        }
                                        continue;

                                    // Codes 0, 1 and 2 map to the first three trap types. Any
                                    // other value, negatives included, gives slimeSkeletons.
                                    case "trapType":

                                        int t = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        if (t == 0)
                                            ((CeilingTrap)obj).trapType = CeilingTrap.TrapType.slimeGuard;
                                        else if (t == 1)
                                            ((CeilingTrap)obj).trapType = CeilingTrap.TrapType.slimeBouncers;
                                        else if (t == 2)
                                            ((CeilingTrap)obj).trapType = CeilingTrap.TrapType.slimeBats;
                                        else
                                            ((CeilingTrap)obj).trapType = CeilingTrap.TrapType.slimeSkeletons;

                                        continue;

                                    // Cocoon parallax factor and its two integer radii.
                                    case "CCdoorScrollX":
                                        ((Cocoon)obj).scrollPercent.X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        continue;

                                    case "CCheightRadius":
                                        ((Cocoon)obj).heightRadius = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "CCwidthRadius":
                                        ((Cocoon)obj).widthRadius = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // RotatingPlatform length. RPstartRot sets both the start
                                    // rotation and the current rotation, so the platform starts
                                    // already turned.
                                    case "RPlength":
                                        ((RotatingPlatform)obj).length = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        continue;

                                    case "RPstartRot":
                                        ((RotatingPlatform)obj).startRotation = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        ((RotatingPlatform)obj).rotation = ((RotatingPlatform)obj).startRotation;
                                        continue;

                                    // FloorJetTwo timing, under names starting with FJ2.
                                    case "FJ2onStep":
                                        ((FloorJetTwo)obj).onStep = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "FJ2offStep":
                                        ((FloorJetTwo)obj).offStep = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "FJ2totalSteps":
                                        ((FloorJetTwo)obj).totalSteps = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // FourWayLaser settings. The start point replaces the one
                                    // copied from the position above. The four directions are
                                    // flags, and radius, width radius and pattern are integers.
                                    // Patterns 2 and 3 reposition the laser after the loop.
                                    case "FWLstartX":
                                        ((FourWayLaser)obj).startPosition.X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;
                                    
                                    case "FWLstartY":
                                        ((FourWayLaser)obj).startPosition.Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "FWLup":
                                        ((FourWayLaser)obj).up = bool.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "FWLdown":
                                        ((FourWayLaser)obj).down = bool.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "FWLleft":
                                        ((FourWayLaser)obj).left = bool.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "FWLright":
                                        ((FourWayLaser)obj).right = bool.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "FWLradius":
                                        ((FourWayLaser)obj).radius = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "FWLwidthradius":
                                        ((FourWayLaser)obj).widthRadius = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "FWLpattern":
                                        ((FourWayLaser)obj).pattern = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // BucketPlatformControl spawn step and cycle length.
                                    // TotalSteps also sets the spacing of the generated buckets
                                    // after the loop.
                                    case "BPCspawnstep":
                                        ((BucketPlatformControl)obj).SpawnStep = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "BPCtotalsteps":
                                        ((BucketPlatformControl)obj).TotalSteps = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // Proximity settings for the hologram NPC type.
                                    case "LHproxInt":
                                        ((NPC_LaurenHologram)obj).proxInt = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    case "LHradius":
                                        ((NPC_LaurenHologram)obj).proxRadius = int.Parse(subNode.Attributes["value"].Value.ToString());
                                        continue;

                                    // Names that no case handles are ignored, so a misspelt
                                    // property has no effect and raises no error.
                                    default:
                                        continue;
                                }


                            }

                        // Adjustments that need the final property values. Hover NPCs take their
                        // final position as the point they aim for.
                        if(obj is NPCHover)
                        {
                            ((NPCHover)obj).desiredPosition = obj.Position;
                        }
                        else if (obj is NPCLaurenHover)
                        {
                            ((NPCLaurenHover)obj).desiredPosition = obj.Position;
                        }
                        else if (obj is CollectibleStatic)
                        {
                            // Size code 0 gives a full tile (64 pixels square), 1 half a tile
                            // (32), and any other value a quarter (16). This replaces any sizeX or
                            // sizeY property.
                            if (((CollectibleStatic)obj).size == 0)
                            {
                                obj.Size = new Vector2(TILESIZE, TILESIZE);
                            }
                            else if (((CollectibleStatic)obj).size == 1)
                            {
                                obj.Size = new Vector2(TILESIZE / 2, TILESIZE / 2);
                            }
                            else
                            {
                                obj.Size = new Vector2(TILESIZE / 4, TILESIZE / 4);
                            }

                            // Type codes 0, 1, 6 and 7 start not alive, but the object is still
                            // added.
                            if (((CollectibleStatic)obj).type == 6 || ((CollectibleStatic)obj).type == 7 || ((CollectibleStatic)obj).type == 0 || ((CollectibleStatic)obj).type == 1)
                            {
                                obj.Alive = false;
                            }
                        }
                        else if (obj is PillarDoor)
                        {
                            // Frame chosen by height: 192 pixels gives 9, 256 gives 11, and
                            // anything else 13.
                            if (obj.Size.Y == TILESIZE * 3)
                            {
                                obj.Frame = 9;
                            }
                            else if (obj.Size.Y == TILESIZE * 4)
                            {
                                obj.Frame = 11;
                            }
                            else
                            {
                                obj.Frame = 13;
                            }

                        }
                        else if (obj is BucketPlatformControl)
                        {
                            // Spacing in tiles between generated buckets, scaled by the control's
                            // vertical speed. Only these exact float speeds change it: 2.5 to 90%,
                            // 2 to 80%, 1.5 to 70%, 1 to 60%, and 3.5 to 110%. Negative or other
                            // speeds keep TotalSteps as it is.
                            float intervalDistance = ((BucketPlatformControl)obj).TotalSteps;

                            if (obj.Velocity.Y == 2.5f)
                            {
                                intervalDistance *= 0.9f;
                            }
                            else if (obj.Velocity.Y == 2f)
                            {
                                intervalDistance *= 0.8f;
                            }
                            else if (obj.Velocity.Y == 1.5f)
                            {
                                intervalDistance *= 0.7f;
                            }
                            else if (obj.Velocity.Y == 1f)
                            {
                                intervalDistance *= 0.6f;
                            }
                            else if (obj.Velocity.Y == 3.5f)
                            {
                                intervalDistance *= 1.1f;
                            }

                            // The cast applies after the multiply, so fractional tiles are
                            // kept down to whole pixels. For example, TotalSteps 5 at speed 2 gives 4.0, so the
                            // spacing is 256 pixels. A spacing of 0 would never advance i, so the
                            // loop would not end.
                            int i = (int)(intervalDistance * TILESIZE);
                            // Buckets sit at multiples of the spacing strictly inside the
                            // control's height, starting one spacing in. For example, height 768
                            // and spacing 256 give buckets at 256 and 512, and none at 768.
                            while (i < obj.Size.Y)
                            {
                                // Controls moving down measure from the top edge, and all others
                                // from the bottom edge stepping upward. Every bucket sits 40
                                // pixels left of the control and gets its speed, height and depth.
                                if (obj.Velocity.Y > 0)
                                {
                                    // For a control at (300, 200), the first bucket starts at
                                    // (260, 200) and is then moved down by i.
                                    BucketPlatform bucket = new BucketPlatform(obj.Position - new Vector2(TILESIZE / 2 + TILESIZE / 8, 0), obj.Velocity.Y, (int)obj.Size.Y, obj.Zdepth);
                                    bucket.Position.Y += i;

                                    // Buckets are appended before the control, which is added
                                    // further down.
                                    LevelObjects.Add(bucket);
                                }
                                else
                                {
                                    // Bottom start at Position.Y + Size.Y. With Position.Y 200,
                                    // height 768 and spacing 256, buckets land at y 712 and 456.
                                    BucketPlatform bucket = new BucketPlatform(obj.Position + new Vector2(-(TILESIZE / 2 + TILESIZE / 8), obj.Size.Y), obj.Velocity.Y, (int)obj.Size.Y, obj.Zdepth);
                                    bucket.Position.Y -= i;

                                    LevelObjects.Add(bucket);
                                }
                                i += (int)(intervalDistance * TILESIZE);
                            }
                        }
                        else if (obj is FourWayLaser)
                        {
                            // Patterns 2 and 3 put the laser at its start point minus widthRadius
                            // on X and radius on Y. Other patterns keep the position from the
                            // file.
                            if (((FourWayLaser)obj).pattern == 2 || ((FourWayLaser)obj).pattern == 3)
                            {
                                obj.Position = new Vector2(((FourWayLaser)obj).startPosition.X - ((FourWayLaser)obj).widthRadius, ((FourWayLaser)obj).startPosition.Y - ((FourWayLaser)obj).radius);
                            }
                        }

                        // NOEDITING applies saved progress from Game1.Globals. Each lookup matches
                        // this level's name, including .tmx, and an exact Vector2 equal to
                        // obj.Position as computed above. Any change to how positions are derived
                        // stops matching entries stored before.
                        if (Game1.NOEDITING)
                        {
                            if (obj is LockDoor)
                            {
                                // A LockDoor with a status entry is opened: its direction and
                                // length become 0 and ON becomes false.
                                for (int i = 0; i < Game1.Globals.Objects_Status.Count; i++)
                                {
                                    if (Game1.Globals.Objects_Status[i].LevelName == name && Game1.Globals.Objects_Status[i].Position == obj.Position)
                                    {
                                        ((LockDoor)obj).direction = 0;
                                        ((LockDoor)obj).ON = false;
                                        ((LockDoor)obj).length = 0;
                                    }
                                }
                            }
                            else if (obj is BeamDoor)
                            {
                                // The entry's Name string holds the saved ON state, parsed with
                                // bool.Parse, so it must read True or False. With several matches,
                                // the last one wins.
                                for (int i = 0; i < Game1.Globals.BeamDoor_Status.Count; i++)
                                {
                                    if (Game1.Globals.BeamDoor_Status[i].LevelName == name && Game1.Globals.BeamDoor_Status[i].Position == obj.Position)
                                    {
                                        ((BeamDoor)obj).ON = bool.Parse(Game1.Globals.BeamDoor_Status[i].Name);
                                    }
                                }
                            }
                            else if (obj is BeamDoorSwitch)
                            {
                                // Same lookup for switches, in the same BeamDoor_Status list.
                                for (int i = 0; i < Game1.Globals.BeamDoor_Status.Count; i++)
                                {
                                    if (Game1.Globals.BeamDoor_Status[i].LevelName == name && Game1.Globals.BeamDoor_Status[i].Position == obj.Position)
                                    {
                                        ((BeamDoorSwitch)obj).ON = bool.Parse(Game1.Globals.BeamDoor_Status[i].Name);
                                    }
                                }
                            }
                            else if (obj is BeamDoorTrigger)
                            {
                                // Same lookup for triggers.
                                for (int i = 0; i < Game1.Globals.BeamDoor_Status.Count; i++)
                                {
                                    if (Game1.Globals.BeamDoor_Status[i].LevelName == name && Game1.Globals.BeamDoor_Status[i].Position == obj.Position)
                                    {
                                        ((BeamDoorTrigger)obj).ON = bool.Parse(Game1.Globals.BeamDoor_Status[i].Name);
                                    }
                                }
                            }
                            else if (obj is Chest)
                            {
                                // A chest with a status entry shows frame 10.
                                for (int i = 0; i < Game1.Globals.Objects_Status.Count; i++)
                                {
                                    if (Game1.Globals.Objects_Status[i].LevelName == name && Game1.Globals.Objects_Status[i].Position == obj.Position)
                                    {
                                        obj.Frame = 10;
                                    }
                                }
                            }
                            else if (obj is InfoNode && Game1.Globals.infoNodes.Count > 89)//all beat
                            {
                                // Once the recorded info nodes exceed 89, every InfoNode loads as
                                // not alive.
                                obj.Alive = false;
                            }

                            // These six types are left out entirely when a status entry exists for
                            // them. The search stops at the first match.
                            bool addIt = true;
                            if (obj is GrenadeBlock || obj is CollectibleStatic || obj is Cocoon || obj is ExplodingBarrel || obj is BreakingBlock || obj is Expansion)
                            {
                                for (int i = 0; i < Game1.Globals.Objects_Status.Count; i++)
                                {
                                    if (Game1.Globals.Objects_Status[i].LevelName == name && Game1.Globals.Objects_Status[i].Position == obj.Position)
                                    {
                                        addIt = false;
                                        break;
                                    }
                                }
                            }

                            // Only objects not filtered above reach the list.
                            if (addIt)
                            {
                                LevelObjects.Add(obj);
                            }
                        }
                        else
                        {
                            // In editing mode, every object is added as loaded, with no saved
                            // state applied.
                            LevelObjects.Add(obj);

                        }


                       
                        // The last element of LevelObjects is obj here. Neither InvisibleWall nor
                        // CameraOverrider is in the filtered set, so in both modes they were just
                        // appended.
                        if (obj is InvisibleWall)
                        {
                            InvisibleWalls.Add((InvisibleWall)LevelObjects[(LevelObjects.Count - 1)]);
                        }

                        if (obj is CameraOverrider)
                        {
                            CameraOverriders.Add((CameraOverrider)LevelObjects[(LevelObjects.Count - 1)]);
                        }

                        // Ends the default branch; the foreach goes on to the next object.
                        break;
                }
            }
        }

        /// <summary>
        /// Builds each enemy from the enemies group. Unlike the other groups, x and y are used as
        /// written, not multiplied by 4, and StartPosition is copied before properties run. Every
        /// enemy is appended to Enemies without saved-state filtering, and the list is not cleared
        /// first.
        /// </summary>
        private void loadEnemies(XmlDocument doc)
        {
            foreach (XmlNode node in doc.ChildNodes[0].ChildNodes)
            {
                // EnemyTypes.ReturnEnemy creates the instance for the name attribute; the name
                // must be one the factory handles.
                Enemy enemy = EnemyTypes.ReturnEnemy(node.Attributes["name"].Value.ToString());

                // Enemy coordinates are kept as written, so x 320 stays 320.
                enemy.Position.X = int.Parse(node.Attributes["x"].Value.ToString());
                enemy.Position.Y = int.Parse(node.Attributes["y"].Value.ToString());

                // StartPosition holds the file position even if a property such as velocity
                // changes later.
                enemy.StartPosition = new Vector2(enemy.Position.X, enemy.Position.Y);

                // Per-type start state that does not depend on properties.
                if (node.Attributes["name"].Value.ToString() == "SlimeSkeleton")
                {
                    ((SlimeSkeleton)enemy).currentAnimation = SlimeSkeleton.Animations.walk;
                }
                else if (node.Attributes["name"].Value.ToString() == "ClawBot")
                {
                    ((ClawBot)enemy).startX = (int)enemy.Position.X;
                }

                // Properties apply in file order. Type-specific names cast enemy and throw
                // InvalidCastException on an enemy of another type.
                if (node.ChildNodes.Count > 0)
                {
                    foreach (XmlNode subNode in node.ChildNodes[0].ChildNodes)
                    {
                        switch (subNode.Attributes["name"].Value.ToString())
                        {
                            // Shared fields: size, depth, velocity, radius and speed.
                            case "sizeX":
                                enemy.Size.X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "sizeY":
                                enemy.Size.Y = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                continue;

                            case "zDepth":
                                enemy.Zdepth = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                continue;

                            case "velocityX":
                                enemy.Velocity.X = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                continue;

                            case "velocityY":
                                enemy.Velocity.Y = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                continue;

                            case "radius":
                                enemy.Radius = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                continue;

                            case "speed":
                                enemy.Speed = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                continue;

                            // LightningRobot has its own radius field. LRattackRadius instead sets
                            // the shared Radius, the same field that the radius property sets, so
                            // whichever comes last wins.
                            case "LRradius":
                                ((LightningRobot)enemy).radius = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "LRattackRadius":
                                enemy.Radius = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            // BasicSlime direction code and rotation.
                            case "directionBS":
                                ((BasicSlime)enemy).direction = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "rotationBS":
                                ((BasicSlime)enemy).rotation = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                continue;

                            // These set Velocity like velocityX and velocityY. startVelocityYBS
                            // also stores the whole Velocity as startVelocity, so startVelocityXBS
                            // must come before it to be included.
                            case "startVelocityXBS":
                                enemy.Velocity.X = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                continue;

                            case "startVelocityYBS":
                                enemy.Velocity.Y = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                ((BasicSlime)enemy).startVelocity = enemy.Velocity;
                                continue;

                            // Spawner settings for SlimeDropper, then SlimePuddleSpawn,
                            // HelperBotContainer, BombDropperSpawn and SlimeSkeletonSpawn: drop
                            // amount, wait time and, where present, total count or direction.
                            case "SDdropAmount":
                                ((SlimeDropper)enemy).dropAmount = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "SDwaitTime":
                                ((SlimeDropper)enemy).waitTime = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "SDtotalEnemies":
                                ((SlimeDropper)enemy).totalEnemies = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "SPdropAmount":
                                ((SlimePuddleSpawn)enemy).dropAmount = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "SPwaitTime":
                                ((SlimePuddleSpawn)enemy).waitTime = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "SPtotalEnemies":
                                ((SlimePuddleSpawn)enemy).totalEnemies = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            // Reads a number that may have a fraction and truncates it, so 2.9
                            // becomes 2. Codes 1, 2 and 3 give rotations of -π/2, π and π/2
                            // radians, and any other code gives 0.
                            case "WBrotation":

                                int temp = (int)float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                if (temp == 1)
                                {
                                    ((WallBot)enemy).rotation = (float)Math.PI * -0.5f;
                                }
                                else if (temp == 2)
                                {
                                    ((WallBot)enemy).rotation = (float)Math.PI;
                                }
                                else if (temp == 3)
                                {
                                    ((WallBot)enemy).rotation = (float)Math.PI * 0.5f;
                                }
                                else
                                {
                                    ((WallBot)enemy).rotation = 0;
                                }

                                continue;

                            // WallBot path ends, used as written.
                            case "WBstartPositionX":
                                ((WallBot)enemy).startPosition.X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "WBstartPositionY":
                                ((WallBot)enemy).startPosition.Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "WBendPositionX":
                                ((WallBot)enemy).endPosition.X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "WBendPositionY":
                                ((WallBot)enemy).endPosition.Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "HBCdropAmount":
                                ((HelperBotContainer)enemy).dropAmount = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "HBCwaitTime":
                                ((HelperBotContainer)enemy).waitTime = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "BDdropAmount":
                                ((BombDropperSpawn)enemy).dropAmount = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "BDwaitTime":
                                ((BombDropperSpawn)enemy).waitTime = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "BDdirection":
                                ((BombDropperSpawn)enemy).direction = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "SSSdropAmount":
                                ((SlimeSkeletonSpawn)enemy).dropAmount = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "SSSwaitTime":
                                ((SlimeSkeletonSpawn)enemy).waitTime = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "SSStotalEnemies":
                                ((SlimeSkeletonSpawn)enemy).totalEnemies = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            // WallCanon rotation is stored as the integer given, not mapped
                            // through codes like WallBot's.
                            case "WCrotation":
                                ((WallCanon)enemy).rotation = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "WCwaitTimer":
                                ((WallCanon)enemy).waitTimer = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            // These names match MovingPlatform's in loadLevelObjects, but here
                            // they cast to HoverBotPlatform. The two switches are separate, so
                            // there is no clash.
                            case "endPositionX":
                                ((HoverBotPlatform)enemy).endPosition.X = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "endPositionY":
                                ((HoverBotPlatform)enemy).endPosition.Y = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "maxSpeed":
                                ((HoverBotPlatform)enemy).MAX_SPEED = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            // Remaining single settings for SlimeVatJumper, Tank, SlimeBat and
                            // LaserEyeMiniTank.
                            case "SVJonStep":
                                ((SlimeVatJumper)enemy).onStep = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "stationary":
                                ((Tank)enemy).stationary = Boolean.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "heightRadius":
                                ((SlimeBat)enemy).heightRadius = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;

                            case "LEMTcount":
                                ((LaserEyeMiniTank)enemy).laserCount = int.Parse(subNode.Attributes["value"].Value.ToString());
                                continue;
                            case "LEMTspeed":
                                ((LaserEyeMiniTank)enemy).rotationSpeed = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                continue;

                            // Unknown names are skipped.
                            default:
                                continue;
                        }
                    }
                }

                // Every enemy read is added, in file order.
                Enemies.Add(enemy);
            }
        }

        /// <summary>
        /// Reads the lights group. An object named darkLevelController sets the game-wide darkness
        /// value. Every other object becomes a Light from LightTypes, with its position multiplied
        /// by 4 and its properties applied in file order.
        /// </summary>
        private void loadLights(XmlDocument doc)
        {
            foreach (XmlNode node in doc.ChildNodes[0].ChildNodes)
            {
                // This local hides the name field inside the loop, so the comparisons here use the
                // object's name, not the map's.
                string name = node.Attributes["name"].Value.ToString();

                if (name == "darkLevelController")
                {
                    if(node.ChildNodes.Count > 0)
                    foreach(XmlNode subNode in node.ChildNodes[0].ChildNodes)
                    {
                        switch(subNode.Attributes["name"].Value.ToString())
                        {
                            // Writes the static Game1.darkLevel, shared by the whole game rather
                            // than stored on this level. break only leaves the switch, and other
                            // property names are ignored.
                            case "darkLevel":
                                Game1.darkLevel = int.Parse(subNode.Attributes["value"].Value.ToString());
                                break;
                        }
                    }
                }
                else
                {
                    // LightTypes.ReturnTile builds a light for the name; defaults not overridden
                    // below come from it.
                    Light light = LightTypes.ReturnTile(name);

                    // Same times-4 scaling as for level objects, so 25 becomes 100.
                    light.position.X = ((int.Parse(node.Attributes["x"].Value.ToString())) * 4);
                    light.position.Y = ((int.Parse(node.Attributes["y"].Value.ToString())) * 4);


                    if (node.ChildNodes.Count > 0)

                        foreach (XmlNode subNode in node.ChildNodes[0].ChildNodes)
                        {

                            switch (subNode.Attributes["name"].Value.ToString())
                            {
                                // Each case leaves the switch with break. Unknown names fall out
                                // with no effect, and the loop moves to the next property.
                                case "height":
                                    {
                                        light.height = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                case "width":
                                    {
                                        light.width = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                // Sets both the current and the starting frame; a later
                                // startRandom can replace the current frame.
                                case "startFrame":
                                    {
                                        light.frame = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        light.startFrame = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                case "totalFrames":
                                    {
                                        light.totalFrames = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                case "fps":
                                    {
                                        light.fps = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                case "rotation":
                                    {
                                        light.rotation = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                        break;
                                    }
                                // Convert.ToBoolean on a string accepts True or False in any case
                                // and throws FormatException otherwise.
                                case "doesRotate":
                                    {
                                        light.doesRotate = Convert.ToBoolean(subNode.Attributes["value"].Value.ToString());
                                        break;
                                    }
                                case "rotationSpeed":
                                    {
                                        light.rotationSpeed = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                        break;
                                    }
                                case "flickerPercent":
                                    {
                                        light.flickerPercent = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                case "pingPong":
                                    {
                                        light.pingPong = Convert.ToBoolean(subNode.Attributes["value"].Value.ToString());
                                        break;
                                    }
                                case "flipHorizontally":
                                    {
                                        light.flipHorizontally = Convert.ToBoolean(subNode.Attributes["value"].Value.ToString());
                                        break;
                                    }
                                case "flipVertically":
                                    {
                                        light.flipVertically = Convert.ToBoolean(subNode.Attributes["value"].Value.ToString());
                                        break;
                                    }
                                // With startRandom true, frame and lightTimer are drawn from [0,
                                // totalFrames) and [0, pauseOn), using the values read so far. If
                                // those properties come later in the file, the light's earlier
                                // values are used instead. Random.Next with both bounds 0 returns
                                // 0.
                                case "startRandom":
                                    {
                                        light.startRandom = Convert.ToBoolean(subNode.Attributes["value"].Value.ToString());

                                        if (Convert.ToBoolean(subNode.Attributes["value"].Value.ToString()))
                                        {
                                            light.frame = Game1.RandomNumber.Next(0, light.totalFrames);
                                            light.lightTimer = Game1.RandomNumber.Next(0, light.pauseOn);
                                        }

                                        break;
                                    }
                                // x and y replace the scaled position with raw values that are not
                                // multiplied by 4.
                                case "x":
                                    {
                                        light.position.X = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                case "y":
                                    {
                                        light.position.Y = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                // A comma list of frame indices such as 0,1,2,1. Two or more
                                // entries also set totalFrames to the entry count, while a single
                                // entry leaves totalFrames as it was. An empty entry, as from a
                                // trailing comma, makes Int32.Parse throw.
                                case "frameOrder":
                                    {
                                        light.frameOrder = Array.ConvertAll(subNode.Attributes["value"].Value.ToString().Split(',').ToArray(), Int32.Parse);
                                        if (light.frameOrder.Length > 1)
                                        {
                                            light.totalFrames = light.frameOrder.Length;
                                        }
                                        break;
                                    }
                                case "intensity":
                                    {
                                        light.intensity = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                case "opacity":
                                    {
                                        light.opacity = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                        break;
                                    }
                                // Colour channels are parsed as bytes, so values outside 0 to 255
                                // throw OverflowException.
                                case "colorR":
                                    {
                                        light.colour.R = (byte.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                case "colorG":
                                    {
                                        light.colour.G = (byte.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                case "colorB":
                                    {
                                        light.colour.B = (byte.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                // Pause lengths and fade rates. startRandom reads pauseOn, so the
                                // order in the file matters.
                                case "pauseOn":
                                    {
                                        light.pauseOn = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                case "pauseOff":
                                    {
                                        light.pauseOff = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                case "fadeInSpeed":
                                    {
                                        light.fadeInSpeed = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                        break;
                                    }
                                case "fadeOutSpeed":
                                    {
                                        light.fadeOutSpeed = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                        break;
                                    }
                                // The opacity bounds are integers here, while opacity itself is a
                                // float.
                                case "minOpacity":
                                    {
                                        light.minOpacity = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                case "maxOpacity":
                                    {
                                        light.maxOpacity = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                        break;
                                    }
                                // Parallax factors stored on the light itself.
                                case "scrollPercentX":
                                    {
                                        light.scrollPercent.X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        break;
                                    }
                                case "scrollPercentY":
                                    {
                                        light.scrollPercent.Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                        break;
                                    }

                            }
                        }

                    // Only real lights are added; the controller never is.
                    Lights.Add(light); 
                }
            }
        }

        /// <summary>
        /// Builds each AnimTile of the animated-tiles group through AnimatedTileTypes, multiplying
        /// its position by 4 and applying properties in file order. It mirrors loadLights, with
        /// extra collision, offset, depth and dim settings. Appending to AnimatedTiles before
        /// populateUsingGrid runs puts file tiles ahead of generated ones.
        /// </summary>
        private void loadAnimatedTiles(XmlDocument doc)
        {
            foreach (XmlNode node in doc.ChildNodes[0].ChildNodes)
            {
                // The type name must be one AnimatedTileTypes handles; the name is compared again
                // after the properties.
                AnimTile animT = AnimatedTileTypes.ReturnTile(node.Attributes["name"].Value.ToString());

                // Same times-4 scaling as for objects and lights.
                animT.position.X = ((int.Parse(node.Attributes["x"].Value.ToString())) * 4);
                animT.position.Y = ((int.Parse(node.Attributes["y"].Value.ToString())) * 4);

                if (node.ChildNodes.Count > 0)

                    foreach (XmlNode subNode in node.ChildNodes[0].ChildNodes)
                    {

                        // break leaves this switch only. Unknown names have no effect.
                        switch (subNode.Attributes["name"].Value.ToString())
                        {
                            case "height":
                                {
                                    animT.height = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                    break;
                                }
                            case "width":
                                {
                                    animT.width = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                    break;
                                }
                            case "startFrame":
                                {
                                    // Sets both the current and the starting frame; startRandom or
                                    // the special name below may replace the current frame.
                                    animT.frame = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                    animT.startFrame = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                    break;
                                }
                            case "totalFrames":
                                {
                                    animT.totalFrames = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                    break;
                                }
                            case "fps":
                                {
                                    animT.fps = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                    break;
                                }
                            case "rotation":
                                {
                                    animT.rotation = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                    break;
                                }
                            case "doesRotate":
                                {
                                    animT.doesRotate = Convert.ToBoolean(subNode.Attributes["value"].Value.ToString());
                                    break;
                                }
                            case "rotationSpeed":
                                {
                                    animT.rotationSpeed = (float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                                    break;
                                }
                            case "flickerPercent":
                                {
                                    animT.flickerPercent = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                    break;
                                }
                            case "pingPong":
                                {
                                    animT.pingPong = Convert.ToBoolean(subNode.Attributes["value"].Value.ToString());
                                    break;
                                }
                            // collidable flag, with collHeight and collWidth further down.
                            case "collidable":
                                {
                                    animT.collidable = Convert.ToBoolean(subNode.Attributes["value"].Value.ToString());
                                    break;
                                }
                            case "flipHorizontally":
                                {
                                    animT.flipHorizontally = Convert.ToBoolean(subNode.Attributes["value"].Value.ToString());
                                    break;
                                }
                            case "flipVertically":
                                {
                                    animT.flipVertically = Convert.ToBoolean(subNode.Attributes["value"].Value.ToString());
                                    break;
                                }
                            // Depth as a float, parsed with the invariant culture.
                            case "zDepth":
                                {
                                    animT.zDepth = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    break;
                                }
                            // Random start frame in [0, totalFrames), using totalFrames as read so
                            // far.
                            case "startRandom":
                                {
                                    animT.startRandom = Convert.ToBoolean(subNode.Attributes["value"].Value.ToString());

                                    if (Convert.ToBoolean(subNode.Attributes["value"].Value.ToString()))
                                    {
                                        animT.frame = Game1.RandomNumber.Next(0, animT.totalFrames);
                                    }

                                    break;
                                }
                            // Offsets add to whatever offset the tile type already has rather than
                            // replacing it, so two offsetX entries add up.
                            case "offsetX":
                                {
                                    animT.offset.X += int.Parse(subNode.Attributes["value"].Value.ToString());
                                    break;
                                }
                            case "offsetY":
                                {
                                    animT.offset.Y += int.Parse(subNode.Attributes["value"].Value.ToString());
                                    break;
                                }
                            // Same rules as for lights: two or more entries set totalFrames to the
                            // count.
                            case "frameOrder":
                                {
                                    animT.frameOrder = Array.ConvertAll(subNode.Attributes["value"].Value.ToString().Split(',').ToArray(), Int32.Parse);
                                    if (animT.frameOrder.Length > 1)
                                    {
                                        animT.totalFrames = animT.frameOrder.Length;
                                    }
                                    break;
                                }
                            case "collHeight":
                                {
                                    animT.collHeight = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                    break;
                                }
                            case "collWidth":
                                {
                                    animT.collWidth = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                    break;
                                }
                            case "dim":
                                {
                                    animT.dim = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                    break;
                                }
                            // Opacity here is parsed as an integer, unlike the float value for
                            // lights.
                            case "opacity":
                                {
                                    animT.opacity = (int.Parse(subNode.Attributes["value"].Value.ToString()));
                                    break;
                                }
                            case "scrollPercentX":
                                {
                                    animT.scrollPercent.X = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    break;
                                }
                            case "scrollPercentY":
                                {
                                    animT.scrollPercent.Y = float.Parse(subNode.Attributes["value"].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                                    break;
                                }

                        }
                    }

                // This one tile type always gets a random frame after the properties, which
                // overrides any startFrame.
                if (node.Attributes["name"].Value.ToString() == "window-star-95x1-10")
                {
                    animT.frame = Game1.RandomNumber.Next(0, animT.totalFrames);
                }

                // File tiles are appended in file order.
                AnimatedTiles.Add(animT);
            }
        }

        /// <summary>
        /// Reads a layer element into a [height, width] int grid. The element's second and third
        /// attributes are taken as width and height. The children of its first child are the cells,
        /// each holding the id in its first attribute, and cells fill the grid row by row.
        /// </summary>
        private static int[,] loadCollisionLayer(XmlDocument doc)
        {
            // Replaced a few lines below once the size is known.
            int[,] grid = new int[2, 1];

            // Attribute positions, not names, are used, so the layer element's second and third
            // attributes must be width and height.
            int width = int.Parse(doc.ChildNodes[0].Attributes[1].Value);
            int height = int.Parse(doc.ChildNodes[0].Attributes[2].Value);
            grid = new int[height, width];

            int gridIndex = 0;
            // Cell k goes to row k / width and column k % width, so with width 30, cell 65 lands
            // at row 2, column 5. There must be at least width * height cell elements.
            for (int i = 0; i < (height * width); i++)
            {
                // Parsed as unsigned, so ids with the top bit set are accepted. In the default
                // unchecked context, the int cast below turns such ids negative instead of
                // failing.
                uint j = UInt32.Parse(doc.ChildNodes[0].ChildNodes[0].ChildNodes[gridIndex].Attributes[0].Value);
                gridIndex++;

                // Nonzero ids are kept as read; only the value 1 is treated specially, by
                // populateUsingGrid.
                if (j != 0)
                {
                    grid[i / width, i % width] = (int)j;
                }
                else
                {
                    grid[i / width, i % width] = 0;
                }
            }

            return grid;
        }

        /// <summary>
        /// Reads one tile layer into [row][column][4] arrays and records whether the layer has any
        /// tile. The three top bits of each id are flags: bit 31 goes to index 1, bit 30 to index 2
        /// and bit 29 to index 3, and the id with those bits cleared goes to index 0. It writes
        /// EmptyLayer[levelNum - 1], so levelNum must be 1 to 9.
        /// </summary>
        private static int[][][] loadSpriteLayer(XmlDocument doc, int levelNum)
        {
            int[][][] grid;

            // Width and height come from the same attribute positions as in loadCollisionLayer.
            int width = int.Parse(doc.ChildNodes[0].Attributes[1].Value);
            int height = int.Parse(doc.ChildNodes[0].Attributes[2].Value);
            // Jagged arrays, with each cell a fresh int[4] of zeros.
            grid = new int[height][][];
            for (int i = 0; i < height; i++)
            {
                grid[i] = new int[width][];
                for (int j = 0; j < width; j++)
                {
                    grid[i][j] = new int[4];
                }
            }

            int gridIndex = 0;
            // Stays true until a cell with a nonzero id is seen.
            bool emptyLayer = true;
            for (int i = 0; i < (height * width); i++)
            {
                // Raw id, possibly carrying flag bits.
                uint tileNumber = UInt32.Parse(doc.ChildNodes[0].ChildNodes[0].ChildNodes[gridIndex].Attributes[0].Value);
                gridIndex++; 

                // tileNum stays 0 until a flag bit is seen. Each flag step clears its bit from
                // tileNum, starting from the raw id the first time.
                int tileNum = 0;
                int vertFilp = 0, horFlip = 0, flip90 = 0;
                              

                // Tests bit 31 alone. For 0x80000005 this gives vertFilp 1 and tileNum 5.
                vertFilp = (int)(tileNumber & ~(Int32.MaxValue));
                if (vertFilp != 0)
                {
                    vertFilp = 1;
                    if (tileNum != 0)
                    {
                        tileNum &= Int32.MaxValue;
                    }
                    else
                    {
                        tileNum = (int)tileNumber & Int32.MaxValue;
                    }
                }

                // Tests bit 30.
                horFlip = (int)tileNumber & 0x40000000;
                if (horFlip != 0)
                {
                    horFlip = 1;
                    if (tileNum != 0)
                    {
                        tileNum &= ~(0x40000000);
                    }
                    else
                    {
                        tileNum = (int)tileNumber & ~(0x40000000);
                    }
                }

                // Tests bit 29. For 0x60000007, bit 30 gives tileNum 0x20000007, then this step
                // clears it to 7, with horFlip and flip90 both 1.
                flip90 = (int)tileNumber & 0x20000000;
                if (flip90 != 0)
                {
                    flip90 = 1;
                    if (tileNum != 0)
                    {
                        tileNum &= ~(0x20000000);
                    }
                    else
                    {
                        tileNum = (int)tileNumber & ~(0x20000000);
                    }
                }

                // With no flag bit set, the raw id is the tile number.
                if (tileNum == 0)
                {
                    tileNum = (int)tileNumber;
                }

                // A single nonzero cell marks the layer as not empty, so DrawTiles will walk it.
                if (tileNum != 0)
                {
                    emptyLayer = false;
                }

                // Stored row-major like the collision grid: index 0 holds the id, and indices 1 to
                // 3 hold the flags.
                grid[i / width][i %width][0] = tileNum;
                grid[i / width][i % width][1] = vertFilp;
                grid[i / width][i % width][2] = horFlip;
                grid[i / width][i % width][3] = flip90;

            }

            // Written into the static array that populateLevel replaced at the start of this load.
            EmptyLayer[levelNum - 1] = emptyLayer;

            return grid;
        }

        /// <summary>
        /// Uses the collision grid to set the camera rectangle. It then scans every sprite layer
        /// cell by cell and, for certain tile ids, appends generated animated tiles, lights,
        /// emitters, bombs and random enemies. Maps whose name contains auto use a larger id set
        /// and return early, while others use a smaller set. Every layer must be at least as large
        /// as the given grid, which supplies the loop bounds.
        /// </summary>
        public void populateUsingGrid(int[,] grid)
        {
            int height = grid.GetLength(0);
            int width = grid.GetLength(1);

            // Defaults to the whole grid; narrowed below when a 0 cell is found.
            cameraBoundsHeight = grid.GetLength(0);
            cameraBoundsWidth = grid.GetLength(1);

            // -1 marks the start cell as not found yet. The scans below index with these values,
            // so the grid must contain at least one cell equal to 1.
            int startingX = -1;
            int startingY = -1;

            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    // Row-major search. Only the first 1 sets the start, and later ones are passed
                    // over.
                    if (grid[i, j] == 1)
                    {
                        if (startingX == -1 && startingY == -1)
                        {
                            startingX = j;
                            startingY = i;

                            cameraBoundsWidthStart = j;
                            cameraBoundsHeightStart = i;
                        }
                    }
                }
            }


            // Walks down the start column to the first 0. For example, start row 3 and first 0 at
            // row 15 give a height of 12. Cells holding values other than 0 and 1 count as inside.
            for (int i = startingY; i < height; i++)
            {
                if (grid[i, startingX] == 0)
                {
                    cameraBoundsHeight = (i - startingY);
                    break;
                }
            }

            // The same walk along the start row gives the width.
            for (int i = startingX; i < width; i++)
            {
                if (grid[startingY, i] == 0)
                {
                    cameraBoundsWidth = (i - startingX);
                    break;
                }
            }

            int[][][] tempGrid;

            // name already ends in .tmx here, so any map whose file name contains auto takes this
            // branch.
            if (name.Contains("auto"))
            {
                // z runs over layers 1 to 9, and z - 1 indexes scrollPercent for the generated
                // content.
                for (int z = 1; z < 10; z++)
                    {
                        switch (z)
                        {
                            case 1:
                                tempGrid = Grid_1;
                                break;
                            case 2:
                                tempGrid = Grid_2;
                                break;
                            case 3:
                                tempGrid = Grid_3;
                                break;
                            case 4:
                                tempGrid = Grid_4;
                                break;
                            case 5:
                                tempGrid = Grid_5;
                                break;
                            case 6:
                                tempGrid = Grid_6;
                                break;
                            case 7:
                                tempGrid = Grid_7;
                                break;
                            case 8:
                                tempGrid = Grid_8;
                                break;
                            case 9:
                                tempGrid = Grid_9;
                                break;
                            default:
                                // Not reached for z from 1 to 9; it only ensures tempGrid is
                                // assigned on every path.
                                tempGrid = new int[0][][];
                                break;
                        }

                    // The loop bounds come from the collision grid, so a sprite layer smaller than
                    // it throws IndexOutOfRangeException.
                    for (int i = 0; i < height; i++)
                    {

                        for (int j = 0; j < width; j++)
                        {
                            // Each id below is matched on index 0 only, so flip flags do not
                            // matter. Id 11581 adds four drip tiles near the cell's bottom right,
                            // at x offsets 44, 48, 56 and 60 and y offset 40 for a TILESIZE of 64.
                            if(tempGrid[i][j][0] == 11581)
                            {
                                AnimTile blahF = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                // Marks the tile as generated; every tile created in this method
                                // is marked this way.
                                blahF.dontsave = true;
                                blahF.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE - TILESIZE / 4 - TILESIZE / 16, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                // For drips, the layer's scroll factor goes into offset, whereas
                                // the other generated tiles receive it in scrollPercent.
                                blahF.offset = scrollPercent[z - 1];
                                // Drips use a fixed depth of 100 rather than a depth from the
                                // layer.
                                blahF.zDepth = 100;
                                // Random.Next's upper bound is exclusive, so this picks 0 to
                                // totalFrames - 2. A type with 0 frames would make the bound -1
                                // and throw.
                                blahF.frame = Game1.RandomNumber.Next(0, blahF.totalFrames - 1);
                                blahF.fps = 30;

                                AnimTile blahS = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahS.dontsave = true;
                                blahS.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE - TILESIZE / 4, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahS.offset = scrollPercent[z - 1];
                                blahS.zDepth = 100;
                                blahS.frame = Game1.RandomNumber.Next(0, blahS.totalFrames - 1);
                                // Every drip of one cell shares the first one's 30 fps.
                                blahS.fps = blahF.fps;

                                AnimTile blahT = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahT.dontsave = true;
                                blahT.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE - TILESIZE / 8, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahT.offset = scrollPercent[z - 1];
                                blahT.zDepth = 100;
                                blahT.frame = Game1.RandomNumber.Next(0, blahS.totalFrames - 1);
                                blahT.fps = blahF.fps;

                                AnimTile blahTw = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahTw.dontsave = true;
                                blahTw.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE - TILESIZE / 16, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahTw.offset = scrollPercent[z - 1];
                                blahTw.zDepth = 100;
                                blahTw.frame = Game1.RandomNumber.Next(0, blahS.totalFrames - 1);
                                blahTw.fps = blahF.fps;

                                // All four are added only after they are built, in this order.
                                AnimatedTiles.Add(blahF);
                                AnimatedTiles.Add(blahS);
                                AnimatedTiles.Add(blahT);
                                AnimatedTiles.Add(blahTw);
                            }
                            else if (tempGrid[i][j][0] == 11582)
                            {
                                // Id 11582 adds ten drips spread across the cell, at x offsets 4,
                                // 8, 16, 20, 28, 32, 40, 44, 52 and 56.
                                AnimTile blahF = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahF.dontsave = true;
                                blahF.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 16, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahF.offset = scrollPercent[z - 1];
                                blahF.zDepth = 100;
                                blahF.frame = Game1.RandomNumber.Next(0, blahF.totalFrames - 1);
                                blahF.fps = 30;

                                AnimTile blahFf = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahFf.dontsave = true;
                                blahFf.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 8, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahFf.offset = scrollPercent[z - 1];
                                blahFf.zDepth = 100;
                                blahFf.frame = Game1.RandomNumber.Next(0, blahFf.totalFrames - 1);
                                blahFf.fps = blahF.fps;

                                AnimTile blahS = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahS.dontsave = true;
                                blahS.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 4, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahS.offset = scrollPercent[z - 1];
                                blahS.zDepth = 100;
                                blahS.frame = Game1.RandomNumber.Next(0, blahFf.totalFrames - 1);
                                blahS.fps = blahF.fps;

                                AnimTile blahSs = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahSs.dontsave = true;
                                blahSs.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 4 + TILESIZE / 16, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahSs.offset = scrollPercent[z - 1];
                                blahSs.zDepth = 100;
                                blahSs.frame = Game1.RandomNumber.Next(0, blahFf.totalFrames - 1);
                                blahSs.fps = blahF.fps;
                                
                                AnimTile blahT = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahT.dontsave = true;
                                blahT.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2 - TILESIZE / 16, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahT.offset = scrollPercent[z - 1];
                                blahT.zDepth = 100;
                                blahT.frame = Game1.RandomNumber.Next(0, blahFf.totalFrames - 1);
                                blahT.fps = blahF.fps;

                                AnimTile blahTt = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahTt.dontsave = true;
                                blahTt.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahTt.offset = scrollPercent[z - 1];
                                blahTt.zDepth = 100;
                                blahTt.frame = Game1.RandomNumber.Next(0, blahFf.totalFrames - 1);
                                blahTt.fps = blahF.fps;

                                AnimTile blahTw = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahTw.dontsave = true;
                                blahTw.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2 + TILESIZE / 8, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahTw.offset = scrollPercent[z - 1];
                                blahTw.zDepth = 100;
                                blahTw.frame = Game1.RandomNumber.Next(0, blahFf.totalFrames - 1);
                                blahTw.fps = blahF.fps;


                                AnimTile blahTh = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahTh.dontsave = true;
                                blahTh.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2 + TILESIZE / 8 + TILESIZE / 16, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahTh.offset = scrollPercent[z - 1];
                                blahTh.zDepth = 100;
                                blahTh.frame = Game1.RandomNumber.Next(0, blahFf.totalFrames - 1);
                                blahTh.fps = blahF.fps;

                                AnimTile blahF5 = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahF5.dontsave = true;
                                blahF5.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE - TILESIZE / 8 - TILESIZE / 16, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahF5.offset = scrollPercent[z - 1];
                                blahF5.zDepth = 100;
                                blahF5.frame = Game1.RandomNumber.Next(0, blahFf.totalFrames - 1);
                                blahF5.fps = blahF.fps;

                                AnimTile blahTe = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahTe.dontsave = true;
                                blahTe.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE - TILESIZE / 8, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahTe.offset = scrollPercent[z - 1];
                                blahTe.zDepth = 100;
                                blahTe.frame = Game1.RandomNumber.Next(0, blahFf.totalFrames - 1);
                                blahTe.fps = blahF.fps;

                                AnimatedTiles.Add(blahF);
                                AnimatedTiles.Add(blahFf);
                                AnimatedTiles.Add(blahS);
                                AnimatedTiles.Add(blahSs);
                                AnimatedTiles.Add(blahT);
                                AnimatedTiles.Add(blahTt);
                                AnimatedTiles.Add(blahTw);
                                AnimatedTiles.Add(blahTh);
                                AnimatedTiles.Add(blahF5);
                                AnimatedTiles.Add(blahTe);
                            }
                            else if (tempGrid[i][j][0] == 11583)
                            {
                                // Id 11583 adds four drips near the left edge, at x offsets 0, 4,
                                // 12 and 16.
                                AnimTile blahF = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahF.dontsave = true;
                                blahF.position = new Vector2(j * TILESIZE, i * TILESIZE)+ new Vector2(0, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahF.offset = scrollPercent[z - 1];
                                blahF.zDepth = 100;
                                blahF.frame = Game1.RandomNumber.Next(0, blahF.totalFrames - 1);
                                blahF.fps = 30;

                                AnimTile blahFf = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahFf.dontsave = true;
                                blahFf.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 16, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahFf.offset = scrollPercent[z - 1];
                                blahFf.zDepth = 100;
                                blahFf.frame = Game1.RandomNumber.Next(0, blahFf.totalFrames - 1);
                                blahFf.fps = blahF.fps;

                                AnimTile blahS = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahS.dontsave = true;
                                blahS.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 8 + TILESIZE / 16, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahS.offset = scrollPercent[z - 1];
                                blahS.zDepth = 100;
                                blahS.frame = Game1.RandomNumber.Next(0, blahFf.totalFrames - 1);
                                blahS.fps = blahF.fps;

                                AnimTile blahSs = AnimatedTileTypes.ReturnTile("slimeDrips/slimeDrip5-1x44-14");
                                blahSs.dontsave = true;
                                blahSs.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 4, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                blahSs.offset = scrollPercent[z - 1];
                                blahSs.zDepth = 100;
                                blahSs.frame = Game1.RandomNumber.Next(0, blahFf.totalFrames - 1);
                                blahSs.fps = blahF.fps;

                                AnimatedTiles.Add(blahF);
                                AnimatedTiles.Add(blahFf);
                                AnimatedTiles.Add(blahS);
                                AnimatedTiles.Add(blahSs);
                            }

                            else if (tempGrid[i][j][0] == 3064)
                            {
                                // Id 3064 adds one animated tile at offset (56, 72) from the cell
                                // corner.
                                AnimTile tile = AnimatedTileTypes.ReturnTile("corridorBG-38x46-4");
                                tile.dontsave = true;
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE - TILESIZE / 8, TILESIZE + TILESIZE / 8);
                                tile.scrollPercent = scrollPercent[z - 1];
                                // Depth in the band z * 11: layer 2 gives 22 plus a random
                                // fraction from 0 to 0.999, so tiles generated on one layer rarely
                                // share an exact depth.
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                // Here the upper bound is totalFrames, so any frame can be chosen.
                                tile.frame = Game1.RandomNumber.Next(0, tile.totalFrames);
                                tile.fps = 7;
                                tile.dim = 1;

                                AnimatedTiles.Add(tile);
                            }
                            else if(tempGrid[i][j][0] == 11463)
                            {
                                // Id 11463 adds a green smoke emitter over the cell, inset 4
                                // pixels and 52 pixels square.
                                Emitor emitter = new Emitor(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 16, TILESIZE / 16), new Vector2((TILESIZE - TILESIZE / 8 - TILESIZE / 16), (TILESIZE - TILESIZE / 8 - TILESIZE / 16)));
                                emitter.emitorType = SYSAZA.Emitor.EmitorTypes.greenSmoke;
                                emitter.Zdepth = 100;
                                LevelObjects.Add(emitter);
                                // Settings are assigned after Add. The list holds the same
                                // instance, so they still take effect.
                                emitter.intensity = 1;
                                emitter.speed = 2;
                                emitter.particleSpeed = 3;
                                // Generated emitters are flagged with save false, as are the other
                                // generated objects and enemies here.
                                emitter.save = false;
                            }
                            else if (tempGrid[i][j][0] == 5057)
                            {
                                // Id 5057 adds a smoke emitter at offset (12, 12), sized 44 by 40.
                                Emitor emitter = new Emitor(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 8 + TILESIZE / 16, TILESIZE / 8 + TILESIZE / 16), new Vector2((TILESIZE - TILESIZE / 4 - TILESIZE / 16), (TILESIZE - TILESIZE / 4 - TILESIZE / 8)));
                                emitter.emitorType = SYSAZA.Emitor.EmitorTypes.smoke;
                                emitter.Zdepth = 100;
                                LevelObjects.Add(emitter);
                                emitter.intensity = 1;
                                emitter.speed = 2;
                                emitter.particleSpeed = 3;
                                emitter.save = false;
                            }
                            else if (tempGrid[i][j][0] == 11464)
                            {
                                // Id 11464 adds a light 144 pixels left of the cell corner.
                                Light light = LightTypes.ReturnTile("corridorLight-87x56");
                                light.dontsave = true;
                                light.position = new Vector2(j * TILESIZE, i * TILESIZE)+ new Vector2(-TILESIZE * 2 - TILESIZE / 4, 0);
                                light.intensity = 1;
                                light.fadeInSpeed = 2;
                                light.fadeOutSpeed = 2;
                                // minOpacity 255 and maxOpacity 140 are set exactly as the
                                // file-loaded lights would receive them.
                                light.minOpacity = 255;
                                light.maxOpacity = 140;
                                light.flickerPercent = 25;
                                Lights.Add(light);
                            }
                            else if(tempGrid[i][j][0] == 3785)
                            {
                                // Ids 3785 and 3795 add the same tile at x 32 or x 48, with the
                                // second mirrored. Both use depth 11, dim 195 and ping-pong
                                // playback.
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/bigSideGoldLight-12x17-3");
                                tile.dontsave = true;
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.dim = 195;
                                tile.zDepth = 11;
                                tile.fps = 4;
                                tile.frame = Game1.RandomNumber.Next(0, tile.totalFrames - 1);
                                tile.pingPong = true;
                                AnimatedTiles.Add(tile);
                            }
                            else if(tempGrid[i][j][0] == 3795)
                            {
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/bigSideGoldLight-12x17-3");
                                tile.dontsave = true;
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE -TILESIZE/4, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.dim = 195;
                                tile.zDepth = 11;
                                tile.fps = 4;
                                tile.frame = Game1.RandomNumber.Next(0, tile.totalFrames - 1);
                                tile.pingPong = true;
                                tile.flipHorizontally = true;
                                AnimatedTiles.Add(tile);
                            }
                            else if (tempGrid[i][j][0] == 3849)
                            {
                                // Ids 3849 and 4329 place the same tile one cell to the right.
                                // 3849 uses depth 11 and dim 195, while 4329 uses a depth from the
                                // layer. startRandom is only set as a flag here, without choosing
                                // a frame, unlike the load path where it picks one at once.
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/goldMiddleBig-32x15-2");
                                tile.dontsave = true;
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.dim = 195;
                                tile.zDepth = 11;
                                tile.fps = 4;
                                tile.startRandom = true;
                                tile.pingPong = true;
                                AnimatedTiles.Add(tile);
                            }
                            else if(tempGrid[i][j][0] == 4329)
                            {
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/goldMiddleBig-32x15-2");
                                tile.dontsave = true;
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                tile.scrollPercent =scrollPercent[z - 1];
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                tile.fps = 4;
                                tile.startRandom = true;
                                tile.pingPong = true;

                                AnimatedTiles.Add(tile);
                            }
                             else if(tempGrid[i][j][0] == 3905)
                            {
                                // Ids 3905, 4385, 3915 and 4395 use the same side tile at y 24.
                                // 3915 and 4395 sit at x 40 and are mirrored, and only 3905 and
                                // 3915 are dimmed to 195.
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/goldLightSide-17x6-15");
                                tile.dontsave = true;
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 4, TILESIZE / 4 + TILESIZE / 8);
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.dim = 195;
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                tile.fps = 10;
                                tile.startRandom = true;

                                 AnimatedTiles.Add(tile);
                            }
                            else if (tempGrid[i][j][0] == 4385)
                            {
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/goldLightSide-17x6-15");
                                tile.dontsave = true;
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 4, TILESIZE / 4 + TILESIZE / 8);
                                tile.scrollPercent =scrollPercent[z - 1];
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                tile.fps = 10;
                                tile.startRandom = true;

                                AnimatedTiles.Add(tile);
                            }
                           else if(tempGrid[i][j][0] == 3915)
                            {
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/goldLightSide-17x6-15");
                                tile.dontsave = true;
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2 + TILESIZE / 8, TILESIZE / 4 + TILESIZE / 8);
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.dim = 195;
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                tile.fps = 10;
                                tile.startRandom = true;
                                tile.flipHorizontally = true;

                                AnimatedTiles.Add(tile);
                            }
                          else if(tempGrid[i][j][0] == 4395)
                            {
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/goldLightSide-17x6-15");
                                tile.dontsave = true;
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2 + TILESIZE / 8, TILESIZE / 4 + TILESIZE / 8);
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                tile.fps = 10;
                                tile.startRandom = true;
                                tile.flipHorizontally = true;

                                AnimatedTiles.Add(tile);
                            }
                             else if(tempGrid[i][j][0] == 4082||tempGrid[i][j][0] == 4083||tempGrid[i][j][0] == 4085||
                                tempGrid[i][j][0] == 4086||tempGrid[i][j][0] == 4092|| tempGrid[i][j][0] == 4093||
                                tempGrid[i][j][0] == 4095 || tempGrid[i][j][0] == 4096|| tempGrid[i][j][0] == 4098||
                                tempGrid[i][j][0] == 4099)
                            {
                                // Ten ids share one floor panel tile placed at the cell corner.
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/floorPanel-16x9-12");
                                tile.dontsave = true;
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(0, 0);
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                tile.fps = 4;
                                tile.frame = Game1.RandomNumber.Next(0, tile.totalFrames - 1);
                                tile.pingPong = true;

                                AnimatedTiles.Add(tile);
                            }
                            else if (tempGrid[i][j][0] == 4647)
                            {
                                // Id 4647 adds a fan tile drawn 66 pixels left of and 80 pixels
                                // above the cell corner.
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/fan-64x64-6");
                                tile.dontsave = true;
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(-TILESIZE - TILESIZE/32, -TILESIZE - TILESIZE/4);
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                tile.fps = 22;
                                tile.dim = 90;
                                tile.frame = Game1.RandomNumber.Next(0, tile.totalFrames - 1);
                                AnimatedTiles.Add(tile);
                            }
                            else if (tempGrid[i][j][0] == 4810 || tempGrid[i][j][0] == 4812)
                            {
                                // Ids 4810 and 4812 add two blinkers at x 36, one at y 20 and one
                                // at y 40.
                                AnimTile blahT = AnimatedTileTypes.ReturnTile("barracks/flatBlueBlinker-14x3-3");
                                blahT.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2 + TILESIZE / 16, TILESIZE / 4 + TILESIZE / 16);
                                blahT.dontsave = true;
                                blahT.scrollPercent = scrollPercent[z - 1];
                                blahT.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                blahT.fps = 4;
                                blahT.pingPong = true;
                                blahT.frame = Game1.RandomNumber.Next(0, blahT.totalFrames - 1);
                                AnimatedTiles.Add(blahT);

                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/flatBlueBlinker-14x3-3");
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2 + TILESIZE / 16, TILESIZE - TILESIZE / 4 - TILESIZE / 8);
                                tile.dontsave = true;
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                tile.fps = 4;
                                tile.frame = Game1.RandomNumber.Next(0, blahT.totalFrames - 1);
                                tile.pingPong = true;
                                AnimatedTiles.Add(tile);
                            }
                            else if (tempGrid[i][j][0] == 4872)
                            {
                                // Id 4872 adds three blinkers at x 36, at y 4, 24 and 44.
                                AnimTile blahT = AnimatedTileTypes.ReturnTile("barracks/flatBlueBlinker-14x3-3");
                                blahT.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2 + TILESIZE / 16, TILESIZE / 16);
                                blahT.dontsave = true;
                                blahT.scrollPercent = scrollPercent[z - 1];
                                blahT.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                blahT.fps = 4;
                                blahT.pingPong = true;
                                blahT.frame = Game1.RandomNumber.Next(0, blahT.totalFrames - 1);
                                AnimatedTiles.Add(blahT);

                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/flatBlueBlinker-14x3-3");
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2 + TILESIZE / 16, TILESIZE / 4 + TILESIZE / 8);
                                tile.dontsave = true;
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                tile.fps = 4;
                                tile.frame = Game1.RandomNumber.Next(0, blahT.totalFrames - 1);
                                tile.pingPong = true;
                                AnimatedTiles.Add(tile);

                                AnimTile blahF = AnimatedTileTypes.ReturnTile("barracks/flatBlueBlinker-14x3-3");
                                blahF.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2 + TILESIZE / 16, TILESIZE - TILESIZE / 4 - TILESIZE / 16);
                                blahF.dontsave = true;
                                blahF.scrollPercent = scrollPercent[z - 1];
                                blahF.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                blahF.fps = 4;
                                blahF.frame = Game1.RandomNumber.Next(0, blahT.totalFrames - 1);
                                blahF.pingPong = true;
                                AnimatedTiles.Add(blahF);
                            }
                            else if(tempGrid[i][j][0] == 4998 || tempGrid[i][j][0] == 5002)
                            {
                                // Ids 4998 and 5002 add the same tile at (44, 8) or (4, 8), with
                                // the rotation field set to 90.
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/cannister-28x4-13");
                                if (tempGrid[i][j][0] == 4998)
                                {
                                    tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE - TILESIZE / 4 - TILESIZE / 16, TILESIZE / 8);
                                }
                                else
                                {
                                    tile.position = new Vector2(j*TILESIZE, i*TILESIZE)+new Vector2(TILESIZE/16, TILESIZE/8);
                                }
                                tile.dontsave = true;
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                tile.fps = 7;
                                tile.rotation = 90;
                                tile.frame = Game1.RandomNumber.Next(0, tile.totalFrames - 1);
                                AnimatedTiles.Add(tile);
                            }
                          else if (tempGrid[i][j][0] == 4639 || tempGrid[i][j][0] == 4879)
                            {
                                // Ids 4639 and 4879 use the same tile without rotation, at (8, 44)
                                // or (8, 4).
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/cannister-28x4-13");
                                if (tempGrid[i][j][0] == 4639)
                                {
                                    tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE/8, TILESIZE - TILESIZE / 4 - TILESIZE / 16);
                                }
                                else
                                {
                                    tile.position = new Vector2(j * TILESIZE, i * TILESIZE)+new Vector2(TILESIZE/8, TILESIZE/16);
                                }
                                tile.dontsave = true;
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                tile.fps = 7;
                                tile.frame = Game1.RandomNumber.Next(0, tile.totalFrames - 1);
                                AnimatedTiles.Add(tile);
                            }
                            else if (tempGrid[i][j][0] == 5227 ||tempGrid[i][j][0] == 5228)
                            {
                                // Ids 5227 and 5228 add the same tile at (40, 44).
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/stripedGold-12x29-10");
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE)+new Vector2(TILESIZE / 2 + TILESIZE / 8, TILESIZE - TILESIZE / 4 - TILESIZE / 16);
                                tile.dontsave = true;
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                tile.fps = 7;
                                tile.pingPong = true;
                                tile.frame = Game1.RandomNumber.Next(0, tile.totalFrames - 1);
                                AnimatedTiles.Add(tile);
                            }
                            else if (tempGrid[i][j][0] == 4987 || tempGrid[i][j][0] == 5107)
                            {
                                // Ids 4987 and 5107 place one tile at x 48, with y 32 or y 16.
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/flatGold-24x4-7");
                                if (tempGrid[i][j][0] == 4987)
                                {
                                    tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE-TILESIZE/4,TILESIZE/2);
                                }
                                else
                                {
                                    tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE - TILESIZE / 4, TILESIZE/4);
                                }
                                tile.dontsave = true;
                                tile.pingPong = true;
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                tile.fps = 7;
                                tile.frame = Game1.RandomNumber.Next(0, tile.totalFrames - 1);
                                AnimatedTiles.Add(tile);
                            }
                            else if (tempGrid[i][j][0] == 3722||tempGrid[i][j][0] == 3902||tempGrid[i][j][0] == 3739||tempGrid[i][j][0] == 3919||
                                tempGrid[i][j][0] == 4202||tempGrid[i][j][0] == 4382||tempGrid[i][j][0] == 4219|| tempGrid[i][j][0] == 4399)
                            {
                                // Eight ids add a pair of tiles, one upper and one lower, and the
                                // id picks their x and heights. The two if chains are independent,
                                // but each id matches exactly one branch, so both tiles always get
                                // a position.
                                AnimTile blahT = AnimatedTileTypes.ReturnTile("barracks/bgLightPipe-5x5-6");
                                AnimTile blahB = AnimatedTileTypes.ReturnTile("barracks/bgLightPipe-5x5-6");
                                if (tempGrid[i][j][0] == 3722||tempGrid[i][j][0] == 4202)
                                {
                                    blahT.position = new Vector2(j * TILESIZE, i * TILESIZE)+new Vector2(TILESIZE - TILESIZE / 4, TILESIZE/2-TILESIZE/16);
                                    blahB.position = new Vector2(j*TILESIZE, i*TILESIZE) + new Vector2(TILESIZE-TILESIZE/4, TILESIZE-(TILESIZE/16)*3);
                                }
                                else if (tempGrid[i][j][0] == 3902 || tempGrid[i][j][0] == 4382)
                                {
                                    blahT.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE - TILESIZE / 16*3, TILESIZE / 4);
                                    blahB.position = new Vector2(j*TILESIZE, i*TILESIZE)+new Vector2(TILESIZE-(TILESIZE/16)*3, TILESIZE - TILESIZE / 4 - TILESIZE / 16);
                                }
                               if (tempGrid[i][j][0] == 3739 || tempGrid[i][j][0] == 4219)
                                {
                                    blahT.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(-TILESIZE / 16, TILESIZE / 2 - TILESIZE / 16);
                                    blahB.position = new Vector2(j*TILESIZE, i*TILESIZE)+new Vector2(-TILESIZE/16, TILESIZE-(TILESIZE/16)*3);
                                }
                                else if (tempGrid[i][j][0] == 3919 || tempGrid[i][j][0] == 4399)
                                {
                                    blahT.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(-TILESIZE / 8, TILESIZE/4);
                                    blahB.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(-TILESIZE / 8, TILESIZE - TILESIZE / 4 - TILESIZE / 16);
                                }
                                // The 3xxx ids of the eight are dimmed to 186; the 4xxx ids keep
                                // the tile's default dim.
                                if (tempGrid[i][j][0] == 3722 || tempGrid[i][j][0] == 3902||tempGrid[i][j][0] == 3739||tempGrid[i][j][0] == 3919)
                                {
                                    blahT.dim = 186;
                                    blahB.dim = 186;
                                }

                                blahT.dontsave = true;
                                blahT.pingPong = true;
                                blahT.scrollPercent = scrollPercent[z - 1];
                                blahT.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                blahT.fps = 7;
                                blahT.frame = Game1.RandomNumber.Next(0, blahT.totalFrames - 1);
                                AnimatedTiles.Add(blahT);

                                blahB.dontsave = true;
                                blahB.pingPong = true;
                                blahB.scrollPercent = scrollPercent[z - 1];
                                blahB.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                blahB.fps = 7;
                                // The frame bound comes from the upper tile, which is of the same
                                // tile type.
                                blahB.frame = Game1.RandomNumber.Next(0, blahT.totalFrames - 1);
                                AnimatedTiles.Add(blahB);
                            }
                            else if(tempGrid[i][j][0] == 4150||tempGrid[i][j][0] == 4151||tempGrid[i][j][0] == 3670||
                                tempGrid[i][j][0] == 3671)
                            {
                                // Four ids share one tile. 4150 and 3670 sit at the cell's left
                                // edge, while 4151 and 3671 sit at x 32 and are mirrored, and the
                                // 36xx pair is dimmed to 186.
                                AnimTile tile = AnimatedTileTypes.ReturnTile("barracks/bg1x1Lights-8x12-5");

                                if(tempGrid[i][j][0] == 4150||tempGrid[i][j][0] == 3670)
                                {
                                    tile.position = new Vector2(j*TILESIZE, i*TILESIZE) +new Vector2(0, TILESIZE/4);
                                }
                                else
                                {
                                    tile.position = new Vector2(j*TILESIZE, i*TILESIZE)+new Vector2(TILESIZE/2, TILESIZE/4);
                                    tile.flipHorizontally = true;
                                }

                                if (tempGrid[i][j][0] == 3670 || tempGrid[i][j][0] == 3671)
                                {
                                    tile.dim = 186;
                                }
                                tile.dontsave = true;
                                tile.pingPong = true;
                                tile.scrollPercent = scrollPercent[z - 1];
                                tile.zDepth = (z * 11) + ((Game1.RandomNumber.Next(1000)) / 1000f);
                                tile.fps = 7;
                                tile.frame = Game1.RandomNumber.Next(0, tile.totalFrames - 1);
                                AnimatedTiles.Add(tile);
                            }
                            else if(tempGrid[i][j][0] == 6301 || tempGrid[i][j][0] == 6361)
                            {
                                // Ids 6301 and 6361 add a light 72 or 40 pixels left of the cell
                                // corner and 16 pixels down.
                                Light light = LightTypes.ReturnTile("barracks-light-68x43");
                                light.dontsave = true;

                                if (tempGrid[i][j][0] == 6301)
                                {
                                    light.position = new Vector2(j * TILESIZE, i * TILESIZE)+new Vector2(-(TILESIZE+TILESIZE/8), TILESIZE/4);
                                }
                                else
                                {
                                    light.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(-(TILESIZE/2 + TILESIZE / 8), TILESIZE/4);
                                }
                                
                                light.intensity = 2;
                                light.fadeInSpeed = 2;
                                light.fadeOutSpeed = 2;
                                light.minOpacity = 255;
                                light.maxOpacity = 144;
                                Lights.Add(light);
                            }
                            else if(tempGrid[i][j][0] == 6303 || tempGrid[i][j][0] == 6364)
                            {
                                // Ids 6303 and 6364 add a larger light 83 or 52 pixels left of the
                                // cell corner.
                                Light light = LightTypes.ReturnTile("barracks-light-90x77");
                                light.dontsave = true;

                                if (tempGrid[i][j][0] == 6303)
                                {
                                    light.position = new Vector2(j * TILESIZE, i * TILESIZE)+new Vector2(-83, TILESIZE/4);
                                }
                                else
                                {
                                    light.position = new Vector2(j*TILESIZE, i*TILESIZE)+new Vector2(-(TILESIZE - TILESIZE / 8 - TILESIZE / 16), TILESIZE/4);
                                }
                               
                                light.intensity = 1;
                                light.fadeInSpeed = 2;
                                light.fadeOutSpeed = 2;
                                light.minOpacity = 255;
                                light.maxOpacity = 140;
                                Lights.Add(light);
                            }
                            else if (tempGrid[i][j][0] == 10825)
                            {
                                // Random.Next(1, 10) returns 1 to 9, so a robot appears only for 8
                                // or 9, two chances in nine per cell.
                                int amount = Game1.RandomNumber.Next(1, 10);
                                if (amount > 7)
                                {
                                    // The robot is placed 32 pixels right of and 36 pixels below
                                    // the cell corner.
                                    LightningRobot robot = new LightningRobot(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2, TILESIZE / 2 + TILESIZE / 16));
                                    robot.save = false;
                                    Enemies.Add(robot);
                                }
                            }
                            else if (tempGrid[i][j][0] == 10822 || tempGrid[i][j][0] == 10823)
                            {
                                // Ids 10822 and 10823 always add a floating bomb, with 10823
                                // shifted half a cell right.
                                FloatingBomb bomb;
                                if (tempGrid[i][j][0] == 10823)
                                {
                                    bomb = new FloatingBomb(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE/2, 0));
                                }
                                else
                                {
                                     bomb = new FloatingBomb(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(0, 0));
                                }
                                bomb.save = false;
                                LevelObjects.Add(bomb);
                            }
                            else if (tempGrid[i][j][0] == 10821)
                            {
                                // One roll from 1 to 9 picks the spawn. Reading the neighbouring
                                // rows and columns assumes the cell is not on the grid's edge.
                                int amount = Game1.RandomNumber.Next(1, 10);

                                // With a solid cell below: roll 1 gives a slime walking right, 2 a
                                // skeleton, 3 three bouncing slimes, and 9 a puddle spawner under
                                // extra conditions. Rolls 4 to 8 spawn nothing.
                                if (Grid_Collision[i+1, j] == 1)
                                {
                                    if (amount == 1)
                                    {
                                        // The slime starts at the cell centre with velocity (1.5,
                                        // 0), and the third argument is passed as 1.
                                        BasicSlime slime = new BasicSlime(new Vector2(j*TILESIZE, i*TILESIZE)+new Vector2(TILESIZE/2, TILESIZE/2), new Vector2(1.5f, 0), 1);
                                        slime.rotation = 0;
                                        slime.save = false;
                                        Enemies.Add(slime);
                                    }
                                    else if(amount == 2)
                                    {
                                        // The skeleton starts 5 pixels above the cell centre,
                                        // already walking.
                                        SlimeSkeleton skeleton = new SlimeSkeleton(new Vector2(j*TILESIZE, i*TILESIZE) + new Vector2(TILESIZE/2, TILESIZE/2 - 5));
                                        skeleton.currentAnimation = SlimeSkeleton.Animations.walk;
                                        skeleton.save = false;
                                        Enemies.Add(skeleton);
                                    }
                                    else if (amount == 3)
                                    {
                                        // Three bouncing slimes: at (16, 43), at the cell corner,
                                        // and at (-16, 43).
                                        BouncingSlime slime = new BouncingSlime(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2-TILESIZE/4, TILESIZE - TILESIZE/4 - 5));
                                        slime.save = false;
                                        Enemies.Add(slime);
                                        BouncingSlime slime2 = new BouncingSlime(new Vector2(j * TILESIZE, i * TILESIZE));
                                        slime2.save = false;
                                        Enemies.Add(slime2);
                                        BouncingSlime slime3 = new BouncingSlime(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(-TILESIZE / 2+TILESIZE/4, TILESIZE - TILESIZE/4 - 5));
                                        slime3.save = false;
                                        Enemies.Add(slime3);
                                    }
                                    else if (amount > 8)
                                    {
                                        // The puddle spawns only when the left and right
                                        // neighbours are not solid and the row below is solid
                                        // across all three columns.
                                        if (Grid_Collision[i, j + 1] != 1 && Grid_Collision[i, j - 1] != 1 && Grid_Collision[i + 1, j] == 1
                                            && Grid_Collision[i + 1, j + 1] == 1 && Grid_Collision[i + 1, j - 1] == 1)
                                        {
                                            // The puddle spawner sits at x 32, y 60 within the
                                            // cell.
                                            SlimePuddleSpawn puddle = new SlimePuddleSpawn(new Vector2(j * TILESIZE, i * TILESIZE)+ new Vector2(TILESIZE/2, TILESIZE - TILESIZE / 16));
                                            puddle.save = false;
                                            Enemies.Add(puddle);
                                        }
                                    }
                                }
                                else if (Grid_Collision[i - 1, j] == 1)
                                {
                                    // Otherwise, with a solid cell above: roll 1 gives a slime
                                    // walking left, turned half a circle. As a separate test, any
                                    // roll below 5 adds a bat, so a roll of 1 gives both.
                                    if (amount == 1)
                                    {
                                        BasicSlime slime = new BasicSlime(new Vector2(j * TILESIZE, i * TILESIZE)+ new Vector2(TILESIZE/2, TILESIZE/2), new Vector2(-1.5f, 0), 1);
                                        slime.rotation = (float)Math.PI;
                                        slime.save = false;
                                        Enemies.Add(slime);
                                    }
                                   
                                    if (amount < 5)
                                    {
                                        // The bat is placed at x 50, y 20 within the cell.
                                        SlimeBat bat = new SlimeBat(new Vector2(j * TILESIZE, i * TILESIZE)+new Vector2(TILESIZE/2 + TILESIZE/4 + 2, 20));
                                        bat.save = false;
                                        Enemies.Add(bat);
                                    }

                                }
                            }
                        }
                    }
                }
                // Maps with auto in the name stop here and skip the smaller id set below.
                return;
            }

            // Non-auto maps: one window tile type, a smoke emitter for 11465, and the same
            // spawning rules as above for 10821, 10822, 10823 and 10825.
            for (int z = 1; z < 10; z++)
            {
                switch (z)
                {
                    case 1:
                        tempGrid = Grid_1;
                        break;
                    case 2:
                        tempGrid = Grid_2;
                        break;
                    case 3:
                        tempGrid = Grid_3;
                        break;
                    case 4:
                        tempGrid = Grid_4;
                        break;
                    case 5:
                        tempGrid = Grid_5;
                        break;
                    case 6:
                        tempGrid = Grid_6;
                        break;
                    case 7:
                        tempGrid = Grid_7;
                        break;
                    case 8:
                        tempGrid = Grid_8;
                        break;
                    case 9:
                        tempGrid = Grid_9;
                        break;
                    default:
                        tempGrid = new int[0][][];
                        break;
                }

                for (int i = 0; i < height; i++)
                {
                    for (int j = 0; j < width; j++)
                    {
                        // Ids 3259 and 3265 add the same tile at (8, 16), or mirrored at (12, 16),
                        // at depth 11.
                        if (tempGrid[i][j][0] == 3259 || tempGrid[i][j][0] == 3265)
                        {
                            AnimTile tile = AnimatedTileTypes.ReturnTile("purpleZone/purpleWindowBg-11x10-10");
                            tile.dontsave = true;

                            if (tempGrid[i][j][0] == 3259)
                            {
                                tile.position = new Vector2(j*TILESIZE, i*TILESIZE)+ new Vector2(TILESIZE / 8, TILESIZE / 4);
                            }
                            else
                            {
                                tile.position = new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 8+TILESIZE/16, TILESIZE / 4);
                                tile.flipHorizontally = true;
                            }

                            tile.scrollPercent = scrollPercent[z - 1];
                            tile.zDepth = 11;
                            tile.fps = 4;
                            // Frame from 0 to totalFrames - 2, because the upper bound is
                            // exclusive.
                            tile.frame = Game1.RandomNumber.Next(0, tile.totalFrames - 1);

                            AnimatedTiles.Add(tile);
                            
                        }
                        else if (tempGrid[i][j][0] == 11465)
                        {
                            // Id 11465 adds a smoke emitter over the cell, inset 4 pixels and 52
                            // pixels square.
                            Emitor emitter = new Emitor(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 16, TILESIZE / 16), new Vector2((TILESIZE - TILESIZE / 8 - TILESIZE / 16), (TILESIZE - TILESIZE / 8 - TILESIZE / 16)));
                            emitter.emitorType = Emitor.EmitorTypes.smoke;
                            emitter.Zdepth = 100;
                            LevelObjects.Add(emitter);
                            emitter.intensity = 1;
                            emitter.speed = 2;
                            emitter.particleSpeed = 3;
                            emitter.save = false;
                        }
                        else if (tempGrid[i][j][0] == 10825)
                        {
                            // Same two-in-nine chance of a robot as in the auto branch.
                            int amount = Game1.RandomNumber.Next(1, 10);
                            if (amount > 7)
                            {
                                LightningRobot robot = new LightningRobot(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2, TILESIZE / 2 + TILESIZE / 16));
                                robot.save = false;
                                Enemies.Add(robot);
                            }
                        }
                        else if (tempGrid[i][j][0] == 10822 || tempGrid[i][j][0] == 10823)
                        {
                            // Same bomb placement as in the auto branch.
                            FloatingBomb bomb;
                            if (tempGrid[i][j][0] == 10823)
                            {
                                bomb = new FloatingBomb(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2, 0));
                            }
                            else
                            {
                                bomb = new FloatingBomb(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(0, 0));
                            }
                            bomb.save = false;
                            LevelObjects.Add(bomb);
                        }
                        else if (tempGrid[i][j][0] == 10821)
                        {
                            // Same spawn table as in the auto branch, with a fresh roll for each
                            // cell.
                            int amount = Game1.RandomNumber.Next(1, 10);

                            if (Grid_Collision[i + 1, j] == 1)
                            {
                                if (amount == 1)
                                {
                                    BasicSlime slime = new BasicSlime(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2, TILESIZE / 2), new Vector2(1.5f, 0), 1);
                                    slime.rotation = 0;
                                    slime.save = false;
                                    Enemies.Add(slime);
                                }
                                else if(amount == 2)
                                {
                                    SlimeSkeleton skeleton = new SlimeSkeleton(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2, TILESIZE / 2 - 5));
                                    skeleton.currentAnimation = SlimeSkeleton.Animations.walk;
                                    skeleton.save = false;
                                    Enemies.Add(skeleton);
                                }
                                else if (amount == 3)
                                {
                                    BouncingSlime slime = new BouncingSlime(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2 - TILESIZE / 4, TILESIZE - TILESIZE / 4 - 5));
                                    slime.save = false;
                                    Enemies.Add(slime);
                                    BouncingSlime slime2 = new BouncingSlime(new Vector2(j * TILESIZE, i * TILESIZE));
                                    slime2.save = false;
                                    Enemies.Add(slime2);
                                    BouncingSlime slime3 = new BouncingSlime(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(-TILESIZE / 2 + TILESIZE / 4, TILESIZE - TILESIZE / 4 - 5));
                                    slime3.save = false;
                                    Enemies.Add(slime3);
                                }
                                else if (amount > 8)
                                {
                                    if (Grid_Collision[i, j + 1] != 1 && Grid_Collision[i, j - 1] != 1 && Grid_Collision[i + 1, j] == 1
                                        && Grid_Collision[i + 1, j + 1] == 1 && Grid_Collision[i + 1, j - 1] == 1)
                                    {
                                        SlimePuddleSpawn puddle = new SlimePuddleSpawn(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2, TILESIZE - TILESIZE / 16));
                                        puddle.save = false;
                                        Enemies.Add(puddle);
                                    }
                                }
                            }
                            else if (Grid_Collision[i - 1, j] == 1)
                            {
                                // With a solid cell above, a roll of 1 adds a left-walking slime,
                                // and the separate test below adds a bat for any roll under 5.
                                if (amount == 1)
                                {
                                    BasicSlime slime = new BasicSlime(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2, TILESIZE / 2), new Vector2(-1.5f, 0), 1);
                                    slime.rotation = (float)Math.PI;
                                    slime.save = false;
                                    Enemies.Add(slime);
                                }

                                if (amount < 5)
                                {
                                    SlimeBat bat = new SlimeBat(new Vector2(j * TILESIZE, i * TILESIZE) + new Vector2(TILESIZE / 2 + TILESIZE / 4 + 2, 20));
                                    bat.save = false;
                                    Enemies.Add(bat);
                                }

                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Draws the visible cells of each non-empty sprite layer with the given SpriteBatch, which
        /// must already have been begun. The visible range comes from the camera view and the
        /// collision grid of Game1.CurrentLevel, then shifts per layer for parallax. Each id picks
        /// a tileset and a 16-pixel source cell, drawn at 4 times size, centred in its 64-pixel
        /// cell, at depth z * 10.
        /// </summary>
        public void DrawTiles(SpriteBatch spriteBatch)
        {
            
            int tileNum, vertFilp, horFlip, flip90;
            int temp = 0;
            SpriteEffects spriteEffect = SpriteEffects.None;
            Texture2D ts;
            float rotation = 0;

            int[][][] tempGrid;
        
            // Row and column counts of the current level's collision grid. DrawTiles uses them as
            // bounds even though it draws this instance's layers.
            int startY = (int)Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int startX = (int)Game1.CurrentLevel.Grid_Collision.GetLength(1);

            int fromLeft, fromRight, fromTop, fromBottom;

            // Tile index range under the camera view, by integer division: a left edge of 200
            // gives column 3.
            fromLeft = (int)Game1.Camera.ViewArea.Left / TILESIZE;
            fromRight = (int)Game1.Camera.ViewArea.Right / TILESIZE;
            fromTop = (int)Game1.Camera.ViewArea.Top / TILESIZE;
            fromBottom = ((int)Game1.Camera.ViewArea.Bottom / TILESIZE);

            // Left and top are clamped at 0, right and bottom at the grid size. The loops treat
            // right and bottom as exclusive.
            if (fromLeft < 0)
            {
                fromLeft = 0;
            }

            if (fromRight > startX)
            {
                fromRight = startX;
            }

            if (fromTop < 0)
            {
                fromTop = 0;
            }

            if (fromBottom > startY)
            {
                fromBottom = startY;
            }

            Vector2 cameraOffset = new Vector2(0);


            // Start equal to the clamped range; each layer below may shift and reclamp its own
            // copy.
            int newFromLeft = fromLeft;
            int newFromTop = fromTop;
            int newFromRight = fromRight;
            int newFromBottom = fromBottom;

            

            
            // Layers draw from 1 to 9, and depth z * 10 gives each layer its own depth value.
            for (int z = 1; z < 10; z++)
            {
                // Layers that loadSpriteLayer found empty are skipped, using the static flags of
                // the latest load.
                if (!EmptyLayer[z - 1])
                {
                    switch (z)
                    {
                        case 1:
                            tempGrid = Grid_1;
                            break;
                        case 2:
                            tempGrid = Grid_2;
                            break;
                        case 3:
                            tempGrid = Grid_3;
                            break;
                        case 4:
                            tempGrid = Grid_4;
                            break;
                        case 5:
                            tempGrid = Grid_5;
                            break;
                        case 6:
                            tempGrid = Grid_6;
                            break;
                        case 7:
                            tempGrid = Grid_7;
                            break;
                        case 8:
                            tempGrid = Grid_8;
                            break;
                        case 9:
                            tempGrid = Grid_9;
                            break;
                        default:
                            tempGrid = new int[0][][];
                            break;
                    }

                    // Parallax offset in pixels. With scrollPercent.X 0.5 and the camera centre at
                    // x 1640, the offset is (1640 - 640) * 0.5 = 500, so tiles draw 500 pixels
                    // left of their world place. Each axis applies only when the current level's
                    // camera rectangle exceeds 21 columns or 11 rows.
                    cameraOffset = new Vector2(0);
                    if (Game1.CurrentLevel.cameraBoundsWidth > 21)
                    {
                        cameraOffset.X = (((int)Game1.Camera.Center.X - 640) * scrollPercent[z - 1].X);
                    }
                    if (Game1.CurrentLevel.cameraBoundsHeight > 11)
                    {
                        cameraOffset.Y = (((int)Game1.Camera.Center.Y - 360) * scrollPercent[z - 1].Y);
                    }

                    // The range moves by the offset in whole tiles, 500 / 64 = 7 columns in that
                    // example, so the cells that land on screen are the ones walked. While the
                    // object editor is debugging, this shift is not applied.
                    if (!Game1.objectEditor.debugging)
                    {
                        newFromLeft = fromLeft + ((int)(cameraOffset.X / TILESIZE));
                        newFromTop = fromTop + ((int)(cameraOffset.Y / TILESIZE));
                        newFromRight = fromRight + ((int)(cameraOffset.X / TILESIZE));
                        newFromBottom = fromBottom + ((int)(cameraOffset.Y / TILESIZE));
                    }

                    // Clamped again to this layer's own size, since the shift can push the range
                    // past either edge.
                    if (newFromLeft < 0)
                    {
                        newFromLeft = 0;
                    }

                    // tempGrid[0].Length is the layer's column count, and tempGrid.Length its row
                    // count.
                    if (newFromRight > tempGrid[0].Length)
                    {
                        newFromRight = tempGrid[0].Length;
                    }

                    if (newFromTop < 0)
                    {
                        newFromTop = 0;
                    }

                    if (newFromBottom > tempGrid.Length)
                    {
                        newFromBottom = tempGrid.Length;
                    }

                    // While any editor is debugging, the whole layer is drawn.
                    if (Game1.tAEditor.debugging || Game1.lightEditor.debugging || Game1.objectEditor.debugging || Game1.enemyEditor.debugging)
                    {
                        newFromLeft = 0;
                        newFromTop = 0;
                        newFromRight = tempGrid[0].Length;
                        newFromBottom = tempGrid.Length;
                    }


                    for (int i = newFromTop; i < newFromBottom; i++)
                    {

                        for (int j = newFromLeft; j < newFromRight; j++)
                        {
                            tileNum = tempGrid[i][j][0]; //0=sprite

                            // Id 0 marks an empty cell, and ids 10821 to 10825 are never drawn.
                            // populateUsingGrid spawns objects for 10821, 10822, 10823 and 10825.
                            switch (tileNum)
                            {
                                case 0:
                                    continue;
                                case 10821:
                                    continue;
                                case 10822:
                                    continue;
                                case 10823:
                                    continue;
                                case 10824:
                                    continue;
                                case 10825:
                                    continue;
                            }
			         
                            // Full opacity unless an invisible wall below lowers it.
                            int alphaForTile = 255;

                            // Only layers 8 and 9 fade. For each InvisibleWall with alpha below
                            // 255 whose rectangle strictly contains the cell centre, the tile
                            // takes that wall's alpha. When several walls match, the last one in
                            // the list wins.
                            if(z > 7)
                            {
                                foreach(InvisibleWall wall in InvisibleWalls)
                                {
                                    if (wall.alpha < 255)
                                    {
                                        if (j * TILESIZE + TILESIZE / 2 > wall.Position.X && j * TILESIZE + TILESIZE / 2 < wall.Position.X + wall.Size.X)
                                        {
                                            if (i *TILESIZE + TILESIZE / 2 > wall.Position.Y && i * TILESIZE + TILESIZE / 2 < wall.Position.Y + wall.Size.Y)
                                            {
                                                alphaForTile = wall.alpha;
                                            }
                                        }
                                    }
                                }
                            }

                            // Reset for every cell, because these variables are declared outside
                            // the loops.
                            spriteEffect = SpriteEffects.None;
                            rotation = 0;

                            vertFilp = tempGrid[i][j][1]; //1=vertFlip
                            horFlip = tempGrid[i][j][2]; //2=horFlip
                            flip90 = tempGrid[i][j][3]; //3=flip90

                            // Index 1 with index 3 rotates by +90 degrees, since 90 / 57.2957795
                            // is π/2 radians, and index 2 with index 3 rotates by -90 degrees.
                            // Otherwise index 1 flips the sprite horizontally and index 2 flips it
                            // vertically, combined when both are set. A cell with all three flags
                            // takes the first case.
                            if ((vertFilp == 1) && (flip90 == 1))
                            {
                                rotation = 90f / 57.2957795f;
                            }
                            else if ((horFlip == 1) && (flip90 == 1))
                            {
                                rotation = -90f / 57.2957795f;
                            }
                            else
                            {
                                if (vertFilp == 1)
                                {
                                    spriteEffect = SpriteEffects.FlipHorizontally;
                                }

                                if (horFlip == 1)
                                {
                                    spriteEffect |= SpriteEffects.FlipVertically;
                                }
                            }

                            // Tileset by id range: ids up to 3600 use the first sheet, then one
                            // sheet per 3600 ids up to 32399, with the id renumbered from 1 on
                            // each sheet. In atlas mode, sheets 2, 3 and 4 sit at source offsets
                            // (1000, 0), (0, 1000) and (1000, 1000) in one texture.
                            ts = Game1.ts01;
                            Point pointPos = Point.Zero;

                            //0-3600, 01-60
                            if (tileNum > 3600)
                            {
                                if (tileNum < 7200)
                                {
                                    ts = Game1.ts02;
                                    tileNum -= (3600);
                                    pointPos.X += 0 + 1000;
                                    pointPos.Y += 0;
                                }
                                else if (tileNum < 10800)
                                {
                                    ts = Game1.ts03;
                                    tileNum -= (7200);
                                    pointPos.X += 0;
                                    pointPos.Y += 0 + 1000;
                                }
                                else if (tileNum < 14400)
                                {
                                    ts = Game1.ts04;
                                    tileNum -= (10800);
                                    pointPos.X += 0 + 1000;
                                    pointPos.Y += 0 + 1000;
                                }
                                else if (tileNum < 18000)
                                {
                                    // Sheets 5 to 9 get no atlas offset.
                                    ts = Game1.ts05;
                                    tileNum -= (14400);
                                }
                                else if (tileNum < 21600)
                                {
                                    ts = Game1.ts06;
                                    tileNum -= (18000);
                                }
                                else if (tileNum < 25200)
                                {
                                    ts = Game1.ts07;
                                    tileNum -= (21600);
                                }
                                else if (tileNum < 28800)
                                {
                                    ts = Game1.ts08;
                                    tileNum -= (25200);
                                }
                                else if(tileNum < 32400)
                                {
                                    ts = Game1.ts09;
                                    tileNum -= (28800);
                                }
                            }

                            // Row and column in a sheet 60 cells wide, with ids starting at 1. For
                            // id 4000, the second sheet's id 400 gives row 6 and column 39, so the
                            // source is (624, 96), or (1624, 96) in the atlas.
                            temp = tileNum / 60;
                            // For a multiple of 60, such as 60, the row drops by one, so the id
                            // lands in column 59 of the row above instead of column -1.
                            if (temp * 60 == tileNum)
                            {
                                temp--;
                            }

                            int tempNum = (tileNum - (temp * 60) - 1);
                            // Atlas mode draws from Game1.Texture_Tileset using the offset above.
                            // Otherwise it draws from the chosen sheet with no offset.
                            if (Game1.USINGATLASES)
                            {
                                // A 16 by 16 source with its origin at the centre (8, 8), scaled
                                // by 4, covers exactly one 64-pixel cell around the cell centre.
                                // The parallax offset is truncated to whole pixels. White
                                // multiplied by alphaForTile / 255 fades the tile, so alpha 128
                                // draws at about half strength.
                                spriteBatch.Draw(Game1.Texture_Tileset, ((new Vector2((j * TILESIZE) + TILESIZE / 2, (i * TILESIZE) + TILESIZE / 2)) - new Vector2((int)(cameraOffset.X), (int)(cameraOffset.Y))),
                            new Rectangle(pointPos.X + ((tempNum) * 16), pointPos.Y + (temp * 16), 16, 16), ((((new Color(255, 255, 255)) * ((alphaForTile) / 255f)))),
                            rotation, new Vector2(16 / 2, 16 / 2), 4, spriteEffect, (z) * 10);
                            }
                            else
                            {
                                // pointPos holds the atlas offset for sheets 2 to 4. It is cleared
                                // because each separate sheet texture starts at 0.
                                pointPos = Point.Zero;
                            spriteBatch.Draw(ts, ((new Vector2((j * TILESIZE) + TILESIZE / 2, (i * TILESIZE) + TILESIZE / 2)) - new Vector2((int)(cameraOffset.X), (int)(cameraOffset.Y))),
                            new Rectangle(pointPos.X + ((tempNum) * 16), pointPos.Y + (temp * 16), 16, 16), ((((new Color(255, 255, 255)) * ((alphaForTile) / 255f)))),
                            rotation, new Vector2(16 / 2, 16 / 2), 4, spriteEffect, (z)*10);
                            }

                        }
                    }
                }
            }
        }
    }
}
