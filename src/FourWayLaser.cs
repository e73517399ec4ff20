/*
 * FourWayLaser is a level hazard that travels around startPosition in one of four patterns and
 * fires up to four beams. Each beam stops at the first solid collision cell or at an intersecting
 * ShootToMove object, and kills the player on contact. Update advances two animation counters,
 * moves the body, then for each enabled side recomputes that beam's length and tests it against
 * the player. Draw stretches a one-pixel-high strip by those lengths, so it always shows the
 * lengths from the latest Update. Level grid, object list, player, sound and analytics all come
 * from Game1 statics.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class FourWayLaser : LevelObject
    {
        #region Declarations

        Texture2D laser;
        Texture2D centerLaser;

        Texture2D laserOverlay;
        Texture2D centerOverlay;

        /// <summary>
        /// Each flag gates both the hit test and the drawing for its side.
        /// </summary>
        public bool up = true;
        public bool down = true;
        public bool left = true;
        public bool right = true;

        /// <summary>
        /// Beam lengths in pixels, measured from the body's centre point. If a scan finds no wall,
        /// the value from the previous frame is kept, and it starts at 0.
        /// </summary>
        int Lup;
        int Lright;
        int Ldown;
        int Lleft;

        /// <summary>
        /// radius bounds horizontal travel in pattern 0 and vertical travel in patterns 1 to 3.
        /// widthRadius bounds horizontal travel in patterns 2 and 3.
        /// </summary>
        public int radius = 200;
        public int widthRadius = 200;

        public int speed = 2;
        /// <summary>
        /// 0 moves back and forth horizontally, 1 vertically, 2 loops clockwise around a rectangle
        /// and 3 loops anticlockwise.
        /// </summary>
        public int pattern = 2;

        public int waitTime = 2000;

        public Vector2 startPosition;

        /// <summary>
        /// laserFrame picks the row of the beam strip texture, cycling 0 to 5.
        /// </summary>
        int laserFrame;
        int laserTimer;


        #endregion Declarations

        public FourWayLaser(Vector2 position)
        {
            Name = "FourWayLaser";
            Position = position;

            Velocity = new Vector2(2, 0);

            Size = new Vector2(64, 72);
            // Next(1000) gives 0 to 999, so the depth falls between 60 and 69.99, which keeps
            // overlapping lasers from sharing one depth.
            Zdepth = 60 + (Game1.RandomNumber.Next(1000) / 100f);

            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/FourWayLaser/beamBase-16x16-3");
            laser = Game1.content.Load<Texture2D>("Sprites/LevelObjects/FourWayLaser/beamBase-14x1");
            centerLaser = Game1.content.Load<Texture2D>("Sprites/LevelObjects/FourWayLaser/centerBeam-34x34");
            laserOverlay = Game1.content.Load<Texture2D>("Sprites/LevelObjects/FourWayLaser/beamLightOverlay-16x1");
            centerOverlay = Game1.content.Load<Texture2D>("Sprites/LevelObjects/FourWayLaser/centerLightOverlay-34x34");

            // Centre of all travel and the anchor the debug overlay is drawn at.
            startPosition = position;
        }


        public override void onCollision(string xy)
        {
        }

        public override void Update(GameTime gameTime)
        {
            // The beam row advances once more than 60 ms have built up. The timer is reset to 0
            // rather than reduced, so any leftover time is dropped.
            laserTimer += gameTime.ElapsedGameTime.Milliseconds;

            if (laserTimer > 60f)
            {
                laserTimer = 0;
                laserFrame++;

                if (laserFrame > 5)
                {
                    laserFrame = 0;
                }
            }

            // Cycles the base sprite through its three 16-pixel-wide frames.
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (Timer > 60f)
            {
                Timer = 0f;
                Frame++;

                if (Frame > 2)
                {
                    Frame = 0;
                }
            }

            if (pattern == 0)
            {
                Position.X += Velocity.X;

                // The body can pass the bound by up to one step before the whole velocity is
                // negated.
                if (Position.X > startPosition.X + radius || Position.X < startPosition.X - radius)
                {
                    Velocity *= -1f;
                    MathHelper.Clamp(Position.X, startPosition.X - radius, startPosition.X + radius);
                }
            }
            else if (pattern == 1)
            {
                Position.Y += Velocity.Y;

                if (Position.Y > startPosition.Y + radius || Position.Y < startPosition.Y - radius)
                {
                    Velocity *= -1f;
                    MathHelper.Clamp(Position.Y, startPosition.Y - radius, startPosition.Y + radius);
                }
            }
            else if (pattern == 2)
            {
                // Trace with the starting velocity (2,0): past the right edge it becomes (0,2) and
                // moves down; past the bottom, (-2,0); past the left, (0,-2); past the top, (2,0)
                // again. Each crossing snaps the crossed coordinate back onto the edge, and only
                // one edge is handled per Update.
                Position += Velocity;

                if (Position.Y > startPosition.Y + radius)
                {
                    Velocity = new Vector2(Velocity.Y * -1f, 0);
                    Position.Y = startPosition.Y + radius;
                }
                else if (Position.Y < startPosition.Y - radius)
                {
                    Velocity = new Vector2(Velocity.Y * -1f, 0);
                    Position.Y = startPosition.Y - radius;
                }

                else if(Position.X > startPosition.X + widthRadius)
                {
                    Velocity = new Vector2(0, Velocity.X);
                    Position.X = startPosition.X + widthRadius;
                }
                else if (Position.X < startPosition.X - widthRadius)
                {
                    Velocity = new Vector2(0, Velocity.X);
                    Position.X = startPosition.X - widthRadius;
                }
            }
            else if (pattern == 3)
            {
                // Same rectangle with the turns reversed: from (2,0), the right edge gives (0,-2)
                // upward, the top gives (-2,0), the left gives (0,2) and the bottom gives (2,0).
                Position += Velocity;

                if (Position.Y > startPosition.Y + radius)
                {
                    Velocity = new Vector2(Velocity.Y, 0);
                    Position.Y = startPosition.Y + radius;
                }
                else if (Position.Y < startPosition.Y - radius)
                {
                    Velocity = new Vector2(Velocity.Y, 0);
                    Position.Y = startPosition.Y - radius;
                }

                else if (Position.X > startPosition.X + widthRadius)
                {
                    Velocity = new Vector2(0, Velocity.X * -1f);
                    Position.X = startPosition.X + widthRadius;
                }
                else if (Position.X < startPosition.X - widthRadius)
                {
                    Velocity = new Vector2(0, Velocity.X * -1f);
                    Position.X = startPosition.X - widthRadius;
                }
            }

            #region Laser Checking

            // The point 32 px right of and below Position is the centre of the 64-pixel body.
            // Dividing it by TileSize gives the grid cell, and the length math counts 64 pixels
            // per tile.
            int px = (int)Position.X + 32;
            int py = (int)Position.Y + 32;

            Rectangle r;
            Rectangle r2;

            // Reused as the nearest-edge tracker on every side. It starts at 0 where the largest
            // edge is wanted (up, left) and at a large value where the smallest is wanted (down,
            // right).
            int minY = 0;

            if (up)
            {

                // Walks rows from the laser's own row up to row 0 and stops at the first cell
                // equal to 1. With Position.Y 320 and a wall in row 2, Lup = 320 - 128 - 32 = 160,
                // so the beam runs from 352 up to 192, the bottom of that tile.
                for (int i = py / Game1.TileSize; i >= 0; i--)
                {
                    if (Game1.CurrentLevel.Grid_Collision[i, px / Game1.TileSize] == 1)
                    {
                        Lup = ((int)Position.Y - i * 64 - 32);
                        break;
                    }
                }


                // A 16-pixel-wide strip centred on the body, reaching Lup pixels up from the
                // centre point.
                r = new Rectangle((int)Position.X + 24, (int)Position.Y + 32 - Lup, 16, Lup);

                #region S2MCheck
                minY = 0;
                // For each ShootToMove whose box (top-left at its Position) crosses the beam, the
                // lowest bottom edge cuts the beam there. A bottom at 250 with the centre at 352
                // gives Lup 102, and a bottom below the centre clamps to 0.
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is ShootToMove)
                    {
                        r2 = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y,
                            (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);

                        if (r.Intersects(r2))
                        {
                            int cY = (int)Game1.CurrentLevel.LevelObjects[i].Position.Y + (int)Game1.CurrentLevel.LevelObjects[i].Size.Y;

                            if (cY > minY)
                            {
                                minY = cY;
                                Lup = ((int)Position.Y + 32) - minY;

                                if (Lup < 0)
                                {
                                    Lup = 0;
                                }
                                
                            }
                        }
                    }
                }
                #endregion

                #region Player

                // The disintegrateTimer test also means that once one beam has set it to 900, the
                // later beams in the same Update and the following frames do not trigger again.
                if (Game1.player.teleportState == 0 && !Game1.INVICIBILITYMODE && Game1.player.MarioStarTIME < 1 && Game1.player.disintegrateTimer < 1f && Game1.player.slimeVatTimer < 1f)
                {
                    // Rebuilt so the hit test uses the length after ShootToMove shortening.
                    r = new Rectangle((int)Position.X + 24, (int)Position.Y + 32 - Lup, 16, Lup);
                    r2 = Game1.player.GetRectangle();
                    if (r.Intersects(r2))
                    {
                        Game1.player.disintegrateTimer = 900f;
                        // The up beam plays its cue at the camera centre, while the other three
                        // play at the laser's Position.
                        Game1.playSoundCue("hero_disintigration", Game1.Camera.Center);
                        Game1.player.KillSoundFX();
                        Game1.Analytiker.LogSomething("PLAYER DIED on four way laser");
                    }
                }

                #endregion
            }

            if (down)
            {
                // Walks rows down to the last one, since GetLength(0) is the row count. With
                // Position.Y 320 and a wall in row 8, Ldown = 512 - 320 - 32 = 160, ending at the
                // top of that tile.
                for (int i = py / Game1.TileSize; i < Game1.CurrentLevel.Grid_Collision.GetLength(0); i++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[i, px / Game1.TileSize] == 1)
                    {
                        Ldown = i * 64 - (int)Position.Y - 32;

                        break;
                    }
                }

                r = new Rectangle((int)Position.X + 24, (int)Position.Y + 32, 16, Ldown);

                #region S2MCheck
                minY = 4000;
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is ShootToMove)
                    {
                        r2 = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y,
                            (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                        

                        if (r.Intersects(r2))
                        {
                            int cY = (int)Game1.CurrentLevel.LevelObjects[i].Position.Y;

                            if (cY < minY)
                            {
                                minY = cY;
                                // Works out to minY - (Position.Y + 32). An object top at 500 with
                                // Position.Y 320 gives 148.
                                Ldown = (minY - (int)Position.Y + 32) - 64;

                                if (Ldown < 0)
                                {
                                    Ldown = 0;
                                }

                            }
                        }
                    }
                }
                #endregion

                #region Player

                if (Game1.player.teleportState == 0 && !Game1.INVICIBILITYMODE && Game1.player.MarioStarTIME < 1 && Game1.player.disintegrateTimer < 1f && Game1.player.slimeVatTimer < 1f)
                {
                    r = new Rectangle((int)Position.X + 24, (int)Position.Y + 32, 16, Ldown);
                    r2 = Game1.player.GetRectangle();
                    if (r.Intersects(r2))
                    {
                        Game1.player.disintegrateTimer = 900f;
                        Game1.playSoundCue("hero_disintigration", Position);
                        Game1.player.KillSoundFX();
                        Game1.Analytiker.LogSomething("PLAYER DIED on four way laser");
                    }
                }

                #endregion
            }

            if (right)
            {
                // Horizontal beams stop on cells equal to 1 or 5, vertical ones only on 1. With
                // Position.X 320 and a wall in column 8, Lright = 512 - 64 - 320 + 32 = 160,
                // reaching the tile's left edge at 512.
                for (int i = px / Game1.TileSize; i < Game1.CurrentLevel.Grid_Collision.GetLength(1); i++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[py / Game1.TileSize, i] == 1 || Game1.CurrentLevel.Grid_Collision[py / Game1.TileSize, i] == 5)
                    {
                        Lright = i * 64 - 64 - (int)Position.X + 32;

                        break;
                    }
                }

                r = new Rectangle((int)Position.X + 32, (int)Position.Y + 24, Lright, 16);
                

                #region S2MCheck
                minY = 9000;
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is ShootToMove)
                    {
                        r2 = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y,
                            (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);


                        if (r.Intersects(r2))
                        {
                            // The nearest object's left edge wins, and the length becomes minY -
                            // (Position.X + 32).
                            int cY = (int)Game1.CurrentLevel.LevelObjects[i].Position.X;

                            if (cY < minY)
                            {
                                minY = cY;
                                Lright = (minY - (int)Position.X + 32) - 64;

                                if (Lright < 0)
                                {
                                    Lright = 0;
                                }

                            }
                        }
                    }
                }
                #endregion

                #region Player

                if (Game1.player.teleportState == 0 && !Game1.INVICIBILITYMODE && Game1.player.MarioStarTIME < 1 && Game1.player.disintegrateTimer < 1f && Game1.player.slimeVatTimer < 1f)
                {
                    r = new Rectangle((int)Position.X + 32, (int)Position.Y + 24, Lright, 16);
                    r2 = Game1.player.GetRectangle();
                    if (r.Intersects(r2))
                    {
                        Game1.player.disintegrateTimer = 900f;
                        Game1.playSoundCue("hero_disintigration", Position);
                        Game1.player.KillSoundFX();
                        Game1.Analytiker.LogSomething("PLAYER DIED on four way laser");
                    }
                }

                #endregion
            }

            if (left)
            {
                // With Position.X 320 and a wall in column 2, Lleft = 352 - 192 = 160, stopping at
                // that tile's right edge.
                for (int i = px / Game1.TileSize; i >= 0; i--)
                {
                    if (Game1.CurrentLevel.Grid_Collision[py / Game1.TileSize, i] == 1 || Game1.CurrentLevel.Grid_Collision[py / Game1.TileSize, i] == 5)
                    {
                        Lleft = ((int)Position.X + 32) - ((i * 64) + 64);

                        break;
                    }
                }

                r = new Rectangle((int)Position.X + 32 - Lleft, (int)Position.Y + 24, Lleft, 16);

                #region S2MCheck
                minY = 0;
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is ShootToMove)
                    {
                        r2 = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y,
                            (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);


                        if (r.Intersects(r2))
                        {
                            // The right edge, X plus width, of the furthest-right intersecting
                            // object bounds the left beam.
                            int cY = (int)Game1.CurrentLevel.LevelObjects[i].Position.X + (int)Game1.CurrentLevel.LevelObjects[i].Size.X;

                            if (cY > minY)
                            {
                                minY = cY;
                                Lleft = ((int)Position.X + 32) - minY;

                                if (Lleft < 0)
                                {
                                    Lleft = 0;
                                }

                            }
                        }
                    }
                }
                #endregion

                #region Player

                if (Game1.player.teleportState == 0 && !Game1.INVICIBILITYMODE && Game1.player.MarioStarTIME < 1 && Game1.player.disintegrateTimer < 1f && Game1.player.slimeVatTimer < 1f)
                {
                    r = new Rectangle((int)Position.X + 32 - Lleft, (int)Position.Y + 24, Lleft, 16);
                    r2 = Game1.player.GetRectangle();
                    if (r.Intersects(r2))
                    {
                        Game1.player.disintegrateTimer = 900f;
                        Game1.playSoundCue("hero_disintigration", Position);
                        Game1.player.KillSoundFX();
                        Game1.Analytiker.LogSomething("PLAYER DIED on four way laser");
                    }
                }

                #endregion
            }
            #endregion
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // A 16 by 16 cell picked by Frame, scaled 4 to 64 by 64 with its top-left at Position.
            spriteBatch.Draw(Sprite,
                new Vector2((int)Position.X, (int)Position.Y),
                new Rectangle(Frame * 16, 0, 16, 16),
                Color.White,
                0f, new Vector2(0f),
                4f, SpriteEffects.None, Zdepth);

            // The origin (9,9) at scale 4 shifts the 32 by 32 glow 36 px up and left of Position.
            spriteBatch.Draw(centerLaser,
                new Vector2((int)Position.X, (int)Position.Y),
                new Rectangle(0, 0, 32, 32),
                Color.White,
                0f, new Vector2(9),
                4f, SpriteEffects.None, Zdepth - 0.1f);

            if (up)
            {
                // Origin (7,0) centres the 14-pixel strip on the body, and scale (4, Lup)
                // stretches its single row to Lup pixels tall and 56 wide. Drawing from the centre
                // minus Lup makes it reach upward.
                spriteBatch.Draw(laser,
                new Vector2((int)Position.X + 32, (int)Position.Y + 32 - Lup),
                new Rectangle(0, laserFrame, 14, 1),
                Color.White,
                0f, new Vector2(7, 0),
                new Vector2(4, Lup),
                SpriteEffects.None, Zdepth - 0.11f);
            }

            if (down)
            {
                // Starts at the centre point and stretches Ldown downward.
                spriteBatch.Draw(laser,
                new Vector2((int)Position.X + 32, (int)Position.Y + 32),
                new Rectangle(0, laserFrame, 14, 1),
                Color.White,
                0f, new Vector2(7, 0),
                new Vector2(4, Ldown),
                SpriteEffects.None, Zdepth - 0.4f);
            }

            // A quarter turn anticlockwise points the beam right, and clockwise points it left, so
            // each side's beam is drawn with its own length over its checked hit box.
            if (right)
            {
                spriteBatch.Draw(laser,
                new Vector2((int)Position.X + 32, (int)Position.Y + 32),
                new Rectangle(0, laserFrame, 14, 1),
                Color.White,
                MathHelper.PiOver2 * -1, new Vector2(7, 0),
                new Vector2(4, Lright),
                SpriteEffects.None, Zdepth - 0.2f);
            }

            if (left)
            {
                spriteBatch.Draw(laser,
                new Vector2((int)Position.X + 32, (int)Position.Y + 32),
                new Rectangle(0, laserFrame, 14, 1),
                Color.White,
                MathHelper.PiOver2, new Vector2(7, 0),
                new Vector2(4, Lleft),
                SpriteEffects.None, Zdepth - 0.3f);
            }

            // Shows the travel area translucently while the object editor is debugging.
            if (Game1.objectEditor.debugging)
            {
                if (pattern == 2 || pattern == 3)
                {
                    // A radius*2 by widthRadius*2 rectangle turned a quarter turn about its centre
                    // spans widthRadius*2 across and radius*2 down, matching the pattern 2 and 3
                    // bounds.
                    spriteBatch.Draw(Game1.square,
                    new Vector2((int)startPosition.X, (int)startPosition.Y),
                    new Rectangle(0, 0, radius * 2, widthRadius * 2),
                    Color.White * 0.3f,
                    MathHelper.PiOver2,
                    new Vector2(radius, widthRadius),
                    new Vector2(1),
                    SpriteEffects.None, Zdepth - 0.4f);
                }

                if (pattern == 0)
                {
                    // A 16-pixel band 2*radius wide, centred on startPosition.
                    spriteBatch.Draw(Game1.square,
                    new Vector2((int)startPosition.X, (int)startPosition.Y),
                    new Rectangle(0, 0, radius * 2, 16),
                    Color.White * 0.3f,
                    0,
                    new Vector2(radius, 8),
                    new Vector2(1),
                    SpriteEffects.None, Zdepth - 0.4f);
                }

                if (pattern == 1)
                {
                    // A 16-pixel band 2*radius tall for vertical travel.
                    spriteBatch.Draw(Game1.square,
                    new Vector2((int)startPosition.X, (int)startPosition.Y),
                    new Rectangle(0, 0, 16, radius * 2),
                    Color.White * 0.3f,
                    0,
                    new Vector2(8, radius),
                    new Vector2(1),
                    SpriteEffects.None, Zdepth - 0.4f);
                }

                
            }
            
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Draws only the first base frame at the given position, with no beams or glow.
            spriteBatch.Draw(Sprite, position,
            new Rectangle(0, 0, 16, 16),
            Color.White,
            0f, new Vector2(0), 4f, SpriteEffects.None, Zdepth);
        }
    }
}
