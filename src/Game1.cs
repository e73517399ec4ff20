using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    /// <summary>
    /// Starts the game: creates the shared objects, loads the shared content, runs the current
    /// game state each frame, turns fade requests into loaded rooms, plays cues and keeps the
    /// save files.
    /// </summary>
    public partial class Game1 : Game
    {
        public static Game1 Instance;
        public static GraphicsDeviceManager graphics;
        public static ContentManager content;
        public static Random RandomNumber = new Random();
        SpriteBatch spriteBatch;
        GameState currentState;
        bool enteringPlay;

        // Build switches: a Debug build allows the editors and debug keys, a Release build does not.
#if DEBUG
        public static bool NOEDITING = false;
#else
        public static bool NOEDITING = true;
#endif
        public static bool USINGATLASES = false;
        public static bool INVICIBILITYMODE = false;

        public const int TileSize = 64;
        public static int GAME_WIDTH = 1280;
        public static int GAME_HEIGHT = 720;
        public static float SpriteScale = 4f;
        public static float MASTER_DrawScale = 1f;

        public static Globaler Globals;
        public static Player player;
        public static Level CurrentLevel;
        public static Camera2D Camera;
        public static CamOverride camOverrider;
        public static CameraTakeControl cameraTakeController;
        public static Scripter_Levels scripterLevels;
        public static CorridorStars StarGenerator;
        public static Map ShipMap;
        public static GUI gui;
        public static TextureManager Texturer;
        public static Dialoguer dialoguer;
        public static DialoguerFree dialoguerFree;
        public static InfoNoder infoNoder;
        public static Pauser pauser;
        public static MapMenu Mapper;
        public static HyperTubeMenu HyperTuber;
        public static Credits Crediter;
        public static Extraer Extraser;
        public static CutScene CutSceneController;
        public static GunSwitcher gunswitcher;
        public static GameOverLauren goLauren;
        public static Achievements_Steam Achievementer;
        public static Analytics Analytiker;

        public static ObjectsEditor objectEditor;
        public static EnemyEditor enemyEditor;
        public static LightEditor lightEditor;
        public static TileAnimationEditor tAEditor;
        public static List<int> selectedIndexes = new List<int>();
        public static int subSelectedIndex = -1;
        public static List<AnimTile> pasteAnimTiles = new List<AnimTile>();
        public static List<LevelObject> pasteObjects = new List<LevelObject>();
        public static List<Enemy> pasteEnemies = new List<Enemy>();
        public static List<Light> pasteLights = new List<Light>();
        public static Vector2 debugTarget;

        public static List<Projectile> allProjectiles = new List<Projectile>();
        public static List<Grenade> allGrenades = new List<Grenade>();
        public static List<Giblet> giblets = new List<Giblet>();
        public static List<Explosion> explosions = new List<Explosion>();
        public static List<Particle> particles = new List<Particle>();
        public static List<Collectible> collectibles = new List<Collectible>();
        public static List<Slime> slime = new List<Slime>();
        public static List<BlankAnimation> blankAnimations = new List<BlankAnimation>();

        public static SpriteFont font, font_6, hudFont, dialogueFont;
        public static Texture2D square, whiteSquare, hudButtons, Texture_AnimALights, Texture_Tileset;
        public static Texture2D ts01, ts02, ts03, ts04, ts05, ts06, ts07, ts08, ts09;
        public static Dictionary<string, Texture2D> lightTextures = new Dictionary<string, Texture2D>();
        public static Dictionary<string, Point> AnimTile_offsets = new Dictionary<string, Point>();
        public static RenderTarget2D mapTarget, mainTarget, lightsTarget, finalTarget;
        public static Effect lightingEffect;

        public static AudioEngine audioEngine;
        public static WaveBank waveBank;
        public static SoundBank soundBank;
        public static Cue CurrentMusic;
        public static Cue sfx_MarioStar;
        public static AudioCategory SfxCategory, MusicCategory, MenuCategory;
        public static float MASTER_SFXVolume = 100, MASTER_MusicVolume = 100, MusicVolume = 1;
        static readonly List<string> queuedCues = new List<string>();
        static readonly List<int> queuedDelays = new List<int>();

        // Screen flashes (alpha values), the fade, and the room transition it requests.
        public static int white, red, green;
        public static int fadeAlpha;
        public static bool fadeOut;
        public static string fadeNewLevelName = "";
        public static int fadeNewDoorNumber;
        public static int darkLevel;
        public static bool shoulderLight = true;

        public static bool IN_GAMESTATE_PLAYING, BackToMenu, EXITGAME, BLANKPAUSE, RemoveMenuControls, DidntCompleteLoad;
        public static bool ShowHud = true;
        public static bool GENDER = true;
        public static int GameOver, RESETTIMER, LevelStartTimer, lastGreenTimer;
        public static int GameOverTimer = 11000;
        public static float makeBelieveTimer;
        public static int AmmoRechargeTimer, BombRechargeTimer;
        public static int AmmoRechangeWait = 1000;
        public static int BombRechargeStep;
        public static int updatefps, drawfps;
        static int updateCount, drawCount, fpsTimer;

        public static int FiveSecINTimer, FiveSecINNumber, FiveSecINPages;
        public static string FiveSecINName;

        public static SaveSlotInfo[] SaveSlot = { new SaveSlotInfo(), new SaveSlotInfo(), new SaveSlotInfo() };
        public static int SaveSlotSelected = 1;
        public static string promptText;

        public Game1()
        {
            Instance = this;
            // Maps, save-as files and content are found from the game's own folder.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            graphics = new GraphicsDeviceManager(this) { PreferredBackBufferWidth = 1280, PreferredBackBufferHeight = 720 };
            Content.RootDirectory = "Content";
            content = Content;
            IsMouseVisible = true;
            StableSpriteSort.Apply();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = content.Load<SpriteFont>("Fonts/font");
            hudFont = content.Load<SpriteFont>("Fonts/hudFont");
            font_6 = content.Load<SpriteFont>("Fonts/font_6");
            dialogueFont = content.Load<SpriteFont>("Fonts/dialogueFont");
            square = content.Load<Texture2D>("Sprites/square");
            whiteSquare = content.Load<Texture2D>("Sprites/GUI/whiteSquare");
            hudButtons = content.Load<Texture2D>("Sprites/GUI/hudButtons");
            Texture2D[] sheets = Enumerable.Range(1, 9).Select(i => content.Load<Texture2D>("Sprites/Tilesets/ts0" + i)).ToArray();
            ts01 = sheets[0]; ts02 = sheets[1]; ts03 = sheets[2]; ts04 = sheets[3]; ts05 = sheets[4];
            ts06 = sheets[5]; ts07 = sheets[6]; ts08 = sheets[7]; ts09 = sheets[8];
            if (USINGATLASES)
            {
                Texture_Tileset = content.Load<Texture2D>("Sprites/Tilesets/Texture_Tileset");
                Texture_AnimALights = content.Load<Texture2D>("Sprites/Tilesets/Texture_AnimALights");
            }
            lightingEffect = new Effect(GraphicsDevice, File.ReadAllBytes("Content/Effects/lighting.mgfxo"));
            mainTarget = new RenderTarget2D(GraphicsDevice, 1280, 720);
            lightsTarget = new RenderTarget2D(GraphicsDevice, 1280, 720, false, SurfaceFormat.Color, DepthFormat.None, 0, RenderTargetUsage.PreserveContents);
            finalTarget = new RenderTarget2D(GraphicsDevice, 1280, 720);
            mapTarget = new RenderTarget2D(GraphicsDevice, 744, 293);

            audioEngine = new AudioEngine("Content/Audio/Audio.xgs");
            waveBank = new WaveBank(audioEngine, "Content/Audio/Waves.xwb");
            soundBank = new SoundBank(audioEngine, "Content/Audio/Sounds.xsb");
            MusicCategory = audioEngine.GetCategory("Music");
            SfxCategory = audioEngine.GetCategory("Effects");
            MenuCategory = audioEngine.GetCategory("Menu");
            MusicCategory.SetVolume(MASTER_MusicVolume / 100f);
            SfxCategory.SetVolume(MASTER_SFXVolume / 100f);
            MenuCategory.SetVolume(MASTER_SFXVolume / 100f);
            MusicVolume = MASTER_MusicVolume / 100f;
            CurrentMusic = soundBank.GetCue("Silence");
            sfx_MarioStar = soundBank.GetCue("pickup_marioPill");

            Camera = new Camera2D(new Vector2(640, 360));
            camOverrider = new CamOverride();
            cameraTakeController = new CameraTakeControl();
            Texturer = new TextureManager();
            Globals = new Globaler();
            Achievementer = new Achievements_Steam();
            Analytiker = new Analytics();
            pauser = new Pauser();
            gui = new GUI();
            dialoguer = new Dialoguer();
            dialoguerFree = new DialoguerFree();
            infoNoder = new InfoNoder();
            gunswitcher = new GunSwitcher();
            HyperTuber = new HyperTubeMenu();
            Crediter = new Credits();
            Extraser = new Extraer();
            CutSceneController = new CutScene();
            Mapper = new MapMenu();
            ShipMap = new Map();
            goLauren = new GameOverLauren(new Vector2(640, 360));
            scripterLevels = new Scripter_Levels();
            StarGenerator = new CorridorStars();
            objectEditor = new ObjectsEditor();
            enemyEditor = new EnemyEditor();
            lightEditor = new LightEditor();
            tAEditor = new TileAnimationEditor();
            player = new Player();
            ChangeGameState(GameState_Menu.GetInstance(this));
        }

        public void ChangeGameState(GameState newState)
        {
            currentState = newState;
            // Entering play loads the requested room before its first frame: the menu sets the
            // room after this call, so the load waits for the next Update.
            enteringPlay = newState is GameState_Playing;
            // A fade left running by play would hold the menu, which waits for fadeAlpha < 1.
            if (newState is GameState_Menu)
            {
                fadeOut = false;
                fadeAlpha = 0;
            }
        }

        protected override void Update(GameTime gameTime)
        {
            Input.Update();
            audioEngine.Update();
            if (enteringPlay)
            {
                enteringPlay = false;
                LoadLevel();
                fadeOut = false;
                fadeAlpha = 255;
            }
            else if (fadeOut && currentState is GameState_Playing)
            {
                fadeAlpha = Math.Min(255, fadeAlpha + 17);
                if (fadeAlpha >= 255)
                {
                    LoadLevel();
                    fadeOut = false;
                }
            }
            else if (fadeAlpha > 0 && currentState is GameState_Playing)
            {
                fadeAlpha = Math.Max(0, fadeAlpha - 17);
            }
            currentState.customUpdate(gameTime);

            for (int i = 0; i < queuedDelays.Count; i++)
            {
                queuedDelays[i] -= gameTime.ElapsedGameTime.Milliseconds;
                if (queuedDelays[i] <= 0)
                {
                    playSoundCue(queuedCues[i], Camera.Center);
                    queuedCues.RemoveAt(i);
                    queuedDelays.RemoveAt(i--);
                }
            }
            updateCount++;
            fpsTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (fpsTimer >= 1000)
            {
                fpsTimer -= 1000;
                updatefps = updateCount;
                drawfps = drawCount;
                updateCount = drawCount = 0;
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            drawCount++;
            GraphicsDevice.Clear(Color.Black);
            if (!(currentState is GameState_Playing && CurrentLevel == null))
                currentState.customDraw(spriteBatch);
            if (fadeAlpha > 0 && currentState is GameState_Playing)
            {
                spriteBatch.Begin();
                spriteBatch.Draw(square, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), new Color(0, 0, 0, Math.Min(255, fadeAlpha)));
                spriteBatch.End();
            }
            base.Draw(gameTime);
        }

        /// <summary>
        /// Builds fadeNewLevelName and puts the player at the door numbered fadeNewDoorNumber:
        /// -1 is the regen point, 42 with a tube ride the room's hyper tube, 666 a pipe exit.
        /// </summary>
        public static void LoadLevel()
        {
            darkLevel = 0;
            LevelStartTimer = 0;
            allProjectiles.Clear(); allGrenades.Clear(); giblets.Clear(); explosions.Clear();
            particles.Clear(); collectibles.Clear(); slime.Clear(); blankAnimations.Clear();
            selectedIndexes.Clear();
            bool leavingCryo = CurrentLevel != null && CurrentLevel.name == "cryoRoom2.tmx";
            CurrentLevel = new Level(fadeNewLevelName);
            if (Crediter.isShowing)
                Crediter.Reset(); // the credits end by fading into a room
            // Leaving the cryo tube plays the deep-space cutscene; its end starts this room's music.
            if (leavingCryo && CurrentLevel.name == "bad-cryoRoom2.tmx")
            {
                CutSceneController.Reset();
                CutSceneController.PLAYING = true;
            }
            int door = fadeNewDoorNumber;
            HyperTube tube = CurrentLevel.LevelObjects.OfType<HyperTube>().FirstOrDefault();
            if (door == -1)
            {
                player.position = Globals.playerRegenPosition;
            }
            else if (door == 42 && player.hyperTubing && tube != null)
            {
                player.hyperTubeDesiredPosition = tube.Position;
                player.position = new Vector2(tube.Position.X, -64);
            }
            else
            {
                foreach (LevelObject o in CurrentLevel.LevelObjects)
                {
                    if (o is Door d && d.doorNumber == door)
                    {
                        player.position = d.Position + new Vector2(d.Size.X / 2 - 34, 0);
                        d.row = 28;
                        d.frame = 7;
                        d.closing = true;
                    }
                    else if (o is InvisibleDoor v && v.doorNumber == door)
                    {
                        // Beside the doorway, on the room's side, so the player doesn't walk straight back.
                        bool leftEdge = v.Position.X < CurrentLevel.cameraBoundsWidth * TileSize / 2;
                        player.position = new Vector2(leftEdge ? v.Position.X + v.Size.X + 16 : v.Position.X - 80, v.Position.Y + v.Size.Y - 64);
                    }
                }
            }
            player.hyperTubing = player.hyperTubing && door == 42 && tube != null;
            player.startPosition = player.position;
            player.velocity = Vector2.Zero;
            // Entering a door turned him to face it; he arrives facing the room, off any lift he rode out. From a
            // pipe (door 666) he rises out of the room's MTube; where there is none (the teaser) its script moves him.
            player.facingBack = false;
            bool pipe = door == 666 && CurrentLevel.LevelObjects.OfType<MTube>().Any();
            player.elevating = door == 666 && !pipe;
            player.MarioTubeOffset = pipe ? 63 : 0;
            // A death reload in release play: the player comes back at the regen point a life less.
            if (player.deathTimer > 0)
            {
                player.deathTimer = 0;
                player.regenerateTimer = 1001;
                player.Lives--;
            }
            string name = CurrentLevel.name;
            if (!Globals.discoveredLevels.Contains(name))
                Globals.discoveredLevels.Add(name);
            // Reaching the room of a boss's *_TouchFloor stage, one stage before, arms its fight; so does coming
            // back into it while that fight has started (a lost fight), so the room's script starts it again.
            string stage = Globals.CurrentObjective.ToString();
            int next = (int)Globals.CurrentObjective + (stage.EndsWith("_StartFight") ? -1 : stage.EndsWith("_Fighting") ? -2 : 1);
            if (next < Globals.MainObjectiveLevels.Length && Globals.MainObjectiveLevels[next] == name
                && ((Globaler.MainGameObjective)next).ToString().EndsWith("_TouchFloor"))
            {
                Globals.CurrentObjective = (Globaler.MainGameObjective)next;
                MapUpdated();
            }
            // No room starts with the last room's boss bar. Commando's platforms stand in the room; the Lifter and
            // Teleport fights track a boss that no trigger hands the health bar.
            gui.showBossHealthBar = false;
            foreach (Enemy e in CurrentLevel.Enemies)
            {
                if (e is Boss_Commando c)
                    CurrentLevel.LevelObjects.AddRange(new LevelObject[] { c.cb1, c.cb2 });
                if (e is Boss_Lifter || e is Boss_Teleport)
                    gui.boss = e;
            }
            // The lift is never saved with a room (ObjectsEditor.Save.cs), so each lift room gets it here; at the
            // bottom it comes down from above.
            if (name.StartsWith("liftScene-"))
            {
                Lifter lift = new Lifter(new Vector2(0, name == "liftScene-Bottom.tmx" ? -320 : 0));
                lift.Velocity.Y = lift.Position.Y < 0 ? 4 : 0;
                CurrentLevel.LevelObjects.Add(lift);
            }
            // The tram rides: tram-start's tram waits on the bottom rail, tram-room's ride the top and bottom
            // rails its scene controller drops, and at tram-end the tram from door 9 carries the player in.
            if (name == "tram-start.tmx")
                CurrentLevel.LevelObjects.Add(new TramPlatform(new Vector2(384, 560)));
            else if (name == "tram-room.tmx")
                CurrentLevel.LevelObjects.AddRange(new LevelObject[] { new TramPlatform(new Vector2(320, 272)), new TramPlatform(new Vector2(704, 560)) });
            else if (name == "tram-end.tmx" && door == 9)
            {
                TramPlatform tram = new TramPlatform(player.position + new Vector2(-32, 60));
                tram.desiredPosition.X += 512;
                CurrentLevel.LevelObjects.Add(tram);
            }
            // Lauren's arena over the lava: the nine platforms her controller raises and lowers (ids index its
            // height table) and the side tubes her slimes and bats come out of.
            else if (name == "boss-room-lauren.tmx")
            {
                CurrentLevel.LevelObjects.Add(new LaurenFightController(Vector2.Zero));
                for (int i = 1; i < 10; i++)
                    CurrentLevel.LevelObjects.Add(new TBarPlatform(new Vector2(i * 128 - 64, 14 * 64), i));
                CurrentLevel.LevelObjects.AddRange(new LevelObject[] { new FinalRoomTubes(new Vector2(0, 480)), new FinalRoomTubes(new Vector2(1216, 480)) });
            }
            // After Lauren's fall Rex wakes in his bed; once the objective is over, the scene starts Ada's talk (701).
            else if (name == "captains-quarters-final.tmx")
                blankAnimations.Add(new BlankAnimation(2));
            StarGenerator = name.Contains("space-corridor") ? new CorridorStarGenerator(true) : new CorridorStars();
            Camera.Snap(player.position + new Vector2(32, 32), 1f);
            Camera.Update(player.position + new Vector2(32, 32));
            Camera.Snap(Camera.Center, 1f);
        }

        /// <summary>
        /// Plays a cue. Sounds from farther than a screen beyond the view are not heard.
        /// </summary>
        public static void playSoundCue(string cueName, Vector2 position)
        {
            if (Math.Abs(position.X - Camera.Center.X) > GAME_WIDTH * 1.5f || Math.Abs(position.Y - Camera.Center.Y) > GAME_HEIGHT * 1.5f)
                return;
            soundBank.PlayCue(cueName);
        }

        /// <summary>
        /// Plays the first cue now and each next one delays[i - 1] ms after the one before.
        /// </summary>
        public static void playSounds(string[] cueNames, List<int> delays)
        {
            playSoundCue(cueNames[0], Camera.Center);
            int wait = 0;
            for (int i = 1; i < cueNames.Length; i++)
            {
                wait += delays[i - 1];
                queuedCues.Add(cueNames[i]);
                queuedDelays.Add(wait);
            }
        }

        public static Vector2 AngleToVector(float angle)
        {
            return new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle));
        }

        /// <summary>
        /// Drops count pickups that burst upward, as Chest and the projectile kill code do inline:
        /// health, ammo or energy.
        /// </summary>
        public static void GenerateCollectibles(Vector2 position, int count)
        {
            for (int i = 0; i < count; i++)
            {
                int[] types = { 2, 6, 4 };
                collectibles.Add(new Collectible(position, new Vector2(RandomNumber.Next(-9, 9), RandomNumber.Next(-6, -3)), RandomNumber.Next(1, 3), types[RandomNumber.Next(types.Length)], RandomNumber.Next(52, 70) + RandomNumber.Next(100) / 100f));
            }
        }

        public static void MapUpdated()
        {
            gui.AddTickerMessage("Map updated", Color.White);
        }
    }

    /// <summary>
    /// The camera request a CameraOverrider leaves for one frame (GameState_Playing applies it).
    /// </summary>
    public class CamOverride
    {
        public bool doit;
        public Vector2 position;
        public float zoom = 1, roc = Camera2D.DefaultRate, poc = Camera2D.DefaultRate;
    }

    /// <summary>
    /// What a save-slot card shows. health, ammo and bombs are parsed as numbers by the menu.
    /// </summary>
    public class SaveSlotInfo
    {
        public bool exists;
        public string lastPlayed = "", timePlayed = "", progress = "", lives = "0", health = "0", ammo = "0", bombs = "0";
    }
}
