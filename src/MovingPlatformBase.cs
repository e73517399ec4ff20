/*
 * MovingPlatformBase is a dock that launches MovingPlatformPlatform objects. A player landing on
 * its top sets collis to 3, and while collis stays above zero Update runs an opening animation at
 * 70 ms per frame. When the animation would pass frame 8, it adds a platform carrying the dock's
 * Velocity and ignores landings for 20 Updates. With no contact left, the frames wind back to 0
 * and an idle loop plays. While WaitTillOff is set, collis is cleared on each Update until the
 * player leaves the dock.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class MovingPlatformBase : LevelObject
    {
        /// <summary>
        /// Counts down one per Update, so the opening continues for three Updates after the last
        /// landing contact.
        /// </summary>
        public int collis = 0;
        public int IgnoreCollision;

        public bool WaitTillOff = false;

        int idleFrame;


        public MovingPlatformBase(Vector2 position)
        {
            Name = "MovingPlatformBase";
            Position = position;
            

            // Not used to move the dock; it is handed to each spawned platform.
            Velocity = new Vector2(0f, -4f);

            Size = new Vector2(64 * 3f, 16);
            Zdepth = 80 + (Game1.RandomNumber.Next(100) / 100f);

            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/MovingPlatformWait/waitingMovingPlatform-dock-48x14-9");

        }

        public override void onCollision(string xy)
        {
            // A landing only counts when the player is not rising faster than 10, is not on the
            // jetpack, and the post-spawn ignore window has ended.
            if (Game1.player.velocity.Y > -10f && !Game1.player.usingJetpack && IgnoreCollision < 1)
            {
                // A 48 by 16 feet box is tested against the dock's top 8 pixels. On a hit, the
                // player is set 64 px above the dock so they stand on it.
                Rectangle p = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 48, 48, 16);
                Rectangle r = new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, 8);
                if (p.Intersects(r))
                {
                    Game1.player.onGround = true;
                    Game1.player.doubleJump = false;
                    Game1.player.velocity.Y = 4;
                    Game1.player.GRAVITY = 2;
                    Game1.player.position.Y = Position.Y - 64;
                    
                    
                    collis = 3;
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (WaitTillOff)
            {
                Rectangle p = Game1.player.GetRectangle();
                Rectangle r = new Rectangle((int)Position.X, (int)Position.Y - 4, 192, 16);

                if (!p.Intersects(r))
                {
                    WaitTillOff = false;
                }

                collis = 0;
            }

            if (IgnoreCollision > 0)
            {
                IgnoreCollision--;
            }

            if (collis > 0)
            {
                collis--;

                if (Frame == 1)
                {
                    // Issued on every Update while Frame is 1, not just once.
                    Game1.playSoundCue("blank004", Position); 
                }

                Timer += gameTime.ElapsedGameTime.Milliseconds;

                if (Timer > 70f)
                {
                    Timer = 0f;
                    Frame++;

                    // Frame is held at 8, so if contact still refreshed collis, the next 70 ms
                    // step would spawn again. The 20-Update ignore stops landings from refreshing
                    // collis, which lets it run out so the frames reverse.
                    if (Frame > 8)
                    {
                        IgnoreCollision = 20;
                        Frame = 8;
                        Game1.playSoundCue("blank003", Position); 
                        Game1.CurrentLevel.LevelObjects.Add(new MovingPlatformPlatform(Position + new Vector2(4, 0), Velocity));                        
                    }
                }
            }

            else if (Frame > 0)
            {
                if (Frame == 6)
                {
                    Game1.playSoundCue("blank004", Position); 
                }

                // Winds the opening back one frame per 70 ms until Frame reaches 0 and the idle
                // branch takes over.
                Timer += gameTime.ElapsedGameTime.Milliseconds;

                if (Timer > 70f)
                {
                    Timer = 0f;
                    Frame--;

                    if (Frame < 0)
                    {
                        Frame = 0;
                        idleFrame = 0;
                    }
                }
            }

            else
            {

                Timer += gameTime.ElapsedGameTime.Milliseconds;

                if (Timer > 70f)
                {
                    Timer = 0f;
                    idleFrame++;

                    if (idleFrame > 8)
                    {
                        idleFrame = 0;
                    }
                }

            }

        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Frame 0 draws the idle row at y 14, and other frames draw the opening row at y 0. A
            // 48 by 14 cell at scale 4 is 192 wide, matching Size.X.
            if (Frame == 0)
            {
                spriteBatch.Draw(Sprite, Position + new Vector2(0, -8),
                    new Rectangle(idleFrame * 48, 14, 48, 14), Color.White,
                    0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
            }

            else
            {
                spriteBatch.Draw(Sprite, Position + new Vector2(0, -8),
                new Rectangle(Frame * 48, 0, 48, 14), Color.White,
                0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {  
             
           spriteBatch.Draw(Sprite, position + new Vector2(0,-8),
                new Rectangle(0, 0, 48, 14), Color.White,
                0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
        }
 
    }
}
