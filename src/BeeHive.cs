/*
 * Animates a four-frame hive sprite and periodically adds Bee enemies to the current level's enemy
 * list: a larger swarm the first time and small groups after that. Update drives the animation by
 * counting update calls and the spawning by counting elapsed milliseconds, then calls the base
 * Enemy update. Contact damages and knocks back the player. Projectile hits subtract their power
 * while health remains, and Die scatters collectibles, an explosion, a sound and ten giblets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class BeeHive : Enemy
    {
        /// <summary>
        /// Number of 150 ms ticks since the last spawn. It is compared against Velocity.X, so with
        /// the constructor's value of 3 a group of bees leaves roughly every 450 ms or more.
        /// </summary>
        int counter;
        /// <summary>
        /// False until the first spawn, which releases 5 to 9 bees; every later spawn releases 1 to
        /// 3.
        /// </summary>
        bool firstTimeSwarm;
        int fps;
        /// <summary>
        /// Half-width in pixels of the square around the hive in which new bees appear.
        /// </summary>
        int randomSpread = 64;

        public BeeHive(Vector2 position) : base()
        {
            Name = "BeeHive";
            Position = position;
            Size = new Vector2(120, 120);
            // Update reads Velocity.X as the number of ticks between spawns.
            Velocity = new Vector2(3, 0);
            // A random depth from 60 to 69.99, so overlapping enemies rarely share the same layer
            // depth.
            Zdepth = 60 + (float)Game1.RandomNumber.Next(1000) / 100;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/BeeHive/beehive-29x31-4");
            StartPosition = position;
            direction = -1;
            Health = 30;
        }

        public override void onCollision()
        {
            // Knockback points away from the hive: to the left when the hive is right of the
            // player's position plus 32, to the right otherwise.
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(5, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(5, new Vector2(10, -12), 0);

            }
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // Once health is at or below zero, projectiles are neither consumed nor counted, so
            // they pass through.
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

            // This counts update calls, not time: every eighth call advances the frame, and frame
            // 3 wraps back to 0.
            fps++;
            if(fps == 8)
            {
                fps = 0;
                Frame++;
                if (Frame > 3)
                    Frame = 0;
            }

            // Timer resets to 0 rather than subtracting 150, so any time past 150 ms is dropped on
            // each tick.
            if(Timer > 150)
            {
                Timer = 0;
                counter++;

                if(counter >= Velocity.X)
                {
                    counter = 0;
                    if (firstTimeSwarm == false)
                    {
                        firstTimeSwarm = true;
                        createBee(Game1.RandomNumber.Next(5, 10));
                    }
                    else
                    {
                        createBee(Game1.RandomNumber.Next(1, 4));
                    }
                }
            }

            
            base.Update(gameTime);
        }

        public void createBee(int numBees)
        {
            Game1.playSoundCue("blank069", Position);

            // The sound plays even when the player is dead, but bees spawn only while the player's
            // health is positive.
            if (Game1.player.Health > 0)
            {
                for (int i = 0; i < numBees; i++)
                {
                    // Next(-64, 64) yields -64 to 63, so subtracting it gives offsets of -63 to 64
                    // on each axis.
                    Vector2 posBee = new Vector2(Position.X - Game1.RandomNumber.Next(-randomSpread, randomSpread), Position.Y - Game1.RandomNumber.Next(-randomSpread, randomSpread));
                    Bee bee = new Bee(posBee, 90);
                    // Next(10) > 3 holds for 6 of 10 values. So 60% of bees get rotation 180, 24%
                    // get -90, and the other 16% keep the value set by the Bee constructor.
                    if(Game1.RandomNumber.Next(10) > 3)
                        bee.rotation = 180;
                    else
                    {
                        if (Game1.RandomNumber.Next(10) > 3)
                            bee.rotation = -90;
                    }

                    
                    
                    Game1.CurrentLevel.Enemies.Add(bee);
                }

            }
        }

        public override void Die()
        {
            Game1.GenerateCollectibles(Position, 5);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);
            // Ten giblets start within half the hive's size of its centre, with horizontal speed
            // from -10 to 9.9 and upward speed from 3.1 to 4. Each gets the distinct final
            // argument 310 plus its index.
            for(int i = 0; i < 10; i++)
                Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X/2, (int)Size.X/2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 310 + i));
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Frames sit side by side, 29 pixels apart, in a 29x31 strip. Origin (15,15) centres
            // the frame, and scale 4 makes it about 116 by 124 pixels, close to Size.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle?(new Rectangle(Frame * 29, 0, 29, 31)),
                           Color.White, 0, new Vector2(15, 15), 4, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Draws only the first frame, at a position the caller gives instead of the hive's
            // own.
            spriteBatch.Draw(Sprite, position, new Rectangle?(new Rectangle(0, 0, 29, 31)),
                            Color.White, 0, new Vector2(15, 15), 4, SpriteEffects.None, Zdepth);
        }
    }
}
