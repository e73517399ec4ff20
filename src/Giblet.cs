/*
 * Simulates and draws one loose debris piece that flies, tumbles, bounces off level geometry and
 * fades out. Update runs one tick: it adds gravity and drag, moves the piece one axis at a time
 * against the level's collision grid, then tests it against CollisionBlock objects and the camera
 * bounds. Once a piece settles, the stop flag freezes its movement and it fades faster. The alpha
 * field is both the remaining life and the opacity that Draw uses, so Update's countdown drives
 * the fade. Draw picks a sprite sheet and frame from pieceNumber and draws the piece rotated about
 * the frame's centre.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace SYSAZA
{
    /// <summary>
    /// Holds all of one piece's state as public fields, so spawning code can set values such as
    /// ignoreCollTimer or causeSmoke straight after construction.
    /// </summary>
    public class Giblet
    {
        /// <summary>
        /// Passed to SpriteBatch.Draw as the layer depth. The constructor always replaces this
        /// default, and Update picks a new random value when ignoreCollTimer runs out.
        /// </summary>
        public float zDepth = 68.01f;

        public bool alive=true;
        /// <summary>
        /// Life counter and opacity in one value. Draw divides it by 255 and caps the result at 1,
        /// so the first 85 decrements (340 down to 255) leave the piece fully opaque before it
        /// starts to fade.
        /// </summary>
        public int alpha = 340;

        /// <summary>
        /// Position is the piece's centre: the collision rectangles are built around it, and Draw
        /// uses the frame centre as its origin.
        /// </summary>
        public Vector2 position,velocity;
        public int width, height;
        /// <summary>
        /// Rotation is kept in degrees and converted with MathHelper.ToRadians only when drawing.
        /// The landing code snaps it to multiples of 90 or 180.
        /// </summary>
        public float rotation;
        public float rotationSpeed;
        /// <summary>
        /// Selects the sprite sheet and frame in Draw. Certain values also change how the piece
        /// lands or bounces in Update.
        /// </summary>
        public int pieceNumber;
        /// <summary>
        /// Once true, Update skips all movement and collision and only fades the piece, four units
        /// per tick.
        /// </summary>
        public bool stop;
        /// <summary>
        /// While above zero, all collision-grid tests are skipped, so a newly spawned piece can
        /// pass through tiles. CollisionBlock and bounds tests still run.
        /// </summary>
        public int ignoreCollTimer=0;

        /// <summary>
        /// Number of remaining ticks during which the piece trails smoke. It is 0 unless assigned
        /// after construction.
        /// </summary>
        public int causeSmoke = 0;

        /// <summary>
        /// Stores the spawn state as given. Rotation starts at zero, and stop, ignoreCollTimer and
        /// causeSmoke keep their field defaults.
        /// </summary>
        public Giblet(Vector2 position, Vector2 velocity, int width, int height, float rotationSpeed, float zdepth,int pieceNumber)
        {
            this.position = position;
            this.velocity = velocity;
            this.width = width;
            this.height = height;
            this.pieceNumber = pieceNumber;

            this.rotationSpeed = rotationSpeed;

            // The piece always starts upright. Only rotationSpeed sets how fast it begins to spin.
            this.rotation = 0.0f;

            this.zDepth = zdepth;
        }

        /// <summary>
        /// Advances the piece by one frame. The order is: collision timer, then movement and drag,
        /// then X move and X resolution, then Y move and Y resolution, then CollisionBlock objects,
        /// then the bounds test. Resolving X before Y means each tile contact is handled as a side
        /// hit or as a floor or ceiling hit.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Counts down whether or not the piece has stopped.
            if (ignoreCollTimer > 0) 
            {
                ignoreCollTimer--;
                if (ignoreCollTimer < 1) 
                { 
                    // Runs on the tick the timer goes from 1 to 0. It gives the piece a new random
                    // depth from 20.000 to 29.999: Next(20, 30) yields 20 to 29, and
                    // Next(1000)/1000 adds 0 to 0.999.
                    zDepth = Game1.RandomNumber.Next(20, 30) + (float)(Game1.RandomNumber.Next(1000)) / 1000; 
                }
            }

            // Only a moving piece smokes, loses alpha one unit at a time, and is tested for
            // collisions.
            if (!stop)
            {
                if (causeSmoke > 0)
                {
                    causeSmoke--;
                    // The count is decremented before the parity test, so a piece starting at 5
                    // emits on counts 4, 2 and 0, which is three puffs.
                    if (causeSmoke % 2 == 0)
                    {
                        // The particle starts at the piece's centre and moves opposite to the
                        // piece's velocity, so the smoke trails behind it. Its other arguments are
                        // randomised per puff.
                        Game1.particles.Add(new Particle(position, velocity * -1.0f, 16, 16, Game1.RandomNumber.Next(33, 400), Color.White, Game1.RandomNumber.Next(4, 7), "jetpack", (float)(Game1.RandomNumber.Next(6000, 7000)) / 10, 30));
                    }
                }
                // One unit per moving tick. Together with the start value of 340, this sets how
                // long a flying piece stays visible.
                this.alpha--;

                // Spin is applied before the pull toward zero below, so a piece keeps turning only
                // while rotationSpeed is larger than 0.1 degrees per tick.
                this.rotation = this.rotation + rotationSpeed;

                // Horizontal drag of 0.05 per tick toward zero. For example, a speed of 3 falls to
                // 2.95, and a speed of -3 rises to -2.95.
                if (this.velocity.X > 0)
                {
                    this.velocity.X = velocity.X - (0.05f );
                }
                if (this.velocity.X < 0.0f)
                {
                    this.velocity.X = velocity.X + (0.05f);
                }

                // Gravity adds 0.5 per tick only while the downward speed is below 14. The largest
                // speed reached is therefore just under 14.5 (for example, 13.9 becomes 14.4).
                if (this.velocity.Y < 14)
                {
                    this.velocity.Y = velocity.Y + (0.5f );
                }

                // adjust rotation over time
                if (rotation > 0.0f)
                {
                    // Pulls the angle back toward zero by 0.1 degree per tick in either direction.
                    rotation -= 0.1f;
                }
                if (rotation < 0.0f)
                {
                    rotation += 0.1f;
                }


                // the tiles around the piece are the blocks that we check for collision
                int iMax = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                // The grid is indexed [row, column]. iMax therefore counts rows and jMax counts
                // columns, and the clamps below use them crosswise for that reason.
                int jMax = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                // Builds a 3×3 tile window around the tile holding the centre, measured before the
                // move. For example, a centre 2.5 tiles across lies in column 2, which gives i = 1
                // and iii = 4, so columns 1 to 3 are scanned with iii exclusive.
                int i = (int)(position.X / Game1.TileSize) - 1;
                int iii = (int)(position.X / Game1.TileSize) + 2;

                int j = (int)(position.Y / Game1.TileSize) - 1;
                int jjj = (int)(position.Y / Game1.TileSize) + 2;

                // Clamps the window to the grid so the indexing below stays in range at the level
                // edges. The horizontal limits use the column count and the vertical limits use
                // the row count.
                if (i < 0) { i = 0; }
                if (iii > jMax) { iii = jMax; }

                if (j < 0) { j = 0; }
                if (jjj > iMax) { jjj = iMax; }

                // Only X moves here, so the horizontal pass sees overlap caused by sideways motion
                // alone. Y is still at its old value.
                this.position.X = position.X + velocity.X;

                Rectangle thisRect, tileRect;

                // Tile collisions are skipped while the spawn timer runs.
                if (ignoreCollTimer < 1)
                {
                    // An axis-aligned box the size of the piece, centred on its position. Rotation
                    // is ignored.
                    thisRect = new Rectangle((int)(this.position.X - (this.width / 2)), (int)(this.position.Y - (this.height / 2)),
                        this.width / 1 , this.height / 1);

                    // Outer loop over rows jj, inner loop over columns ii, matching the grid's
                    // [row, column] indexing.
                    for (int jj = j; jj < jjj; jj++)
                    {
                        // check tiles for horizontal collision
                        for (int ii = i; ii < iii; ii++)
                        {
                            // test if there is collision
                            if (Game1.CurrentLevel.Grid_Collision[jj, ii] == 1)
                            {
                                // The solid tile's rectangle in world units. Its top-left corner
                                // is at column × TileSize and row × TileSize.
                                tileRect = new Rectangle(ii * Game1.TileSize, jj * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                                // If there is, adjust the piece's velocity 
                                if (thisRect.Intersects(tileRect))
                                {
                                    // If the centre lies more than half a tile past the tile's
                                    // left edge, the piece is treated as being on the tile's right
                                    // side and is pushed right. Otherwise it is pushed out to the
                                    // left.
                                    if (position.X - (Game1.TileSize / 2) > ii * Game1.TileSize)
                                    {
                                        // Places the centre a full piece width beyond the tile's
                                        // right edge. Together with velocity × -0.5, this turns a
                                        // speed of 6 into a rebound of -3.
                                        position.X = ((ii * Game1.TileSize) + Game1.TileSize) + this.width;
                                        velocity.X = velocity.X * -0.5f;
                                    }
                                    else
                                    {
                                        // Places the centre a full piece width before the tile's
                                        // left edge and reverses and halves the X speed in the
                                        // same way.
                                        position.X = ((ii * Game1.TileSize) - this.width);
                                        velocity.X = velocity.X * -0.5f;
                                    }
                                    // Pieces 31 to 38, 7 and 8 do not rebound. They stick to the
                                    // wall, upright and stopped, and are moved back to half a
                                    // width so they sit flush against it.
                                    if((pieceNumber>29 && pieceNumber<39) || (pieceNumber==7||pieceNumber==8))
                                    {
                                        rotation = 0.0f;
                                        stop = true;
                                        if (position.X - (Game1.TileSize / 2) > ii * Game1.TileSize)
                                        { position.X = ((ii * Game1.TileSize) + Game1.TileSize) + this.width/2; }
                                        else { position.X = ((ii * Game1.TileSize) - this.width/2); }
                                    }
                                }
                            }
                        }
                    }
                }
                // Y moves only after X has been resolved, so the vertical pass below uses the
                // corrected X.
                this.position.Y = this.position.Y + this.velocity.Y;

                if (ignoreCollTimer < 1)
                {
                    // The box is rebuilt because both X and Y may have changed since it was last
                    // built.
                    thisRect = new Rectangle((int)(this.position.X - (this.width / 2)), (int)(this.position.Y - (this.height / 2)),
                        this.width / 1 , this.height / 1);

                    for (int jj = j; jj < jjj; jj++)
                    {
                        // check tiles for vertical collision
                        for (int ii = i; ii < iii; ii++)
                        {
                            // test if there is collision
                            if (Game1.CurrentLevel.Grid_Collision[jj, ii] == 1)
                            {
                                tileRect = new Rectangle(ii * Game1.TileSize, jj * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                                // If there is, adjust the piece's velocity 
                                if (thisRect.Intersects(tileRect))
                                {
                                    // A contact at a downward speed under 2 (or while moving up)
                                    // counts as settling. The piece is squared to the grid, and it
                                    // either sticks under a ceiling or comes to rest on a floor.
                                    if (this.velocity.Y < 2)
                                    {
                                        // These piece numbers may come to rest only at a multiple
                                        // of 180 degrees. Every other piece rounds to a multiple
                                        // of 90.
                                        if (pieceNumber == 3 || pieceNumber == 4 || pieceNumber == 5 || pieceNumber == 6 || pieceNumber == 16 || 
                                        pieceNumber==15 || pieceNumber==20 || pieceNumber==23 || pieceNumber==26 || pieceNumber==28 || 
                                        pieceNumber==41 || pieceNumber==42 || pieceNumber==44 || pieceNumber==45 || pieceNumber==54 ||
                                        pieceNumber==69 || pieceNumber==94 || pieceNumber==96 || pieceNumber==98)
                                        {
                                            // The cast truncates toward zero. For example, 250
                                            // gives (int)1.39 = 1, which yields 180; -100 gives 0.
                                            rotation = (int)(rotation / 180) * 180;
                                        }
                                        else if ((int)(rotation % 90) > 45) { rotation = (int)(rotation / 90) * 90+90; }
                                        else { rotation = (int)(rotation / 90) * 90; }
                                        // For the other pieces, 140 gives 140 % 90 = 50, which is
                                        // above 45 and rounds up to 180, while 130 gives 40 and
                                        // rounds down to 90. In every settling case the spin is
                                        // then cleared.
                                        rotationSpeed = 0.0f;
                                        // Compares the centre with the tile's top edge. A centre
                                        // more than half a tile below it means the tile is above
                                        // the piece, so this is a ceiling contact.
                                        if (position.Y - (Game1.TileSize / 2) > jj * Game1.TileSize)
                                        {
                                            // Under a ceiling the piece is placed just below it
                                            // with no vertical speed, but it is not stopped, so
                                            // gravity pulls it down again.
                                            position.Y = ((jj * Game1.TileSize) + Game1.TileSize) + this.height/2; 
                                            velocity.Y = 0;
                                        }
                                        else
                                        {
                                            velocity.Y = 0;
                                            // At 90 or 270 degrees the piece lies sideways, so its
                                            // width is its vertical extent. Half the width is used
                                            // to seat it on the floor.
                                            if (rotation == 90.0f || rotation == 270)
                                            {
                                                position.Y = (jj * Game1.TileSize) - this.width / 2;
                                            }
                                            else
                                            {
                                                position.Y = (jj * Game1.TileSize) - this.height/2;
                                            }
                                            // Landing slowly on a floor is the normal way a piece
                                            // comes to rest.
                                            stop = true;
                                        }
                                    }
                                    else if (position.Y - (Game1.TileSize / 2) > jj * Game1.TileSize)
                                    {
                                        // A fast hit on a ceiling kills the vertical speed,
                                        // doubles the sideways speed when it is below 5 either
                                        // way, and doubles the spin.
                                        position.Y = ((jj * Game1.TileSize) + Game1.TileSize) + this.height / 2;
                                        velocity.Y = 0;
                                        if (velocity.X > -5 && velocity.X < 5) { velocity.X = velocity.X * 2; }
                                        rotationSpeed *= 2;
                                    }
                                    else
                                    {
                                        // A fast floor hit bounces with half the speed reversed
                                        // (10 becomes -5), except for pieces 31 to 38, 7 and 8,
                                        // which stop upright. In either case the piece is moved
                                        // back on top of the tile.
                                        if ((pieceNumber > 29 && pieceNumber < 39) || (pieceNumber == 7 || pieceNumber == 8)) { rotation = 0.0f; stop = true; }
                                        else { this.velocity.Y = (velocity.Y * -0.5f); }
                                        position.Y = (jj * Game1.TileSize) - this.height / 2;
                                        // Doubling only when the speed is under 5 either way makes
                                        // a bounce kick slow pieces sideways without making fast
                                        // ones faster. For example, 2 becomes 4, while 6 stays 6.
                                        if (velocity.X > -5 && velocity.X < 5) { velocity.X = velocity.X * 2; }
                                        rotationSpeed *= 2;
                                    }
                                }
                            }
                        }
                    }
                }
                // Built after both axis passes, from the final position for this tick.
                thisRect = new Rectangle((int)(this.position.X - (this.width / 2)), (int)(this.position.Y - (this.height / 2)),
                    this.width, this.height);

                // Runs whether or not ignoreCollTimer is set, so CollisionBlock objects catch
                // pieces that are still passing through tiles.
                foreach (LevelObject levelObject in Game1.CurrentLevel.LevelObjects)
                {
                    if (levelObject is CollisionBlock)
                    {
                        // Unlike the centred piece box, the block's rectangle takes its Position
                        // as the top-left corner and its Size as width and height.
                        tileRect = new Rectangle((int)levelObject.Position.X, (int)levelObject.Position.Y, (int)levelObject.Size.X, (int)levelObject.Size.Y);

                        // If there is, adjust the piece's velocity 
                        if (thisRect.Intersects(tileRect))
                        {
                            // Only a contact where the piece's centre lies above a point half a
                            // tile below the block's top is handled. Each such contact places the
                            // piece on the block's top surface.
                            if (position.Y + Game1.TileSize / 2 > levelObject.Position.Y)
                            {
                                // A slow contact lands the piece on top of the block and stops it.
                                if (this.velocity.Y < 2)
                                {
                                    velocity.Y = 0;
                                    position.Y = levelObject.Position.Y - this.height / 2;
                                    stop = true;
                                    // Rounds to the nearest multiple of 90 by the same rule as a
                                    // tile landing. The 180-only piece list is not applied here.
                                    if ((int)(rotation % 90) > 45) { rotation = (int)(rotation / 90) * 90 + 90; }
                                    else { rotation = (int)(rotation / 90) * 90; }
                                }
                                else
                                {
                                    // A fast contact bounces the piece with half the speed
                                    // reversed and keeps it on top of the block.
                                    this.velocity.Y = (velocity.Y * -0.5f);
                                    position.Y = levelObject.Position.Y - this.height / 2;
                                    if (velocity.X > -5 && velocity.X < 5) { velocity.X = velocity.X * 2; }
                                    // Here the spin is halved, whereas a tile bounce doubles it.
                                    rotationSpeed = rotationSpeed * 0.5f;
                                }
                            }
                        }
                    }
                }

                // A moving piece is blanked by setting alpha to zero once its centre leaves the
                // camera area. The right and bottom limits are computed from the level's bounds
                // fields.
                if (this.position.X < 0 || this.position.X > (Game1.CurrentLevel.cameraBoundsWidth * Game1.TileSize)+(Game1.CurrentLevel.cameraBoundsWidthStart * 64)
                    || this.position.Y < 0 || this.position.Y > (Game1.CurrentLevel.cameraBoundsHeight * Game1.TileSize)+(Game1.CurrentLevel.cameraBoundsHeightStart*64))
                { this.alpha = 0; }
            }
            else 
            {
                // A stopped piece fades four times as fast as a moving one. Starting from 255, it
                // is gone in about 64 ticks.
                this.alpha=this.alpha-4;
            }
        }

        /// <summary>
        /// Draws the piece at its centre with a scale of 4. The sheet and frame come from
        /// pieceNumber, with ranges tested in ascending order after the three special codes.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            // Converts the life counter to an opacity factor. Values above 255 are capped at fully
            // opaque.
            float alpha = (float)this.alpha / 255.0f;
            if (alpha > 1.0f) { alpha = 1.0f; }

            // Codes 997 to 999 are tested before the ranges. Any other value of 590 or more
            // matches no branch and draws nothing.
            if (this.pieceNumber == 999)
            {
                // A null source rectangle draws the whole texture, rotated about pixel (2, 2).
                spriteBatch.Draw(Game1.Texturer.automaticCasing, this.position, null, Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(2, 2), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber == 998)
            {
                // The two extra gun frames sit at x = 220 and x = 242, which are frames 10 and 11
                // on the sheet's 22-pixel grid.
                spriteBatch.Draw(Game1.Texturer.guns, this.position, new Rectangle(220, 0, 22, 22), Color.White * alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(11, 11), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber == 997)
            {
                spriteBatch.Draw(Game1.Texturer.guns, this.position, new Rectangle(242, 0, 22, 22), Color.White * alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(11, 11), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 10)
            {
                // For each range, the frame index is pieceNumber minus the range start. For
                // example, piece 3 uses x = 48 on a sheet of 16-pixel frames, with the origin (8,
                // 8) at the frame's centre.
                spriteBatch.Draw(Game1.Texturer.hero, this.position, new Rectangle(this.pieceNumber * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 20)
            {
                spriteBatch.Draw(Game1.Texturer.lightningRobot, this.position, new Rectangle((this.pieceNumber-10) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 30)
            {
                spriteBatch.Draw(Game1.Texturer.wallBot, this.position, new Rectangle((this.pieceNumber-20) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 40)
            {
                spriteBatch.Draw(Game1.Texturer.slime, this.position, new Rectangle((this.pieceNumber - 30) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 50)
            {
                // Gun frames are 22 pixels square, so piece 43 uses x = 66 and the origin (11,
                // 11).
                spriteBatch.Draw(Game1.Texturer.guns, this.position, new Rectangle((this.pieceNumber - 40) * 22, 0, 22, 22), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(11, 11), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 60)
            {
                spriteBatch.Draw(Game1.Texturer.sweeperBot, this.position, new Rectangle((this.pieceNumber - 50) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 70)
            {
                spriteBatch.Draw(Game1.Texturer.enforcerBoss, this.position, new Rectangle((this.pieceNumber - 60) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 80)
            {
                // Breaking-block fragments use 8-pixel frames centred at (4, 4). Piece 72, for
                // example, uses x = 16.
                spriteBatch.Draw(Game1.Texturer.breakingBlock, this.position, new Rectangle((this.pieceNumber - 70) * 8, 0, 8, 8), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(4, 4), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 90)
            {
                spriteBatch.Draw(Game1.Texturer.slimeSkeleton, this.position, new Rectangle((this.pieceNumber - 80) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 100)
            {
                spriteBatch.Draw(Game1.Texturer.wallCanon, this.position, new Rectangle((this.pieceNumber - 90) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 110)
            {
                spriteBatch.Draw(Game1.Texturer.bombDropper, this.position, new Rectangle((this.pieceNumber - 100) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 120)
            {
                spriteBatch.Draw(Game1.Texturer.commandoBot, this.position, new Rectangle((this.pieceNumber - 110) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 130)
            {
                spriteBatch.Draw(Game1.Texturer.shieldBot, this.position, new Rectangle((this.pieceNumber - 120) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 140)
            {
                spriteBatch.Draw(Game1.Texturer.octoBot, this.position, new Rectangle((this.pieceNumber - 130) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 150)
            {
                spriteBatch.Draw(Game1.Texturer.movingWall, this.position, new Rectangle((this.pieceNumber - 140) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 160)
            {
                spriteBatch.Draw(Game1.Texturer.laserEye, this.position, new Rectangle((this.pieceNumber - 150) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 170)
            {
                spriteBatch.Draw(Game1.Texturer.chargeShotBot, this.position, new Rectangle((this.pieceNumber - 160) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 176)
            {
                // This range ends at 176, so it has six frames, 170 to 175.
                spriteBatch.Draw(Game1.Texturer.directionalPlatforms, this.position, new Rectangle((this.pieceNumber - 170) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 190)
            {
                // Frames are counted from 176, the end of the previous range. Piece 180 uses x =
                // 64.
                spriteBatch.Draw(Game1.Texturer.tank, this.position, new Rectangle((this.pieceNumber - 176) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 199)
            {
                spriteBatch.Draw(Game1.Texturer.ceilingTrap, this.position, new Rectangle((this.pieceNumber - 190)*16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8,8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber == 199)
            {
                // A single 35 × 4 frame, rotated about (17, 2), close to its centre.
                spriteBatch.Draw(Game1.Texturer.ceilingPanel, this.position, new Rectangle(0, 0,35, 4), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(17, 2), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 210)
            {
                spriteBatch.Draw(Game1.Texturer.explodingBarrel, this.position, new Rectangle((this.pieceNumber - 200) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 220)
            {
                spriteBatch.Draw(Game1.Texturer.droneBot, this.position, new Rectangle((this.pieceNumber - 210) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 230)
            {
                spriteBatch.Draw(Game1.Texturer.grenadeBlock, this.position, new Rectangle((this.pieceNumber - 220) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 240)
            {
                // Another 8-pixel fragment sheet with the same layout as the breaking-block one.
                spriteBatch.Draw(Game1.Texturer.purpleBreakingBlock, this.position, new Rectangle((this.pieceNumber - 230) * 8, 0, 8, 8), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(4, 4), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 250)
            {
                spriteBatch.Draw(Game1.Texturer.cutterBot, this.position, new Rectangle((this.pieceNumber - 240) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 260)
            {
                spriteBatch.Draw(Game1.Texturer.cactusBot, this.position, new Rectangle((this.pieceNumber - 250) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 274)
            {
                spriteBatch.Draw(Game1.Texturer.bunker, this.position, new Rectangle((this.pieceNumber - 260) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 290)
            {
                spriteBatch.Draw(Game1.Texturer.slimeMech, this.position, new Rectangle((this.pieceNumber - 280) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 300)
            {
                spriteBatch.Draw(Game1.Texturer.jellFish, this.position, new Rectangle(( this.pieceNumber-290)*16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 310)
            {
                spriteBatch.Draw(Game1.Texturer.sineTripod, this.position, new Rectangle((this.pieceNumber - 300) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 320)
            {
                spriteBatch.Draw(Game1.Texturer.beeHive, this.position, new Rectangle((this.pieceNumber - 310) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 330)
            {
                spriteBatch.Draw(Game1.Texturer.boltShooter, this.position, new Rectangle((this.pieceNumber - 320) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 340)
            {
                spriteBatch.Draw(Game1.Texturer.fireSnake, this.position, new Rectangle((this.pieceNumber - 330) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 350)
            {
                spriteBatch.Draw(Game1.Texturer.fireSnakeHead, this.position, new Rectangle((this.pieceNumber - 340) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 360)
            {
                spriteBatch.Draw(Game1.Texturer.smashShoot, this.position, new Rectangle((this.pieceNumber - 350) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 370)
            {
                spriteBatch.Draw(Game1.Texturer.helicopter, this.position, new Rectangle((this.pieceNumber - 360) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 380)
            {
                spriteBatch.Draw(Game1.Texturer.miniTankEye, this.position, new Rectangle((this.pieceNumber - 370) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 390)
            {
                // From here through the range ending at 560, pieces are drawn in plain white, so
                // they stay fully visible until removed, whatever their alpha.
                spriteBatch.Draw(Game1.Texturer.redtank, this.position, new Rectangle((this.pieceNumber - 380) * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 400)
            {
                spriteBatch.Draw(Game1.Texturer.redlb, this.position, new Rectangle((this.pieceNumber - 390) * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 410)
            {
                spriteBatch.Draw(Game1.Texturer.tram, this.position, new Rectangle((this.pieceNumber - 400) * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 440)
            {
                // This range spans thirty pieces, 410 to 439, which are frames 0 to 29 of the
                // sheet.
                spriteBatch.Draw(Game1.Texturer.column, this.position, new Rectangle((this.pieceNumber - 410) * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 450)
            {
                spriteBatch.Draw(Game1.Texturer.floor, this.position, new Rectangle((this.pieceNumber - 440) * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 460)
            {
                // Pieces 450 to 459 use the top row of this sheet.
                spriteBatch.Draw(Game1.Texturer.lifterHead, this.position, new Rectangle((this.pieceNumber - 450) * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 470)
            {
                // Pieces 460 to 469 use the same sheet's second row, at y = 16.
                spriteBatch.Draw(Game1.Texturer.lifterHead, this.position, new Rectangle((this.pieceNumber - 460) * 16, 16, 16, 16), Color.White, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 490)
            {
                spriteBatch.Draw(Game1.Texturer.lifterFalseWall, this.position, new Rectangle((this.pieceNumber - 470) * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 500)
            {
                spriteBatch.Draw(Game1.Texturer.lifterNeck, this.position, new Rectangle((this.pieceNumber - 490) * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 520)
            {
                spriteBatch.Draw(Game1.Texturer.crusherBossGibs, this.position, new Rectangle((this.pieceNumber - 500) * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 530)
            {
                spriteBatch.Draw(Game1.Texturer.teleportBossGibs, this.position, new Rectangle((this.pieceNumber - 520) * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 540)
            {
                spriteBatch.Draw(Game1.Texturer.electroBossGibs, this.position, new Rectangle((this.pieceNumber - 530) * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 560)
            {
                spriteBatch.Draw(Game1.Texturer.slimeMechGibs, this.position, new Rectangle((this.pieceNumber - 540) * 16, 0, 16, 16), Color.White, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 570)
            {
                // From this range on, opacity follows alpha again.
                spriteBatch.Draw(Game1.Texturer.rexannaGibs, this.position, new Rectangle((this.pieceNumber - 560) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 580)
            {
                spriteBatch.Draw(Game1.Texturer.bouncerBotGibs, this.position, new Rectangle((this.pieceNumber - 570) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
            else if (this.pieceNumber < 590)
            {
                // This is the last range. Pieces 580 to 589 use frames 0 to 9 of this sheet.
                spriteBatch.Draw(Game1.Texturer.backToTheSpeakerGibs, this.position, new Rectangle((this.pieceNumber - 580) * 16, 0, 16, 16), Color.White*alpha, MathHelper.ToRadians(this.rotation),
                    new Vector2(8, 8), 4.0f, SpriteEffects.None, zDepth);
            }
        }
    }
}
