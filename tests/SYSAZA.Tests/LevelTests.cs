/*
 * Drives the running game through whole rooms and story steps, checking the player, the level and
 * the global story state afterwards. Most tests enter a room through Play: it goes to the main
 * menu, clears the pause and game-over state, sets the objective and the fade target, switches to
 * the playing state and, unless told not to, waits for the fade-in to end. From there the tests
 * press keys with the fixture's Press and step undrawn frames with Wait until a room load, a fade,
 * a talk or a boss bar shows. Every test reads and writes Game1's static fields directly.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static SYSAZA.Tests.GameFixture;
using Obj = SYSAZA.Globaler.MainGameObjective;
using Vector2 = Microsoft.Xna.Framework.Vector2;

namespace SYSAZA.Tests
{
    /// <summary>
    /// The shared "game" collection makes xUnit run these tests one after another, never in
    /// parallel, against the one game instance and its static state.
    /// </summary>
    [Collection("game")]
    public class LevelTests
    {
        /// <summary>
        /// Read on every use rather than stored, so it always follows whatever player Game1 holds
        /// at that moment.
        /// </summary>
        static Player P => Game1.player;
        /// <summary>
        /// Null while no level is loaded, so a Wait condition that compares it with a room name is
        /// simply false then instead of throwing.
        /// </summary>
        static string Room => Game1.CurrentLevel?.name;

        /// <summary>Frames that aren't drawn, until the condition holds.</summary>
        static bool Wait(Func<bool> condition, int max = 600)
        {
            // The condition is checked before each frame, so one that already holds costs no frame
            // at all, and at most max frames run.
            for (int i = 0; i < max && !condition(); i++)
            {
                // Skips this frame's Draw so only Update runs, which keeps long waits cheap; tests
                // call Frames where drawing has to happen.
                Game.SuppressDraw();
                Game.RunOneFrame();
            }
            // The last check decides the result, so a condition that turns true on the final frame
            // still counts as met.
            return condition();
        }

        /// <summary>A fresh Debug-build player (every gun) entering the room at the door, faded in.</summary>
        static void Play(string room, int door = 0, Obj objective = Obj.intro_TalkToAda, bool fadeIn = true)
        {
            // Leaves whatever room, fight or game-over screen an earlier test ended in before the
            // new visit is set up.
            ToMainMenu();
            // As the menu's own entries do (GameState_Menu.cs:2281); pause's Exit To Main Menu leaves isPaused set.
            Game1.pauser.isPaused = false;
            // A game over left behind by an earlier test would otherwise carry straight into the
            // new room.
            Game1.GameOver = 0;
            // The stage decides what happens on arrival: boss tests pass the stage just before a
            // fight's TouchFloor so that arriving begins the fight.
            Game1.Globals.CurrentObjective = objective;
            // The state change reads these two fields to choose the room and the door the player
            // appears at.
            Game1.fadeNewLevelName = room;
            Game1.fadeNewDoorNumber = door;
            Game.ChangeGameState(GameState_Playing.GetInstance(Game));
            Frames(1); // the room loads
            Assert.Equal(room, Room);
            // With fadeIn false nothing is waited for, so boss tests can start looking for talk
            // while the screen still fades in; otherwise fadeAlpha reaching 0 marks the end of the
            // fade, within 600 frames.
            Assert.True(!fadeIn || Wait(() => Game1.fadeAlpha == 0));
        }

        // The blaster's shot type is internal to the game.
        static bool IsShot(Projectile b) => b.GetType().Name == "Bullet_P_Regular";
        /// <summary>
        /// First throws when the room has no door with that number, so the test fails right there.
        /// </summary>
        static Door DoorOf(int number) => Game1.CurrentLevel.LevelObjects.OfType<Door>().First(d => d.doorNumber == number);
        /// <summary>
        /// The spot an arrival through door d is checked against: the door's horizontal middle less
        /// 34, at the door's top; a 128-wide door at (1000, 500) gives (1030, 500).
        /// </summary>
        static Vector2 AtDoor(Door d) => d.Position + new Vector2(d.Size.X / 2 - 34, 0);

        [Fact]
        public void NewGameArrivesAtDoor42AndThePlayerWalksJumpsAndShoots()
        {
            ToMainMenu(); // the menu's own new-game start (MenuTests walks the screens to it)
            // StartNewGame is a private instance method of the menu state, so it is found by
            // reflection and invoked on the menu instance the fixture holds.
            typeof(GameState_Menu).GetMethod("StartNewGame", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Menu, null);
            Frames(1);
            // Waiting for both the room name and the finished fade means the arrival is complete
            // before its position is checked.
            Assert.True(Wait(() => Room == "captains-quarters.tmx" && Game1.fadeAlpha == 0));
            Assert.Equal(AtDoor(DoorOf(42)), P.startPosition);
            // The player can appear above the floor and fall, so walking and jumping are only
            // measured from a standing start.
            Assert.True(Wait(() => P.onGround, 100));
            // The start x and y are kept for both the walk and the jump checks below.
            float x = P.position.X, y = P.position.Y;
            Press(8, Keys.Right);
            Assert.True(P.position.X > x + 10, "walked " + (P.position.X - x));
            // Letting the walk come to a stop means the jump starts from rest.
            Assert.True(Wait(() => P.onGround && P.velocity.X == 0, 100));
            Press(2, Keys.Z);
            // Y grows downward, so a jump shows as y falling by more than 10.
            Assert.True(P.position.Y < y - 10, "jumped " + (y - P.position.Y));
            Assert.True(Wait(() => P.onGround, 100));
            P.blasterWeapon = new Gun_Regular(); // a new game has none until the gun is picked up (InventoryItem id 0)
            // Emptied so that the Contains below can only find the shot this press fires.
            Game1.allProjectiles.Clear();
            Press(Keys.X);
            Assert.Contains(Game1.allProjectiles, IsShot);
        }

        [Fact]
        public void InteractAtADoorLoadsTheNextRoomAtItsDoorAndTheMapShowsBoth()
        {
            Play("captains-quarters.tmx", 42);
            Door d = DoorOf(1);
            // Placed at door 1 and given two frames so the game registers him at the door before
            // Space interacts with it.
            P.position = AtDoor(d);
            Frames(2);
            Press(Keys.Space);
            Assert.Equal(28, d.row); // opening
            Assert.True(Wait(() => Room == "bridge_v2.tmx" && Game1.fadeAlpha == 0));
            // DoorOf now reads the new room, so this is bridge_v2's door 1, the one matching the
            // door he left by.
            Assert.Equal(AtDoor(DoorOf(1)), P.startPosition);
            // Both rooms count as discovered, the one left and the one entered, which is what lets
            // the map show both.
            Assert.Contains("captains-quarters.tmx", Game1.Globals.discoveredLevels);
            Assert.Contains("bridge_v2.tmx", Game1.Globals.discoveredLevels);
            Press(Keys.M);
            Assert.True(Game1.Mapper.isShowing);
            Frames(2); // drawn
            Press(Keys.M);
            Assert.False(Game1.Mapper.isShowing);
        }

        [Theory]
        [InlineData(Keys.OemPlus, Keys.D1, "captains-quarters-final.tmx")]
        [InlineData(Keys.OemPlus, Keys.D2, "teaserScene.tmx")]
        [InlineData(Keys.D1, Keys.D2, "boss-room-enforcer.tmx")]
        [InlineData(Keys.D1, Keys.D3, "boss-room-electroBot.tmx")]
        [InlineData(Keys.D1, Keys.D4, "liftScene-Top.tmx")]
        [InlineData(Keys.D1, Keys.D5, "boss-room-commando.tmx")]
        [InlineData(Keys.D1, Keys.D6, "boss-room-lifterBot.tmx")]
        [InlineData(Keys.D1, Keys.D7, "boss-room-teleporter.tmx")]
        [InlineData(Keys.D1, Keys.D8, "tram-start.tmx")]
        [InlineData(Keys.D1, Keys.D9, "boss-room-lauren.tmx")]
        public void DebugKeysJumpToTheirRoom(Keys hold, Keys press, string room)
        {
            Play("captains-quarters.tmx", 42);
            // Holds the first key and presses the second in the same step, the chord each debug
            // jump listens for.
            Press(hold, press);
            // At most 60 frames; the message names the room actually reached if the jump went
            // wrong.
            Assert.True(Wait(() => Room == room, 60), "in " + Room);
            Assert.Contains(room, Game1.Globals.discoveredLevels);
        }

        [Theory]
        [InlineData("boss-room-enforcer.tmx", Obj.deck1_Enforcer_TouchFloor - 1, typeof(Boss_Enforcer))]
        [InlineData("boss-room-electroBot.tmx", Obj.deck1_Electro_TouchFloor - 1, typeof(Boss_Electro))]
        [InlineData("boss-room-commando.tmx", Obj.barracks_Commando_TouchFloor - 1, typeof(Boss_Commando))]
        [InlineData("boss-room-lifterBot.tmx", Obj.barracks_Lifter_TouchFloor - 1, typeof(Boss_Lifter))]
        [InlineData("boss-room-teleporter.tmx", Obj.engine_Teleport_TouchFloor - 1, typeof(Boss_Teleport))]
        [InlineData("boss-room-slime.tmx", Obj.deck1_Slime_TouchFloor - 1, typeof(Boss_Slime), 1000)]
        [InlineData("boss-room-lauren.tmx", Obj.engine_headBackToHologramRoom, typeof(Boss_Lauren))] // she drops in and talks
        public void ABossFightStartsOnArrivalAndTheBossCanBeHurt(string room, Obj stage, Type boss, float x = 0)
        {
            // Entered without waiting for the fade, so counting toward the fight's talk starts at
            // once.
            Play(room, 0, stage, false);
            if (x > 0)
                P.position.X = x; // the slime's fight starts right of x 900
            // Every fight opens with talk; up to 600 frames are allowed for its first line to
            // appear.
            Assert.True(Wait(() => Game1.dialoguer.DLines.Count > 0, 600), "no dialogue");
            for (int i = 0; i < 400 && !Game1.gui.showBossHealthBar; i++) // the slime's intro runs on game time: about 70-120 presses, more when frames draw fast
                Press(Keys.Space);
            Assert.True(Game1.gui.showBossHealthBar);
            // The bar's boss must be of the case's type and be the room's first enemy.
            Enemy e = Game1.gui.boss;
            Assert.IsType(boss, e);
            Assert.Same(Game1.CurrentLevel.Enemies[0], e);
            // Health is read before the shots so any drop, however small, counts as hurt.
            int health = e.Health;
            // A player's shot where the boss stands, through the projectile update's collision.
            bool hurt = Wait(() =>
            {
                P.Health = P.MaxHealth;
                Game1.allProjectiles.RemoveAll(IsShot);
                // The shot type is internal, so it is built by reflection from the game's assembly
                // with a position and a velocity as constructor arguments.
                Game1.allProjectiles.Add((Projectile)Activator.CreateInstance(typeof(Projectile).Assembly.GetType("SYSAZA.Bullet_P_Regular"), e.Position, Vector2.Zero));
                return e.Health < health;
            }, 3000);
            Assert.True(hurt, "health " + e.Health + "/" + health);
            // Electro's column attack arms the room's lightning columns (it looped for ever looking for them) and ends.
            if (e is Boss_Electro electro)
            {
                // Kept alive first until any lightning column's timer starts, then until the
                // boss's column timer is back to 0.
                Assert.True(Wait(() => { P.Health = P.MaxHealth; return Game1.CurrentLevel.LevelObjects.OfType<LightningColumn>().Any(c => c.Timer > 0); }, 3000));
                Assert.True(Wait(() => { P.Health = P.MaxHealth; return electro.columnTimer == 0; }, 600));
            }
            P.Lives = 0; // the fight lost: game over, Continue, and the next room has no boss bar
            P.Die();
            // Up to 3000 frames; the message shows how far GameOver had got if it never passed
            // 254.
            Assert.True(Wait(() => Game1.GameOver > 254, 3000), "GameOver " + Game1.GameOver);
            Press(Keys.Space);
            Assert.True(Wait(() => Room == "game-over-respawn.tmx" && Game1.fadeAlpha == 0));
            // The respawn room must not still show the lost fight's bar.
            Assert.False(Game1.gui.showBossHealthBar);
            if (e is Boss_Enforcer) // its room entered again (the debug jump): the lost fight starts again
            {
                // Holding 1 and pressing 2 is the debug jump to boss-room-enforcer, the same chord
                // DebugKeysJumpToTheirRoom checks.
                Press(Keys.D1, Keys.D2);
                // The stage still stands at the lost fight, so entering the room again must bring
                // back its opening talk.
                Assert.True(Wait(() => Room == room && Game1.dialoguer.DLines.Count > 0, 600), "no talk in " + Room);
                for (int i = 0; i < 200 && !Game1.gui.showBossHealthBar; i++)
                    Press(Keys.Space);
                Assert.True(Game1.gui.showBossHealthBar);
            }
        }

        [Fact]
        public void TylersTalkHandsOverTheGrenadesThatVThrows()
        {
            Play("barracks-prison-1.tmx", 0, Obj.barracks_talkToAdaTyler);
            P.hasGrenades = false; // as a new Release game has none
            P.Bombs = P.MaxBombs = 0;
            // Ten frames of Right per round, at most 100 rounds, stopping as soon as any talk
            // shows.
            for (int i = 0; i < 100 && Game1.dialoguer.DLines.Count == 0; i++)
                Press(10, Keys.Right); // past x 690 his talk starts
            Assert.Contains(Game1.CurrentLevel.LevelObjects.OfType<NPC>(), n => n.spriteNumber == 15 && Math.Abs(n.Position.X - 896) <= 32); // by his spot, not off to x 0
            // Space until he holds grenades and the talk is over, at most 80 presses.
            for (int i = 0; i < 80 && (!P.hasGrenades || Game1.dialoguer.DLines.Count > 0); i++)
                Press(Keys.Space); // its last line throws them to him
            // RemoveControls being false shows the talk has handed control back.
            Assert.True(P.hasGrenades && !P.RemoveControls, "at " + P.position);
            Assert.True(Wait(() => P.getItemLightTimer == 0, 300)); // the pose of getting an item
            // Emptied so the single grenade after V can only be the one he throws.
            Game1.allGrenades.Clear();
            Press(Keys.V);
            Assert.Single(Game1.allGrenades);
        }

        [Fact]
        public void TheTramCarriesThePlayerFromTramStartThroughTheCrusherFightToTramEnd()
        {
            // The stage just before the crusher's TouchFloor, so arriving in tram-room begins that
            // fight.
            Play("tram-start.tmx", 0, Obj.engine_Crusher_TouchFloor - 1);
            // Single throws unless the room holds exactly one tram platform.
            TramPlatform tram = Game1.CurrentLevel.LevelObjects.OfType<TramPlatform>().Single();
            // Set 32 px in and 80 px above the platform so he falls onto it and rides it away.
            P.position = tram.Position + new Vector2(32, -80); // dropped onto it
            Assert.True(Wait(() => Room == "tram-room.tmx", 1500), "in " + Room + " at " + P.position);
            // Controls stay taken away while he rides into the fight room.
            Assert.True(P.RemoveControls);
            // Two tram platforms, at y 272 and 560, in the room's order.
            Assert.Equal(new[] { 272f, 560f }, Game1.CurrentLevel.LevelObjects.OfType<TramPlatform>().Select(t => t.Position.Y));
            // Arriving in tram-room moved the stage on to TouchFloor.
            Assert.Equal(Obj.engine_Crusher_TouchFloor, Game1.Globals.CurrentObjective);
            Assert.True(Wait(() => Game1.dialoguer.DLines.Count > 0, 600), "no dialogue");
            for (int i = 0; i < 80 && P.RemoveControls; i++)
                Press(Keys.Space); // the fight's opening talk hands the controls back
            Assert.True(Wait(() => P.onGround, 100) && Game1.gui.showBossHealthBar, "at " + P.position);
            // The boss is killed directly rather than fought; its death alone must lead on to
            // tram-end.
            Game1.CurrentLevel.Enemies[0].Die();
            Assert.True(Wait(() => Room == "tram-end.tmx", 3000), "in " + Room + " at " + P.position);
            Assert.True(Wait(() => !P.RemoveControls, 600));
            // Once control returns he must stand more than 512 px in from the room's left edge.
            Assert.True(P.position.X > 256 + 256, "at " + P.position);
        }

        [Fact]
        public void TheLitTriggerTakesTheLiftDownToTheMechFight()
        {
            Play("liftScene-Top.tmx");
            Assert.True(Wait(() => P.onGround, 100));
            Game1.CurrentLevel.LevelObjects.OfType<BeamDoorTrigger>().Single().ON = true; // as a shot lights it
            Assert.True(Wait(() => Room == "liftScene-MechFight.tmx", 3000), "in " + Room + " at " + P.position);
            // The fight room holds exactly one Lifter.
            Assert.Single(Game1.CurrentLevel.LevelObjects.OfType<Lifter>());
            // The mech can appear some frames after arrival, so it is waited for rather than read
            // at once.
            Assert.True(Wait(() => Game1.CurrentLevel.Enemies.OfType<Boss_SlimeMech>().Any(), 600));
            var mech = Game1.CurrentLevel.Enemies.OfType<Boss_SlimeMech>().Single();
            // Falling out of its jump it hovers, bobbing between y 150 and 330 rather than rising to the ceiling.
            (mech.onPattern, mech.currentAnimation, mech.Frame) = (2, Boss_SlimeMech.Animations.jump, 3);
            (mech.Position, mech.Velocity) = (new Vector2(640, 200), new Vector2(0, 6));
            // Starting at y 200 and moving down 6 a frame, it must pass y 300 within 40 frames;
            // the player is kept at full health so contact cannot kill him meanwhile.
            Assert.True(Wait(() => { P.Health = P.MaxHealth; return mech.Position.Y > 300; }, 40), "mech at " + mech.Position);
            // Having dropped past 300 it must have switched to hover rather than staying in the
            // jump.
            Assert.Equal(Boss_SlimeMech.Animations.hover, mech.currentAnimation);
        }

        [Fact]
        public void LaurensControllerMovesTheArenaPlatformsWithThePlayerOnThem()
        {
            Play("boss-room-lauren.tmx");
            var platforms = Game1.CurrentLevel.LevelObjects.OfType<TBarPlatform>().ToList();
            // Nine platforms with ids 1 to 9 in the level's order, so a list index is the id less
            // one.
            Assert.Equal(Enumerable.Range(1, 9), platforms.Select(t => t.idNumber));
            Assert.True(Wait(() => P.onGround, 100));
            TBarPlatform under = platforms[1]; // door 0 stands on the second
            // Standing on a platform puts his y exactly 64 above its top.
            Assert.Equal(under.Position.Y - 64, P.position.Y);
            // As Lauren's changePlatforms pattern does: the first layout raises platform 2 to 11 tiles.
            Game1.CurrentLevel.LevelObjects.OfType<LaurenFightController>().Single().platformSwitcher = 5;
            // Eleven tiles of 64 px is y 704; up to 1000 frames for the platform to get there.
            Assert.True(Wait(() => under.Position.Y == 11 * 64, 1000), "platform at " + under.Position.Y);
            // Still 64 above its top, so the platform carried him with it.
            Assert.Equal(under.Position.Y - 64, P.position.Y);
        }

        [Fact]
        public void DyingRespawnsAtTheStartALifeLessAndTheLastLifeEndsInGameOverThenContinue()
        {
            Play("captains-quarters.tmx", 42);
            Vector2 start = P.startPosition;
            // Two lives: the first death costs one and respawns him, the second below ends the
            // game.
            P.Lives = 2;
            Press(6, Keys.Right);
            Assert.NotEqual(start, P.position);
            P.Die();
            // A running regenerateTimer marks the respawn.
            Assert.True(Wait(() => P.regenerateTimer > 0, 3000));
            // Back at the start position with one life left and no game over.
            Assert.Equal((start, 1, 0), (P.position, P.Lives, Game1.GameOver));

            // The respawn has to finish before the last life is taken.
            Assert.True(Wait(() => P.regenerateTimer <= 0, 3000));
            P.Lives = 0;
            P.Die();
            Assert.True(Wait(() => Game1.GameOver > 254, 3000), "GameOver " + Game1.GameOver);
            float bob = Game1.goLauren.Position.Y;
            Frames(2); // drawn: the hologram over the game-over screen
            // Its y must differ across two drawn frames, which shows the hologram is moving.
            Assert.NotEqual(bob, Game1.goLauren.Position.Y);
            Press(Keys.Space); // Continue
            Assert.True(Wait(() => Room == "game-over-respawn.tmx" && Game1.fadeAlpha == 0));
            // Continue starts him at (928, 448) with 15 lives and clears GameOver.
            Assert.Equal((new Vector2(928, 448), 15, 0), (P.startPosition, P.Lives, Game1.GameOver));
            // The respawn room becomes the room a later death or continue goes back to.
            Assert.Equal("game-over-respawn.tmx", Game1.Globals.lastSavedLevel);
        }

        [Fact]
        public void ReleaseDeathReloadsTheLastSavedRoomAtTheRegenPointALifeLess()
        {
            Play("captains-quarters.tmx", 42);
            try
            {
                // Set inside the try so the finally puts it back even when an assert fails; the
                // editor tests require it to be false.
                Game1.NOEDITING = true;
                Game1.Globals.lastSavedLevel = "bridge_v2.tmx";
                Game1.Globals.playerRegenPosition = new Vector2(640, 576);
                P.Lives = 5;
                P.Die();
                // Die alone already swaps the level to one named switchytime; the saved room loads
                // only through the fade that follows.
                Assert.Equal("switchytime", Room);
                Assert.True(Wait(() => Room == "bridge_v2.tmx" && Game1.fadeAlpha == 0));
                // Five lives become four, he starts at the regen point, and the death timer is
                // back to 0.
                Assert.Equal((new Vector2(640, 576), 4, 0f), (P.startPosition, P.Lives, P.deathTimer));
            }
            finally { Game1.NOEDITING = false; }
        }

        [Fact]
        public void LoadLevelAtDoorMinusOneUsesTheRegenPointAndClearsTheOldRoom()
        {
            Play("captains-quarters.tmx", 42);
            Game1.Globals.playerRegenPosition = new Vector2(640, 320);
            Game1.darkLevel = 1;
            Game1.LevelStartTimer = 5000;
            // One leftover projectile, so a count of 0 afterwards shows the list was emptied by
            // the load.
            Game1.allProjectiles.Add(new Projectile());
            Game1.fadeNewLevelName = "bridge_v2.tmx";
            Game1.fadeNewDoorNumber = -1;
            // Called directly, with no fade, so the load's own resets are all that change these
            // values.
            Game1.LoadLevel();
            // Door -1 uses the regen point for both the position and the start position.
            Assert.Equal((new Vector2(640, 320), new Vector2(640, 320)), (P.position, P.startPosition));
            // Darkness, the start timer and the projectile list are all reset by the load.
            Assert.Equal((0, 0, 0), (Game1.darkLevel, Game1.LevelStartTimer, Game1.allProjectiles.Count));
        }

        [Theory]
        [InlineData("boss-room-slime.tmx", Obj.deck1_Slime_TouchFloor)]
        [InlineData("boss-room-enforcer.tmx", Obj.deck1_Enforcer_TouchFloor)]
        [InlineData("boss-room-electroBot.tmx", Obj.deck1_Electro_TouchFloor)]
        [InlineData("boss-room-commando.tmx", Obj.barracks_Commando_TouchFloor)]
        [InlineData("boss-room-lifterBot.tmx", Obj.barracks_Lifter_TouchFloor)]
        [InlineData("boss-room-teleporter.tmx", Obj.engine_Teleport_TouchFloor)]
        [InlineData("tram-room.tmx", Obj.engine_Crusher_TouchFloor)]
        public void TouchFloorIsSetOnArrivingInItsRoomFromTheStageBeforeOrItsLostFight(string room, Obj touchFloor)
        {
            // Loads the room at door 0 straight through LoadLevel, starting from the given stage,
            // and returns the stage the load leaves behind.
            Obj Arrive(string level, Obj from)
            {
                Game1.Globals.CurrentObjective = from;
                Game1.fadeNewLevelName = level;
                Game1.fadeNewDoorNumber = 0;
                Game1.LoadLevel();
                return Game1.Globals.CurrentObjective;
            }
            // MainObjectiveLevels maps each stage to its room; the case's room must be the one
            // listed for its TouchFloor stage.
            Assert.Equal(room, Game1.Globals.MainObjectiveLevels[(int)touchFloor]);
            // From the stage just before, arriving moves it on to TouchFloor.
            Assert.Equal(touchFloor, Arrive(room, touchFloor - 1));
            // From two stages before, arriving leaves it alone.
            Assert.Equal(touchFloor - 2, Arrive(room, touchFloor - 2));
            // One or two stages past TouchFloor fall back to TouchFloor, so the fight starts over.
            Assert.Equal((touchFloor, touchFloor), (Arrive(room, touchFloor + 1), Arrive(room, touchFloor + 2))); // a lost fight
            Assert.Equal(touchFloor + 3, Arrive(room, touchFloor + 3)); // the boss dead
            // Any other room entered from the stage before leaves the stage alone.
            Assert.Equal(touchFloor - 1, Arrive("captains-quarters.tmx", touchFloor - 1));
        }

        [Fact]
        public void AFadeRequestRepeatedEveryFrameLoadsTheRoomOnce()
        {
            Play("captains-quarters.tmx", 42);
            int frames = 0, loads = 0;
            // Runs until one load has happened and the fade is back at 0, at most 120 frames; seen
            // holds the level object so changes can be counted.
            for (Level seen = Game1.CurrentLevel; frames < 120 && (loads == 0 || Game1.fadeAlpha > 0); frames++)
            {
                // The request is repeated every frame until a load is seen; the game must ignore
                // the repeats once its fade is under way.
                if (loads == 0) // the requester lives in the old room
                {
                    Game1.fadeOut = true;
                    Game1.fadeNewLevelName = "bridge_v2.tmx";
                    Game1.fadeNewDoorNumber = 1;
                }
                Game.SuppressDraw();
                Game.RunOneFrame();
                // Counted by the level object changing rather than by name, so a reload of the
                // same room would count as well.
                if (Game1.CurrentLevel != seen) { loads++; seen = Game1.CurrentLevel; }
            }
            Assert.Equal(1, loads);
            Assert.Equal("bridge_v2.tmx", Room);
            // More than 20 frames shows a real fade to black and back, not an instant switch.
            Assert.True(frames > 20, "to black and back in " + frames + " frames");
            Frames(3);
            // Three frames later fadeOut is off, so the repeated requests left nothing pending.
            Assert.False(Game1.fadeOut);
        }
    }
}
