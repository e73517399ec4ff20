/*
 * A mine that bobs slowly around its spawn height and loops four 16x18 frames. On its first
 * collision it damages the player, spawns a small nova explosion, plays a sound and hides itself.
 * state is 0 while armed and -1 once triggered, and both onCollision and the Draw overloads check
 * it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class FloatingBomb : LevelObject
    {
        public int direction = 1;
        public Vector2 startPosition;
        public int state;

        public FloatingBomb(Vector2 position)
        {
            this.Name = "floatingBomb";
            this.Position = position;
            this.Velocity = new Vector2(0.0f, -0.1f);
            this.Size = new Vector2(64f, 64f);
            // The depth lands between 50 and 50.99.
            this.Zdepth = 50f + Game1.RandomNumber.Next(100) / 100f;
            this.Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/mine16x18");
            this.startPosition = position;
        }

        public override void onCollision(string xy)
        {
            // Only the first collision counts; any later call returns before dealing damage again.
            if (this.state != 0)
                return;
            this.Alive = false;
            this.state = -1;
            Game1.player.DamagePlayer(2, Vector2.Zero, 0);
            // The (44, 44) offset moves the explosion in from the top-left corner of the scaled
            // sprite.
            Game1.explosions.Add(new Explosion_Enemy_NovaSmall(this.Position + new Vector2(44f, 44f)));
            Game1.playSoundCue("explosion_grenadeFrag", this.Position);
        }

        public override void Update(GameTime gameTime)
        {
            this.Position.Y += this.Velocity.Y;
            // Velocity flips once Y drifts more than 2 from the start. At 0.1 per update, the mine
            // swings a little over 2 pixels either way.
            if (this.Position.Y > this.startPosition.Y + 2f || this.Position.Y < this.startPosition.Y - 2f)
                this.Velocity *= -1f;
            this.Timer += gameTime.ElapsedGameTime.Milliseconds;
            // The frame steps once more than 18 ms have built up, and wraps from 3 back to 0.
            if (this.Timer <= 18f)
                return;
            this.Timer = 0.0f;
            ++this.Frame;
            if (this.Frame <= 3)
                return;
            this.Frame = 0;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (this.state != 0)
                return;
            // A scale of 4 draws the 16x18 cell at 64x72, from the top-left corner.
            spriteBatch.Draw(this.Sprite, this.Position, new Rectangle(this.Frame * 16, 0, 16, 18), Color.White, 0.0f, Vector2.Zero, 4f, SpriteEffects.None, this.Zdepth);
        }

        /// <summary>
        /// Same as Draw, but at a position the caller supplies instead of Position.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            if (this.state != 0)
                return;
            spriteBatch.Draw(this.Sprite, position, new Rectangle(this.Frame * 16, 0, 16, 18), Color.White, 0.0f, Vector2.Zero, 4f, SpriteEffects.None, this.Zdepth);
        }
    }
}
