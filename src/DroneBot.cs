/*
 * Runs a patrolling drone enemy that flies back and forth within Radius of its spawn X and
 * releases mini drones in cycles. A state field drives the cycle: 0 counts down a cooldown, 1
 * opens the body over frames 1 to 10, 2 spawns three DroneBotMini enemies into the current level,
 * and 3 closes the body back to frame 0. During state 2 a grenade inside the body box destroys the
 * drone. Projectiles subtract their Power from Health, Die drops collectibles and debris, and Draw
 * picks sprite rows by facing and damage.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class DroneBot : Enemy
    {
        Texture2D fan;
        Texture2D miniBot;
        int fanTimer;
        /// <summary>
        /// Release cycle: 0 idle cooldown, 1 opening, 2 releasing, 3 closing.
        /// </summary>
        int state;
        int shootCoolDown = 100;
        /// <summary>
        /// Checked only when a cycle starts, so a cycle already running always finishes its three
        /// spawns.
        /// </summary>
        int miniDronesLeft = 50;

        public DroneBot(Vector2 pos)
        {
            Name = "DroneBot";
            Position = pos;
            StartPosition = pos;
            Velocity = new Vector2(2, 0);
            Size = new Vector2(64, 80);

            Zdepth = 65 + Game1.RandomNumber.Next(10) + (float)(Game1.RandomNumber.Next(100) / (float)100);

            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/DroneBot/body-47x39-11");
            Health = 60;

            fan = Game1.content.Load<Texture2D>("Sprites/Enemies/DroneBot/fan-23x9-8");
            miniBot = Game1.content.Load<Texture2D>("Sprites/Enemies/DroneBot/drone-8x10-2");

            // DamageHeight is recomputed by every Draw call, so this value only matters before the
            // first draw.
            DamageHeight = 78;
        }

        public override void onCollision()
        {
            if (Position.X > (Game1.player.position.X + 32))
            {
                Game1.player.DamagePlayer(10, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(10, new Vector2(10, -12), 0);
            }
        }

        //Projectile Collision
        public override void ProjectileCollision(Projectile projectile)
        {
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 60;
                Health -= projectile.Power;
                projectile.KillProjectile(0, 0);
            }
        }

        // Change PositionD
        public override void Update(GameTime gameTime)
        {
            // Wraps after about 210 ms; Draw divides by 30 to get fan frames 0 to 7.
            fanTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (fanTimer > 210)
            {
                fanTimer = 0;
            }

            // The cooldown counts in Update ticks, not milliseconds: 100 ticks, then opening
            // starts.
            if (miniDronesLeft > 0 && state == 0 && shootCoolDown > 0)
            {
                shootCoolDown--;

                if (shootCoolDown == 0)
                {
                    state = 1;
                }
            }

            if (state == 1 && Frame < 11)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;

                if (Timer > 80)
                {
                    Timer = 0;
                    Frame++;

                    // The opening sound plays once, on the first frame of each opening.
                    if (Frame == 1)
                    {
                        string[] blank004 = new string[] { "blank004", "blank004" };
                        Game1.playSounds(blank004, new List<int>() { 600 });
                    }
                    // Frame is held at 10, the fully open pose, for the whole release.
                    if (Frame > 10)
                    {
                        state = 2;
                        Frame = 10;
                    }
                }
            }
            else if (state == 2)
            {
                Rectangle hitbox = new Rectangle((int)Position.X - 32, (int)Position.Y - 32, 64, 64);

                for (int i = 0; i < Game1.allGrenades.Count; i++)
                {
                    Rectangle objectCase = new Rectangle((int)Game1.allGrenades[i].Position.X - 4, (int)Game1.allGrenades[i].Position.Y - 4, 8, 8);
                    // Requires the grenade's 8×8 box to sit fully inside the 64×64 box around the
                    // center; a grenade that only touches the edge does nothing.
                    if (hitbox.Contains(objectCase))
                    {
                        Game1.allGrenades[i].Alive = false;
                        Die();
                    }
                }

                Frame = 10;

                // Counts in fixed steps of 2 per tick from 0, which is where the last opening step
                // leaves it, so it hits 20, 60 and 100 exactly. That spawns three mini drones per
                // cycle; an odd step or a nonzero start would skip spawns.
                Timer += 2;
                if (Timer == 20 || Timer == 60 || Timer == 100)
                {
                    Game1.playSoundCue("blank017", Position);

                    miniDronesLeft--;
                    DroneBotMini miniBot = new DroneBotMini(Position);
                    // Each mini drone's depth is offset by a random 0.00 to 29.99 from the
                    // parent's depth.
                    miniBot.Zdepth = Zdepth + (float)(Game1.RandomNumber.Next(3000) / (float)100);
                    Game1.CurrentLevel.Enemies.Add(miniBot);
                }

                // Passes 120 at 122, about 61 ticks after release began; the closing animation
                // then starts.
                if (Timer > 120)
                {
                    state = 3;
                    Timer = 0;
                }
            }
            else if (state == 3)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;

                if (Timer > 80)
                {
                    Timer = 0;
                    Frame--;

                    // Closing runs frames 10 down to 0 at 80 ms each. Reaching 0 rearms the
                    // 100-tick cooldown.
                    if (Frame == 0)
                    {
                        state = 0;
                        shootCoolDown = 100;
                    }
                }
            }

            Position += Velocity;

            // Clamped back to the patrol edge before the velocity flips, so the drone never drifts
            // past StartPosition.X ± Radius.
            if (Position.X > StartPosition.X + Radius || Position.X < StartPosition.X - Radius)
            {
                if (Position.X > StartPosition.X + Radius)
                {
                    Position.X = StartPosition.X + Radius;
                }
                if (Position.X < StartPosition.X - Radius)
                {
                    Position.X = StartPosition.X - Radius;
                }
                Velocity *= -1;
            }

            base.Update(gameTime);
        }

        // Die
        public override void Die()
        {
            // Drops 5 collectibles, then adds the explosion, a sound and 10 giblets scattered at
            // random within the body's 64×80 box.
            Game1.GenerateCollectibles(Position, 5);

            Alive = false;

            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);

            // Gibs
            for (int i = 0; i < 10; i++)
            {
                Vector2 position = Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2));

                Vector2 newVelocity = new Vector2(Game1.RandomNumber.Next(-100, 100) / (float)10, Game1.RandomNumber.Next(-40, -30) / (float)10);

                Game1.giblets.Add(new Giblet(position, newVelocity, 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / (float)1000), 210 + i));
            }
        }

        // Draw
        public override void Draw(SpriteBatch spriteBatch)
        {
            // The body sheet stacks four 39-pixel rows: normal facing right at 0, normal facing
            // left at 39, damaged right at 78 and damaged left at 117.
            DamageHeight = 0;

            if (DamageTimer > 0)
            {
                DamageHeight = 78;
            }

            if (Velocity.X > 0)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y - 32), new Rectangle(Frame * 47, DamageHeight, 47, 39), Color.White, 0, new Vector2(23, 19), 4f, SpriteEffects.None, Zdepth);

                // Fan frame is fanTimer / 30; for example, 200 / 30 = 6 selects the strip at x =
                // 138.
                spriteBatch.Draw(fan, new Vector2((int)Position.X, (int)Position.Y + 100), new Rectangle(fanTimer / 30 * 23, 0, 23, 9), Color.White, 0, new Vector2(10, 13), 4f, SpriteEffects.None, Zdepth + 0.01f);
            }
            else
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y - 32), new Rectangle(Frame * 47, DamageHeight + 39, 47, 39), Color.White, 0, new Vector2(23, 19), 4f, SpriteEffects.None, Zdepth);

                spriteBatch.Draw(fan, new Vector2((int)Position.X, (int)Position.Y + 100), new Rectangle(fanTimer / 30 * 23, 0, 23, 9), Color.White, 0, new Vector2(10, 13), 4f, SpriteEffects.None, Zdepth + 0.01f);
            }

            // Shows a waiting mini drone in the opening once the body passes frame 7, and keeps it
            // during release until the last spawn at Timer 100.
            if ((state == 1 && Frame > 7) || (state == 2 && Timer < 100))
            {
                spriteBatch.Draw(miniBot, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(0, 0, 8, 10), Color.White, 0, new Vector2(4, 5), 4f, Se, Zdepth + 0.01f);
            }
        }

        /// <summary>
        /// Draws only the normal right-facing body at a given point, with the same 32-pixel upward
        /// offset as Draw.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            spriteBatch.Draw(Sprite, pos + new Vector2(0, -32), new Rectangle(Frame * 47, 0, 47, 39), Color.White, 0, new Vector2(23, 19), 4f, Se, Zdepth);
        }

    }
}
