// XactGen: writes placeholder XACT banks (Audio.xgs, Waves.xwb, Sounds.xsb) holding silent 16-bit mono PCM.
// Format source: the readers of MonoGame 3.8.3 (AudioEngine, AudioCategory, WaveBank, SoundBank, XactSound, XactClip).
// Usage (from the repo root): dotnet run --project tools/XactGen -- [tools/XactGen/cues.txt] [src/Content/Audio]
// Cue list: "name [Category] [seconds] [loop]" per line, '#' starts a comment; defaults Effects, 0.1 s, one-shot.
using System.Globalization;
using System.Text;

string listPath = args.Length > 0 ? args[0] : "tools/XactGen/cues.txt";
string outDir = args.Length > 1 ? args[1] : "src/Content/Audio";
const int Rate = 1000;        // Hz; MonoGame always plays XACT PCM as 16-bit
const byte Vol0dB = 180;      // XACT volume byte for 0 dB
const string WaveBankName = "Waves";

var cats = new List<string> { "Global", "Default", "Effects" }; // Global is the root category
var waves = new List<int>();                                      // sample counts
var cues = new List<(string Name, int Cat, int Wave, bool Loop)>();
foreach (var line in File.ReadAllLines(listPath))
{
    var t = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (t.Length == 0 || t[0].StartsWith('#')) continue;
    string cat = "Effects"; double secs = 0.1; bool loop = false;
    foreach (var m in t[1..])
        if (m == "loop") loop = true;
        else if (double.TryParse(m, NumberStyles.Float, CultureInfo.InvariantCulture, out var s)) secs = s;
        else cat = m;
    int samples = ((int)Math.Ceiling(secs * Rate) + 1) & ~1; // even, so wave data stays 4-byte aligned
    if (!cats.Contains(cat)) cats.Add(cat);
    if (!waves.Contains(samples)) waves.Add(samples);
    cues.Add((t[0], cats.IndexOf(cat), waves.IndexOf(samples), loop));
}
Directory.CreateDirectory(outDir);

static void Str(BinaryWriter w, string s) { w.Write(Encoding.ASCII.GetBytes(s)); w.Write((byte)0); }
static void Fixed64(BinaryWriter w, string s) => w.Write(Encoding.ASCII.GetBytes(s.PadRight(64, '\0')));
static void Save(string path, Action<BinaryWriter> write)
{
    using var w = new BinaryWriter(File.Create(path));
    write(w);
}

// --- Audio.xgs: categories, and the cue-instance variables Cue.Apply3D looks up.
string[] vars = { "Distance", "OrientationAngle" };
float[] varMax = { float.MaxValue, 180f };
Save(Path.Combine(outDir, "Audio.xgs"), w =>
{
    int catData = 77, varData = catData + 10 * cats.Count, catNames = varData + 13 * vars.Length;
    int varNames = catNames + cats.Sum(c => c.Length + 1);
    w.Write(0x46534758u); w.Write((ushort)46); w.Write((ushort)42); w.Write((ushort)0); w.Write(0L); w.Write((byte)1);
    w.Write((ushort)cats.Count); w.Write((ushort)vars.Length); w.Write(0); // + 2 unused u16
    w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0);           // RPC curves, DSP presets, DSP parameters
    w.Write(catData); w.Write(varData); w.Write(0L); w.Write(0L);
    w.Write(catNames); w.Write(varNames); w.Write(0); w.Write(0); w.Write(0); // RPC, unused, DSP offsets
    for (int i = 0; i < cats.Count; i++)
    {
        w.Write((byte)255); w.Write((ushort)0); w.Write((ushort)0); w.Write((byte)0); // no instance limit, no fades
        w.Write((ushort)(i == 0 ? 0xFFFF : 0)); w.Write(Vol0dB);                      // parent, volume
        w.Write((byte)(cats[i] == "Music" ? 3 : 2));                                  // public (+ background music)
    }
    for (int i = 0; i < vars.Length; i++) { w.Write((byte)5); w.Write(0f); w.Write(0f); w.Write(varMax[i]); } // public, per cue
    foreach (var c in cats) Str(w, c);
    foreach (var v in vars) Str(w, v);
});

// --- Waves.xwb: in-memory bank, 24-byte entries, silent PCM.
Save(Path.Combine(outDir, "Waves.xwb"), w =>
{
    int meta = 52 + 96, data = meta + 24 * waves.Count, dataLen = waves.Sum(n => n * 2);
    w.Write(Encoding.ASCII.GetBytes("WBND")); w.Write(46); w.Write(44);
    w.Write(52); w.Write(96); w.Write(meta); w.Write(24 * waves.Count); w.Write(0L); w.Write(0L); w.Write(data); w.Write(dataLen);
    w.Write(0); w.Write(waves.Count); Fixed64(w, WaveBankName); w.Write(24); w.Write(64); w.Write(4); w.Write(0); w.Write(0L);
    uint format = 0u | 1u << 2 | (uint)Rate << 5 | 2u << 23 | 1u << 31; // PCM, mono, rate, block align 2, 16-bit
    int offset = 0;
    foreach (var n in waves) { w.Write(n << 4); w.Write(format); w.Write(offset); w.Write(n * 2); w.Write(0L); offset += n * 2; }
    w.Write(new byte[dataLen]);
});

// --- Sounds.xsb: one simple cue per name, each pointing to a one-clip sound with a single PlayWave event.
var sounds = cues.Select(c => (c.Cat, c.Wave, c.Loop)).Distinct().ToList();
byte[] names = Encoding.ASCII.GetBytes(string.Concat(cues.Select(c => c.Name + "\0")));
if (names.Length > ushort.MaxValue) throw new Exception("cue name table too long");
Save(Path.Combine(outDir, "Sounds.xsb"), w =>
{
    int bankNames = 74 + 64, simple = bankNames + 64, cueNames = simple + 5 * cues.Count;
    int soundData = cueNames + names.Length, events = soundData + 19 * sounds.Count;
    w.Write(0x4B424453u); w.Write((ushort)46); w.Write((ushort)43); w.Write((ushort)0); w.Write(0L); w.Write((byte)1);
    w.Write((ushort)cues.Count); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)cues.Count); // simple, complex, -, total
    w.Write((byte)1); w.Write((ushort)sounds.Count); w.Write((ushort)names.Length); w.Write((ushort)0);
    w.Write(simple); w.Write(-1); w.Write(cueNames); w.Write(-1); w.Write(-1); w.Write(-1);
    w.Write(bankNames); w.Write(-1); w.Write(-1); w.Write(soundData);
    Fixed64(w, "Sounds");
    Fixed64(w, WaveBankName);
    foreach (var c in cues) { w.Write((byte)4); w.Write(soundData + 19 * sounds.IndexOf((c.Cat, c.Wave, c.Loop))); }
    w.Write(names);
    for (int i = 0; i < sounds.Count; i++)
    {
        w.Write((byte)1); w.Write((ushort)sounds[i].Cat); w.Write(Vol0dB); w.Write((short)0); w.Write((byte)0); w.Write((ushort)19);
        w.Write((byte)1); w.Write(Vol0dB); w.Write(events + 17 * i); w.Write((ushort)0); w.Write((ushort)0); // 1 clip, no filter
    }
    foreach (var s in sounds)
    {
        w.Write((byte)1); w.Write(1u); w.Write((ushort)0); w.Write((ushort)0);   // 1 event: PlayWave at 0 ms
        w.Write((ushort)s.Wave); w.Write((byte)0); w.Write((byte)(s.Loop ? 255 : 0)); w.Write(0); // track, bank, loops, pan
    }
});
Console.WriteLine($"{cues.Count} cues, {cats.Count} categories, {waves.Count} waves, {sounds.Count} sounds -> {outDir}");
