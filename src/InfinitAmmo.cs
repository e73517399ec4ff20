/*
 * A pickup that loops a 10-frame animation until it is collided with. The first collision clears
 * Alive, which stops later collisions, updates and draws from doing anything. That collision also
 * gives the player an infinite-ammo timer, posts a ticker message and swaps the shared sound cue
 * for a new one.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace SYSAZA
{
    public class InfinitAmmo : LevelObject
    {
        public Texture2D light;

        public InfinitAmmo(Vector2 position)
        {
            Name = "InfinitAmmo";
            Position = position;
            Size = new Vector2(64, 64);
            // Depth lands between 70.00 and 70.99.
            this.Zdepth = 70f + Game1.RandomNumber.Next(100) / 100f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/Pickups/infiniteAmmoPowerUp-48x48-10");
            light = Game1.content.Load<Texture2D>("Sprites/LevelObjects/Pickups/infiniteAmmoLight-30x30");
        }

        public override void onCollision(string xy)
        {
            if (Alive)
            {
                Alive = false;
                Game1.player.InfAmmoTimer = 10000;
                Game1.gui.AddTickerMessage("INFINITE AMMO!!!", new Color(255, 255, 255));
                // The old cue is stopped and disposed before the shared field is reassigned, so
                // the previous instance is released rather than left playing.
                Game1.sfx_MarioStar.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.Immediate);
                Game1.sfx_MarioStar.Dispose();
                Game1.sfx_MarioStar = Game1.soundBank.GetCue("blank097");
                Game1.sfx_MarioStar.Play();
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (Alive)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                // One frame every 50 ms over 10 frames gives roughly a half-second loop.
                if (Timer > 50f)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 9)
                    {
                        Frame = 0;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Alive)
            {
                // The 48x48 frame is drawn at scale 4 with its origin at its centre (24,24).
                // Offsetting by 32 centres the 192-pixel image on the 64x64 bounds.
                spriteBatch.Draw(Sprite, Position + new Vector2(32), new Rectangle(Frame * 48, 0, 48, 48), Color.White, 0, new Vector2(24), 4, SpriteEffects.None, Zdepth);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
        }
    }
}
