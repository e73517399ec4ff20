/*
 * Runs an enemy bolt projectile. Each update advances a looping four-frame animation and moves the
 * bolt by its velocity. It then kills the bolt against any switched-on pillar door before handing
 * off to the base class's enemy and grid handling. Drawing renders the bolt plus two fading copies
 * that trail behind it along its velocity. Killing the bolt spawns particles and a small circular
 * explosion, then clears Alive.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_E_Bolt : Projectile
    {
        private Vector2[] positions = new Vector2[3] { Vector2.Zero, Vector2.Zero, Vector2.Zero };

        public Bullet_E_Bolt(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Enforcer/bolt-22x14");
            // Next(100) yields 0 to 99, so the depth falls in (68, 69]; a roll of 37 gives 68.63.
            Zdepth = 69 - (Game1.RandomNumber.Next(100) / 100f);
            FPS = 60;
            Width = 22;
            Height = 14;
            TotalFrames = 4;
            // Integer division gives (11, 7), the origin Draw uses for rotation and scaling.
            Center = new Vector2(Width / 2, Height / 2);
            Power = 2;
        }

        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // 1000/FPS is integer division, 1000/60 = 16, so with 16 ms ticks the frame steps on
            // every second update.
            if (Timer > 1000/FPS)
            {
                Timer = 0f;
                Frame = Frame + 1;
                if (Frame > TotalFrames - 1)
                {
                    Frame = 0;
                }
            }

            Position += Velocity;

            //remove bullet to issue with pillar door
            Rectangle bulletRect = new Rectangle((int)Position.X - 6, (int)Position.Y - 6, 12, 12);

            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is PillarDoor)
                {
                    if (((PillarDoor)Game1.CurrentLevel.LevelObjects[i]).ON)
                    {
                        // The door's box has a fixed width of 64 and takes its height from the
                        // door's Size.Y.
                        Rectangle objRect = new Rectangle((int)(Game1.CurrentLevel.LevelObjects[i].Position.X), (int)(Game1.CurrentLevel.LevelObjects[i].Position.Y),
                            64, (int)(Game1.CurrentLevel.LevelObjects[i].Size.Y));

                        if (objRect.Intersects(bulletRect))
                        {
                            KillProjectile(0,0);
                            Game1.playSoundCue("bulletDeflect", Position);
                        }
                    }
                }
            }
            

            // These still run in the same update after a door kill, since nothing above returns
            // early.
            EnemyUpdate();

            GridCollision();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            SpriteEffects effect = SpriteEffects.None;

            float rotation = 0f;

            // Comparing squares avoids taking absolute values. Velocity (3, -8) gives 64 > 9, so
            // the bolt turns a quarter turn to point vertically.
            if (Velocity.Y * Velocity.Y > Velocity.X * Velocity.X)
            {
                rotation = 1.570f;
            }

            if (Velocity.X < 0)
            {
                effect = SpriteEffects.FlipHorizontally;
            }

            // When rotated, the flip depends only on the sign of Y and replaces the X-based flip
            // chosen just above.
            if (rotation != 0f)
            {
                effect = Velocity.Y < 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
            }

            // Next(4, 8) picks a scale of 4 to 7 on every draw, so the bolt flickers in size. The
            // two copies sit 2 and 4 velocities behind, at 0.6 and 0.3 alpha and slightly lower
            // depths.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * Width, 0, Width, Height), Color.White, rotation, Center, Game1.RandomNumber.Next(4,8), effect, Zdepth);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - Velocity*2, new Rectangle(Frame * Width, 0, Width, Height), Color.White * 0.6f, rotation, Center, Game1.RandomNumber.Next(4, 8), effect, Zdepth-0.01f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - Velocity*4, new Rectangle(Frame * Width, 0, Width, Height), Color.White * 0.3f, rotation, Center, Game1.RandomNumber.Next(4, 8), effect, Zdepth-0.02f);
        }
    }
}
