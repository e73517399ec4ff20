/*
 * Runs a beam gate that keeps switching between extended and retracted, stops the player while in
 * its path, and draws an animated cap, a stretched beam and a base. The constructor sets the
 * orientation: direction 3 gives a vertical beam and any other value a horizontal one. Update
 * flips ON each time timer passes 120, then grows or shrinks Size along the beam axis in 32-pixel
 * steps between 0 and startHeight. Draw reads that same Size to stretch the beam. onCollision
 * pushes the player out along the axis it is told to resolve.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics; // Texture2D Graphics Device

namespace SYSAZA
{
    public class BeamDoor : LevelObject
    {
        /// <summary>
        /// Holds one-pixel-tall columns, 8 pixels wide each; Draw stretches the column picked by
        /// number to the current beam length.
        /// </summary>
        Texture2D beamSprite;
        Texture2D baseSprite;
        /// <summary>
        /// Picks the variant: a 10-pixel row in the cap sheet and an 8-pixel column in the beam
        /// sheet.
        /// </summary>
        public int number;
        /// <summary>
        /// Public counter checked by Update; once it exceeds 120 it is reset to 0 and ON is
        /// inverted.
        /// </summary>
        public int timer;
        /// <summary>
        /// Cap animation frame, alternating between 0 and 1.
        /// </summary>
        int frame;
        float animTimer;

        /// <summary>
        /// Full beam length in pixels. Update grows Size up to it, and Draw always places the base
        /// at this distance, whatever the current Size.
        /// </summary>
        public int startHeight;
        /// <summary>
        /// Update and Draw handle 3 (vertical) and 2 (horizontal); onCollision also accepts 1 and
        /// 4.
        /// </summary>
        public int direction = 3;

        public bool ON = true;

        public BeamDoor(Vector2 position, int num, int direction)
        {
            Name = "beamDoor";
            Position = position;
            this.direction = direction;
            // A vertical beam is 32 wide and 192 tall. Any other value gives the transposed 192 by
            // 32 box, including values that Update never resizes.
            if (direction == 3)
            {
                Size = new Vector2(32, 192);
            }
            else
            {
                Size = new Vector2(192, 32);
            }
            startHeight = 192;
            Zdepth = 58.0562f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/BeamDoor/topPiece-24x10-2");
            beamSprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/BeamDoor/beams-8x1-5");
            baseSprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/BeamDoor/base-12x3");
            number = num;

            ON = true;

        }


        /// <summary>
        /// xy names the axis being resolved. "x" acts only for vertical beams (direction 1 or 3),
        /// "y" only for horizontal ones (2 or 4), and any other pairing leaves the player
        /// untouched.
        /// </summary>
        public override void onCollision(string xy)
        {

            // In invincibility mode nothing is pushed back, so the player passes through.
            if (!(Game1.INVICIBILITYMODE))
            {
                if (xy == "x")
                {
                    if (direction == 1 || direction == 3)
                    {
                        
                        // The player's X is past the door's X, so it is placed at Position.X + 24.
                        // For a door at X 320 that is 344.
                        if (Game1.player.position.X > Position.X)// left
                        {
                            Game1.player.position.X = Position.X+32 - 8;
                            Game1.player.velocity.X = 0;
                            // The wall-cling flag is set only when airborne, not on the jetpack
                            // and not rising fast (extraVelocity.Y above -5 and velocity.Y above
                            // -18).
                            if (!(Game1.player.onGround) && !(Game1.player.usingJetpack) && Game1.player.extraVelocity.Y > -5 && Game1.player.velocity.Y > -18)
                                Game1.player.onLeftWall = true;
                        }
                        else // Right
                        {
                            if (!(Game1.player.onGround) && !(Game1.player.usingJetpack) && Game1.player.extraVelocity.Y > -5 && Game1.player.velocity.Y > -18)
                                Game1.player.onRightWall = true;
                            // On the ground the player goes to Position.X - 56. For a door at 320
                            // that is 264.
                            if (Game1.player.onGround)
                            {
                                Game1.player.position.X = Position.X - (64 - 8);
                            }
                            else
                            {
                                if (Input.PressingRight())
                                {
                                    Game1.player.position.X = Position.X - (64 - 8);
                                }
                                else
                                {
                                    // Airborne without holding right, the player is set one pixel
                                    // further out: 263 for a door at 320.
                                    Game1.player.position.X = Position.X - ((64 -8)+1);
                                }
                            }
                            Game1.player.velocity.X = 0;
                            

                        }

                    }
                }
            
                if (xy == "y")
                {
                    if (direction == 2 || direction == 4)
                    {
                        // The player's Y is past the door's Y, so it is placed just under the
                        // beam's far edge.
                        if (Game1.player.position.Y > Position.Y)// top
                        {
                            Game1.player.position.Y = Position.Y + Size.Y;
                        }
                        else// bottom
                        {
                            // Landing on the beam stands the player on its top edge and resets the
                            // jump, jetpack, vertical speed and gravity state.
                            Game1.player.position.Y = Position.Y - Game1.player.height;
                            Game1.player.onGround = true;
                            Game1.player.doubleJump = false;
                            Game1.player.usingJetpack = false;
                            Game1.player.velocity.Y = 0;
                            Game1.player.GRAVITY = 1f;
                        }
                    }
                }
            }

        }
        public override void Update(GameTime gameTime)
        {
            // Accumulates milliseconds. The reset to 0 below drops any overshoot, so each frame
            // lasts slightly over 100 ms.
            animTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (animTimer > 100)
            {
                animTimer = 0;
                frame++;
                if (frame > 1)
                {
                    frame = 0;
                }
            }
            if (timer > 120)
            {

                timer = 0;
                if (ON)
                {
                    ON = false;
                }
                else
                {
                    ON = true;
                }
            }

            // Going from 0 to the full 192 takes six updates of 32 each, and retracting takes six
            // updates down to 0.
            if (direction == 3) // up / down
            {
                

                if (ON)
                {
                    
                    // Size starts at startHeight and only moves in 32s, so it stays a multiple of
                    // 32 within 0 to 192.
                    if (Size.Y < startHeight)
                    {
                        Size.Y += 32;
                    }
                }
                if (!ON)
                {
                    if (Size.Y > 0)
                    {
                        Size.Y -= 32;
                    }
                }
            }
            // Horizontal beams resize along X. Direction values other than 2 and 3 never change
            // size.
            if (direction == 2) // left / right
            {
                if (ON)
                {
                    
                    if (Size.X < startHeight)
                    {
                        Size.X += 32;
                    }
                }
                if (!ON)
                {
                    if (direction == 2)
                    {
                        if (Size.X > 0)
                        {
                            Size.X -= 32;
                        }
                    }
                }

            }

        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            

            if (direction == 3) // up / down
            {

                // The 24-by-10 cap is scaled by 4 to 96 pixels. The -32 offset centres it over the
                // 32-wide beam.
                spriteBatch.Draw(this.Sprite, Position + new Vector2(-32, 0), new Rectangle(frame * 24, number * 10, 24, 10), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                // A single source row scaled by (4, Size.Y) makes the beam exactly Size.Y pixels
                // long, and it disappears at 0. The lower depth keeps it layered apart from the
                // cap and base.
                spriteBatch.Draw(beamSprite, Position + new Vector2(0, 0), new Rectangle(number * 8, 0, 8, 1), Color.White, 0, Vector2.Zero, new Vector2(4, Size.Y), SpriteEffects.None, Zdepth-0.23f);
                // The base sits at the full length, so it stays in place while the beam retracts.
                spriteBatch.Draw(baseSprite, Position + new Vector2(-8, startHeight-12), new Rectangle(0, 0, 12, 3), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                
            }
            if (direction == 2) // left / right
            {
                // Rotating by -π/2 turns the source's downward axis to point right and its width
                // to point up. The +64 and +32 offsets line the pieces up with a beam spanning
                // Position.Y to Position.Y + 32.
                spriteBatch.Draw(this.Sprite, Position + new Vector2(0, 64), new Rectangle(frame * 24, number * 10, 24, 10), Color.White, (float)Math.PI * -0.5f, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                spriteBatch.Draw(beamSprite, Position + new Vector2(0, 32), new Rectangle(number * 8, 0, 8, 1), Color.White, (float)Math.PI * -0.5f, Vector2.Zero, new Vector2(4, Size.X), SpriteEffects.None, Zdepth-0.23f);
                spriteBatch.Draw(baseSprite, Position + new Vector2(startHeight-12,40), new Rectangle(0, 0, 12, 3), Color.White, (float)Math.PI * -0.5f, Vector2.Zero, 4, SpriteEffects.None, Zdepth);

            }

        }
        /// <summary>
        /// Draws only the cap, in the first frame and first row, at the given position. There is no
        /// beam or base, and nothing is drawn for directions other than 2 and 3.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {

            if (direction == 3) // up / down
            {
                spriteBatch.Draw(this.Sprite, pos + new Vector2(-32, 0), new Rectangle(0, 0, 24, 10), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
  
            }
            if (direction == 2) // left / right
            {
                spriteBatch.Draw(this.Sprite, pos + new Vector2(0, 64), new Rectangle(0, 0, 24, 10), Color.White, (float)Math.PI * -0.5f, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }

        }
    }
}
