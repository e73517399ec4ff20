/*
 * An enemy tank shell that flies in an arc, drops three mortar bullets behind itself and bursts
 * into a ring of red bullets. The burst happens when the shell hits the player or starts falling
 * fast. Update applies gravity and horizontal drag and removes the shell with only a small
 * explosion once it is off-screen. It then checks the player, counts updates to time the mortar
 * drops, ends the shell after 60 updates and finally runs GridCollision. KillProjectile is the
 * burst shared by the player hit and the fall check.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    class Bullet_E_TankRed : Projectile
    {

        /// <summary>
        /// Counts Update calls, not milliseconds, and is separate from the inherited Timer.
        /// </summary>
        private int timer;
        public Bullet_E_TankRed(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bullets/tankShell-10x10");
            Zdepth = 69 - (Game1.RandomNumber.Next(100) / 100f);
        }

        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
            Game1.playSoundCue("blank043", Position);
            // Spawns one RedMedium bullet per 45-degree step from 0 toward TwoPi. Each gets
            // velocity AngleToVector(angle) scaled by 5, and Power 10.
            for (float i = 0; i < MathHelper.TwoPi; i += MathHelper.ToRadians(45))
            {
                Bullet_E_RedMedium b = new Bullet_E_RedMedium(Position, AngleToVector(i) * 5);
                b.Power = 10;
                Game1.allProjectiles.Add(b);
            }
        }

        public override void Update(GameTime gameTime)
        {
            Position += Velocity;

            // Gravity adds 0.2 per update while Y speed is under 3. The last step can overshoot,
            // for example 2.9 to 3.1, and the check at the end of Update turns that into a burst.
            if (Velocity.Y < 3)
            {
                Velocity.Y += .2f;
            }

            // Drag moves X speed 0.02 toward zero by a fixed step, so a small speed can cross zero
            // and change sign. That also flips the sprite and the mortar direction.
            if (Velocity.X > 0)
            {
                Velocity.X -= 0.02f;
            }

            if (Velocity.X < 0)
            {
                Velocity.X += 0.02f;
            }

            //kill the projectile if it leaves the view area
            if (Position.X > Game1.Camera.ViewArea.Right || Position.X < Game1.Camera.ViewArea.Left ||
                Position.Y > Game1.Camera.ViewArea.Bottom || Position.Y < Game1.Camera.ViewArea.Top)
            {
                // Leaving the view shows an explosion only; the ring burst is not fired.
                Game1.explosions.Add(new Explosion_SmallCircle(Position));
                Alive = false;
            }

            Rectangle player = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y, 48, 64);
            Rectangle hitbox = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);
            if (Game1.player.damageTimer < 1 && Game1.player.deathTimer < 1)
            {

                if (player.Intersects(hitbox))
                {
                    KillProjectile(0, 0);
                    Vector2 vel = Vector2.Zero;
                    // Knockback is 10 in the shell's direction of travel and 5 upward, paired with
                    // 4 damage.
                    if (Velocity.X < 0)
                    {
                        vel = new Vector2(-10, -5);
                    }
                    else
                    {
                        vel = new Vector2(10, -5);
                    }

                    Game1.player.DamagePlayer(4, vel, 0);
                }
            }

            timer++;
            // At updates 20, 40 and 60 a mortar bullet is fired backwards. A shell moving right
            // gives it X speed -7 to -5, otherwise 4 to 6, and Y speed is always -3. Its depth is
            // lowered by 0.1 to 0.99.
            if (timer == 20 || timer == 40 || timer == 60 )
            {
                if (timer == 60)
                {
                    // The 60th update ends the shell, but the third mortar still fires in that
                    // same update.
                    Alive = false;
                }
                Game1.playSoundCue("teleport_blaster", Position);
                if (Velocity.X > 0)
                {
                    Bullet_E_InsideMortar b = new Bullet_E_InsideMortar(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-7,-4),-3));
                    b.Zdepth = Zdepth - Game1.RandomNumber.Next(10, 100) / 100f;
                    b.Power = 10;
                    Game1.allProjectiles.Add(b);
                }
                else
                {
                    Bullet_E_InsideMortar b = new Bullet_E_InsideMortar(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(4, 7), -3));
                    b.Zdepth = Zdepth - Game1.RandomNumber.Next(10, 100) / 100f;
                    b.Power = 10;
                    Game1.allProjectiles.Add(b);
                }
                
            }


            GridCollision();

            // Once Y speed passes 3 the shell ends in a burst. A shell created with Y speed
            // already above 3 bursts on its first update.
            if (Velocity.Y > 3)
            {
                KillProjectile(0, 0);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            SpriteEffects flipSprite = SpriteEffects.None;
            // The texture is flipped when moving left. It is drawn at scale 4 from the 10x10
            // texture, with origin (5,5).
            if (Velocity.X < 0)
            {
                flipSprite = SpriteEffects.FlipHorizontally;
            }
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), null, Color.White, 0f, new Vector2(5), 4, flipSprite, Zdepth);
        }
    }
}
