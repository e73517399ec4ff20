using System.Collections.Generic;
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
        public static readonly Game1 Game = Start();
        static List<Keys> Keyboard => (List<Keys>)typeof(Microsoft.Xna.Framework.Input.Keyboard)
            .GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        static Game1 Start()
        {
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
            for (int i = 0; i < 900 && Get<int>(GameState_Menu.GetInstance(Game), "menuState") != 2; i++)
                Frames(1);
            Frames(60);
        }

        public static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(o);
        public static void Set(object o, string field, object value) => o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).SetValue(o, value);
    }

    [CollectionDefinition("game")]
    public class GameCollection { }
}
