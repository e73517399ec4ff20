/*
 * A flying enemy that moves each update by a constant horizontal velocity and marks itself dead
 * once its position falls outside the camera's view area. Draw layers three textures: blades whose
 * frame is timed by bladesTimer, a claw, and the body. The sign of Velocity.X picks the body row
 * and the claw offset. Contact hurts and knocks back the player, projectiles subtract their power
 * while health remains, and Die releases collectibles, an explosion, a sound and ten giblets.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Helicopter : Enemy
    {
        /// <summary>
        /// Rotor strip of 32x16 frames, drawn above the body.
        /// </summary>
        Texture2D blades;
        /// <summary>
        /// Claw texture, drawn at an offset that depends on the direction of travel.
        /// </summary>
        Texture2D claw;
        /// <summary>
        /// Milliseconds into the rotor cycle. Draw divides it by 50 to pick the blade frame.
        /// </summary>
        private int bladesTimer;

        public Helicopter(Vector2 position, int velocity) : base()
        {
            Name = "Helicopter";
            Position = position;
            // Only the horizontal component is set, so Update never moves the helicopter
            // vertically.
            Velocity = new Vector2(velocity, 0);
            Size = new Vector2(64, 64);
            Zdepth = 60 + (float)Game1.RandomNumber.Next(1000) / 100;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/Helicopter/helicopter-35x32-4-fullturn");
            blades = Game1.content.Load<Texture2D>("Sprites/Enemies/Helicopter/helicopterBlade-32x16-4");
            claw = Game1.content.Load<Texture2D>("Sprites/Enemies/Helicopter/helicopterClaw-32x16-3");
            StartPosition = position;
            direction = 1;
            Se = SpriteEffects.None;
            Health = 10;
        }

        public override void onCollision()
        {
            // Two points of damage, with knockback pointing away from the helicopter's side of the
            // player's position plus 32.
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
            // When the helicopter has no health left, projectiles that hit it stay alive.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 60;

                Health -= projectile.Power;

                projectile.KillProjectile(0, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // This check runs before the move, so a helicopter placed outside the view area is
            // flagged dead on its first update. Leaving the screen only clears Alive and does not
            // call Die, so no collectibles, explosion or giblets appear.
            if (!Game1.Camera.ViewArea.Contains((int)Position.X, (int)Position.Y))
            {
                Alive = false;
            }

            // Velocity is added once per update call and is not scaled by elapsed time, so speed
            // is measured in pixels per frame.
            Position += Velocity;

            // The timer wraps as soon as it passes 200, so Draw only ever sees values from 0 to
            // 200.
            bladesTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (bladesTimer > 200)
                bladesTimer = 0;


            base.Update(gameTime);
        }

        public override void Die()
        {
            Game1.GenerateCollectibles(Position, 5);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);

            // All ten giblets start at the helicopter's centre, with horizontal speed from -10 to
            // 9.9 and upward speed from 3.1 to 5. Only the final argument, 360 to 369, differs
            // between them.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 360));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 361));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 362));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 363));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 364));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 365));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 366));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 367));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 368));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 369));
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The integer division happens before the multiply. At 130 ms, 130 / 50 = 2, so the
            // source x is 64. The rotor is drawn 64 pixels above the body, one depth unit below
            // the body's depth.
            spriteBatch.Draw(blades, new Vector2((int)Position.X, (int)Position.Y - 64), new Rectangle?(new Rectangle(bladesTimer / 50* 32, 0, 32, 16)),
                            Color.White, 0, new Vector2(16, 16), 4, SpriteEffects.None, Zdepth - 1);

            // Moving right uses the second sprite row (y = 32) and places the claw 8 pixels right
            // of centre. Zero or negative velocity uses row 0 and places the claw 12 pixels left
            // of centre.
            if(Velocity.X > 0)
            {
                // Origin (16, 0) hangs the claw from its top edge at the body's centre height.
                // Depth Zdepth - 2 keeps it on a separate layer from the blades and the body.
                spriteBatch.Draw(claw, new Vector2((int)Position.X  + 8, (int)Position.Y), new Rectangle?(new Rectangle(0, 0, 32, 32)),
                            Color.White, 0, new Vector2(16, 0), 4, SpriteEffects.None, Zdepth - 2);
            

            // Body frames are 36 pixels wide and origin (18,16) centres them, so at scale 4 the
            // body covers about 144 by 128 pixels around Position.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle?(new Rectangle(Frame * 36, 32, 36, 32)),
                           Color.White, 0, new Vector2(18, 16), 4, SpriteEffects.None, Zdepth);
            }
            else
            {
                spriteBatch.Draw(claw, new Vector2((int)Position.X - 12, (int)Position.Y), new Rectangle?(new Rectangle(0, 0, 32, 32)),
                           Color.White, 0, new Vector2(16, 0), 4, SpriteEffects.None, Zdepth - 2);

                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle?(new Rectangle(Frame * 36, 0, 36, 32)),
                           Color.White, 0, new Vector2(18, 16), 4, SpriteEffects.None, Zdepth);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Draws frame 0 of the first row at a position the caller gives, without the blades or
            // the claw.
            spriteBatch.Draw(Sprite, position, new Rectangle?(new Rectangle(0, 0, 36, 32)),
                            Color.White, 0, new Vector2(18, 16), 4, SpriteEffects.None, Zdepth);
        }

    }
}
