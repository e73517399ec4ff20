/*
 * Queues scripted camera moves in four parallel lists that share an index. Update drives only the
 * head entry. Each frame it calls Game1.Camera.OverridePosition and OverrideZoom with that entry's
 * values and counts its timer down by elapsed milliseconds. Once the timer reaches zero it removes
 * the entry, so the next one takes over on the following frame.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SYSAZA
{
    public class CameraTakeControl
    {
        public List<Vector2> Positions = new List<Vector2>();
        public List<float> Timers = new List<float>();

        public List<float> Zoom = new List<float>();
        public List<float> ROC = new List<float>();

        public CameraTakeControl()
        {

        }

        /// <summary>
        /// Appends to all four lists together. Anything editing the public lists directly must keep
        /// them the same length, or Update will index past the end of one.
        /// </summary>
        public void addOverride(Vector2 position, float zoom, float roc, float timer)
        {
            Positions.Add(position);
            Timers.Add(timer);
            Zoom.Add(zoom);
            ROC.Add(roc);
        }

        public void Update(GameTime gameTime)
        {
            if (Timers.Count > 0)
            {
                // Example: a 500 ms entry at 16 ms frames lasts 32 frames. The override is still
                // applied on the frame the timer runs out.
                Timers[0] -= gameTime.ElapsedGameTime.Milliseconds;

                Game1.Camera.OverridePosition(Positions[0], ROC[0]);
                Game1.Camera.OverrideZoom(Zoom[0], ROC[0]);

                if (Timers[0] <= 0f)
                {
                    Timers.RemoveAt(0);
                    Positions.RemoveAt(0);
                    Zoom.RemoveAt(0);
                    ROC.RemoveAt(0);
                }

                return;
            }
        }
    }
}
