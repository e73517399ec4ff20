using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using SYSAZA;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SYSAZA.Tests
{
    /// <summary>
    /// One running game for all tests (Game1 keeps its world in statics). Frames are run one at
    /// a time; keys are pressed through MonoGame's own keyboard state, so Input.Update reads them
    /// as it reads a real keyboard.
    /// </summary>
    public sealed class GameFixture
    {
        public static readonly Game1 Game;
        // An explicit static constructor: any use of the fixture, a helper call too, starts the
        // game first (so saves never reach the real data folder).
        static GameFixture() => Game = Start();
        static List<Keys> Keyboard => (List<Keys>)typeof(Microsoft.Xna.Framework.Input.Keyboard)
            .GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        static Game1 Start()
        {
            // Saves go to LocalApplicationData, which .NET takes from XDG_DATA_HOME on Linux:
            // a temp folder keeps the user's own saves out of reach.
            string data = Directory.CreateTempSubdirectory("sysaza-tests").FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            if (!Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData).StartsWith(data))
                throw new InvalidOperationException("saves would go to the user's own data folder");
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { Directory.Delete(data, true); } catch (IOException) { } };
            var game = new Game1();
            game.RunOneFrame();
            return game;
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
                Game.RunOneFrame();
        }

        /// <summary>Holds the keys for the given frames, then lets go for one frame.</summary>
        public static void Press(int frames, params Keys[] keys)
        {
            Keyboard.AddRange(keys);
            Frames(frames);
            Keyboard.Clear();
            Frames(1);
        }

        public static void Press(params Keys[] keys) => Press(1, keys);

        /// <summary>Back at the title, then on to the main menu as a player would see it.</summary>
        public static void ToMainMenu()
        {
            GameState_Menu.GetInstance(Game).Reset();
            Game.ChangeGameState(GameState_Menu.GetInstance(Game));
            // The menu's own ways into play clear these; tests that enter play directly rely on it here.
            Game1.pauser.isPaused = false;
            Game1.GameOver = 0;
            Game1.dialoguer.DLines.Clear(); // a talk an earlier test left running (LoadLevel keeps it)
            // The title intro is only waited through, not drawn.
            for (int i = 0; i < 900 && MenuState != 2; i++)
            {
                Game.SuppressDraw();
                Game.RunOneFrame();
            }
            Frames(2);
        }

        public static GameState_Menu Menu => GameState_Menu.GetInstance(Game);
        public static GameState State => Get<GameState>(Game, "currentState");
        public static int MenuState => Get<int>(Menu, "menuState");
        /// <summary>Width of the menu's black box: each screen takes input once it has grown or shrunk to its size.</summary>
        public static float MenuBox => Get<Microsoft.Xna.Framework.Vector2>(Menu, "blackBoxSize").X;

        /// <summary>Runs frames until the condition holds, at most max of them; returns the condition.</summary>
        public static bool Until(Func<bool> condition, int max = 600)
        {
            for (int i = 0; i < max && !condition(); i++)
                Frames(1);
            return condition();
        }

        public static string SaveFile(int slot) => Game1.SaveDir + "save_file_" + slot + ".txt";

        public static void ClearSaves()
        {
            for (int i = 1; i <= 3; i++)
                if (File.Exists(SaveFile(i))) File.Delete(SaveFile(i));
        }

        public static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(o);
        public static void Set(object o, string field, object value) => o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).SetValue(o, value);
    }

    [CollectionDefinition("game")]
    public class GameCollection { }
}
