/*
 * Simulates a thrown grenade that flies, bounces and comes to rest, then counts down to its Blow
 * call. Each Update applies friction and gravity, then moves one axis at a time and calls
 * GridCollision and LevelObjectCollision to push the grenade out of what it hit. These methods
 * share Position, Velocity, Rotation, RotationSpeed and stop with Update, and they set stop when
 * the grenade lands on a surface while falling slowly. In one named boss room a grenade inside the
 * boss's hand area is used up and damages the boss. Draw renders the spinning sprite and, while it
 * still moves, a fading trail taken from a ring of recent positions.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Grenade
    {
        public Texture2D Sprite;
        public Vector2 Position;
        public Vector2 Velocity;
        public float Rotation;
        public float RotationSpeed;
        public float ZDepth;
        public Boolean Alive;
        /// <summary>
        /// Set by the collision methods when the grenade lands on top of something; while true the
        /// grenade no longer moves, the fuse timer counts and no trail is drawn.
        /// </summary>
        public Boolean stop;
        /// <summary>
        /// Counts Update calls, not milliseconds, and only while stop is set; once it passes 60,
        /// Blow is called.
        /// </summary>
        public Int32 timer;

        public Int32 frame;
        public Single animTimer;

        /// <summary>
        /// Ring buffer of recent positions for the trail. Update wraps the index after 8, so only
        /// slots 0 to 8 are used, and Draw reads exactly those nine.
        /// </summary>
        public Vector2[] oldPositions = new Vector2[10];
        public Int32 oldPosInt;

        public Grenade()
        {
            Position = Vector2.Zero;
            Velocity = Vector2.Zero;
            // Next's upper bound is exclusive, so the starting spin is 30 to 59 per update, in
            // degrees because Draw converts Rotation with ToRadians.
            RotationSpeed = Game1.RandomNumber.Next(30, 60);
            
            Rotation = 0;
            // Layer depth between 68.01 and 69, so overlapping grenades get slightly different
            // depths.
            ZDepth = 69 - (float)Game1.RandomNumber.Next(100) / 100f;
            Alive = true;
            timer = 0;
            Sprite = Game1.content.Load<Texture2D>("Sprites/square");

            // Every trail slot starts off-screen at (-100,-100), so the first frames draw no trail
            // at the origin.
            for (Int32 i = 0; i < oldPositions.Length; i++)
            {
                oldPositions[i] = new Vector2(-100);
            }
        }
        public virtual void Blow()
        {
        }
        public virtual void Update(GameTime gameTime)
        {
            // The bounds are the level's camera bounds in 64-pixel tiles: a start of 0 and a width
            // of 30 give a right edge at 1920. Going past them kills the grenade, but the rest of
            // this Update still runs.
            if (Position.X < 0 || Position.Y < 0 || Position.X > Game1.CurrentLevel.cameraBoundsWidthStart * 64 + Game1.CurrentLevel.cameraBoundsWidth * 64 || Position.Y > Game1.CurrentLevel.cameraBoundsHeightStart * 64 + Game1.CurrentLevel.cameraBoundsHeight * 64)
            {
                Alive = false;
            }
            // After the write, oldPosInt points at the oldest stored position, and Draw starts its
            // trail from there.
            oldPositions[oldPosInt] = Position;
            oldPosInt++;
            if (oldPosInt > 8)
            {
                oldPosInt = 0;
            }
            // The frame advances once more than 83 ms have built up, cycling through frames 0 to
            // 3. Resetting to 0 drops any leftover time.
            animTimer +=gameTime.ElapsedGameTime.Milliseconds;
            if(animTimer > 83)
            {
                animTimer = 0;
                frame++;
                if(frame > 3)
                {
                    frame = 0;
                }
            }
            if (stop)
            {
                timer++;
            }
            // timer is not reset here, so once it is above 60 Blow is called on every later Update
            // as well.
            if (timer > 60)
            {
                Blow();
            }
            if (Alive && !stop)
            {
                Rotation += RotationSpeed;
                // Friction of 0.05 per update pulls X speed toward zero. Gravity adds 0.5 per
                // update only while Y speed is under 15.
                if (Velocity.X > 0)
                {
                    Velocity.X -= 0.05f;
                }
                if (Velocity.X < 0)
                {
                    Velocity.X += 0.05f;
                }
                if (Velocity.Y < 15)
                {
                    Velocity.Y += 0.5f;
                }
                // After the spin is added, rotation also decays by 0.1 toward zero.
                if (Rotation > 0)
                {
                    Rotation -= 0.1f;
                }
                if (Rotation < 0)
                {
                    Rotation += 0.1f;
                }

                // Moving and resolving one axis at a time lets each collision call correct only
                // the axis that caused the overlap. The grid is checked before level objects on
                // each axis.
                Position.X += Velocity.X;
                GridCollision("x");
                LevelObjectCollision("x");
                Position.Y += Velocity.Y;
                GridCollision("y");
                LevelObjectCollision("y");
            }
            // Boss-room rule: the grenade can only hit the boss, the first enemy when it is a
            // Boss_Lifter, during the five attack animations listed.
            if (Game1.CurrentLevel.name == "boss-room-lifterBot.tmx")
            {
                if (Game1.CurrentLevel.Enemies.Count > 0)
                {
                if (Game1.CurrentLevel.Enemies[0] is Boss_Lifter)
                {
                    if (((Boss_Lifter)Game1.CurrentLevel.Enemies[0]).currentAnimation == Boss_Lifter.Animations.shootLaser ||
                      ((Boss_Lifter)Game1.CurrentLevel.Enemies[0]).currentAnimation == Boss_Lifter.Animations.shootOrbs
                      ||
                      ((Boss_Lifter)Game1.CurrentLevel.Enemies[0]).currentAnimation == Boss_Lifter.Animations.creatingHand
                      ||
                      ((Boss_Lifter)Game1.CurrentLevel.Enemies[0]).currentAnimation == Boss_Lifter.Animations.randomShooting
                      || ((Boss_Lifter)Game1.CurrentLevel.Enemies[0]).currentAnimation == Boss_Lifter.Animations.mouthSwarm)
                    {
                        // The grenade's 16x16 box must lie wholly inside the 220x64 area below and
                        // around the boss position, not just touch it.
                        Rectangle hitbox = new Rectangle((int)Position.X - 8, (int)Position.Y - 8, 16, 16);
                        Rectangle hand = new Rectangle(
                         (int)Game1.CurrentLevel.Enemies[0].Position.X - 80,
                         (int)Game1.CurrentLevel.Enemies[0].Position.Y + 48,
                         220,
                         64
                         );

                        // A hit uses up the grenade, switches the boss to its grenadeExploded
                        // animation from frame 0, takes 35 health and resets both laser fields.
                        if (hand.Contains(hitbox))
                        {
                            Alive = false;
                            ((Boss_Lifter)Game1.CurrentLevel.Enemies[0]).currentAnimation = Boss_Lifter.Animations.grenadeExploded;
                            Game1.CurrentLevel.Enemies[0].Timer = 0;
                            Game1.CurrentLevel.Enemies[0].Frame = 0;
                            Game1.CurrentLevel.Enemies[0].Health -= 35;
                            ((Boss_Lifter)Game1.CurrentLevel.Enemies[0]).laserTimer = 0;
                            ((Boss_Lifter)Game1.CurrentLevel.Enemies[0]).laserRotation2 = 0;
                        }
                    }
                }
                }

                

                // In this room a grenade that has stopped still runs the object check, so a
                // conveyor here keeps moving it 1 pixel per update.
                if (Alive && stop)
                {
                    LevelObjectCollision("y");
                }
                    
            }

        }

        /// <summary>
        /// Checks only the 3x3 block of tiles around the grenade and pushes it out along the axis
        /// named by xy, which is "x" or "y".
        /// </summary>
        public virtual void GridCollision(String xy)
        {
            Int32 numOfRows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            Int32 numOfCols = Game1.CurrentLevel.Grid_Collision.GetLength(1);

            // The end bounds are exclusive, so this covers the tile under the centre plus one tile
            // on each side. With 64-pixel tiles, x = 200 gives columns 2 to 4.
            Int32 startCol = (Int32)(Position.X / Game1.TileSize) - 1;
            Int32 endCol = (Int32)(Position.X / Game1.TileSize) + 2;

            Int32 startRow = (Int32)(Position.Y / Game1.TileSize) - 1;
            Int32 endRow = (Int32)(Position.Y / Game1.TileSize) + 2;

            if (startCol < 0)
            {
                startCol = 0;
            }
            if (endCol > numOfCols)
            {
                endCol = numOfCols;
            }
            // Rows start at 1, not 0, because the type-2 test below reads the tile one row up.
            if (startRow < 1)
            {
                startRow = 1;
            }
            if (endRow > numOfRows)
            {
                endRow = numOfRows;
            }

            // A 20x20 box centred on Position. The half-size of 10 matches the -10 and +20 offsets
            // used below to place the grenade against a tile.
            Rectangle hitBox = new Rectangle((int)(Position.X - 10), (int)(Position.Y - 10), 20, 20);

          
            for (Int32 row = startRow; row < endRow; row++)
            {
                for (Int32 col = startCol; col < endCol; col++)
                {
                    // Type 1 tiles always collide. Type 2 tiles collide only when the tile above
                    // is 0 and the grenade is not rising faster than 1 per update.
                    if (Game1.CurrentLevel.Grid_Collision[row, col] == 1 || (Game1.CurrentLevel.Grid_Collision[row, col] == 2 && Game1.CurrentLevel.Grid_Collision[row - 1, col] == 0 && Velocity.Y > -1f))
                    {
                        Rectangle tileHB = new Rectangle(
                        (Int32)(col * Game1.TileSize),
                        (Int32)(row * Game1.TileSize),
                        Game1.TileSize,
                        Game1.TileSize
                    );

                        if (hitBox.Intersects(tileHB))
                        {
                            if (xy == "x")
                            {
                                // A centre to the right of the point 32 pixels into the tile
                                // counts as a hit from the right. The grenade is placed 20 pixels
                                // outside that edge and bounces back at half speed, so an X speed
                                // of 6 becomes -3.
                                if (Position.X > (col * Game1.TileSize) + 32)
                                {
                                    Position.X = (col * Game1.TileSize) + Game1.TileSize + 20;
                                    Velocity.X *= -0.5f;
                                    Game1.playSoundCue("grenade_clink", Position);
                                }

                                else
                                {
                                    Position.X = (col * Game1.TileSize) - 20;
                                    Velocity.X *= -0.5f;
                                    Game1.playSoundCue("grenade_clink", Position);
                                }
                            }

                            else if (Velocity.Y < 4)
                            {
                                // A slow vertical contact, Y speed under 4 (which includes
                                // rising), settles the grenade. Rotation snaps to the nearest
                                // multiple of 90, so 130 becomes 90 and 140 becomes 180, and spin
                                // stops.
                                if ((Int32)(Rotation % 90) > 45)
                                {
                                    Rotation = (Int32)(Rotation / 90) * 90 + 90;
                                }
                                else
                                {
                                    Rotation = (Int32)(Rotation / 90) * 90;
                                }
                                RotationSpeed = 0;

                                // Below the tile's midline means it struck the underside and is
                                // pushed down. Otherwise it rests on top: minus 10 sets the bottom
                                // of its box on the tile's top edge, and stop is set.
                                if (Position.Y > (row * Game1.TileSize) + 32)
                                {
                                    Position.Y = (row * Game1.TileSize) + Game1.TileSize + 20;
                                    Velocity.Y = 0;
                                    Game1.playSoundCue("grenade_clink", Position);
                                }
                                else
                                {
                                    Velocity.Y = 0;
                                    Position.Y = (row * Game1.TileSize) - 10;
                                    stop = true;
                                    Game1.playSoundCue("grenade_clink", Position);
                                }
                                
                            }
                            else
                            {
                                // A faster vertical contact bounces. X speed under 5 either way
                                // doubles, so 3 becomes 6 while 6 stays 6, and the spin doubles.
                                // Off a floor the grenade gets a Y speed of -2.
                                if (Position.Y > (row * Game1.TileSize) + 32)
                                {
                                    Position.Y = (row * Game1.TileSize) + Game1.TileSize + 20;
                                    Velocity.Y = 0;
                                    if(Velocity.X > -5f && Velocity.X < 5f)
                                    Velocity.X *= 2f;
                                    RotationSpeed *= 2;
                                    Game1.playSoundCue("grenade_clink", Position);
                                }
                                else
                                {
                                    Velocity.Y = -2;
                                    Position.Y = (row * Game1.TileSize) - 10;
                                    if (Velocity.X > -5f && Velocity.X < 5f)
                                        Velocity.X *= 2f;
                                    RotationSpeed *= 2;
                                    Game1.playSoundCue("grenade_clink", Position);
                                }
                            }
                        }
                    }
                }
            }
            // Keeps the grenade out of the top 64 pixels: it is moved to y 76 with Y speed -2 and
            // doubled spin.
            if (Position.Y < 64)
            {
                Velocity.Y = -2;
                Position.Y = 76;
                RotationSpeed *= 2;
                Game1.playSoundCue("grenade_clink", Position);
            }
        }

        /// <summary>
        /// Same push-out rules as GridCollision, using each level object's rectangle, its midpoint
        /// and its edges in place of a tile. The hitbox here is 16x16.
        /// </summary>
        public virtual void LevelObjectCollision(String xy)
        {
            Rectangle hitbox = new Rectangle((int)Position.X - 8, (int)Position.Y - 8, 16, 16);

            for (Int32 lo = 0; lo < Game1.CurrentLevel.LevelObjects.Count; lo++)
            {
                Rectangle collisionObj = new Rectangle(
                (Int32)Game1.CurrentLevel.LevelObjects[lo].Position.X,
                (Int32)Game1.CurrentLevel.LevelObjects[lo].Position.Y,
                (Int32)Game1.CurrentLevel.LevelObjects[lo].Size.X,
                (Int32)Game1.CurrentLevel.LevelObjects[lo].Size.Y
                );

                // Every overlapping object is handled and the loop never exits early, so several
                // objects can adjust the grenade in one call.
                if (hitbox.Intersects(collisionObj) || hitbox.Contains(collisionObj))
                {
                    // Slime vats destroy the grenade, whatever the axis.
                    if (Game1.CurrentLevel.LevelObjects[lo] is SlimeVat)
                    {
                        Alive = false;
                    }
                    else if (Game1.CurrentLevel.LevelObjects[lo] is Conveyor && Game1.CurrentLevel.name == "boss-room-lifterBot.tmx")
                    {
                        // Pushes the grenade 1 pixel right for each call. A moving grenade gets
                        // two calls per update, one for "x" and one for "y".
                        Position.X += 1; 
                    }
                    else if (Game1.CurrentLevel.LevelObjects[lo] is GrenadeBlock ||
                           Game1.CurrentLevel.LevelObjects[lo] is BreakingBlock ||
                           Game1.CurrentLevel.LevelObjects[lo] is BeamDoor ||
                           Game1.CurrentLevel.LevelObjects[lo] is KeyCardDoor ||
                           Game1.CurrentLevel.LevelObjects[lo] is TBarPlatform ||
                           Game1.CurrentLevel.LevelObjects[lo] is MovingPlatformBase ||
                           Game1.CurrentLevel.LevelObjects[lo] is CommandoBotPlatform || 
                           (Game1.CurrentLevel.LevelObjects[lo] is LockDoor && (Game1.CurrentLevel.LevelObjects[lo] as LockDoor).ON)
                        )
                    {
                        // Only the listed object types block the grenade, and a LockDoor blocks
                        // only while ON.
                        if (xy == "x")
                        {
                            if (Position.X > Game1.CurrentLevel.LevelObjects[lo].Position.X + (Game1.CurrentLevel.LevelObjects[lo].Size.X / 2))
                            {
                                Position.X = Game1.CurrentLevel.LevelObjects[lo].Position.X + Game1.CurrentLevel.LevelObjects[lo].Size.X + 20;
                                Velocity.X *= -0.5f;
                                Game1.playSoundCue("grenade_clink", Position);
                            }

                            else
                            {
                                Position.X = Game1.CurrentLevel.LevelObjects[lo].Position.X - 20;
                                Velocity.X *= -0.5f;
                                Game1.playSoundCue("grenade_clink", Position);
                            }
                        }

                        else if (Velocity.Y < 4)
                        {
                            if ((Int32)(Rotation % 90) > 45)
                            {
                                Rotation = (Int32)(Rotation / 90) * 90 + 90;
                            }
                            else
                            {
                                Rotation = (Int32)(Rotation / 90) * 90;
                            }
                            RotationSpeed = 0;

                            if (Position.Y > Game1.CurrentLevel.LevelObjects[lo].Position.Y + (Game1.CurrentLevel.LevelObjects[lo].Size.Y / 2))
                            {
                                Position.Y =  Game1.CurrentLevel.LevelObjects[lo].Position.Y + Game1.CurrentLevel.LevelObjects[lo].Size.Y  + 20;
                                Velocity.Y = 0;
                                Game1.playSoundCue("grenade_clink", Position);
                            }
                            else
                            {
                                Velocity.Y = 0;
                                Position.Y =  Game1.CurrentLevel.LevelObjects[lo].Position.Y - 10;
                                stop = true;
                                Game1.playSoundCue("grenade_clink", Position);
                            }
                        }

                        else 
                        {
                            if (Position.Y > Game1.CurrentLevel.LevelObjects[lo].Position.Y + (Game1.CurrentLevel.LevelObjects[lo].Size.Y / 2))
                            {
                                Position.Y = Game1.CurrentLevel.LevelObjects[lo].Position.Y + Game1.CurrentLevel.LevelObjects[lo].Size.Y + 20;
                                Velocity.Y = 0;
                                if (Velocity.X > -5f && Velocity.X < 5f)
                                    Velocity.X *= 2f;
                                RotationSpeed *= 2;
                                Game1.playSoundCue("grenade_clink", Position);
                            }
                            else
                            {
                                Velocity.Y = -2;
                                Position.Y =  Game1.CurrentLevel.LevelObjects[lo].Position.Y - 10;
                                if (Velocity.X > -5f && Velocity.X < 5f)
                                    Velocity.X *= 2f;
                                RotationSpeed *= 2;
                                Game1.playSoundCue("grenade_clink", Position);
                            }
                        }
                    }
                  
                }
            }
        }
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            Int32 pos;

            if (!stop)
            {
                float fade = 0;
                // Walks all nine trail slots from oldest to newest, wrapping at 9. Fade rises from
                // 0.1 to 0.9 and scale from 3.0 to 3.8, so newer points are brighter, larger and
                // drawn at a greater depth.
                for (Int32 i = oldPosInt; i < oldPosInt + 9; i++)
                {
                    pos = i;
                    if (pos > 8)
                    {
                        pos -= 9;
                    }
                    fade += 0.1f;
                    // Source cell (28,0) is the fifth 7-pixel cell, after the four animation
                    // frames.
                    spriteBatch.Draw(Sprite, oldPositions[pos], new Rectangle(28, 0, 7, 7), new Color(new Vector4(1, 1, 1, 1)) * fade, MathHelper.ToRadians(Rotation), new Vector2(3.5f), 3f + ((i - oldPosInt) / 10f) * 1f, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, ZDepth - 2f + fade);
                }
            }

            // frame * 7 picks one of the four animation cells. The origin (3.5, 3.5) is the cell
            // centre, so the sprite spins about Position, drawn at five times size.
            spriteBatch.Draw(Sprite, Position, new Rectangle(frame * 7, 0, 7, 7), new Color(new Vector4(1, 1, 1, 1)), MathHelper.ToRadians(Rotation), new Vector2(3.5f), 5, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, ZDepth);
        }

        /// <summary>
        /// Angles are in radians, unlike Rotation. Angle 0 gives (0,-1), straight up on screen, and
        /// π/2 gives (1,0).
        /// </summary>
        public Vector2 AngleToVector(float angle)
        {
            return new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle));
        }
        /// <summary>
        /// The inverse of AngleToVector: (1,0) gives Atan2(1,0) = π/2.
        /// </summary>
        public float VectorToAngle(Vector2 vector)
        {
            return (float)Math.Atan2(vector.X, -vector.Y);
        }
    }
}
