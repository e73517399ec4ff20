/*
 * Acts as an invisible trigger that adds a Helicopter to the current level's enemies each time its
 * position enters the camera view. The onScreen flag records whether the point was inside on the
 * last Update, so one helicopter is added per entry, and leaving the view re-arms it. It is drawn
 * only while the enemy editor is debugging.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;

namespace SYSAZA
{
    public class HelicopterSpawn : Enemy
    {
        /// <summary>
        /// True while the spawn point was inside the view on the last Update.
        /// </summary>
        bool onScreen = false;

        public HelicopterSpawn(Vector2 position)
        {
            Name = "HelicopterSpawn";

            Position = position;

            Velocity = Vector2.Zero;
            Size = new Vector2(64, 64);
            Zdepth = 60f + Game1.RandomNumber.Next(1000) / 100f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/Helicopter/helicopter-35x32-4-fullturn");

            StartPosition = position;
            direction = 1;
            Se = SpriteEffects.None;
            Health = 10;
        }

        public override void onCollision()
        { /* Nothing. */}

        public override void ProjectileCollision(Projectile projectile)
        {
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 100f;
                Health -= projectile.Power;
                projectile.KillProjectile(0, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Tests only the center point, not the 64x64 Size.
            if (Game1.Camera.ViewArea.Contains((int)Position.X, (int)Position.Y))
            {
                if (!onScreen)
                {
                    onScreen = true;

                    // Passes -8 when the spawn point is right of the camera center and 8
                    // otherwise.
                    if (Position.X > Game1.Camera.Center.X)
                    {
                        Game1.CurrentLevel.Enemies.Add(new Helicopter(Position, -8));
                    }
                    else
                    {
                        Game1.CurrentLevel.Enemies.Add(new Helicopter(Position, 8));
                    }

                }
            }
            else
            {
                // Leaving the view clears the flag, so the next entry adds another helicopter.
                if (onScreen)
                {
                    onScreen = false;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Frame*36 selects a 36 px wide cell.
            if (Game1.enemyEditor.debugging)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 36, 0, 36, 32), Color.White, 0f, new Vector2(36 / 2, 32 / 2), Game1.SpriteScale, SpriteEffects.None, Zdepth);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 36, 32), Color.White, 0f, new Vector2(36 / 2, 32 / 2), Game1.SpriteScale, SpriteEffects.None, Zdepth);
        }
    }
}
