/*
 * Three game objects: a fixed, unkillable enemy and two projectiles. FireSpitter never moves,
 * blocks every projectile that reaches it and hurts the player on contact.
 * Bullet_P_ZapperBuddyLaser is an invisible shot that moves in three sub-steps per update, with a
 * collision test and an off-screen test after each one. Bullet_E_TripodSine follows a cosine wave:
 * it works in its own frame and converts to and from world space with a fixed offset. It also
 * keeps two earlier positions as a trail.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    public class FireSpitter : Enemy
    {
        public FireSpitter(Vector2 position):base()
        {
            Name = "FireSpitter";
            Position = position;
            Size = new Vector2(64,64);
            Zdepth = 60 + (Game1.RandomNumber.Next(6) + (float)Game1.RandomNumber.Next(100) / 100);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/HoverBotPlatform/base-23x14-4");
            StartPosition = position;
            // Starts facing left, using -1 for left.
            direction = -1;
            Health = 10;
        }
        public override void onCollision()
        {
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
            }
        }
        /// <summary>
        /// Every projectile is removed without lowering Health, so contact can't hurt this enemy.
        /// </summary>
        public override void ProjectileCollision(Projectile projectile) 
        {
            projectile.KillProjectile(0, 0);
        }
        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Every 100 ms the timer restarts and any Frame above 1 is set back to 0.
            if (Timer > 100)
            {
                Timer = 0;
                if (Frame > 1) { Frame = 0; }
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draws a 23 by 14 frame at four times size, centred on the position.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 23, 0, 23, 14), Color.White, 0, new Vector2(12, 7), 4, Se, Zdepth);
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 23, 14), Color.White, 0, new Vector2(12, 7), 4, SpriteEffects.None, Zdepth);
        }
    }
    class Bullet_P_ZapperBuddyLaser : Projectile
    {
        public Bullet_P_ZapperBuddyLaser(Vector2 position, Vector2 velocity)
            : base()
        {
            Position = position;
            Velocity = velocity;
            Zdepth = 69 - (Game1.RandomNumber.Next(100) / 100f);
            Power = 10;
        }
        public override void KillProjectile(int x, int y)
        {
            Alive = false;
        }
        public override void Update(GameTime gameTime)
        {
            // Three sub-steps per update let this fast shot test for enemies at points in between.
            // The loop stops early once the shot is no longer alive.
            for (int i = 0; i < 3; i++)
            {
                if (!Alive){break;}
                Position += Velocity;
                // Elapsed time is added once per sub-step, so the animation runs three times
                // faster than wall time.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 55)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 3) { Frame = 0; }
                }
                EnemyCollision();
                Alive = true;
                // The shot ends as soon as its point leaves the camera view.
                if (Position.X < Game1.Camera.ViewArea.Left){Alive = false;}
                else if (Position.X > Game1.Camera.ViewArea.Right){Alive = false;}
                else if (Position.Y < Game1.Camera.ViewArea.Top){Alive = false;}
                else if (Position.Y > Game1.Camera.ViewArea.Bottom){Alive = false;}
            }
        }
        /// <summary>
        /// Draws nothing; this shot has no sprite.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            return;
        }
    }
    /// <summary>
    /// Enemy bullet that moves along a cosine curve with an amplitude of 80 px and a period of
    /// about 503 px (2π × 80).
    /// </summary>
    class Bullet_E_TripodSine : Projectile
    {
        /// <summary>
        /// Direction 2 moves right and 4 moves left. Any other value leaves X unchanged. neg
        /// mirrors the curve vertically.
        /// </summary>
        int Direction;
        Vector2 startOffset = Vector2.Zero;
        bool neg;
        public Bullet_E_TripodSine(Vector2 position, int direction, bool negative):base()
        {
            Position = position;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bullets/bullet-red-medium-14x14-2");
            Zdepth = 89 - ((float)Game1.RandomNumber.Next(1000) / 100);
            Direction = direction;
            // The local frame begins at x = 130, and the offset maps that point to the spawn
            // position. The start Y then lands about 4 px from the given Y, since -cos(130 / 80) *
            // 80 ≈ 4.3.
            startOffset = position - new Vector2(130, 0);
            Position = new Vector2(130, 0);
            Position.Y = 0 + -(float)Math.Cos(Position.X / 80) * 80;
            Position += startOffset;
            neg = negative;
            Power = 10;
        }
        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
        }
        /// <summary>
        /// lp and lp2 are the trail positions, and tt alternates 0 and 1 so they update on every
        /// second update only.
        /// </summary>
        Vector2 lp, lp2;
        int tt;
        public override void Update(GameTime gameTime)
        {
            if (tt == 1)
            {
                tt = 0;
                // The older ghost takes the previous sample and the newer one takes the current
                // position.
                lp2 = lp;
                lp = Position;
            }
            else{tt++;}
            // Removes the offset so the curve can be computed in local coordinates. The offset is
            // added back before the collision calls.
            Position -= startOffset;
            if (neg)
            {
                if (Direction == 2)
                {
                    Position.X += 7;
                    // Y depends only on the new local X, so speed along the path stays 7 px per
                    // update horizontally.
                    Position.Y = 0 + -(float)Math.Cos(Position.X / 80) * 80 * -1;
                }
                else if (Direction == 4)
                {
                    Position.X -= 7;
                    Position.Y = 0 + -(float)Math.Cos(Position.X / 80) * 80 * -1;
                }
            }
            else
            {
                if (Direction == 2)
                {
                    Position.X += 7;
                    Position.Y = 0 + -(float)Math.Cos(Position.X / 80) * 80;
                }
                else if (Direction == 4)
                {
                    Position.X -= 7;
                    Position.Y = 0 + -(float)Math.Cos(Position.X / 80) * 80;
                }
            }
            
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 55)
            {
                Timer = 0;
                Frame++;
                if (Frame > 1) { Frame = 0; }
            }
            Position += startOffset;
            // The shared projectile checks run on the world-space position.
            EnemyUpdate();
            GridCollision();
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 14, 0, 14, 14), new Color(255,255,255), 0, new Vector2(7, 7), 4, SpriteEffects.None, Zdepth);
            // The newer ghost appears on 8 draws in 10, at 60% opacity. The older one appears on 5
            // in 10, at 30%, which makes the trail flicker.
            if (Game1.RandomNumber.Next(10) > 1){
                spriteBatch.Draw(Sprite, lp, new Rectangle(Frame * 14, 0, 14, 14), new Color(255, 255, 255) * 0.6f, 0, new Vector2(7, 7), 4, SpriteEffects.None, Zdepth);
            }
            if (Game1.RandomNumber.Next(10) > 4){
                spriteBatch.Draw(Sprite, lp2, new Rectangle(Frame * 14, 0, 14, 14), new Color(255, 255, 255) * 0.3f, 0, new Vector2(7, 7), 4, SpriteEffects.None, Zdepth);
            }
        }
    }
}
