/*
 * Implements a 64x64 spring block that the player can stand on and be launched from. onCollision
 * is called per axis with "x" or "y" and pushes the player out of the block. Landing on top while
 * the block is idle sets state to 1, starts the animation at frame 3 and plays a sound. Update
 * then steps the frame every 40+ ms and launches a nearby player at frame 4. After frame 9 it
 * resets to frame 0 and state 0, so the block can trigger again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class BouncingBlock : LevelObject
    {
        //0 = idle
        //1 = used
        public int state;

        public BouncingBlock(Vector2 position)
        {
            Name = "bouncingBlock";
            Position = position;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(64, 64);
            // The random fraction (0 to 0.999) gives each block a slightly different depth within
            // layer 65, so overlapping blocks rarely share an exact depth.
            Zdepth = 65 + (Game1.RandomNumber.Next(1000) / 1000f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/bouncyBlock-16x39-10");
        }

        public override void onCollision(string xy)
        {
            if (xy == "x")
            {
                // Player right of the block's left edge: they are placed at Position.X + 56,
                // overlapping the block's right side by 8 pixels, and stopped.
                if (Game1.player.position.X > Position.X)
                {
                    Game1.player.position.X = Position.X + 64 - (8);
                    Game1.player.velocity.X = 0;
                }
                else
                {
                    // Approaching from the left, the player is placed 48 pixels left of the block.
                    // When airborne and not holding right, they go one pixel further out.
                    if (Input.IsKeyDown(Input.rightKey))
                    {
                        Game1.player.position.X = Position.X - 48;
                    }
                    else
                    {
                        if (Game1.player.onGround == false)
                        {
                            Game1.player.position.X = Position.X - 48 - 1;
                        }
                        else
                        {
                            Game1.player.position.X = Position.X - 48;
                        }
                    }
                    Game1.player.velocity.X = 0;
                }
                return;
            }
            if (xy == "y")
            {
                // Player below the block's top: they are held under it, and any upward speed
                // faster than 12 is capped at -12.
                if (Game1.player.position.Y > Position.Y)
                {
                    Game1.player.position.Y = Position.Y + 64;
                    if (Game1.player.velocity.Y < -12)
                    {
                        Game1.player.velocity.Y = -12;
                    }
                }
                else if (Game1.player.position.Y > Position.Y)
                {
                    Game1.player.position.Y = Position.Y + 64;
                    if (Game1.player.velocity.Y < -12)
                    {
                        Game1.player.velocity.Y = -12;
                    }
                }
                else
                {
                    // Otherwise the player is on top. Only an idle block triggers, so repeated
                    // contact during the animation does not restart it.
                    if (state == 0)
                    {
                        state = 1;
                        Frame = 3;
                        Game1.playSoundCue("spring", Position);
                    }

                    // Landing clears double jump and jetpack, stops vertical motion, sets gravity
                    // to 1 and snaps the player 64 pixels above the block's top.
                    Game1.player.doubleJump = false;
                    Game1.player.usingJetpack = false;
                    Game1.player.velocity.Y = 0;
                    Game1.player.GRAVITY = 1;
                    Game1.player.position.Y = Position.Y - 64;//actually on top
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Nothing runs while idle; only a landing sets state to 1 and starts the animation.
            if (state == 0)
            {
                return;
            }
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // One frame per tick of more than 40 ms. Timer is zeroed rather than reduced, so
            // leftover time is dropped.
            if (Timer > 40)
            {
                Timer = 0;
                Frame++;
                if (Frame > 9)
                {
                    Frame = 0;
                    state = 0;
                }
                // Starting from frame 3, frame 4 comes one tick after landing. A player whose X is
                // within 56 pixels either side gets extraVelocity.Y of -30 and is lifted to 196
                // pixels (64*3 + 4) above the block's top.
                if (Frame == 4)
                {
                    if (Game1.player.position.X > Position.X - 56 && Game1.player.position.X < Position.X + 56)
                    {
                        Game1.player.extraVelocity.Y = -30;
                        Game1.player.position.Y = Position.Y - 64 - 64 - 64 - 4;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // A 16x39 frame at scale 4 is 64x156 on screen. Shifting it up 88 pixels puts most of
            // the tall sprite above the 64x64 collision box.
            spriteBatch.Draw(Sprite, Position - new Vector2(0, 88), new Rectangle?(new Rectangle(Frame * 16, 0, 16, 39)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Same drawing at a caller-given position, keeping the current frame.
            spriteBatch.Draw(Sprite, position - new Vector2(0, 88), new Rectangle?(new Rectangle(Frame * 16, 0, 16, 39)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
        }
    }
}
