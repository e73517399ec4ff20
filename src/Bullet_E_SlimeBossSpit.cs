/*
 * Arcs a spit projectile under gravity and removes it when it leaves the camera view or hits the
 * player; on death it bursts into giblets and plays a sound. Update moves it, culls it, animates
 * it, applies gravity, tests the player and finally runs grid collision. Draw renders the spit
 * plus a tapering trail of copies behind it.
 */
namespace SYSAZA
{
    class Bullet_E_SlimeBossSpit : Projectile
    {
        /// <summary>
        /// Width and height in pixels of one square animation cell in the spit texture, used for
        /// both the source offset and the cell size.
        /// </summary>
        int frameSize = 12;

        public Bullet_E_SlimeBossSpit(Microsoft.Xna.Framework.Vector2 position, Microsoft.Xna.Framework.Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            // Next(100)/100 spans 0 to 0.99, so depth falls between 68.01 and 69.
            Zdepth = 69f - ((float)Game1.RandomNumber.Next(100) / 100f);
        }

        public override void KillProjectile(int x, int y)
        {
            // Each pass adds two giblets, one with final argument 31 and one with 32, so twenty in
            // all, placed one velocity step behind the spit; x speed from Next(-8, 8) is -8 to 7
            // and y speed from Next(-8, -5) is -8 to -6, so all start moving upward.
            for (int t = 0; t < 10; t++)
            {
                Game1.giblets.Add(new Giblet(Position + new Microsoft.Xna.Framework.Vector2(-Velocity.X, -Velocity.Y),
                    new Microsoft.Xna.Framework.Vector2((float)Game1.RandomNumber.Next(-8, 8), (float)Game1.RandomNumber.Next(-8, -5)), 8, 8, (float)Game1.RandomNumber.Next(-18, 18),
                    (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000f), 31));

                Game1.giblets.Add(new Giblet(Position + new Microsoft.Xna.Framework.Vector2(-Velocity.X, -Velocity.Y),
                    new Microsoft.Xna.Framework.Vector2((float)Game1.RandomNumber.Next(-8, 8), (float)Game1.RandomNumber.Next(-8, -5)), 8, 8, (float)Game1.RandomNumber.Next(-18, 18),
                    (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000f), 32));
            }

            Alive = false;
            Game1.playSoundCue("slimeSpit_death", Position);
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            Position += Velocity;
            // Leaving any edge of the camera's view rectangle only clears Alive; no giblets or
            // sound are produced for this case.
            if (Position.X > Game1.Camera.ViewArea.Right || Position.X < Game1.Camera.ViewArea.Left || Position.Y > Game1.Camera.ViewArea.Bottom || Position.Y < Game1.Camera.ViewArea.Top)
                Alive = false;

            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 83f)
            {
                Timer = 0;
                Frame++;
                if (Frame > 2)
                    Frame = 0;
            }

            // Gravity adds 0.2 per update only while Velocity.Y is below 8, so it can end slightly
            // past the cap, e.g. 7.9 becomes 8.1.
            if (Velocity.Y < 8f)
                Velocity.Y += 0.2f;

            // The hit test runs only while both player timers are below 1, so the spit passes
            // through a player who is recovering from damage or dying.
            if (Game1.player.damageTimer < 1 && Game1.player.deathTimer < 1f)
            {
                // A 10x10 box centred on the spit is tested against a 52x64 box that starts 6 px
                // right of the player's position.
                Microsoft.Xna.Framework.Rectangle rect1 = new Microsoft.Xna.Framework.Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);
                Microsoft.Xna.Framework.Rectangle rect2 = new Microsoft.Xna.Framework.Rectangle((int)Game1.player.position.X + 6, (int)Game1.player.position.Y, 52, 64);
                if (rect1.Intersects(rect2))
                {
                    // Knockback keeps the spit's horizontal speed and pushes the player up by 10;
                    // KillProjectile then spawns the giblets and sound.
                    Game1.player.DamagePlayer(2, new Microsoft.Xna.Framework.Vector2(Velocity.X, -10), 0);
                    Alive = false;
                    KillProjectile(0, 0);
                }
            }

            GridCollision();
        }

        public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            // Five copies are drawn, each one more velocity step back along the path; base scale
            // drops from 5 to 1 and Next(2) adds 0 or 1 per draw, so the trail tapers and
            // flickers, all around origin 3.5.
            spriteBatch.Draw(Game1.Texturer.be_slimeBossSpit, new Microsoft.Xna.Framework.Vector2((int)Position.X, (int)Position.Y),
                new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(Frame * frameSize, 0, frameSize, frameSize)),
                Microsoft.Xna.Framework.Color.White, 0f, new Microsoft.Xna.Framework.Vector2(3.5f), (float)(Game1.RandomNumber.Next(2) + 5), Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 67.53f);

            spriteBatch.Draw(Game1.Texturer.be_slimeBossSpit, new Microsoft.Xna.Framework.Vector2((int)Position.X, (int)Position.Y) - Velocity * 1f,
                new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(Frame * frameSize, 0, frameSize, frameSize)),
                Microsoft.Xna.Framework.Color.White, 0f, new Microsoft.Xna.Framework.Vector2(3.5f), (float)(Game1.RandomNumber.Next(2) + 4), Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 67.52f);

            spriteBatch.Draw(Game1.Texturer.be_slimeBossSpit, new Microsoft.Xna.Framework.Vector2((int)Position.X, (int)Position.Y) - Velocity * 2f,
                new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(Frame * frameSize, 0, frameSize, frameSize)),
                Microsoft.Xna.Framework.Color.White, 0f, new Microsoft.Xna.Framework.Vector2(3.5f), (float)(Game1.RandomNumber.Next(2) + 3), Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 67.53f);

            spriteBatch.Draw(Game1.Texturer.be_slimeBossSpit, new Microsoft.Xna.Framework.Vector2((int)Position.X, (int)Position.Y) - Velocity * 3f,
                new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(Frame * frameSize, 0, frameSize, frameSize)),
                Microsoft.Xna.Framework.Color.White, 0f, new Microsoft.Xna.Framework.Vector2(3.5f), (float)(Game1.RandomNumber.Next(2) + 2), Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 67.54f);

            spriteBatch.Draw(Game1.Texturer.be_slimeBossSpit, new Microsoft.Xna.Framework.Vector2((int)Position.X, (int)Position.Y) - Velocity * 4f,
                new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(Frame * frameSize, 0, frameSize, frameSize)),
                Microsoft.Xna.Framework.Color.White, 0f, new Microsoft.Xna.Framework.Vector2(3.5f), (float)(Game1.RandomNumber.Next(2) + 1), Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 67.55f);
        }
    }
}
