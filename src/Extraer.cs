/*
 * Declares a texture field in one part of the partial Extraer class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public partial class Extraer
    {
        /// <summary>
        /// Private by default, and null until something assigns it.
        /// </summary>
        Texture2D whipe;
    }

}
