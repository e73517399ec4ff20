/*
 * A trigger area that, on every contact with the player, writes a camera target into
 * Game1.camOverrider. The target is either a fixed point or the player's position plus
 * FinalPlayerDirectionOffset on one or both axes, and is then clamped by optional bounds. Zoom and
 * the two rate values are passed along unchanged. While Game1.fadeAlpha is above zero the camera
 * is also snapped to the target. The object has no per-frame logic and is drawn only as a faint
 * debug overlay.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    public class CameraOverrider : LevelObject
    {
        /// <summary>
        /// Fixed target for any axis that does not follow the player. The constructor starts it at
        /// the object's own Position, so unless it is changed the target equals the trigger's
        /// corner.
        /// </summary>
        public Vector2 overridePosition;
        public float overrideZoom;
        /// <summary>
        /// Both rates start at Camera2D.DefaultRate. They are copied into camOverrider.roc and
        /// camOverrider.poc on every contact and are not read anywhere else in this class.
        /// </summary>
        public float overrideROC; //rate of change
        public float overridePOC;

        /// <summary>
        /// Together the two flags select exactly one of the four branches in onCollision: X only, Y
        /// only, both, or neither.
        /// </summary>
        public Boolean followPlayerX;
        public Boolean followPlayerY;

        /// <summary>
        /// Clamp bounds in world units. A value of 0 turns that side off, so a bound cannot sit
        /// exactly at 0. Min is applied after max, so if min exceeds max the result ends up at min.
        /// </summary>
        public int maxXPosition;
        public int maxYPosition;

        public int minXPosition;
        public int minYPosition;

        public CameraOverrider(Vector2 position)
        {
            Name = "cameraOverrider";
            Position = position;
            // The trigger area, and also the size of the faint rectangle drawn in debug mode.
            Size = new Vector2(1280, 720f);
            Zdepth = 99f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/square");

            overridePosition = position;
            overrideZoom = 1f;
            overrideROC = Camera2D.DefaultRate;
            overridePOC = Camera2D.DefaultRate;
            followPlayerX = false;
            followPlayerY = false;
        }

        /// <summary>
        /// Runs on each collision frame, and xy is not consulted, so vertical and horizontal
        /// contacts behave the same. Every branch overwrites all fields of Game1.camOverrider, so
        /// the trigger touched most recently decides the camera.
        /// </summary>
        public override void onCollision(String xy)
        {
            if (followPlayerX && !followPlayerY)
            {
                // Example: player.position.X 2000 with an X offset of 150 and maxXPosition 2100
                // gives X = 2100 after clamping. Y stays at overridePosition.Y.
                Vector2 thePosition = new Vector2(Game1.player.position.X + Game1.player.FinalPlayerDirectionOffset.X, overridePosition.Y);

                if (maxXPosition != 0)
                {
                    if (thePosition.X > maxXPosition)
                    {
                        thePosition.X = maxXPosition;
                    }
                }

                if (minXPosition != 0)
                {
                    if (thePosition.X < minXPosition)
                    {
                        thePosition.X = minXPosition;
                    }
                }

                if (maxYPosition != 0)
                {
                    if (thePosition.Y > maxYPosition)
                    {
                        thePosition.Y = maxYPosition;
                    }
                }

                if (minYPosition != 0)
                {
                    if (thePosition.Y < minYPosition)
                    {
                        thePosition.Y = minYPosition;
                    }
                }

                Game1.camOverrider.doit = true;
                Game1.camOverrider.position = thePosition;
                Game1.camOverrider.zoom = overrideZoom;
                Game1.camOverrider.roc = overrideROC;
                Game1.camOverrider.poc = overridePOC;

                // During a fade (fadeAlpha above zero) the camera is additionally moved straight
                // to the target with Snap, using factor 1f, on top of the override fields set
                // above.
                if (Game1.fadeAlpha > 0)
                {
                    Game1.Camera.Snap(thePosition, 1f);
                }
            }

            // Y-follow branch: X is fixed at overridePosition.X, and Y tracks the player plus the
            // Y part of the direction offset. Clamping works as in the branch above.
            if (followPlayerY && !followPlayerX)
            {
                Vector2 thePosition = new Vector2(overridePosition.X, Game1.player.position.Y + Game1.player.FinalPlayerDirectionOffset.Y);

                if (maxXPosition != 0)
                {
                    if (thePosition.X > maxXPosition)
                    {
                        thePosition.X = maxXPosition;
                    }
                }

                if (minXPosition != 0)
                {
                    if (thePosition.X < minXPosition)
                    {
                        thePosition.X = minXPosition;
                    }
                }

                if (maxYPosition != 0)
                {
                    if (thePosition.Y > maxYPosition)
                    {
                        thePosition.Y = maxYPosition;
                    }
                }

                if (minYPosition != 0)
                {
                    if (thePosition.Y < minYPosition)
                    {
                        thePosition.Y = minYPosition;
                    }
                }

                Game1.camOverrider.doit = true;
                Game1.camOverrider.position = thePosition;
                Game1.camOverrider.zoom = overrideZoom;
                Game1.camOverrider.roc = overrideROC;
                Game1.camOverrider.poc = overridePOC;

                if (Game1.fadeAlpha > 0)
                {
                    Game1.Camera.Snap(thePosition, 1f);
                }
            }

            if (followPlayerY && followPlayerX)
            {
                // Both axes follow the player plus the full direction offset, and all four bounds
                // still apply.
                Vector2 thePosition = Game1.player.position + Game1.player.FinalPlayerDirectionOffset;

                if (maxXPosition != 0)
                {
                    if (thePosition.X > maxXPosition)
                    {
                        thePosition.X = maxXPosition;
                    }
                }

                if (minXPosition != 0)
                {
                    if (thePosition.X < minXPosition)
                    {
                        thePosition.X = minXPosition;
                    }
                }

                if (maxYPosition != 0)
                {
                    if (thePosition.Y > maxYPosition)
                    {
                        thePosition.Y = maxYPosition;
                    }
                }

                if (minYPosition != 0)
                {
                    if (thePosition.Y < minYPosition)
                    {
                        thePosition.Y = minYPosition;
                    }
                }

                Game1.camOverrider.doit = true;
                Game1.camOverrider.position = thePosition;
                Game1.camOverrider.zoom = overrideZoom;
                Game1.camOverrider.roc = overrideROC;
                Game1.camOverrider.poc = overridePOC;

                if (Game1.fadeAlpha > 0)
                {
                    Game1.Camera.Snap(thePosition, 1f);
                }
            }

            if (!followPlayerY && !followPlayerX)
            {
                // Neither axis follows, so the fixed overridePosition is used. The bounds still
                // apply to it, so a bound tighter than overridePosition moves the target.
                Vector2 thePosition = overridePosition;

                if (maxXPosition != 0)
                {
                    if (thePosition.X > maxXPosition)
                    {
                        thePosition.X = maxXPosition;
                    }
                }

                if (minXPosition != 0)
                {
                    if (thePosition.X < minXPosition)
                    {
                        thePosition.X = minXPosition;
                    }
                }

                if (maxYPosition != 0)
                {
                    if (thePosition.Y > maxYPosition)
                    {
                        thePosition.Y = maxYPosition;
                    }
                }

                if (minYPosition != 0)
                {
                    if (thePosition.Y < minYPosition)
                    {
                        thePosition.Y = minYPosition;
                    }
                }

                Game1.camOverrider.doit = true;
                Game1.camOverrider.position = thePosition;
                Game1.camOverrider.zoom = overrideZoom;
                Game1.camOverrider.roc = overrideROC;
                Game1.camOverrider.poc = overridePOC;

                if (Game1.fadeAlpha > 0)
                {
                    Game1.Camera.Snap(thePosition, 1f);
                }
            }

            return;
        }

        /// <summary>
        /// No per-frame behaviour; all the work happens in onCollision.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            return;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Visible only when the object editor's debugging flag is on. It draws a 64x64 marker
            // at 30% yellow over the full 1280x720 area at 10%, both at Zdepth 99.
            if (Game1.objectEditor.debugging == true)
            {
                spriteBatch.Draw(Sprite, Position, new Rectangle(0, 0, 64, 64), new Color(255, 255, 0) * .3f, 0f, Vector2.Zero, 1f, SpriteEffects.None, Zdepth);
                spriteBatch.Draw(Sprite, Position, new Rectangle(0, 0, (int)Size.X, (int)Size.Y), new Color(255, 255, 0) * .1f, 0f, Vector2.Zero, 1f, SpriteEffects.None, Zdepth);
            }

            return;
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // This overload ignores the debugging flag and draws only the 64x64 marker at the
            // given position, with alpha 50 of 255.
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 64, 64), new Color(255, 255, 0, 50), 0f, Vector2.Zero, 1f, SpriteEffects.None, Zdepth); ;
            return;
        }
    }
}
