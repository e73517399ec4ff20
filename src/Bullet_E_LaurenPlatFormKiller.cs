/*
 * An enemy projectile that flies straight at its given velocity, loops a six-frame animation and
 * knocks down a TBarPlatform it touches. Each Update moves the bullet and advances its frame. It
 * then runs the inherited EnemyUpdate and GridCollision steps. Last, it tests its 16x16 box
 * against platforms resting at their target height. A hit sets that platform's moveTimer, moves
 * its target Y to 1024, plays sounds and removes the bullet.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    class Bullet_E_LaurenPlatformKiller : Projectile
    {
        public Bullet_E_LaurenPlatformKiller(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bullets/platformBullet-39x39-6");
            // Depth falls between 79.01 and 89, because Next(1000) yields 0 to 999 and that is
            // divided by 100.
            Zdepth = 89 - (Game1.RandomNumber.Next(1000) / 100f);
            // Update reads FPS as milliseconds per frame, so 60 here means a frame change after
            // more than 60 ms. It is not 60 frames per second.
            FPS = 60;
            Width = 39;
            Height = 39;
            TotalFrames = 6;
            // Integer division gives (19,19) for the 39x39 sprite, which Draw uses as the origin.
            Center = new Vector2(Width/2,Height/2);
            Power = 4;
        }
        

        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
        }

        public override void Update(GameTime gameTime)
        {
            Position += Velocity;

            Timer += (float)gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > FPS)
            {
                Timer = 0;
                Frame++;
                if (Frame > TotalFrames - 1)
                {
                    Frame = 0;
                }
            }

            EnemyUpdate();
            GridCollision();

            // The collision box is 16x16, centred on Position, and is far smaller than the drawn
            // sprite.
            Rectangle bullet = new Rectangle((int)Position.X - 8, (int)Position.Y - 8, 16, 16);

            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                // Only platforms whose current Y equals their desiredPosition.Y are tested. A
                // platform already moving toward a new target is skipped, so a second bullet
                // cannot retrigger it mid-move.
                if (Game1.CurrentLevel.LevelObjects[i] is TBarPlatform && ((TBarPlatform)Game1.CurrentLevel.LevelObjects[i]).desiredPosition.Y == Game1.CurrentLevel.LevelObjects[i].Position.Y)
                {
                    Rectangle rectangle = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y , (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);

                    if (rectangle.Intersects(bullet))
                    {
                        ((TBarPlatform)Game1.CurrentLevel.LevelObjects[i]).moveTimer = 550;
                        String[] sounds = { "blank050" ,"blank053"};
                        Game1.playSounds(sounds, new List<int> {1});
                        ((TBarPlatform)Game1.CurrentLevel.LevelObjects[i]).desiredPosition.Y = 1024; 
                        // Returning here ends the loop, so one bullet affects at most one
                        // platform.
                        Alive = false;
                        return;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Scale is re-rolled on every draw from 3 to 5, since Next's upper bound is exclusive,
            // so the bullet flickers in size. The source rectangle picks column Frame of the
            // horizontal strip.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * Width, 0,Width,Height), new Color(255,255,255), 0f, Center, Game1.RandomNumber.Next(3,6), SpriteEffects.None, Zdepth);
        }
    }
}
