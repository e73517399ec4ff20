/*
 * A small enemy shell that arcs under gravity, eases its horizontal speed toward ±1 and damages
 * the player on contact. Update moves the shell and drops it once it leaves the camera's view
 * area. It then adjusts velocity and checks a 10x10 hitbox against the player, but only while the
 * player has no damage or death timer running. GridCollision runs last.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    class Bullet_E_ShieldBotCanon : Projectile
    {
        public Bullet_E_ShieldBotCanon(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/ShieldBot/bullet-6x6");
            // Depth falls between 68.01 and 69, since Next(100) yields 0 to 99.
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

            //kill the projectile if it leaves the view area
            if (Position.X > Game1.Camera.ViewArea.Right || Position.X < Game1.Camera.ViewArea.Left ||
                Position.Y > Game1.Camera.ViewArea.Bottom || Position.Y < Game1.Camera.ViewArea.Top)
            {
                Alive = false;
            }

            // Drag of 0.05 per update applies only while the X speed's magnitude exceeds 1. A
            // shell launched at X 3 slows to about 1 after 40 updates and then keeps that speed.
            if (Velocity.X > 1)
            {
                Velocity.X -= .05f;
            }

            if (Velocity.X < -1)
            {
                Velocity.X += .05f;
            }

            // Gravity adds 0.1 per update while Y speed is under 10.
            if (Velocity.Y < 10)
            {
                Velocity.Y += .1f;
            }

            if (Game1.player.damageTimer < 1 && Game1.player.deathTimer < 1)
            {
                Rectangle hitbox = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);
                // The player box is 52x64, inset 6 pixels from the player's X.
                Rectangle player = new Rectangle((int)Game1.player.position.X + 6, (int)Game1.player.position.Y, 52, 64);

                if (hitbox.Intersects(player))
                {
                    // Knockback keeps the shell's horizontal speed and sends the player upward at
                    // 10.
                    Game1.player.DamagePlayer(2, new Vector2(Velocity.X,-10), 0);

                    Alive = false;
                    KillProjectile(0, 0);
                }
            }

            GridCollision();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(0,0,6,6), Color.White, 0f, new Vector2(3), 6, SpriteEffects.None, Zdepth);
            // Two fainter copies trail behind along the velocity, at 2 and 4 updates' worth of
            // travel. Scale 6 turns the 6x6 texture into a 36-pixel square.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 2, new Rectangle(0,0,6,6), Color.White * 0.6f, 0f, new Vector2(3), 6, SpriteEffects.None, Zdepth);
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 4, new Rectangle(0,0,6,6), Color.White * 0.3f, 0f, new Vector2(3), 6, SpriteEffects.None, Zdepth);
        }
    }
}
