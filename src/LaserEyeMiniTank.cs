/*
 * An enemy that patrols left and right around its start point, then stops and sweeps rotating
 * lasers when it is near the camera centre. Update runs a three-state machine (walk, turn, shoot)
 * driven by the inherited Timer and Frame, and Draw reads the same state, Frame and baseRot to
 * choose sprite cells and beam angles. During shoot, frames 0 to 5 are a wind-up; from frame 6
 * every update adds laserCount Bullet_E_Laser projectiles to Game1.allProjectiles, and from frame
 * 7 Draw renders matching beams. Die pauses the shared global laser loop sound and spawns pickups,
 * an explosion and ten giblets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class LaserEyeMiniTank : Enemy
    {
        /// <summary>
        /// The walk and turn values, 0 and 1, are used as sprite-sheet row indices in the non-shoot
        /// branch of Draw; shoot has its own drawing branch.
        /// </summary>
        public enum Animations
        {
            walk,
            turn,
            shoot
        }

        /// <summary>
        /// Beams per volley, spaced by integer 360 / laserCount degrees: 4 gives 90, but 7 gives
        /// 51, leaving a 3-degree gap. With 0 the loops never run, so nothing is fired or drawn.
        /// </summary>
        public int laserCount = 4; 
        /// <summary>
        /// Degrees added to baseRot on every Update call during firing, not scaled by elapsed time,
        /// so the sweep speed follows the update rate.
        /// </summary>
        public float rotationSpeed = 0.3f; 
        public Animations CurrentAnimation; 
        /// <summary>
        /// Update and Draw use only laser and eye from these textures.
        /// </summary>
        public Texture2D laser, eye, laserLight1, greenOverlay1, greenOverlay2;
        public int laserLength = 256; 
        /// <summary>
        /// Angle in degrees of beam 0. It is reset to 45 when a shoot cycle reaches frame 1, then
        /// grows by rotationSpeed. Update and Draw share it so bullets and drawn beams line up.
        /// </summary>
        public float baseRot;
        public LaserEyeMiniTank(Vector2 position)
        {
            Name = "LaserEyeMiniTank"; 
            Position = position; 
            Size = new Vector2(64, 128); 
            // Next(1000) / 100f adds 0 to 9.99 in 0.01 steps, so overlapping tanks rarely share a
            // layer depth.
            Zdepth = 60 + (Game1.RandomNumber.Next(1000) / 100f); 
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/LaserEyeMiniTank/eyeBase-48x32-moving-turning"); 
            eye = Game1.content.Load<Texture2D>("Sprites/Enemies/LaserEyeMiniTank/eye-17x17-3"); 
            laser = Game1.content.Load<Texture2D>("Sprites/Enemies/LaserEyeMiniTank/eyeLaserBase-12x1"); 
            laserLight1 = Game1.content.Load<Texture2D>("Sprites/Enemies/LaserEyeMiniTank/eyeLaserOverlay-1x12"); 
            greenOverlay1 = Game1.content.Load<Texture2D>("Sprites/Enemies/LaserEyeMiniTank/eyeBallLightOverlay-42x42-flicker"); 
            greenOverlay2 = Game1.content.Load<Texture2D>("Sprites/Enemies/LaserEyeMiniTank/eyeBallLightOverlay1-100x100"); 
            // Anchor for the patrol range that the walk state checks against Radius.
            StartPosition = position;
            // 1 moves right, unflipped; -1 moves left and flips the body sprite.
            direction = 1;
            Se = SpriteEffects.None;
            Health = 30;
        }

        public override void onCollision()
        {
            // Knocks the player away from the tank: if the tank is right of the player's x + 32,
            // the push is (-10, -12); otherwise it is (10, -12).
            if (Position.X > Game1.player.position.X + 32)
                Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
            else
                Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // Once Health is zero or below, hits are ignored and the projectile is not consumed.
            if(Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 60;
                Health -= projectile.Power;
                projectile.KillProjectile(0, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Each state compares Timer with its own threshold and sets it to 0 when it advances,
            // so time beyond the threshold is dropped.
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if(CurrentAnimation == Animations.shoot)
            {
                // Shoot frames advance every 100 ms.
                if(Timer > 100)
                {
                    Timer = 0;
                    Frame++;
                    // Only a fresh volley from frame 0 resets the angle. The loop back to frame 7
                    // skips this, so rotation carries on.
                    if(Frame == 1)
                        baseRot = 45; 
                    if(Frame == 4)
                    {
                        // The loop sound is one global instance, so it is resumed, not restarted.
                        if(Game1.Globals.laserRunningSFX.IsPaused)
                            Game1.Globals.laserRunningSFX.Resume();
                    }

                    // After frame 20, a tank still inside the 600 by 320 box around the camera
                    // centre loops to frame 7 and keeps firing without a wind-up. Otherwise it
                    // walks again. Walk uses a wider 620 by 340 box, so a tank 610 px from centre
                    // walks, starts shooting, runs one full cycle, walks two frames, and shoots
                    // again.
                    if(Frame > 20)
                    {
                        if(Position.X > Game1.Camera.Center.X - 600
                            && Position.X < Game1.Camera.Center.X + 600
                            && Position.Y > Game1.Camera.Center.Y - 320
                            && Position.Y < Game1.Camera.Center.Y + 320)
                        {
                            Frame = 7; 
                            if(Game1.Globals.laserRunningSFX.IsPaused)
                                Game1.Globals.laserRunningSFX.Resume();
                        }else{
                            Frame = 0; 
                            CurrentAnimation = Animations.walk; 

                            if(Game1.Globals.laserRunningSFX.IsPlaying)
                                Game1.Globals.laserRunningSFX.Pause();
                        }
                    }
                }

                // if long enough delay has passed, rotate lasers and fire
                if(Frame > 5)
                {
                    baseRot += rotationSpeed; 
                    for (int i = 0; i < laserCount; i++)
                    {
                        // With 4 lasers and baseRot 45.3 the angles are 45.3, 135.3, 225.3 and
                        // 315.3.
                        float angle = baseRot + 0 + i * (360 / laserCount);
                        // Odd counts rotate back by half the spacing: 3 lasers shift by 360/3/2 =
                        // 60 degrees.
                        if(laserCount % 2 == 1)
                        {
                            // Spawned 44 px above the truncated position, with velocity being the
                            // AngleToVector direction times 24 and Power 10.
                            Bullet_E_Laser bullet = new Bullet_E_Laser(new Vector2((int)Position.X, (int)Position.Y - 44), AngleToVector(MathHelper.ToRadians(angle - (360/laserCount/2))) * 24);
                            bullet.Power = 10; 
                            Game1.allProjectiles.Add(bullet);
                        }else{
                            Bullet_E_Laser bullet = new Bullet_E_Laser(new Vector2((int)Position.X, (int)Position.Y - 44), AngleToVector(MathHelper.ToRadians(angle)) * 24);
                            bullet.Power = 10; 
                            Game1.allProjectiles.Add(bullet); 
                        }
                    }
                }
            }

            else if(CurrentAnimation == Animations.turn)
            {
                // Turn shows frames 0 and 1 for 80 ms each. The tank does not move here, and
                // direction flips only when the turn ends.
                if(Timer > 80)
                {
                    Timer = 0; 
                    Frame++;

                    if(Frame > 1)
                    {
                        Frame = 0; 
                        CurrentAnimation = Animations.walk;
                        direction = direction * -1; 
                    }
                }
            }

            else if (CurrentAnimation == Animations.walk)
            {
                // One pixel per update in the facing direction, independent of elapsed time.
                Position.X = Position.X + ((int)direction);
                // Walk frames advance every 60 ms. Each time Frame wraps to 0, the camera box is
                // checked to decide whether to start shooting.
                if(Timer > 60)
                {
                    Timer = 0; 
                    Frame++;

                    if(Frame > 1)
                    {
                        Frame = 0;
                        if(Position.X > Game1.Camera.Center.X - 620
                            && Position.X < Game1.Camera.Center.X + 620 
                            && Position.Y > Game1.Camera.Center.Y - 340 
                            && Position.Y < Game1.Camera.Center.Y + 340)
                        {
                            CurrentAnimation = Animations.shoot; 
                            Game1.playSoundCue("lifter_crosshairblast", Position); 
                        }
                    }
                }

                if (Position.X > StartPosition.X + Radius
                    || Position.X < StartPosition.X - Radius)
                {
                    MathHelper.Clamp(Position.X, StartPosition.X - Radius, StartPosition.X + Radius); 
                    // Frame and Timer reset so the turn starts at its first cell. Because
                    // direction flips after the turn, the next walk step moves the tank back
                    // toward the range.
                    CurrentAnimation = Animations.turn;
                    Frame = 0; 
                    Timer = 0; 
                }
            }

            // Recomputed every update so the flip always matches the current direction.
            Se = SpriteEffects.None; 
            if (direction == -1)
                Se = SpriteEffects.FlipHorizontally;

            base.Update(gameTime);
        }

        public override void Die()
        {
            // The shared loop sound would otherwise keep running after this tank is gone.
            if (Game1.Globals.laserRunningSFX.IsPlaying)
                Game1.Globals.laserRunningSFX.Pause();

            Game1.GenerateCollectibles(Position, 5); 
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(this.Position));
            Game1.playSoundCue("explosion_grenadeNova", this.Position);

            // The ten giblets differ only in their final argument, 370 to 379. Each gets an x
            // velocity of -10 to 9.9 and a y velocity of -8 to -3.1, from Next's exclusive upper
            // bound divided by 10.
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, (Game1.RandomNumber.Next(-80, -30)) / 10f), 32, 32,
                       (Game1.RandomNumber.Next(-18, 18)), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 370));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, (Game1.RandomNumber.Next(-80, -30)) / 10f), 32, 32,
                       (Game1.RandomNumber.Next(-18, 18)), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 371));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, (Game1.RandomNumber.Next(-80, -30)) / 10f), 32, 32,
                       (Game1.RandomNumber.Next(-18, 18)), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 372));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, (Game1.RandomNumber.Next(-80, -30)) / 10f), 32, 32,
                       (Game1.RandomNumber.Next(-18, 18)), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 373));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, (Game1.RandomNumber.Next(-80, -30)) / 10f), 32, 32,
                       (Game1.RandomNumber.Next(-18, 18)), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 374));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, (Game1.RandomNumber.Next(-80, -30)) / 10f), 32, 32,
                       (Game1.RandomNumber.Next(-18, 18)), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 375));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, (Game1.RandomNumber.Next(-80, -30)) / 10f), 32, 32,
                       (Game1.RandomNumber.Next(-18, 18)), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 376));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, (Game1.RandomNumber.Next(-80, -30)) / 10f), 32, 32,
                       (Game1.RandomNumber.Next(-18, 18)), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 377));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, (Game1.RandomNumber.Next(-80, -30)) / 10f), 32, 32,
                       (Game1.RandomNumber.Next(-18, 18)), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 378));
            Game1.giblets.Add(new Giblet((Position + new Vector2(0, 0)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, (Game1.RandomNumber.Next(-80, -30)) / 10f), 32, 32,
                       (Game1.RandomNumber.Next(-18, 18)), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 379));
        }

        public override void Draw(SpriteBatch spriteBatch) 
        {
            // While shooting, the body uses the fixed cell at (0, 0) instead of an animated one.
            if(CurrentAnimation == Animations.shoot)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(0, 0, 48, 32), Color.White, 0, new Vector2(24, 16), 4, Se, Zdepth);


                // Frames 1, 3 and 5 use cell 0, and frames 0, 2 and 4 use cell 1, so the eye
                // alternates during the wind-up. From frame 6 it stays on cell 2. Cells are 17 px
                // wide.
                int eyeCell = 2;
                if (Frame == 1 || Frame == 3 || Frame == 5)
                    eyeCell = 0;
                if (Frame == 0 || Frame == 2 || Frame == 4)
                    eyeCell = 1;

                //DRAW EYE
                if (direction == 1)
                    spriteBatch.Draw(eye, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(eyeCell * 17, 0, 17, 17), Color.White, 0, new Vector2(9, 20), 4, SpriteEffects.None, Zdepth + 1);
                else
                    spriteBatch.Draw(eye, new Vector2((int)Position.X + 4, (int)Position.Y), new Rectangle(eyeCell * 17, 0, 17, 17), Color.White, 0, new Vector2(9, 20), 4, SpriteEffects.None, Zdepth + 1);

                // Beams appear from frame 7, one frame after bullets start spawning at frame 6.
                if(Frame > 6)
                {
                    //DRAW LASERS
                    for (int i = 0; i < laserCount; i++)
                    {
                        float angle = baseRot + i * (360 / laserCount);
                        // Each beam starts 24 px behind the eye centre along its angle. It pivots
                        // on origin (6, 0) and is stretched by (4, 1500). Opacity is redrawn per
                        // frame between 0.5 and 1.49 from Next(150), so the beams flicker.
                        spriteBatch.Draw(laser, new Vector2((int)Position.X, (int)Position.Y - 44) + AngleToVector(MathHelper.ToRadians(angle)) * -24, null, Color.White * ((50 + Game1.RandomNumber.Next(150)) / 100f), MathHelper.ToRadians(angle), new Vector2(6, 0), new Vector2(4, 1500), SpriteEffects.None, Zdepth + 0.24f);
                    }
                }


            }else{
                // Column is Frame × 48 and row is the state value × 32, so walk is row 0 and turn
                // row 1. The eye uses the matching 17 px row at depth Zdepth - 1, whereas the
                // shoot branch draws it at Zdepth + 1.
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 48, ((int)CurrentAnimation) * 32, 48, 32), Color.White, 0, new Vector2(24, 16), 4, Se, Zdepth);
                if (direction == 1)
                    spriteBatch.Draw(eye, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(0, ((int)CurrentAnimation) * 17, 17, 17), Color.White, 0, new Vector2(9, 20), 4, SpriteEffects.None, Zdepth - 1);
                else
                    spriteBatch.Draw(eye, new Vector2((int)Position.X + 4, (int)Position.Y), new Rectangle(0, ((int)CurrentAnimation) * 17, 17, 17), Color.White, 0, new Vector2(9, 20), 4, SpriteEffects.None, Zdepth - 1);

            }
        }

        /// <summary>
        /// Draws only the first body cell, unflipped, at a caller-given position, with no eye or
        /// beams.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 48, 32), Color.White, 0, new Vector2(24, 16), 4, SpriteEffects.None, Zdepth);
        }
    }
}
