/*
 * A red enemy projectile that moves by its velocity on each update, loops a six-frame 14x14
 * animation and draws itself at a flickering scale with a ghost trail behind it. Update moves it,
 * advances the animation, then calls EnemyUpdate and GridCollision. KillProjectile spawns
 * particles and a small circular explosion at Position and clears Alive.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    class Bullet_E_RedMedium : Projectile
    {
        /// <summary>
        /// Draw reads this flag to pick a trail: false gives up to two random ghosts, true gives
        /// five fixed ghosts.
        /// </summary>
        public bool trailOn = false;
        
        public Bullet_E_RedMedium(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;

            // Next(1000) gives 0..999, and dividing by 100 puts the depth between 79.01 and 89;
            // for example, 250 gives 86.5. This spreads overlapping bullets across different
            // depths.
            Zdepth = 89f - (float)(Game1.RandomNumber.Next(1000) / 100f);
            FPS = 60;
            Width = 14;
            Height = 14;
            TotalFrames = 6;
            Center = new Vector2(Width / 2, Height / 2);
            Power = 7;
        }

        
        public override void KillProjectile(int x, int y)
        {           
            MakeParticles(Position,3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
        }

        public override void Update(GameTime gameTime)
        {
            // The move happens once per update call and is not scaled by elapsed time.
            Position += Velocity;

            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // 1000 / FPS is integer division, giving 16, so the frame advances once more than 16
            // ms have built up. The frame then wraps from 5 back to 0.
            if (Timer > 1000 / FPS)
            {
                Timer = 0;
                Frame ++;
                if (Frame > TotalFrames - 1)
                {
                    Frame = 0;
                }
            }

            EnemyUpdate();
            GridCollision();   
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Next(4, 7) excludes 7, so the scale is picked from 4..6 again on every draw, which
            // makes the bullet flicker in size. The source rectangle picks column Frame of the
            // 14-pixel strip.
            spriteBatch.Draw(Game1.Texturer.be_redMedium, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255), 0, Center, Game1.RandomNumber.Next(4, 7), SpriteEffects.None, Zdepth);
            if (!trailOn)
            {
                // Next(10) > 3 holds for 4..9, so each ghost shows on about six draws in ten. The
                // ghosts sit two and four velocity steps behind the bullet, at 0.6 and 0.3 opacity
                // and at slightly lower depths.
                if (Game1.RandomNumber.Next(10) > 3)
                {
                    spriteBatch.Draw(Game1.Texturer.be_redMedium, new Vector2((int)Position.X, (int)Position.Y)-(Velocity*2), new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255)*0.6f, 0, Center, Game1.RandomNumber.Next(4, 7), SpriteEffects.None, Zdepth-0.1f);
                }
                if (Game1.RandomNumber.Next(10) > 3)
                {
                    spriteBatch.Draw(Game1.Texturer.be_redMedium, new Vector2((int)Position.X, (int)Position.Y) - (Velocity * 4), new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255) * 0.3f, 0, Center, Game1.RandomNumber.Next(4, 7), SpriteEffects.None, Zdepth - 0.2f);
                }

            }
            else
            {

                // Five copies are drawn at 2, 4, 6, 8 and 10 velocity steps back, all at 0.6
                // opacity. Their scale ranges shrink toward the tail, from 6..7 down to 1..3.
                spriteBatch.Draw(Game1.Texturer.be_redMedium, new Vector2((int)Position.X, (int)Position.Y) - (Velocity * 2), new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255) * 0.6f, 0, Center, Game1.RandomNumber.Next(6, 8), SpriteEffects.None, Zdepth - 0.1f);
                spriteBatch.Draw(Game1.Texturer.be_redMedium, new Vector2((int)Position.X, (int)Position.Y) - (Velocity * 4), new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255) * 0.6f, 0, Center, Game1.RandomNumber.Next(5, 7), SpriteEffects.None, Zdepth - 0.1f);
                spriteBatch.Draw(Game1.Texturer.be_redMedium, new Vector2((int)Position.X, (int)Position.Y) - (Velocity * 6), new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255) * 0.6f, 0, Center, Game1.RandomNumber.Next(4, 6), SpriteEffects.None, Zdepth - 0.1f);
                spriteBatch.Draw(Game1.Texturer.be_redMedium, new Vector2((int)Position.X, (int)Position.Y) - (Velocity * 8), new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255) * 0.6f, 0, Center, Game1.RandomNumber.Next(3, 5), SpriteEffects.None, Zdepth - 0.1f);
                spriteBatch.Draw(Game1.Texturer.be_redMedium, new Vector2((int)Position.X, (int)Position.Y) - (Velocity * 10), new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255) * 0.6f, 0, Center, Game1.RandomNumber.Next(1, 4), SpriteEffects.None, Zdepth - 0.1f);
            }

        }

    }
}
