/*
 * An enemy that cycles through three animation states (shoot, turn and walk), driven by a
 * millisecond timer in Update. In the shoot state it adds bolts to the shared projectile list and,
 * after each burst, checks whether the player is still in a band in front of it. Otherwise it
 * walks within Radius of its start position and turns at the edge or when the player is behind it.
 * Draw picks the sprite sheet cell from Frame and the state's row.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class BoltShooter : Enemy
    {
        /*
         * BOLTSHOOTER
         * 
         * This type of enemy stands still and shoots at the player
         * Can move back and forth
         * Turns around if the player walks past it
         * 
         * 
         */

        Texture2D muzzleFlash;

        /// <summary>
        /// The order matters because Draw uses the integer value as the sprite sheet row: walk is
        /// row 0, turn is row 1 and shoot is row 2.
        /// </summary>
        enum Animations { walk, turn, shoot }
        Animations CurrentAnimation = Animations.shoot;

        /// <summary>
        /// Counts completed two-frame shoot cycles. A bolt is fired only while the count is below
        /// 6, counts 6 to 9 hold frame 1 as a pause, and reaching 10 resets it and ends the burst.
        /// </summary>
        int shootTimer;
        /// <summary>
        /// A value of -1 means no flash is running. Each shot sets it to 0.
        /// </summary>
        int muzzleTimer = -1;

        public BoltShooter(Vector2 position)
        {
            Name = "BoltShooter";
            Position = position;
            Size = new Vector2(128, 128);

            // Next(1000)/100f adds between 0.00 and 9.99, so each instance gets a depth from 60.00
            // to 69.99.
            Zdepth = 60f + (Game1.RandomNumber.Next(1000) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/BoltShooter/boltShooter-48x50-moving-turning-shooting");
            muzzleFlash = Game1.content.Load<Texture2D>("Sprites/Bosses/SlimeMech/blast-22x20");
            StartPosition = position;
            direction = 1;
            Se = SpriteEffects.None;
            Health = 60;
        }

        public override void onCollision()
        {
            // The player is pushed away from the enemy. If the enemy is more than 32 units to the
            // right of the player, the push is to the left (-10); otherwise it is to the right.
            // Either way the push is upward (-12) and deals 2 damage.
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
            // Once Health is zero or below, further projectiles are neither consumed nor counted.
            // A hit can take Health below zero.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 60;
                Health -= projectile.Power;
                projectile.KillProjectile(0, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // The timer advances only while a flash is running. It goes back to -1 once it passes
            // 360 ms.
            if (muzzleTimer > -1)
                muzzleTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (muzzleTimer > 360)
                muzzleTimer = -1;
            // Each state compares this against its own frame length: 100 ms for shoot, 80 ms for
            // turn and 60 ms for walk. Resetting to 0 discards any overshoot.
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (CurrentAnimation == Animations.shoot)
            {
                if (Timer > 100)
                {
                    Timer = 0;
                    Frame += 1;
                    if (Frame == 1)
                    {
                        if (shootTimer < 6)
                        {
                            muzzleTimer = 0;
                            Game1.playSoundCue("blank052", Position);
                            // The bolt starts 56 units ahead of the enemy with horizontal speed 10
                            // in the facing direction. Next(-10,10)/10f gives a vertical drift
                            // from -1.0 to 0.9, because the upper bound is exclusive.
                            if (direction == 1)
                            {
                                Game1.allProjectiles.Add(new Bullet_E_BoltShooterBolt(Position + new Vector2(direction * 56, 0),
                                    new Vector2(10, (Game1.RandomNumber.Next(-10,10) / 10f))));
                            }
                            else { Game1.allProjectiles.Add(new Bullet_E_BoltShooterBolt(Position + new Vector2(direction * 56, 0),
                                    new Vector2(-10, (Game1.RandomNumber.Next(-10,10) / 10f)))); }
                        }
                    }
                    else if (Frame > 1)
                    {
                        // Example: after the sixth shot's cycle, shootTimer goes from 5 to 6.
                        // Frame is then forced to 1 on four ticks (about 400 ms) until the count
                        // reaches 10.
                        Frame = 0;
                        shootTimer += 1;
                        if (shootTimer >= 6)
                        {
                            if (shootTimer < 10)
                                Frame = 1;
                            else
                            {
                                Frame = 0;
                                shootTimer = 0;
                                // True when the player is within 100 units vertically and up to
                                // 600 units in front. The empty branch keeps the shoot state for
                                // another burst.
                                if (       (Game1.player.position.Y > Position.Y - 100 && Game1.player.position.Y < Position.Y + 100)
                                        && ((Game1.player.position.X > Position.X - 600 && Game1.player.position.X < Position.X && direction == -1)
                                        || (Game1.player.position.X < Position.X + 600 && Game1.player.position.X > Position.X && direction == 1)))
                                {
                                }
                                else { CurrentAnimation = Animations.walk; }
                            }
                        }
                    }
                }
            }
            else if (CurrentAnimation == Animations.turn)
            {
                if (Timer > 80)
                {
                    Timer = 0;
                    Frame += 1;
                    if (Frame > 1)
                    {
                        Frame = 0;
                        CurrentAnimation = Animations.walk;
                        // Direction flips only after the second turn frame, so the mirrored sprite
                        // appears once the turn finishes.
                        direction *= -1;
                    }
                }
            }
            else if (CurrentAnimation == Animations.walk)
            {
                // Moves one unit per Update call, regardless of elapsed time.
                Position.X += direction;
                if (Timer > 60)
                {
                    Timer = 0;
                    Frame += 1;
                    if (Frame > 1)
                    {
                        Frame = 0;
                        // Checked once per two-frame walk cycle. If the player is in the band in
                        // front, the enemy starts shooting; if the player is in the same band
                        // behind it, the enemy turns.
                        if (     (Game1.player.position.Y > Position.Y - 100 && Game1.player.position.Y < Position.Y + 100)
                                && ((Game1.player.position.X > Position.X - 600 && Game1.player.position.X < Position.X && direction == -1)
                                   || (Game1.player.position.X < Position.X + 600 && Game1.player.position.X > Position.X && direction == 1)))
                        {
                            CurrentAnimation = Animations.shoot;
                        }
                        else if ((Game1.player.position.Y > Position.Y - 100 && Game1.player.position.Y < Position.Y + 100)
                            && ((Game1.player.position.X > Position.X - 600 && Game1.player.position.X < Position.X && direction == 1)
                                || (Game1.player.position.X < Position.X + 600 && Game1.player.position.X > Position.X && direction == -1)))
                        {
                            CurrentAnimation = Animations.turn;
                            Frame = 0;
                            Timer = 0;
                        }
                    }
                }

                // Example: with StartPosition.X 500 and Radius 200, a position of 701 is clamped
                // to 700 and a turn begins. After the turn the enemy walks back inward.
                if (Position.X > StartPosition.X + Radius || Position.X < StartPosition.X - Radius)
                {
                    Position.X = MathHelper.Clamp(Position.X, StartPosition.X - Radius, StartPosition.X + Radius);
                    CurrentAnimation = Animations.turn;
                    Frame = 0;
                    Timer = 0;
                }
            }
            // The flip is recomputed every update from direction: facing -1 mirrors the sprite.
            Se = SpriteEffects.None;
            if (direction == -1)
                Se = SpriteEffects.FlipHorizontally;

            base.Update(gameTime);
        }

        public override void Die()
        {
            Game1.GenerateCollectibles(Position, 5);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);
            for (int i = 0; i < 10; i++)
            {
                // Ten giblets are scattered within the 128 by 128 Size box. Each is given an
                // upward velocity between -8.0 and -3.1.
                Game1.giblets.Add(new Giblet(
                    Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)((Size.X / 2))), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)((Size.Y / 2)))),
                    new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-80, -30) / 10f),
                    32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f,
                    320 + i));
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {

            // Selects a 48 by 50 cell: the column is Frame and the row is the state. With origin
            // (24, 32) and scale 4, the cell covers 192 by 200 units. Position is truncated to
            // whole units.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 48, (int)CurrentAnimation * 50, 48, 50), Color.White, 0, new Vector2(24, 32), 4, Se, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Always draws the first cell (walk row, frame 0) unflipped at the given position.
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 48, 50), Color.White, 0, new Vector2(24, 32), 4, SpriteEffects.None, this.Zdepth);
        }
    }
}
