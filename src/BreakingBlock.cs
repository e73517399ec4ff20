using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    /// <summary>
    /// Breakable block that acts as solid ground, a ceiling and a clingable wall, and breaks once
    /// Frame goes above 3.
    /// </summary>
    public class BreakingBlock : LevelObject
    {
        public BreakingBlock( Vector2 position )
        {
            Name = "breakingBlock";
            Position = position;
            Velocity = new Vector2( 0, 0 );
            Size = new Vector2( 64, 64  );

            Zdepth = 75 + ( Game1.RandomNumber.Next(1000) / 1000f );
            // Frame is the damage count and also picks the sprite column; Update breaks the block
            // once it goes above 3.
            Frame = 0; // this is the number of hits it can take - not to be confused with the spritesheet.
            Alive = true;


            Sprite = Game1.content.Load<Texture2D>( "Sprites/LevelObjects/BreakingBlock/breakingBlock-19x17-4" );
        }

        /// <summary>
        /// xy is "y" for a vertical hit; any other value is handled as a hit from the side.
        /// </summary>
        public override void onCollision( string xy )
        {
            if ( Alive )
            {
                if ( xy == "y" )
                {
                    // A larger Y is further down, so the player is below the block and is bumped
                    // off its underside.
                    if ( Game1.player.position.Y > Position.Y ) // If the player hits the bottom of the block.
                    {
                        Game1.player.position.Y = Position.Y + 64; // set the players position below the block.
                        // Limits upward speed to 12 after a head bump; later checks against -12
                        // depend on this same value.
                        if ( Game1.player.velocity.Y < -12 ) // Cap their negative velocity.
                            Game1.player.velocity.Y = -12;
                    }
                    else
                    {
                        // Calls NotPrevOnGround only on the first frame of landing, not on every
                        // frame the player stands here.
                        if ( !Game1.player.prevOnGround ) // don't reexecute.
                            Game1.player.NotPrevOnGround();

                        Game1.player.onGround = true;
                        Game1.player.doubleJump = false;
                        Game1.player.usingJetpack = false;
                        Game1.player.velocity.Y = 0;
                        Game1.player.GRAVITY = 1.0f;

                        // Places the player 64 pixels above the block top, which assumes the
                        // player is 64 pixels tall.
                        Game1.player.position.Y = Position.Y - 64;
                    }
                }
                else
                {
                    // Wall sliding only applies while the player is in the air and not using the
                    // jetpack.
                    if ( !Game1.player.onGround && !Game1.player.usingJetpack )
                    {
                        // Caps falling speed at a slow -4 slide while clinging.
                        if ( Game1.player.velocity.Y > -4 ) // if they are falling less than -4, set them to -4
                            Game1.player.velocity.Y = -4;

                        // Always true here because the line above leaves the speed at -4 or lower.
                        if ( Game1.player.velocity.Y > -12 ) // if they are still rising, cancel their jump.
                        {
                            Game1.player.jumpOffWallTimer = 0;
                            Game1.player.doubleJump = false;
                            Game1.player.gunOutTimer = 0;

                            // Random.Next(10) > 4 gives about a 50 percent chance of a particle
                            // each frame.
                            if ( Game1.player.position.Y > Position.Y && Game1.RandomNumber.Next( 10 ) > 4 ) // these are the animations. -- only happens if they are going down.
                            {
                                Vector2 pos; // create the particles just like sparks.
                                Vector2 vel = Vector2.Zero;
                                int col = Game1.RandomNumber.Next( 100, 255 ); // This is just some random transparency.

                                if ( Game1.player.direction == 1 ) // going right
                                {
                                    pos = Game1.player.position + new Vector2( 64, 30 );
                                    vel = new Vector2( Game1.RandomNumber.Next( -2, 0 ), Game1.RandomNumber.Next( -2, 0 ) ); // up and to the left.
                                }
                                else // if you go left
                                {
                                    pos = Game1.player.position + new Vector2( 0, 30 );
                                    vel = new Vector2( Game1.RandomNumber.Next( 0, 3 ), Game1.RandomNumber.Next( -2, 0 ) ); // up and to the right.
                                }

                                Game1.particles.Add( new Particle( pos, vel, Game1.RandomNumber.Next(1,5), Game1.RandomNumber.Next( 1, 5 ), Game1.RandomNumber.Next(100, 200), new Color(col,col,col), 1, "square", Game1.RandomNumber.Next(  21, 75 ) + 0.03f, 20) );
                            }

                        }
                    }

                    // The player is to the right, so they are pushed to the block's right edge and
                    // marked as on the left wall.
                    if ( Game1.player.position.X > Position.X )
                    {
                        Game1.player.position.X = ( Position.X + 64 ) - 8; // the -8 is to align properly with the spritesheet
                        Game1.player.velocity.X = 0;
                        if ( !Game1.player.onGround && !Game1.player.usingJetpack )
                        {
                            if( Game1.player.velocity.Y > -12 )
                                Game1.player.onLeftWall = true;
                        }

                    }
                    else
                    {
                        if ( !Game1.player.onGround && !Game1.player.usingJetpack ) // only provide this if they are in the air.
                        {
                            if ( Game1.player.velocity.Y > -12 )
                                Game1.player.onRightWall = true;
                        }

                        if ( Game1.player.onGround ) // if they are on the ground - push them so they fit ontop of the block.
                        {
                            // On the ground the player is placed flush against the left side of
                            // the block.
                            Game1.player.position.X = ( Position.X - 64 ) + 8; // the +8 is to align properly with the spritesheet
                            Game1.player.velocity.X = 0;
                        }
                        else // else push them away when they are in the air, so they don't look like they are standing on thin air.
                        {
                            // Holding right keeps contact at the +8 spot; otherwise they are
                            // pushed one more pixel so they let go of the wall.
                            if ( Input.IsKeyDown( Input.rightKey ) || Input.gps.ThumbSticks.Left.X > 0.4f )
                                Game1.player.position.X = ( Position.X - 64 ) + 8; // the +8 is to align properly with the spritesheet
                            else
                                Game1.player.position.X = ( Position.X - 64 ) + 7; // if they are holding left, then push them one more pixel.

                            Game1.player.velocity.X = 0;
                        }
                    }
                }
            }
        }

        public override void Update( GameTime gameTime ) // logic to break apart.
        {
            // Breaking happens once only, because Alive is cleared in the same step.
            if ( Alive && Frame > 3 )
            {
                // Add it to the dead objects list.
                Game1.Globals.Objects_Status.Add( new ObjectListItem( Game1.CurrentLevel.name, Name, Position ) );
                Game1.playSoundCue( "blockBreak", Position );

                Alive = false;

                int[] gibWidths = { 24, 24, 28, 28, 20, 20, 28, 24, 24, 16 };
                int[] gibHeights = { 32, 24, 20, 28, 20, 24, 28, 24, 16, 16 };

                // Velocity.Y chooses the giblet colour set here, and in Draw it is also the row of
                // the sprite sheet.
                if ( Velocity.Y == 0 )
                    for ( int i = 0; i < 10; i ++ )
                    {
                        Game1.giblets.Add( new Giblet( Position + new Vector2( Game1.RandomNumber.Next( 12, 52 ), Game1.RandomNumber.Next( 12, 52 ) ), new Vector2( Game1.RandomNumber.Next( -100, 100 ) / 10f, Game1.RandomNumber.Next( -40, -30 ) / 10f ), gibWidths[i], gibHeights[i], Game1.RandomNumber.Next( -18, 18 ), Game1.RandomNumber.Next( 62, 70 ) + Game1.RandomNumber.Next( 100 ) / 100f, 230 + i ) );
                    }

                else
                    for ( int i = 0; i < 10; i ++ )
                    {
                        Game1.giblets.Add( new Giblet( Position + new Vector2( Game1.RandomNumber.Next( 12, 52 ), Game1.RandomNumber.Next( 12, 52 ) ), new Vector2( Game1.RandomNumber.Next( -100, 100 ) / 10f, Game1.RandomNumber.Next( -40, -30 ) / 10f ), gibWidths[i], gibHeights[i], Game1.RandomNumber.Next( -18, 18 ), Game1.RandomNumber.Next( 62, 70 ) + Game1.RandomNumber.Next( 100 ) / 100f, 70 + i ) );
                    }
            }

        }

        public override void Draw( SpriteBatch spriteBatch )
        {
            if ( Alive )
                spriteBatch.Draw
                (
                    Sprite,
                    Position - new Vector2( 4, 0 ),
                    new Rectangle( Frame * 19, (int)Velocity.Y, 19, 17 ),
                    Color.White,
                    0,
                    Vector2.Zero,
                    4.0f,
                    SpriteEffects.None,
                    Zdepth
                );
        }

        public override void Draw( SpriteBatch spriteBatch, Vector2 Pos )
        {
            // Always draws frame row 0, whether or not the block is alive.
            spriteBatch.Draw
            (
                Sprite,
                Pos - new Vector2( 4, 0 ),
                new Rectangle( Frame * 19, 0, 19, 17 ),
                Color.White,
                0,
                Vector2.Zero,
                4.0f,
                SpriteEffects.None,
                Zdepth
            );
        }
    }
}
