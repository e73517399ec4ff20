using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public partial class Extraer
    {
        /// <summary>
        /// Texture drawn for the screen wipe transition.
        /// </summary>
        Texture2D whipe;

        public bool isShowing;

        /// <summary>
        /// Short pause counter; units are not defined here.
        /// </summary>
        int oneSecondPauseTimer;

        public int book1page;
        public int book2page;
        public int book3page;
        public int showBook;
    }

}
