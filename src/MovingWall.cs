/*
 * Ground enemy that paces left and right within Radius of its spawn point and can only be hurt
 * from behind. Update moves the wall every update until it reaches a patrol limit, then holds it
 * in Frame 2 for about 100 ms before reversing. Frame 0 and Frame 1 alternate while the player is
 * roughly level with it. The direction field is set from the sign of the velocity, and both
 * ProjectileCollision and Draw depend on it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    public class MovingWall : Enemy
    {
        public MovingWall(Vector2 pos):base()
        {
            Name = "MovingWall";
            Position = pos;
            StartPosition = pos;
            // Moves 5 px per update and starts facing right.
            Velocity = new Vector2(5, 0);
            Size = new Vector2(48, 112);
            Zdepth = 65 + (Game1.RandomNumber.Next(10) + (float)Game1.RandomNumber.Next(100) / 100);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/MovingWall/movingWall-29x33-3");
            Health = 10;
            direction = 1;
        }
        public override void onCollision()
        {
            // Knockback away from the wall, measured from the player's centre at position + 32.
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(2,new Vector2(-10,-12),0);
            }
            else
            {
                Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
            }
        }
        public override void ProjectileCollision(Projectile projectile)
        {
            if (Health > 0)
            {
                // Damage only lands when the projectile travels the same way the wall faces, that
                // is, when it hits from behind.
                if ((projectile.Velocity.X > 0 && direction > 0) || (projectile.Velocity.X < 0 && direction < 0))
                {
                    Game1.playSoundCue("hero_takeDamage", Position);
                    DamageTimer = 60;
                    Health -= projectile.Power;
                    projectile.KillProjectile(0, 0);
                }
                else
                {
                    // Rail shots are neither damaged nor deflected by a frontal hit.
                    if (!(projectile is Bullet_P_Rail))
                    {
                        Game1.playSoundCue("bulletDeflect", Position);
                        projectile.MakeParticles(Position, 0);
                        // Other frontal hits are sent straight up at 20 per update and moved 40 px
                        // at once.
                        projectile.Velocity = new Vector2(0, -20);
                        projectile.Position += projectile.Velocity * 2;
                    }
                }
            }
        }
        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Frame 2 is the turnaround pause, during which the wall does not move.
            if (Frame == 2)
            {
                if (Timer > 100)
                {
                    Timer = 0;
                    Frame = 0;
                    Velocity.X *= -1;
                }
            }
            else
            {
                Position += Velocity;
                // True while the player's 64 px tall box overlaps a band 100 px above and below
                // the wall's centre.
                if (Game1.player.position.Y +64 > Position.Y - 100 && Game1.player.position.Y < Position.Y + 100)
                {
                    if (Timer > 100)
                    {
                        Timer = 0;
                        Frame++;
                        // Toggles between frames 0 and 1 every 100 ms while the player is in the
                        // band.
                        if (Frame > 1){ Frame = 0; }
                    }
                }
                else
                {
                    Frame = 0;
                    Timer = 0;
                }
                // Clamps to the patrol limit and restarts the timer so the pause lasts a full 100
                // ms.
                if (Position.X > StartPosition.X + Radius || Position.X < StartPosition.X - Radius)
                {
                    if (Position.X > StartPosition.X + Radius){Position.X = StartPosition.X + Radius;}
                    if (Position.X < StartPosition.X - Radius){Position.X = StartPosition.X - Radius;}
                    Frame = 2;
                    Timer = 0;
                }
            }

            // At zero speed the previous direction and flip are kept.
            if (Velocity.X > 0)
            {
                direction = 1;
                Se = SpriteEffects.None;
            }
            else if (Velocity.X < 0)
            {
                direction = -1;
                Se = SpriteEffects.FlipHorizontally;
            }
            // The wall calls Die from its own Update once Health drops below 1.
            if (Health < 1)
            {
                Die();
            }
        }
        public override void Die()
        {
            Game1.GenerateCollectibles(Position, 5);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeFrag", Position);
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-10, 10), Game1.RandomNumber.Next(-7, -5)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000, 140));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-7, 0), Game1.RandomNumber.Next(-8, -5)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000, 141));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(0, 7), Game1.RandomNumber.Next(-7, -5)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000, 142));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-7, -5)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000, 143));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-7, 7), Game1.RandomNumber.Next(-8, -5)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000, 144));
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // The draw offset changes with facing: 24 px left of the position when facing right,
            // 32 px right when flipped.
            if (direction == 1)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X - 24, (int)Position.Y), new Rectangle(Frame * 29, 0, 29, 33), Color.White, 0, new Vector2(15, 17), 4, SpriteEffects.None, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X + 32, (int)Position.Y), new Rectangle(Frame * 29, 0, 29, 33), Color.White, 0, new Vector2(15, 17), 4, SpriteEffects.FlipHorizontally, Zdepth);
            }
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Shows the first frame, unflipped, 32 px right of the given point.
            spriteBatch.Draw(Sprite, pos + new Vector2(32, 0), new Rectangle(0, 0, 29, 33), Color.White, 0, new Vector2(15, 17), 4, SpriteEffects.None, Zdepth);
        }
    }
}
