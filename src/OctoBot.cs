/*
 * A hovering enemy patrols around its spawn point and fires an aimed laser. It fires when its
 * cooldown is spent, the player is far enough off on the emitter side and the enemy is on screen.
 * laserBeamOut steps Frame up to 5, and at Frame 4 it fixes the aim and starts laserAttackFrame.
 * That counter spawns beam bullets, then switches to laserBeamIn, which steps Frame back to 0.
 * Movement runs only while Frame is 0, so the enemy holds still through the attack. GridCollision
 * bounces it off solid tiles one axis at a time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace SYSAZA
{
    public class OctoBot : Enemy
    {
        /// <summary>
        /// hover is the first value, so a new OctoBot starts in hover.
        /// </summary>
        public enum Attacks
        {
            hover,
            bulletAttack,
            laserBeamOut,
            laserBeamIn,
        }
        /// <summary>
        /// Counted in Update calls, not milliseconds; Next's upper bound is exclusive, so the first
        /// shot waits 240 to 349 updates.
        /// </summary>
        int shootCoolDown = Game1.RandomNumber.Next(240, 350);
        int shots = 8;


        public Texture2D lasersCombined;
        public Texture2D laser;
        /// <summary>
        /// 0 means no laser is running. Once set to 1, it rises by one per Update; bullets spawn on
        /// counts 31 to 109 and the sequence ends at 120.
        /// </summary>
        public int laserAttackFrame = 0;

        /// <summary>
        /// The angle is fixed when the beam starts, so the laser keeps firing where the player was
        /// at that moment.
        /// </summary>
        public float laserRotation = 0;
        public Attacks currentAttack;

        private int shotTimer;

        public OctoBot(Vector2 pos)
        {
            Name = "OctoBot";
            Position = pos;
            StartPosition = pos;
            Velocity = new Vector2(-1.5f, 1f);
            Size = new Vector2(64, 64);
            // A random 0.00 to 0.99 is added so overlapping enemies get distinct depths.
            Zdepth = Constants.ENEMY + Game1.RandomNumber.Next(100) / 100f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/OctoBot/octobot-64x48-6");
            lasersCombined = Game1.content.Load<Texture2D>("Sprites/Enemies/OctoBot/laser-combine-76x46");
            laser = Game1.content.Load<Texture2D>("Sprites/Enemies/OctoBot/laser-27x11");
            Health = 30;
            DamageHeight = 0;
            direction = -1;
        }
        public override void onCollision()
        {
            // Knockback X points away from the enemy: when it is right of the player's centre
            // (position + 32), the push is -10.
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(2, new Vector2(-10f, -12f), 0);
            }
            else
            {
                Game1.player.DamagePlayer(2, new Vector2(10f, -12f), 0);
            }
        }
        public override void ProjectileCollision(Projectile projectile)
        {
            // Hits are ignored once Health is 0 or below; the DamageTimer of 60 makes Draw use the
            // damaged sprite row.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 60f;
                Health -= projectile.Power;
                projectile.MakeParticles(Position, 0);
                projectile.KillProjectile(0, 0);
            }
        }
        public override void Update(GameTime gameTime)
        {
            if(shootCoolDown > 0)
            {
                shootCoolDown--;
            }

            // The player must be over 150 pixels away on the emitter's side: the emitter is at
            // direction * -192, so it is on the left when direction is 1. Position must lie
            // strictly inside the camera view. Otherwise the cooldown stays at 0 and is rechecked
            // each update.
            if (shootCoolDown < 1)
            {
                if (Game1.player.position.X > Position.X + 150 && direction == -1 || Game1.player.position.X < Position.X - 150 && direction == 1)
                {
                    if (Position.X > Game1.Camera.ViewArea.Left)
                    {
                        if (Position.X < Game1.Camera.ViewArea.Right)
                        {
                            if (Position.Y > Game1.Camera.ViewArea.Top)
                            {
                                if (Position.Y < Game1.Camera.ViewArea.Bottom)
                                {
                                      Timer = 0f;
                                      Frame = 0;
                                      currentAttack = Attacks.laserBeamOut;
                                      shootCoolDown = Game1.RandomNumber.Next(250, 350);
                                }
                            }
                        }
                    }
                }
            }


            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Frame advances once per 125 ms. On the step from 4, the aim is taken and
            // laserAttackFrame starts. Frame is then clamped at 5 until the count hits 120.
            if (currentAttack == Attacks.laserBeamOut && Timer > 125f)
            {
                Timer = 0f;
                if (Frame == 4)
                {
                    laserAttackFrame = 1;
                    // This is the angle from the emitter point to the player's centre, with the X
                    // difference negated; e.g. a player straight below gives Atan2(0, negative) =
                    // pi.
                    laserRotation = (float)Math.Atan2(((int)Position.X + direction * -192 - ((int)Game1.player.position.X + 32)) * -1, ((int)Position.Y - ((int)Game1.player.position.Y + 32)));
                    Game1.CurrentLevel.LevelObjects.Add(new LaserTarget(Game1.player.position + new Vector2(32)));
                }
                    Frame++;
                if (Frame > 5)
                {
                    Frame = 5;
                }
            }
            // Closing steps Frame down every 125 ms; at 0 the state returns to hover and movement
            // resumes.
            if (currentAttack == Attacks.laserBeamIn && Timer > 125f)
            {
                Timer = 0f;
                Frame--;
                if (Frame == 0)
                {
                    currentAttack = Attacks.hover;
                }
            }

            if(currentAttack == Attacks.bulletAttack)
            {

                // Frame opens to 5 first. Then shotTimer adds up milliseconds, and each time it
                // passes 999 it resets and uses one shot, until shots reaches 0.
                if (Frame < 5)
                {
                    if (Timer > 125f)
                    {
                        Timer = 0f;
                        Frame++;
                    }
                }
                else
                {
                    if(shots > 0)
                    {
                        if (shotTimer < 1000)
                        {
                            shotTimer += gameTime.ElapsedGameTime.Milliseconds;
                        }
                        if(shotTimer > 999)
                        {
                            shotTimer = 0;
                            shots--;
                        }
                    }
                }
            }
 

            // This counts update ticks, not time. A bullet is added each tick from 31 through 109,
            // 79 in all, each at speed 24 along the fixed angle.
            if (laserAttackFrame > 0)
            {
                laserAttackFrame++;
                if(laserAttackFrame > 30 && laserAttackFrame < 110)
                {
                    Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(direction * -192, -4), AngleToVector(laserRotation) * 24));
                }
            }
            // Checked after the increment, so the beam closes on the tick the count reaches 120.
            if(laserAttackFrame == 120)
            {
                currentAttack = Attacks.laserBeamIn;
                Timer = 0f;
                laserAttackFrame = 0;
            }


            // y axis movement
            if (Position.Y < StartPosition.Y - 100 || Position.Y > StartPosition.Y + 100)
            {
                // Y is not clamped; the sign flips whenever it is outside the ±100 band around the
                // start.
                Velocity.Y *= -1;
            }



            //x axis movement
            if (Position.X > StartPosition.X + Radius || Position.X < StartPosition.X - Radius)
            {
                // X is clamped to the edge of the Radius band before the flip, so it cannot stay
                // outside and flip again next frame.
                if (Position.X > StartPosition.X + Radius)
                {
                    Position.X = StartPosition.X + Radius;
                }
                if (Position.X < StartPosition.X - Radius)
                {
                    Position.X = StartPosition.X - Radius;
                }
                Velocity.X *= -1;
            }


            if (Frame == 0)
            {
                // Velocity.X is applied negated, so a positive Velocity.X moves toward smaller X.
                // Each axis is moved and then resolved on its own.
                Position.X += Velocity.X * -1;
                GridCollision("x");
                Position.Y += Velocity.Y;
                GridCollision("y");
            }


            // Facing follows Velocity.X's sign; at zero, direction keeps its last value and the
            // sprite is unflipped.
            Se = SpriteEffects.None;
            if (Velocity.X > 0)//moving right
            {
                direction = 1;

                Se = SpriteEffects.FlipHorizontally;


            }
            else if (Velocity.X < 0)//moving left
            {
                direction = -1;

            }
            base.Update(gameTime);
        }
        /// <summary>
        /// Pushes the enemy out of tiles whose Grid_Collision value is 1, on the axis named by xy:
        /// "x" means X, and any other value means Y.
        /// </summary>
        public void GridCollision(String xy)
        {
            int height = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int width = Game1.CurrentLevel.Grid_Collision.GetLength(1);
            int startPointX;
            int endPointX;
            int startPointY;
            int endPointY;
            // Scans from one tile before to one after the tile holding Position, with the end
            // exclusive, clamped to the grid bounds.
            startPointX = (int)(Position.X / Game1.TileSize) - 1;
            endPointX = (int)(Position.X / Game1.TileSize) + 2;
            startPointY = (int)(Position.Y / Game1.TileSize) - 1;
            endPointY = (int)(Position.Y / Game1.TileSize) + 2;

            if (startPointX < 0)
                startPointX = 0;
            if (endPointX > width)
                endPointX = width;
            if (startPointY < 0)
                startPointY = 0;
            if (endPointY > height)
                endPointY = height;


            // The hitbox is a square of side 2 * Size.X centred on Position; Size.Y does not set
            // its height.
            Rectangle one = new Rectangle((int)Position.X - (int)Size.X, (int)Position.Y - (int)Size.Y, (int)Size.X * 2, (int)Size.X * 2);
            Rectangle two;

            for (int i = startPointY; i < endPointY; i++)
            {
                for (int j = startPointX; j < endPointX; j++)
                {

                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 1)
                    {

                        two = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (one.Intersects(two))
                        {
                            if (xy == "x")
                            {
                                // The push side comes from comparing Position with the tile's left
                                // edge. With TileSize 64 and column 5 (320 to 384), X 400 becomes
                                // 384 + 64 = 448 for Size 64.
                                if (Position.X > j * Game1.TileSize)//left
                                {

                                    Position.X = (j * Game1.TileSize) + Game1.TileSize + (int)Size.X;
                                    Velocity.X *= -1;
                                }
                                else//right
                                {

                                    Position.X = (j * Game1.TileSize) - (int)Size.X;
                                    Velocity.X *= -1;
                                }
                            }
                            else
                            {
                                if (Position.Y > i * Game1.TileSize)//top
                                {
                                    Position.Y = (i * Game1.TileSize) + Game1.TileSize + (int)Size.Y;
                                    Velocity.Y *= -1;
                                }
                                else//bottom
                                {
                                    Position.Y = (i * Game1.TileSize) - (int)Size.Y;
                                    Velocity.Y *= -1;
                                }
                            }
                            // Rebuilding the hitbox after each push lets later tiles in the scan
                            // test the corrected position.
                            one = new Rectangle((int)Position.X - (int)Size.X, (int)Position.Y - (int)Size.Y, (int)Size.X * 2, (int)Size.X * 2);
                        }
                    }
                }
            }

        }
        public override void Die()
        {
            // Seven giblets follow, each given a random vector with X from -10.0 to 9.9 and Y from
            // -4.0 to -3.1.
            Game1.GenerateCollectibles(Position, 5);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);


            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32,
                    Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 130));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 32,
                    Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 131));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32,
                    Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 132));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32,
                    Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 133));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32,
                    Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 134));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32,
                    Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 135));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32,
                    Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 136));
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            spriteBatch.Draw(Sprite, pos - new Vector2(0, 0), new Rectangle(Frame * 64, 0, 64, 48), Color.White, 0f, new Vector2(32, 24), 4.00f, SpriteEffects.None, Zdepth);

        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Frames are 64-wide columns. Row 0 is normal, and row 48 is used while DamageTimer is
            // positive. Scale 4 with origin (32,24) centres a 256x192 image.
            if (DamageTimer > 0)
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(0, 0), new Rectangle(Frame * 64, 48, 64, 48), Color.White, 0f, new Vector2(32, 24), 4.00f, Se, Zdepth);
            else
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(0, 0), new Rectangle(Frame * 64, 0, 64, 48), Color.White, 0f, new Vector2(32, 24), 4.00f, Se, Zdepth);
            
            // Next(10) > 1 holds for 8 of 10 values, so the overlays skip about one draw in five,
            // with alpha random from 0.50 to 0.99.
            if (Game1.RandomNumber.Next(10) > 1)
            {
                // The combined sprite appears from count 11. The beam appears from 31, the count
                // at which Update starts spawning bullets.
                if (laserAttackFrame > 10)
                {
                    SpriteEffects reverse = SpriteEffects.None;
                    if (Velocity.X < 0)
                    {
                        reverse = SpriteEffects.FlipHorizontally;
                    }
                    spriteBatch.Draw(lasersCombined, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(0, 4), null, Color.White * (Game1.RandomNumber.Next(50, 100)/ 100f), 0f, new Vector2(55, 23), 4f, reverse, Zdepth + .23f);
                }
                if(laserAttackFrame > 30)
                {
                    // The beam starts at the bullets' emitter offset and is stretched 100 by 4
                    // from origin (0,5), rotated by laserRotation minus pi/2.
                    spriteBatch.Draw(laser, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(direction * -192, -4), null, Color.White * (Game1.RandomNumber.Next(50, 100) / 100f), (float)(laserRotation - Math.PI / 2), new Vector2(0, 5), new Vector2(100, 4), SpriteEffects.None, Zdepth + .24f);
                }
            }
          

        }
    }
}
