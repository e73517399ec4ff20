/*
 * Declares a small value pair made of a control ID and a size.
 */
using Microsoft.Xna.Framework;

namespace SYSAZA
{
    public class TriggeredAnimationList
    {
        public struct Stats
        {
            public int controlID;
            public Vector2 Size;
        }
    }
}
