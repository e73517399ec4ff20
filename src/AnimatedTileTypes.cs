using System;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
  /// <summary>
  /// Animated-tile counterpart of LightTypes: builds an AnimTile from its name and loads its
  /// texture from Sprites/AnimatedTiles.
  /// </summary>
  public class AnimatedTileTypes
    {
     /// <summary>
     /// Frame size and count come from the last "WxH-frames" (or "WxHxframes") part of the name:
     /// "barracks/fan-64x64-6" is 64x64 with 6 frames, "bg1x1Lights-8x12-5" is 8x12 with 5, and a
     /// trailing "-off" is ignored. A name without a frame count has one frame. Callers set fps and
     /// the other properties afterwards.
     /// </summary>
     public static AnimTile ReturnTile(string type)
        {
            AnimTile t = new AnimTile() { name = type, totalFrames = 1, fps = 6 };
            Match m = Regex.Match(type, @"(\d+)x(\d+)(?:[-x](\d+))?", RegexOptions.RightToLeft);
            if (m.Success)
            {
                t.width = int.Parse(m.Groups[1].Value);
                t.height = int.Parse(m.Groups[2].Value);
                if (m.Groups[3].Success)
                {
                    t.totalFrames = int.Parse(m.Groups[3].Value);
                }
            }
            // The collision box starts as the whole frame; the editor swaps the two on rotation.
            t.collWidth = t.width;
            t.collHeight = t.height;
            // Same atlas handling as LightTypes: packed tiles only get an offset.
            if (Game1.USINGATLASES)
            {
                if (Game1.AnimTile_offsets.ContainsKey(t.name + ".png"))
                {
                    t.texture_offset = Game1.AnimTile_offsets[t.name + ".png"];
                }
                else
                {
                    t.sprite = Game1.content.Load<Texture2D>("Sprites/AnimatedTiles/" + t.name);
                    t.texture_offset = Point.Zero;
                    Console.WriteLine("Missed 1 AnimTile: Sprites/AnimatedTiles/" + t.name);
                }
            }
            else
            {
                t.sprite = Game1.content.Load<Texture2D>("Sprites/AnimatedTiles/" + type);
            }
            return t;
        }

        /// <summary>
        /// Names offered by the tile animation editor; every tile name the code uses.
        /// </summary>
        public static string[] animatedtiles = { "barracks/bg1x1Lights-8x12-5", "barracks/bgLightPipe-5x5-6", "barracks/bigSideGoldLight-12x17-3", "barracks/cannister-28x4-13", "barracks/fan-64x64-6", "barracks/flatBlueBlinker-14x3-3", "barracks/flatGold-24x4-7", "barracks/floorPanel-16x9-12", "barracks/goldLightSide-17x6-15", "barracks/goldMiddleBig-32x15-2", "barracks/stripedGold-12x29-10", "corepanel-violet-88x54-5", "corridorBG-38x46-4", "engine/computer-139x45-5", "engine/computer-139x45-5-off", "engine/corepanel-deepOrange-88x54-5", "engine/corepanel-orange-88x54-5", "engine/corepanel-red-88x54-5", "engine/electricity-88x54-9", "purpleZone/purpleWindowBg-11x10-10", "slimeDrips/slimeDrip5-1x44-14", "spikeJet-22x34-3", "spikeParticle-22x34-15", "window-star-95x1-10", "yellowLightGrid16x32x10" };

        //For cursor
        public static AnimTile cursorTarget = ReturnTile(animatedtiles[0]);
    }
}
