/*
 * A timed helper that hovers near the player and fires laser bursts at the closest visible enemy,
 * exploding when its 20-second life runs out. Update counts lifeCounter down in milliseconds.
 * While laserTimer is 0 or less, it steers toward a point beside the player and, after a cooldown
 * counted in updates, picks a target, which sets laserRotation and laserTimer. While laserTimer
 * stays above 100, each update adds a laser projectile along laserRotation, built with
 * AngleToVector. Draw shows the hovering sprite, a flickering beam while laserTimer is positive,
 * and a blink frame in short windows as life nears its end.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

namespace SYSAZA
{
    /// <summary>
    /// Gives player defense against enemies by shooting destructive rays at nearby enemies.
    /// </summary>
    public class ZapperBuddy : LevelObject
    {
        //-------Zapper Buddy
        public Texture2D laser;
        /// <summary>
        /// A point 32 right of and 64 above the player, recomputed on every movement update.
        /// </summary>
        private Vector2 desiredPosition;
        /// <summary>
        /// Updates left before randomVelocity is re-rolled.
        /// </summary>
        private int desPosTimer;
        /// <summary>
        /// Set to 1000 on firing and reduced by twice the elapsed milliseconds, so a burst lasts
        /// about 500 ms; while it is above 0 the buddy neither moves nor retargets.
        /// </summary>
        public int laserTimer;
        /// <summary>
        /// Angle in radians where 0 points up and positive values turn clockwise on screen,
        /// matching AngleToVector.
        /// </summary>
        public float laserRotation;
        /// <summary>
        /// Drift added at half strength on each movement update; each component lies between -2.0
        /// and 1.9.
        /// </summary>
        private Vector2 randomVelocity = Vector2.Zero;
        /// <summary>
        /// Counts movement updates between target searches.
        /// </summary>
        private int shootCoolDown = 20;
        /// <summary>
        /// Remaining life in milliseconds; 20000 gives 20 seconds.
        /// </summary>
        private int lifeCounter = 20000;

        /// <summary>
        /// Gives player defense against enemies by shooting destructive rays at nearby enemies.
        /// </summary>
        /// <param name="position"></param>
        public ZapperBuddy(Vector2 position)
        {
            Name = "zapperBuddy";
            Position = position;
            Size = new Vector2(64, 64);
            Velocity.X = 0f;
            // Random depth from 80 to 89.99.
            Zdepth = 80 + (Game1.RandomNumber.Next(1000) / 100f);
            Sprite = Game1.content.Load<Texture2D>(@"Sprites/LevelObjects/ZapperBuddy/zapperBuddy-30x30-5");
            laser = Game1.content.Load<Texture2D>(@"Sprites/LevelObjects/ZapperBuddy/laser");
        }

        /// <summary>
        /// Collisions have no effect
        /// </summary>
        /// <param name="xy"></param>
        public override void onCollision(string xy)
        {
        }

        /// <summary>
        /// Moves toward a position near the player until it finds an enemy within range.
        /// Then, it locks onto the cloest enemy, activates lazer and instantly eliminates it.
        /// Despawns player assist after a limited amount of time passes.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            lifeCounter -= gameTime.ElapsedGameTime.Milliseconds;
            if (lifeCounter < 1)
            {
                Die();
            }
            // Inside the 50 ms window just above 3000 ms of remaining life, a sequence of cues
            // separated by 700 ms is played.
            if (lifeCounter > 3000 && lifeCounter < 3050)
            {
                string[] sfx = { "blank037", "blank037", "blank037", "blank037", "blank037" };
                Game1.playSounds(sfx, new List<int> { 700, 700, 700, 700 });
            }
            if (laserTimer > 0)
            {
                laserTimer -= gameTime.ElapsedGameTime.Milliseconds * 2;
            }
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 90)
            {
                Timer = 0;
                Frame++;
                // The idle animation cycles 0, 1, 2; frames 3 and 4 are reached only after firing
                // sets Frame to 3, which then steps to 4 and wraps to 0 at 5.
                if (Frame == 3)
                {
                    Frame = 0;
                }
                if (Frame > 4)
                {
                    Frame = 0;
                }
            }

            // Above 100, the laser adds one projectile per update moving 25 per update toward the
            // target; starting from 1000, that lasts until the timer falls to 100, about 450 ms.
            if (laserTimer > 100)
            {
                Game1.allProjectiles.Add(new Bullet_P_ZapperBuddyLaser(Position, AngleToVector(laserRotation) * 25));
            }

            // Movement and targeting happen only after the burst has fully ended.
            if (laserTimer < 1)
            {
                //update desired position
                if (desPosTimer > 0)
                {
                    desPosTimer--;
                }
                else
                {
                    desPosTimer = Game1.RandomNumber.Next(30, 60);
                    randomVelocity = new Vector2(Game1.RandomNumber.Next(-20, 20) / 10f, Game1.RandomNumber.Next(-20, 20) / 10f);
                }
                desiredPosition = Game1.player.position + new Vector2(32, -64);
                //accelerate toward desired position
                if (Position.X > desiredPosition.X)
                {
                    // Acceleration of 0.4 toward the target point on each axis, minus the 0.3
                    // friction against the current velocity below, nets about 0.1 per update while
                    // already moving toward it.
                    Velocity.X -= 0.4f;
                }
                if (Position.X < desiredPosition.X)
                {
                    Velocity.X += 0.4f;
                }
                if (Position.Y > desiredPosition.Y)
                {
                    Velocity.Y -= 0.4f;
                }
                if (Position.Y < desiredPosition.Y)
                {
                    Velocity.Y += 0.4f;
                }

                //apply friction
                if (Velocity.X > 0)
                {
                    Velocity.X -= 0.3f;
                }
                if (Velocity.X < 0)
                {
                    Velocity.X += 0.3f;
                }
                if (Velocity.Y > 0)
                {
                    Velocity.Y -= 0.3f;
                }
                if (Velocity.Y < 0)
                {
                    Velocity.Y += 0.3f;
                }

                //add velocity to position
                Position += Velocity;
                // Half of randomVelocity is added every update, so the hover wanders by up to
                // about 1 pixel per axis per update around the steered path.
                Position += randomVelocity / 2;

                //check enemies and shoot if there are living enemies.
                if (shootCoolDown > 0)
                {
                    shootCoolDown--;
                }
                else
                {
                    if (Game1.CurrentLevel.Enemies.Count > 0)
                    {
                        // The cooldown is re-rolled whenever enemies exist, even if the search
                        // below finds no target.
                        shootCoolDown = Game1.RandomNumber.Next(30, 60);
                        // Sentinel distance; if it is still 10000000 after the loop, no enemy
                        // qualified and nothing fires.
                        int cSlot = 10000000;
                        // Placeholder so that target is always assigned; it is used only when the
                        // sentinel has changed.
                        Enemy target = Game1.CurrentLevel.Enemies[0];
                        int distanceX;
                        int distanceY;
                        foreach (Enemy e in Game1.CurrentLevel.Enemies)
                        {
                            // Enemies of the listed types are never chosen as targets.
                            if (!(e is SlimePuddleSpawn) && !(e is SlimeDropper) && !(e is SlimeSkeletonSpawn) && !(e is SlimeVatJumper) && !(e is SlimeDropper) && !(e is HelicopterSpawn) && !(e is FireSnake))
                            {  //exclude these enemies

                                // Only enemies strictly inside the camera view area count; one
                                // lying exactly on an edge is skipped.
                                if (e.Position.X < Game1.Camera.ViewArea.Right)
                                {
                                    if (e.Position.X > Game1.Camera.ViewArea.Left)
                                    {
                                        if (e.Position.Y < Game1.Camera.ViewArea.Bottom)
                                        {
                                            if (e.Position.Y > Game1.Camera.ViewArea.Top)
                                            {
                                                // The score is the Manhattan distance to the player,
                                                // not to the buddy; for example, an enemy 30 right
                                                // and 40 above scores 70.
                                                distanceX = (int)e.Position.X - (int)Game1.player.position.X;
                                                distanceY = (int)e.Position.Y - (int)Game1.player.position.Y;
                                                if (distanceX < 0)
                                                {
                                                    distanceX *= -1;
                                                }
                                                if (distanceY < 0)
                                                {
                                                    distanceY *= -1;
                                                }
                                                if (distanceX + distanceY < cSlot)
                                                {
                                                    target = e;
                                                    cSlot = distanceX + distanceY;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }


                        if (cSlot != 10000000)
                        {  //there was viable target found
                            // Points from the buddy to the target: with the target 100 to the
                            // right at the same height, Atan2(100, 0) is pi/2, which AngleToVector
                            // turns into (1, 0).
                            laserRotation = (float)Math.Atan2((Position.X - target.Position.X) * -1, Position.Y - target.Position.Y);
                            laserTimer = 1000;
                            Frame = 3;
                            Timer = 0;
                            // Played at the camera center rather than at the buddy.
                            Game1.playSoundCue("zapperBuddy_laser", Game1.Camera.Center);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Explodes after dying
        /// </summary>
        public void Die()
        {
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);
        }

        /// <summary>
        /// draws zapper buddy at current position
        /// </summary>
        /// <param name="spriteBatch"></param>
        public override void Draw(SpriteBatch spriteBatch)
        {

            // During these six 50 ms windows near the end of life, the blink cell at x 90 is drawn
            // and the laser is hidden.
            if ((lifeCounter > 250 && lifeCounter < 300) || (lifeCounter > 500 && lifeCounter < 550) || (lifeCounter > 750 && lifeCounter < 800) || (lifeCounter > 1500 && lifeCounter < 1550) || (lifeCounter > 2250 && lifeCounter < 2300) || (lifeCounter > 3000 && lifeCounter < 3050))
            {
                spriteBatch.Draw(Sprite, Position, new Rectangle(90, 0, 30, 30), Color.White, 0, new Vector2(15), 4, 0, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Sprite, Position, new Rectangle(Frame * 30, 0, 30, 30), Color.White, 0, new Vector2(15), 4, 0, Zdepth);
                if (laserTimer > 0)
                {
                    // Values 5 to 9 out of 0 to 9 pass, so the beam shows on about half the draws,
                    // which makes it flicker.
                    if (Game1.RandomNumber.Next(10) > 4)
                    {
                        // Rotating by laserRotation minus pi turns the texture's downward axis
                        // onto AngleToVector(laserRotation), so the beam, 4 wide and stretched
                        // 1500 times in height, extends from the buddy toward the target.
                        spriteBatch.Draw(laser, Position + new Vector2(0, 0), null, Color.White, laserRotation - 3.14159f, new Vector2(5, 0), new Vector2(4, 1500), 0, Zdepth - 0.1f);
                    }
                }
            }

        }

        //---------Convert angle to vector
        public Vector2 AngleToVector(float angle)
        {
            // Maps 0 to (0,-1), which is up on screen, and pi/2 to (1,0); the result always has
            // length 1.
            return (new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)));
        }
        public float VectorToAngle(Vector2 vector)
        {
            // The inverse of AngleToVector for any nonzero vector: (1,0) gives pi/2 and (0,-1)
            // gives 0.
            return (float)Math.Atan2(vector.X, -vector.Y);
        }
    }
}
