/*
 * Enemy homing rocket: after a short delay it steers toward the player's center for a fixed number
 * of updates, then flies straight on its last heading. Its speed ramps up and its turn rate decays
 * on every update. Update moves it, drops a trail particle, animates it, and checks the camera
 * bounds, the player and any active PillarDoor before calling GridCollision. Hitting the player or
 * a door goes through KillProjectile, which deals area damage and spawns the blast effects;
 * leaving the view removes the rocket silently.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_E_CommandoRocketHomes : Projectile
    {
        /// <summary>
        /// Heading in degrees, used by both the movement step and Draw after conversion to radians;
        /// the wrap after each steering step keeps it between 0 and 360.
        /// </summary>
        public float rotation  = 90f;
        float desiredRotation = 90f;
        /// <summary>
        /// Speed multiplier that grows by 0.11 per update until it reaches 18, about 155 updates
        /// after starting at 1.
        /// </summary>
        float velocityPower = 1f;
        /// <summary>
        /// Degrees turned per steering update; it shrinks by 0.02 per update toward 0.5, so the
        /// rocket turns sharply at first and in wider arcs later.
        /// </summary>
        float rotationPower = 2.6f;
        /// <summary>
        /// Counts down once per update and never stops. Steering starts when it reaches 0 (the
        /// tenth update) and ends once it falls to -300, so the rocket homes for 300 updates.
        /// </summary>
        int waitTimer = 10;
        public Bullet_E_CommandoRocketHomes(Vector2 position, Vector2 velocity, float startRotation)
        {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Commando/missile-27x12");
            // Depth is jittered to between 68.01 and 69.
            Zdepth = 69f - Game1.RandomNumber.Next(100) / 100f;
            rotation = startRotation;
        }
        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
            Game1.playSoundCue("blank044", Position);
            // The blast area is a 64x64 square centered on the rocket; the player takes 3 damage
            // only if this square overlaps their rectangle.
            Rectangle explosion = new Rectangle((int)Position.X - 32, (int)Position.Y - 32, 64, 64);
            Rectangle play = Game1.player.GetRectangle();
            if (explosion.Intersects(play))
            {
                Vector2 knockBack = Vector2.Zero;
                // The player's center is at position.X + 32. A rocket to the right of it knocks
                // the player left, otherwise right, with an upward push in both cases.
                if (Position.X > Game1.player.position.X + 32f)
                    knockBack = new Vector2(-10f, -12f);
                else
                    knockBack = new Vector2(10f, -12f);

                Game1.player.DamagePlayer(3, knockBack, 0);
            }
            Game1.explosions.Add(new Commando_Missile(Position, 1));
        }
        public override void Update(GameTime gameTime)
        {
            waitTimer -= 1;
            
            if (waitTimer < 1)
            {

                if (waitTimer > -300)
                {

                    // Angle from the rocket to the player's center (position + 32 on each axis),
                    // from Atan2 in radians, then converted to degrees and wrapped from (-180,
                    // 180] into [0, 360).
                    desiredRotation = (float)Math.Atan2(-((int)Position.X - ((int)Game1.player.position.X + 32)), (int)Position.Y - ((int)Game1.player.position.Y + 32));
                    desiredRotation = MathHelper.ToDegrees(desiredRotation);
                    if(desiredRotation < 0)
                        desiredRotation += 360f;
                     
                    float actualRotation = rotation;
                    // Within 3 degrees the heading snaps onto the target; otherwise it turns by
                    // rotationPower the shorter way round. For example, rotation 350 and desired
                    // 10 give a gap of 340, which is over 182, so rotation rises to 352.6 and
                    // later wraps past 360. A gap between 178 and 182 degrees (target nearly
                    // straight behind) leaves the heading unchanged for that update.
                    if (desiredRotation - actualRotation < 3f && desiredRotation - actualRotation > -3f)
                        rotation = desiredRotation;
                    else if (desiredRotation > actualRotation)
                    {
                        if (desiredRotation - actualRotation < 178f)
                            rotation += rotationPower;
                        else if (desiredRotation - actualRotation > 182f)
                            rotation -= rotationPower;
                    }
                    else
                    {
                        if (actualRotation - desiredRotation < 178f)
                            rotation -= rotationPower;
                        else if (actualRotation - desiredRotation > 182f)
                            rotation += rotationPower;
                    }
                }
                if (rotation > 360f)
                    rotation -= 360f;
                if (rotation < 0f)
                    rotation += 360f;

            }
            if (velocityPower < 18)
                velocityPower += .11f;
            if (rotationPower > .5)
                rotationPower -= .02f;
            Position += AngleToVector(MathHelper.ToRadians(rotation)) * velocityPower;
                
                
               
            for(int i = 0; i < 1; i++)
                Game1.particles.Add(new Particle(Position, new Vector2(0, -1), Game1.RandomNumber.Next(1,3), Game1.RandomNumber.Next(1,3), Game1.RandomNumber.Next(222, 255), new Color(60, 180, 235), 1, "square", Game1.RandomNumber.Next(6000, 7000) / 100f, 5));
                

               
            // Leaving the camera view clears Alive without calling KillProjectile, so there is no
            // explosion and no damage.
            if (Position.X > Game1.Camera.ViewArea.Right || Position.X < Game1.Camera.ViewArea.Left || Position.Y > Game1.Camera.ViewArea.Bottom || Position.Y < Game1.Camera.ViewArea.Top)
            {
                Alive = false;
            }
            // Toggles between the two 27-pixel frames each time more than 55 ms have accumulated.
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 55)
            {
                Timer = 0;
                Frame += 1;
                if (Frame > 1)
                    Frame = 0;
            }
            Rectangle play = Game1.player.GetRectangle();
            Rectangle col = new Rectangle((int)Position.X - 8, (int)Position.Y - 8, 16, 16);
            // The hit box is 16x16 and centered on the rocket; contact detonates it only while the
            // player still has health.
            if (play.Intersects(col))
            {
                if (Game1.player.Health > 0)
                    KillProjectile(0, 0);
            }
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i += 1)
            {
                // An active pillar door counts as a box 64 pixels wide and as tall as the door;
                // hitting one detonates the rocket and plays the deflect sound.
                if (Game1.CurrentLevel.LevelObjects[i] is PillarDoor)
                {
                    if (((PillarDoor)Game1.CurrentLevel.LevelObjects[i]).ON)
                    {
                        play = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, 64, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                        if (col.Intersects(play))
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
            // Source frames are 27x12 and sit side by side. The origin (14, 6) is near the frame
            // center, so the 4x-scaled sprite rotates about the rocket position, offset a quarter
            // turn from the heading.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 27, 0, 27, 12), new Color(255, 255, 255), MathHelper.ToRadians(rotation) - MathHelper.PiOver2, new Vector2(14, 6), 4, SpriteEffects.None, Zdepth);
        }
    }
}
