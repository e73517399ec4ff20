/*
 * Moves an enemy bullet by its velocity each frame, ends it once it leaves the camera's view,
 * damages and knocks back the player on contact, then runs GridCollision. Update also advances a
 * four-frame animation and recomputes the rotation and flip that Draw uses, so Draw shows the
 * state of the last Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_E_Regular : Projectile
    {
        float bulletRot;
        SpriteEffects sE;

        public Bullet_E_Regular(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            // Depth falls between 68.01 and 69.0 because Next(100) gives 0 to 99, so overlapping
            // bullets get slightly different draw depths.
            Zdepth = 69f - (Game1.RandomNumber.Next(100) / 100f);
        }

        /// <summary>
        /// The x and y arguments are not used; the effects appear at the bullet's own position.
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

            if (Position.X > Game1.Camera.ViewArea.Right || Position.X < Game1.Camera.ViewArea.Left || Position.Y > Game1.Camera.ViewArea.Bottom || Position.Y < Game1.Camera.ViewArea.Top)
            {
                Alive = false;
            }

            // The frame advances once more than 55 ms have built up and cycles 0 to 3, which
            // selects source x offsets 0, 23, 46 and 69 in Draw.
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

            Rectangle playerRec, myRec;
            Vector2 knockback;

            // No hit is tested while the player's damage or death timer is running.
            if (Game1.player.damageTimer < 1 && Game1.player.deathTimer <1)
            {
                // The player box is 52 by 64 and starts 6 pixels right of the player's position;
                // the bullet box is 5 by 5 from its own position.
                playerRec = new Rectangle((int)Game1.player.position.X + 6, (int)Game1.player.position.Y, 52, 64);
                myRec = new Rectangle((int)Position.X, (int)Position.Y, 5, 5);

                if (playerRec.Intersects(myRec))
                {
                    KillProjectile(0, 0);
                    knockback = Vector2.Zero;
                    // Knockback follows the bullet's horizontal direction and adds an upward push:
                    // a bullet moving left gives (-10, -5), any other gives (10, -5).
                    if (Velocity.X < 0)
                    {
                        knockback = new Vector2(-10, -5);
                    }
                    else
                    {
                        knockback = new Vector2(10, -5);
                    }
                    Game1.player.DamagePlayer(2, knockback, 0);
                }
            }

            GridCollision();

            sE = 0;

            bulletRot = 0;
            // Rotates a quarter turn when vertical speed outweighs horizontal speed, comparing
            // squares so that signs do not matter; e.g. velocity (2, -5) gives 25 > 4.
            if (Velocity.Y * Velocity.Y > Velocity.X * Velocity.X)
            {
                bulletRot = 1.57f;
            }

            // With the check below, the sprite is flipped whenever either velocity component is
            // negative.
            if (Velocity.X < 0)
            {
                sE = SpriteEffects.FlipHorizontally;
                
            }

            if (Velocity.Y < 0)
            {
                sE = sE | SpriteEffects.FlipHorizontally;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
           

            spriteBatch.Draw(Game1.Texturer.be_regular, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 23, 0, 23, 18),
                new Color(255,255,255,255), bulletRot, new Vector2(12, 9), 4, sE, Zdepth);         
        }
    }
}
