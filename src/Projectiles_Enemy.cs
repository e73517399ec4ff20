/*
 * Two enemy projectiles. A straight bolt moves at a constant velocity, animates two frames and
 * checks enemy and grid collision each update. A mortar shell slows horizontally, dies after a
 * fixed fuse or on leaving the camera view, and bursts into a ring of smaller bullets when killed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    // CHARGE SHOT BOT
    class Bullet_E_ChargeShotBotBolt : Projectile
    {
        public Bullet_E_ChargeShotBotBolt(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/ChargeShotBot/bullet-11x7-2");
            // Depth sits just under 69, between 68.01 and 69.00, with a random hundredths offset.
            Zdepth = 69f - Game1.RandomNumber.Next(100) / 100f;
        }
        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
        }
        public override void Update(GameTime gameTime)
        {
            Position += Velocity;
            Timer += (float)gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 55)
            {
                Timer = 0f;
                Frame += 1;
                if (Frame > 1)
                {
                    Frame = 0;
                }
            }
            // Movement happens before both collision checks, so they see this frame's position.
            EnemyCollision();
            GridCollision();
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            float angle;
            SpriteEffects se;
            se = SpriteEffects.None;
            angle = 0f;
            // When vertical speed dominates (compared by squares, so sign is ignored), the sprite
            // is turned about a quarter turn (1.57 radians).
            if (Velocity.Y * Velocity.Y > Velocity.X * Velocity.X)
            {
                angle = 1.57f;
            }
            if (Velocity.X < 0)
            {
                se = SpriteEffects.FlipHorizontally;
            }
            if (Velocity.Y < 0)
            {
                se |= SpriteEffects.FlipHorizontally;
            }
            // The position is truncated to whole pixels. Source cells are 11 by 7, scaled by 4
            // around the (6, 4) origin.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 11, 0, 11, 7), new Color(255, 255, 255), angle, new Vector2(6, 4), 4, se, Zdepth);
        }
    }

    // TANK L2
    class Bullet_E_LaurenMortar : Projectile
    {
        /// <summary>
        /// Fuse in milliseconds; once it reaches zero or below, the next Update detonates the
        /// shell.
        /// </summary>
        int killtimer = 250;
        public Bullet_E_LaurenMortar(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bullets/tankShell-10x10");
            Zdepth = 69f - Game1.RandomNumber.Next(100) / 100f;
        }
        public override void KillProjectile(int x, int y)
        {
            // KICKOFF SOUND EFFECT
            Game1.playSoundCue("blank043", Position);

            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
            // Spawns a ring of bullets at speed 5, stepping the angle by TwoPi/32 radians, so they
            // spread evenly around the blast point.
            for (float i = 0; i < MathHelper.TwoPi; i += MathHelper.TwoPi / 32)
                Game1.allProjectiles.Add(new Bullet_E_Lauren_RedMedium(Position, AngleToVector(i) * 5));
        }
        public override void Update(GameTime gameTime)
        {
            if (killtimer > 0)
            {
                killtimer -= gameTime.ElapsedGameTime.Milliseconds;
            }
            else
            {
                KillProjectile(0, 0);
            }
            Position += Velocity;
            // X speed moves 0.02 toward zero every update, so horizontal motion fades over the
            // shell's short life.
            if (Velocity.X > 0)
            {
                Velocity.X -= 0.02f;
            }
            if (Velocity.X < 0)
            {
                Velocity.X += 0.02f;
            }
            // Leaving the camera view removes the shell outright, without calling KillProjectile,
            // so no ring is spawned.
            if (Position.X > Game1.Camera.ViewArea.Right || Position.X < Game1.Camera.ViewArea.Left
                || Position.Y > Game1.Camera.ViewArea.Bottom || Position.Y < Game1.Camera.ViewArea.Top)
            {
                Alive = false;
            }
            GridCollision();
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            SpriteEffects se;
            se = SpriteEffects.None;
            if (Velocity.X < 0)
            {
                se = SpriteEffects.FlipHorizontally;
            }
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), null, Color.White, 0f, new Vector2(5), 4, se, Zdepth);
        }
    }
}
