/*
 * Runs a crushing block whose start position is its lowest point. It rises 384 pixels above that
 * point and slams back down, with speed growing 5% per frame and capped at 7 going up and 10
 * coming down. Each time it passes the start position it snaps back, pauses for 60 Updates and
 * plays a sound, spawns dust and shakes the camera when near it. onCollision kills a grounded
 * player within its width and otherwise pushes the player out below or to a side. Draw crops the
 * sprite so its top stays at the start position while its bottom edge follows the block.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Crusher : LevelObject
    {
        /// <summary>
        /// This is the downward speed cap; the upward cap is derived as -maxDown + 3, which is -7
        /// for the default of 10.
        /// </summary>
        public int maxDown = 10;
        public Vector2 startPosition; 
        /// <summary>
        /// Only a value of 0 enables the player handling in onCollision.
        /// </summary>
        public int direction;
        /// <summary>
        /// While this is above zero the block holds still and counts down one per Update; it starts
        /// at 0, so movement begins at once.
        /// </summary>
        public int waitCounter;

        public int bMT;
        public Crusher(Vector2 position, Vector2 velocity, int direction)
        {
            Name = "crusher";
            Position = position;
            Velocity = velocity;
            startPosition = Position;
            this.direction = direction;
            // 164 by 448 is the 41 by 112 sprite region at the 4x draw scale.
            Size = new Vector2(164, 448);
            Zdepth = 60f;

            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/smasher41x118");
        }


        public override void onCollision(string xy)
        {
            if (direction == 0)
            {
                // Overlap uses a narrow strip 30 to 34 pixels right of the player's position,
                // tested against the block's width.
                if ((Game1.player.position.X + 34 > Position.X && Game1.player.position.X + 30 < Position.X + Size.X))
                {
                    // A grounded, living player in that strip dies. An airborne player is placed
                    // just below the block's bottom edge, and any upward speed faster than -10 is
                    // cut to -10.
                    if (Game1.player.onGround && Game1.player.deathTimer < 1)
                    {
                        Game1.player.Die();
                        Game1.Achievementer.CheckAchievment(6);
                    }
                    else
                    {
                        Game1.player.position.Y = Position.Y + Size.Y;

                        if (Game1.player.velocity.Y < -10)
                        {
                            Game1.player.velocity.Y = -10;
                        }
                    }
                }
                else if (Game1.player.position.X > Position.X)
                {
                    // A player on the right is put 8 pixels inside the right edge and a player on
                    // the left 54 pixels left of the block; only motion back toward the block is
                    // stopped.
                    Game1.player.position.X = Position.X + Size.X - 8;
                    if (Game1.player.velocity.X < 0)
                    {
                        Game1.player.velocity.X = 0;
                    }
                }
                else
                {
                    Game1.player.position.X = Position.X - 54;
                    if (Game1.player.velocity.X > 0)
                    {
                        Game1.player.velocity.X = 0;
                    }
                }
            }
        }

        public override void Update(GameTime gameTime)
        {

            if (waitCounter <= 0)
            {
                Position += Velocity;
                // Starting from a speed of 1, multiplying by 1.05 per frame takes about 40 frames
                // to reach the upward cap of -7.
                Velocity.Y *= 1.05f;
                if (Velocity.Y < maxDown * -1 + 3)
                {
                    Velocity.Y = maxDown * -1 + 3;
                }
                else if (Velocity.Y > maxDown)
                {
                    Velocity.Y = maxDown;
                }
            }
            else
            {
                waitCounter--;
            }

            // Past the top limit both velocity components reverse, turning an upward -7 into a
            // downward 7.
            if (Position.Y < startPosition.Y - 384)
            {
                Velocity *= -1;
            }

            if (Position.Y > startPosition.Y)
            {
                // Overshooting the start snaps the block back. After a descent the speed restarts
                // at -1, so the next rise begins slowly once the 60-Update pause ends.
                Position = startPosition;
                waitCounter = 60;
                
                if (Velocity.Y > 0)
                {
                    Velocity.Y = -1;
                }
                else
                {
                    Velocity.Y = 1;
                }

                // The shake happens only within 900 pixels horizontally and 600 vertically of the
                // camera centre; the sound plays in either case.
                if (Position.X > Game1.Camera.Center.X - 900 && Position.X < Game1.Camera.Center.X + 900 && Position.Y > Game1.Camera.Center.Y - 600 && Position.Y < Game1.Camera.Center.Y + 600)
                {
                    Game1.Camera.Shake(5, 0.95f);
                }

                Game1.playSoundCue("crusher_hitGround", Position);
                // Five pairs of grey squares come from the bottom-left and bottom-right corners.
                // Next's exclusive upper bound gives X speeds of -4 to -1 on the left and 0 to 3
                // on the right, and a Y speed of -1.
                for (int i = 0; i < 5; i++)
                {
                    int col = Game1.RandomNumber.Next(100, 255);

                    Game1.particles.Add(new Particle(Position + new Vector2(0, Size.Y),
                        new Vector2(Game1.RandomNumber.Next(-4, 0), Game1.RandomNumber.Next(-1, 0)),
                        Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200),
                        new Color(col, col, col), 1, "square", Zdepth + Game1.RandomNumber.Next(-2, 2) + 0.03f, 15));

                    Game1.particles.Add(new Particle(Position + new Vector2(Size.X, Size.Y),
                        new Vector2(Game1.RandomNumber.Next(0, 4), Game1.RandomNumber.Next(-1, 0)),
                        Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200),
                        new Color(col, col, col), 1, "square", Zdepth + Game1.RandomNumber.Next(-2, 2) + 0.03f, 15));
                }
            }

        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // up is how far the block has risen. For example, up 200 selects source rows 50 to
            // 111, drawn 248 pixels tall from startPosition.Y, so the bottom lands at Position.Y +
            // 448.
            int up = (int)startPosition.Y - (int)Position.Y;
            spriteBatch.Draw(Sprite, Position + new Vector2(0, up), new Rectangle(0, up / 4, 41, 112 - up / 4),
                Color.White, 0, Vector2.Zero, 4, 0, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Draws the whole texture without cropping at the given position, at the same 4x
            // scale.
            spriteBatch.Draw(Sprite, pos, null,
                Color.White, 0, Vector2.Zero, 4, 0, Zdepth);
        }
    }
}
