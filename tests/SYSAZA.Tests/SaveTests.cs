/*
 * Checks saving and loading against real save files, which the fixture keeps in a temp folder.
 * Each test clears the three slots and writes a save through Game1.SaveStuff, the pause menu or a
 * game over. It then goes through the slot screen and checks the Game1.SaveSlot cards, the player
 * and Globals. Some tests enter play directly with ChangeGameState after setting fadeNewLevelName
 * and fadeNewDoorNumber. They rely on ToMainMenu having first cleared pause, game over and any
 * running dialogue.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static SYSAZA.Tests.GameFixture;

namespace SYSAZA.Tests
{
    [Collection("game")]
    public class SaveTests
    {
        /// <summary>Title → save-slot screen, the given slot (1..3) chosen.</summary>
        static void ToSlot(int slot)
        {
            // Enter on the first main-menu entry opens the slot screen. Each Right moves one slot
            // and SaveSlotSelected follows, so slot n takes n-1 presses (slot 3 takes two).
            ToMainMenu();
            Press(Keys.Enter);
            Assert.True(Until(() => MenuBox > 1139));
            for (int i = 1; i < slot; i++)
                Press(Keys.Right);
            Assert.Equal(slot, Game1.SaveSlotSelected);
        }

        /// <summary>Writes slot n from the current player and globals, as pause and game over do.</summary>
        static void Save(int slot)
        {
            // SaveStuff writes whichever slot SaveSlotSelected names, so that field must be set
            // first.
            Game1.SaveSlotSelected = slot;
            Game1.SaveStuff();
            Assert.True(File.Exists(SaveFile(slot)));
        }

        [Fact]
        public void PauseExitToMainMenuSavesAndTheSlotCardShowsTheGame()
        {
            ClearSaves();
            ToMainMenu();
            // The room and door are set before switching state, and the Playing state loads them
            // on its first frame.
            Game1.fadeNewLevelName = "captains-quarters.tmx";
            Game1.fadeNewDoorNumber = 42;
            Game.ChangeGameState(GameState_Playing.GetInstance(Game));
            Frames(1); // the room loads
            Assert.True(Until(() => Game1.fadeAlpha == 0));
            var p = Game1.player;
            // Each field gets a different figure, so each string on the card can be traced to its
            // own field.
            p.Lives = 7; p.MaxHealth = 10; p.Health = 6; p.MaxAmmo = p.Ammo = 3; p.MaxBombs = p.Bombs = 2;
            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.intro_getGun;
            // 1 h 2 min 3 s makes the card's time start with "1:02:0", which still matches if a
            // few seconds pass while the test runs.
            Game1.Globals.TotalTimePlayed_Days = 0;
            Game1.Globals.TotalTimePlayed_Hours = 1;
            Game1.Globals.TotalTimePlayed_Minutes = 2;
            Game1.Globals.TotalTimePlayed_Seconds = 3;
            Press(Keys.P);
            Assert.True(Game1.pauser.isPaused);
            Press(Keys.Up); // the list wraps to its last entry, Exit
            Press(Keys.Enter);
            Press(Keys.Enter); // Exit To Main Menu
            Assert.True(Until(() => State is GameState_Menu && MenuState == 2));

            // Card 0 is slot 1. The card is rebuilt from the file when the menu returns, and slot
            // 2 must stay empty.
            var card = Game1.SaveSlot[0];
            Assert.True(card.exists);
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), card.lastPlayed);
            Assert.StartsWith("1:02:0", card.timePlayed);
            // The objective intro_getGun shows as 5% progress.
            Assert.Equal("5%", card.progress);
            Assert.Equal(("7", "6", "3", "2"), (card.lives, card.health, card.ammo, card.bombs));
            Assert.False(Game1.SaveSlot[1].exists);
        }

        [Fact]
        public void ChoosingAFilledSlotContinuesWhereTheGameWasSaved()
        {
            ClearSaves();
            var g = Game1.Globals;
            var p = Game1.player;
            g.CurrentObjective = Globaler.MainGameObjective.intro_getGun;
            var fresh = new Globaler(); // before any checkpoint: the default room and regen point
            g.lastSavedLevel = fresh.lastSavedLevel;
            g.playerRegenPosition = fresh.playerRegenPosition;
            g.inventory.Clear();
            g.inventory.AddRange(new[] { 0, 3 });
            p.Lives = 9;
            p.GunsHas.Clear();
            p.GunsHas.Add(new Gun_TriGun());
            p.mainWeapon = p.GunsHas[0];
            Game1.GENDER = false;
            Save(2);
            // The live objective and inventory change after the save, so matching values after the
            // load can only come from the file.
            g.CurrentObjective = Globaler.MainGameObjective.intro_TalkToAda;
            g.inventory.Clear();

            ToSlot(2);
            Press(Keys.Enter);
            // enteringPlay turns false once the hand-off into play is done, and the level name
            // shows the saved room has loaded.
            Assert.True(Until(() => State is GameState_Playing && !Get<bool>(Game, "enteringPlay") && Game1.CurrentLevel?.name == "medical-bay.tmx", 120));
            p = Game1.player;
            Assert.Equal(new Microsoft.Xna.Framework.Vector2(448, 748), p.startPosition);
            Assert.Equal(Globaler.MainGameObjective.intro_getGun, g.CurrentObjective);
            Assert.Equal(10, p.Lives); // a continue gives one life more
            Assert.IsType<Gun_TriGun>(Assert.Single(p.GunsHas));
            Assert.Same(p.GunsHas[0], p.mainWeapon);
            Assert.Equal(new[] { 0, 3 }, g.inventory);
            Assert.False(Game1.GENDER);
            // GENDER false loads Rexanna's spritesheet.
            Assert.Contains("Rexanna", Get<Texture2D>(p, "spritesheet").Name);
            Assert.Equal("bgMusic_001", Game1.CurrentMusic.Name);
            // The x position is checked only after the fade clears and the player lands, so it is
            // read where the player stands.
            Assert.True(Until(() => Game1.fadeAlpha == 0 && p.onGround));
            Assert.Equal(448, p.position.X); // stands where it was saved
        }

        [Fact]
        public void ASaveMadeAtGameOverResumesAtTheRespawnRoom()
        {
            ClearSaves();
            ToMainMenu();
            Game1.SaveSlotSelected = 1;
            Game1.fadeNewLevelName = "bridge_v2.tmx";
            Game1.fadeNewDoorNumber = 1;
            Game.ChangeGameState(GameState_Playing.GetInstance(Game));
            Frames(1); // the room loads
            Assert.True(Until(() => Game1.fadeAlpha == 0));
            // With no lives left, Die leads to game over, and that writes the selected slot 1.
            Game1.player.Lives = 0;
            Game1.player.Die();
            Assert.True(Until(() => Game1.GameOver > 0, 200));
            Assert.True(File.Exists(SaveFile(1)));

            ToSlot(1);
            Press(Keys.Enter);
            // The reload starts in the respawn room at its start position, and GameOver is
            // cleared.
            Assert.True(Until(() => State is GameState_Playing && !Get<bool>(Game, "enteringPlay") && Game1.CurrentLevel?.name == "game-over-respawn.tmx", 120));
            Assert.Equal(new Microsoft.Xna.Framework.Vector2(928, 448), Game1.player.startPosition);
            Assert.Equal(0, Game1.GameOver);
        }

        [Fact]
        public void YDeletesAFilledSlotOnlyAfterConfirmation()
        {
            ClearSaves();
            // Slot 1 is filled from whatever state earlier tests left, since only whether it
            // exists matters here.
            Save(1);
            ToSlot(1);
            Assert.True(Game1.SaveSlot[0].exists);
            Press(Keys.Y);
            Assert.True(Get<bool>(Menu, "shouldDeleteState"));
            Press(Keys.Escape); // cancel
            Assert.False(Get<bool>(Menu, "shouldDeleteState"));
            Assert.True(File.Exists(SaveFile(1)));
            Press(Keys.Y);
            // Enter confirms the deletion asked for by Y, which removes both the file and the
            // card.
            Press(Keys.Enter);
            Assert.False(File.Exists(SaveFile(1)));
            Assert.False(Game1.SaveSlot[0].exists);
            // The menu stays on the slot screen, menuState 3.
            Assert.Equal(3, MenuState);
            Press(Keys.Y); // an empty slot asks nothing
            Assert.False(Get<bool>(Menu, "shouldDeleteState"));
        }

        [Theory]
        [InlineData(true)]  // cut short: no end line
        [InlineData(false)] // complete, but a figure is not a number
        public void ADamagedSaveShowsTheCorruptCardAndIsRemoved(bool truncated)
        {
            ClearSaves();
            Save(3);
            string text = File.ReadAllText(SaveFile(3));
            // Truncation cuts the text just before "p.Lives", dropping that line and everything
            // after it. The other case turns "p.Health=6" into "p.Health=lots6", which doesn't
            // parse.
            File.WriteAllText(SaveFile(3), truncated ? text.Substring(0, text.IndexOf("p.Lives")) : text.Replace("p.Health=", "p.Health=lots"));
            ToSlot(3); // its card is drawn: the menu parses health, ammo and bombs as numbers
            // The card still exists, because the damage is only found when the slot is loaded.
            Assert.True(Game1.SaveSlot[2].exists);
            Press(Keys.Enter);
            Assert.True(Until(() => Get<bool>(Menu, "corruptFileMessage"), 120));
            // corruptFileNum counts from 0, so slot 3 is 2. The failed load also deletes the file
            // and clears its card.
            Assert.Equal(2, Get<int>(Menu, "corruptFileNum"));
            Assert.False(File.Exists(SaveFile(3)));
            Assert.False(Game1.SaveSlot[2].exists);
            Assert.IsType<GameState_Menu>(State);
            Press(Keys.Enter); // dismiss
            Assert.False(Get<bool>(Menu, "corruptFileMessage"));
            // Dismissing the message also leaves DidntCompleteLoad false, so the failed load is
            // not carried into later play.
            Assert.False(Game1.DidntCompleteLoad);
        }
    }
}
