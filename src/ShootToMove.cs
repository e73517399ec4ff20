/*
 * Implements a 64 by 64 level block that slides 64 pixels in one of four directions once its
 * public counter is set to zero or above from outside this class, carrying the player or pushing
 * them and calling Die when they are pinned against a wall, ceiling or floor. Velocity.X is read
 * only as a direction code: 0 up, 1 right, 2 down, 3 left. Each Update either walks the block back
 * to startPosition while reset is set, or advances the slide, pushes the block out of solid grid
 * tiles and, while moving, out of other ShootToMove blocks, then snaps it to the 64-pixel grid.
 * onCollision handles the player touching the block: they stand on its top, bump their head
 * underneath, or treat its sides as a wall they slide down with sparks. Draw renders a black
 * square, an animated border and an arrow rotated to match the direction code.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class ShootToMove : LevelObject
    {
        /// <summary>
        /// Spot that reset slides the block back to; the constructor sets it to the spawn position.
        /// </summary>
        public Vector2 startPosition = Vector2.Zero;
        /// <summary>
        /// Slide progress in pixels; -1 means idle, and any value of zero or more makes Update move
        /// the block two pixels per call until it passes 62.
        /// </summary>
        public int counter = -1;
        /// <summary>
        /// While true, Update skips all sliding and collision work and only walks the block back to
        /// startPosition.
        /// </summary>
        public bool reset;

        private Texture2D arrow;
        private int arrowFrame;
        private float arrowTimer;

        public ShootToMove(Vector2 position)
        {
            Name = "ShootToMove";
            Position = position;
            startPosition = position;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(64, 64);
            // Adds a random fraction from 0 to 0.999 to a base depth of 75, so that two blocks
            // almost never share exactly the same layer depth.
            Zdepth = 75 + ((float)Game1.RandomNumber.Next(1000) / 1000);

            Frame = 0;
            Alive = true;

            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/ShootToMove/shoot2MoveTile-4x4");
            arrow = Game1.content.Load<Texture2D>("Sprites/LevelObjects/ShootToMove/arrow-16x16-8");
        }

        public override void onCollision(string xy)
        {
            // The "y" case is a vertical contact; any other value is treated as a side contact.
            if (xy == "y")
            {
                // A player whose Y is larger than the block's is below it, so they have hit the
                // block from underneath.
                if (Game1.player.position.Y > Position.Y)
                {
                    Game1.player.onCeiling = true;
                    Game1.player.position.Y = Position.Y + Size.Y;
                    // Any upward speed faster than -12 is cut to -12 after the player's head hits
                    // the underside.
                    if (Game1.player.velocity.Y < -12)
                    {
                        Game1.player.velocity.Y = -12;
                    }
                }
                else
                {
                    // The landing handler is run only on the first frame of contact, when the
                    // player was not on the ground the frame before.
                    if (Game1.player.prevOnGround == false)
                    {
                        Game1.player.NotPrevOnGround();
                    }
                    Game1.player.onGround = true;
                    Game1.player.doubleJump = false;
                    Game1.player.usingJetpack = false;
                    // Keeps a small downward velocity of 2 with normal gravity so the player stays
                    // pressed onto the block instead of floating off it.
                    Game1.player.velocity.Y = 2;
                    Game1.player.GRAVITY = 1f;
                    Game1.player.position.Y = Position.Y - 64;
                    // While the block is sliding sideways, the rider is moved by the same 2 pixels
                    // per call as the block, so they are carried along; sliding up or down needs
                    // no carry because Y is reset to the block's top every contact.
                    if (counter > -1)
                    {
                        if (Velocity.X == 1)
                        {
                            Game1.player.position.X += 2;
                        }
                        if (Velocity.X == 3)
                        {
                            Game1.player.position.X -= 2;
                        }
                    }
                }
            }
            else
            {
                // Wall sliding only applies when the player is airborne and not using the jetpack.
                if (Game1.player.onGround == false && Game1.player.usingJetpack == false)
                {
                    // Any vertical speed above -4 is forced to -4, which fixes the speed while the
                    // player is on the wall.
                    if (Game1.player.velocity.Y > -4)
                    {
                        Game1.player.velocity.Y = -4;
                    }
                    if (Game1.player.velocity.Y > -12)
                    {
                        Game1.player.jumpOffWallTimer = 0;
                        Game1.player.doubleJump = false;
                        Game1.player.gunOutTimer = 0;
                        // Next(10) returns 0 to 9, so values 5 to 9 give a 50 percent chance of a
                        // spark, and only while the player is below the block's top edge.
                        if (Game1.player.position.Y > Position.Y && Game1.RandomNumber.Next(10) > 4)
                        {
                            Vector2 newPosition;
                            Vector2 newVelocity = Vector2.Zero;
                            // Grey level from 100 to 254, used for all three channels so each
                            // spark is a shade of grey.
                            int level = Game1.RandomNumber.Next(100, 255);
                            if (Game1.player.direction == 1)
                            {
                                newPosition = Game1.player.position + new Vector2(64, 30);
                                // Next(-2, 0) yields -2 or -1, so sparks on the right side drift
                                // left and up; the other side below uses Next(0, 3) for 0 to 2 to
                                // the right.
                                newVelocity = new Vector2(Game1.RandomNumber.Next(-2, 0), Game1.RandomNumber.Next(-2, 0));
                            }
                            else
                            {
                                newPosition = Game1.player.position + new Vector2(0, 30);
                                newVelocity = new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-2, 0));
                            }
                            Game1.particles.Add(new Particle(newPosition, newVelocity, Game1.RandomNumber.Next(1, 5),
                            Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(level, level, level), 1, "square",
                            Game1.RandomNumber.Next(21, 75) + .030f, 20));
                        }
                        // Sparks that come off the players body when he is
                        // facing the direciton opposite of the wall and
                        // falling downwards to signify the player is speeding
                        // downwards
                    }
                }
                // A player left of the block's X is on its left side, otherwise its right side;
                // each side pushes the player out but leaves 8 pixels of overlap so the contact
                // registers again next frame.
                if (Game1.player.position.X > Position.X)
                {
                    Game1.player.position.X = Position.X + Size.X - 8;
                    Game1.player.velocity.X = 0;
                    if (Game1.player.onGround == false && Game1.player.usingJetpack == false && Game1.player.velocity.Y > -12)
                    {
                        // The player is right of the block, so the block is the wall on their
                        // left.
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
                        // With a block at X 640 this puts the player at 584, overlapping the
                        // block's left edge by 8 pixels.
                        Game1.player.position.X = Position.X - 64 + 8;
                        Game1.player.velocity.X = 0;
                    }
                    else
                    {
                        // Holding right on keys, or the left stick past 0.4, keeps the 8-pixel
                        // overlap; otherwise the player sits one pixel further out at 7.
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

        public override void Update(GameTime gameTime)
        {
            // Return trip, run instead of the normal slide: each axis steps 2 pixels toward
            // startPosition.
            if (reset)
            {
                if (this.Position.X > startPosition.X)
                {
                    this.Position.X -= 2;
                }
                if (this.Position.X < startPosition.X)
                {
                    this.Position.X += 2;
                }
                if (this.Position.Y > startPosition.Y)
                {
                    this.Position.Y -= 2;
                }
                if (this.Position.Y < startPosition.Y)
                {
                    this.Position.Y += 2;
                }
                // Snaps once within 2 pixels on both axes, which also catches positions that are
                // not on the 2-pixel grid; for example, starting at X 134 with a target of 128 the
                // block moves to 132, then 130, then snaps to 128.
                if (this.Position.X <= startPosition.X + 2 && this.Position.X >= startPosition.X - 2 &&
                    this.Position.Y <= startPosition.Y + 2 && this.Position.Y >= startPosition.Y - 2)
                {
                    reset = false;
                    this.Position = startPosition;
                }

                Timer += gameTime.ElapsedGameTime.Milliseconds;
                // Advances the border frame every 80 ms; capping at 5 back to 4 makes it alternate
                // between frames 4 and 5 while the block is moving.
                if (Timer > 80)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 5)
                    {
                        Frame = 4;
                    }
                }

                arrowTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (arrowTimer > 80)
                {
                    arrowTimer = 0;
                    arrowFrame++;
                    if (arrowFrame > 7)
                    {
                        arrowFrame = 0;
                    }
                }
            }
            else
            {
                // Sliding step: from counter 0, 32 calls of +2 reach 64, which passes 62 and ends
                // the slide after 64 pixels.
                if (counter > -1)
                {
                    counter += 2;
                    if (Velocity.X == 3)
                    {
                        this.Position.X -= 2;
                    }
                    else if (Velocity.X == 1)
                    {
                        this.Position.X += 2;
                    }

                    // After the horizontal step, a player the block now overlaps is pushed to the
                    // leading side with 8 pixels of overlap.
                    Rectangle rect1 = new Rectangle((int)this.Position.X, (int)this.Position.Y, (int)this.Size.X, (int)this.Size.Y);
                    Rectangle rect2 = Game1.player.GetRectangle();

                    if (rect1.Intersects(rect2))
                    {
                        if (this.Position.X > Game1.player.position.X)
                        {
                            Game1.player.position.X = this.Position.X - 64 + 8;
                            // If the player is already marked on a wall, they are caught between
                            // that wall and this block, so they die.
                            if (Game1.player.onRightWall || Game1.player.onLeftWall)
                            {
                                Game1.player.Die();
                            }
                        }
                        else
                        {
                            Game1.player.position.X = this.Position.X + this.Size.X - 8;
                            if (Game1.player.onRightWall || Game1.player.onLeftWall)
                            {
                                Game1.player.Die();
                            }
                        }
                    }

                    // The vertical step is done separately from the horizontal step so that each
                    // push-out only has to deal with one axis.
                    if (Velocity.X == 0)
                    {
                        this.Position.Y -= 2;
                    }
                    else if (Velocity.X == 2)
                    {
                        this.Position.Y += 2;
                    }

                    rect1 = new Rectangle((int)this.Position.X, (int)this.Position.Y, (int)this.Size.X, (int)this.Size.Y);
                    rect2 = Game1.player.GetRectangle();

                    if (rect1.Intersects(rect2))
                    {
                        // Block below the player pushes them up to stand on it; if they are also
                        // touching a ceiling they are crushed.
                        if (this.Position.Y > Game1.player.position.Y)
                        {
                            Game1.player.position.Y = this.Position.Y - 64;
                            if (Game1.player.onCeiling)
                            {
                                Game1.player.Die();
                            }
                        }
                        else
                        {
                            // Block above the player pushes them down; if they are standing on the
                            // ground they are crushed.
                            Game1.player.position.Y = this.Position.Y + this.Size.Y;
                            if (Game1.player.onGround)
                            {
                                Game1.player.Die();
                            }
                        }
                    }

                    if (counter > 64 - 2)
                    {
                        counter = -1;
                    }

                    Timer += gameTime.ElapsedGameTime.Milliseconds;
                    if (Timer > 80)
                    {
                        Timer = 0;
                        Frame++;
                        if (Frame > 5)
                        {
                            Frame = 4;
                        }
                    }
                }
                else
                {
                    // An idle block loops border frames 0 to 3.
                    Timer += gameTime.ElapsedGameTime.Milliseconds;
                    if (Timer > 80)
                    {
                        Timer = 0;
                        Frame++;
                        if (Frame > 3)
                        {
                            Frame = 0;
                        }
                    }
                }

                arrowTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (arrowTimer > 80)
                {
                    arrowTimer = 0;
                    arrowFrame++;
                    if (arrowFrame > 7)
                    {
                        arrowFrame = 0;
                    }
                }

                // Grid_Collision is indexed [row, column], so X here holds the row count and Y the
                // column count; that is why xMax is clamped to Y and yMax to X.
                int X = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int Y = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                // Tile range covering the block plus one tile of margin on every side, clamped to
                // the grid bounds below.
                int xMin = (int)(this.Position.X / Game1.TileSize) - 1;
                int xMax = (int)(this.Position.X / Game1.TileSize) + (int)this.Size.X / Game1.TileSize + 1;
                int yMin = (int)(this.Position.Y / Game1.TileSize) - 1;
                int yMax = (int)(this.Position.Y / Game1.TileSize) + (int)this.Size.Y / Game1.TileSize + 1;

                if (xMin < 0)
                    xMin = 0;
                if (xMax > Y)
                    xMax = Y;
                if (yMin < 0)
                    yMin = 0;
                if (yMax > X)
                    yMax = X;

                // This rectangle is built once here and is used by both the tile loop and the
                // block loop below.
                Rectangle rectangle = new Rectangle((int)this.Position.X, (int)this.Position.Y, (int)this.Size.X, (int)this.Size.Y);

                for (int i = yMin; i < yMax; i++)
                {
                    for (int k = xMin; k < xMax; k++)
                    {
                        Rectangle grid = new Rectangle(k * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        // Only cells equal to 1 are solid; an overlapping solid tile pushes the
                        // block back against its direction of travel, e.g. moving right into a
                        // tile at column 10 with a tile size of 64 sets X to 640 minus 64, which
                        // is 576.
                        if (Game1.CurrentLevel.Grid_Collision[i, k] == 1)
                        {
                            if (rectangle.Intersects(grid))
                            {
                                // This push-out runs even while the block is idle, using whatever
                                // direction code it holds.
                                if (Velocity.X == 0)
                                {
                                    this.Position.Y = i * Game1.TileSize + Game1.TileSize;
                                }
                                else if (Velocity.X == 1)
                                {
                                    this.Position.X = k * Game1.TileSize - this.Size.X;
                                }
                                else if (Velocity.X == 2)
                                {
                                    this.Position.Y = i * Game1.TileSize - this.Size.Y;
                                }
                                else if (Velocity.X == 3)
                                {
                                    this.Position.X = k * Game1.TileSize + Game1.TileSize;
                                }
                            }
                        }
                    }
                }

                // Other blocks are checked only while this one is sliding; the first overlap with
                // another block stops it against that block.
                if (counter > -1)
                {
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] is ShootToMove && Game1.CurrentLevel.LevelObjects[i] != this)
                        {
                            Rectangle modularRec = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X,
                            (int)Game1.CurrentLevel.LevelObjects[i].Position.Y,
                            (int)Game1.CurrentLevel.LevelObjects[i].Size.X,
                            (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);

                            if (rectangle.Intersects(modularRec))
                            {
                                if (Velocity.X == 0)
                                {
                                    this.Position.Y = Game1.CurrentLevel.LevelObjects[i].Position.Y + Game1.CurrentLevel.LevelObjects[i].Size.Y;
                                }
                                else if (Velocity.X == 1)
                                {
                                    this.Position.X = Game1.CurrentLevel.LevelObjects[i].Position.X - this.Size.X;
                                }
                                else if (Velocity.X == 2)
                                {
                                    this.Position.Y = Game1.CurrentLevel.LevelObjects[i].Position.Y - this.Size.Y;
                                }
                                else if (Velocity.X == 3)
                                {
                                    this.Position.X = Game1.CurrentLevel.LevelObjects[i].Position.X + Game1.CurrentLevel.LevelObjects[i].Size.X;
                                }
                                // Ending the slide and then snapping both axes down to a multiple
                                // of 64 by integer division, e.g. 130 becomes 128, keeps the block
                                // aligned to the grid.
                                counter = -1;
                                this.Position.X = (int)this.Position.X / 64 * 64 ;
                                this.Position.Y = (int)this.Position.Y / 64 * 64 ;
                            }
                        }
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Solid black 64 by 64 fill drawn at Zdepth minus 0.3 as the block's body.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y),
                new Rectangle(0, 0, (int)Size.X, (int)Size.Y), Color.Black, 0, new Vector2(0, 0), 1, SpriteEffects.None, Zdepth - .3f);

            // Border: each 4 by 4 source frame is drawn at scale 4 as a 16-pixel square, so
            // stepping by 16 lays four squares along the top and bottom edges, then four along the
            // left and right edges.
            for (int i = 0; i < Size.X; i += 16)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X + i, (int)Position.Y), new Rectangle(
                Frame * 4, 0, 4, 4), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth - .2f);
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X + i, (int)Position.Y + (int)Size.Y - 16), new Rectangle(
                Frame * 4, 0, 4, 4), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth - .2f);
            }
            for (int i = 0; i < Size.Y; i += 16)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y + i), new Rectangle(
                Frame * 4, 0, 4, 4), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth - .2f);
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X + (int)Size.X - 16, (int)Position.Y + i), new Rectangle(
                Frame * 4, 0, 4, 4), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth - .2f);
            }

            // The 16 by 16 arrow frame is scaled by 4 with its origin at 8,8, so it is centred on
            // the block, and it is rotated 0, 90, 180 or -90 degrees to match direction codes 0 to
            // 3.
            if (Velocity.X == 0)
            {
                spriteBatch.Draw(arrow, new Vector2((int)Position.X + (int)Size.X / 2, (int)Position.Y + (int)Size.Y / 2),
                new Rectangle(arrowFrame * 16, 0, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, Zdepth);
            }
            else if (Velocity.X == 1)
            {
                spriteBatch.Draw(arrow, new Vector2((int)Position.X + (int)Size.X / 2, (int)Position.Y + (int)Size.Y / 2),
                new Rectangle(arrowFrame * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(90), new Vector2(8), 4, SpriteEffects.None, Zdepth);
            }
            else if (Velocity.X == 2)
            {
                spriteBatch.Draw(arrow, new Vector2((int)Position.X + (int)Size.X / 2, (int)Position.Y + (int)Size.Y / 2),
                new Rectangle(arrowFrame * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(180), new Vector2(8), 4, SpriteEffects.None, Zdepth);
            }
            else if (Velocity.X == 3)
            {
                spriteBatch.Draw(arrow, new Vector2((int)Position.X + (int)Size.X / 2, (int)Position.Y + (int)Size.Y / 2),
                new Rectangle(arrowFrame * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(-90), new Vector2(8), 4, SpriteEffects.None, Zdepth);
            }
        }

        /// <summary>
        /// Draws only the first 16 by 16 region of the sprite at scale 4, without animation or
        /// arrow, at a position supplied by the caller instead of the block's own.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 Pos)
        {
            spriteBatch.Draw(Sprite, Pos,
                new Rectangle(0, 0, 16, 16), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, this.Zdepth);
        }
    }
}
