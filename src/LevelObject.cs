/*
 * A base for placed level objects, with shared public fields for position, size, sprite, depth and
 * animation. Its virtual hooks do nothing until a subclass overrides them.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace SYSAZA
{
    public class LevelObject
    {
        public String Name;
        public Vector2 Position;
        public Vector2 Velocity;
        public Vector2 Size;
        public Texture2D Sprite;

        public float Zdepth;

        /// <summary>
        /// Set true here; a subclass such as NPCHover clears it when the object is destroyed.
        /// </summary>
        public bool Alive;

        public int Frame;

        public float Timer;
        public bool save = true;

        public LevelObject()
        {
            Position = new Vector2(0,0);
            Alive = true;
            Timer = 0;
            Frame = 0;
        }

        /// <summary>
        /// The xy string names the collision axis; the subclasses shown act only on "x".
        /// </summary>
        public virtual void onCollision(String xy)
        {

        }

        public virtual void ProjectileCollision(Projectile projectile)
        {
            
        }
        public virtual void RemoteBuddyCollision()
        {
        }
        public virtual void Update(GameTime gameTime)
        {

        }

        public virtual void  Draw(SpriteBatch spriteBatch)
        {

        }

        public virtual void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
        }

    }
}
