/*
 * Base weapon type that holds a gun's sprite data, ammo cost and animation state, with overridable
 * hooks for input, drawing and firing. Update steps Frame through TotalFrames on a fixed timer.
 * MakeParticles scatters a small burst of colored squares into the shared Game1.particles list.
 */
namespace SYSAZA
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;

    public class Gun
    {
        public string Name;
        public Vector2 Position;
        public Texture2D Sprite, MuzzleFlash;
        public float Zdepth;
        public int AmmoConsumed, Width, Height, TotalFrames, Frame;
        public float Timer;

        public Gun()
        {
        }

        public virtual void MakeParticles(Vector2 pos)
        {
            Vector2 vel;
            Color col = Color.Blue;
            // Five particles per call. Each velocity component comes from Next(-3, 3), which
            // yields -3 to 2 because the upper bound is exclusive.
            for (int a = 0; a < 5; a++)
            {
                vel = new Vector2(Game1.RandomNumber.Next(-3, 3), Game1.RandomNumber.Next(-3, 3));
                // Blue is picked in two of the five cases, so about two particles in five are
                // blue.
                switch (Game1.RandomNumber.Next(5)) 
                {
                    case 0:
                        col = Color.Blue;
                        break;
                    case 1:
                        col = Color.Black;
                        break;
                    case 2:
                        col = Color.Gray;
                        break;
                    case 3:
                        col = Color.White;
                        break;
                    case 4:
                        col = Color.Blue;
                        break;
                }
                Game1.particles.Add(new Particle(pos, vel, 1, 1, Game1.RandomNumber.Next(100, 200), col, 1, "square", Game1.RandomNumber.Next(69, 73) + 0.452f, 2));
            }
        }

        public virtual void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Elapsed milliseconds build up until they pass 166, then Timer resets to zero and any
            // overshoot is dropped, so frames advance roughly six times a second.
            if (Timer > 166f)
            {
                Timer = 0f;
                Frame++;
                // Wraps to 0 after the last frame; with TotalFrames of 0 or 1, Frame stays 0.
                if (Frame > TotalFrames - 1)
                {
                    Frame = 0;
                }
            }
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
        }

        public virtual void Shoot()
        {
        }
    }
}
