/*
 * A checkpoint platform the player can land on. The first time the player is in the space just
 * above it, it saves a respawn point, the level name and the current song into the shared globals.
 * state 0 means waiting and 1 means activated, and only the activated state animates the base,
 * swings lightScaleY and emits particles. onCollision and Update both read and write the shared
 * player object, and the landing snap puts the player exactly 64 units above the checkpoint.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace SYSAZA
{
    public class CheckPoint : LevelObject
    {
        /// <summary>
        /// 0 until activation, then 1; nothing in this class sets it back.
        /// </summary>
        public int state;
        /// <summary>
        /// Swings between about -0.51 and 0.51 once active; this class does not draw with it.
        /// </summary>
        public float lightScaleY;
        public bool lightScalingUp;

        public CheckPoint(Vector2 position)
        {
            Name = "checkPoint";
            Position = position;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(56, 24);
            Zdepth = 51.978f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/base-26x6-7");
        }

        public override void onCollision(string xy)
        {
            // The player must be airborne with velocity.Y above -5, so a jump with stronger upward
            // speed is not snapped onto the platform.
            if (!Game1.player.onGround)
            {
                if (Game1.player.velocity.Y > -5)
                {
                    // Places the player 64 above Position, clears the double-jump and jetpack
                    // flags and resets gravity to 1.
                    Game1.player.position.Y = Position.Y - 64;
                    Game1.player.onGround = true;
                    Game1.player.doubleJump = false;
                    Game1.player.usingJetpack = false;
                    Game1.player.velocity.Y = 0;
                    Game1.player.GRAVITY = 1f;
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (state == 0)
            {
                // Overlap test between the player's span from X+8 to X+56 and the checkpoint's
                // top, which is 56 wide.
                if (Game1.player.position.X + 56 > Position.X && Game1.player.position.X + 8 < Position.X + Size.X)
                {
                    // The player must be above the checkpoint by less than 300 units.
                    if (Game1.player.position.Y < Position.Y && Game1.player.position.Y > Position.Y - 300)
                    {
                        // Checkpoints never activate in levels whose name contains this text.
                        if (!Game1.CurrentLevel.name.Contains("switchytime"))
                        {
                            Game1.playSoundCue("checkpoint_respawn", Position);
                            state = 1;
                            // The regen position matches the landing snap: 4 units left and 64
                            // above.
                            Game1.Globals.loadType = "regen";
                            Game1.player.startPosition = new Vector2(Position.X - 4, Position.Y - 64);
                            Game1.Globals.playerRegenPosition = new Vector2(Position.X - 4, Position.Y - 64);
                            Game1.Globals.lastSavedLevel = Game1.CurrentLevel.name;
                            Game1.Globals.lastPlayingSong = Game1.CurrentMusic.Name;
                            Game1.gui.AddTickerMessage("Rebuild-A-Tron Activated", new Microsoft.Xna.Framework.Color(255, 255, 0));
                        }
                    }
                }
            }
            else
            {
                if (lightScalingUp)
                {
                    lightScaleY += 0.01f;
                }
                else
                {
                    lightScaleY -= 0.01f;
                }
                // The direction flips once the value passes 0.5 either way, so with 0.01 steps it
                // swings from about -0.51 to 0.51 and back.
                if (lightScaleY > 0.5f || lightScaleY < -0.5f)
                {
                    if (lightScalingUp)
                    {
                        lightScalingUp = false;
                    }
                    else
                    {
                        lightScalingUp = true;
                    }
                }

                Timer += gameTime.ElapsedGameTime.Milliseconds;
                // Advances through 7 frames about every 72 ms, wrapping from 6 back to 0; any time
                // past the threshold is dropped.
                if (Timer > 71)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 6)
                    {
                        Frame = 0;
                    }
                }



                // The default depth is from 50.452 to 54.452.
                float particleDepth = (float)Game1.RandomNumber.Next(50, 55) + 0.452f;
                // Exact float match, which holds while the player is standing on the checkpoint
                // after the collision snap; particles then get a wider 50 to 79 depth range.
                if (Game1.player.position.Y == Position.Y - 64)
                {
                    particleDepth = (float)Game1.RandomNumber.Next(50, 80) + 0.452f;
                }
                // Next(10) is above 5 only for 6 through 9, a 4 in 10 chance per update.
                if (Game1.RandomNumber.Next(10) > 5)
                {
                    // The X offset is -23 plus 16 to 87, so particles start anywhere from 7 left
                    // of Position to 64 right of it.
                    Game1.particles.Add(new Particle(this.Position+ new Vector2(-23, -4) + new Vector2(Game1.RandomNumber.Next(16, 88), 0), new Vector2(0, -1), 1, 1, Game1.RandomNumber.Next(222, 255), new Microsoft.Xna.Framework.Color(255, 255, 255), 1, "square2", particleDepth, 3));
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draws one 26 by 6 frame scaled 4 times to 104 by 24, shifted 23 left of Position.
            spriteBatch.Draw(Sprite, Position-new Vector2(23,0), new Rectangle(Frame * 26, 0, 26, 6), Color.White, 0, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Draws the same frame at a position the caller supplies instead of Position.
            spriteBatch.Draw(Sprite, position - new Vector2(23, 0), new Rectangle(Frame * 26, 0, 26, 6), Color.White, 0, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
        }
    }
}
