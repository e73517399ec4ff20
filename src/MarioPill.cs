/*
 * A collectible pill that, when touched while still alive, disappears and switches on the player's
 * invincibility timers, posts a ticker message and restarts the shared star sound cue. While
 * alive, Update steps a seven-frame animation and Draw shows the current frame; the position
 * overload always draws the first frame, even after pickup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class MarioPill : LevelObject
    {
        public Texture2D light;
        public MarioPill(Vector2 position)
            : base()
        {
            Name = "MarioPill";
            Position = position;
            Size = new Vector2(64, 64);
            // Next(100) yields 0–99, so the depth lies between 70.00 and 70.99 and varies per
            // pill.
            Zdepth = 70f + (float)(Game1.RandomNumber.Next(100)) / 100;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/Pickups/godModePill-16x16-7");
            light = Game1.content.Load<Texture2D>("Sprites/LevelObjects/Pickups/godMode-LightOverlay-35x35");
        }

        public override void onCollision(string xy)
        {
            if (Alive == true)
            {
                // Clearing Alive first makes the pickup one-shot: later collisions, animation and
                // the first Draw overload all stop.
                Alive = false;
                Game1.player.MarioStarTIME = 1;
                Game1.player.MarioStarTimer = 0;
                Game1.player.MarioStarFrame = 0;
                Game1.gui.AddTickerMessage("I AM INVINCIBLE!!!", new Color(255, 255, 255));
                // The cue already in the shared field is stopped and disposed before a fresh cue
                // replaces it, so the earlier star sound does not keep playing.
                Game1.sfx_MarioStar.Stop(AudioStopOptions.Immediate);
                Game1.sfx_MarioStar.Dispose();
                Game1.sfx_MarioStar = Game1.soundBank.GetCue("pickup_marioPill");
                Game1.sfx_MarioStar.Play();
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (Alive == true)
            {
                Timer = Timer + (float)gameTime.ElapsedGameTime.Milliseconds;
                // At 16 ms per update, the frame advances on the fourth update (64 > 50);
                // resetting to zero drops the remainder.
                if (Timer > 50)
                {
                    Timer = 0;
                    Frame = Frame + 1;

                    if (Frame > 6)
                    {
                        Frame = 0;
                    }
                }
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Alive == true)
            {
                // Frame 3 reads source x = 48, and scale 4 turns each 16×16 frame into 64×64,
                // matching Size.
                spriteBatch.Draw(Sprite,
                                 Position - new Vector2(0, 0), new Rectangle((Frame * 16), 0, 16, 16),
                                 Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth);
            }
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite,
                                 position - new Vector2(0, 0), new Rectangle(0, 0, 16, 16),
                                 Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth);
        }
    }
}
