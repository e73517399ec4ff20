/*
 * Plain data record of a named, coloured area given by a position and a size, with no behaviour of
 * its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class MapSection
    {
        public string Name;
        public Vector2 Position;
        public Vector2 Size;
        public Color Colour;
    }
}
