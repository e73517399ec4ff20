/*
 * Small player bullet drawn as a three-image streak along its path. Update stops the bullet on any
 * GunDoor it touches, chooses a 90 degree turn and a mirror from its velocity, and then runs the
 * base Projectile update. KillProjectile clears Alive and adds particles and a small explosion.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_P_RegularXSmall : Projectile
    {
        float bulletRot;
        SpriteEffects sE;

        public Bullet_P_RegularXSmall(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            // Next(100) gives 0 to 99, so the depth falls between 65.01 and 66.
            Zdepth = 66f - (Game1.RandomNumber.Next(100) / 100f);
            // Damage dealt by this bullet.
            Power = 5;
        }

        public override void KillProjectile(int x, int y)
        {
            Alive = false;
            MakeParticles(Position, 0);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 55)
            {
                Timer = 0;
                Frame++;
                if (Frame > 3)
                {
                    Frame = 0;
                }
            }

            // 10x10 hit box centred on Position.
            Rectangle iRect = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);

            //Check for LevelObject Collisions
            for (int o = 0; o < Game1.CurrentLevel.LevelObjects.Count; o++)
            {
                // Matching is by exact type name, so only objects whose class is named GunDoor
                // match.
                if (Game1.CurrentLevel.LevelObjects[o].GetType().Name == "GunDoor")
                {
                    // The door's box is a fixed 120x192 from its position.
                    Rectangle oRect = new Rectangle((int)Game1.CurrentLevel.LevelObjects[o].Position.X, (int)Game1.CurrentLevel.LevelObjects[o].Position.Y, 120, 192);

                    if (iRect.Intersects(oRect))
                    {
                        // The bullet stops without an explosion and plays the denied sound
                        // instead.
                        Alive = false;
                        Game1.playSoundCue("doorDenied", Position);
                    }
                }
            }

            bulletRot = 0;
            // Comparing squares compares speed magnitudes; the sprite turns vertical only when
            // vertical speed is larger, e.g. (3,-5) gives 25 > 9, while equal speeds stay
            // horizontal.
            if (Velocity.Y * Velocity.Y > Velocity.X * Velocity.X)
            {
                bulletRot = MathHelper.PiOver2;
            }

            sE = SpriteEffects.None;
            if (Velocity.X < 0)
            {
                sE = SpriteEffects.FlipHorizontally;
            }
            if (Velocity.Y < 0)
            {
                // Moving up also sets the horizontal mirror; OR sets the same flag, so moving both
                // left and up still leaves it mirrored once.
                sE |= SpriteEffects.FlipHorizontally;
            }
            Frame = 0;

            base.Update(gameTime);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The bullet is drawn at its position, then one and two velocity steps back, forming
            // the streak.
            spriteBatch.Draw(Game1.Texturer.bulletPradial,
                new Vector2((int)Position.X, (int)Position.Y),
                new Rectangle(Frame * 6, 0, 6, 10),
                Color.White, bulletRot, new Vector2(3, 5), 4, sE, Zdepth);

            spriteBatch.Draw(Game1.Texturer.bulletPradial,
                new Vector2((int)Position.X, (int)Position.Y) - Velocity * 1,
                new Rectangle(Frame * 6, 0, 6, 10),
                Color.White, bulletRot, new Vector2(3, 5), 4, sE, Zdepth);

            spriteBatch.Draw(Game1.Texturer.bulletPradial,
                new Vector2((int)Position.X, (int)Position.Y) - Velocity * 2,
                new Rectangle(Frame * 6, 0, 6, 10),
                Color.White, bulletRot, new Vector2(3, 5), 4, sE, Zdepth);
        }
    }
}
