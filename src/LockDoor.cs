/*
 * A gate that blocks the player while ON and draws a chain between a top cap and a bottom cap.
 * Update sets ON from where the player stands and from direction. When the door opens it is
 * recorded in Game1.Globals.Objects_Status, and length moves 8 pixels per update toward full
 * height or zero. onCollision pushes the player out sideways only while ON. The Draw overloads
 * show the cap, the chain cut to length, and the lower cap.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class LockDoor : LevelObject
    {
        public override void onCollision(string xy)
        {
            // Only horizontal contacts are resolved, and only while the door is closed, so an open
            // door lets the player pass freely.
            if (ON && xy == "x")
            {
                // A player whose X is past the door's X is pushed out to the right side: 64 - 8
                // puts the player 56 pixels right of the door's left edge.
                if (Game1.player.position.X > Position.X)
                {
                    Game1.player.position.X = Position.X + 64 - 8;
                    Game1.player.velocity.X = 0;
                    // The player latches onto the door as a wall only while airborne, not using
                    // the jetpack, and not rising fast (extraVelocity.Y above -5 and velocity.Y
                    // above -18).
                    if (!Game1.player.onGround && !Game1.player.usingJetpack && Game1.player.extraVelocity.Y > -5
                        && Game1.player.velocity.Y > -18)
                    {
                        Game1.player.onLeftWall = true;
                    }
                }
                else
                {
                    if (!Game1.player.onGround && !Game1.player.usingJetpack && Game1.player.extraVelocity.Y > -5
                        && Game1.player.velocity.Y > -18)
                    {
                        Game1.player.onRightWall = true;
                    }
                    // Grounded players, or players holding right, sit 56 pixels left of the door.
                    // Otherwise they sit one pixel further out, at 57.
                    if (Game1.player.onGround)
                    {
                        Game1.player.position.X = Position.X - 56;
                    }
                    else if (Input.PressingRight())
                    {
                        Game1.player.position.X = Position.X - 56;
                    }
                    else
                    {
                        Game1.player.position.X = Position.X - 57;
                    }
                    Game1.player.velocity.X = 0;
                }
            }
        }
        public LockDoor(Vector2 position)
        {
            Name = "LockDoor";
            Position = position;
            Size = new Vector2(4 * 16, 12 * 16);
            // Depth is 58 plus a random 0.00 to 4.99, because Next(500) returns 0 to 499 and that
            // is divided by 100.
            Zdepth = 58 + Game1.RandomNumber.Next(500) / 100.0f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/LockDoor/doorLockTop-16x4-2");
            links = Game1.content.Load<Texture2D>("Sprites/LevelObjects/LockDoor/doorLockSegment-16x32");
            // The door starts fully drawn and closed, since length equals its 192-pixel height (12
            // * 16).
            length = (int)Size.Y;
        }

        private Texture2D links;
        /// <summary>
        /// Opening rule read by Update. With -1 the player must be on the left, with 1 on the
        /// right, and 0 opens the door whenever the player is in the zone. It is set to 0 after a
        /// side-triggered opening.
        /// </summary>
        public int direction;
        public bool ON = true;
        /// <summary>
        /// Chain height in pixels currently drawn; it ranges from 0 to Size.Y.
        /// </summary>
        public int length = 0;
        public override void Update(GameTime gameTime)
        {
            // The two-frame cap animation toggles Frame between 0 and 1 every time more than 120
            // ms have built up.
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (Timer > 120)
            {
                Timer = 0;
                Frame++;
                if (Frame > 1)
                {
                    Frame = 0;
                }
            }
            // Steps of 8 divide 192 evenly, so length lands exactly on 0 or Size.Y, which Draw
            // tests with ==. A full close or open takes 24 updates.
            if (ON && length < Size.Y)
            {
                length += 8;
            }
            if (!ON && length > 0)
            {
                length -= 8;
            }

            // Trigger zone: the player's Y + 32 lies inside the door's vertical span, and the
            // player's X + 32 lies within 256 pixels (16 * 16) on either side of the door's X.
            if (Game1.player.position.Y + (32) > Position.Y && Game1.player.position.Y + 32 < Position.Y + Size.Y && Game1.player.position.X + 32 > Position.X - 16 * 16
                && Game1.player.position.X + 32 < Position.X + 16 * 16)
            {
                if (direction == -1)
                {
                    // Left-side opening needs the player left of the door and right of Position.X
                    // - 224 (32 - 256).
                    if (Game1.player.position.X < Position.X && Game1.player.position.X > Position.X + 32 - (16 * 16)
                        &&
                    ON)
                    {
                        ON = false;
                        direction = 0;
                        // The sound plays only when fadeAlpha is below 10.
                        if (Game1.fadeAlpha < 10)
                        {
                            Game1.playSoundCue("pillarDoorUp", Game1.Camera.Center);
                        }
                        Game1.Globals.Objects_Status.Add(new ObjectListItem(Game1.CurrentLevel.name,Name, Position));
                        if (Game1.CurrentLevel.name == "tank-bridge-connection_v1.tmx")
                        {
                            // For this one level name, the opened state is also recorded under a
                            // second level name with the same Name and Position.
                            Game1.Globals.Objects_Status.Add(new ObjectListItem("tank-bridge-connection-bad_v1.tmx", Name, Position));
                        }
                    }
                }
                else if (direction == 1)
                {
                    // Right-side opening needs the player between the door's X and Position.X +
                    // 288.
                    if (Game1.player.position.X > Position.X &&
                        Game1.player.position.X < Position.X + 32 + (16 * 16)
                        && ON)
                    {
                        ON = false;
                        direction = 0;
                        if (Game1.fadeAlpha < 10)
                        {
                            Game1.playSoundCue("pillarDoorUp", Game1.Camera.Center);
                        }
                        Game1.Globals.Objects_Status.Add(new ObjectListItem(Game1.CurrentLevel.name, Name, Position));
                    }
                }
                else if (direction == 0 && ON)
                {
                    ON = false;
                    if (Game1.fadeAlpha < 10)
                    {
                        Game1.playSoundCue("pillarDoorUp", Game1.Camera.Center);
                    }
                }
            }
            else
            {
                // Leaving the zone closes the door again only if direction is still nonzero.
                if (!ON && direction != 0)
                {
                    ON = true;
                    if (Game1.fadeAlpha < 10)
                    {
                        Game1.playSoundCue("pillarDoorDown", Game1.Camera.Center);
                    }
                }
            }
            // Any door left with direction 0 is forced open on every update, whether or not the
            // player is near.
            if (direction == 0 && ON)
            {
                ON = false;
            }



        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The top cap is frame Frame of a 16x4 strip scaled by 4, so it is 64x16 on screen.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y),
                        new Rectangle(Frame * 16, 0, 16, 4),
                Microsoft.Xna.Framework.Color.White, 0, new Vector2(), 4, SpriteEffects.None, Zdepth);
            {
                // The source height length / 4, scaled by 4, gives a chain exactly length pixels
                // tall; at 192 it reads 48 source rows.
                spriteBatch.Draw(links, new Vector2((int)Position.X, (int)Position.Y),
                    new Rectangle(0, 0, 16, length / 4),
            Microsoft.Xna.Framework.Color.White, 0, new Vector2(), 4,
                SpriteEffects.FlipVertically, 
                Zdepth - 1);
            }
            // The bottom cap shows only when the chain is at full height. It uses 3 source rows,
            // 12 pixels, placed at Size.Y - 12.
            if (length == (int)Size.Y)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(0, (int)Size.Y - 12),
                new Rectangle(Frame * 16, 0, 16, 3),
        Microsoft.Xna.Framework.Color.White, 0, new Vector2(), 4, SpriteEffects.FlipVertically, Zdepth);
            }
        }
        /// <summary>
        /// Preview overload: it draws at the given Pos and always draws the bottom cap, 4 rows
        /// high, at Pos + (0, Size.Y - 16), which is 176 pixels down.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 Pos)
        {
            spriteBatch.Draw(Sprite, Pos - new Vector2(0, 0),
                        new Rectangle(Frame * 16, 0, 16, 4),
                Microsoft.Xna.Framework.Color.White, 0, new Vector2(), 4, SpriteEffects.None, Zdepth);
            {
                spriteBatch.Draw(links, Pos - new Vector2(0, 0),
                    new Rectangle(0, 0, 16, length / 4),
            Microsoft.Xna.Framework.Color.White, 0, new Vector2(), 4, SpriteEffects.FlipVertically, Zdepth - 1);
            }
            {
                spriteBatch.Draw(Sprite, Pos - new Vector2(0, -Size.Y + 16),
                new Rectangle(Frame * 16, 0, 16, 4),
        Microsoft.Xna.Framework.Color.White, 0, new Vector2(), 4, SpriteEffects.FlipVertically, Zdepth);
            }
        }
    }
}
