/*
 * Checks that the content the game's code asks for can really be loaded or played. Texture and cue
 * names are pulled out of the src .cs files with regular expressions and a few game lists. Each
 * name is then loaded through a fresh ContentManager or played through Game1.soundBank, and
 * failures are collected so one assert reports them all. A third test draws a one-colour scene
 * through each pass of Game1.lightingEffect over a half-black, half-grey mask and compares
 * brightness. The constructor touches GameFixture.Game first, so the shared game is running before
 * any test uses it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Xunit;
using static SYSAZA.Tests.GameFixture;

namespace SYSAZA.Tests
{
    /// <summary>
    /// The content the game's code asks for exists: names are read from the sources themselves
    /// (not from the generator's lists) and fetched through the game's own loaders.
    /// </summary>
    [Collection("game")]
    public class ContentTests
    {
        /// <summary>
        /// Game1.content and Game1.soundBank only exist once the fixture has started the game.
        /// </summary>
        public ContentTests() => Assert.NotNull(GameFixture.Game); // starts the game: Game1.content, soundBank

        static readonly string Src = FindSrc();
        /// <summary>
        /// Walks up from the test binary's folder to the first directory holding src/SYSAZA.csproj,
        /// and throws once the root is passed. Because Src is a static initializer, that throw
        /// surfaces as a TypeInitializationException on first use of the class.
        /// </summary>
        static string FindSrc()
        {
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "src", "SYSAZA.csproj")))
                    return Path.Combine(d.FullName, "src");
            throw new DirectoryNotFoundException("src/SYSAZA.csproj above " + AppContext.BaseDirectory);
        }

        /// <summary>
        /// Holds the name and full text of each .cs file directly in src; subfolders are not
        /// searched.
        /// </summary>
        static readonly (string File, string Text)[] Sources = Directory.GetFiles(Src, "*.cs").Select(f => (Path.GetFileName(f), File.ReadAllText(f))).ToArray();
        /// <summary>
        /// Matches yields capture group 1 of every match. Literals takes a list's text and yields
        /// each quoted string's contents, so "a", "b" gives a and b.
        /// </summary>
        static IEnumerable<string> Matches(string text, string pattern) => Regex.Matches(text, pattern).Select(m => m.Groups[1].Value);
        static IEnumerable<string> Literals(string list) => Matches(list, "\"([^\"]*)\"");

        [Fact]
        public void EveryTextureTheCodeLoadsLoads()
        {
            // Names come from literal Load<Texture2D> calls plus the light and animated-tile
            // lists. tankGlow-60x80 is the one light whose file lives under AnimatedTiles.
            var fromCode = Sources.SelectMany(s => Matches(s.Text, @"Load<Texture2D>\(\s*@?""([^""]+)""\s*\)"))
                .Concat(LightTypes.lighttypes.Select(n => n == "tankGlow-60x80" ? "Sprites/AnimatedTiles/" + n : "Sprites/Lights/" + n))
                .Concat(AnimatedTileTypes.animatedtiles.Select(n => "Sprites/AnimatedTiles/" + n))
                .ToHashSet();
            // The floor stops a regex that silently matches nothing from letting the test pass on
            // an empty set.
            Assert.True(fromCode.Count > 600, "source scan found only " + fromCode.Count + " textures");
            // Adds every .png that Content.mgcb builds, without its extension, since content names
            // carry none.
            var names = fromCode.Concat(Matches(File.ReadAllText(Path.Combine(Src, "Content", "Content.mgcb")), @"(?m)^/build:(.+)\.png\s*$")).ToHashSet();

            // A fresh ContentManager on the game's root and services: Game1.content's cache is
            // case-insensitive and would hide a folder whose case differs (TeleportBoT/TeleportBot).
            var content = new ContentManager(Game1.content.ServiceProvider, Game1.content.RootDirectory);
            var missing = new List<string>();
            foreach (var name in names)
            {
                // Each failure is recorded, not thrown, so one run lists every missing texture.
                try { Assert.NotNull(content.Load<Texture2D>(name)); }
                catch (Exception e) { missing.Add(name + ": " + e.GetType().Name); }
            }
            // Unloading disposes the textures this manager loaded.
            content.Unload();
            Assert.Empty(missing);
        }

        [Fact]
        public void EveryCueTheCodePlaysPlays()
        {
            // Seeds the set with every public static string field of cues.
            var names = new HashSet<string>(typeof(cues).GetFields().Select(f => (string)f.GetValue(null)));
            foreach (var (file, text) in Sources)
            {
                // Direct calls whose first argument is a string literal.
                names.UnionWith(Matches(text, @"(?:playSoundCue|GetCue|PlayCue)\(\s*@?""([^""]+)"""));
                // Arrays written inline as new string[] { ... } inside the call.
                names.UnionWith(Matches(text, @"playSounds\(\s*new\s+string\s*\[\s*\]\s*\{([^}]*)\}").SelectMany(Literals));
                // Arrays handed to playSounds by name, and RecordPlayer's record list.
                foreach (var id in Matches(text, @"playSounds\(\s*(\w+)\s*,").Append("recordNames000").Distinct())
                    names.UnionWith(Matches(text, @"\b" + id + @"\s*=\s*(?:new\s+string\s*\[\s*\]\s*)?\{([^}]*)\}").SelectMany(Literals));
            }
            // Same guard as for textures, against a scan that finds nothing.
            Assert.True(names.Count > 200, "source scan found only " + names.Count + " cues");
            Assert.Contains("blank045", names);   // only in a MechSuit playSounds array
            Assert.Contains("bgMusic_905", names); // only in RecordPlayer's list

            var failed = new List<string>();
            foreach (var name in names)
            {
                try
                {
                    // Disposed at the end of each iteration.
                    using var cue = Game1.soundBank.GetCue(name);
                    cue.Play();
                    cue.Stop(AudioStopOptions.Immediate);
                    Assert.Equal(name, cue.Name);
                }
                catch (Exception e) { failed.Add(name + ": " + e.GetType().Name + " " + e.Message); }
                FrameworkDispatcher.Update(); // recycles stopped instances: MonoGame allows 256 at once
            }
            Assert.Empty(failed);

            // Music loops (its placeholder wave is far shorter than this wait); the star-power
            // cue is a long one-shot (only its outliving the short default is checked here).
            using var music = Game1.soundBank.GetCue("bgMusic_000");
            using var pill = Game1.soundBank.GetCue("pickup_marioPill");
            music.Play();
            pill.Play();
            // Waits by wall-clock time rather than frame count, stepping the game one frame at a
            // time.
            for (var clock = Stopwatch.StartNew(); clock.ElapsedMilliseconds < 2000;)
                Frames(1);
            Assert.True(music.IsPlaying, "bgMusic_000 stopped: not looping");
            Assert.True(pill.IsPlaying, "pickup_marioPill stopped within 2 s");
            music.Stop(AudioStopOptions.Immediate);
            pill.Stop(AudioStopOptions.Immediate);
        }

        [Fact]
        public void EachLightingPassAppliesTheLightMask()
        {
            var device = GameFixture.Game.GraphicsDevice;
            var effect = Game1.lightingEffect;
            Assert.NotNull(effect.Parameters["lightMask"]);
            // The loop below drives exactly three passes.
            Assert.Equal(3, effect.CurrentTechnique.Passes.Count);

            // Left half unlit (black mask), right half lit (grey mask); the scene is one colour.
            const int W = 16, H = 4;
            using var mask = new Texture2D(device, W, H);
            // Columns 0–7 are black and columns 8–15 are grey (128).
            mask.SetData(Enumerable.Range(0, W * H).Select(i => i % W < W / 2 ? Color.Black : new Color(128, 128, 128)).ToArray());
            using var target = new RenderTarget2D(device, W, H);
            using var batch = new SpriteBatch(device);
            var scene = new Color(120, 80, 40);
            var unlit = new int[3]; var lit = new int[3];
            for (int p = 0; p < 3; p++)
            {
                device.SetRenderTarget(target);
                device.Clear(Color.Black);
                // Immediate mode draws as calls come, so the pass applied after Begin is in force
                // for the Draw.
                batch.Begin(SpriteSortMode.Immediate, BlendState.Opaque);
                effect.Parameters["lightMask"].SetValue(mask);
                effect.CurrentTechnique.Passes[p].Apply();
                batch.Draw(Game1.whiteSquare, new Rectangle(0, 0, W, H), scene);
                batch.End();
                device.SetRenderTarget(null);
                var px = new Color[W * H];
                target.GetData(px);
                // Both samples are on row 1: column 1 in the unlit half and column 14 (index 30)
                // in the lit half, away from the border.
                Color u = px[W + 1], l = px[W + W - 2];
                // Pass 0 may not alter unlit pixels by more than 2 per channel.
                if (p == 0)
                    Assert.True(Math.Abs(u.R - scene.R) <= 2 && Math.Abs(u.G - scene.G) <= 2 && Math.Abs(u.B - scene.B) <= 2, "pass 0 changed an unlit pixel: " + u);
                unlit[p] = u.R + u.G + u.B;
                lit[p] = l.R + l.G + l.B;
                Assert.True(lit[p] > unlit[p], $"pass {p}: lit {l} not brighter than unlit {u}");
            }
            // Unlit brightness must fall strictly from pass 0 to pass 1 to pass 2.
            Assert.True(unlit[1] < unlit[0] && unlit[2] < unlit[1], $"unlit brightness by pass: {string.Join(", ", unlit)}");
        }
    }
}
