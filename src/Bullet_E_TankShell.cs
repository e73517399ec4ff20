/*
 * Enemy tank shell that arcs under gravity while its sideways speed eases toward zero.
 * KillProjectile bursts it into a ring of Bullet_E_RedMedium shots at 45-degree steps, each with
 * speed factor 5. It bursts when it hits the player, which also deals 4 damage, when its fall
 * speed passes 3, or when it is horizontally within the middle 32 pixels of the player. Leaving
 * the camera view removes it without a burst.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_E_TankShell : Projectile
    {
        public Bullet_E_TankShell(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Bullets/tankShell-10x10");

            Zdepth = 69 - (Game1.RandomNumber.Next(100) / 100f);
        }

        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.playSoundCue("blank043", Position);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
            for (float i = 0; i < MathHelper.TwoPi; i += MathHelper.PiOver4)
            {
                Game1.allProjectiles.Add(new Bullet_E_RedMedium(Position, (AngleToVector(i) * 5)));
            }
        }

        public override void Update(GameTime gameTime)
        {
            Position += Velocity;
            // Gravity of 0.2 per update applies only below a fall speed of 3. The step that
            // crosses 3, for example 2.9 to 3.1, sets off the burst check after GridCollision.
            if (Velocity.Y < 3)
            {
                Velocity.Y += .2f;
            }
            // Horizontal drag of 0.02 per update pulls the sideways speed toward zero from either
            // side.
            if (Velocity.X > 0)
            {
                Velocity.X -= .02f;
            }
            if (Velocity.X < 0)
            {
                Velocity.X += .02f;
            }

            if (Position.X > Game1.Camera.ViewArea.Right || Position.X < Game1.Camera.ViewArea.Left || Position.Y > Game1.Camera.ViewArea.Bottom || Position.Y < Game1.Camera.ViewArea.Top)
            {
                Alive = false;
            }

            Rectangle PlayerBox = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y, 48, 64);
            Rectangle CasingBox = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);

            // Damage lands only while the player's damage and death timers are both below 1, and
            // the knockback follows the shell's horizontal direction.
            if (Game1.player.damageTimer < 1 && Game1.player.deathTimer < 1f && PlayerBox.Intersects(CasingBox))
            {
                KillProjectile(0, 0);
                Vector2 knockback = Vector2.Zero;
                if (Velocity.X < 0)
                {
                    knockback = new Vector2(-10, -5);
                }
                else
                {
                    knockback = new Vector2(10, -5);
                }
                Game1.player.DamagePlayer(4, knockback, 0);
            }

            GridCollision();
            if (Velocity.Y > 3)
            {
                KillProjectile(0, 0);
            }
            // The shell bursts whenever it is between player.X + 16 and player.X + 48, at any
            // height, so it pops when passing over or under the player.
            if (Position.X > Game1.player.position.X + 16 && Position.X < Game1.player.position.X + 48)
            {
                KillProjectile(0, 0);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            SpriteEffects fx = new SpriteEffects();
            // The sprite is mirrored when the shell moves left.
            if(Velocity.X < 0){ fx = SpriteEffects.FlipHorizontally; }

            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), null, Color.White, 0, new Vector2(5, 5), 4, fx, Zdepth);
        }
    }
}
