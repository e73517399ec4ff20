/*
 * Drives the shared game through the title menu by pressing keys a frame at a time, and reads the
 * menu's private fields through the fixture's reflection helpers to check each screen. Every test
 * begins with ToMainMenu, which resets the menu and waits out the title intro, so a test doesn't
 * depend on the screen an earlier one left open. Volumes and key bindings live in statics and
 * carry over between tests. The assembly turns off parallel runs, so tests run one after another
 * on the single game.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static SYSAZA.Tests.GameFixture;

namespace SYSAZA.Tests
{
    /// <summary>
    /// Joins the "game" collection, so this class uses the fixture's single Game1 along with the
    /// save tests.
    /// </summary>
    [Collection("game")]
    public class MenuTests
    {
        [Fact]
        public void TitleIntroReachesMainMenu()
        {
            ToMainMenu();
            // 2 is the main menu. ToMainMenu gives up after 900 frames without failing, so this
            // assert is what catches an intro that never ends.
            Assert.Equal(2, MenuState);
            Assert.NotNull(Game1.player);
            Assert.Equal("bgMusic_000", Game1.CurrentMusic.Name);
        }

        [Fact]
        public void UpDownMoveTheSelectionAndWrap()
        {
            ToMainMenu();
            Press(Keys.Down);
            Assert.Equal(1, Get<int>(Menu, "menuOption"));
            Press(Keys.Down);
            // There are three options: two Downs from 1 wrap round to 0, and Up from 0 wraps to
            // the last, 2.
            Press(Keys.Down);
            Assert.Equal(0, Get<int>(Menu, "menuOption"));
            Press(Keys.Up);
            Assert.Equal(2, Get<int>(Menu, "menuOption"));
        }

        /// <summary>Main menu → Options, settled on the given row.</summary>
        static void ToOptionsRow(int row)
        {
            ToMainMenu();
            // Down then Enter picks the second main-menu entry, which opens Options (menuState 5).
            Press(Keys.Down);
            Press(Keys.Enter);
            Assert.Equal(5, MenuState);
            // Options ignores keys until its box has widened past 800, so the row presses would be
            // lost without this wait.
            Assert.True(Until(() => MenuBox > 800));
            for (int i = 0; i < row; i++)
                Press(Keys.Down);
        }

        [Fact]
        public void OptionsFullScreenToggles()
        {
            ToOptionsRow(0);
            // The mode is read first, so the test works whichever way the window starts; Left
            // flips it and Right flips it back.
            bool before = Game1.graphics.IsFullScreen;
            Press(Keys.Left);
            Assert.Equal(!before, Game1.graphics.IsFullScreen);
            Press(Keys.Right);
            Assert.Equal(before, Game1.graphics.IsFullScreen);
        }

        /// <summary>
        /// Reads element 0 of the category's private _volume array, the value the options screen
        /// last set on it.
        /// </summary>
        static float CategoryVolume(string name) => Get<float[]>(Game1.audioEngine.GetCategory(name), "_volume")[0];

        [Fact]
        public void OptionsMusicVolumeStepsWithinRangeAndSetsItsCategory()
        {
            ToOptionsRow(1);
            // Starting at 90 puts the cap one step away. The first Right reaches 100 and the
            // second must stay there. Left then shows a step of 10, and the category gets the
            // setting divided by 100 (90 gives 0.9).
            Game1.MASTER_MusicVolume = 90;
            Press(Keys.Right);
            Press(Keys.Right); // held at 100
            Assert.Equal(100, Game1.MASTER_MusicVolume);
            Assert.Equal(1f, CategoryVolume("Music"), 3);
            Press(Keys.Left);
            Assert.Equal(90, Game1.MASTER_MusicVolume);
            Assert.Equal(0.9f, CategoryVolume("Music"), 3);
            Press(Keys.Right);
        }

        [Fact]
        public void OptionsEffectsVolumeStepsWithinRangeAndSetsEffectsAndMenuCategories()
        {
            ToOptionsRow(2);
            // 10 is one step above the floor, so the second Left tests the clamp at 0. One Right
            // then gives 10, which is 0.1 on both Effects and Menu.
            Game1.MASTER_SFXVolume = 10;
            Press(Keys.Left);
            Press(Keys.Left); // held at 0: a category volume below 0 throws
            Assert.Equal(0, Game1.MASTER_SFXVolume);
            Assert.Equal(0f, CategoryVolume("Effects"), 3);
            Assert.Equal(0f, CategoryVolume("Menu"), 3);
            Press(Keys.Right);
            Assert.Equal(0.1f, CategoryVolume("Effects"), 3);
            Assert.Equal(0.1f, CategoryVolume("Menu"), 3);
            // Setting 90 and stepping up leaves effects at 100 for the tests that follow.
            Game1.MASTER_SFXVolume = 90;
            Press(Keys.Right);
        }

        [Fact]
        public void ControlsRebindAKeyAndRefuseTakenAndMenuKeys()
        {
            ToOptionsRow(3);
            Press(Keys.Enter);
            Assert.True(Get<bool>(Menu, "showControls"));
            // Space starts key capture for the first action, and W becomes its key, which upKey
            // shows is up.
            Press(Keys.Space);
            Press(Keys.W);
            Assert.Equal(Keys.W, Input.upKey);
            Press(Keys.W); // taken by "up"
            Press(Keys.P); // the pause key is never bound
            // Capture has moved on from up to keyChoice 2. Both refused presses leave it there,
            // leave leftKey unchanged and start the cantdoittimer.
            Assert.Equal(2, Menu.keyChoice);
            Assert.True(Get<int>(Menu, "cantdoittimer") > 0);
            Assert.Equal(Keys.Left, Input.leftKey);
            Press(Keys.Q);
            Assert.Equal(Keys.Q, Input.leftKey);
            Press(Keys.Escape); // back during capture restores every default
            Assert.False(Get<bool>(Menu, "showControls"));
            // These are the stock bindings, which later tests expect.
            Assert.Equal(Keys.Up, Input.upKey);
            Assert.Equal(Keys.Left, Input.leftKey);
        }

        [Fact]
        public void ExitCancelReturnsAndYesQuits()
        {
            bool exiting = false;
            void Cancel(object s, Microsoft.Xna.Framework.ExitingEventArgs e) { exiting = true; e.Cancel = true; }
            Game.Exiting += Cancel; // the request is seen, the test host lives on
            // The finally unhooks the handler even when an assert fails, so a later exit request
            // is not cancelled.
            try
            {
                ToMainMenu();
                // Up from the first entry wraps to the last one, which opens the exit screen,
                // menuState 6.
                Press(Keys.Up);
                Press(Keys.Enter);
                Assert.Equal(6, MenuState);
                Assert.True(Until(() => MenuBox > 800));
                Press(Keys.Down); // Cancel
                Press(Keys.Enter);
                Assert.Equal(2, MenuState);
                // Back on the main menu, Enter is read again only once the box has shrunk below
                // 291.
                Assert.True(Until(() => MenuBox < 291));
                Press(Keys.Enter);
                Assert.True(Until(() => MenuBox > 800));
                Press(Keys.Enter); // Yes
                Assert.True(Until(() => exiting, 120));
            }
            finally { Game.Exiting -= Cancel; }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void NewGameOnEmptySlotChoosesCharacterAndSkipsTheCrawlIntoPlay(bool male)
        {
            // Clearing the saves leaves slot 1 empty, so Enter there starts a new game rather than
            // a load.
            ClearSaves();
            ToMainMenu();
            Press(Keys.Enter);
            Assert.True(Until(() => MenuBox > 1139));
            Press(Keys.Enter); // slot 1 is empty
            // 4 is the character choice, which takes input once its box has shrunk under 1000.
            Assert.Equal(4, MenuState);
            Assert.True(Until(() => MenuBox < 1000));
            Press(male ? Keys.Enter : Keys.Right); // Rexford is highlighted by the first confirm
            Press(Keys.Enter);
            // 8 follows the confirm. GENDER true stands for Rexford, and the spritesheet's name
            // shows which character was loaded.
            Assert.Equal(8, MenuState);
            Assert.Equal(male, Game1.GENDER);
            Assert.Equal(!male, Get<Texture2D>(Game1.player, "spritesheet").Name.Contains("Rexanna"));
            Press(Keys.Enter);
            Frames(3);
            Assert.IsType<GameState_Menu>(State); // one press only offers the skip
            Press(Keys.Enter);
            // Waits up to 150 frames for play to start and the fade to clear. The message lists
            // the menu and fade fields, so a timeout shows where the hand-off stopped.
            bool ok = Until(() => State is GameState_Playing && Game1.fadeAlpha == 0, 150);
            Assert.True(ok, State.GetType().Name + " ms" + MenuState + " fa" + Game1.fadeAlpha + " mfa" + Get<int>(Menu, "fadeAlpha") + " fo" + Get<bool>(Menu, "fadeOut") + " skip" + Get<bool>(Menu, "skipMenu") + " lvl" + Game1.CurrentLevel?.name);
            // A new game starts in captains-quarters.tmx with 15 lives.
            Assert.Equal("captains-quarters.tmx", Game1.CurrentLevel.name);
            Assert.Equal(15, Game1.player.Lives);
            Assert.Equal(male, Game1.GENDER);
        }
    }
}
