/*
 * Runs a stationary shield enemy that idles and then opens up to fire at the player on a random
 * cooldown. Update uses Frame, shooting and shootCoolDown together to switch between a two-frame
 * idle loop and a firing sequence. That sequence fires once at frame 5 and winds back down before
 * the cooldown restarts. ProjectileCollision uses the same Frame to decide whether a shot hurts
 * the bot or is deflected upward. Die spills collectibles, an explosion and debris.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class ShieldBot : Enemy
    {

        bool shooting = false;

        /// <summary>
        /// Counts Update calls, not milliseconds, until the next shot, and only ticks down in the
        /// idle loop.
        /// </summary>
        int shootCoolDown = Game1.RandomNumber.Next(60, 200);

        public ShieldBot(Vector2 pos)
        {
            Name = "ShieldBot";

            Position = pos;
            StartPosition = pos;

            Velocity = new Vector2(0, 0);
            Size = new Vector2(64, 64);

            // Depth falls between 65 and 74.99.
            Zdepth = 65 + Game1.RandomNumber.Next(10) + +(float)Game1.RandomNumber.Next(100) / 100;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/ShieldBot/shield-bot-24x24-6");

            Health = 5;
        }

        public override void onCollision()
        {
            // Knockback goes away from the bot: the player is pushed left when the bot is right of
            // the player's centre, taken as X plus 32.
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(4, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(4, new Vector2(10, -12), 0);
            }
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            if (Health > 0)
            {
                //Bullet_P_Rail moves so far per frame that it passes right through the projectile and thus does not deflect properly...

                if (Frame > 2 || projectile.Velocity.Y * projectile.Velocity.Y > projectile.Velocity.X * projectile.Velocity.X)
                {
                    Game1.playSoundCue("hero_takeDamage", Position);
                    DamageTimer = 60;
                    Health -= projectile.Power;
                    projectile.KillProjectile(0, 0);

                }
                else
                {
                    if (!(projectile is Bullet_P_Rail))
                    {
                        Game1.playSoundCue("bulletDeflect", Position);
                        // A non-rail shot is stepped forward, makes particles at the bot, is sent
                        // straight up at 20 per frame and moved one step at that velocity right
                        // away. Rail shots in this branch are left unchanged.
                        projectile.Position += projectile.Velocity;
                        projectile.MakeParticles(Position, 0);
                        projectile.Velocity = new Vector2(0, -20);
                        projectile.Position += projectile.Velocity * 1f;
                    }

                }

            }
        }

        public override void Update(GameTime gameTime)
        {
            // Frames above 1 mean the firing sequence: every 70 ms, Frame steps up while shooting
            // and down otherwise. A full cycle goes 2, 3, 4, 5 (fire), 6 (reset to 5 with shooting
            // off and a new cooldown of 120 to 199), then 4, 3, 2, 1, where the idle branch takes
            // over.
            if (Frame > 1)
            {

                Timer += gameTime.ElapsedGameTime.Milliseconds;

                if (Timer > 70)
                {
                    Timer = 0;
                    if (shooting == true)
                    {
                        Frame++;
                    }
                    else
                    {
                        Frame--;
                    }

                    if (Frame == 5)
                    {
                        if (shooting == true)
                        {
                            // X speed is the horizontal gap to the player scaled by 0.9/40, so a
                            // player 400 pixels to the right gives 9; Y is a fixed 0.5.
                            Bullet_E_ShieldBotCanon b = new Bullet_E_ShieldBotCanon(Position + new Vector2(0, 0), new Vector2((float)(Game1.player.position.X - Position.X) / 40 * 0.9f, 0.5f));
                            b.Zdepth = Zdepth + Game1.RandomNumber.Next(10, 100) / 100.00f;
                            Game1.allProjectiles.Add(b);
                        }
                    }
                    else if (Frame == 6)
                    {
                        shooting = false;
                        Frame = 5;
                        shootCoolDown = Game1.RandomNumber.Next(120, 200);
                    }

                }




            }
            else
            {


                // The idle loop toggles frames 0 and 1. When the cooldown runs out, it jumps to
                // frame 2 with a fresh timer and enters the firing sequence above.
                Timer += gameTime.ElapsedGameTime.Milliseconds;

                if (Timer > 70)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame == 2)
                        Frame = 0;
                }

                if (shootCoolDown > 0)
                    shootCoolDown--;
                else
                {
                    if (shooting == false)
                    {
                        shooting = true;
                        Frame = 2;
                        Timer = 0;
                    }

                }
            }






            // Turns the bot toward the player's centre before the base update runs.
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
            base.Update(gameTime);
        }

        public override void Die()
        {
            Game1.GenerateCollectibles(Position, 5);//5 energy chunks

            Alive = false;

            Game1.explosions.Add(new Explosion_NovaSmall(Position));

            Game1.playSoundCue("bot_sweeperDestroyed", Position);

            //Gibs!

            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 120));
            // Each giblet gets a random sideways speed of -10 to 9.9 and an upward speed of -4 to
            // -3.1, drawn in tenths; the fourth uses whole-number ranges instead.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 40, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 121));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 40, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 122));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-10, 10), Game1.RandomNumber.Next(-4, -3)), 52, 40, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 123));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 124));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 16, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 125));

        }

        public override void Draw(SpriteBatch spriteBatch)
        {

            // Frames are 24-pixel cells in one strip, centred by the origin of 12 and scaled 4
            // times to 96 pixels. The position is truncated to whole pixels and raised 16.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y - 16), new Rectangle(Frame * 24, 0, 24, 24), Color.White, 0, new Vector2(12), 4, Se, Zdepth);

        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Draws frame 0 unflipped at the given position.
            spriteBatch.Draw(Sprite, pos + new Vector2(0, -16), new Rectangle(0, 0, 24, 24), Color.White, 0, new Vector2(12), 4, SpriteEffects.None, Zdepth);
        }

    }


}
