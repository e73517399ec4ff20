/*
 * Drives a stationary turret enemy that wakes when the player comes near, plays an opening
 * animation, then fires three-bullet volleys toward the player with a cooldown between them. The
 * row field picks the sprite-sheet row and doubles as the phase: row 0 is dormant and opening, and
 * row 1 is the firing cycle. Frame and Timer step within the current phase. On death the bunker
 * releases a SlimeGuard and a spray of giblets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Bunker : Enemy
    {
        /// <summary>
        /// Stays 0 until the opening animation ends, then stays 1.
        /// </summary>
        int row = 0;
        /// <summary>
        /// Counted in updates, not milliseconds; the random start of 60 to 179 staggers bunkers so
        /// they do not fire in step.
        /// </summary>
        int shootCoolDown = Game1.RandomNumber.Next(60, 180);
        public Bunker(Vector2 pos)
        {
            Name = "Bunker";
            Position = pos;
            Velocity = Vector2.Zero;
            StartPosition = pos;
            Size = new Vector2(128, 128);
            // Next(1000) / 1000f adds 0 to 0.999 above the enemy depth band.
            Zdepth = Constants.ENEMY + (Game1.RandomNumber.Next(1000) / 1000f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/Bunker/bunker-69x52");
            Health = 40;
            direction = 1;
            DamageHeight = 69;
        }

        public override void onCollision()
        {
            // Knockback points away from the bunker: when the bunker is more than 32 pixels right
            // of the player's position, the push goes left, otherwise right, with the same -12
            // lift.
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
            }
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // Hits count only while health is positive; each one subtracts the projectile's Power,
            // sets DamageTimer to 60 and consumes the projectile.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 60;
                Health -= projectile.Power;
                projectile.MakeParticlesG(Position, 0);
                projectile.KillProjectile(0,0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (shootCoolDown > 0)
                shootCoolDown--;

            // Waking requires the player inside an 800 by 400 box centred on the bunker while it
            // is still at row 0, frame 0. Frame 1 then starts the opening animation.
            if (Game1.player.position.X > Position.X - 400 && Game1.player.position.X < Position.X + 400
                && Game1.player.position.Y > Position.Y - 200 && Game1.player.position.Y < Position.Y + 200
                && row == 0 && Frame < 1)
            {
                Frame = 1;
                Timer = 0;
            }

            //movement timer
            Timer += (gameTime.ElapsedGameTime.Milliseconds);

            if (row == 0)
            {
                // Opening frames step every 100 ms from 1 to 6. Passing 6 switches to row 1 at
                // frame 0, and nothing sets row back to 0.
                if (Frame > 0 && Timer > 100)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 6)
                    {
                        row = 1;
                        Frame = 0;
                    }
                }
            }
            else
            {
                // Timer keeps growing during the cooldown, so the first step comes on the first
                // update after the cooldown ends.
                if (shootCoolDown < 1)
                {
                    if (Timer > 100)
                    {
                        Timer = 0;
                        Frame++;

                        // Frame 2 fires three bullets at speed 10 in the facing direction,
                        // starting 56, 72 and 40 pixels up with vertical speeds 0, -2.5 and 2.5 so
                        // they fan out. Each bullet's depth is set 0.1 to 0.99 above the bunker's.
                        if (Frame == 2)
                        {
                            Game1.playSoundCue("slime_gaurdShoot", Position);
                            Bullet_E_RedMedium projectile = new Bullet_E_RedMedium(Position + new Vector2(32 * direction, -56), new Vector2(10 * direction, 0));
                            Bullet_E_RedMedium projectile2 = new Bullet_E_RedMedium(Position + new Vector2(32 * direction, -72), new Vector2(10 * direction, -2.5f));
                            Bullet_E_RedMedium projectile3 = new Bullet_E_RedMedium(Position + new Vector2(32 * direction, -40), new Vector2(10 * direction, 2.5f));
                            projectile.Zdepth = this.Zdepth + Game1.RandomNumber.Next(10, 100)/100f;
                            projectile2.Zdepth = this.Zdepth + Game1.RandomNumber.Next(10, 100) / 100f;
                            projectile3.Zdepth = this.Zdepth + Game1.RandomNumber.Next(10, 100) / 100f;
                            projectile.Power = 5;
                            projectile2.Power = 5;
                            projectile3.Power = 5;
                            Game1.allProjectiles.Add(projectile);
                            Game1.allProjectiles.Add(projectile2);
                            Game1.allProjectiles.Add(projectile3);
                        }
                        // Frame 5 ends the cycle with a 90-update cooldown, so a volley comes
                        // about every 90 updates plus five 100 ms steps.
                        if (Frame > 4)
                        {
                            row = 1;
                            Frame = 0;
                            shootCoolDown = 90;
                        }
                    }
                }
            }

            // The constructor sets zero velocity, so the bunker normally faces the player, judged
            // against the player's X plus 32.
            if (Velocity.X == 0)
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
            Game1.GenerateCollectibles(Position, 5);
            Alive = false;
            Game1.playSoundCue("explosion_grenadeNova", Position - new Vector2(64, 48));

            SlimeGuard s = new SlimeGuard(Position);
            // Next(10) > 4 holds for 5 of its 10 results, so the spawned guard starts reversed
            // half the time.
            if (Game1.RandomNumber.Next(10) > 4)
            {
                s.direction = -1;
                s.Velocity *= -1;
            }
            Game1.CurrentLevel.Enemies.Add(s);
            
            //generate parts
            Giblet G = new Giblet(Position + new Vector2(0, 0),
               new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-150, -70) / 10f),
                32, 32, Game1.RandomNumber.Next(-18, 18),
                Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 260);
            // Each of the three larger pieces (last arguments 260, 261, 262) trails smoke. A
            // horizontal speed under 6 in size is pushed 6 further from zero: -2.5 becomes -8.5, 3
            // becomes 9, and 0 becomes 6.
            G.causeSmoke = 30;
            if (G.velocity.X * G.velocity.X < 36)
                if (G.velocity.X < 0)
                {
                    G.velocity.X -= 6;
                }
                else
                {
                    G.velocity.X += 6;
                }
            Game1.giblets.Add(G);

            G = new Giblet(Position + new Vector2(0, 0),
               new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-150, -70) / 10f),
                32, 32, Game1.RandomNumber.Next(-18, 18),
                Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 261);
            G.causeSmoke = 30;
            if (G.velocity.X * G.velocity.X < 36)
                if (G.velocity.X < 0)
                {
                    G.velocity.X -= 6;
                }
                else
                {
                    G.velocity.X += 6;
                }
            Game1.giblets.Add(G);

            G = new Giblet(Position + new Vector2(0, 0),
               new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-150, -70) / 10f),
                48, 48, Game1.RandomNumber.Next(-18, 18),
                Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 262);
            G.causeSmoke = 30;
            if (G.velocity.X * G.velocity.X < 36)
                if (G.velocity.X < 0)
                {
                    G.velocity.X -= 6;
                }
                else
                {
                    G.velocity.X += 6;
                }
            Game1.giblets.Add(G);

            // Eleven smaller pieces start at random points inside the 128 by 128 size box and take
            // last arguments 263 to 273; they get no smoke and no minimum speed.
            for (int x = 0; x < 11; x++)
            {
                Game1.giblets.Add(new Giblet(Position + new Vector2(
                    Game1.RandomNumber.Next(-(int)(this.Size.X / 2), (int)(this.Size.X / 2)),
                    Game1.RandomNumber.Next(-(int)(this.Size.Y / 2), (int)(this.Size.Y / 2))),
                    new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-100, -50) / 10f),
                    32, 32, Game1.RandomNumber.Next(-18, 18),
                    Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 263+x));
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // This overload draws at the given position with a fixed 20-pixel right shift instead
            // of one that follows direction.
            spriteBatch.Draw(Sprite, new Vector2((int)pos.X, (int)pos.Y) + new Vector2(20, -32), 
                new Rectangle(Frame * 69, row * 52, 69, 52), Color.White, 0,
                new Vector2(35, 26), 4f, 
                Se, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (DamageTimer > 0)
            {
                // The source cell is Frame across and row down on the 69 by 52 sheet. The origin
                // of 35, 26 centres it, scale 4 draws it at 276 by 208, and the 20-pixel shift
                // follows direction.
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(direction * 20, -32),
                new Rectangle(Frame * 69, row * 52, 69, 52), Color.White, 0,
                new Vector2(35, 26), 4f,
                Se, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(direction * 20, -32),
                    new Rectangle(Frame * 69, row * 52, 69, 52), Color.White, 0,
                    new Vector2(35, 26), 4f,
                    Se, Zdepth);
            }
        }
    }
}
