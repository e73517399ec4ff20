/*
 * An airborne enemy that flies sideways 4 pixels per update in the sign of direction, spending
 * travelDistance and vanishing quietly when it runs out. Update loops a propeller animation,
 * watches for the player below, and runs a door sequence on Frame: 0 closed, 1 open while a
 * grenade drops, 2 to 4 closing back to 0. waitTimer serves both as the drop delay and as a
 * cooldown against re-triggering. Touch hurts the player, projectiles drain Health, and Update
 * calls Die once Health is below 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace SYSAZA
{
    public class BombDropper : Enemy
    {
        Texture2D fan;
        /// <summary>
        /// Only reduced here, so it must be positive before the first Update; left at 0 it becomes
        /// -4 and the bomber is removed at once.
        /// </summary>
        public float travelDistance;
        float fanAnimTimer;
        int fanFrame;
        int waitTimer;

        public BombDropper(Vector2 pos)
        {
            Name = "BombDropper";
            Position = pos;
            StartPosition = pos;
            Velocity = Vector2.Zero;
            Size = new Vector2(36, 36);

            // Next(10) gives 0 to 9 and Next(100)/100f gives 0 to 0.99, so depth falls in 65 to
            // 74.99 and overlapping bombers sort apart; the body draws at Zdepth + 0.5.
            Zdepth = 65 + Game1.RandomNumber.Next(10) + Game1.RandomNumber.Next(100) / 100f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/BombDropper/bomber-32x32-5");
            fan = Game1.content.Load<Texture2D>("Sprites/Enemies/BombDropper/propeller-13x5-8");

            Health = 5;
        }

        public override void onCollision()
        {
            // Knocks the player away: leftward only when the bomber is more than 32 pixels right
            // of the player.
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
            //Fan Animation
            fanAnimTimer += gameTime.ElapsedGameTime.Milliseconds;
            // A new propeller frame after more than 40 ms, cycling 0 to 7 to match the eight
            // 13-pixel cells Draw reads.
            if (fanAnimTimer > 40)
            {
                fanAnimTimer = 0;
                fanFrame++;
                if (fanFrame > 7)
                {
                    fanFrame = 0;
                }
            }

            //Close Door Animation
            if (Frame > 1)
            {
                // Only closing frames 2 to 4 step on time, one per 100+ ms, wrapping to 0; frames
                // 0 and 1 change only through the detection and drop logic below.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 100)
                {
                    Timer = 0;
                    Frame ++;
                    if (Frame > 4)
                    {
                        Frame = 0;
                    }
                }
            }

            //Move the Enemy
            Position += new Vector2(4, 0) * direction;
            // Squaring direction keeps the cost positive for either heading, e.g. -1 gives 4 * -1
            // * -1 = 4.
            travelDistance -= 4 * direction * direction;
            if (travelDistance <= 0)
            {
                // Removal here skips Die, so no explosion or giblets.
                Alive = false;
            }

            //Diagonal Check
            if(Frame == 0 && waitTimer < 1 &&Game1.player.position.Y > Position.Y && Game1.player.position.X > Position.X - 156 && Game1.player.position.X < Position.X + 156)
            {
                // Reached only while closed and off cooldown, with the player lower on screen and
                // within 156 pixels either side.
                Frame = 1; //Open Door
                waitTimer = 15; //Wait a bit
            }

            if (Frame == 1)
            {
                if (waitTimer > 0)
                {
                    waitTimer--;
                }
                // Trace: detection leaves 15, cut to 14 in the same Update; four updates later it
                // hits 10 and one grenade drops; at 5 the door closes, so each opening releases
                // one grenade.
                if (waitTimer % 10 == 0)
                {
                    Grenade_EnemyBasic gre = new Grenade_EnemyBasic();
                    gre.Position = Position;
                    gre.Velocity = new Vector2(direction * 5, 0);
                    Game1.allGrenades.Add(gre);
                }
                if (waitTimer == 5)
                {
                    Frame = 2; //Continue the door sequence
                    Timer = 0; //So the next frame wont happen too sudden
                    waitTimer = 100; //So it doesnt detect player during closing
                }
            }
            else if(waitTimer > 0)
            {
                waitTimer--;
            }

            if (Health < 1)
            {
                Die();
            }
        }


        public override void Die()
        {
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeFrag", Position);
            //Giblets
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-10, 10), Game1.RandomNumber.Next(-7, -5)), 20, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 100));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-7, 0), Game1.RandomNumber.Next(-8, -5)), 20, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 101));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(0, 7), Game1.RandomNumber.Next(-7, -5)), 20, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 102));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-7, -5)), 20, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 103));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-7, 7), Game1.RandomNumber.Next(-8, -5)), 20, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 104));

            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-9, -6)), 20, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 105));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-7, 7), Game1.RandomNumber.Next(-9, -5)), 20, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 106));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-9, 9), Game1.RandomNumber.Next(-9, -5)), 20, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 107));
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Any direction but 1 mirrors both parts and moves the propeller offset from (-8, -24)
            // to (4, -24) to keep it over the flipped body; the 32x32 cell with origin 16 centres
            // the body on Position at scale 4.
            if (direction != 1)
            {
                spriteBatch.Draw(fan, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(4, -24), new Rectangle(fanFrame * 13, 0, 13, 5), Color.White, 0, new Vector2(6, 2), 4, SpriteEffects.FlipHorizontally, Zdepth); 
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 32, Row * 32, 32, 32), Color.White, 0, new Vector2(16), 4, SpriteEffects.FlipHorizontally, Zdepth + 0.5f);
            }
            else
            {
                spriteBatch.Draw(fan, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(-8, -24), new Rectangle(fanFrame * 13, 0, 13, 5), Color.White, 0, new Vector2(6, 2), 4, SpriteEffects.None, Zdepth); 
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 32, Row * 32, 32, 32), Color.White, 0, new Vector2(16), 4, SpriteEffects.None, Zdepth + 0.5f);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            spriteBatch.Draw(Sprite, pos - new Vector2(0), new Rectangle(0, 0, 9, 9), Color.White, 0, new Vector2(4), 4, SpriteEffects.None, Zdepth);
        }
    }
}
