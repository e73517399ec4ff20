/*
 * Defines a medium red enemy projectile. Each update it moves one fixed velocity step, cycles a
 * six-frame sprite strip, and hands enemy effects and grid collision to the base class. Draw puts
 * a jittery head sprite in front of five dimmer copies trailing behind it along its velocity.
 * KillProjectile replaces it with particles and a small explosion.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    class Bullet_E_Lauren_RedMedium : Projectile
    {
        public Bullet_E_Lauren_RedMedium(Vector2 position, Vector2 velocity)
        {
            this.Position = position;
            this.Velocity = velocity;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Bullets/bullet-red-lauren-medium-14x14-2");

            // Next(1000) gives 0 to 999, and dividing by 100 gives 0 to 9.99, so depth lands
            // between 79.01 and 89 and overlapping bullets rarely share one depth.
            Zdepth = 89.0f - (float)(Game1.RandomNumber.Next(1000) / 100.0f);

            FPS = 60;
            Width = 14;
            Height = 14;
            TotalFrames = 6;

            Center = new Vector2(Width / 2, Height / 2);

            Power = 2;
        }
        public bool trailOn = false;
        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
        }
        public override void Update(GameTime gameTime)
        {
            Position += Velocity;

            // 1000 / FPS is integer division, giving 16 ms, and the frame moves only once the
            // timer passes that. With 16 ms steps it advances every second update, wrapping from
            // frame 5 back to 0.
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 1000 / FPS)
            {
                Timer = 0.0f;
                Frame++;
                if (Frame > TotalFrames - 1)
                {
                    Frame = 0;
                }
            }   

            EnemyUpdate();          //updates the stuff the bullet does to enemies.
            GridCollision();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The head sprite uses a random whole-number scale of 4 to 6, since Next's upper bound
            // is exclusive. Scale is re-rolled every draw, so the size flickers, and the position
            // is truncated to whole pixels.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255), 0.0f, Center, Game1.RandomNumber.Next(4,7), SpriteEffects.None, Zdepth);
            // The trail copies sit 2, 4, 6, 8 and 10 velocity steps behind the head at 60% tint
            // and 0.1 lower depth, with smaller random scales the further back they are.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 2, new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255) * 0.6f, 0.0f, Center, Game1.RandomNumber.Next(6,8), SpriteEffects.None, Zdepth - 0.1f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 4, new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255) * 0.6f, 0.0f, Center, Game1.RandomNumber.Next(5, 7), SpriteEffects.None, Zdepth - 0.1f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 6, new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255) * 0.6f, 0.0f, Center, Game1.RandomNumber.Next(4, 6), SpriteEffects.None, Zdepth - 0.1f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 8, new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255) * 0.6f, 0.0f, Center, Game1.RandomNumber.Next(3, 5), SpriteEffects.None, Zdepth - 0.1f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 10, new Rectangle(Frame * Width, 0, Width, Height), new Color(255, 255, 255) * 0.6f, 0.0f, Center, Game1.RandomNumber.Next(1, 4), SpriteEffects.None, Zdepth - 0.1f);
        }

    }
}
