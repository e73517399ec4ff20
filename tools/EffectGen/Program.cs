// EffectGen: writes Content/Effects/lighting.mgfxo, the lighting effect as a MonoGame OpenGL compiled
// effect (MGFX v10, profile 0), laid out the way MonoGame 3.8.3's Effect/Shader readers read it
// (Effect.ReadHeader/ReadEffect, Shader(GraphicsDevice, BinaryReader)). Usage, from the repo root:
//   dotnet run --project tools/EffectGen [output path, default src/Content/Effects/lighting.mgfxo]
// One technique, three pixel-shader-only passes (SpriteBatch keeps its own vertex shader):
//   colour = scene * (ambient + lightMask) * vertex colour, alpha = scene.a * vertex alpha,
//   ambient 1.0 (pass 0, normal), 0.35 (pass 1, darkLevel 1-2), 0.05 (pass 2, darkLevel 3).
// Sampler 0 (ps_s0) is the SpriteBatch texture; sampler 1 (ps_s1) is the `lightMask` parameter.
using System.Text;

const string Glsl = @"#ifdef GL_ES
precision mediump float;
precision mediump int;
#endif

uniform sampler2D ps_s0;
uniform sampler2D ps_s1;
varying vec4 vFrontColor;
varying vec4 vTexCoord0;

void main()
{
	vec4 scene = texture2D(ps_s0, vTexCoord0.xy);
	vec3 light = texture2D(ps_s1, vTexCoord0.xy).rgb;
	gl_FragColor = vec4(scene.rgb * (AMBIENT + light), scene.a) * vFrontColor;
}
";
string[] ambients = { "1.0", "0.35", "0.05" };
string outPath = args.Length > 0 ? args[0] : "src/Content/Effects/lighting.mgfxo";

var body = new MemoryStream();
var w = new BinaryWriter(body);
w.Write(0);                                   // constant buffers
w.Write(ambients.Length);                     // shaders
foreach (string a in ambients)
{
    byte[] code = Encoding.ASCII.GetBytes(Glsl.Replace("AMBIENT", "vec3(" + a + ")"));
    w.Write(false);                           // pixel shader
    w.Write(code.Length); w.Write(code);
    w.Write((byte)2);                         // samplers
    // type Sampler2D, texture slot, sampler slot, no state, uniform name, parameter index
    w.Write((byte)0); w.Write((byte)0); w.Write((byte)0); w.Write(false); w.Write("ps_s0"); w.Write((byte)0);
    w.Write((byte)0); w.Write((byte)1); w.Write((byte)1); w.Write(true); // state: LinearClamp
    w.Write((byte)1); w.Write((byte)1); w.Write((byte)1);               // AddressU/V/W = Clamp
    w.Write(new byte[4]); w.Write((byte)0);                             // border colour, Filter Linear
    w.Write(4); w.Write(0); w.Write(0f);                                // anisotropy, max mip, LOD bias
    w.Write("ps_s1"); w.Write((byte)1);
    w.Write((byte)0);                         // constant buffers used
    w.Write((byte)0);                         // vertex attributes
}
w.Write(2);                                   // parameters: Texture (scene), lightMask
foreach (string name in new[] { "Texture", "lightMask" })
{
    w.Write((byte)3); w.Write((byte)7);       // class Object, type Texture2D
    w.Write(name); w.Write("");               // name, semantic
    w.Write(0);                               // annotations
    w.Write((byte)0); w.Write((byte)0);       // rows, columns
    w.Write(0); w.Write(0);                   // struct members, elements
}
w.Write(1);                                   // techniques
w.Write("Lighting"); w.Write(0);
w.Write(ambients.Length);                     // passes
for (int i = 0; i < ambients.Length; i++)
{
    w.Write("Pass" + i); w.Write(0);          // name, annotations
    w.Write(-1); w.Write(i);                  // vertex shader none, pixel shader i
    w.Write(false); w.Write(false); w.Write(false); // no blend/depth/rasterizer state
}
w.Write(0x5846474D);                          // trailing "MGFX"
w.Flush();

byte[] data = body.ToArray();
int key = unchecked((int)2166136261);         // FNV-1a of the body: the device's effect cache key
foreach (byte b in data) key = unchecked((key ^ b) * 16777619);
var file = new MemoryStream();
var h = new BinaryWriter(file);
h.Write(Encoding.ASCII.GetBytes("MGFX")); h.Write((byte)10); h.Write((byte)0); h.Write(key); h.Write(data);
h.Flush();
Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(outPath)));
File.WriteAllBytes(outPath, file.ToArray());
Console.WriteLine($"wrote {outPath} ({file.Length} bytes)");
