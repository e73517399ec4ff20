using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static SYSAZA.Tests.GameFixture;

namespace SYSAZA.Tests
{
    /// <summary>In-play menus, weapons, room objects (barracks-0 holds one of each), story parts, achievements, analytics.</summary>
    [Collection("game")]
    public class PlayTests
    {
        static PlayTests() => _ = GameFixture.Game; // the game starts before any test touches it
        static Game1 G => GameFixture.Game;
        static List<Keys> Held => (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        static HashSet<string> Steam => (HashSet<string>)typeof(Steamworks.SteamUserStats).GetField("achieved", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        static Player P => Game1.player;
        static float Volume(string name) => Get<float[]>(Game1.audioEngine.GetCategory(name), "_volume")[0];
        static T Obj<T>() => Game1.CurrentLevel.LevelObjects.OfType<T>().First();

        /// <summary>Frames that are updated but not drawn.</summary>
        static void Run(int n) { for (int i = 0; i < n; i++) { G.SuppressDraw(); G.RunOneFrame(); } }

        static bool Wait(Func<bool> condition, int max = 600)
        {
            for (int i = 0; i < max && !condition(); i++) Run(1);
            return condition();
        }

        /// <summary>Presses the keys for one undrawn frame, then lets go for one.</summary>
        static void Tap(params Keys[] keys) { Held.AddRange(keys); Run(1); Held.Clear(); Run(1); }

        /// <summary>Exactly one play update of the given length (the keyboard as last read).</summary>
        static void Step(int ms = 16) => GameState_Playing.GetInstance(G).customUpdate(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(ms)));

        /// <summary>A fresh player (the Debug build arms him fully) enters the room by its door and stands.</summary>
        static void Play(string room, int door = 0)
        {
            Held.Clear();
            Game1.pauser.isPaused = Game1.Mapper.isShowing = Game1.HyperTuber.isShowing = Game1.Extraser.isShowing = false;
            Game1.gui.showingKeypad = Game1.gui.ShowKSComputer = Game1.CutSceneController.PLAYING = false;
            Game1.Crediter.Reset();
            Game1.GameOver = 0;
            Game1.infoNoder.INodes.Clear(); Game1.dialoguer.DLines.Clear();
            Game1.SfxCategory.SetVolume(Game1.MASTER_SFXVolume / 100f);
            Game1.player = new Player();
            Game1.fadeNewLevelName = room; Game1.fadeNewDoorNumber = door;
            G.ChangeGameState(GameState_Playing.GetInstance(G));
            Assert.True(Wait(() => Game1.CurrentLevel?.name == room && Game1.fadeAlpha == 0 && P.onGround));
        }

        static void StandAt(float x) { P.position.X = x; P.velocity = Vector2.Zero; Run(2); }

        /// <summary>Space through the talk on screen, a line at a time.</summary>
        static void TalkThrough() { for (int i = 0; i < 30 && Game1.dialoguer.DLines.Count > 0; i++) Tap(Keys.Space); }

        [Fact]
        public void PauseMenuOpensEachScreenAndMutesEffectsUntilResumed()
        {
            Play("captains-quarters.tmx", 42);
            Game1.Globals.infoNodes.Clear(); Game1.Globals.infoNodes.AddRange(new[] { 1, 2 });
            Game1.Globals.inventory.Clear(); Game1.Globals.inventory.AddRange(new[] { 0, 3 });
            var pz = Game1.pauser;
            int pauses = Game1.Analytiker.hitPause;
            Tap(Keys.P); Assert.Equal((true, 0f, pauses + 1), (pz.isPaused, Volume("Effects"), Game1.Analytiker.hitPause));
            void Open(int row) { Tap(Keys.Enter); Assert.Equal((row, 1), (pz.topMenuChoice, Get<int>(pz, "sublevel"))); }
            void Back() { Tap(Keys.Escape); Assert.Equal(0, Get<int>(pz, "sublevel")); Tap(Keys.Down); }
            Open(0); // Controls: Space starts a rebinding pass, F4 ends it with the defaults
            Tap(Keys.Space); Tap(Keys.W); Assert.Equal((Keys.W, 2), (Input.upKey, pz.keyChoice));
            Tap(Keys.F4); Assert.Equal((Keys.Up, false), (Input.upKey, Get<bool>(pz, "waitingForKeyInput")));
            Tap(Keys.Space); Tap(Keys.W); Tap(Keys.Escape); // so does Escape, which leaves Controls open
            Assert.Equal((Keys.Up, false, 1), (Input.upKey, Get<bool>(pz, "waitingForKeyInput"), Get<int>(pz, "sublevel")));
            Back(); Open(1); // Info Nodes
            Tap(Keys.Down); Assert.Equal(1, Get<int>(pz, "infoNodeSelected"));
            Back(); Tap(Keys.Enter); // Map opens over the pause; closing it keeps the pause and the mute
            Assert.True(Game1.Mapper.isShowing);
            Tap(Keys.Escape); Assert.Equal((false, true, 0f), (Game1.Mapper.isShowing, pz.isPaused, Volume("Effects")));
            Tap(Keys.Down); Open(3); // Inventory
            Tap(Keys.Right); Assert.Equal(1, pz.inventorySelected);
            Back(); Open(4); // Options, the music row
            Game1.MASTER_MusicVolume = 80;
            Tap(Keys.Down); Tap(Keys.Right); Assert.Equal(90, Game1.MASTER_MusicVolume);
            Back(); Open(5); // Exit: the two choices toggle; nothing is chosen here
            Tap(Keys.Down); Assert.Equal(1, Get<int>(pz, "exitGameChoice"));
            Tap(Keys.Escape); Tap(Keys.Escape); // back, resume
            Assert.False(pz.isPaused);
            Assert.Equal(Game1.MASTER_SFXVolume / 100f, Volume("Effects"), 3);
        }

        [Fact]
        public void ShipMapShowsDiscoveredRoomsZoomsPansAndRecentres()
        {
            Play("bridge_v2.tmx", 1); Assert.Contains("bridge_v2.tmx", Game1.Globals.discoveredLevels);
            var m = Game1.Mapper; var map = Game1.ShipMap;
            Game1.Globals.CurrentObjective = (Globaler.MainGameObjective)14; // in boss-room-slime
            Tap(Keys.M); Assert.Equal((true, 0f), (m.isShowing, Volume("Effects")));
            Frames(1); // drawn: the map target with the discovered rooms
            foreach (var (z, k, want) in new[] { (4.2f, Keys.C, 4.4f), (4.4f, Keys.C, 4.4f), (3f, Keys.X, 2.4f), (1.6f, Keys.X, 1.4f), (1.4f, Keys.X, 1.4f) })
            {
                m.mapZoom = z; Tap(k); Assert.Equal(want, m.mapZoom, 3);
            }
            Held.Add(Keys.Right); Run(1);
            int x = map.DrawCenter.X; Step();
            Assert.Equal(x + 3, map.DrawCenter.X); // 3 a frame below zoom 4, 4 from there
            m.mapZoom = 4.4f; Step(); Assert.Equal(x + 7, map.DrawCenter.X);
            map.DrawCenter.X = map.Size.X - 20; Step(); Assert.Equal(map.Size.X - 20, map.DrawCenter.X); // kept 20 inside the edge
            Held.Clear(); Run(1);
            Point Centre(string n) { var s = map.MapSections.First(ms => ms.Name == n); return new Point((int)s.Position.X + (int)s.Size.X / 2, (int)s.Position.Y + (int)s.Size.Y / 2); }
            Point a = Centre("bridge_v2.tmx"), b = Centre("boss-room-slime.tmx");
            Tap(Keys.Space); // recentres between the player's room and the objective's
            Assert.Equal(new Point(Math.Min(a.X, b.X) + Math.Abs(a.X - b.X) / 2, Math.Min(a.Y, b.Y) + Math.Abs(a.Y - b.Y) / 2), map.DrawCenter);
            Tap(Keys.M); Assert.False(m.isShowing); Assert.Equal(Game1.MASTER_SFXVolume / 100f, Volume("Effects"), 3);
            Game1.Globals.CurrentObjective = 0;
        }

        [Fact]
        public void WeaponsSwitchFireThrowChargeCollectAndStarPower()
        {
            Play("captains-quarters.tmx", 42);
            Held.Add(Keys.F); Run(2); // the switcher stays while F is held
            Assert.True(Game1.gunswitcher.showing);
            int n = Game1.gunswitcher.number;
            Held.Add(Keys.Right); Run(1); Held.Remove(Keys.Right); Run(1); Assert.Same(P.GunsHas[(n + 1) % P.GunsHas.Count], P.mainWeapon);
            Held.Clear(); Run(2); Assert.False(Game1.gunswitcher.showing);
            var shot = new Dictionary<string, string> {
                ["Gun_TriGun"] = "Bullet_P_RegularSmall", ["Gun_Automatic"] = "Bullet_P_RegularSmall", ["Gun_Radial"] = "Bullet_P_RegularXSmall",
                ["Gun_GrenadeLauncher"] = "Grenade_Impact", ["Gun_Tracker"] = "Bullet_P_HomingStraightRocket", ["Gun_Mortar"] = "Bullet_P_Mortar",
                ["Gun_RocketLauncher"] = "Bullet_P_Rocket", ["Gun_Boomerang"] = "Bullet_P_Boomerang", ["Gun_LightRevolver"] = "Bullet_P_RegularCharged",
                ["Gun_RailGun"] = "Bullet_P_Rail" };
            Assert.Equal(shot.Keys.OrderBy(s => s), P.GunsHas.Select(g => g.GetType().Name).OrderBy(s => s));
            foreach (var gun in P.GunsHas)
            {
                P.mainWeapon = gun; P.Ammo = P.MaxAmmo;
                Game1.allProjectiles.Clear(); Game1.allGrenades.Clear();
                Run(8); Tap(Keys.C); // once the shared shot wait has run out
                Assert.Contains(shot[gun.GetType().Name], Game1.allProjectiles.Select(p => p.GetType().Name).Concat(Game1.allGrenades.Select(g => g.GetType().Name)));
            }
            var bot = new ShieldBot(P.position); // a shot from above takes one shot's power from a shield bot
            bot.ProjectileCollision(new Projectile { Velocity = new Vector2(0, 12), Power = 4 }); Assert.Equal(1, bot.Health);
            P.Bombs = 2; Tap(Keys.V); // grenade
            Assert.Contains(Game1.allGrenades, g => g is Grenade_Player);
            Assert.Equal(1, P.Bombs);
            Game1.allProjectiles.Clear(); // charged shot: hold X past 900 ms, then let go
            Held.Add(Keys.X); Assert.True(Wait(() => P.blasterWeapon.chargTimer > 900, 200));
            Held.Clear(); Run(2); Assert.Contains(Game1.allProjectiles, p => p.GetType().Name == "Bullet_P_RegularCharged");
            // pickups the game scatters (as a dying enemy does) fall back onto the player
            Game1.RandomNumber = new Random(8);
            int wait = Game1.AmmoRechangeWait;
            Game1.AmmoRechangeWait = int.MaxValue; // ammo only from pickups
            P.Health = 1; P.Energy = 0; P.Ammo = 0;
            Game1.GenerateCollectibles(P.position + new Vector2(32, 0), 12); Assert.True(Wait(() => Game1.collectibles.Count == 0, 900));
            Game1.AmmoRechangeWait = wait; Assert.True(P.Health > 1 || P.Energy > 0 || P.Ammo > 0);
            // star power lasts while its cue plays, through a pause, and ends when the cue stops
            Game1.CurrentLevel.LevelObjects.Add(new MarioPill(P.position)); Assert.True(Wait(() => P.MarioStarTIME > 0, 30));
            Tap(Keys.P); Assert.True(Game1.sfx_MarioStar.IsPaused);
            Tap(Keys.P); Run(2); Assert.True(P.MarioStarTIME > 0);
            Game1.sfx_MarioStar.Stop(AudioStopOptions.Immediate); Run(2); Assert.Equal(0, P.MarioStarTIME);
            P.GunsHas.RemoveAll(g => g is Gun_LightRevolver); // the light revolver pickup (id 15) hands it over
            Game1.CurrentLevel.LevelObjects.Add(new InventoryItem(P.position) { GLOBALid = 15 });
            Assert.True(Wait(() => P.GunsHas.Any(g => g is Gun_LightRevolver), 30));
        }

        [Fact]
        public void ADoomWallLeadsTheCameraAndAOneSidedLaserIsDrawnWhereItKills()
        {
            Play("captains-quarters.tmx", 42);
            var wall = new DoomLaserBeam(new Vector2(0, 100)) { Velocity = new Vector2(0, 1), running = true };
            wall.Update(new GameTime()); Assert.Equal(wall.Position.Y + 200, Game1.Camera.Center.Y); // ahead of a wall sweeping down
            var laser = new FourWayLaser(P.position + new Vector2(200, 0)) { pattern = 4, up = false, down = false, right = false };
            Game1.CurrentLevel.LevelObjects.Add(laser);
            Assert.True(Wait(() => P.disintegrateTimer > 0, 10)); // its left beam reaches the player
            using var target = new RenderTarget2D(G.GraphicsDevice, 1280, 720);
            using var batch = new SpriteBatch(G.GraphicsDevice);
            G.GraphicsDevice.SetRenderTarget(target); G.GraphicsDevice.Clear(Color.Transparent);
            laser.Zdepth = 0.5f;
            batch.Begin(transformMatrix: Matrix.CreateTranslation(640 - laser.Position.X, 360 - laser.Position.Y, 0));
            laser.Draw(batch); batch.End(); G.GraphicsDevice.SetRenderTarget(null);
            var pixels = new Color[1280 * 720]; target.GetData(pixels);
            Assert.NotEqual(Color.Transparent, pixels[392 * 1280 + 540]); // 132 px left of its centre
            Assert.Equal(Color.Transparent, pixels[392 * 1280 + 804]); // 132 px right
            Game1.CurrentLevel.LevelObjects.Remove(laser);
        }

        [Fact]
        public void InventoryBooksOpenTheReaderOnTheirTextAndTurnPages()
        {
            Play("captains-quarters.tmx", 42);
            Game1.Globals.inventory.Clear(); Game1.Globals.inventory.AddRange(new[] { 0, 30, 31, 32 });
            var x = Game1.Extraser;
            x.book1page = x.book2page = x.book3page = 0;
            Tap(Keys.P); Tap(Keys.Down); Tap(Keys.Down); Tap(Keys.Down); Tap(Keys.Enter); // Inventory
            for (int book = 1; book <= 3; book++)
            {
                Tap(Keys.Right); Tap(Keys.Enter); Assert.Equal((true, book), (x.isShowing, x.showBook));
                Frames(1); // the first page is drawn
                string page = "book" + book + "page";
                Tap(Keys.Right); Tap(Keys.Down); Assert.Equal(165, Get<int>(x, page)); // a page, then ten
                Tap(Keys.Up); Tap(Keys.Left); Tap(Keys.Left); Assert.Equal(0, Get<int>(x, page)); // back, held at 0
                Set(x, page, 9000); Tap(Keys.Right); // capped at the last full page, which draws
                Assert.Equal(new[] { 7124, 8009, 8504 }[book - 1], Get<int>(x, page));
                Frames(1); Tap(Keys.Escape); Assert.Equal((false, true), (x.isShowing, Game1.pauser.isPaused));
            }
            Tap(Keys.Escape); Tap(Keys.Escape);
        }

        [Fact]
        public void CheckpointInfoNodeKeypadAndNpcWorkInTheirRoom()
        {
            Game1.Globals.infoNodes.Clear();
            Play("barracks-0.tmx");
            var cp = Obj<CheckPoint>(); // checkpoint: becomes the regen point when passed above
            Game1.Globals.lastSavedLevel = "bridge_v2.tmx";
            P.position = cp.Position - new Vector2(0, 200); Assert.True(Wait(() => cp.state == 1, 60));
            Assert.Equal(("regen", "barracks-0.tmx"), (Game1.Globals.loadType, Game1.Globals.lastSavedLevel));
            Assert.Equal(cp.Position + new Vector2(-4, -64), Game1.Globals.playerRegenPosition);
            Assert.True(Wait(() => P.onGround && P.position.Y == cp.Position.Y - 64, 60)); // it carries him
            P.position.X = 200; // a regen load brings him back to it
            Game1.fadeNewLevelName = Game1.Globals.lastSavedLevel; Game1.fadeNewDoorNumber = -1; Game1.fadeOut = true;
            Assert.True(Wait(() => !Game1.fadeOut && Game1.fadeAlpha == 0));
            Assert.Equal(cp.Position.X - 4, P.position.X);
            var node = Obj<InfoNode>(); // info node: touched, counted, read within four seconds
            StandAt(node.Position.X); Assert.True(Wait(() => !node.Alive, 30)); Assert.Equal(new[] { 1 }, Game1.Globals.infoNodes);
            Assert.True(Game1.FiveSecINTimer > 0);
            Tap(Keys.Space); Assert.Equal(2, Game1.infoNoder.INodes.Count); // the node and its one extra page
            for (int i = 0; i < 30 && Game1.infoNoder.INodes.Count > 0; i++) Tap(Keys.Space);
            Assert.Empty(Game1.infoNoder.INodes);
            var pad = Obj<Keypad>(); // keypad: digits, delete, submit
            StandAt(pad.Position.X - 16); Tap(Keys.Space); Assert.True(Game1.gui.showingKeypad && pad.isUsing);
            Tap(Keys.Space); Tap(Keys.Right); Tap(Keys.Space); Assert.Equal("12", Game1.gui.lastEnteredNumber);
            Tap(Keys.Left); Tap(Keys.Up); // 1 - 3 wraps to 10, delete
            Assert.Equal(10, Game1.gui.keypadInt);
            Tap(Keys.Space); Assert.Equal("1", Game1.gui.lastEnteredNumber);
            Tap(Keys.Right); Tap(Keys.Right); Tap(Keys.Space); // 12, submit
            Assert.False(Game1.gui.showingKeypad || pad.isUsing);
            var npc = Obj<NPC>(); // NPC: talks on interact, the lines advance to the end
            StandAt(npc.Position.X - 32); Tap(Keys.Space); Assert.True(npc.isTalking && Game1.dialoguer.DLines.Count > 0);
            TalkThrough();
            Assert.Empty(Game1.dialoguer.DLines);
        }

        [Fact]
        public void HyperTubeMenuCyclesStationsRefusesTheCurrentOneAndTravels()
        {
            Play("tram-end.tmx", 9);
            Assert.True(Wait(() => !Game1.CurrentLevel.LevelObjects.OfType<TramPlatform>().Any() && P.onGround)); // the tram ride in
            Game1.HyperTuber.SelectedLocation = 0;
            Game1.HyperTuber.locationUnlocked = new bool[8]; // as a new game leaves them
            StandAt(Obj<HyperTube>().Position.X); Tap(Keys.Space); Assert.True(Game1.HyperTuber.isShowing);
            Tap(Keys.Up); Frames(1); // none unlocked: it stays on the first, and is drawn
            Assert.Equal((0, true), (Game1.HyperTuber.SelectedLocation, Game1.HyperTuber.isShowing));
            Game1.HyperTuber.locationUnlocked = new[] { true, true, true, true, true, true, true, false };
            Tap(Keys.Up); // below the first station: the last unlocked one
            Assert.Equal(6, Game1.HyperTuber.SelectedLocation);
            Tap(Keys.Down); // onto a locked station: back to the first
            Assert.Equal(0, Game1.HyperTuber.SelectedLocation);
            Tap(Keys.Enter); Assert.True(Wait(() => Game1.CurrentLevel.name == "bad-elevator.tmx" && !P.hyperTubing, 600)); // Upper Deck
            var tube = Obj<HyperTube>();
            Assert.Equal(tube.Position, P.position); // down its tube
            StandAt(tube.Position.X); Tap(Keys.Space); Assert.Equal(0, Game1.HyperTuber.SelectedLocation);
            Tap(Keys.Enter); // the station the player is at is refused
            Assert.True(Game1.HyperTuber.isShowing);
            Tap(Keys.Back); Assert.False(Game1.HyperTuber.isShowing);
        }

        [Fact]
        public void DownInAPipeCarriesThePlayerToTheOtherPipeRoomAndOutOfItsPipe()
        {
            Play("t-extra-1.tmx");
            StandAt(Obj<MTube>().Position.X); Tap(Keys.Down); Assert.True(P.elevating);
            Assert.True(Wait(() => Game1.CurrentLevel.name == "intro-interior-2-bad-v1.tmx" && Game1.fadeAlpha == 0, 600));
            Assert.True(Wait(() => P.MarioTubeOffset == 0, 200), "at " + P.position); // up out of the pipe
            Assert.True(Wait(() => P.onGround && P.position.Y == Obj<MTube>().Position.Y, 60), "at " + P.position); // on the floor
            Assert.False(P.elevating);
            Tap(Keys.Down); // and back
            Assert.True(Wait(() => Game1.CurrentLevel.name == "t-extra-1.tmx", 600));
        }

        [Fact]
        public void RecordPlayerPlaysACollectedRecordAndBackerComputerScrolls()
        {
            Play("barracks-0.tmx");
            Game1.Globals.inventory.Clear(); Game1.Globals.inventory.Add(45); // "No Stopping Me"
            StandAt(Obj<RecordPlayer>().Position.X); Tap(Keys.Space); Assert.True(P.RemoveControls && P.UsingRecordPlayer);
            Frames(2); Tap(Keys.Enter); // its panel is drawn; play
            Assert.Equal("bgMusic_202", Game1.CurrentMusic.Name);
            Tap(Keys.Back); Assert.True(Wait(() => !P.RemoveControls, 30));
            StandAt(Obj<KickstarterComputer>().Position.X); Tap(Keys.Space); Assert.True(Game1.gui.ShowKSComputer && P.RemoveControls);
            Game1.gui.startInt = 0;
            Tap(Keys.Down); Tap(Keys.Down); Tap(Keys.Up); Assert.Equal(1, Game1.gui.startInt);
            Frames(1); Tap(Keys.Back); Assert.False(Game1.gui.ShowKSComputer || P.RemoveControls);
        }

        [Fact]
        public void ContinuingASavePastObjectiveNinePlaysTheDeepSpaceCutscene()
        {
            ClearSaves();
            Game1.player = new Player();
            var g = Game1.Globals;
            g.CurrentObjective = (Globaler.MainGameObjective)10;
            g.lastSavedLevel = "bridge_v2.tmx"; g.playerRegenPosition = new Vector2(640, 448); g.lastPlayingSong = "bgMusic_001";
            Game1.SaveSlotSelected = 1;
            Game1.SaveStuff();
            ToMainMenu();
            Press(Keys.Enter); Assert.True(Until(() => MenuBox > 1139));
            Press(Keys.Enter); Assert.True(Wait(() => Game1.CutSceneController.PLAYING, 120)); Assert.Equal("bgMusic_800", Game1.CurrentMusic.Name);
            Frames(2); // the starfield is drawn
            Assert.True(Wait(() => !Game1.CutSceneController.PLAYING, 900));
            Assert.Equal(("bgMusic_001", "bridge_v2.tmx"), (Game1.CurrentMusic.Name, Game1.CurrentLevel.name));
            g.CurrentObjective = 0;
        }

        [Fact]
        public void AdasTalkOpensTheCryoTubeAndClosingItFromInsidePlaysDeepSpaceIntoTheDyingScientistsTalk()
        {
            Play("cryoRoom2.tmx");
            var g = Game1.Globals;
            g.CurrentObjective = Globaler.MainGameObjective.intro_TalkToAdaInCryoRoom;
            var tube = Obj<CryoTube>();
            float ada = Obj<NPC>().Position.X;
            Run(300); // she keeps to her spot
            StandAt(ada - 32); Tap(Keys.Space); Assert.True(tube.opening); // Ada opens it
            Assert.Equal(Globaler.MainGameObjective.intro_GetInCryoTube, g.CurrentObjective);
            TalkThrough();
            Assert.True(Wait(() => tube.lidOffset <= -128, 200));
            StandAt(tube.Position.X + 32); Tap(Keys.Space); // inside it: interact closes the lid over him
            Assert.True(P.elevating && !tube.opening);
            Assert.True(Wait(() => Game1.CurrentLevel.name == "bad-cryoRoom2.tmx", 400));
            Assert.Equal((true, Globaler.MainGameObjective.pre_GetOutTube), (Game1.CutSceneController.PLAYING, g.CurrentObjective));
            Frames(2); // the starfield is drawn
            Assert.True(Wait(() => !Game1.CutSceneController.PLAYING, 900));
            Assert.Equal("bgMusic_002", Game1.CurrentMusic.Name);
            Assert.True(Wait(() => Game1.dialoguer.DLines.Count > 0, 120), "no talk"); // Rex wakes
            Assert.Equal(Globaler.MainGameObjective.pre_TalkToDyingScientist, g.CurrentObjective);
            TalkThrough();
            StandAt(Obj<NPC>().Position.X - 32); Tap(Keys.Space); // Dr. Brown's talk, whose last line moves the stage on
            Assert.True(Game1.dialoguer.DLines.Count > 0, "no talk from Dr. Brown");
            TalkThrough();
            Assert.Equal(Globaler.MainGameObjective.pre_HeadToLowerDeck, g.CurrentObjective);
            g.CurrentObjective = 0;
        }

        [Fact]
        public void TheEndingRunsFromTheBedSceneThroughTheMedalSceneToTheCreditsAndSkipsIntoTheTeaserScene()
        {
            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.over; // as Lauren's death leaves it
            Play("captains-quarters-final.tmx");
            Steam.Clear();
            Game1.Achievementer = new Achievements_Steam();
            Assert.True(Wait(() => Game1.dialoguer.DLines.Count > 0, 600), "no wake-up talk"); // Ada, once he is out of bed
            for (int i = 0; i < 300 && !Game1.Crediter.isShowing; i++) Tap(Keys.Space); // her talk, the medal scene's speech
            Assert.True(Game1.Crediter.isShowing);
            Assert.True(Obj<FinalSceneController>().stage == 1 && Game1.CurrentMusic.Name == "bgMusic_403");
            Game1.Globals.CurrentObjective = 0;
            Frames(1); Assert.True(Wait(() => Game1.Crediter.whipeFrame >= 9, 120));
            Assert.Contains("a17_FinishGame", Steam); // the wipe's end counts a finished game
            Tap(Keys.Enter); Assert.Equal((true, false), (Get<bool>(Game1.Crediter, "skipMenu"), Game1.fadeOut));
            Tap(Keys.Enter); Assert.Equal(("teaserScene.tmx", 666), (Game1.fadeNewLevelName, Game1.fadeNewDoorNumber));
            Assert.True(Wait(() => Game1.CurrentLevel.name == "teaserScene.tmx", 120));
            Assert.False(Game1.Crediter.isShowing);
            Assert.True(Wait(() => State is GameState_Menu, 3000), "at " + P.position); // the teaser ends at the menu
            Assert.Empty(Game1.dialoguerFree.DLines); // its talk ran once: none is left to send the next game back
        }

        [Theory]
        [InlineData(1, "a_Energons", 4999, 5000, "a01_Energons_5000")]
        [InlineData(4, "a_ChargeJumps", 198, 199, "a04_ChargeJumps_200")] // the call itself counts one
        [InlineData(5, "a_TalkNPCs", 98, 99, "a05_TalkNPCs_100")]
        [InlineData(7, "a_OozKills", 998, 999, "a07_Kills_Ooz_1000")]
        [InlineData(9, "a_BotKills", 998, 999, "a09_Kills_Bots_1000")]
        [InlineData(11, "a_PlayerDeaths", 28, 29, "a11_Deaths_25")]
        [InlineData(19, "TotalTimePlayed_Hours", 3, 2, "a19_FinishGame_ThreeHourGame")]
        [InlineData(20, "a_PlayerDeaths", 10, 9, "a20_FinishGame_Less10Deaths")]
        [InlineData(28, "MaxHealth", 24, 25, "a28_Exp_Health_25")]
        [InlineData(31, "MaxAmmo", 49, 50, "a31_Exp_Ammo_50")]
        [InlineData(32, "MaxBombs", 9, 10, "a32_Exp_Grenade_10")]
        public void AchievementUnlocksAtItsThresholdAndNotBefore(int number, string field, int before, int at, string name)
        {
            Game1.player = new Player();
            Game1.Achievementer = new Achievements_Steam();
            Steam.Clear();
            object owner = typeof(Player).GetField(field) != null ? Game1.player : Game1.Globals;
            Set(owner, field, before); Game1.Achievementer.CheckAchievment(number);
            Assert.False(Game1.Achievementer.UnlockState[number - 1] || Steam.Contains(name));
            Set(owner, field, at); Game1.Achievementer.CheckAchievment(number); Assert.True(Game1.Achievementer.UnlockState[number - 1]);
            Assert.True(Steamworks.SteamUserStats.GetAchievement(name, out bool got) && got);
            Set(owner, field, 0);
        }

        [Fact]
        public void UnlockedAchievementsSurviveARestartThroughTheSaveFiles()
        {
            Game1.Achievementer = new Achievements_Steam();
            Steam.Clear();
            Game1.Achievementer.CheckAchievment(6); Assert.Contains("a06_Die_Pounder", Steam);
            Game1.SaveSlotSelected = 1;
            Game1.SaveStuff();
            Game1.Achievementer = new Achievements_Steam(); // a restart: no flags, nothing at the service
            Steam.Clear();
            ToMainMenu(); // the title reads the stored flags and hands them to the service again
            Assert.Equal((true, false), (Game1.Achievementer.UnlockState[5], Game1.Achievementer.UnlockState[11]));
            Assert.Contains("a06_Die_Pounder", Steam);
        }

        [Fact]
        public void AnalyticsRecordKillsChargeJumpsAndDeaths()
        {
            Play("captains-quarters.tmx", 42);
            var a = Game1.Analytiker;
            int kills = a.totalKills, jumps = a.totalChargeJumps, deaths = a.deathRooms.Count;
            var slime = EnemyTypes.ReturnEnemy("BasicSlime");
            slime.Position = P.position + new Vector2(192, 0);
            Game1.CurrentLevel.Enemies.Add(slime);
            P.direction = 1;
            for (int i = 0; i < 60 && a.totalKills == kills; i++) Tap(Keys.X);
            Assert.True(Wait(() => a.totalKills == kills + 1, 120));
            Held.Add(Keys.X); // a charged shot fired down in mid-air
            Assert.True(Wait(() => P.blasterWeapon.chargTimer > 900, 200));
            Held.Add(Keys.Z); Run(3);
            Held.Add(Keys.Down); Run(2);
            Held.Remove(Keys.X); Run(1); Held.Clear(); Assert.Equal(jumps + 1, a.totalChargeJumps); Assert.True(P.velocity.Y < -10);
            Assert.True(Wait(() => P.onGround, 200));
            P.Health = 0; Run(2); Assert.Equal(deaths + 1, a.deathRooms.Count); Assert.EndsWith("captains-quarters.tmx", a.deathRooms[^1]);
        }

        [Fact]
        public void PlayClockAmmoAndBombRechargeStepAtTheirLimits()
        {
            Play("captains-quarters.tmx", 42);
            var g = Game1.Globals;
            void Clock(int s, int m, int h, int d) => Assert.Equal((s, m, h, d), (g.TotalTimePlayed_Seconds, g.TotalTimePlayed_Minutes, g.TotalTimePlayed_Hours, g.TotalTimePlayed_Days));
            Game1.pauser.isPaused = true; // the timer stands still: only the roll-over runs
            (g.TotalTimePlayed_Seconds, g.TotalTimePlayed_Minutes, g.TotalTimePlayed_Hours, g.TotalTimePlayed_Days) = (59, 59, 23, 0);
            g.TotalTimePlayed_Timer = 1000; Step(); Clock(59, 59, 23, 0);
            g.TotalTimePlayed_Timer = 1001; Step(); Clock(0, 0, 0, 1); Assert.Equal(1, g.TotalTimePlayed_Timer);
            g.TotalTimePlayed_Seconds = 58; g.TotalTimePlayed_Timer = 1001; Step(); Clock(59, 0, 0, 1);
            Game1.pauser.isPaused = false;
            g.TotalTimePlayed_Timer = 984; Step(); Clock(59, 0, 0, 1); // 1000: not yet
            Step(); Clock(0, 1, 0, 1);
            P.MaxAmmo = 30; P.Ammo = 30; Game1.AmmoRechargeTimer = 5000; Step();
            Assert.Equal((30, 5000), (P.Ammo, Game1.AmmoRechargeTimer)); // full: no counting
            P.Ammo = 28; Game1.AmmoRechargeTimer = Game1.AmmoRechangeWait - 16; Step(); Assert.Equal(28, P.Ammo); // at the wait: not yet
            Step(); Assert.Equal((29, 0), (P.Ammo, Game1.AmmoRechargeTimer));
            P.MaxBombs = 3; P.Bombs = 1; Game1.BombRechargeStep = 0; Game1.BombRechargeTimer = 2984; Step();
            Assert.Equal((1, 0), (P.Bombs, Game1.BombRechargeStep)); // 3000: not yet
            Step(); Assert.Equal((1, 1, 0), (P.Bombs, Game1.BombRechargeStep, Game1.BombRechargeTimer));
            Game1.BombRechargeTimer = 2990; Step();
            Game1.BombRechargeTimer = 2990; Step(); // the third step brings the bomb
            Assert.Equal((2, 0), (P.Bombs, Game1.BombRechargeStep));
            P.Bombs = 3; Game1.BombRechargeTimer = 2990; Step(); Assert.Equal(2990, Game1.BombRechargeTimer); // full: no counting
        }
    }
}
