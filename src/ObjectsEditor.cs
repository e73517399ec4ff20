/*
 * Holds part of the editor's state: a debug toggle with camera target, saved camera position and
 * zoom, plus scroll count and mouse-selection positions.
 */
using Microsoft.Xna.Framework;

namespace SYSAZA
{
    public partial class ObjectsEditor
    {
        public bool debugging = false;
        private int scrollNum;
        private Vector2 selectingRectStart = Vector2.Zero;
        public Vector2 debugCameraTarget = Vector2.Zero;
        public Vector2 originalCameraPosition = Vector2.Zero;
        public float debugZoom = 1f;
        private Vector2 lastClickPosition = Vector2.Zero;
    }
}
