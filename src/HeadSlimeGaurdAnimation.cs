/*
 * Plays a one-off scene of a slime guard inside a 64x64 slot, then replaces itself with a live
 * SlimeGuard enemy. Update waits a random delay, then steps Frame each time Timer passes
 * flipOutWait, and Draw picks one of two sprite-sheet strips from Frame. After the last frame,
 * three extra steps flicker between frames 24 and 25 at random intervals. The step after that ends
 * the object, returns control to the player, advances the objective and adds the enemy to the
 * level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class HeadSlimeGaurdAnimation : LevelObject
    {
        /// <summary>
        /// Number of extra flicker steps taken after frame 24 is first passed; the guard is spawned
        /// on the step after this reaches 0.
        /// </summary>
        private int flipOutCountdown = 3;
        private int flipOutWait = 100;
        /// <summary>
        /// A random start delay of 0–1999 ms staggers instances.
        /// </summary>
        private int startWaitTimer = Game1.RandomNumber.Next(2000);

        public HeadSlimeGaurdAnimation(Vector2 position)
        {
            Name = "HeadSlimeGaurdAnimation";
            Position = position;
            Size = new Vector2(64f, 64f);
            Zdepth = 70f + Game1.RandomNumber.Next(100) / 100f;
            Alive = true;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/slimeGuardsScene-guardAnimation-96x144-28");
        }

        public override void onCollision(string xy)
        {
        }

        public override void Update(GameTime gameTime)
        {
            if (startWaitTimer > 0)
            {
                startWaitTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }
            else
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > flipOutWait)
                {
                    Timer = 0f;
                    ++Frame;
                    // Later resets only set Frame to 24 or 25, so this cue plays once.
                    if (Frame == 1)
                        Game1.playSoundCue("slimeDrop", Position);
                    if (Frame > 24)
                    {
                        if (flipOutCountdown > 0)
                        {
                            --flipOutCountdown;
                            flipOutWait = Game1.RandomNumber.Next(300);
                            // Next(24, 26) gives 24 or 25, and the next step's increment passes 24
                            // again, so each step uses one count, with a 0–299 ms wait.
                            Frame = Game1.RandomNumber.Next(24, 26);
                        }
                        else
                        {
                            Frame = 25;
                            Alive = false;
                            Game1.player.RemoveControls = false;
                            // Moves the objective forward only, never back.
                            if (Game1.Globals.CurrentObjective < Globaler.MainGameObjective.barracks_HeadSlimeCS_over)
                            {
                                Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_HeadSlimeCS_over;
                            }
                            var slimeGuard = new SlimeGuard(Position + new Vector2(32f, 32f));
                            slimeGuard.Radius = 64;
                            slimeGuard.direction = 1;
                            slimeGuard.Velocity.X = 0.0f;
                            slimeGuard.currentAnimation = SlimeGuard.Animations.idleFront;
                            slimeGuard.shootCoolDown = Game1.RandomNumber.Next(60, 120);
                            Game1.CurrentLevel.Enemies.Add(slimeGuard);
                        }
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Frames 14–25 read 32-pixel-high cells at y 144 from x (Frame - 13) * 96, so frame 25
            // reads x 1152; lower frames read full 96x144 cells anchored near their bottom.
            if (Frame > 13)
                spriteBatch.Draw(Sprite, new Vector2((int) Position.X + 32, (int) Position.Y + 32),
                    new Rectangle?(new Rectangle((Frame - 13) * 96, 144, 96, 32)), Color.White, 0.0f,
                    new Vector2(48f, 25f), 4f, SpriteEffects.None, Zdepth);
            else
                spriteBatch.Draw(Sprite, new Vector2((int) Position.X + 32, (int) Position.Y + 32),
                    new Rectangle?(new Rectangle(Frame * 96, 0, 96, 144)), Color.White, 0.0f, new Vector2(48f, 136f),
                    4f, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
        }
    }
}
