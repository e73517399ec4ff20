/*
 * A rail beam projectile that moves 100 units per update along one of four axis directions. Over
 * its first updates it stretches its drawn length and hit area, and each update it reports a
 * collision to every enemy it overlaps, without a hit removing it. The constructor picks the
 * velocity from the rotation. Update then moves the tip, grows the length, builds a hit rectangle
 * that lies behind the tip and tests it against the level's enemies. Draw stretches the beam
 * texture to the same length.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_P_Rail : Projectile
    {
        public int Direction;
        public float Rotation;
        /// <summary>
        /// Drawn and hit length, which starts at 200 and grows by 100 per update up to a cap of
        /// 600.
        /// </summary>
        public int length = 200;

        public Bullet_P_Rail(Vector2 position, float rotation)
        {
            Position = position;
            Rotation = rotation;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Guns/RailGun/railBeamBase-1x10");
            // Random depth from 85.00 to 94.99.
            Zdepth = 85 + ((float)Game1.RandomNumber.Next(1000)/100);
            Power = 5;
            
            // Only these four exact rotations set a velocity. Y grows downward on screen, so
            // Rotation 0 moves down 100 units per update and Pi moves up, while -PiOver2 moves
            // right and PiOver2 moves left. Any other rotation leaves Velocity as this constructor
            // found it.
            if (Rotation == 0)
            {
                Velocity = new Vector2(0, 100);
            }
            else if (Rotation == MathHelper.Pi)
            {
                Velocity = new Vector2(0, -100);
            }
            else if (Rotation == -MathHelper.PiOver2)
            {
                Velocity = new Vector2(100, 0);
            }
            else if (Rotation == MathHelper.PiOver2)
            {
                Velocity = new Vector2(-100, 0);
            }
        }

        /// <summary>
        /// The body is empty, so a call to it neither stops nor removes the beam.
        /// </summary>
        public override void KillProjectile(int x, int y)
        {
        }

        public override void Update(GameTime gameTime)
        {
            Position += Velocity;
            // The beam dies only once its tip is more than 600 units outside the camera view on
            // some side.
            if (this.Position.X > Game1.Camera.ViewArea.Right + 600 || this.Position.X < Game1.Camera.ViewArea.Left - 600 || this.Position.Y > Game1.Camera.ViewArea.Bottom + 600 || Position.Y < Game1.Camera.ViewArea.Top - 600)
            {
                Alive = false;
            }

            //Don't spawn all at once.
            if (length < 600)
            {
                // From 200, the length reaches the 600 cap after four updates: 300, 400, 500, 600.
                length += 100;
            }

            // The default box reaches rightward from the tip and is 32 tall, centred on the tip;
            // Rotation PiOver2 (moving left) and any unmatched rotation keep it. Each of the other
            // boxes lays a strip 32 wide and length plus 64 long along the axis, behind the
            // direction of travel.
            Rectangle beam = new Rectangle((int)this.Position.X, (int)this.Position.Y - 16, length + 64, 32);
            if (Rotation == 0)
            {
                // Example with length 600 and the tip at Y 1000: the top is at 464 and the height
                // is 664.
                beam = new Rectangle((int)Position.X - 16, (int)Position.Y - length + 64, 32, length + 64);
            }
            else if (Rotation == MathHelper.Pi)
            {
                beam = new Rectangle((int)Position.X - 16, (int)Position.Y, 32, length + 64);
            }
            else if (Rotation == -MathHelper.PiOver2)
            {
                beam = new Rectangle((int)Position.X - length + 64, (int)Position.Y - 16, length + 64, 32);
            }
            
            for (int x = 0; x < Game1.CurrentLevel.Enemies.Count; x++)
            {
                //HACK: Don't shoot Fire Snakes
                if (!(Game1.CurrentLevel.Enemies[x] is FireSnake))
                {
                    if ((int)Game1.CurrentLevel.Enemies[x].Position.X < Game1.Camera.ViewArea.Right || (int)Game1.CurrentLevel.Enemies[x].Position.X > Game1.Camera.ViewArea.Left || (int)Game1.CurrentLevel.Enemies[x].Position.Y < Game1.Camera.ViewArea.Bottom || (int)Game1.CurrentLevel.Enemies[x].Position.Y > Game1.Camera.ViewArea.Top)
                    {
                            Rectangle eRect = new Rectangle((int)Game1.CurrentLevel.Enemies[x].Position.X - (int)Game1.CurrentLevel.Enemies[x].Size.X / 2, (int)Game1.CurrentLevel.Enemies[x].Position.Y - (int)Game1.CurrentLevel.Enemies[x].Size.Y / 2, (int)Game1.CurrentLevel.Enemies[x].Size.X, (int)Game1.CurrentLevel.Enemies[x].Size.Y);
                            // The enemy box is centred on the enemy's Position and sized by its
                            // Size. The hit is reported on every update the overlap lasts.
                            if (beam.Intersects(eRect))
                            {
                                Game1.CurrentLevel.Enemies[x].ProjectileCollision(this);
                            }
                    }
                }
            }


        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Origin (0,5) anchors the texture's left edge at the tip, and scale X of length
            // stretches it that far. Subtracting PiOver2 turns it so that Rotation 0 extends it
            // upward, behind the downward-moving tip.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(0, 0), null, Color.White, Rotation - MathHelper.PiOver2, 
                new Vector2(0,5), new Vector2(length,8), SpriteEffects.None, Zdepth);
        }
    }
}
