/*
 * Moves an enemy bolt in a straight line at its starting velocity, cycling a three-frame animation
 * and leaving one rising yellow particle per update before the shared enemy and grid checks run.
 * KillProjectile ends it with particles and a small explosion. Draw flips the sprite to face the
 * way it travels.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_E_BoltShooterBolt : Projectile
    {
        public Bullet_E_BoltShooterBolt(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/BoltShooter/bolt-32x16x3");
            // Next(1000)/100 spans 0 to 9.99, so depth lies between 59.01 and 69, spreading
            // overlapping bolts across layers.
            Zdepth = 69f - ((float)Game1.RandomNumber.Next(1000) / 100f);
            Power = 10;
        }

        /// <summary>
        /// The x and y arguments are not used; the effects are placed at the bolt's own Position.
        /// </summary>
        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
        }

        public override void Update(GameTime gameTime)
        {
            Position += Velocity;

            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Frame steps 0, 1, 2, 0 each time more than 70 ms of elapsed milliseconds have built
            // up.
            if (Timer > 70f)
            {
                Timer = 0;
                Frame += 1;
                if (Frame > 2)
                    Frame = 0;
            }

            for (int i = 0; i < 1; i++)
            {
                Game1.particles.Add(new Particle(Position, new Vector2(0, -1f), Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(1, 3),
                    (float)Game1.RandomNumber.Next(222, 255), new Color(230, 220, 60), 1, "square", (float)Game1.RandomNumber.Next(6000, 7000) / 100f, 8));
            }

            EnemyUpdate();
            GridCollision();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            SpriteEffects SE = SpriteEffects.None;
            if (Velocity.X > 0)
                SE = SpriteEffects.FlipHorizontally;

            // A source x of Frame*32 picks the cell, origin (16, 8) centres the 32x16 cell, and
            // scale 4 draws it 128x64, snapped to whole pixels.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y),
                new Microsoft.Xna.Framework.Rectangle?(new Rectangle(Frame * 32, 0, 32, 16)), Color.White, 0f, new Vector2(16f, 8f), 4f,
                SE, Zdepth);
        }
    }
}
