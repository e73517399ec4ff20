/*
 * Drives a stationary mortar enemy. It waits out a cooldown counted in updates, then plays a
 * sixteen-frame firing animation that launches one lobbed Bullet_E_Mortar at frame 4 and restarts
 * the cooldown. While Velocity.X is zero it faces the player, and that direction later decides
 * which side a SlimeGuard appears on when it dies from damage. When Health is -9 it leaves giblets
 * instead.
 */
#region using statements

using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion

namespace SYSAZA
{
    public class Mortar : Enemy
    {
        /// <summary>
        /// Counted in Update calls, not milliseconds; Random.Next excludes its upper bound, so the
        /// first shot comes after 90 to 149 updates.
        /// </summary>
        int shootCoolDown = Game1.RandomNumber.Next(90, 150);

        //constructor
        public Mortar(Vector2 pos)
        {
            Name = "Mortar";
            Position = pos;
            StartPosition = pos;
            Velocity = Vector2.Zero;
            Size = new Vector2(156, 64);
            // Depth falls between 65.00 and 74.99: 65, plus a whole number 0 to 9, plus a fraction
            // 0.00 to 0.99.
            Zdepth = 65F + (float)Game1.RandomNumber.Next(10) + (((float)Game1.RandomNumber.Next(100)) / 100);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/Mortar/motarGuys-64x42-16");
            Health = 20;
            DamageHeight = 42;
        }

        public override void onCollision()
        {
            // Knockback pushes the player away from the mortar: a player whose X plus 32 lies left
            // of the mortar gets (-10, -12), otherwise (10, -12).
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
                return;
            }
            else
            {
                Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
                return;
            }
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // Once health is at or below zero, projectiles pass through without sound, damage or
            // being destroyed.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                // While DamageTimer is positive, Draw takes its source rectangle from the row at
                // DamageHeight.
                DamageTimer = 100;
                Health -= projectile.Power;
                projectile.KillProjectile(0, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (shootCoolDown > 0)
            {
                shootCoolDown--;

                // The range check runs only on the update where the count reaches zero. If the
                // player's X is outside Position.X plus or minus Radius, 30 more updates pass
                // before the next check, so firing starts only with the player in range.
                if (shootCoolDown == 0)//player not in radius, wait a bit longer
                {
                    if (!(Game1.player.position.X > Position.X - Radius && Game1.player.position.X < Position.X + Radius))
                    {
                        shootCoolDown = 30;
                    }
                }
            }
            else//SHOOT
            {
                float duration = 140;

                // Frames 0 to 5 advance every 60 ms and later frames every 140 ms, so the wind-up
                // and launch play faster than the reload.
                if (Frame > -1 && Frame < 6)
                {
                    duration = 60;
                }

                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > duration)
                {
                    Timer = 0;
                    Frame++;


                    if (Frame == 13)
                    {
                        //load bullet
                        Game1.playSoundCue("blank042", Position);
                    }

                    // Frame only rises until its reset, so this launch runs once per firing cycle.
                    if (Frame == 4)
                    {
                        //figure out an angle to hit the target !
                        float yVel = (Game1.player.position.X - Position.X) / 50;
                        float extraYvel = -7;
                        // yVel is passed as the X component of the launch velocity and extraYvel
                        // as the upward lift. Example: a player 100 px to the right gives 2, which
                        // is raised to 6 with lift -7; 700 px gives 14, which is kept but gets
                        // lift -9; 900 px gives 18, which is capped at 15 with lift -9. A distance
                        // of exactly 0 takes the else branch and becomes -6.
                        if (yVel > -4 && yVel < 4)
                        {
                            if (yVel > 0)
                            {
                                yVel = 6;
                            }
                            else
                            {
                                yVel = -6;
                            }
                        }

                        if (yVel > 15)
                        {
                            yVel = 15;
                            extraYvel = -9;
                        }

                        if (yVel < -15)
                        {
                            yVel = -15;
                            extraYvel = -9;
                        }

                        if (yVel > 12 || yVel < -12)
                        {
                            extraYvel = -9;
                        }

                        Game1.playSoundCue("blank052", Position);

                        Bullet_E_Mortar b = new Bullet_E_Mortar(Position + new Vector2(0, -12), new Vector2(yVel, extraYvel));
                        // The bullet is drawn between 0.10 and 0.99 depth units below the mortar.
                        b.Zdepth = Zdepth - ((float)Game1.RandomNumber.Next(10, 100) / 100);

                        Game1.allProjectiles.Add(b);
                    }

                    // Frame 16 is never drawn because the reset happens in the same step; later
                    // cooldowns are shorter, 30 to 79 updates, and skip no range check until they
                    // expire.
                    if (Frame > 15)
                    {
                        Frame = 0;
                        shootCoolDown = Game1.RandomNumber.Next(30, 80);
                    }
                }
            }


            // A stationary mortar turns to the player; a moving one faces along its velocity.
            if (Velocity.X == 0)//not moving
            {
                if (Game1.player.position.X + 32 > Position.X)
                {
                    direction = 1;
                    Se = SpriteEffects.None;
                }
                else
                {
                    direction = -1;
                    Se = SpriteEffects.FlipHorizontally;
                }
            }
            else
            {
                if (Velocity.X > 0)
                {
                    direction = 1;
                    Se = SpriteEffects.None;
                }
                else
                {
                    direction = -1;
                    Se = SpriteEffects.FlipHorizontally;
                }
            }

            base.Update(gameTime);
        }

        public override void Die()
        {
            Game1.red = Game1.RandomNumber.Next(30, 60);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("bot_sweeperDestroyed", Position);

            if (Health != -9)//ONLY if it died from a bullet, -9 is falling off the map
            {

                //LOAD SLIMEGUARD !
                if (direction == 1)
                {
                    Game1.CurrentLevel.Enemies.Add(new SlimeGuard(Position + new Vector2(32, 0)));
                }
                else
                {
                    SlimeGuard slimeGuard = new SlimeGuard(Position + new Vector2(-32, 0));
                    slimeGuard.direction = -1;
                    slimeGuard.Velocity = slimeGuard.Velocity * -1;

                    Game1.CurrentLevel.Enemies.Add(slimeGuard);
                }
            }

            else//-9 it fell, CONFETTI
            {
                //fill confetti
                int neededGiblets = 10;
                // Each pass adds one 8x8 and one 4x4 giblet, so 20 in all, each thrown left and up
                // with X from -9 to -5 and Y from -9 to -6.
                for (int i = 0; i < neededGiblets; i++)
                {
                    Vector2 gibVelocity = new Vector2(Game1.RandomNumber.Next(-9, -4), Game1.RandomNumber.Next(-9, -5));
                    float depth = Game1.RandomNumber.Next(52, 70) + .1947f;
                    Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), gibVelocity, 8, 8, Game1.RandomNumber.Next(-18, 18), depth, 31));

                    gibVelocity = new Vector2(Game1.RandomNumber.Next(-9, -4), Game1.RandomNumber.Next(-9, -5));
                    depth = Game1.RandomNumber.Next(52, 70) + .1947f;
                    Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), gibVelocity, 4, 4, Game1.RandomNumber.Next(-18, 18), depth, 32));
                }
            }



            // Collectibles drop on both death paths.
            Game1.GenerateCollectibles(Position, 5);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if(DamageTimer > 0)//Damage sprite
            {
                // Frame selects a 64 px column; the sprite is scaled by 4 around origin (32, 30)
                // and shifted 16 px toward the facing direction and 16 px up.
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X + (direction * 16), (int)Position.Y - 16), new Rectangle((Frame * 64), DamageHeight, 64, 42), Color.White, 0, new Vector2(32, 30), 4, Se, Zdepth);
            }

            else
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X + (direction * 16), (int)Position.Y - 16), new Rectangle((Frame * 64), 0, 64, 42), Color.White, 0, new Vector2(32, 30), 4, Se, Zdepth);
            }
            

        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            //for drawing enemies in the delete room
            spriteBatch.Draw(Sprite, pos + new Vector2(direction * 24, -16), new Rectangle(0, 0, 64, 42), Color.White, 0, new Vector2(32, 30), 4, SpriteEffects.None, Zdepth);
        }
    }
}
