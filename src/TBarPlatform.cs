/*
 * A platform the player can stand on, which follows desiredPosition.Y at one pixel per frame once
 * moveTimer has run out. onCollision snaps a falling or resting player onto its top edge. While
 * waiting it holds still and loops one animation, and while following it loops another. Nothing in
 * this class changes desiredPosition or moveTimer after construction.
 */
using Microsoft.Xna.Framework.Graphics;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;


namespace SYSAZA
{
    public class TBarPlatform : LevelObject
    {
        /// <summary>
        /// Milliseconds to wait. While it is 1 or more the platform holds and plays frames 4 to 9;
        /// once below 1 it moves and plays frames 0 to 3.
        /// </summary>
        public int moveTimer;
        public int idNumber;
        private Texture2D pole;
        /// <summary>
        /// Only its Y is followed. It starts at the spawn position, so the platform begins at rest.
        /// </summary>
        public Vector2 desiredPosition = Vector2.Zero;

        public TBarPlatform(Vector2 position, int idnumber)
        {
            Name = "TBarPlatform";
            Position = position;
            desiredPosition = position;
            Size = new Vector2(128, 16);
            Zdepth = 55 + Game1.RandomNumber.Next(100)/100f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/platform-32x20");
            pole = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/platformpole-10x16");
            this.idNumber = idnumber;
        }
        public override void onCollision(string xy)
        {
            // Skips the landing while the player rises faster than 10 px per frame or uses the
            // jetpack.
            if (Game1.player.velocity.Y > -10 && !Game1.player.usingJetpack)
            {
                // Compares a 48x16 strip at the player's feet, offset (8, 48), with the platform's
                // top 8 pixels.
                Rectangle p1 = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 48, 48, 16);
                Rectangle p2 = new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, 8);
                if (p1.Intersects(p2))
                {
                    Game1.player.onGround = true;
                    Game1.player.doubleJump = false;
                    Game1.player.velocity.Y = 4;
                    Game1.player.GRAVITY = 2;
                    // Placing the player 64 px above the platform top stands them on it, and
                    // adding Velocity.X carries them along sideways.
                    Game1.player.position.Y = Position.Y - 64; Game1.player.position.X += Velocity.X;
                }
            }

        }
        public override void Update(GameTime gameTime)
        {
            moveTimer -= gameTime.ElapsedGameTime.Milliseconds;
            if (moveTimer < 1)
            {
                Velocity.Y = 0;
                // The step is 1 px per frame toward the target, and 0 once level with it.
                if (desiredPosition.Y > Position.Y){Velocity.Y = 1;}
                if (desiredPosition.Y < Position.Y){Velocity.Y = -1;}
                Position.Y += Velocity.Y;

                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 80)
                {
                    Timer = 0;
                    Frame++;
                    // Frames last 80 ms each. Moving loops 0 to 3, while waiting wraps from 9 back
                    // to 4; frame 5 reads source x 160.
                    if (Frame > 3) { Frame = 0; }
                }
            }
            else
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 80)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 9) { Frame = 4; }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 32, 0, 32, 20),  Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            // The pole is drawn 44 px right of the platform's left edge at Zdepth - 1.
            spriteBatch.Draw(pole, new Vector2((int)Position.X + 44, (int)Position.Y), new Rectangle(0, 0, 10, 160), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth - 1);
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        { spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 32, 20), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth); }
    }
}
