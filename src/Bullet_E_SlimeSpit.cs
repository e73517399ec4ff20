/*
 * An enemy slime projectile that falls in an arc, hurts the player on contact and bursts into
 * giblets. Update moves it and culls it off screen, runs its animation, adds gravity, tests the
 * player hit, then calls GridCollision.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

using Steamworks;

namespace SYSAZA
{
    class Bullet_E_SlimeSpit : Projectile
    {
        public Bullet_E_SlimeSpit(Vector2 position, Vector2 velocity)
        {
            this.Position = position;
            this.Velocity = velocity;
            // Depth is 69 minus 0 to 0.99, so overlapping spits get slightly different depths.
            this.Zdepth = 69f - ((float)Game1.RandomNumber.Next(100) / 100.0f); 
        }

        public override void KillProjectile(int x, int y)
        {
            // Ten passes add 20 giblets in two kinds, placed one velocity step back with upward
            // speeds of 6 to 8.
            for (int i = 0; i < 10; i++)
            {
                Game1.giblets.Add(new Giblet(Position + new Vector2(-Velocity.X, -Velocity.Y), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 31));
                Game1.giblets.Add(new Giblet(Position + new Vector2(-Velocity.X, -Velocity.Y), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 32));
            }
            this.Alive = false;
            Game1.playSoundCue("slimeSpit_death", this.Position);
        }

        public override void Update(GameTime gameTime)
        {
            Position += Velocity;
            // Leaving the camera view only clears Alive, with no giblets or sound.
            if (Position.X > Game1.Camera.ViewArea.Right ||
                Position.X < Game1.Camera.ViewArea.Left ||
                Position.Y > Game1.Camera.ViewArea.Bottom ||
                Position.Y < Game1.Camera.ViewArea.Top)
            {
                this.Alive = false;
            }
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (Timer > 83)
            {
                Timer = 0;
                Frame++;
                if (Frame > 5)
                {
                    Frame = 0;
                }
            }

            // Gravity of 0.2 per update stops once speed reaches 8; 7.9 can still rise to 8.1.
            if (Velocity.Y < 8)
            {
                Velocity.Y += 0.2f;
            }

            if (Game1.player.damageTimer < 1 && Game1.player.deathTimer < 1f)
            {
                // A 10 by 10 box around the spit is tested against the player's 52 by 64 box, set
                // 6 pixels in.
                Rectangle origin = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);
                Rectangle target = new Rectangle((int)Game1.player.position.X + 6, (int)Game1.player.position.Y, 52, 64);
                if (origin.Intersects(target))
                {
                    Game1.player.DamagePlayer(3, new Vector2(Velocity.X, -10), 0);
                    this.Alive = false;
                    this.KillProjectile(0, 0);
                }
            }

            GridCollision();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.Texturer.be_slimeSpit, new Vector2((int)Position.X, (int)Position.Y),
                new Rectangle(Frame * 7, 0, 7, 7),
               Color.White, 0f, new Vector2(3.5f), 4f, SpriteEffects.None, 67.53f);
            // Trail copies sit 2 and 4 velocity steps behind and use rows 7 and 14, at slightly
            // lower depths.
            spriteBatch.Draw(Game1.Texturer.be_slimeSpit, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 2,
                new Rectangle(Frame * 7, 7, 7, 7),
                Color.White, 0f, new Vector2(3.5f), 4f, SpriteEffects.None, 67.52f);
            spriteBatch.Draw(Game1.Texturer.be_slimeSpit, new Vector2((int)Position.X, (int)Position.Y) - Velocity * 4,
                new Rectangle(Frame * 7, 14, 7, 7),
                Color.White, 0f, new Vector2(3.5f), 4f, SpriteEffects.None, 67.51f);
        }
    }
}
