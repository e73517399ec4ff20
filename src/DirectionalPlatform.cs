/*
 * Runs a rideable platform as a state machine held in state: 0 idle, 2 and 1 while ridden, 10
 * falling, and negative values while dead. onCollision lands the player and sets state 2, and each
 * Update steps state back toward 0 while moving the platform, so it only travels while someone
 * stands on it. After the rider leaves, eventualBlowCounter counts updates to 240 with beeps and
 * then Die explodes it. Hitting a solid grid tile, or another such platform while ridden, makes it
 * fall, and a second hit while falling destroys it. Die starts a negative countdown, after which
 * the platform reappears at startPosition.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    /// <summary>
    /// Platform that can move by itself and explode when hitting grid.
    /// </summary>
    public class DirectionalPlatform : LevelObject
    {
        private Texture2D arrows;
        /// <summary>
        /// 0 idle; 2 and 1 ridden (onCollision sets 2, Update lowers it by one); 10 falling; -140
        /// up to -1 dead and waiting to respawn.
        /// </summary>
        private int state;
        /// <summary>
        /// Updates counted since the rider left, with 0 meaning no countdown. Each landing sets it
        /// to 1, so stepping back on restarts the countdown.
        /// </summary>
        private int eventualBlowCounter;
        /// <summary>
        /// Respawn point. The blinking respawn image is also drawn here.
        /// </summary>
        public Vector2 startPosition = Vector2.Zero;
        /// <summary>
        /// Velocity restored on respawn. Each landing copies the current Velocity into it.
        /// </summary>
        private Vector2 startVelocity = Vector2.Zero;
        /// <summary>
        /// Lets the landing sound play once per ride. The countdown sets it again.
        /// </summary>
        private bool playSound = true;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="position">Spawn position</param>
        public DirectionalPlatform(Vector2 position)
        {
            Name = "DirectionalPlatform";
            Position = position;
            // Left by default. This velocity is only applied while the platform is ridden or
            // falling, so an idle platform stays put.
            Velocity = new Vector2(-1.0f, 0.0f);
            Size = new Vector2(35 * 4, 11 * 4);
            // Base depth 64 plus a random 0.00 to 0.99. Arrows draw at Zdepth + 0.1, which places
            // them just above their own platform.
            Zdepth = (float)64 + ((float)Game1.RandomNumber.Next(100) / 100);
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/DirectionalPlatforms/platformsOffOn-35x17-4");
            arrows = Game1.content.Load<Texture2D>("Sprites/LevelObjects/DirectionalPlatforms/arrows-onoff-7x21");

            startPosition = position;
            startVelocity = new Vector2(-1.0f, 0.0f);
        }

        /// <summary>
        /// Collision event.
        /// </summary>
        /// <param name="xy">Collision in which dimension ?</param>
        public override void onCollision(string xy)
        {
            // Landing is only allowed if the player isn't rising faster than 10 and isn't using
            // the jetpack. It also requires states 0 to 2, so a falling or dead platform can't be
            // boarded. The xy argument is not used.
            if (Game1.player.velocity.Y > -10.0f && !Game1.player.usingJetpack)
            {
                if (state == 0 || state == 1 || state == 2)
                {
                    // Feet box: 48 by 14, starting 8 right of and 54 below the player's position.
                    // It must overlap the platform's top 7 rows.
                    Rectangle player = new Rectangle((int)Game1.player.position.X + 8, 
                        (int)Game1.player.position.Y + 54, 48, 14);

                    Rectangle collider = new Rectangle((int)Position.X, (int)Position.Y, 
                        (int)Size.X, 7);

                    if (player.Intersects(collider))
                    {
                        // Landing clears the jump and jetpack state and stops vertical motion. It
                        // pins the player 64 above the top and moves them by Velocity, the same
                        // step Update applies to the platform, so the rider travels with it.
                        Game1.player.onGround = true;
                        Game1.player.doubleJump = false;
                        Game1.player.usingJetpack = false;
                        Game1.player.velocity.Y = 0.0f;
                        Game1.player.GRAVITY = 1.0f;
                        Game1.player.position.Y = Position.Y - 64;
                        Game1.player.position += Velocity;

                        startVelocity = Velocity;

                        // Setting 2 on every contact keeps the platform moving. Update lowers it
                        // to 1 and moves the platform, and the next contact raises it back to 2.
                        // Once contact stops, state reaches 0 and the platform halts.
                        state = 2;
                        eventualBlowCounter = 1;

                        if (playSound)
                        {
                            playSound = false;
                            Game1.playSoundCue("blank044", Position);
                        }
                    }
                }
            }
        }   

        /// <summary>
        /// Update the level object.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            if (state == 0)
            {
                // Countdown while idle after a ride. Beeps play at counts 100, 150, 175, 195, 210,
                // 220, 225, 232 and 234, gaps of 50, 25, 20, 15, 10, 5, 7 and 2 updates. Each beep
                // shows frame 2 for that update; every other count shows frame 0.
                if (eventualBlowCounter > 0)
                {
                    // Re-arms the landing sound, so boarding during the countdown plays it again.
                    playSound = true;
                    if (eventualBlowCounter == 100)
                    {
                        Game1.playSoundCue("blank041", Position);
                        Frame = 2;
                    }
                    else if (eventualBlowCounter == 150)
                    {
                        Game1.playSoundCue("blank041", Position);
                        Frame = 2;
                    }
                    else if (eventualBlowCounter == 175)
                    {
                        Game1.playSoundCue("blank041", Position);
                        Frame = 2;
                    }
                    else if (eventualBlowCounter == 195)
                    {
                        Game1.playSoundCue("blank041", Position);
                        Frame = 2;
                    }
                    else if (eventualBlowCounter == 210)
                    {
                        Game1.playSoundCue("blank041", Position);
                        Frame = 2;
                    }
                    else if (eventualBlowCounter == 220)
                    {
                        Game1.playSoundCue("blank041", Position);
                        Frame = 2;
                    }
                    else if (eventualBlowCounter == 225)
                    {
                        Game1.playSoundCue("blank041", Position);
                        Frame = 2;
                    }
                    else if (eventualBlowCounter == 232)
                    {
                        Game1.playSoundCue("blank041", Position);
                        Frame = 2;
                    }
                    else if (eventualBlowCounter == 234)
                    {
                        Game1.playSoundCue("blank041", Position);
                        Frame = 2;
                    }
                    else
                    {
                        Frame = 0;
                    }
                    eventualBlowCounter++;
                    // After count 240 the platform explodes, about 240 updates after the rider
                    // left unless someone boards it again.
                    if (eventualBlowCounter > 240)
                    {
                        Die();
                    }
                }
            }

            // Respawn countdown: Die sets -140 and each update adds one. At -1 the platform is put
            // back at startPosition with startVelocity, and the next update brings it to 0, idle
            // again.
            if (state < 0)
            {
                state++;
                if (state == -1)
                {
                    Position = startPosition;
                    Velocity = startVelocity;
                }
            }

            // Falling: 0.3 per update is added to the starting 3, but only while the speed is
            // below 10. From 3 it takes 24 updates to reach about 10.2, where it stays. The frame
            // does not animate while falling.
            if (state == 10)
            {
                Position += Velocity;
                if (Velocity.Y < 10)
                    Velocity.Y += 0.3f;
            }
            else
            {
                // Ridden: drop one state and move by Velocity. Reaching 0 resets Timer, so the
                // idle animation and its frame timing start fresh.
                if (state > 0)
                {
                    state--;
                    if (state == 0)
                        Timer = 0.0f;
                    Position += Velocity;
                }

                Timer += gameTime.ElapsedGameTime.Milliseconds;
                // Two-frame animation, switching after more than 300 ms. In the same update it can
                // overwrite the countdown's frame 2.
                if (Timer > 300.0f)
                {
                    Timer = 0.0f;
                    Frame++;
                    if (Frame > 1)
                        Frame = 0;
                }
            }

            // Grid and platform collisions run only while ridden or falling.
            if (state > 0)
            {
                int rows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int columns = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                // Tile window: from one tile before the platform to four after it horizontally,
                // and from one above to three below, clamped to the grid. Near the origin
                // Position.X / TileSize truncates to 0, so a minX of -1 becomes 0.
                int minX = (int)(Position.X / (float)Game1.TileSize) - 1;
                int maxX = (int)(Position.X / (float)Game1.TileSize) + 4;
                int minY = (int)(Position.Y / (float)Game1.TileSize) - 1;
                int maxY = (int)(Position.Y / (float)Game1.TileSize) + 3;

                if (minX < 0)
                    minX = 0;
                if (maxX > columns)
                    maxX = columns;
                if (minY < 0)
                    minY = 0;
                if (maxY > rows)
                    maxY = rows;

                // Fixed 140 by 44 box, matching Size. It is not rebuilt inside the loop, so later
                // tiles in this pass are tested against the position before any snap.
                Rectangle myRect = new Rectangle((int)Position.X, (int)Position.Y, 35 * 4, 11 * 4);

                for (int y = minY; y < maxY; y++)
                {
                    for (int x = minX; x < maxX; x++)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                        {
                            Rectangle collider = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (state > 0 && myRect.Intersects(collider))
                            {
                                // A platform whose Y is below the tile's top edge is moved to 6
                                // under the tile. Otherwise it is moved to 6 above the tile, 44
                                // being the platform height.
                                if (Position.Y > y * Game1.TileSize)
                                {
                                    // TOP
                                    Position.Y = y * Game1.TileSize + Game1.TileSize + 6;
                                }
                                else
                                {
                                    // BOTTOM
                                    Position.Y = y * Game1.TileSize - 44 - 6;
                                }

                                // The first hit starts the fall and bounces the player off with
                                // -10 vertical speed; a hit while already falling destroys it. The
                                // break leaves only the inner loop, and later tiles skip a
                                // destroyed platform.
                                if (state != 10)
                                {
                                    Game1.player.velocity.Y = -10.0f;
                                    state = 10;
                                    // Straight down at 3: any sideways travel is dropped.
                                    Velocity = new Vector2(0.0f, 3.0f);
                                }
                                else
                                {
                                    Die();
                                    break;
                                }
                            }
                        }
                    }
                }

                // Rebuilt so the horizontal pass tests the position after the vertical snap.
                myRect = new Rectangle((int)Position.X, (int)Position.Y, 35 * 4, 11 * 4);

                for (int y = minY; y < maxY; y++)
                {
                    for (int x = minX; x < maxX; x++)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                        {
                            Rectangle collider = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (state > 0 && myRect.Intersects(collider))
                            {
                                // Same rule sideways: the platform moves to 6 right of the tile,
                                // or so its 140-unit width ends 6 left of it.
                                if (Position.X > x * Game1.TileSize)
                                {
                                    // Left
                                    Position.X = x * Game1.TileSize + Game1.TileSize + 6;
                                }
                                else
                                {
                                    // Right
                                    Position.X = x * Game1.TileSize - (35 * 4) - 6;
                                }

                                // This can also run in the same update as a vertical hit. State is
                                // then already 10, so a platform that hits both a floor and a wall
                                // in one update starts falling and is destroyed at once.
                                if (state != 10)
                                {
                                    Game1.player.velocity.Y = -10.0f;
                                    state = 10;
                                    Velocity = new Vector2(0.0f, 3.0f);
                                }
                                else
                                {
                                    Die();
                                    break;
                                }
                            }
                        }
                    }
                }

                // Rebuilt again after any horizontal snap.
                myRect = new Rectangle((int)Position.X, (int)Position.Y, 35 * 4, 11 * 4);

                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is DirectionalPlatform)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] != this)
                        {
                            // Contact with another platform only counts in state 1, so only while
                            // ridden. The other platform is treated as a fixed 140 by 44 box at
                            // its Position whatever its own state, and it is not changed here.
                            if (state == 1)
                            {
                                Rectangle other = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, 35 * 4, 11 * 4);
                                if (myRect.Intersects(other))
                                {
                                    if (state != 10)
                                    {
                                        // Contact bounces the player upward and makes this
                                        // platform fall.
                                        Game1.player.velocity.Y = -10.0f;
                                        state = 10;
                                        Velocity = new Vector2(0.0f, 3.0f);
                                    }
                                    else
                                    {
                                        Die();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Let the level object die.
        /// </summary>
        public void Die()
        {
            // Clears the countdown, so the platform won't start counting again after it respawns.
            eventualBlowCounter = 0;
            // The explosion is placed 72 to the right of Position.
            Game1.explosions.Add(new Explosion_NovaSmall(Position + new Vector2(72.0f, 0.0f)));
            Game1.playSoundCue("bot_sweeperDestroyed", Position);
            // Starts the 140-update respawn countdown that Update handles.
            state = -140;
            // Five debris pieces spawn from the same point. Each gets a random horizontal speed of
            // -10.0 to 9.9 and an upward speed of -4.0 to -3.1, and the calls differ only in their
            // final value, 170 to 174.
            Game1.giblets.Add(new Giblet(Position + new Vector2(64.0f, -32.0f),
                new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10.0f, (float)Game1.RandomNumber.Next(-40, -30) / 10.0f), 9 * 4, 9 * 4,
                Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 170));
            Game1.giblets.Add(new Giblet(Position + new Vector2(64.0f, -32.0f),
                new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10.0f, (float)Game1.RandomNumber.Next(-40, -30) / 10.0f), 9 * 4, 9 * 4,
                Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 171));
            Game1.giblets.Add(new Giblet(Position + new Vector2(64.0f, -32.0f),
                new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10.0f, (float)Game1.RandomNumber.Next(-40, -30) / 10.0f), 9 * 4, 9 * 4,
                Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 172));
            Game1.giblets.Add(new Giblet(Position + new Vector2(64.0f, -32.0f),
                new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10.0f, (float)Game1.RandomNumber.Next(-40, -30) / 10.0f), 9 * 4, 9 * 4,
                Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 173));
            Game1.giblets.Add(new Giblet(Position + new Vector2(64.0f, -32.0f),
                new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10.0f, (float)Game1.RandomNumber.Next(-40, -30) / 10.0f), 9 * 4, 9 * 4,
                Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 174));
        }

        /// <summary>
        /// Draw the level object.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Falling: the first sprite row with arrows from the second 21-wide column.
            if (state == 10)
            {
                // Drawn 8 above Position because the 17-row sprite is 68 tall against the 44-high
                // box.
                spriteBatch.Draw(Sprite, Position + new Vector2(0.0f, -8.0f),
                    new Rectangle(Frame * 35, 0, 35, 17), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth);

                if (Velocity.Y < 0)
                {
                    spriteBatch.Draw(arrows, Position + new Vector2(28.0f, 8.0f),
                        new Rectangle(21, 0, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                }
                else if (Velocity.Y > 0)
                {
                    spriteBatch.Draw(arrows, Position + new Vector2(28.0f, 8.0f),
                        new Rectangle(21, 7, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                }
                else if (Velocity.X < 0)
                {
                    spriteBatch.Draw(arrows, Position + new Vector2(28.0f, 8.0f),
                        new Rectangle(21, 14, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                }
                else if (Velocity.X > 0)
                {
                    spriteBatch.Draw(arrows, Position + new Vector2(28.0f, 8.0f),
                        new Rectangle(21, 21, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                }
            }
            else if (state > 1)
            {
                // State 2, the value each landing sets: the second 17-row sprite row with arrows
                // from the first column.
                spriteBatch.Draw(Sprite, Position + new Vector2(0.0f, -8.0f),
                    new Rectangle(Frame * 35, 17, 35, 17), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth);

                // The arrow row follows the motion: 0 up, 7 down, 14 left, 21 right. Vertical
                // motion is checked first.
                if (Velocity.Y < 0)
                {
                    spriteBatch.Draw(arrows, Position + new Vector2(28.0f, 8.0f),
                        new Rectangle(0, 0, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                }
                else if (Velocity.Y > 0)
                {
                    spriteBatch.Draw(arrows, Position + new Vector2(28.0f, 8.0f),
                        new Rectangle(0, 7, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                }
                else if (Velocity.X < 0)
                {
                    spriteBatch.Draw(arrows, Position + new Vector2(28.0f, 8.0f),
                        new Rectangle(0, 14, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                }
                else if (Velocity.X > 0)
                {
                    spriteBatch.Draw(arrows, Position + new Vector2(28.0f, 8.0f),
                        new Rectangle(0, 21, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                }
            }
            else if (state > -1)
            {
                // Idle or state 1: the same rows and arrow column as the falling look.
                spriteBatch.Draw(Sprite, Position + new Vector2(0.0f, -8.0f),
                    new Rectangle(Frame * 35, 0, 35, 17), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth);

                if (Velocity.Y < 0)
                {
                    spriteBatch.Draw(arrows, Position + new Vector2(28.0f, 8.0f),
                        new Rectangle(21, 0, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                }
                else if (Velocity.Y > 0)
                {
                    spriteBatch.Draw(arrows, Position + new Vector2(28.0f, 8.0f),
                        new Rectangle(21, 7, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                }
                else if (Velocity.X < 0)
                {
                    spriteBatch.Draw(arrows, Position + new Vector2(28.0f, 8.0f),
                        new Rectangle(21, 14, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                }
                else if (Velocity.X > 0)
                {
                    spriteBatch.Draw(arrows, Position + new Vector2(28.0f, 8.0f),
                        new Rectangle(21, 21, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                }
            }
            else if (state > -70 && state < 0)
            {
                // Respawn blink: drawn at startPosition only when -state / 10 is 5, 3 or 1, so for
                // states -59 to -50, -39 to -30 and -19 to -10. For example, -35 gives 3 and
                // shows, and -45 gives 4 and hides. Nothing is drawn from -140 to -70.
                if ((state * -1) / 10 == 5 || (state * -1)/10 == 3 || (state * -1) / 10 == 1)
                {
                    spriteBatch.Draw(Sprite, startPosition + new Vector2(0.0f, -8.0f),
                    new Rectangle(Frame * 35, 0, 35, 17), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth);

                    if (startVelocity.Y < 0)
                    {
                        spriteBatch.Draw(arrows, startPosition + new Vector2(28.0f, 8.0f),
                            new Rectangle(21, 0, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                    }
                    else if (startVelocity.Y > 0)
                    {
                        spriteBatch.Draw(arrows, startPosition + new Vector2(28.0f, 8.0f),
                            new Rectangle(21, 7, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                    }
                    else if (startVelocity.X < 0)
                    {
                        spriteBatch.Draw(arrows, startPosition + new Vector2(28.0f, 8.0f),
                            new Rectangle(21, 14, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                    }
                    else if (startVelocity.X > 0)
                    {
                        spriteBatch.Draw(arrows, startPosition + new Vector2(28.0f, 8.0f),
                            new Rectangle(21, 21, 21, 7), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth + 0.1f);
                    }
                }
            }
        }

        /// <summary>
        /// Draw the level object in custom position.
        /// </summary>
        /// <param name="spriteBatch"></param>
        /// <param name="position">Where to draw</param>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Custom-position draw: the first frame, with no arrows.
            spriteBatch.Draw(Sprite, position + new Vector2(0.0f, -8.0f),
                new Rectangle(0, 0, 35, 17), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth);
        }
    }
}
