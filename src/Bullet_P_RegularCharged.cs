/*
 * Charged player bolt that cycles through four frames and shrinks its vertical scale over its
 * first updates. It dies with a small explosion when it hits an active PillarDoor, and after that
 * check it calls the base projectile update. Draw adds random jitter to its scale on every frame
 * and orients the sprite by whichever velocity axis dominates.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_P_RegularCharged : Projectile
    {
        public int publicScaleX;
        public int publicScaleY;
        /// <summary>
        /// Base draw scale. scaleY starts at 12 and Update lowers it by 1 per update until it
        /// reaches 4, so the bolt flattens over its first 8 updates.
        /// </summary>
        public int scaleX = 4;
        public int scaleY = 12;
        public Bullet_P_RegularCharged(Vector2 position, Vector2 velocity)
            : base()
        {
            Position.X = position.X;
            Position.Y = position.Y;
            Velocity.X = velocity.X;
            Velocity.Y = velocity.Y;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Guns/ChargedBlaster/chargeBolt-48x10-2");
            // Depth is jittered to between 65.01 and 66.
            Zdepth = 66f - Game1.RandomNumber.Next(100) / 100f;
            Power = 20;
        }
        public override void KillProjectile(int x, int y)
        {
            Alive = false;
            MakeParticles(Position, 0);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
        }
        public override void Update(GameTime gameTime)
        {
            if (scaleY > 4)
                scaleY -= 1;
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 55)
            {
                Timer = 0;
                Frame += 1;
                if (Frame > 3)
                    Frame = 0;
            }
            // A 10x10 hit box centered on the bolt, tested against the 64-pixel-wide extent of
            // each active pillar door.
            Rectangle col = new Rectangle((int)Position.X - (10 / 2), (int)Position.Y - (10 / 2), 10, 10);

            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i += 1)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is PillarDoor)
                {
                    if (((PillarDoor)Game1.CurrentLevel.LevelObjects[i]).ON)
                    {
                        Rectangle play = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, 64, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                        if (col.Intersects(play))
                        {                            
                            KillProjectile(0,0);
                            Game1.playSoundCue("bulletDeflect", Position);
                        }
                    }
                }
            }
            base.Update(gameTime);
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            float rotation;
            SpriteEffects spriteeffects = SpriteEffects.None;

            // Adds 0 to 2 to each scale on every draw, so the bolt flickers in size; the results
            // are stored in the public fields.
            publicScaleX = Game1.RandomNumber.Next(3) + scaleX;
            
            publicScaleY = Game1.RandomNumber.Next(3) + scaleY;

            rotation = 0f;
            // Comparing squares picks the larger speed component without Abs; a mostly vertical
            // bolt is turned about a quarter turn (1.57 rad).
            if (Velocity.Y * Velocity.Y > Velocity.X * Velocity.X)
            {
                rotation = 1.57f;
            }

            if (Velocity.X < 0)
                spriteeffects = SpriteEffects.FlipHorizontally;
            if (Velocity.Y < 0)
                spriteeffects = spriteeffects | SpriteEffects.FlipHorizontally;

            // Frames are 48x10 and sit side by side; the origin (24, 5) centers the sprite on
            // Position.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 48, 0, 48, 10), new Color(255, 255, 255), rotation, new Vector2((float)(48 / 2f), (float)(10 / 2f)),
                new Vector2(publicScaleX, publicScaleY), spriteeffects, Zdepth);
        }
    }
}
