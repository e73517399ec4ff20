/*
 * Runs a ceiling block that first creeps downward in small random steps, then falls with gravity
 * until it overlaps a solid tile in the level's collision grid and shatters into giblets. The
 * constructor picks which of the strip's block images to use, Update drives the shake, fall and
 * tile check and calls Kill on impact, and onCollision hurts the player on contact. jiggle and
 * Velocity carry the state between frames, so the shake always finishes before any falling starts.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class FallingObject : Enemy //This is a falling object that will fall if not holding it's position.
    {
        #region fields
        /// <summary>
        /// Column index into the 16-pixel sprite strip: 0 to 15 normally, 16 to 19 on the lifterBot
        /// boss level; Kill also checks it to choose the giblet variant.
        /// </summary>
        private int number;
        /// <summary>
        /// Total pixels the block has crept down during the shake; falling begins once it reaches
        /// 64.
        /// </summary>
        private float jiggle;

        #endregion
        public FallingObject( Vector2 position ) // Ready for editor
        {
            Name = "FallingObject";
            Position = position;
            // The fall starts at 6 rather than 0, so the block drops fast from its first falling
            // frame.
            Velocity = new Vector2( 0, 6 );
            Size = new Vector2( 48, 48 );

            Zdepth = 31 + ( Game1.RandomNumber.Next(100) / 100f );

            Sprite = Game1.content.Load<Texture2D>( "Sprites/LevelObjects/ceilingDropBlocks-16x16" );
            number = Game1.RandomNumber.Next( 16 ); //There are 16 different looking blocks;
            if ( Game1.CurrentLevel.name == "boss-room-lifterBot.tmx" ) {
                // Next(16, 20) excludes 20, so this level only uses images 16 to 19.
                number = Game1.RandomNumber.Next( 16, 20 );
            }
        }
        public override void onCollision() //When it hits the player.
        {
            // Compares against the player's X plus 32; the X part of the vector passed is negative
            // in this branch and positive in the other, with the same upward -12.
            if ( Position.X > Game1.player.position.X + 32 ) // if it's to the right shove it right
            {
                Game1.player.DamagePlayer( 1, new Vector2( -10, -12 ), 0 );
            }
            else // if it's to the left shove it to the left
            {
                Game1.player.DamagePlayer( 1, new Vector2( 10, -12 ), 0 );

            }
        }
        public override void Update( GameTime gameTime ) // this should be updated by the level
        {
            if ( jiggle < 64 ) // this makes it shake until it's ready to fall.
            {
                // Each frame adds 2 to 6 pixels, so the shake lasts about 11 to 32 frames and
                // moves the block down at least 64 pixels in total.
                int jig = Game1.RandomNumber.Next( 2, 7 );
                jiggle += jig;
                Position.Y += jig;

                // Only true on the frame jiggle crosses 64, so the depth is raised by 30 just
                // once.
                if ( jiggle >= 64 ) // once it's done jiggling, move the draw depth back.
                {
                    Zdepth += 30; // move it behind the terrain.
                }

            }
            else // actually fall.
            {
                #region falling

                //Falling.
                if ( Velocity.Y < 10 )
                {
                    // Adds 0.2 per frame only while below 10; from 6 this takes 20 frames, and the
                    // speed can end just above 10.
                    Velocity.Y += 0.2f;
                }

                Position.Y += Velocity.Y;


                #region collision
                #region bounds
                //create the bounds
                int level_totalRows = Game1.CurrentLevel.Grid_Collision.GetLength( 0 );
                // Scans a 3 by 3 block of tiles around the tile holding Position: with Position in
                // column 5, lcol is 4 and rcol is 7 (exclusive), so columns 4, 5 and 6 are
                // checked.
                int level_totalCols = Game1.CurrentLevel.Grid_Collision.GetLength( 1 );
                int lcol = (int)( Position.X / Game1.TileSize ) - 1;
                int rcol = (int)( Position.X / Game1.TileSize ) + 1 + 1;
                int trow = (int)( Position.Y / Game1.TileSize ) - 1;
                int brow = (int)( Position.Y / Game1.TileSize ) + 1 + 1;

                //Check to properly mak sure we don't overflow.
                if ( lcol < 0 ) lcol = 0;
                // The upper bounds are exclusive loop limits, so clamping them to the grid sizes
                // keeps the indexes in range.
                if ( rcol > level_totalCols ) rcol = level_totalCols;
                if ( trow < 0 ) trow = 0;
                if ( brow > level_totalRows ) brow = level_totalRows;
                #endregion

                // A 48 by 48 box centered on Position, smaller than the 64-pixel drawn sprite.
                Rectangle collisionBox = new Rectangle( (int)Position.X - 24, (int)Position.Y - 24, (int)Size.X, (int)Size.Y );
                Rectangle blockCheck;

                for ( int row = trow; row < brow; row ++ )
                {
                    for ( int col = lcol; col < rcol; col ++ )
                    {
                        // Only cells holding 1 count as solid here.
                        if ( Game1.CurrentLevel.Grid_Collision[row, col] == 1 )
                        {
                            blockCheck = new Rectangle( col * Game1.TileSize, row * Game1.TileSize, Game1.TileSize, Game1.TileSize );
                            if ( collisionBox.Intersects( blockCheck ) )
                            {
                                // Places the block on top of the hit tile's row before it breaks,
                                // so the giblets spawn from there.
                                Position.Y = ( row * Game1.TileSize ) - Size.Y;
                                Kill();
                                Game1.playSoundCue( "blank024", Game1.Camera.Center );
                            }
                        }
                    }
                }

                #endregion
                #endregion
            }
        }
        public void Kill() //Break apart.
        {
            Alive = false;
            Game1.playSoundCue( "blockBreak", Position );

            // Nine sizes each, matching the nine giblets made below.
            int[] gibWidths = { 24, 28, 28, 20, 20, 28, 24, 24, 16 };
            int[] gibHeights = { 24, 20, 28, 20, 24, 28, 24, 16, 16 };

            // Blocks from the boss level (number 16 to 19) use a different final giblet argument.
            if ( number > 15 )
                for ( int i = 0; i < 9; i ++ )
                {
                    // Offsets of 12 to 51 pixels from Position, X speed from -10 to 9.9 and Y
                    // speed from -4 to -3.1, so pieces burst upward and to either side.
                    Game1.giblets.Add( new Giblet( Position + new Vector2( Game1.RandomNumber.Next( 12, 52 ), Game1.RandomNumber.Next( 12, 52 ) ), new Vector2( Game1.RandomNumber.Next( -100, 100 ) / 10f, Game1.RandomNumber.Next( -40, -30 ) / 10f ), gibWidths[i], gibHeights[i], Game1.RandomNumber.Next( -18, 18 ), Game1.RandomNumber.Next( 62, 70 ) + Game1.RandomNumber.Next( 100 ) / 100f, 70 + i ) );
                }

            else
                for ( int i = 0; i < 9; i ++ )
                {
                    Game1.giblets.Add( new Giblet( Position + new Vector2( Game1.RandomNumber.Next( 12, 52 ), Game1.RandomNumber.Next( 12, 52 ) ), new Vector2( Game1.RandomNumber.Next( -100, 100 ) / 10f, Game1.RandomNumber.Next( -40, -30 ) / 10f ), gibWidths[i], gibHeights[i], Game1.RandomNumber.Next( -18, 18 ), Game1.RandomNumber.Next( 62, 70 ) + Game1.RandomNumber.Next( 100 ) / 100f, 231 + i ) );
                }


        }
        public override void Draw( SpriteBatch spriteBatch ) //To calc position, or use another draw that has the position.
        {
            // Origin 8 with scale 4 centers a 64 by 64 image on Position, and the source rectangle
            // takes image number from the strip.
            spriteBatch.Draw
            (
                Sprite,
                Position + new Vector2( 0 ),
                new Rectangle( number * 16, 0, 16, 16 ),
                Color.White,
                0,
                new Vector2( 8 ),
                4,
                SpriteEffects.None,
                this.Zdepth
            );
        }
        /// <summary>
        /// Same as the other Draw, but at the given position instead of Position.
        /// </summary>
        public override void Draw( SpriteBatch spriteBatch, Vector2 position ) //To calc position, or use another draw that has the position.
        {
            spriteBatch.Draw
            (
                Sprite,
                position + new Vector2( 0 ),
                new Rectangle( number * 16, 0, 16, 16 ),
                Color.White,
                0,
                new Vector2( 8 ),
                4,
                SpriteEffects.None,
                this.Zdepth
            );
        }
    }
}
