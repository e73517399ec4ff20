/*
 * Enemy holds the state shared by enemy types: position, size, sprite, health, animation counters
 * and a damage timer. GetRectangle gives a box centred on Position. The base Update counts
 * DamageTimer down and calls Die once health is gone. The collision, projectile, death and draw
 * hooks are empty virtuals for subclasses to fill.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Enemy
    {
        public string Name;
        public Vector2 Position;
        public Vector2 StartPosition;
        public Vector2 Velocity;
        public Vector2 Size;
        public Texture2D Sprite;
        public float Zdepth;
        public int Health;
        public bool Alive = true;
        public int Row;
        public int Frame;
        public float Timer;

        public int Radius = 224;
        public float Speed = 2f;

        public int direction;
        public SpriteEffects Se;

        public float DamageTimer;
        public int DamageHeight;

        public bool save = true;
        
        public Enemy() { }

        public Rectangle GetRectangle()
        {
            // Centred on Position, with Size cast to int before halving, so Position (100,50) and
            // Size (33,48) give (84,26,33,48), because 33/2 is 16.
            return new Rectangle((int)this.Position.X - (int)this.Size.X / 2,
            (int)this.Position.Y - (int)this.Size.Y / 2,
            (int)this.Size.X,
            (int)this.Size.Y);
        }

        public virtual void onCollision() { }

        public virtual void yCollision() { }

        public virtual void Die() { }

        public virtual void Update(GameTime gameTime)
        {
            // DamageTimer counts down by elapsed milliseconds and is then clamped, so it never
            // stays below zero after an Update.
            if (DamageTimer > 0f)
            {
                DamageTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            if (DamageTimer < 0f)
            {
                DamageTimer = 0f;
            }

            // The base class never sets Alive, so Die runs on every Update while Health stays
            // below 1 unless an override changes that state.
            if (Health < 1)
            {
                Die();
            }
        }

        public virtual void ProjectileCollision(Projectile projectile) { }

        public virtual void Draw(SpriteBatch spriteBatch) { }

        public virtual void Draw(SpriteBatch spriteBatch, Vector2 position) { }

        public Vector2 AngleToVector(float angle)
        {
            // Angle 0 gives (0,-1), which points up on screen because Y grows downward, and π/2
            // gives (1,0), pointing right.
            return new Vector2((float)Math.Sin((double)angle), -(float)Math.Cos((double)angle));
        }

        public void DropCollectables()
        {
        }
    }
}
