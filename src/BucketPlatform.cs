/*
 * Runs a bucket-shaped platform that travels vertically a set distance and then removes itself.
 * The constructor works out the stop line EndY from the start position, direction and length.
 * Update moves the platform each frame and clears Alive once it passes EndY or leaves the level's
 * vertical camera bounds. onCollision lands the player on the top edge and carries them along.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class BucketPlatform : LevelObject
    {

        /// <summary>
        /// Y coordinate at which the platform dies; it stays 0 when direction is 0.
        /// </summary>
        public int EndY;

        public BucketPlatform(Vector2 position, float direction, int length, float zdepth)
        {
            Name = "BucketPlatform";

            Position = position;

            Velocity = new Vector2(0, direction);
            Size = new Vector2(128, 16);

            // The random part adds 0 to 0.99, so platforms built with the same zdepth get
            // different depths.
            Zdepth = zdepth + 2 + Game1.RandomNumber.Next(100) / 100f;


            if (direction > 0)
            {
                EndY = (int)position.Y + length;
            }

            // For example Y 100, direction -3 and length 200 give EndY -100, so this upward
            // platform dies once it rises above -100.
            if (direction < 0)
            {
                EndY = (int)position.Y + length * -1;
            }

            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RedZone/BucketPlatform/bucket-32x34");
        }


        public override void onCollision(string xy)
        {

            if (Game1.player.velocity.Y > -10 && Game1.player.usingJetpack == false)
            {

                // Only a 48x16 strip at the player's feet is tested against the top 8 pixels of
                // the platform, so touching its sides does not land the player.
                Rectangle r = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 48, 48, 16);
                Rectangle p = new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, 8);

                if (r.Intersects(p))
                {
                    Game1.player.onGround = true;
                    Game1.player.doubleJump = false;
                    Game1.player.velocity.Y = 4;
                    Game1.player.GRAVITY = 2;
                    // Puts the player 64 pixels above the top edge, then adds the platform's
                    // velocity so the player moves with it.
                    Game1.player.position.Y = Position.Y - 64;
                    Game1.player.position += Velocity;
                }

            }

        }


        public override void Update(GameTime gameTime)
        {
            Position.Y += Velocity.Y;
            if (Velocity.Y > 0)
            {
                if (Position.Y > EndY)
                {
                    Alive = false;
                }
            }
            else if (Position.Y < EndY)
            {
                Alive = false;
            }

            if (Position.Y > Game1.CurrentLevel.cameraBoundsHeightStart * Game1.TileSize + Game1.CurrentLevel.cameraBoundsHeight * Game1.TileSize
                || Position.Y < Game1.CurrentLevel.cameraBoundsHeightStart * Game1.TileSize)
            {
                Alive = false;
            }

        }


        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Sprite, Position + new Vector2(0, -8), new Rectangle(0, 0, 32, 24), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {

        }


    }


}
