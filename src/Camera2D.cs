using System;
using Microsoft.Xna.Framework;

namespace SYSAZA
{
    /// <summary>
    /// The world camera behind Game1.Camera. Center is the world point drawn at the middle of the
    /// 1280x720 view; Update follows a target at the default rate and keeps the view inside the
    /// room's camera bounds, while OverridePosition / OverrideZoom ease toward a target at a given
    /// rate (1 = jump) and Snap places it at once.
    /// </summary>
    public class Camera2D
    {
        public const float DefaultRate = .115f;
        public Vector2 Center;
        public Rectangle ViewArea;
        public float Zoom = 1f;
        bool zoomOverridden;
        float shakeAmount, shakeDecay;
        Vector2 shakeOffset;

        public Camera2D(Vector2 center)
        {
            Center = center;
            UpdateViewArea();
        }

        /// <summary>
        /// Follows target at the default rate; the zoom drifts back to 1 unless an override set it
        /// since the last call. The shake runs down here, once per frame.
        /// </summary>
        public void Update(Vector2 target)
        {
            Center += (target - Center) * DefaultRate;
            if (!zoomOverridden)
                Zoom += (1f - Zoom) * DefaultRate;
            zoomOverridden = false;
            Clamp();
            shakeOffset = Vector2.Zero;
            if (shakeAmount > .5f)
            {
                shakeOffset = new Vector2((float)(Game1.RandomNumber.NextDouble() * 2 - 1), (float)(Game1.RandomNumber.NextDouble() * 2 - 1)) * shakeAmount;
                shakeAmount *= Math.Min(shakeDecay, .99f);
            }
            UpdateViewArea();
        }

        public void Snap(Vector2 position, float zoom)
        {
            Center = position;
            Zoom = zoom;
            UpdateViewArea();
        }

        public void OverridePosition(Vector2 position, float rate)
        {
            Center += (position - Center) * MathHelper.Clamp(rate, 0, 1);
            UpdateViewArea();
        }

        public void OverrideZoom(float zoom, float rate)
        {
            Zoom += (zoom - Zoom) * MathHelper.Clamp(rate, 0, 1);
            zoomOverridden = true;
            UpdateViewArea();
        }

        public void Shake(float amount, float decay)
        {
            shakeAmount = Math.Max(shakeAmount, amount);
            shakeDecay = decay;
        }

        /// <summary>
        /// World draws use layer depths up to about 255, and a sprite batch keeps only 0..1, so
        /// depth is scaled down here; sorting still uses the depths as given.
        /// </summary>
        public Matrix GetTransformation()
        {
            Vector2 c = Center + shakeOffset;
            return Matrix.CreateTranslation(-c.X, -c.Y, 0) * Matrix.CreateScale(Zoom, Zoom, .001f) * Matrix.CreateTranslation(Game1.GAME_WIDTH / 2, Game1.GAME_HEIGHT / 2, 0);
        }

        /// <summary>
        /// Keeps the view inside the room's camera bounds (stored in 64 px tiles); a room smaller
        /// than the view is centred on that axis.
        /// </summary>
        void Clamp()
        {
            Level l = Game1.CurrentLevel;
            if (l == null)
                return;
            float halfW = Game1.GAME_WIDTH / 2 / Zoom, halfH = Game1.GAME_HEIGHT / 2 / Zoom;
            float left = l.cameraBoundsWidthStart * Game1.TileSize, top = l.cameraBoundsHeightStart * Game1.TileSize;
            float right = left + l.cameraBoundsWidth * Game1.TileSize, bottom = top + l.cameraBoundsHeight * Game1.TileSize;
            Center.X = right - left < halfW * 2 ? (left + right) / 2 : MathHelper.Clamp(Center.X, left + halfW, right - halfW);
            Center.Y = bottom - top < halfH * 2 ? (top + bottom) / 2 : MathHelper.Clamp(Center.Y, top + halfH, bottom - halfH);
        }

        void UpdateViewArea()
        {
            int w = (int)(Game1.GAME_WIDTH / Zoom), h = (int)(Game1.GAME_HEIGHT / Zoom);
            ViewArea = new Rectangle((int)Center.X - w / 2, (int)Center.Y - h / 2, w, h);
        }
    }
}
