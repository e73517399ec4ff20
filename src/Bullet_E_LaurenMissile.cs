/*
 * Homing boss missile that flies along its start angle for 20 updates, then steers toward the
 * player's centre for 300 updates and afterwards keeps its last heading. Its turn step shrinks
 * while its speed grows, so it turns sharply early and in wider arcs later. It leaves one particle
 * per update, cycles four frames and dies off screen. Touching a living player or a switched-on
 * PillarDoor calls KillProjectile, which deals a 64 by 64 area blast with knockback away from the
 * player and adds two explosions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_E_LaurenMissile : Projectile
    {
        /// <summary>
        /// Heading in degrees, wrapped back into 0 to 360 once steering starts; movement and Draw
        /// convert it to radians.
        /// </summary>
        public float rotation = 90;
        float desiredRotation = 90;

        /// <summary>
        /// Movement multiplier, rising from 3 by 0.11 per update until it reaches 10, which takes
        /// about 64 updates.
        /// </summary>
        float velocityPower = 3;
        /// <summary>
        /// Degrees turned per update, falling from 2.6 by 0.02 until it is at most 0.8, which takes
        /// about 90 updates.
        /// </summary>
        float rotationPower = 2.6f;
        /// <summary>
        /// Counts down every update: while it is positive the missile does not steer, and from 0 to
        /// -299 it steers.
        /// </summary>
        int waitTimer = 20;
        public Bullet_E_LaurenMissile(Vector2 position, Vector2 velocity, float startRotation)
        {
            Position = position;
            Velocity = velocity;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/missile-33x15-4");

            Zdepth = 72 - (Game1.RandomNumber.Next(100) / 100f);

            rotation = startRotation;
        }

        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));

            Alive = false;

            Rectangle blast = new Rectangle((int)Position.X - 32, (int)Position.Y - 32, 64, 64);
            Rectangle player = Game1.player.GetRectangle();
            if (blast.Intersects(player))
            {
                Vector2 knockback = Vector2.Zero;
                // Knockback points away from the player's horizontal centre at position.X + 32, so
                // a missile right of it pushes the player left and up.
                if (Position.X > Game1.player.position.X + 32)
                {
                    knockback = new Vector2(-10, -12);
                }
                else
                {
                    knockback = new Vector2(10, -12);
                }
                Game1.player.DamagePlayer(3, knockback, 0);
            }
            Game1.explosions.Add(new Explosion_Boss(Position, 1));
        }

        public override void Update(GameTime gameTime)
        {
            waitTimer--;

            if (waitTimer < 1)
            {
                ////////////////turning
                if (waitTimer > -300)
                {
                    // Angle to the player's centre: a target straight above gives 0 and one
                    // straight to the right gives 90, with screen Y growing downward. After
                    // conversion to degrees and adding 360 to negatives, it lies in 0 to 360.
                    desiredRotation = (float)System.Math.Atan2(((int)Position.X - ((int)Game1.player.position.X + 32)) * -1, (int)Position.Y - ((int)(Game1.player.position.Y + 32)));
                    desiredRotation = MathHelper.ToDegrees(desiredRotation);
                    if (desiredRotation < 0)
                    {
                        desiredRotation += 360;
                    }

                    float rot = rotation;

                    // Within 3 degrees the heading snaps onto the target instead of stepping past
                    // it.
                    if (desiredRotation - rot < 3 && desiredRotation - rot > -3)
                    {
                        rotation = desiredRotation;
                    }
                    else if (desiredRotation > rot)//rotate counter clockwise to maintain path
                    {
                        // A difference over 182 means the shorter way runs across 0/360, so the
                        // missile turns the other way: with desired 350 and heading 10 the
                        // difference is 340, and the heading drops to 7.4 and later wraps. Between
                        // 178 and 182, nearly opposite, the heading is left unchanged.
                        if (desiredRotation - rot < 178)//rotate counter clockwise most of circle
                        {
                            rotation += rotationPower;
                        }
                        else if (desiredRotation - rot > 182)//rotate clockwise if it is closer down there
                        {
                            rotation -= rotationPower;
                        }
                    }
                    else//moving clockwise
                    {
                        if (rot - desiredRotation < 178)//rotate clockwise
                        {
                            rotation -= rotationPower;
                        }
                        else if (rot - desiredRotation > 182)//rotate counter clockwise if it is closer up there
                        {
                            rotation += rotationPower;
                        }
                    }
                }
                ////////////////
                if (rotation > 360)
                {
                    // Wraps the heading after a step crosses either end, for example 359 plus 2.6
                    // becomes 1.6; this also runs after steering has stopped.
                    rotation -= 360;
                }
                if (rotation < 0)
                {
                    rotation += 360;
                }
            }

            if (velocityPower < 10)
            {
                velocityPower += .11f;
            }

            if (rotationPower > .8f)
            {
                rotationPower -= .02f;
            }
            // Direction comes only from rotation, scaled by velocityPower.
            Position += AngleToVector(MathHelper.ToRadians(rotation)) * velocityPower;

            for (int i = 0; i < 1; i++)
            {
                Game1.particles.Add(new Particle(Position, new Vector2(0, -1), Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(222, 255), new Color(60, 180, 235), 1, "square", Game1.RandomNumber.Next(6000, 7000) / 100f, 5));
            }

            if (Position.X > Game1.Camera.ViewArea.Right || Position.X < Game1.Camera.ViewArea.Left || Position.Y > Game1.Camera.ViewArea.Bottom || Position.Y < Game1.Camera.ViewArea.Top)
            { Alive = false; }

            // Advances to the next of four frames each time more than 55 ms have built up.
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 55)
            {
                Timer = 0;
                Frame++;
                if (Frame > 3) { Frame = 0; }
            }

            Rectangle player = Game1.player.GetRectangle();
            Rectangle body = new Rectangle((int)Position.X - 8, (int)Position.Y - 8, 16, 16);
            // The Health check stops a dead player from setting the missile off.
            if (player.Intersects(body) && Game1.player.Health > 0)
            {
                KillProjectile(0, 0);
            }

            // Switched-on PillarDoors stop the missile. The player rectangle variable is reused
            // for each door's 64-wide box, after the player check above has finished with it.
            foreach (LevelObject obj in Game1.CurrentLevel.LevelObjects)
            {
                if (obj is PillarDoor)
                {
                    if (((PillarDoor)obj).ON)
                    {
                        player = new Rectangle((int)obj.Position.X, (int)obj.Position.Y, 64, (int)obj.Size.Y);
                        if (body.Intersects(player))
                        {
                            KillProjectile(0, 0);
                            Game1.playSoundCue("bulletDeflect", Position);
                        }
                    }
                }
            }

            GridCollision();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The heading is turned back by 90 degrees for the sprite, and the origin (17, 8) sits
            // near the middle of a 33 by 15 frame.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 33, 0, 33, 15), Color.White, MathHelper.ToRadians(rotation) - MathHelper.PiOver2, new Vector2(17, 8), 4, SpriteEffects.None, Zdepth);
        }
    }
}
