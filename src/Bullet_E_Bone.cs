/*
 * Runs a bone thrown by an enemy that flies out, slows, then flies back. It moves by its velocity
 * and loops four 12x12 frames. After 160 ms it brakes its horizontal speed to near zero, then
 * accelerates toward the negated original X speed. It removes itself 1300 ms later and leaves a
 * giblet behind. Killing it early also leaves a giblet, thrown upward and back the way it came.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_E_Bone : Projectile
    {
        //used to count until it starts moving down around the time it becomes soft
        private float waitBeforeSlowdown;

        //used to reverse the velocity of the x
        private float reverseX;

        //variable used to store the starting y position of the bone
        private int startY;

        public Bullet_E_Bone(Vector2 position, Vector2 velocity)
        {
            Power = 4;
            Position = position;
            startY = (int)position.Y;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/SlimeSkeleton/new-skeletonBone-12x12-4");
            Zdepth = 69 - (Game1.RandomNumber.Next(100) / 100f);
        }

        public override void KillProjectile(int x, int y)
        {
            Alive = false;
            // The giblet gets half the bone's X speed reversed and an upward speed from -4.0 to
            // -3.1.
            Game1.giblets.Add(new Giblet(Position, new Vector2(-Velocity.X / 2, Game1.RandomNumber.Next(-40, -30) / 10f), 20, 20, Velocity.X, Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 82));
        }

        public override void Update(GameTime gameTime)
        {
            Position += Velocity;

            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // The frame advances after more than 55 ms, cycling 0 to 3.
            if (Timer > 55f)
            {
                Timer = 0;
                Frame = Frame + 1;
                if (Frame > 3)
                {
                    Frame = 0;
                }
            }

            // This keeps running in every phase, which is what moves the negative countdown set
            // below back toward zero.
            waitBeforeSlowdown += gameTime.ElapsedGameTime.Milliseconds;

            if (waitBeforeSlowdown > 160)
            {
                // A zero reverseX means the return speed is not yet captured, so it is taken once
                // from the current X speed. With Vx = 6, reverseX becomes -6.
                if (reverseX == 0)
                {
                    reverseX = Velocity.X * -1;
                }

                if (Velocity.X > 0)
                {
                    Velocity.X -= 0.1f;
                }

                if (Velocity.X < 0)
                {
                    Velocity.X += 0.1f;
                }

                // Once X speed is within ±0.1 of zero, the counter jumps to -2700. This starts the
                // return phase, whose check below is already true in this same update.
                if (Velocity.X >= -0.1f && Velocity.X <= 0.1f)
                {
                    waitBeforeSlowdown = -2700;
                }
            }

            if (waitBeforeSlowdown < 0)
            {
                // Each update nudges X speed by 0.1 toward reverseX, so a bone thrown at 6 builds
                // up to about -6.
                if (Velocity.X > reverseX)
                {
                    Velocity.X -= 0.1f;
                }

                if (Velocity.X < reverseX)
                {
                    Velocity.X += 0.1f;
                }

                // From -2700 the counter passes -1400 after 1300 ms of elapsed time, and the bone
                // then ends itself with a gentler giblet.
                if (waitBeforeSlowdown > -1400)
                {
                    Alive = false;
                    Game1.giblets.Add(new Giblet(Position, new Vector2(Velocity.X, Game1.RandomNumber.Next(-10, 0) / 10f), 20, 20, Velocity.X, Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 82));
                }
            }

            EnemyUpdate();
            GridCollision();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            SpriteEffects effect = SpriteEffects.None;

            float rotation = 0f;

            if (Velocity.Y * Velocity.Y > Velocity.X * Velocity.X)
            {
                rotation = 1.570f;
            }

            if (Velocity.X < 0)
            {
                effect = SpriteEffects.FlipHorizontally;
            }

            if (rotation != 0f)
            {
                effect = Velocity.Y < 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
            }

            // Draws the current 12x12 frame around origin (6, 6) at scale 4.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 12, 0, 12, 12), new Color(255, 255, 255), rotation, new Vector2(6), 4f, effect, Zdepth);
        }
    }
}
