/*
 * Enemy bullet that moves by its velocity each update, falls under gravity while its sideways
 * speed eases toward 1 in either direction, and dies once it leaves the camera view. If it touches
 * the player it deals 5 damage and ends in KillProjectile, which spawns particles and a small
 * explosion. Draw stacks two fainter copies behind it along its velocity to form a trail.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_E_InsideMortar : Projectile
    {
        public Bullet_E_InsideMortar(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/RotatingCanon/bullet-14x14-2");

            // A random offset of 0 to 0.99 puts the depth between 68.01 and 69.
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

            if (Position.X > Game1.Camera.ViewArea.Right || Position.X < Game1.Camera.ViewArea.Left || Position.Y > Game1.Camera.ViewArea.Bottom || Position.Y < Game1.Camera.ViewArea.Top)
            { Alive = false; }

            // Horizontal speed shrinks by 0.1 per update only while its size is above 1, so a shot
            // fired at 3 slows to about 1 after 20 updates and then keeps drifting.
            if (Velocity.X > 1)
            {
                Velocity.X -= .1f;
            }
            if (Velocity.X < -1)
            {
                Velocity.X += .1f;
            }

            // Gravity adds 0.5 per update until the fall speed reaches 10, and the last step can
            // pass it slightly: 9.8 becomes 10.3.
            if (Velocity.Y < 10)
            {
                Velocity.Y += .5f;
            }

            // The hit test runs only while the player's damage and death timers are both below 1.
            if (Game1.player.damageTimer < 1 && Game1.player.deathTimer < 1f)//player intersect
            {
                Rectangle casing = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);
                Rectangle playerBox = new Rectangle((int)Game1.player.position.X + 6, (int)Game1.player.position.Y, 52, 64);
                if (casing.Intersects(playerBox))
                {
                    // The knockback keeps the bullet's own horizontal speed and pushes the player
                    // up by 10.
                    Game1.player.DamagePlayer(5, new Vector2(Velocity.X, -10), 0);
                    Alive = false;
                    KillProjectile(0, 0);
                }
            }

            GridCollision();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Ghost copies are drawn 4 and 2 velocity steps behind at 30% and 60% opacity, with
            // depth lowered by 0.2 and 0.1.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 4, new Rectangle(Frame * 14, 0, 14, 14), Color.White * .3f, 0, new Vector2(7, 7), 4, SpriteEffects.None, Zdepth - .2f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 2, new Rectangle(Frame * 14, 0, 14, 14), Color.White * .6f, 0, new Vector2(7, 7), 4, SpriteEffects.None, Zdepth - .1f);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 14, 0, 14, 14), Color.White, 0, new Vector2(7, 7), 4, SpriteEffects.None, Zdepth);
        }
    }
}
