/*
 * A homing enemy orb that flies along its heading each update and turns it toward the player's
 * centre for about 300 updates, then keeps a straight line. Its speed rises toward 6 while its
 * turn rate falls toward 0.8, so it gets faster but harder to steer. It is removed when it leaves
 * the camera view. It explodes on touching the player or an active LockDoor. Every fourth update
 * its position goes into a three-slot ring that Draw uses to render a faint trail behind the
 * animated orb.
 */
using System;
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using Steamworks;
namespace SYSAZA
{
    class Bullet_E_SmallOrb : Projectile
    {
        /// <summary>
        /// Ring buffer of the last three sampled positions for the trail; positionsInt is the next
        /// slot to overwrite, which is also the oldest one.
        /// </summary>
        Vector2[] positions = new Vector2[] { Vector2.Zero, Vector2.Zero, Vector2.Zero };
        int positionsInt;
        int count;

        /// <summary>
        /// Heading in degrees, kept in 0..360 and turned into a movement vector through
        /// AngleToVector; the constructor sets it to 270 when left is true.
        /// </summary>
        public float rotation = 90;
        float desiredRotation = 90;
        float velocityPower = 3;
        float rotationPower = 2.6f;
        /// <summary>
        /// Starts at 1 so homing begins on the first Update. It keeps counting down, and homing
        /// stops once it reaches -300, about 300 updates later.
        /// </summary>
        int waitTimer = 1;

        public Bullet_E_SmallOrb(Vector2 position, Vector2 velocity, bool left)
        {
            this.Position = position;
            this.Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Electro/lightning-orb-47x47-9");

            // Puts each orb at a slightly different depth between 68.01 and 69, since Next(100)
            // returns 0..99.
            this.Zdepth = 69 - (float)Game1.RandomNumber.Next(100) / 100;
            this.Life = 200;

            
            if (left)
            {

                rotation = 270;
                desiredRotation = 270;

            }

        }
        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.playSoundCue("blank034", Game1.Camera.Center);
            Game1.explosions.Add(new Explosion_NovaSmall(Position));


            this.Alive = false;
        }
        public override void Update(GameTime gameTime)
        {


            waitTimer--;
            if (waitTimer < 1)
            {

                if (waitTimer > -300)
                {
                    // Angle from the orb to the player's position offset by 32 on each axis, with
                    // the x difference negated. For example, with the orb straight above that
                    // point, dx is 0 and dy is negative, so Atan2 gives pi, which is 180 degrees.
                    // Negative results are then wrapped into 0..360.
                    desiredRotation = (float)Math.Atan2((((int)Position.X - ((int)Game1.player.position.X + 32)) * -1), ((int)Position.Y - ((int)Game1.player.position.Y + 32)));
                    desiredRotation = MathHelper.ToDegrees(desiredRotation);
                    if (desiredRotation < 0)
                    {
                        desiredRotation += 360;
                    }
                    float currentrotation = rotation;
                    // Within 3 degrees the heading snaps to the target, so a step of up to 2.6
                    // cannot overshoot back and forth. Otherwise it turns the short way. From 10
                    // to 350 the gap is 340, which is over 182, so the heading decreases through
                    // 0. A gap between 178 and 182 gives no turn.
                    if (desiredRotation - currentrotation < 3 && desiredRotation - currentrotation > -3)
                    {
                        rotation = desiredRotation;
                    }
                    else if (desiredRotation > currentrotation)
                    {
                        if (desiredRotation - currentrotation < 178)
                        {
                            rotation += rotationPower;
                        }
                        else if (desiredRotation - currentrotation > 182)
                        {
                            rotation -= rotationPower;
                        }

                    }
                    else if (currentrotation - desiredRotation < 178)
                    {
                        rotation -= rotationPower;
                    }
                    else if (currentrotation - desiredRotation > 182)
                    {
                        rotation += rotationPower;
                    }
                }

                // Keeps the heading inside 0..360 after a turn crosses the wrap point.
                if (rotation > 360)
                {
                    rotation -= 360;
                }
                if (rotation < 0)
                {
                    rotation += 360;
                }

            }
            // Speed rises 0.11 per update from 3 and stops after the step that passes 6, ending
            // near 6.08. Turn rate drops 0.01 per update from 2.6 until it is no longer above 0.8,
            // which takes about 180 updates.
            if (velocityPower < 6)
            {
                velocityPower += 0.11f;
            }
            if (rotationPower > 0.8f)
            {
                rotationPower -= 0.01f;
            }
            Position += AngleToVector(MathHelper.ToRadians(rotation)) * velocityPower;


            // Leaving the camera view removes the orb quietly, with no explosion or sound.
            if (Position.X > Game1.Camera.ViewArea.Right || Position.X < Game1.Camera.ViewArea.Left || Position.Y > Game1.Camera.ViewArea.Bottom ||
                Position.Y < Game1.Camera.ViewArea.Top)
            {
                this.Alive = false;
            }


            // Steps through sprite frames 0 to 8, advancing once more than 50 ms have built up.
            this.Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (this.Timer > 50)
            {
                this.Timer = 0;
                this.Frame++;
                if (this.Frame > 8)
                {
                    this.Frame = 0;
                }
            }

            Rectangle player = Game1.player.GetRectangle();
            // A 16x16 hitbox centred on Position, much smaller than the drawn sprite.
            Rectangle projectile = new Rectangle((int)Position.X - 8, (int)Position.Y - 8, 16, 16);
            if (player.Intersects(projectile))
            {
                // The orb only explodes while the player has health left, but the damage and
                // knockback below are applied either way. The knockback pushes the player away
                // from the orb's side and upward.
                if (Game1.player.Health > 0)
                    KillProjectile(0, 0);
                Vector2 pVel = Vector2.Zero;
                if (Position.X > Game1.player.position.X)
                {
                    pVel = new Vector2(-10f, -12f);
                }
                else
                {
                    pVel = new Vector2(10f, -12f);
                }
                Game1.player.DamagePlayer(2, pVel, 0);

            }
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {

                // Only doors whose ON is true block the orb, using a box 64 wide and as tall as
                // the door. The player rectangle variable is reused to hold it.
                if (Game1.CurrentLevel.LevelObjects[i] is LockDoor && ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).ON)
                {
                    player = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, 64, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                    if (projectile.Intersects(player))
                    {
                        KillProjectile(0, 0);
                        Game1.playSoundCue("bulletDeflect", Position);
                    }
                }


            }
            this.GridCollision();
            // Samples the position into the trail ring once every four updates.
            count++;
            if (count > 3)
            {
                count = 0;
                positions[positionsInt] = Position;
                positionsInt++;
                if (positionsInt > positions.Length - 1)
                {
                    positionsInt = 0;
                }
            }


        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // The scale is drawn at random from 3 to 5 on each draw, which makes the orb flicker
            // in size. The origin is 23,23 because 47/2 uses integer division.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(this.Frame * 47, 0, 47, 47),
                       new Color(255, 255, 255)
                       ,0, new Vector2(47 / 2, 47 / 2), (float)Game1.RandomNumber.Next(3,6), SpriteEffects.None, Zdepth);
            // Walks the three ring slots starting from the oldest, wrapping the index back into
            // 0..2. Each ghost is drawn at 20% opacity with scale k+1, so its size depends on its
            // slot rather than its age.
            for (int i = positionsInt; i < positionsInt + 3; i++)
            {
                int k = i;
                if (k > positions.Length - 1)
                {
                    k -= positions.Length;
                }
                Vector2 pos = positions[k];
                spriteBatch.Draw(Sprite, pos, new Rectangle(this.Frame * 47, 0, 47, 47),
                          new Color(255, 255, 255) * 0.2f
                           , 0, new Vector2(47 / 2, 47 / 2), (float)k + 1, SpriteEffects.None, Zdepth);
            }
        }

    }
}
