/*
 * A solid 64x64 block that the player can stand on, bump from below and cling to from the side.
 * Each accepted bump from below spawns one Collectible. The float type holds the hit count in its
 * tens digit and a short bump animation in its units digit. onCollision moves it off a multiple of
 * 10, and Update steps it back up by one per frame. Once type reaches 100 the block stops giving
 * collectibles and shows a fixed frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class CoinBlock : LevelObject
    {
        /// <summary>
        /// Starts at 10. A hit is accepted only while type is a multiple of 10 below 100, so the
        /// block yields nine collectibles (at 10, 20 … 90) before settling at 100.
        /// </summary>
        float type = 10f;

        public CoinBlock(Vector2 position)
        {
            Name = "CoinBlock";

            Position = position;
            Size = new Vector2(64, 64);
            // Depth is 65 plus 0.00 to 9.99 from Next(1000)/100, so overlapping blocks get
            // differing draw depths.
            Zdepth = 65f + (((float)Game1.RandomNumber.Next(1000)) / 100);
            Frame = 0;
            Alive = true;

            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/coinblock-16x16-12");
            return;
        }


        /// <summary>
        /// xy == "y" marks a vertical contact; any other value is handled as a horizontal one.
        /// </summary>
        public override void onCollision(String xy)
        {
            if (Alive == true)
            {

                if (xy == "y")
                {
                    // A player Y greater than the block's Y means the player is underneath,
                    // hitting it from below.
                    if (Game1.player.position.Y > Position.Y)
                    {
                        if (type % 10 == 0 && type < 100)
                        {
                            // The values 11, 21 … start the bump animation. Because Update walks
                            // type back up to the next multiple of 10, a contact lasting several
                            // frames still yields one collectible.
                            type++;
                            Game1.collectibles.Add(new Collectible(Position + new Vector2(32, 0), new Vector2(Game1.RandomNumber.Next(-9, 9), Game1.RandomNumber.Next(-6, -4)), Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(0, 8), Game1.RandomNumber.Next(62, 80) + (Game1.RandomNumber.Next(1000) / 1000f)));
                        }

                        // Puts the player against the underside and limits upward speed to 9. For
                        // example, -14 becomes -9, while slower rising is left alone.
                        Game1.player.position.Y = Position.Y + 64;

                        if (Game1.player.velocity.Y < -9)
                        {
                            Game1.player.velocity.Y = -9;
                        }
                    }
                    else
                    {
                        // NotPrevOnGround is called only on the first frame of landing, when the
                        // player was not grounded the frame before.
                        if (Game1.player.prevOnGround == false)
                        {
                            Game1.player.NotPrevOnGround();
                        }

                        Game1.player.onGround = true;
                        Game1.player.doubleJump = false;
                        Game1.player.usingJetpack = false;
                        Game1.player.velocity.Y = 0;
                        Game1.player.GRAVITY = 1f;
                        Game1.player.position.Y = Position.Y - 64;
                    }
                }

                else
                {
                    // Airborne side contact without the jetpack: any vertical velocity above -4,
                    // including falling, becomes -4. The next test then passes unless the player
                    // was already rising at 12 or faster.
                    if (Game1.player.onGround == false && Game1.player.usingJetpack == false)
                    {
                        if (Game1.player.velocity.Y > -4)
                        {
                            Game1.player.velocity.Y = -4;
                        }

                        if (Game1.player.velocity.Y > -12)
                        {
                            Game1.player.jumpOffWallTimer = 0;

                            Game1.player.doubleJump = false; 
                            Game1.player.gunOutTimer = 0;

                            // Next(10) > 4 holds for 5 of its 10 values, so dust appears on about
                            // half the frames, and only while the player's Y is greater than the
                            // block's.
                            if (Game1.player.position.Y > Position.Y && Game1.RandomNumber.Next(10) > 4)
                            {
                                Vector2 position = Vector2.Zero;
                                Vector2 particleVelocity = Vector2.Zero;

                                int shade = Game1.RandomNumber.Next(100, 255);

                                // With direction 1 the particle starts at player offset (64,30)
                                // with x velocity -2 or -1. Otherwise it starts at (0,30) with x
                                // velocity 0 to 2. The y velocity is -2 or -1 either way.
                                if (Game1.player.direction == 1)
                                {
                                    position = Game1.player.position + new Vector2(64, 30);
                                    particleVelocity = new Vector2(Game1.RandomNumber.Next(-2, 0), Game1.RandomNumber.Next(-2, 0));
                                }
                                else
                                {
                                    position = Game1.player.position + new Vector2(0, 30);
                                    particleVelocity = new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-2, 0));
                                }

                                Game1.particles.Add(new Particle(position, particleVelocity, Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(shade, shade, shade), 1, "square", Game1.RandomNumber.Next(21, 75) + .03f, 20));
                            }
                        }
                    }

                    if (Game1.player.position.X > Position.X)
                    {
                        // Player to the right of the block: it is placed at the block's X + 56, an
                        // 8-pixel overlap, and the block counts as a wall on the player's left.
                        Game1.player.position.X = Position.X + 64 - 8;
                        Game1.player.velocity.X = 0;

                        if (Game1.player.onGround == false && Game1.player.usingJetpack == false && Game1.player.velocity.Y > -12)
                        {
                            Game1.player.onLeftWall = true;
                        }
                    }
                    else
                    {
                        if (Game1.player.onGround == false && Game1.player.usingJetpack == false && Game1.player.velocity.Y > -12)
                        {
                            Game1.player.onRightWall = true;
                        }

                        if (Game1.player.onGround == true)
                        {
                            Game1.player.position.X = Position.X - 64 + 8;
                            Game1.player.velocity.X = 0;
                        }
                        else
                        {
                            // Airborne on the left side: holding right (key, or stick past 0.4)
                            // keeps the 8-pixel overlap. Otherwise the overlap is 7, leaving the
                            // player one pixel further out.
                            if (Input.IsKeyDown(Input.rightKey) || Input.gps.ThumbSticks.Left.X > .4f)
                            {
                                Game1.player.position.X = Position.X - 64 + 8;
                            }
                            else
                            {
                                Game1.player.position.X = Position.X - 64 + 7;
                            }

                            Game1.player.velocity.X = 0;
                        }
                    }
                }
            }
            return;
        }

        public override void Update(GameTime gameTime)
        {
            // Advances the bump animation. For example, 11 climbs to 20 over nine frames. The int
            // cast makes the modulo an integer test.
            if ((int)type % 10 != 0)
            {
                type++;
            }

            // Below 100, frames 0 to 11 cycle, advancing whenever more than 60 ms have built up.
            // At 100, frame 12 (the thirteenth 16-pixel cell) is held.
            if (type < 100)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;

                if (Timer > 60)
                {
                    Timer = 0;

                    Frame++;

                    if (Frame > 11) { Frame = 0; }
                }
            }
            else
            {
                Frame = 12;
            }
            
            return;
        }

        public void Die()
        {
            
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Alive == true)
            {
                // Units digit 1–2 lifts the sprite 4 pixels and 3–4 lifts it 8. Digits 5–9 and 0
                // draw it in place. The 16x16 cell is scaled by 4 to 64x64.
                if (type % 10 == 1 || type % 10 == 2)
                {
                    spriteBatch.Draw(Sprite, Position - new Vector2(0, 4), new Rectangle(Frame * 16, 0, 16, 16), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth);
                }
                else if (type % 10 == 3 || type % 10 == 4)
                {
                    spriteBatch.Draw(Sprite, Position - new Vector2(0, 8), new Rectangle(Frame * 16, 0, 16, 16), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth);
                }
                else
                {
                    spriteBatch.Draw(Sprite, Position, new Rectangle(Frame * 16, 0, 16, 16), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth);
                }
            }

            return;
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 Pos)
        {
            // Draws at the given position regardless of Alive and without the bump offset.
            spriteBatch.Draw(Sprite, Pos, new Rectangle(Frame * 16, 0, 16, 16), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth);
            return;
        }
    }
}
