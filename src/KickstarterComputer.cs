/*
 * Acts as an invisible trigger that opens a GUI panel when the player overlaps it and presses
 * interact, and removes player control while the panel is open. Update then handles closing the
 * panel and scrolling a shared value, gui.startInt, in single steps or by hold-to-repeat.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class KickstarterComputer : LevelObject
    {

        /// <summary>
        /// One timer is shared by holding up and holding down, and it resets only when neither is
        /// held.
        /// </summary>
        int holdDownTimer;

        public KickstarterComputer(Vector2 position)
        {
            this.Name = "KickstarterComputer";
            this.Position = position;
            this.Velocity = new Vector2(Game1.RandomNumber.Next(5), Game1.RandomNumber.Next(2));
            this.Size = new Vector2(64, 64);
            this.Zdepth = 60f + Game1.RandomNumber.Next(1000) / 200f;
            this.Sprite = Game1.content.Load<Texture2D>("Sprites/square");
            save = false;
        }

        public override void onCollision(string xy)
        {
            // Runs on every frame of overlap, so the interact prompt stays offered for as long as
            // the player stands on the object.
            Game1.player.canInteract = Player.InteractOptions.general;

            if (Input.PressedInteract())
            {
                Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                // Pressing interact while the panel is already open only plays the sound.
                if (Game1.gui.ShowKSComputer == false)
                {
                    Game1.gui.ShowKSComputer = true;
                    Game1.player.facingBack = true;
                    Game1.player.RemoveControls = true;
                }
            }
        }

        /// <summary>
        /// Runs whether or not the player is overlapping, so the panel can be closed and scrolled
        /// from anywhere once it is open.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (Game1.gui.ShowKSComputer)
            {
                if (Input.MenuBack())
                {
                    Game1.playSoundCue("blank001", Game1.Camera.Center);
                    Game1.gui.ShowKSComputer = false;
                    Game1.player.facingBack = false;
                    Game1.player.RemoveControls = false;
                }

                if (Input.PressingDown())
                {
                    holdDownTimer += gameTime.ElapsedGameTime.Milliseconds;
                    // Held keys repeat after a 300 ms delay. Pinning the timer at 300 then gives
                    // one step per frame after that; for example, at 16 ms frames the first repeat
                    // comes after 19 frames.
                    if (holdDownTimer > 300)
                    {
                        // Holding down stops at 488, while a single press below stops at 487.
                        if (Game1.gui.startInt < 488)
                        {
                            Game1.gui.startInt += 1;
                            holdDownTimer = 300;
                        }
                    }
                }
                else if (Input.PressingUp())
                {
                    holdDownTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (holdDownTimer > 300)
                    {
                        if (Game1.gui.startInt > 0)
                        {
                            Game1.gui.startInt -= 1;
                            holdDownTimer = 300;
                        }
                    }
                }
                else
                {
                    holdDownTimer = 0;
                }

                // The single-press inputs step once per press, independently of the hold timer
                // above.
                if (Input.PressedKSDown())
                {
                    if (Game1.gui.startInt < 487)
                    {
                        Game1.gui.startInt += 1;
                    }
                }
                else if (Input.PressedKSUp())
                {
                    if (Game1.gui.startInt > 0)
                    {
                        Game1.gui.startInt -= 1;
                    }
                }
            }
        }

        /// <summary>
        /// Both draw overrides are empty, so the object never appears on screen.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {

        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {

        }

    }

}
