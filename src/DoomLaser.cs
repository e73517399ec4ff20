/*
 * Controls a laser trap driven by two 192x192 trigger areas checked against the player every
 * update. Touching the end area sets Alive to false on every DoomLaserBeam in the level. Touching
 * the start area while no cooldown is running spawns a beam spanning the camera bounds, plays a
 * start sound and sets running to 300. That cooldown only counts down while no dialogue lines are
 * queued. Velocity decides whether the beam is vertical or horizontal and is copied to the beam.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class DoomLaser : LevelObject
    {
        /// <summary>
        /// Cooldown in updates; while it is above 0, no new beam is fired.
        /// </summary>
        public int running;
        public Vector2 startTargetPosition = Vector2.Zero;
        public Vector2 endTargetPosition = Vector2.Zero;
        public Vector2 startPosition = Vector2.Zero;

        public DoomLaser(Vector2 position)
        {
            Name = "doomLaser";
            Velocity = new Vector2(1, 0);
            Size = new Vector2(40);

            Position = position;
            startPosition = position;

            Zdepth = 99.999f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/DoomLaser/base-18x10-2");
        }

        public override void onCollision(string xy)
        {
            
        }

        public override void Update(GameTime gameTime)
        {
            //when running, countdown...
            if (running >0 && Game1.dialoguer.DLines.Count <1)
            {
                running--;
            }

            //if player hits the END area, stop all beams
            Rectangle bigEndArea = new Rectangle((int)endTargetPosition.X, (int)endTargetPosition.Y, 192, 192);
            // Player hitbox: 58x64, starting 6 pixels in from the player's X.
            Rectangle player = new Rectangle((int)Game1.player.position.X+6, (int)Game1.player.position.Y, 58, 64);
            if (bigEndArea.Intersects(player))
            {
                //kill beams
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is DoomLaserBeam)
                    {
                        Game1.CurrentLevel.LevelObjects[i].Alive = false;
                    }
                }
            }

            //if player hits the START area, turn on running beam
            Rectangle bigArea = new Rectangle((int)startTargetPosition.X, (int)startTargetPosition.Y, 192, 192);
            player = new Rectangle((int)Game1.player.position.X + 6, (int)Game1.player.position.Y, 58, 64);
            // running < 1 means the last cooldown has expired, so standing in the start area does
            // not spawn a beam every update.
            if (bigArea.Intersects(player) && running<1)
            {
                running = 300;
                //create new beam to fire across the screen
                if (Velocity.Y == 0)
                {
                    // Zero vertical velocity (the constructor sets (1, 0)) gives a vertical beam
                    // 32 wide at the launcher's X. It runs from the top of the camera bounds for
                    // their full height, and bounds are given in 64-pixel tiles.
                    Vector2 newPosition = new Vector2(startPosition.X, Game1.CurrentLevel.cameraBoundsHeightStart * 64);
                    Vector2 newSize = new Vector2(32, Game1.CurrentLevel.cameraBoundsHeight * 64);
                    DoomLaserBeam beam = new DoomLaserBeam(newPosition);
                    beam.Size = newSize;
                    beam.Velocity = this.Velocity;
                    beam.running = true;
                    Game1.CurrentLevel.LevelObjects.Add(beam);
                    Game1.playSoundCue("doomLaser_start", this.Position);
                }
                else
                {
                    // Any vertical velocity instead gives a horizontal beam 32 tall at the
                    // launcher's Y, spanning the full width of the camera bounds.
                    Vector2 newPosition = new Vector2(Game1.CurrentLevel.cameraBoundsWidthStart * 64, startPosition.Y);
                    Vector2 newSize = new Vector2(Game1.CurrentLevel.cameraBoundsWidth * 64, 32);
                    DoomLaserBeam beam = new DoomLaserBeam(newPosition);
                    beam.Size = newSize;
                    beam.Velocity = this.Velocity;
                    beam.running = true;
                    Game1.CurrentLevel.LevelObjects.Add(beam);
                    Game1.playSoundCue("doomLaser_start", this.Position);
                }

            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Nothing is drawn outside debugging mode. The overlays use the shared square texture,
            // with the trigger areas translucent and one depth step above the launcher.
            if (Game1.objectEditor.debugging == true)
            {
                //start target
                spriteBatch.Draw(Game1.square, startTargetPosition, new Rectangle?(new Rectangle(0, 0, 192, 192)), new Color(0, 255, 0, 100), 0f, Vector2.Zero, 1f, SpriteEffects.None, Zdepth+1);
                //end target
                spriteBatch.Draw(Game1.square, endTargetPosition, new Rectangle?(new Rectangle(0, 0, 192, 192)), new Color(255, 0, 0, 100), 0f, Vector2.Zero, 1f, SpriteEffects.None, Zdepth+1);
                //launchpad
                spriteBatch.Draw(Game1.square, Position, new Rectangle?(new Rectangle(0, 0, 40, 40)), Color.Pink, 0f, Vector2.Zero, 1f, SpriteEffects.None, Zdepth);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Subtracting pos.Y minus (camera centre Y - 360) leaves Y at the camera centre minus
            // 360. The 40x720 strip is always drawn from the top of a 720-pixel view, whatever
            // pos.Y is.
            spriteBatch.Draw(Sprite, pos-new Vector2(0, pos.Y-(Game1.Camera.Center.Y - 360)), new Rectangle(0,0,40,720), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, Zdepth);
            
        }
    }
}
