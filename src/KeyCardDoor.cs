/*
 * A beam door opens when the player stands near it holding the matching key, and closes otherwise.
 * Update sets ON from the player's position and Globals.inventory, then shrinks or grows Size.Y by
 * 16 per call. Draw stretches the beam sprite to that height between fixed top and bottom caps.
 * onCollision acts only on horizontal ("x") contacts, pushing the player out to whichever side
 * they came from.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class KeyCardDoor : LevelObject
    {
        /// <summary>
        /// True means the beam is up; Update rewrites it on every call from proximity and
        /// inventory.
        /// </summary>
        public bool ON = true;

        Texture2D beamSprite;

        /// <summary>
        /// Selects the key (item 20 + number), the cap column (number * 32) and the beam row
        /// (number) in the sprite sheets.
        /// </summary>
        public int number;

        float animTimer = 0;
        /// <summary>
        /// Full beam height. Size.Y moves between 0 and this in steps of 16, so 192 takes 12
        /// updates to fully open or close.
        /// </summary>
        public int startHeight = 0;

        public KeyCardDoor(Vector2 position)
        {
            Name = "keyCardDoor";
            Position = position;
            // Width 72 is 64 plus 8; onCollision subtracts those 8 again, so a player on the right
            // lands at Position.X + 64.
            Size = new Vector2(64 + 8, 192);
            startHeight = 192;//used in Draw and prevents each door piece from jutting out upwards
            // The random fraction, up to 0.99, keeps overlapping doors from sharing an exact
            // depth.
            Zdepth = 79 + (float)Game1.RandomNumber.Next(100) / 100f;

            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/KeyCardDoor/doorTopBottom-32x32");
            beamSprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/KeyCardDoor/keycardDoorBeams-20x1");
        }

        public override void onCollision(String xy)
        {
            if (xy == "x")
            {
                // The player's X is right of the door's Position.X, so they are pushed out on the
                // right side.
                if (Game1.player.position.X > Position.X)
                {
                    Game1.player.position.X = Position.X + Size.X - 8;
                    Game1.player.velocity.X = 0;
                    if (Game1.player.onGround == false && Game1.player.usingJetpack == false)
                    {
                        if (Game1.player.velocity.Y > -18)//right wall slide particle effect
                        {
                            //hold onto the wall, to avoid jittering from one tile that is x-wide to another (fixes issue where you'd fall 64 pixels in size.X)
                            Game1.player.onLeftWall = true;
                        }
                    }
                }
                else
                {
                    if (Game1.player.onGround == true)
                    {
                        Game1.player.position.X = Position.X - 64 + 8;
                        Game1.player.velocity.X = 0;
                    }
                    else
                    {
                        // Airborne and pushing toward the door: snap flush against it and allow
                        // the right-wall hold.
                        if (Input.IsKeyDown(Input.rightKey) || Input.gps.ThumbSticks.Left.X > 0.4f)
                        {
                            Game1.player.position.X = Position.X - 64 + 8;
                            if (Game1.player.onGround == false && Game1.player.usingJetpack == false)
                            {
                                if (Game1.player.velocity.Y > -18)//right wall slide particle effect
                                {
                                    //hold onto the wall, to avoid jittering from one tile that is x-wide to another (fixes issue where you'd fall 64 pixels in size.X)
                                    Game1.player.onRightWall = true;
                                }
                            }
                        }
                        else
                        {
                            // Airborne without pushing in: one extra pixel of gap, so the player
                            // ends up clear of the door rather than flush.
                            Game1.player.position.X = Position.X - 64 + 8 - 1;//bounce off the wall 
                        }
                        Game1.player.velocity.X = 0;
                    }
                }
            }
        }

        public override void Update(GameTime gameTime)
        {

            animTimer += gameTime.ElapsedGameTime.Milliseconds;
            // Frame alternates between 0 and 1 every 100 ms of game time.
            if (animTimer > 100f)
            {
                animTimer = 0;
                Frame++;
                if (Frame > 1)
                    Frame = 0;
            }

            //turn off if this one belongs to the player
            if (Game1.player.position.Y + 32 > Position.Y && Game1.player.position.Y + 0 < Position.Y + startHeight && Game1.player.position.X > Position.X - 200 && Game1.player.position.X < Position.X + 200)
            {
                // The proximity box needs the player's Y within the door's full height
                // (startHeight, not the current Size.Y) and X within 200 px on either side.
                // Example: number 3 needs item 23 in the inventory.
                if (Game1.Globals.inventory.Contains(20+number))//inventory contains the keys
                {
                    // Sound cues play only when the state changes, not on every frame.
                    if (ON == true)
                        Game1.playSoundCue("beamDoorUp", Position);
                    ON = false;
                }
                else
                {
                    if (ON == false)
                        Game1.playSoundCue("beamDoorDown", Position);
                    ON = true;
                }
            }
            else
            {
                // Leaving the range always forces the beam back up, even for a key holder.
                if (ON == false)
                    Game1.playSoundCue("beamDoorDown", Position);
                ON = true;
            }

            // Size.Y starts at 192 and steps by 16, so it always lands exactly on 0 or
            // startHeight.
            if (ON == true && Size.Y < startHeight)
            {
                Size.Y += 16;
            }
            if (ON == false && Size.Y > 0)
            {
                Size.Y -= 16;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {

            // Top cap: a 32x32 cell scaled 4x to 128 px, shifted up and left so it overhangs the
            // beam.
            spriteBatch.Draw(Sprite, Position + new Vector2(-28, -24), new Rectangle(number * 32 + 0, 0, 32, 32), Color.White, 0, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
            // The beam is 20x1 px stretched to 80 wide and Size.Y tall, drawn at Zdepth - 0.23 so
            // it sorts apart from the caps.
            spriteBatch.Draw(beamSprite, Position + new Vector2(-4, 0), new Rectangle(0, number, 20, 1), Color.White, 0, Vector2.Zero, new Vector2(4,Size.Y), SpriteEffects.None, Zdepth - .23f);
            // The bottom cap anchors to startHeight, not Size.Y, so it stays in place while the
            // beam shrinks.
            spriteBatch.Draw(Sprite, Position + new Vector2(-28, startHeight - 24), new Rectangle(number * 32 + 0, 32, 32, 32), Color.White, 0, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {

            // Draws only the first column's top cap at the given position, whatever the value of
            // number.
            spriteBatch.Draw(Sprite, pos + new Vector2(-28, -24), new Rectangle(0 * 32 + 0, 0, 32, 32), Color.White, 0, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);

        }
    }
}
