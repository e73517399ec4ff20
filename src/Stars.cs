/*
 * Plain data for one star: position, velocity, size and an alpha from 0 to 255. It has no
 * behaviour of its own, and its owner moves and draws it.
 */
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace SYSAZA
{
    public class Stars
    {
        public Vector2 position = Vector2.Zero;
        public Vector2 velocity = Vector2.Zero;
        public float size = 1;
        public int alpha = 255;
    }
}
