/*
 * Saves and restores game progress by reflection. SaveStuff writes Globaler's simple and list
 * fields and a fixed set of Player fields through Fmt, and LoadStuff reads them back with ReadSave
 * and Parse, which undo Fmt type by type. LoadStuff parses and checks everything first and queues
 * setters, so a bad file leaves the running game as it was. LoadInitialValues reads the same files
 * loosely for the slot cards and ORs in the stored achievement flags. Save is a separate console
 * prompt.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace SYSAZA
{
    /// <summary>
    /// Save slots (save_file_N.txt: "key=value" lines, invariant culture, ending with "end=1"),
    /// the achievement flags kept beside them, and the editors' "Save As" prompt.
    /// </summary>
    public partial class Game1
    {
        /// <summary>
        /// Every number is written and read in invariant culture, so 1.5 is never written as "1,5"
        /// under another locale.
        /// </summary>
        static readonly CultureInfo CI = CultureInfo.InvariantCulture;
        /// <summary>The folder of the save files, which the menu also deletes from.</summary>
        public static string SaveDir => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/SYSAZA/";
        /// <summary>
        /// Slots count from 1: LoadInitialValues shows card i from slot i + 1.
        /// </summary>
        static string SlotPath(int n) => SaveDir + "save_file_" + n + ".txt";
        static string AchievementsPath => SaveDir + "achievements.txt";
        /// <summary>
        /// These are looked up as public Player fields with GetField; a name that doesn't match
        /// makes SaveStuff fail into its catch.
        /// </summary>
        static readonly string[] PlayerFields = { "Lives", "Energy", "Ammo", "MaxAmmo", "Health", "MaxHealth", "Bombs", "MaxBombs",
            "jetpackState", "hasChargeShot", "hasTeleport", "hasDash", "hasGrenades", "UsingBlaster" };

        /// <summary>Writes slot SaveSlotSelected and the achievement flags. Never throws.</summary>
        public static void SaveStuff()
        {
            try
            {
                var g = Globals; var p = player;
                var sb = new StringBuilder("# save slot: key=value lines, lists repeat their key\n");
                // W writes one line per call; a list field calls it once per element with the same
                // key, and ReadSave gathers the values back in file order.
                void W(string k, object v) => sb.Append(k).Append('=').Append(Fmt(v)).Append('\n');
                W("lastPlayed", DateTime.Now.ToString("yyyy-MM-dd", CI));
                // Days are folded into hours: 1 day, 2 h, 3 min and 4 s give "26:03:04".
                W("timePlayed", string.Format(CI, "{0}:{1:00}:{2:00}", g.TotalTimePlayed_Days * 24 + g.TotalTimePlayed_Hours, g.TotalTimePlayed_Minutes, g.TotalTimePlayed_Seconds));
                // Multiplying before dividing keeps the percentage: objective 18 with over at 50
                // gives 18 * 100 / 50 = 36, so "36%".
                W("progress", (int)g.CurrentObjective * 100 / (int)Globaler.MainGameObjective.over + "%");
                W("GENDER", GENDER);
                foreach (var f in SavedFields())
                    if (f.FieldType.IsGenericType) foreach (var e in (IList)f.GetValue(g)) W("g." + f.Name, e);
                    else W("g." + f.Name, f.GetValue(g));
                // A dead player (game over) is stored with full health, as the respawn would give him.
                foreach (var n in PlayerFields) W("p." + n, n == "Health" && p.Health < 1 ? p.MaxHealth : typeof(Player).GetField(n).GetValue(p));
                // Only the type name is stored; LoadStuff rebuilds each gun with its parameterless
                // constructor.
                foreach (var gun in p.GunsHas) W("gun", gun.GetType().Name);
                // IndexOf gives -1 when there is no main weapon in the list, and LoadStuff turns
                // -1 back into null.
                W("mainWeapon", p.GunsHas.IndexOf(p.mainWeapon));
                W("blaster", p.blasterWeapon != null);
                W("hyperTube", string.Join(",", HyperTuber.locationUnlocked));
                // Written last; LoadStuff rejects a file without it as truncated.
                W("end", 1);
                Directory.CreateDirectory(SaveDir);
                // The new text goes to a .tmp file and then replaces the slot, so a failed write
                // leaves the previous slot file whole.
                File.WriteAllText(SlotPath(SaveSlotSelected) + ".tmp", sb.ToString());
                File.Move(SlotPath(SaveSlotSelected) + ".tmp", SlotPath(SaveSlotSelected), true);
                // Reached only if the slot was written; a failure above skips the achievements
                // too.
                File.WriteAllText(AchievementsPath, "# achievement flags, 1 = unlocked, in UnlockState order\n"
                    + string.Concat(Achievementer.UnlockState.Select(b => b ? '1' : '0')) + "\n");
            }
            catch (Exception e) { Console.Error.WriteLine("SaveStuff failed: " + e.Message); }
        }

        /// <summary>
        /// Reads slot SaveSlotSelected over the defaults the menu set. Everything is parsed before
        /// anything is applied; any failure sets DidntCompleteLoad and changes nothing.
        /// </summary>
        public static void LoadStuff()
        {
            try
            {
                // ReadSave throws on a missing file or a bad line, which ends in the catch below.
                var d = ReadSave(SlotPath(SaveSlotSelected));
                if (!d.ContainsKey("end")) throw new InvalidDataException("truncated");
                var g = Globals; var p = player;
                // Setters run only after every value below has parsed and passed its checks.
                var apply = new List<Action>();
                foreach (var f in SavedFields())
                {
                    // A missing key leaves vs null: scalar fields keep the menu's defaults, but
                    // list fields are emptied.
                    d.TryGetValue("g." + f.Name, out var vs);
                    if (f.FieldType.IsGenericType)
                    {
                        // Parsing happens here, not in the setter, so one bad element stops the
                        // load before anything changes.
                        var items = (vs ?? new List<string>()).Select(v => Parse(f.FieldType.GetGenericArguments()[0], v)).ToList();
                        apply.Add(() => { var l = (IList)f.GetValue(g); l.Clear(); foreach (var i in items) l.Add(i); });
                    }
                    else if (vs != null) { var v = Parse(f.FieldType, vs[0]); apply.Add(() => f.SetValue(g, v)); }
                }
                // If a scalar key repeats, only its first value counts.
                foreach (var n in PlayerFields)
                    if (d.TryGetValue("p." + n, out var vs)) { var f = typeof(Player).GetField(n); var v = Parse(f.FieldType, vs[0]); apply.Add(() => f.SetValue(p, v)); }
                var guns = (d.TryGetValue("gun", out var gs) ? gs : new List<string>()).Select(n =>
                {
                    // Looked up in Gun's assembly under the SYSAZA namespace; any name that is not
                    // a Gun subclass rejects the file.
                    var t = typeof(Gun).Assembly.GetType("SYSAZA." + n);
                    if (t == null || !t.IsSubclassOf(typeof(Gun))) throw new InvalidDataException("gun " + n);
                    return t;
                }).ToList();
                int main = d.TryGetValue("mainWeapon", out var ms) ? int.Parse(ms[0], CI) : -1;
                // main must be -1 or a valid index into guns, so GunsHas[main] below stays in
                // range.
                if (main < -1 || main >= guns.Count) throw new InvalidDataException("mainWeapon");
                bool blaster = d.TryGetValue("blaster", out var bs) && bool.Parse(bs[0]);
                // A file without GENDER loads as true.
                bool gender = !d.TryGetValue("GENDER", out var gds) || bool.Parse(gds[0]);
                bool[] tubes = null;
                if (d.TryGetValue("hyperTube", out var ts))
                {
                    tubes = ts[0].Split(',').Select(bool.Parse).ToArray();
                    // The list must have one flag per hyper-tube level.
                    if (tubes.Length != HyperTuber.levelNames.Length) throw new InvalidDataException("hyperTube");
                }

                // Apply phase: every check above has passed.
                foreach (var a in apply) a();
                p.GunsHas.Clear();
                foreach (var t in guns) p.GunsHas.Add((Gun)Activator.CreateInstance(t));
                // Indexes into the new instances, whose order matches the saved gun lines.
                p.mainWeapon = main < 0 ? null : p.GunsHas[main];
                p.blasterWeapon = blaster ? new Gun_Regular() : null;
                if (tubes != null) HyperTuber.locationUnlocked = tubes;
                GENDER = gender;
                // Female is called only for false; true leaves the player unchanged.
                if (!GENDER) p.Female();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("LoadStuff failed: " + e.Message);
                // Nothing from the slot was applied; callers can read this flag.
                DidntCompleteLoad = true;
            }
        }

        /// <summary>
        /// Fills SaveSlot[0..2] for the slot cards (a damaged file still shows, with numeric
        /// fields, so choosing it reports the corruption) and merges the stored achievement flags.
        /// </summary>
        public static void LoadInitialValues()
        {
            for (int i = 0; i < 3; i++)
            {
                // Slots 1 to 3 fill cards 0 to 2.
                var s = new SaveSlotInfo { exists = File.Exists(SlotPath(i + 1)) };
                if (s.exists)
                {
                    Dictionary<string, List<string>> d = null;
                    // A file that can't be read still shows, as existing, with every field falling
                    // back to "?" or "0".
                    try { d = ReadSave(SlotPath(i + 1)); } catch (Exception) { d = new Dictionary<string, List<string>>(); }
                    // Keeps printable ASCII only, at most 16 characters: "é12:00:05" shows as
                    // "12:00:05".
                    string Text(string k) => d.TryGetValue(k, out var v) ? new string(v[0].Where(c => c >= ' ' && c <= '~').Take(16).ToArray()) : "?";
                    // Clamped for the card: "250" shows "99", "-3" shows "0", and text that isn't
                    // a number shows "0".
                    string Num(string k) => d.TryGetValue(k, out var v) && int.TryParse(v[0], NumberStyles.Integer, CI, out int n) ? Math.Clamp(n, 0, 99).ToString(CI) : "0";
                    s.lastPlayed = Text("lastPlayed"); s.timePlayed = Text("timePlayed"); s.progress = Text("progress");
                    s.lives = Num("p.Lives"); s.health = Num("p.Health"); s.ammo = Num("p.Ammo"); s.bombs = Num("p.Bombs");
                }
                SaveSlot[i] = s;
            }
            try
            {
                if (File.Exists(AchievementsPath))
                {
                    // The first line that isn't a comment holds the flags; an empty file gives "".
                    var flags = File.ReadAllLines(AchievementsPath).FirstOrDefault(l => !l.StartsWith("#")) ?? "";
                    // Extra or missing characters are ignored, and |= only sets flags, so a flag
                    // already unlocked in this session is never cleared.
                    for (int i = 0; i < Math.Min(flags.Length, Achievementer.UnlockState.Length); i++)
                        Achievementer.UnlockState[i] |= flags[i] == '1';
                }
            }
            catch (Exception e) { Console.Error.WriteLine("achievements not read: " + e.Message); }
        }

        /// <summary>
        /// The editors' "Save As" and L's room to load: asks on the console the game was started from and blocks until a
        /// line comes. Empty or end of input cancels (""). Callers add ".tmx" when it is missing.
        /// </summary>
        public static string Save()
        {
            Console.Write("Map file name (empty = cancel): ");
            // Flushed so the prompt shows before ReadLine blocks.
            Console.Out.Flush();
            // End of input gives null, which becomes "" and so cancels.
            return (Console.In.ReadLine() ?? "").Trim();
        }


        /// <summary>Globaler's public fields of simple types and lists; Cues and fixed tables are skipped.</summary>
        static IEnumerable<FieldInfo> SavedFields() => typeof(Globaler).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f =>
            IsSimple(f.FieldType) || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>));

        /// <summary>
        /// Vector2 counts as simple, though Fmt writes it as two parts joined by '|'.
        /// </summary>
        static bool IsSimple(Type t) => t == typeof(int) || t == typeof(bool) || t == typeof(string) || t == typeof(float) || t.IsEnum || t == typeof(Vector2);

        /// <summary>
        /// Arm order matters: float uses "R" so it parses back to the same value, and Enum comes
        /// before IFormattable so enums are written as numbers, not names. Vector2 (1.5, -2)
        /// becomes "1.5|-2".
        /// </summary>
        static string Fmt(object v) => v switch
        {
            Vector2 p => Fmt(p.X) + "|" + Fmt(p.Y),
            ObjectListItem o => o.LevelName + "|" + o.Name + "|" + Fmt(o.Position),
            float f => f.ToString("R", CI),
            Enum e => Convert.ToInt32(e, CI).ToString(CI),
            IFormattable f => f.ToString(null, CI),
            _ => Convert.ToString(v, CI),
        };

        static object Parse(Type t, string s)
        {
            if (t == typeof(string)) return s;
            if (t == typeof(bool)) return bool.Parse(s);
            if (t == typeof(int)) return int.Parse(s, NumberStyles.Integer, CI);
            if (t == typeof(float)) return float.Parse(s, NumberStyles.Float, CI);
            if (t.IsEnum)
            {
                var e = Enum.ToObject(t, int.Parse(s, NumberStyles.Integer, CI));
                // A number with no enum member, such as 999, rejects the file.
                return Enum.IsDefined(t, e) ? e : throw new InvalidDataException(t.Name + " " + s);
            }
            var p = s.Split('|');
            if (t == typeof(Vector2) && p.Length == 2) return new Vector2(float.Parse(p[0], NumberStyles.Float, CI), float.Parse(p[1], NumberStyles.Float, CI));
            if (t == typeof(ObjectListItem) && p.Length >= 4)
                return new ObjectListItem(p[0], string.Join("|", p, 1, p.Length - 3), (Vector2)Parse(typeof(Vector2), p[^2] + "|" + p[^1]));
            throw new InvalidDataException(t.Name + " " + s);
        }

        /// <summary>Key to values in file order; throws on a missing file or a line without '='.</summary>
        static Dictionary<string, List<string>> ReadSave(string path)
        {
            var d = new Dictionary<string, List<string>>();
            foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (line.Length == 0 || line[0] == '#') continue;
                int eq = line.IndexOf('=');
                // eq < 1 rejects both a line without '=' (-1) and an empty key (0).
                if (eq < 1) throw new InvalidDataException("bad line: " + line);
                string k = line.Substring(0, eq);
                if (!d.TryGetValue(k, out var l)) d[k] = l = new List<string>();
                // The value is everything after the first '=', so values may contain '='.
                l.Add(line.Substring(eq + 1));
            }
            return d;
        }
    }
}
