/*
 * Moves a power 4 player bullet that starts large and shrinks over its first Updates. A hit on any
 * overlapping NPCHover is handed to that object's ProjectileCollision, and an active PillarDoor
 * kills the bullet with a deflect sound. Orientation is set in the constructor and again each
 * Update, so Draw is correct even before the first Update. The remaining per-frame work is left to
 * Projectile.Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace SYSAZA
{
    class Bullet_P_Regular : Projectile
    {
        float bulletRot;
        SpriteEffects sE;

        int startScale = 6;
        int startScaleY = 6;

        public Bullet_P_Regular(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            // Depth lies between 65.01 and 66.0, since Next(100) gives 0 to 99.
            Zdepth = 66f - (Game1.RandomNumber.Next(100) / 100f);
            Power = 4;
            
            if (Velocity.Y*Velocity.Y > Velocity.X*Velocity.X)
            {
                bulletRot = 1.57f;
            }

            if (Velocity.X < 0)
            {
                sE = SpriteEffects.FlipHorizontally;
            }

            if (Velocity.Y < 0)
            {
                sE = sE | SpriteEffects.FlipHorizontally;
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Width scale goes 6, 5, 4 over the first two Updates and then stays at 4; height
            // scale drops from 6 to 3 at the first Update.
            if (startScale > 4)
            {
                startScaleY = 3;
                startScale--;
            }

            //Counting frames
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 55)
            {
                Timer = 0;
                Frame++;
                if (Frame > 3)
                {
                    Frame = 0;
                }
            }

            // A 10 by 10 box centred on the bullet is tested against a 64 by 64 box at each
            // NPCHover's position, and the bullet itself is passed on so that the object decides
            // what the hit does.
            Rectangle me = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);
            Rectangle rect;

            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is NPCHover)
                {
                    rect = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, 64, 64);
                    if (me.Intersects(rect))
                    {
                        Game1.CurrentLevel.LevelObjects[i].ProjectileCollision(this);
                    }
                }
            }

            me = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                // Only doors with ON set stop the bullet; their box is 64 wide and as tall as the
                // door's Size.Y.
                if (Game1.CurrentLevel.LevelObjects[i] is PillarDoor && ((PillarDoor)Game1.CurrentLevel.LevelObjects[i]).ON)
                {
                    rect = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, 64, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                    if (me.Intersects(rect))
                    {
                        KillProjectile(0, 0);
                        Game1.playSoundCue("bulletDeflect", Position);
                    }
                }
            }

            bulletRot = 0;
            if (Velocity.Y * Velocity.Y > Velocity.X * Velocity.X)
            {
                bulletRot = 1.57f;
            }

            // The sprite is flipped whenever either velocity component is negative; the second
            // check adds the same flag, so it stays set only once.
            sE = 0;
            if (Velocity.X < 0)
            {
                sE = SpriteEffects.FlipHorizontally;
            }

            if (Velocity.Y < 0)
            {
                sE = sE | SpriteEffects.FlipHorizontally;
            }

            base.Update(gameTime);
            
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Scale is re-randomised on every draw: width is startScale plus 0 to 3 and height is
            // startScaleY plus 0 to 5, so a settled bullet flickers between 4 to 7 wide and 3 to 8
            // tall.
            spriteBatch.Draw(Game1.Texturer.bulletPregular, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 20, 0, 20, 10),
                new Color(255,255,255), bulletRot, new Vector2(10, 5), new Vector2(Game1.RandomNumber.Next(4) + startScale, Game1.RandomNumber.Next(6) + startScaleY), sE, Zdepth);         
        }

        public override void KillProjectile(int x, int y)
        {
            Alive = false;

            // Alive is cleared first. Particles and the explosion appear only when both
            // coordinates are above zero, so a bullet at (-3, 50) vanishes without effects.
            if (Position.X > 0 && Position.Y > 0)
            {
                MakeParticles(Position, 0);
                Game1.explosions.Add(new Explosion_SmallCircle(Position));
            }
        }
    }
}
