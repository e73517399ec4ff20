/*
 * Flying enemy that drifts around its spawn point, bounces off solid tiles and every so often
 * stops to fire a fixed-angle laser at the player. Update drives all of it from counters:
 * shootCoolDown, counted in updates, decides when to try a shot, and laserTimer, in milliseconds,
 * runs the shot. Frame doubles as the state: 1 is moving, 2 is firing and 0 is paused at a patrol
 * edge, and the body only moves while Frame is 1. The damage comes from Bullet_E_Laser projectiles
 * added on every update of the firing phase, while Draw only renders the beam texture.
 * laserPullOut and laserPutBack are raised and used up within the same Update pass to start and
 * end a shot.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    public class LaserEye : Enemy
    {
        /// <summary>
        /// laser is the beam strip drawn while a shot is live; prop is the propeller sheet drawn
        /// above the body.
        /// </summary>
        public Texture2D laser, prop;
        /// <summary>
        /// laserTimer counts a shot down from 1500 ms; laserRotation is the aim angle, set once
        /// when the shot starts.
        /// </summary>
        public float laserTimer, laserRotation;
        /// <summary>
        /// Horizontal scale of the beam sprite in Draw, raised in steps of 50 to a cap of 250.
        /// </summary>
        public int laserLength;
        /// <summary>
        /// Counted in updates, not milliseconds, so the first attempt comes 90 updates after spawn.
        /// It sits at 0 from a shot's start until laserPutBack schedules the next one.
        /// </summary>
        int shootCoolDown = 90;
        bool laserPutBack, laserPullOut;
        /// <summary>
        /// Propeller animation frame 0..9 and its millisecond accumulator.
        /// </summary>
        int propFrame;
        float propTimer;
        public LaserEye(Vector2 pos):base()
        {
            Name = "LaserEye";
            Position = pos;
            StartPosition = pos;
            // Per-update step. The sign of X is also the facing and picks the muzzle side, since 8
            // * Velocity.X puts the muzzle 12 px left or right of centre.
            Velocity = new Vector2(1.5f,1.5f);
            Size = new Vector2(64, 64);
            // Adds a random 0 to 9.99 to the enemy depth so overlapping eyes sort in a fixed but
            // varied order.
            Zdepth = Constants.ENEMY + ((float)Game1.RandomNumber.Next(1000)/100);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/LaserEye/eyeBot-22x15");
            prop = Game1.content.Load<Texture2D>("Sprites/Enemies/LaserEye/propeller-24x5-10");
            Health = 20;
            DamageHeight = 0;
            // Frame 1 is the moving state, so the eye starts patrolling at once.
            Frame = 1;
            laser = Game1.content.Load<Texture2D>("Sprites/Enemies/OctoBot/laser-27x11");
        }
        public override void onCollision()
        {
            // Knockback points away from the eye, measured from the player's centre (position +
            // 32): an eye to the right of that centre pushes the player left with -10 and up with
            // -12.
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
            // Hits are ignored once Health is 0 or less.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                // While DamageTimer is above 0, Draw uses the second sprite row.
                DamageTimer = 60;
                Health -= projectile.Power;
                projectile.MakeParticles(Position, 0);
                projectile.KillProjectile(0, 0);
            }
        }
        public override void Update(GameTime gameTime)
        {
            if (shootCoolDown > 0)
            {
                shootCoolDown--;
                if (shootCoolDown < 1)
                {
                    // A shot is only tried when the eye faces the player and its centre lies
                    // strictly inside the camera view. Any failed check sets the cooldown to 5 and
                    // retries 5 updates later.
                    if ((Velocity.X > 0 && Game1.player.position.X > Position.X) || (Velocity.X < 0 && Game1.player.position.X < Position.X))
                    {
                        if (Position.X > Game1.Camera.ViewArea.Left)
                        {
                            if (Position.X < Game1.Camera.ViewArea.Right)
                            {
                                if (Position.Y > Game1.Camera.ViewArea.Top)
                                {
                                    if (Position.Y < Game1.Camera.ViewArea.Bottom)
                                    {
                                        laserPullOut = true;
                                        laserLength = 0;
                                        laserTimer = 0;
                                    }
                                    else{ shootCoolDown = 5; }
                                }
                                else{ shootCoolDown = 5; }
                            }
                            else{ shootCoolDown = 5; }
                        }
                        else{ shootCoolDown = 5; }
                    }
                    else{ shootCoolDown = 5; }
                }
            }
            // The propeller advances one frame each time more than 80 ms have built up, wrapping
            // after frame 9.
            propTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (propTimer > 80)
            {
                propTimer = 0;
                propFrame++;
                if (propFrame > 9) { propFrame = 0; }
            }
            if (laserTimer > 0)
            {
                laserTimer -= gameTime.ElapsedGameTime.Milliseconds;
                // The first 750 ms of the 1500 ms shot are a wind-up with Frame 2 held and no
                // beam. Past that point each update runs the steps below.
                if (laserTimer < 750)
                {
                    // Starting from 0, the beam reaches full length 250 after five updates.
                    if (laserLength < 250)
                    {
                        laserLength += 50;
                    }
                    // Both the grow and shrink steps can apply in one update.
                    if (laserTimer < 200 && laserLength > 0)
                    {
                        laserLength -= 50;
                    }
                    // One projectile per update leaves the muzzle along the fixed aim, with the
                    // vector from AngleToVector scaled by 24.
                    Game1.allProjectiles.Add(new Bullet_E_Laser(Position + new Vector2(8 * Velocity.X, 0), AngleToVector(laserRotation) * 24));
                    // The last decrement that takes the timer to 0 or below ends the shot. Draw
                    // stops drawing the beam on that same update because laserTimer is no longer
                    // positive.
                    if (laserTimer <= 0) { laserPutBack = true; }
                }
            }
            if (laserPutBack)
            {
                Frame = 1;
                laserPutBack = false;
                // Next's upper bound is exclusive, so the next shot waits 120 to 239 updates.
                shootCoolDown = Game1.RandomNumber.Next(120, 240);
            }
            else if (laserPullOut)
            {
                // The aim comes from the muzzle to the player's centre, with both points truncated
                // to whole pixels. Atan2 takes the negated X difference first and the Y difference
                // second. Example: a player centre 100 px to the right at the same height gives
                // Atan2(100, 0) = π/2.
                laserRotation = (float)Math.Atan2((((int)Position.X + 8*Velocity.X - ((int)Game1.player.position.X + 32)) * -1), (int)Position.Y - ((int)Game1.player.position.Y + 32));
                laserPullOut = false;
                // The angle is not updated again, so the beam keeps this direction for the whole
                // shot.
                laserTimer = 1500;
                Frame = 2;
                Game1.playSoundCue("lifter_crosshairblast", Position);
                // The marker sits where the player's centre was when the aim was taken.
                Game1.CurrentLevel.LevelObjects.Add(new LaserTarget(Game1.player.position + new Vector2(32)));
            }
            // Ends the edge pause after 250 ms by reversing X and going back to moving.
            if (Timer > 0)
            {
                Timer -= gameTime.ElapsedGameTime.Milliseconds;
                if (Timer <= 0) 
                {
                    Velocity.X *= -1;
                    Frame = 1;
                }
            }
            // Clamps X to within Radius of the spawn point and starts the 250 ms pause in Frame 0.
            if (Position.X > StartPosition.X + Radius || Position.X < StartPosition.X - Radius)
            {
                if (Position.X > StartPosition.X + Radius) { Position.X = StartPosition.X + Radius; }
                if (Position.X < StartPosition.X - Radius) { Position.X = StartPosition.X - Radius; }
                Frame = 0;
                Timer = 250;
            }
            // The vertical range is ±128 px around the spawn point. Y is reversed but not clamped,
            // so the next moving update carries the eye back inside.
            if (Position.Y > StartPosition.Y + 128 || Position.Y < StartPosition.Y - 128)
            {
                Velocity.Y *= -1;
            }
            // Y moves and is resolved before X, each with its own collision pass, so every
            // push-out is along the axis that just moved.
            if (Frame == 1)
            {
                Position.Y += Velocity.Y;
                GridCollision("y");
                Position.X += Velocity.X;
                GridCollision("x");
            }
            // At zero horizontal speed the last flip is kept.
            if (Velocity.X < 0)
            {
                Se = SpriteEffects.FlipHorizontally;
            }
            else if (Velocity.X > 0)
            {
                Se = SpriteEffects.None;
            }
            base.Update(gameTime);
        }
        /// <summary>
        /// Pushes the eye out of solid tiles along one axis ("x" or "y") and reverses velocity on
        /// that axis.
        /// </summary>
        public void GridCollision(string xy)
        {
            int er = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int ec = Game1.CurrentLevel.Grid_Collision.GetLength(1);
            // Scans a 3x3 block of tiles around the eye's tile. Example: Position.X / TileSize =
            // 5.7 gives columns 4 to 6, since max is exclusive.
            int minC = (int)(Position.X / Game1.TileSize) -1;
            int maxC = (int)(Position.X / Game1.TileSize) +2;
            int minR = (int)(Position.Y / Game1.TileSize) -1;
            int maxR = (int)(Position.Y / Game1.TileSize) +2;
            // Clamping to 0 and to the grid size keeps the indices in range near the level edges.
            if (minC < 0) { minC = 0; }
            if (maxC > ec) { maxC = ec; }
            if (minR < 0) { minR = 0; }
            if (maxR > er) { maxR = er; }
            // Box centred on Position, matching the centre-based origin used when drawing.
            Rectangle LocalBounds = new Rectangle((int)(Position.X) - ((int)Size.X / 2), (int)(Position.Y) - ((int)Size.Y / 2), (int)Size.X, (int)Size.X);
            Rectangle GridBoxBounds = new Rectangle();
            for (int r = minR; r < maxR; r++)
            {
                for (int c = minC; c < maxC; c++)
                {
                    // Grid_Collision is indexed [row, column], and 1 marks a solid tile.
                    if (Game1.CurrentLevel.Grid_Collision[r, c] == 1)
                    {
                        GridBoxBounds = new Rectangle(c * Game1.TileSize, r * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (LocalBounds.Intersects(GridBoxBounds))
                        {
                            if (xy == "x")
                            {
                                // Which side of the tile the centre lies on picks the side to snap
                                // to. Example: for column c, a centre right of the tile's left
                                // edge gives X = (c + 1) * TileSize + 32.
                                if (Position.X > c * Game1.TileSize)
                                {
                                    Position.X = c * Game1.TileSize + Game1.TileSize + ((int)Size.X / 2);
                                    Velocity.X *= -1;
                                }
                                else
                                {
                                    Position.X = c * Game1.TileSize - ((int)Size.X / 2);
                                    Velocity.X *= -1;
                                }

                            }
                            else
                            {
                                if (Position.Y > r * Game1.TileSize)
                                {
                                    Position.Y = r * Game1.TileSize + Game1.TileSize + ((int)Size.Y / 2);
                                    Velocity.Y *= -1;
                                }
                                else
                                {
                                    Position.Y = r * Game1.TileSize - ((int)Size.Y / 2);
                                    Velocity.Y *= -1;
                                }
                            }
                            // Rebuilding the box lets later tiles in the same scan test the
                            // corrected position.
                            LocalBounds = new Rectangle((int)(Position.X) - ((int)Size.X / 2), (int)(Position.Y) - ((int)Size.Y / 2), (int)Size.X, (int)Size.X);
                        }
                    }
                }
            }
        }
        public override void Die()
        {
            Game1.GenerateCollectibles(Position, 5);
            Alive = false;
            // No new explosion is added while 10 or more are already active.
            if (Game1.explosions.Count < 10)
            {
                Game1.explosions.Add(new Explosion_NovaSmall(Position));
            }
            Game1.playSoundCue("explosion_grenadeNova", Position);
            // Six pieces each get a random X velocity from -10 to 9.9 and a Y velocity from -4 to
            // -3.1.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((Game1.RandomNumber.Next(-100, 100)) / 10f, (Game1.RandomNumber.Next(-40,-30)) / 10f), 44, 44, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000, 150));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((Game1.RandomNumber.Next(-100, 100)) / 10f, (Game1.RandomNumber.Next(-40,-30)) / 10f), 44, 44, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000, 151));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((Game1.RandomNumber.Next(-100, 100)) / 10f, (Game1.RandomNumber.Next(-40,-30)) / 10f), 52, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000, 152));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((Game1.RandomNumber.Next(-100, 100)) / 10f, (Game1.RandomNumber.Next(-40,-30)) / 10f), 32, 28, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000, 153));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((Game1.RandomNumber.Next(-100, 100)) / 10f, (Game1.RandomNumber.Next(-40,-30)) / 10f), 52, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000, 154));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((Game1.RandomNumber.Next(-100, 100)) / 10f, (Game1.RandomNumber.Next(-40,-30)) / 10f), 48, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000, 155));
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 poss)
        {
            // Draws the column of Frame 1 at the given point, unflipped and undamaged, at four
            // times size centred on the frame.
            spriteBatch.Draw(Sprite, new Vector2((int)poss.X, (int)poss.Y) - new Vector2(0, 0), new Rectangle(22, 0, 22, 15), Color.White, 0, new Vector2(11, 8), 4, SpriteEffects.None, Zdepth);
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // While damaged, the body and the propeller both draw from their second rows.
            if(DamageTimer > 0f){
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(0, 0), new Rectangle(Frame * 22, 15, 22, 15), Color.White, 0, new Vector2(11, 8), 4, Se, Zdepth);
                // The propeller sits 36 px above the body centre, drawn just in front of it.
                spriteBatch.Draw(prop, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(0, 36), new Rectangle(propFrame * 24, 5, 24, 5), Color.White, 0, new Vector2(12, 3), 4, Se, Zdepth + 0.01f);
            }
            else
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(0, 0), new Rectangle(Frame * 22, 0, 22, 15), Color.White, 0, new Vector2(11, 8), 4, Se, Zdepth);
                spriteBatch.Draw(prop, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(0, 36), new Rectangle(propFrame * 24, 0, 24, 5), Color.White, 0, new Vector2(12, 3), 4, Se, Zdepth + 0.01f);
            }
            
            if (laserTimer > 0) 
            {
                // The beam starts at the muzzle, rotated by the aim minus a quarter turn, and is
                // stretched by laserLength along its length.
                spriteBatch.Draw(laser, Position + new Vector2(8*Velocity.X, 2), new Rectangle(0, 0, 9, 145), Color.White, laserRotation - MathHelper.PiOver2, new Vector2(0, 5.5f), new Vector2(laserLength, 4), SpriteEffects.None, Zdepth + 0.1f);
            }
        }
    }
}
