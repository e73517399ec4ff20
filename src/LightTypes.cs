/*
 * Builds a Light description from a light type name. A switch sets the frame size and, for some
 * types, a frame count, fps or custom frame order. The texture is then resolved either as an
 * offset into the animated-tile atlas or as a standalone texture. Outside atlas mode, textures are
 * cached in Game1.lightTextures by name, except tankGlow-60x80, which goes to the content manager
 * on every call. The lighttypes names all have a case in the switch. The static cursorTarget field
 * loads its texture when the class is first used, so Game1.content must be ready by then.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
  public class LightTypes
    {    
     /// <summary>
     /// Each call returns a new Light object; only textures are shared, through the cache.
     /// </summary>
     public static Light ReturnTile(string type)
        {
            // A name with no matching case keeps this default Light and still goes on to the
            // texture lookup below.
            Light l = new Light();
            switch (type)
            {
                case "hologramCenterLight-28x36":
                    l = new Light() { name = type, width = 28, height = 36 };
                    break;
                case "hologram-80x80":
                    l = new Light() { name = type, width = 80, height = 80 };
                    break;
                case "hologram-40x40":
                    l = new Light() { name = type, width = 40, height = 40 };
                    break;
                case "hologramLightningLight-32x47-10":
                    // Fields that a case does not set keep the defaults of Light itself.
                    l = new Light() { name = type, width = 32, height = 47, fps = 15, totalFrames = 10 };
                    break;
                case "light":
                    l = new Light() { name = type, width = 80, height = 80,totalFrames=1 };
                    break;
                case "redlight":
                    l = new Light() { name = type, width = 80, height = 80, totalFrames = 3, fps = 1};
                    break;
                case "light-37x144":
                    l = new Light() { name = type, width = 37, height = 144 };
                    break;
                case "tankGlow-60x80":
                    l = new Light() { name = type, width = 60, height = 80 };
                    break;
                case "tankLight-66x86":
                    l = new Light() { name = type, width = 66, height = 86 };
                    break;
                case "conduitLight-160x48-8":
                    // frameOrder has 26 entries to match totalFrames. It interleaves frames 0 to 6
                    // with frame 7, then stays on frame 7 for the rest of the cycle.
                    l = new Light() { name = type, width = 160, height = 48,totalFrames=26, fps = 15,frameOrder=new int[]{0, 7, 1, 7, 2, 7, 3, 7, 4, 7, 5, 7, 6, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 7}};
                    break;
                case "spinnerLightRotation-80x80-16":
                    l = new Light() { name = type, width = 80, height = 80, totalFrames = 16, fps=15 };
                    break;
                case "spinnerLight-80x80":
                    l = new Light() { name = type, width = 80, height = 80,fps=15 };
                    break;
                case "smallRedLight-30x18":
                    l = new Light() { name = type, width = 30, height = 18, fps=15 };
                    break;
                case "triangleLight-93x47":
                    l = new Light() { name = type, width = 93, height = 47, fps = 0 };
                    break;
                case "softLight-42x91":
                    l = new Light() { name = type, width = 42, height = 91, fps = 0 };
                    break;
                case "headGlow-72x69":
                    l = new Light() { name = type, width = 72, height = 69, fps = 0 };
                    break;
                case "holoLight-162x74":
                    l = new Light() { name = type, width = 162, height = 74, fps = 0 };
                    break;
                case "brokenTankLight71x43":
                    l = new Light() { name = type, width = 71, height = 43, fps = 0 };
                    break;
                case "lightOverlay-54-127":
                    l = new Light() { name = type, width = 54, height = 127, fps = 0 };
                    break;
                case "hangingLight-41x41":
                    l = new Light() { name = type, width = 41, height = 41 };
                    break;
                case "barrackslight-82x92":
                    l = new Light() { name = type, width = 82, height = 92 };
                    break;
                case "barracks-light-68x43":
                    l = new Light() { name = type, width = 68, height = 43 };
                    break;
                case "barracks-light-90x77":
                    l = new Light() { name = type, width = 90, height = 77 };
                    break;
                case "barracks-light-94x53":
                    l = new Light() { name = type, width = 94, height = 53 };
                    break;
                case "light-15x7":
                    l = new Light() { name = type, width = 15, height = 7 };
                    break;
                case "light-39x39-10":
                    l = new Light() { name = type, width = 39, height = 39, totalFrames = 10 };
                    break;
                case "light-92x57":
                    l = new Light() { name = type, width = 92, height = 57 };
                    break;
                case "spikelight-17x22":
                    l = new Light() { name = type, width = 17, height = 22 };
                    break;
                case "light-90x54":
                    l = new Light() { name = type, width = 90, height = 54 };
                    break;
                case "corridorLight-87x56":
                    l = new Light() { name = type, width = 87, height = 56 };
                    break;
                case "lightBeam-46x155":
                    l = new Light() { name = type, width = 46, height = 155 };
                    break;
                case "greenlight-138x49":
                    l = new Light() { name = type, width = 138, height = 49 };
                    break;
                case "t-lightBeam-46x155":
                    // All four t-lightBeam names use a 46x64 frame.
                    l = new Light() { name = type, width = 46, height = 64 };
                    break;
                case "t-lightBeam-46x155-1":
                    l = new Light() { name = type, width = 46, height = 64 };
                    break;
                case "t-lightBeam-46x155-2":
                    l = new Light() { name = type, width = 46, height = 64 };
                    break;
                case "t-lightBeam-46x155-3":
                    l = new Light() { name = type, width = 46, height = 64 };
                    break;
            }
            // In atlas mode, only an offset into the atlas is stored, keyed by the name plus
            // ".png"; sprite is not assigned on this branch.
            if (Game1.USINGATLASES)
            {
                if (Game1.AnimTile_offsets.ContainsKey(l.name + ".png"))
                {
                    l.texture_offset = Game1.AnimTile_offsets[l.name + ".png"];
                }
                else
                {
                    // If the name is not in the atlas, the standalone texture is loaded with a
                    // zero offset and a message naming the light is written to the console.
                    l.sprite = Game1.content.Load<Texture2D>("Sprites/Lights/" + l.name);
                    l.texture_offset = Point.Zero;
                    Console.WriteLine("Missed 1 Light: Sprites/AnimatedTiles/" + l.name);
                }
            }
            else
            {
                // tankGlow-60x80 is loaded from the AnimatedTiles folder and does not use
                // lightTextures.
                if (l.name == "tankGlow-60x80")
                {
                    l.sprite = Game1.content.Load<Texture2D>("Sprites/AnimatedTiles/" + type);
                }
                else
                {
                    


                    // The first request for a name loads the texture from Sprites/Lights and
                    // stores it; later requests reuse the same Texture2D.
                    if (Game1.lightTextures.ContainsKey(l.name)) {
                        l.sprite = Game1.lightTextures[l.name];


                    }
                    else
                    {

                        l.sprite = Game1.content.Load<Texture2D>("Sprites/Lights/" + type);
                        Game1.lightTextures.Add(l.name, l.sprite);

                    }

                   
                }
            }
            return l;
        }

        /// <summary>
        /// List of selectable names; "light-15x7" appears twice.
        /// </summary>
        public static string[] lighttypes = { "greenlight-138x49", "lightBeam-46x155", "corridorLight-87x56", "light-90x54", "spikelight-17x22", "light-92x57", "light-15x7", "light-15x7", "light-39x39-10", "barracks-light-68x43", "barracks-light-90x77", "barracks-light-94x53", "barrackslight-82x92", "hangingLight-41x41", "lightOverlay-54-127", "brokenTankLight71x43", "headGlow-72x69", "holoLight-162x74", "softLight-42x91", "triangleLight-93x47", "smallRedLight-30x18", "spinnerLight-80x80", "spinnerLightRotation-80x80-16", "light", "redlight", "light-37x144", "tankGlow-60x80", "tankLight-66x86", "hologramLightningLight-32x47-10", "hologram-40x40", "hologram-80x80", "hologramCenterLight-28x36","conduitLight-160x48-8", "t-lightBeam-46x155", "t-lightBeam-46x155-1", "t-lightBeam-46x155-2", "t-lightBeam-46x155-3" };


        //For cursor
        public static Light cursorTarget = new Light() { name = "light", width = 80, height = 80, totalFrames = 0, fps = 6, startRandom = false, startFrame = 0, flickerPercent = 0, rotation = 0, pingPong = false, flipHorizontally = false, flipVertically = false, intensity = 1, colour = new Color(255, 255, 255), minOpacity = 1, maxOpacity = 1, fadeInSpeed = 1, fadeOutSpeed = 1, pauseOn = 1, pauseOff = 1, sprite = Game1.content.Load<Texture2D>("Sprites/Lights/" + "light") };


    }
}
