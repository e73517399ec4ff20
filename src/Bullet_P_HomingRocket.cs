/*
 * Player homing rocket that flies straight for a short delay, then turns toward a target enemy a
 * few degrees per update while speeding up and leaving a particle trail. Heading is kept in
 * degrees in rotation, turned to radians only for movement and drawing. Update steers, moves,
 * animates two frames, then checks active PillarDoor objects, the grid and enemies; leaving the
 * camera view removes it without an explosion. KillProjectile adds particles, a small explosion
 * and a boss explosion.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    class Bullet_P_HomingRocket : Projectile
    {
        /// <summary>
        /// Replaced by the constructor's target; its position and rectangle are read every update,
        /// so a null target would throw.
        /// </summary>
        public Enemy targetEnemy = new Enemy();
        /// <summary>
        /// Heading in degrees from 0 to 360; from the Atan2 below, 0 aims at a target straight
        /// above and 90 at one to the right.
        /// </summary>
        public float rotation = 90;
        float desiredRotation = 90;
        /// <summary>
        /// Speed starts at 5 and gains 0.11 per update until 30, about 228 updates.
        /// </summary>
        float velocityPower = 5;
        /// <summary>
        /// Degrees turned per update while steering.
        /// </summary>
        float rotationPower = 2.6f;
        /// <summary>
        /// For the first 10 updates the rocket keeps startRotation and does not steer.
        /// </summary>
        int waitTimer = 10;

        public Bullet_P_HomingRocket(Vector2 position, Vector2 velocity, float startRotation, Enemy target)
        {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Commando/missile-27x12");
            Zdepth = 69f - (Game1.RandomNumber.Next(100) / 100f);
            rotation = startRotation;
            targetEnemy = target;
            // Damage dealt by this rocket.
            Power = 20;
        }

        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
            // Two explosions are added, a small circle and a boss explosion.
            Game1.explosions.Add(new Explosion_Boss(Position, 1));
        }

        public override void Update(GameTime gameTime)
        {
            waitTimer--;
            if (waitTimer < 1)
            {
                //====Rotation
                desiredRotation = (float)Math.Atan2((((int)Position.X - (int)targetEnemy.Position.X) * -1), ((int)Position.Y - (int)targetEnemy.Position.Y));
                //convert to degrees
                desiredRotation = MathHelper.ToDegrees(desiredRotation);
                // Atan2 gives -180 to 180 degrees; shifting negatives into 0 to 360 matches
                // rotation, e.g. a target straight left gives -90, stored as 270.
                if (desiredRotation < 0) desiredRotation += 360;

                //Turn towards new direction
                float movementAngle = rotation;
                // Within 3 degrees the heading snaps to the target angle instead of overshooting
                // by 2.6.
                if (desiredRotation - movementAngle < 3 && desiredRotation - movementAngle > -3)
                {
                    //When direction is almost exact. just make it exact :)
                    rotation = desiredRotation;
                }
                else if (desiredRotation > movementAngle)
                {
                    //Rotate Towards new Direction
                    if (desiredRotation - movementAngle < 178)
                    {
                        // Gaps under 178 degrees are closed by turning the direct way.
                        rotation += rotationPower;
                    }
                    else if (desiredRotation - movementAngle > 182)
                    {
                        // Gaps over 182 degrees are closed by turning through 0/360, the shorter
                        // arc; e.g. rotation 10 with target 350 turns to 7.4, then onward past 0.
                        // Gaps of 178 to 182, a target almost behind, leave the heading unchanged
                        // this update.
                        rotation -= rotationPower;
                    }
                }
                else
                {
                    //Rotate Towards new Direction
                    if (movementAngle - desiredRotation < 178)
                    {
                        rotation -= rotationPower;
                    }
                    else if (movementAngle - desiredRotation > 182)
                    {
                        // Same rule mirrored, e.g. rotation 359 with target 1 gives 361.6, which
                        // the wrap below brings to 1.6.
                        rotation += rotationPower;
                    }
                }
                //Restrict rotation Value between 360 and 0 degrees
                if (rotation > 360) rotation -= 360;
                // One wrap per update is enough because a turn never exceeds 2.6 degrees.
                if (rotation < 0) rotation += 360;
            }


            if (velocityPower < 30)
            {
                velocityPower += 0.11f;
            }
            // Moves along the current heading by the current speed.
            Position += AngleToVector(MathHelper.ToRadians(rotation)) * velocityPower;

            //Leave Trail
            for (int i = 0; i < 1; i++)
            {
                // One light blue square particle is left at the rocket's position each update.
                Game1.particles.Add(new Particle(Position, new Vector2(0, -1), Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(222, 255), new Color(60, 180, 235), 1, "square", Game1.RandomNumber.Next(6000, 7000) / 100f, 5));
            }


            //Envents when bullet leaves Camera View Area
            if (Position.X > Game1.Camera.ViewArea.Right ||
                Position.X < Game1.Camera.ViewArea.Left ||
                Position.Y > Game1.Camera.ViewArea.Bottom ||
                Position.Y < Game1.Camera.ViewArea.Top)
            {
                // Leaving the view clears Alive directly, so no explosion or particles are made.
                Alive = false; //Bullets will die if they go outside the Camera View
            }

            //====ANIMATION=====
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Frames 0 and 1 alternate, switching once more than 55 ms have built up.
            if (Timer > 55)
            {
                Timer = 0;
                Frame++;
                if (Frame > 1)
                {
                    Frame = 0;
                }
            }

            //====COLLISION======
            Rectangle tRect = targetEnemy.GetRectangle();
            // 16x16 hit box centred on Position.
            Rectangle iRect = new Rectangle((int)Position.X - 8, (int)Position.Y - 8, 16, 16);

            //Check for LevelObject Collisions


            for (int o = 0; o < Game1.CurrentLevel.LevelObjects.Count; o++)
            {
                if (Game1.CurrentLevel.LevelObjects[o] is PillarDoor)
                {
                    if (((PillarDoor)Game1.CurrentLevel.LevelObjects[o]).ON)
                    {
                        // An active door's box is 64 wide and takes its height from the door's
                        // Size.Y.
                        tRect = new Rectangle((int)Game1.CurrentLevel.LevelObjects[o].Position.X, (int)Game1.CurrentLevel.LevelObjects[o].Position.Y, 64, (int)Game1.CurrentLevel.LevelObjects[o].Size.Y);
                        if (iRect.Intersects(tRect))
                        {
                            KillProjectile(0, 0);
                            Game1.playSoundCue("bulletDeflect", Position);
                        }
                    }
                }
            }

            // Grid collision runs before the enemy check.
            GridCollision();

            EnemyCollision();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Subtracting a quarter turn means heading 90, to the right, draws the 27x12 frame
            // unrotated; origin (14,6) is near the frame's centre.
            spriteBatch.Draw(Sprite,
                new Vector2((int)Position.X, (int)Position.Y),
                new Rectangle(Frame * 27, 0, 27, 12),
                new Color(255, 255, 255), MathHelper.ToRadians(rotation) - MathHelper.PiOver2, 
                new Vector2(14, 6), 4, SpriteEffects.None, Zdepth);
        }
    }
}
