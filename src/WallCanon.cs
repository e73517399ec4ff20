/*
 * Wall-mounted enemy that cycles through three animation rows: an idle wait, a firing row that
 * shoots three times along its rotation, and a closing row. Update drives the idle row with a
 * per-update counter and the other two with a 45 ms frame timer. ProjectileCollision lowers
 * Health, and touching the player calls DamagePlayer with a push away from the cannon. Die
 * scatters collectibles, an explosion and ten Giblets. The rotation value, in degrees, both aims
 * the shot and turns the sprite.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class WallCanon : Enemy
    {
        /// <summary>
        /// Counts finished passes through the firing row; the third one starts the closing row.
        /// </summary>
        int shotTimes;
        public int rotation;
        /// <summary>
        /// Idle length counted in updates, not milliseconds. wtimer counts down once per Update and
        /// is refilled from waitTimer after each volley, but the first wait always uses its own
        /// initial 180.
        /// </summary>
        public int waitTimer = 180;
        private int wtimer = 180;

        public WallCanon(Vector2 position)
        {
            Name = "WallCanon";
            Position = position;
            StartPosition = position;
            Size = new Vector2(48, 48);
            // Depth is Constants.ENEMY plus a random 0.00 to 9.99.
            Zdepth = Constants.ENEMY + (Game1.RandomNumber.Next(10) + (Game1.RandomNumber.Next(100) / 100f));
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/WallCanon/wall-shooter-40x40-8");
            Health = 10;
            // Sheet rows are 40 pixels tall, so 120 shifts the source down three rows to the cells
            // drawn while DamageTimer is positive.
            DamageHeight = 120;
        }

        public override void onCollision()
        {
            // The horizontal part of the vector is -10 when the cannon is more than 32 pixels
            // right of the player's position, otherwise +10. Both branches pass 2 and -12.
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
            // Hits count only while Health is positive, and Health can go below zero; for example,
            // 10 minus a Power of 12 gives -2. After that, projectiles are no longer killed here.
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
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            // Row 0 holds frame 0 while wtimer counts down. At 60 updates a second the default 180
            // is about three seconds.
            if (Row == 0)
            {
                Frame = 0;

                if (wtimer > 0)
                {
                    wtimer--;
                }
                else
                {
                    Row = 1;
                }
            }
            else if (Row == 1)
            {
                // In Row 1 each frame lasts just over 45 ms. Frame enters at 0 from idle, steps to
                // 1, 2 and 3, and the shot is taken on reaching frame 1.
                if (Timer > 45)
                {
                    Timer = 0;
                    Frame++;

                    if (Frame == 1)
                    {
                        // The cannon fires only within 750 pixels horizontally and 500 vertically
                        // of the camera centre. Outside that box it still animates and counts
                        // passes, so a volley can pass silently.
                        if (Position.X > Game1.Camera.Center.X - (640 + 110) && Position.X < Game1.Camera.Center.X + (640 + 110) && Position.Y > Game1.Camera.Center.Y - (360 + 140) && Position.Y < Game1.Camera.Center.Y + (360 + 140))
                        {
                            Game1.playSoundCue("bot_wallCanon", Position);
                            // Rotation 0 shoots up, 90 right, 180 down and 270 left, at speed 20.
                            // Any other value plays the sound but adds no bullet.
                            if (rotation == 0)
                            {
                                Game1.allProjectiles.Add(new Bullet_E_PurpleMedium(Position, new Vector2(0, -20)));
                            }
                            else if (rotation == 90)
                            {
                                Game1.allProjectiles.Add(new Bullet_E_PurpleMedium(Position, new Vector2(20, 0)));
                            }
                            else if (rotation == 180)
                            {
                                Game1.allProjectiles.Add(new Bullet_E_PurpleMedium(Position, new Vector2(0, 20)));
                            }
                            else if (rotation == 270)
                            {
                                Game1.allProjectiles.Add(new Bullet_E_PurpleMedium(Position, new Vector2(-20, 0)));
                            }
                        }
                    }
                    if (Frame > 3)
                    {
                        Frame = 0;
                        shotTimes++;

                        // After the third wrap shotTimes is 3, so each volley is three shots. It
                        // is cleared for the next volley, and the wait is refilled from waitTimer.
                        if (shotTimes > 2)
                        {
                            Row = 2;
                            shotTimes = 0;
                            wtimer = waitTimer;
                        }
                    }
                }
            }
            else if (Row == 2)
            {
                // Row 2 shows frames 0 to 2 at 45 ms steps, then returns to idle at frame 0.
                if (Timer > 45)
                {
                    Timer = 0;
                    Frame++;

                    if (Frame > 2)
                    {
                        Row = 0;
                        Frame = 0;
                    }
                }
            }
            base.Update(gameTime);
        }

        public override void Die()
        {
            // The death effects are collectibles (argument 5), a small explosion, a sound and ten
            // Giblets. Each Giblet has its own size pair and a last argument from 90 to 99, with
            // random ranges for the other values.
            Game1.GenerateCollectibles(Position, 5);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeFrag", Position);
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-10, 10), Game1.RandomNumber.Next(-7, -5)), 32, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 90));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-7, 0), Game1.RandomNumber.Next(-8, -5)), 32, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 91));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(0, 7), Game1.RandomNumber.Next(-7, -5)), 20, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 92));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-7, -5)), 16, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 93));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-7, 7), Game1.RandomNumber.Next(-8, -5)), 36, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 94));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-9, -6)), 28, 28, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 95));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-7, 7), Game1.RandomNumber.Next(-9, -5)), 32, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 96));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-9, 9), Game1.RandomNumber.Next(-9, -5)), 28, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 97));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-7, 7), Game1.RandomNumber.Next(-9, -4)), 28, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 98));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-7, 7), Game1.RandomNumber.Next(-9, -4)), 24, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 99));
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (DamageTimer > 0)
            {
                // While DamageTimer is positive the source moves down DamageHeight pixels. The
                // origin (20, 34) is the rotation pivot, low in the 40-pixel cell, and the sprite
                // is scaled by 4.
                spriteBatch.Draw(Sprite, Position + new Vector2(0, 0), new Rectangle(Frame * 40, DamageHeight + (Row * 40), 40, 40), Color.White, MathHelper.ToRadians(rotation), new Vector2(20, 34), 4, SpriteEffects.None, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Sprite, Position + new Vector2(0, 0), new Rectangle(Frame * 40, Row * 40, 40, 40), Color.White, MathHelper.ToRadians(rotation), new Vector2(20, 34), 4, SpriteEffects.None, Zdepth);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // The editor preview always draws the first idle cell, rotated by the current
            // rotation.
            spriteBatch.Draw(Sprite, position + new Vector2(0, 0), new Rectangle(0, 0, 40, 40), Color.White, MathHelper.ToRadians(rotation), new Vector2(20, 34), 4, SpriteEffects.None, Zdepth);
        }
    }
}
