/*
 * A mirror block that turns projectiles by a quarter turn. Its orientation is stored in Velocity.X
 * as a whole number from 0 to 3. ProjectileCollision reads that number to decide which faces
 * accept a shot, and Draw reads it to rotate the sprite by that many quarter turns. Update only
 * cycles a three-frame animation.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace SYSAZA
{
    public class Reflector : LevelObject
    {
        /// <summary>
        /// A size of 48 by 48 matches the 12-pixel sprite frames drawn at scale 4. A zero Velocity
        /// gives orientation 0, and the random fraction added to Zdepth gives each reflector a
        /// slightly different layer depth.
        /// </summary>
        public Reflector(Vector2 position)
        {
            Name = "reflector";
            this.Position = position;
            Velocity = Vector2.Zero;
            Size = new Vector2(48, 48);
            Zdepth = 65 + Game1.RandomNumber.Next(1000) / 1000.0f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/laserReflector-12x12");
        }

        /// <summary>
        /// Each orientation accepts projectiles from two incoming directions and turns them 90
        /// degrees; any other projectile is left untouched. For example, orientation 0 turns (10,
        /// 0) into (0, -10) and (0, 10) into (-10, 0), while orientation 2 turns (-10, 0) into (0,
        /// 10) and (0, -10) into (10, 0).
        /// </summary>
        public override void ProjectileCollision(Projectile projectile)
        {
            bool matched = false;

            // Comparing squares picks the dominant axis without Math.Abs; a perfectly diagonal
            // shot, where |X| equals |Y|, falls to the vertical branch.
            if (projectile.Velocity.X * projectile.Velocity.X > projectile.Velocity.Y * projectile.Velocity.Y) //Horizontal
            {
                if ((int)this.Velocity.X == 0 && projectile.Velocity.X > 0)
                {
                    projectile.Velocity = new Vector2(projectile.Velocity.Y, projectile.Velocity.X * -1);
                    matched = true;
                }
                else if ((int)this.Velocity.X == 1 && projectile.Velocity.X < 0)
                {
                    projectile.Velocity = new Vector2(projectile.Velocity.Y, projectile.Velocity.X);
                    matched = true;
                }
                else if ((int)this.Velocity.X == 2 && projectile.Velocity.X < 0)
                {
                    projectile.Velocity = new Vector2(projectile.Velocity.Y, projectile.Velocity.X * -1);
                    matched = true;
                }
                else if ((int)this.Velocity.X == 3 && projectile.Velocity.X > 0)
                {
                    projectile.Velocity = new Vector2(projectile.Velocity.Y, projectile.Velocity.X);
                    matched = true;
                }
            }
            else
            {
                if ((int)this.Velocity.X == 0 && projectile.Velocity.Y > 0)
                {
                    projectile.Velocity = new Vector2(projectile.Velocity.Y * -1, projectile.Velocity.X);
                    matched = true;
                }
                else if ((int)this.Velocity.X == 1 && projectile.Velocity.Y > 0)
                {
                    projectile.Velocity = new Vector2(projectile.Velocity.Y, projectile.Velocity.X);
                    matched = true;
                }
                else if ((int)this.Velocity.X == 2 && projectile.Velocity.Y < 0)
                {
                    projectile.Velocity = new Vector2(projectile.Velocity.Y * -1, projectile.Velocity.X);
                    matched = true;
                }
                else if ((int)this.Velocity.X == 3 && projectile.Velocity.Y < 0)
                {
                    projectile.Velocity = new Vector2(projectile.Velocity.Y, projectile.Velocity.X);
                    matched = true;
                }
            }

            if (matched)
            {
                // The projectile is moved to the reflector's centre (half of its 48-pixel size)
                // and pushed two steps along its new velocity, so it leaves from the middle rather
                // than from the edge it struck.
                projectile.Position = Position + (new Vector2(24, 24)) + projectile.Velocity * 2;
                Game1.playSoundCue("bulletDeflect", Position);
                projectile.MakeParticles(Position + new Vector2(24), 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Timer collects elapsed milliseconds; after more than 200 ms the frame advances,
            // cycling 0, 1, 2.
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 200)
            {
                Timer = 0;
                Frame += 1;
                if (Frame > 2)
                {
                    Frame = 0;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Alive)
            {
                // The origin of 6 is the centre of the 12-pixel frame, so the rotation of
                // Velocity.X quarter turns pivots about the reflector's centre at Position plus
                // 24.
                spriteBatch.Draw(Sprite, Position + new Vector2(24, 24), new Rectangle(Frame * 12, 0, 12, 12),Color.White,
                                (int)Velocity.X * (float)(Math.PI / 2f), new Vector2(6.0f), 4f,
                                SpriteEffects.FlipHorizontally, Zdepth);
            }
        }

        /// <summary>
        /// Draws the first frame unrotated at a position the caller gives, ignoring Alive and the
        /// stored orientation.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position + new Vector2(24, 24), new Rectangle(0, 0, 12, 12),Color.White,
                            0, new Vector2(6.0f), 4f, SpriteEffects.FlipHorizontally, Zdepth);
        }
    }
}
