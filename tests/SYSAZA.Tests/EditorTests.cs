using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static SYSAZA.Tests.GameFixture;

namespace SYSAZA.Tests
{
    /// <summary>
    /// The four level editors (F1 animated tiles, F2 lights, F3 objects, F4 enemies) driven by
    /// keys and real mouse clicks: the pointer and buttons are moved on the X server (XTest), and
    /// SDL is pumped so MonoGame's Mouse.GetState sees them. Every test puts the room's map back.
    /// </summary>
    [Collection("game")]
    public sealed class EditorTests : IDisposable
    {
        const string Room = "captains-quarters.tmx", AsName = "editortest-saveas";
        // Screen points for the two placed items; far enough apart that their boxes don't meet.
        static readonly Point P1 = new Point(320, 260), P2 = new Point(960, 260);
        readonly byte[] map;
        readonly TextReader stdin = Console.In;

        /// <summary>What the tests need to know of one editor.</summary>
        sealed record Ed(Keys Key, Func<object> Editor, Func<IList> Items, Func<object, string> Type, Func<object, Vector2> Pos, int Scroll);

        // Scroll is the cursor index set before "]" is pressed twice, so the two placed types are
        // fixed and simple (no ground needed, no name shared with the next entry).
        static readonly Ed[] Editors =
        {
            new(Keys.F1, () => Game1.tAEditor, () => Game1.CurrentLevel.AnimatedTiles, o => ((AnimTile)o).name, o => ((AnimTile)o).position, 3),
            new(Keys.F2, () => Game1.lightEditor, () => Game1.CurrentLevel.Lights, o => ((Light)o).name, o => ((Light)o).position, 0),
            new(Keys.F3, () => Game1.objectEditor, () => Game1.CurrentLevel.LevelObjects, o => o.GetType().Name, o => ((LevelObject)o).Position, 2),
            new(Keys.F4, () => Game1.enemyEditor, () => Game1.CurrentLevel.Enemies, o => o.GetType().Name, o => ((Enemy)o).StartPosition, EnemyTypes.objecttypes.Length - 1),
        };

        public EditorTests()
        {
            Assert.NotNull(GameFixture.Game);
            // The editors write the map by its plain name into the working directory, which is
            // where the room is read from (Game1 sets it to the game's folder, USINGATLASES off).
            Assert.Equal(AppContext.BaseDirectory.TrimEnd('/'), Directory.GetCurrentDirectory().TrimEnd('/'));
            Assert.False(Game1.USINGATLASES);
            Assert.False(Game1.NOEDITING);
            map = File.ReadAllBytes(Room);
        }

        public void Dispose()
        {
            XMouse.Button(1, false);
            XMouse.Button(3, false);
            Console.SetIn(stdin);
            File.WriteAllBytes(Room, map);
            File.Delete(AsName + ".tmx");
            Game1.tAEditor.debugging = Game1.lightEditor.debugging = Game1.objectEditor.debugging = Game1.enemyEditor.debugging = false;
            Game1.selectedIndexes.Clear();
        }

        /// <summary>Into play in the room as the menu's start does: set the room, change state.</summary>
        static void EnterRoom()
        {
            // The game thread's culture (Game1 sets it where it is built; tests run on other threads).
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Game1.tAEditor.debugging = Game1.lightEditor.debugging = Game1.objectEditor.debugging = Game1.enemyEditor.debugging = false;
            Game1.BLANKPAUSE = Game1.fadeOut = false;
            Game1.fadeNewLevelName = Room;
            Game1.fadeNewDoorNumber = 42;
            GameFixture.Game.ChangeGameState(GameState_Playing.GetInstance(GameFixture.Game));
            Frames(2);
            Assert.Equal(Room, Game1.CurrentLevel.name);
        }

        static void Open(Ed ed)
        {
            EnterRoom();
            Press(ed.Key);
            Assert.True(Get<bool>(ed.Editor(), "debugging"));
            Assert.Empty(Game1.selectedIndexes);
        }

        static void Click(Point p, uint button)
        {
            XMouse.Move(p.X, p.Y);
            Frames(1);
            XMouse.Button(button, true);
            Frames(1);
            XMouse.Button(button, false);
            Frames(1);
        }

        /// <summary>Places the cursor type at p (after "]" picks the next type); returns the new item.</summary>
        static object Place(Ed ed, Point p)
        {
            IList items = ed.Items();
            int count = items.Count;
            Press(Keys.OemCloseBrackets);
            Click(p, 1);
            Assert.Equal(count + 1, items.Count);
            return items[items.Count - 1];
        }

        /// <summary>A right click on p selects the item there, which must be the given one.</summary>
        static void Select(Ed ed, Point p, object item)
        {
            Click(p, 3);
            Assert.Equal(new[] { ed.Items().IndexOf(item) }, Game1.selectedIndexes);
        }

        [Theory]
        [InlineData(0), InlineData(1), InlineData(2), InlineData(3)]
        public void PlaceMoveDeleteSaveReload(int editor)
        {
            Ed ed = Editors[editor];
            Open(ed);
            IList items = ed.Items();
            int before = items.Count;
            Set(ed.Editor(), "scrollNum", ed.Scroll);

            object a = Place(ed, P1), b = Place(ed, P2);
            Assert.Equal(before + 2, items.Count);
            Assert.NotEqual(ed.Type(a), ed.Type(b));

            // Shift+Right moves the selected item 64 px.
            Vector2 from = ed.Pos(a);
            Select(ed, P1, a);
            Press(Keys.LeftShift, Keys.Right);
            Assert.Equal(from + new Vector2(64, 0), ed.Pos(a));
            if (a is Light light)
            {
                Press(Keys.Y, Keys.Down); // Q W Y step red, green and blue
                Assert.Equal(new Color(255, 255, 250), light.colour);
            }

            Select(ed, P2, b);
            Press(Keys.OemMinus);
            Assert.Equal(before + 1, items.Count);
            Assert.DoesNotContain(b, items.Cast<object>());
            Assert.Empty(Game1.selectedIndexes);

            // A copy of a, pasted where b stood, is of a's type.
            Select(ed, new Point(P1.X + 64, P1.Y), a);
            Press(Keys.C);
            Click(P2, 1);
            Assert.Equal(before + 2, items.Count);
            Assert.Equal(ed.Type(a), ed.Type(items[items.Count - 1]));

            Press(Keys.S);
            byte[] saved = File.ReadAllBytes(Room);
            Assert.NotEqual(map, saved);
            Press(Keys.F6);
            IList reloaded = ed.Items();
            Assert.NotSame(items, reloaded);
            Assert.Equal(before + 2, reloaded.Count);
            Assert.Single(reloaded.Cast<object>(), o => ed.Type(o) == ed.Type(a) && ed.Pos(o) == ed.Pos(a));
            Assert.DoesNotContain(reloaded.Cast<object>(), o => ed.Type(o) == ed.Type(b) && ed.Pos(o) == ed.Pos(b));
            // What was written loads back as it was: saving the reloaded room writes the same file.
            Press(Keys.S);
            Assert.Equal(saved, File.ReadAllBytes(Room));

            // A new visit reads the same file.
            EnterRoom();
            Assert.Single(ed.Items().Cast<object>(), o => ed.Type(o) == ed.Type(a) && ed.Pos(o) == ed.Pos(a));
        }

        [Fact]
        public void BadStepsChangeNothing()
        {
            foreach (Ed ed in Editors)
            {
                Open(ed);
                int count = ed.Items().Count;
                // Delete and copy with nothing selected.
                Press(Keys.OemMinus);
                Press(Keys.D);
                Press(Keys.C);
                Assert.Equal(count, ed.Items().Count);
                Assert.Empty(Game1.pasteAnimTiles.Cast<object>().Concat(Game1.pasteLights).Concat(Game1.pasteObjects).Concat(Game1.pasteEnemies));
                // L with a map that does not exist loads nothing.
                Console.SetIn(new StringReader("no-such-room\n"));
                Press(Keys.L);
                Assert.False(Game1.fadeOut);
                Assert.Equal(Room, Game1.CurrentLevel.name);
                Assert.Equal(count, ed.Items().Count);
            }
            Assert.Equal(map, File.ReadAllBytes(Room));
        }

        [Fact]
        public void SaveAsWritesTheNamedMapAndEmptyAnswerWritesNothing()
        {
            foreach (Ed ed in Editors)
            {
                Open(ed);
                string[] maps = Directory.GetFiles(".", "*.tmx");
                Console.SetIn(new StringReader("\n"));
                Press(Keys.LeftShift, Keys.S);
                Assert.Equal(maps, Directory.GetFiles(".", "*.tmx"));
                Assert.Equal(map, File.ReadAllBytes(Room));
                Assert.Equal(Room, Game1.CurrentLevel.name);

                // Place one item, then save it under a new name: the new file holds it, the room doesn't.
                Set(ed.Editor(), "scrollNum", ed.Scroll);
                object a = Place(ed, P1);
                int count = ed.Items().Count;
                Console.SetIn(new StringReader(AsName + "\n"));
                Press(Keys.LeftShift, Keys.S);
                Assert.True(File.Exists(AsName + ".tmx"));
                Assert.Equal(map, File.ReadAllBytes(Room));
                Assert.Equal(AsName + ".tmx", Game1.CurrentLevel.name);
                Press(Keys.F6);
                Assert.Equal(count, ed.Items().Count);
                Assert.Single(ed.Items().Cast<object>(), o => ed.Type(o) == ed.Type(a) && ed.Pos(o) == ed.Pos(a));
                File.Delete(AsName + ".tmx");
            }
        }

        /// <summary>
        /// The X server's pointer, moved and clicked through XTest. SDL caches the global mouse
        /// state until it sees input events, so its queue is pumped (and emptied: nothing else
        /// reads it while the tests step frames by hand).
        /// </summary>
        static class XMouse
        {
            [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
            [DllImport("libX11.so.6")] static extern int XSync(IntPtr display, bool discard);
            [DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, ulong delay);
            [DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);
            [DllImport("libSDL2-2.0.so.0")] static extern void SDL_PumpEvents();
            [DllImport("libSDL2-2.0.so.0")] static extern void SDL_FlushEvents(uint min, uint max);
            static readonly IntPtr Display = XOpenDisplay(IntPtr.Zero);

            public static void Move(int x, int y)
            {
                Rectangle window = GameFixture.Game.Window.ClientBounds;
                XTestFakeMotionEvent(Display, -1, window.X + x, window.Y + y, 0);
                Sync();
            }

            public static void Button(uint button, bool down)
            {
                XTestFakeButtonEvent(Display, button, down, 0);
                Sync();
            }

            static void Sync()
            {
                XSync(Display, false);
                SDL_PumpEvents();
                SDL_FlushEvents(0, 0xFFFF);
            }
        }
    }
}
