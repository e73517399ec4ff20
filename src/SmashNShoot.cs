/*
 * A hanging enemy that waits at its start point, drops straight down when the player is below it
 * and roughly in line, and smashes into the first solid collision tile. The landing snaps it to
 * the tile, shakes the camera, throws dust and starts a 200 ms countdown. When that runs out, an
 * animation advances every 200 ms, fires one grenade on frame 2 and, after frame 4, sends the head
 * back up at 5 pixels per update until it is clamped at its start point. Draw stretches a chain
 * from the start point down to the head.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace SYSAZA
{
    public class SmashNShoot : Enemy
    {
        Texture2D chain;
        /// <summary>
        /// Milliseconds left before the post-landing animation starts; while above 1 it also blocks
        /// a new drop, and crossing to 0 or below switches Frame to 1.
        /// </summary>
        int smashTimer;
        public SmashNShoot(Vector2 position)
            : base()
        {
            Name = "SmashNShoot";
            Position = position;
            Size = new Vector2(64, 64);
            Velocity = new Vector2(0, 0);
            // A random depth from 60 to just under 70 puts overlapping enemies on distinct layers.
            Zdepth = 60 + (Game1.RandomNumber.Next(1000) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/SmashNShoot/smashNShootBot-head-32x32-5-idle-on-the-first-frame");
            chain = Game1.content.Load<Texture2D>("Sprites/Enemies/SmashNShoot/smashNShootBot-Chainlink-9x10");
            // StartPosition is the resting height: Update never lets the head rise above it, and
            // Draw hangs the chain from it.
            StartPosition = position;
            direction = 1;
            Se = SpriteEffects.None;
            Health = 20;
        }
        /// <summary>
        /// Pushes the player away from the enemy's side with 10 damage: (-10,-12) when the enemy is
        /// right of the player's X+32, otherwise (10,-12).
        /// </summary>
        public override void onCollision()
        {
            if (Position.X > (Game1.player.position.X + 32))
                Game1.player.DamagePlayer(10, new Vector2(-10, -12), 0);
            else
                Game1.player.DamagePlayer(10, new Vector2(10, -12), 0);
        }
        public override void ProjectileCollision(Projectile projectile)
        {
            // Hits on an enemy whose health is already 0 or less are ignored, and the projectile
            // is not consumed.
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
            // Frame above 0 means the post-landing animation is playing, timed in milliseconds of
            // game time.
            if (Frame > 0)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 200)
                {
                    Timer = 0;
                    Frame++;
                    // The grenade fires once per smash, on the step into frame 2, at 10 px
                    // horizontally along the facing direction with an upward Y of -9 to -7.
                    if (Frame == 2)
                    { Game1.playSoundCue("blank053", Position); Grenade_EnemySmashNShoot g = new Grenade_EnemySmashNShoot(); g.Position = Position; g.Velocity = new Vector2(10 * direction, Game1.RandomNumber.Next(-9, -6)); Game1.allGrenades.Add(g); }
                    // After frame 4 the head returns to idle and starts rising; this extra step
                    // plus Position += Velocity below moves it up 10 pixels on this update.
                    if (Frame > 4)
                    {
                        Frame = 0;
                        Velocity.Y = -5;
                        Position.Y += Velocity.Y;
                        Game1.playSoundCue("blank057", Position);
                    }
                }
            }
            else
            {
                // A drop needs the head idle, at rest and with no pending countdown, and the
                // player below it with X+32 strictly inside Position.X ±32; e.g. at Position.X 500
                // the player's X must lie between 436 and 500, exclusive.
                if (Frame == 0 && Velocity.Y == 0 && smashTimer <= 1 && ((Game1.player.position.X) + 32 > Position.X - 32) && ((Game1.player.position.X) + 32 < Position.X + 32) && Game1.player.position.Y > Position.Y)
                { Velocity.Y = 10; Game1.playSoundCue("blank018", Position); }
            }
            if (smashTimer > 0)
            {
                smashTimer -= gameTime.ElapsedGameTime.Milliseconds;
                if (smashTimer <= 0)
                {
                    Frame = 1;
                    Timer = 0;
                }
            }

            Position += Velocity;
            // Clamping the rising head at its start height and zeroing its speed re-arms the drop
            // check above.
            if (Position.Y < StartPosition.Y)
            {
                Position.Y = StartPosition.Y;
                Velocity.Y = 0;
            }
            // Only a falling head tests the grid, at the tile holding the point 32 pixels below
            // Position (row (Y+32)/64, column X/64); a value of 1 ends the drop.
            if (Velocity.Y > 0 && Game1.CurrentLevel.Grid_Collision[((int)Position.Y+32)/ 64, (int)Position.X/ 64] == 1)
            {
                // Snaps the head to the tile row; e.g. Y 300 gives (332/64)*64 - 24 = 296.
                Position.Y = (((int)Position.Y + 32) / 64) * 64 - 24;
                Velocity.Y = 0;
                smashTimer = 200;
                Game1.Camera.Shake(6f, 0.98f);
                Timer = 0;
                Game1.playSoundCue("blank052", Position);

                // Forty passes add 80 gray dust squares, one group at each side of the landing
                // point drifting outward (X velocity -3 to -1 on the left, 0 to 2 on the right)
                // and up by 1.
                for (int i = 0; i < 40; i++)
                {
                    int rand = Game1.RandomNumber.Next(100, 255);
                    Game1.particles.Add(new Particle(Position + new Vector2(-1 * 16, 32), new Vector2(Game1.RandomNumber.Next(-3, 0), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(rand, rand, rand), 1, "square", Game1.RandomNumber.Next(61, 75) + 0.03f, 20));
                    Game1.particles.Add(new Particle(Position + new Vector2(16, 32), new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(rand, rand, rand), 1, "square", Game1.RandomNumber.Next(61, 75) + 0.03f, 20));
                }
            }

            // Facing follows the player only while idle, so a grenade thrown during the animation
            // keeps the direction set before it began.
            if (Frame == 0)
            {
                if (Game1.player.position.X > Position.X)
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
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);
            // Each giblet gets a random X velocity of -10 to 9.9 and a Y of -4 to -3.1; only the
            // last argument differs, running 350 to 359.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 350));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 351));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 352));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 353));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 354));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 355));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 356));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 357));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 358));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 359));
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The chain's source height is the head's drop distance plus one, so the chain grows
            // as the head descends; e.g. 200 pixels below start draws 201 rows, one depth unit
            // behind the head.
            spriteBatch.Draw(chain, new Vector2((int)StartPosition.X, (int)StartPosition.Y - 40), new Rectangle(0, 0, 36, (int)Position.Y - (int)StartPosition.Y + 1), Color.White, 0, new Vector2(20, 0), 1, SpriteEffects.FlipVertically, Zdepth - 1f);
            // Frames are 32-pixel cells across the sheet, drawn at scale 4 around origin (16,24).
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 32, 0, 32, 32), Color.White, 0f, new Vector2(16, 24), 4, Se, Zdepth);
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Draws only the first frame, unflipped, with no chain.
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0*32, 32, 32), Color.White, 0f, new Vector2(16, 24), 4, SpriteEffects.None, Zdepth);
        }
        
    }
}
