/*
 * Enemy bullet that moves by its velocity each update, cycles two animation frames, and then calls
 * EnemyUpdate and GridCollision. Its death leaves particles and a small explosion.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;


namespace SYSAZA
{
    class Bullet_E_PurpleMedium : Projectile
    {
        public Bullet_E_PurpleMedium(Vector2 position, Vector2 velocity)
        {
            Power = 6;
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bullets/bullet-purple-medium-14x14");
            Zdepth = 69 - (Game1.RandomNumber.Next(100) / 100f);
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
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Frames advance once more than 55 ms have built up. Frame alternates 0, 1 and selects
            // a 14-pixel column of the sprite.
            if (Timer > 55)
            {
                Timer = 0;
                Frame++;
                if (Frame > 1)
                    Frame = 0;
            }
            EnemyUpdate();
            GridCollision();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Origin (7) centres the 14x14 frame. Next(3, 6) picks a scale of 3, 4 or 5 on every
            // draw, so the bullet flickers in size.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 14, 0, 14, 14), Color.White, 0, new Vector2(7), (Game1.RandomNumber.Next(3, 6)), SpriteEffects.None, Zdepth);
            // Next(10) > 3 holds for 6 of the 10 values. So each fading trail copy, placed two and
            // four velocity steps behind, shows on about 60% of draws.
            if (Game1.RandomNumber.Next(10) > 3)
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 2, new Rectangle(Frame * 14, 0, 14, 14), Color.White * .6f, 0, new Vector2(7), (Game1.RandomNumber.Next(3, 6)), SpriteEffects.None, Zdepth);
            if (Game1.RandomNumber.Next(10) > 3)
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 4, new Rectangle(Frame * 14, 0, 14, 14), Color.White * .3f, 0, new Vector2(7), (Game1.RandomNumber.Next(3, 6)), SpriteEffects.None, Zdepth);
        }
    }
}
