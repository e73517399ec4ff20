/*
 * Hovering enemy that wanders around its spawn point until the player comes within Radius. It then
 * tracks a point beside and just below the player, firing invisible horizontal bullets alongside a
 * drawn lightning bolt. Update runs in a fixed order: timers, target choice (or a scripted pause
 * while pauseTimer is set), the bolt and its bullets, the row animation that decides when a bolt
 * starts, axis-by-axis movement with tile collision, then facing. Movement timers count Update
 * calls, while damage, shot-suppression and animation timers count milliseconds. Draw builds the
 * body, hover base and bolt from state left by Update.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class LightningRobotRed : Enemy
    {
        public Texture2D lightningSprite;
        public Texture2D lightningSprite2;
        public Texture2D hoverSprite;

        /// <summary>
        /// Bob offset of ±0.1 whose sign flips on animation steps; only its Y part is added to
        /// Position.
        /// </summary>
        private Vector2 offset = new Vector2(0.1f);
        /// <summary>
        /// Milliseconds since the bolt last advanced; accumulates only while a bolt is showing.
        /// </summary>
        private float lightningTimer;
        private float hoverTimer;
        public int hoverFrame;
        /// <summary>
        /// Bolt frame 0–5, or -1 when no bolt is active; the row animation sets it to 0 to start a
        /// strike.
        /// </summary>
        public int lightningFrame = -1;

        /// <summary>
        /// Point the velocity steers toward: beside the player when following, a random spot near
        /// StartPosition otherwise.
        /// </summary>
        private Vector2 desiredPosition = Vector2.Zero;
        private bool following;

        /// <summary>
        /// Milliseconds during which firing rows 0 and 1 are swapped for row 2, set after hitting a
        /// wall the robot faces.
        /// </summary>
        private float dontShootTimer;

        /// <summary>
        /// Update calls since the last wander target; compared with radius, not Radius.
        /// </summary>
        private int swarmTimer;
        public int radius = 50;
        /// <summary>
        /// Update calls left in a burst during which randomMoveVelocity is added to Position.
        /// </summary>
        public int randomMoveForTimer;
        /// <summary>
        /// Milliseconds waited before the first burst while following; it is never reset, so after
        /// 2000 ms each burst starts as soon as the last ends.
        /// </summary>
        private float randomMoveTimer;
        public Vector2 randomMoveVelocity;

        /// <summary>
        /// Update calls for which the robot follows regardless of distance, set after a hit.
        /// </summary>
        public float forceFollowTimer;

        public LightningRobotRed(Vector2 position)
        {
            Name = "LightningRobotRed";
            Position = position;
            StartPosition = position;
            Size = new Vector2(64f);

            // Depth from 70.00 to 79.99; the random parts spread overlapping robots across layers.
            Zdepth = (float)(70 + Game1.RandomNumber.Next(10)) + (float)Game1.RandomNumber.Next(0, 100) / 100f;

            Health = 20;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobotRed/robotSheet-40x40");
            lightningSprite = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobotRed/lightning-57x37-6");
            lightningSprite2 = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobotRed/lightning-57x37-6LIGHTING");
            hoverSprite = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobotRed/robot-hoverBottom-base-14x6-5");

            direction = 1;
            // Pixel offset down the sheet where the damage-flash rows begin; Draw uses it while
            // DamageTimer is positive.
            DamageHeight = 200;
            DamageTimer = 0;

            // Half-width of the square around the player inside which the robot starts following.
            Radius = 400;

        }

        public override void onCollision()
        {
            // Knocks the player away: left when the robot is more than 32 px right of the player's
            // position, otherwise right, with the same upward push.
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(10, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(10, new Vector2(10, -12), 0);
            }
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // Hits count only while Health is positive, so a dying robot no longer consumes
            // projectiles.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                // Milliseconds of damage flash, counted down in Update.
                DamageTimer = 60;

                Health -= projectile.Power;
                projectile.KillProjectile(0, 0);

                // Makes the robot chase the player for 120 Update calls even from outside Radius.
                forceFollowTimer = 120;
            }
        }

        /// <summary>
        /// Update calls of a scripted pause; while positive the robot shows row 2, skips targeting
        /// and tile collision, and drifts by randomMoveVelocity.
        /// </summary>
        public int pauseTimer;
        private int switchDirectionTimer;

        public override void Update(GameTime gameTime)
        {
            if (DamageTimer > 0)
            {
                DamageTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            // Paused: every 15 calls a fresh drift of -2.0 to 0.9 px per axis; on the last call an
            // upward launch of -3.0 to -1.1 px, a 60-call burst and a depth step of 5.
            if (pauseTimer > 0)
            {
                pauseTimer--;
                Row = 2; 

                if (pauseTimer % 15 == 0)
                {
                    randomMoveVelocity = new Vector2(Game1.RandomNumber.Next(-20, 10) / 10f, Game1.RandomNumber.Next(-20, 10) / 10f);
                }

                if (pauseTimer == 0)
                {
                    Zdepth += 5;
                    randomMoveForTimer = 60;
                    randomMoveVelocity.Y = Game1.RandomNumber.Next(-30, -10) / 10f;
                    // Next(0,5) gives 3 or 4 in two cases of five, sending the robot left at -3.0
                    // to -1.1; otherwise right at 1.0 to 3.9.
                    if (Game1.RandomNumber.Next(0, 5) > 2)
                    {
                        randomMoveVelocity.X = Game1.RandomNumber.Next(-30, -10) / 10f;
                    }
                    else
                    {
                        randomMoveVelocity.X = Game1.RandomNumber.Next(10, 40) / 10f;
                    }
                }
            }
            else
            {
                // Follows when the point 32 px right of and below Position lies within Radius of
                // the player's position on both axes, an 800×800 square for Radius 400.
                if (Position.X + 32 > Game1.player.position.X - Radius && Position.X + 32 < Game1.player.position.X + Radius
                    && Position.Y + 32 > Game1.player.position.Y - Radius && Position.Y + 32 < Game1.player.position.Y + Radius)
                {
                    following = true;
                }
                else
                {
                    following = false;
                }

                if (forceFollowTimer > 0)
                {
                    forceFollowTimer--;
                    following = true;
                }

                // While shots are suppressed, a firing row is swapped for row 2 so no new bolt can
                // start.
                if (dontShootTimer > 0)
                {
                    dontShootTimer -= gameTime.ElapsedGameTime.Milliseconds;

                    if (Row == 1 || Row == 0)
                    {
                        Row = 2;
                        Frame = 0;
                    }
                }

                // Hover base advances after just over 62 ms (integer 1000/16) through frames 0 to
                // 5.
                hoverTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (hoverTimer > 1000 / 16)
                {
                    hoverTimer = 0;

                    hoverFrame++;

                    if (hoverFrame > 5)
                    {
                        hoverFrame = 0;
                    }
                }

                //X FOLLOW
                if (switchDirectionTimer > 0)
                {
                    switchDirectionTimer--;
                }

                if (following)
                {
                    // The X target is re-chosen only after the lock expires: beyond 228 px right
                    // of the player it becomes player + 196, beyond 160 px left it becomes player
                    // - 128, and between these the old target stays. Either choice locks it for 60
                    // to 99 calls.
                    if (switchDirectionTimer < 1)
                    {
                        if (Position.X > Game1.player.position.X + 64 * 3 + 36)
                        {
                            desiredPosition.X = Game1.player.position.X + 64 * 3 + 4;
                            switchDirectionTimer = Game1.RandomNumber.Next(60, 100);
                        }
                        else if (Position.X < Game1.player.position.X - 64 * 2.5f)
                        {
                            desiredPosition.X = Game1.player.position.X - 64 * 2;
                            switchDirectionTimer = Game1.RandomNumber.Next(60, 100);
                        }
                    }

                    // Aims 20 px below the player's position.
                    desiredPosition.Y = Game1.player.position.Y + 20;

                    if (randomMoveForTimer > 0)
                    {
                        randomMoveForTimer--;
                    }
                    else
                    {
                        randomMoveTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (randomMoveTimer > 2000f)
                        {
                            randomMoveForTimer = Game1.RandomNumber.Next(60, 100);

                            // A burst pushes away from the player on X, -1.5 to -0.51 when the
                            // player is to the right and 0.5 to 1.49 otherwise, with Y from -1.5
                            // to 1.49.
                            if (Game1.player.position.X + 32 > Position.X)
                            {
                                randomMoveVelocity = new Vector2(Game1.RandomNumber.Next(-150, -50) / 100f, Game1.RandomNumber.Next(50, 350) / 100f - 2f);
                            }
                            else
                            {
                                randomMoveVelocity = new Vector2(Game1.RandomNumber.Next(50, 150) / 100f, Game1.RandomNumber.Next(50, 350) / 100f - 2f);
                            }

                        }
                    }
                }
                else
                {
                    if (randomMoveForTimer > 0)
                    {
                        randomMoveForTimer--;
                    }

                    // Wandering: every 51st call picks a target within -130 to 129 px of
                    // StartPosition on each axis.
                    swarmTimer++;
                    if (swarmTimer > radius)
                    {
                        desiredPosition = StartPosition + new Vector2(Game1.RandomNumber.Next(-130, 130), Game1.RandomNumber.Next(-130, 130));

                        swarmTimer = 0;
                    }
                }
            }

            //LIGHTNING
            if (lightningFrame > -1)
            {
                lightningTimer += gameTime.ElapsedGameTime.Milliseconds;
            }
            // Each step of over 41 ms advances the bolt; after frame 5 it returns to -1, and the
            // timer then stays at 0 until the next strike.
            if (lightningTimer > (float)41)
            {
                lightningTimer = 0;

                lightningFrame++;
                if (lightningFrame > (float)5)
                {
                    lightningFrame = -1;
                }

                // Always true here because the timer was just zeroed, so each bolt step (six per
                // strike, frames 0→1 through 5→-1) launches one invisible bullet of power 10 with
                // X velocity ±20 in the facing direction.
                if (lightningTimer == 0)
                {
                    if (direction == 1)
                    {
                        Bullet_E_Invisible b = new Bullet_E_Invisible(Position, new Vector2(20, 0));
                        b.Power = 10;
                        Game1.allProjectiles.Add(b);
                    }
                    else
                    {
                        Bullet_E_Invisible b2 = new Bullet_E_Invisible(Position, new Vector2(-20, 0));
                        b2.Power = 10;
                        Game1.allProjectiles.Add(b2);
                    }
                }
            }

            //ANIMATION
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Row 4 plays four frames of over 83 ms each, then hands over to row 0 and flips the
            // bob.
            if (Row == 4)
            {
                if (Timer > 1000 / 12)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 3)
                    {
                        Frame = 0;
                        Row = 0;

                        offset.Y *= -1;
                    }
                }
            }
            else if (Row == 2)
            {
                // Row 2 loops frames 0–2 at over 83 ms, flipping the bob every step; at each wrap,
                // Next(10) above 4 picks a new row 0–3, otherwise it restarts at a random frame
                // 0–2.
                if (Timer > 1000 / 12)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 2)
                    {
                        Frame = 0;

                        if (Game1.RandomNumber.Next(10) > 4)
                        {
                            Row = Game1.RandomNumber.Next(0, 4);
                        }
                        else
                        {
                            Frame = Game1.RandomNumber.Next(0, 3);
                        }
                    }

                    offset.Y *= -1;
                }
            }
            else
            {
                // Other rows step at over 166 ms. On rows 0 and 1, reaching frame 1 starts the
                // bolt and its sound; after frame 3, rows 0, 1 and 3 move to a random row 1–3.
                if (Timer > 1000 / 6)
                {
                    Timer = 0;
                    Frame++;
                    if (Row == 0 || Row == 1)
                    {
                        if (Frame == 1)
                        {
                            lightningFrame = 0;

                            Game1.playSoundCue("enemy_electricity", Position);
                        }
                    }
                    if (Frame > 3)
                    {
                        Frame = 0;
                        if (Row == 4)
                        {
                            Row = 0;
                        }
                        if (Row == 0 || Row == 1 || Row == 3)
                        {
                            Row = Game1.RandomNumber.Next(1, 4);
                        }

                        offset *= -1;
                    }
                }
            }

            //MOVEMENT
            if (pauseTimer < 1)
            {
                #region X MOVEMENT

                // Collision scans a window around the pre-move tile: with X in tile column c,
                // columns c-1 to c+1 (the end index is exclusive), and likewise for rows, clamped
                // to the grid.
                int rows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int collums = Game1.CurrentLevel.Grid_Collision.GetLength(1);
                int startColumn = (int)Position.X / Game1.TileSize - 1;
                int numColumns = (int)Position.X / Game1.TileSize + 2;
                int startRow = (int)Position.Y / Game1.TileSize - 1;
                int numRows = (int)(double)Position.Y / Game1.TileSize + 2;
                if (startColumn < 0)
                    startColumn = 0;
                if (numColumns > collums)
                    numColumns = collums;
                if (startRow < 0)
                    startRow = 0;
                if (numRows > rows)
                    numRows = rows;


                // Velocity moves 0.1 per call toward the remaining distance (0.05 while
                // wandering), so it eases off near the target; for example, at 3 px away a
                // velocity of 4 drops by 0.1 each call.
                float desDiff = desiredPosition.X - Position.X;

                if (following)
                {
                    if ((double)this.Velocity.X < (double)desDiff)
                        this.Velocity.X += 0.1f;
                    if ((double)this.Velocity.X > (double)desDiff)
                        this.Velocity.X -= 0.1f;
                }
                else
                {
                    if ((double)this.Velocity.X < (double)desDiff)
                        this.Velocity.X += 0.05f;
                    if ((double)this.Velocity.X > (double)desDiff)
                        this.Velocity.X -= 0.05f;
                }
                // Clamped to ±4, so at most 8 px per call before any burst velocity.
                this.Velocity.X = (float)Math.Max(this.Velocity.X, -4);
                this.Velocity.X = (float)Math.Min(this.Velocity.X, 4);



                this.Position.X += this.Velocity.X * 2;
                if (randomMoveForTimer > 0)
                    this.Position.X += this.randomMoveVelocity.X;
                // 64×64 box centred on Position; tile values 1, 5 and 6 block.
                Rectangle rectangle1 = new Rectangle((int)this.Position.X - 32, (int)this.Position.Y - 32, 64, 64);
                for (int index1 = startRow; index1 < numRows; ++index1)
                {
                    for (int index2 = startColumn; index2 < numColumns; ++index2)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[index1, index2] == 1 || Game1.CurrentLevel.Grid_Collision[index1, index2] == 5 || Game1.CurrentLevel.Grid_Collision[index1, index2] == 6)
                        {
                            Rectangle rectangle2 = new Rectangle(index2 * Game1.TileSize, index1 * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (rectangle1.Intersects(rectangle2))
                            {
                                // A tile to the right stops the box at its left edge, one to the
                                // left at its right edge; hitting a wall the robot faces
                                // suppresses shots for 100 ms.
                                if ((double)this.Position.X < (double)(index2 * Game1.TileSize))
                                {
                                    this.Position.X = index2 * Game1.TileSize - 32;
                                    if (direction == 1)
                                    {
                                        dontShootTimer = 100;
                                    }
                                    Velocity.X = 0;
                                }
                                else
                                {
                                    this.Position.X = index2 * Game1.TileSize + Game1.TileSize + 32;
                                    if (direction == -1)
                                    {
                                        dontShootTimer = 100;
                                    }
                                    Velocity.X = 0;
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Y MOVEMENT

                float desDiff1 = desiredPosition.Y - Position.Y;

                if (following)
                {
                    if ((double)this.Velocity.Y < (double)desDiff1)
                        this.Velocity.Y += 0.1f;
                    if ((double)this.Velocity.Y > (double)desDiff1)
                        this.Velocity.Y -= 0.1f;
                }
                else
                {
                    if ((double)this.Velocity.Y < (double)desDiff1)
                        this.Velocity.Y += 0.05f;
                    if ((double)this.Velocity.Y > (double)desDiff1)
                        this.Velocity.Y -= 0.05f;
                }
                // Vertical speed is clamped to ±3, moving at most 6 px per call.
                this.Velocity.Y = (float)Math.Max(this.Velocity.Y, -3);
                this.Velocity.Y = (float)Math.Min(this.Velocity.Y, 3);



                // The bob adds ±0.1 px per call on Y only.
                this.Position.Y += offset.Y;
                this.Position.Y += this.Velocity.Y * 2;
                if (randomMoveForTimer > 0)
                    this.Position.Y += this.randomMoveVelocity.Y;
                // Box 74 px tall, reaching 42 px below Position to cover the hover base.
                Rectangle rectangle3 = new Rectangle((int)this.Position.X - 32, (int)this.Position.Y - 32, 64, 74);
                for (int index1 = startRow; index1 < numRows; ++index1)
                {
                    for (int index2 = startColumn; index2 < numColumns; ++index2)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[index1, index2] == 1 || Game1.CurrentLevel.Grid_Collision[index1, index2] == 5 || Game1.CurrentLevel.Grid_Collision[index1, index2] == 6)
                        {
                            Rectangle rectangle2 = new Rectangle(index2 * Game1.TileSize, index1 * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (rectangle3.Intersects(rectangle2))
                            {
                                // A centre below the tile's top puts Position 96 px under that
                                // top; otherwise the box bottom (Position.Y + 42) rests on the
                                // tile's top.
                                if ((double)this.Position.Y > (double)(index1 * Game1.TileSize))
                                {
                                    this.Position.Y = index1 * Game1.TileSize + 64 + 32;
                                }
                                else
                                {
                                    this.Position.Y = index1 * Game1.TileSize - 32-10;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            else
            {
                // During a pause the drift is applied with no tile collision.
                Position += randomMoveVelocity;
            }

            // Following faces the player, but any horizontal velocity below overrides it; Se
            // changes only when Velocity.X is non-zero.
            if (following)
            {
                if (Game1.player.position.X > Position.X)
                {
                    direction = 1;
                }
                else
                {
                    direction = -1;
                }
            }

            #region Directions

            if (Velocity.X > 0)
            {
                direction = 1;
                Se = SpriteEffects.None;
            }
            if (Velocity.X < 0)
            {
                direction = -1;
                Se = SpriteEffects.FlipHorizontally;
            }

            #endregion



            base.Update(gameTime);
        }

        public override void Die()
        {
            // Spawns collectibles, sets Game1.white to 30–59, marks the robot dead, adds an
            // explosion and sound, then ten giblets.
            Game1.GenerateCollectibles(Position, 5);

            Game1.white = Game1.RandomNumber.Next(30, 60);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeFrag", Position);

            // The ten giblets each take random X velocity -10.0 to 9.9, Y velocity -5.0 to -3.1
            // and a value from 52.0 to 69.999 built from 1300/25 and 1750/25; they differ only in
            // their last argument, 390 to 399.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(1300 / 25, 1750 / 25) + ((float)Game1.RandomNumber.Next(1000)/1000), 390));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(1300 / 25, 1750 / 25) + ((float)Game1.RandomNumber.Next(1000)/1000), 391));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(1300 / 25, 1750 / 25) + ((float)Game1.RandomNumber.Next(1000)/1000), 392));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(1300 / 25, 1750 / 25) + ((float)Game1.RandomNumber.Next(1000)/1000), 393));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(1300 / 25, 1750 / 25) + ((float)Game1.RandomNumber.Next(1000)/1000), 394));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(1300 / 25, 1750 / 25) + ((float)Game1.RandomNumber.Next(1000)/1000), 395));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(1300 / 25, 1750 / 25) + ((float)Game1.RandomNumber.Next(1000)/1000), 396));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(1300 / 25, 1750 / 25) + ((float)Game1.RandomNumber.Next(1000)/1000), 397));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(1300 / 25, 1750 / 25) + ((float)Game1.RandomNumber.Next(1000)/1000), 398));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10f, (float)Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(1300 / 25, 1750 / 25) + ((float)Game1.RandomNumber.Next(1000)/1000), 399));
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The damage flash reads the same frame from rows DamageHeight px lower; 40×40 frames
            // at scale 4 are centred on Position by the (20,20) origin.
            if (DamageTimer > 0) spriteBatch.Draw(Sprite, Position - new Vector2(0), new Rectangle(Frame * 40, DamageHeight + Row * 40, 40, 40), Color.White, 0f, new Vector2(20), 4f, Se, Zdepth);
            else spriteBatch.Draw(Sprite, Position - new Vector2(0), new Rectangle(Frame * 40, Row * 40, 40, 40), Color.White, 0f, new Vector2(20), 4f, Se, Zdepth);

            // The 14×6 hover base scales to 56 px wide, so -28 centres it, 28 px below Position.
            spriteBatch.Draw(hoverSprite, Position + new Vector2(-28, 28), new Rectangle(hoverFrame * 14, 0, 14, 6), Color.White, 0f, Vector2.Zero, 4f, Se, Zdepth);

            // The bolt shows only on rows 0 and 1; facing left it is drawn about 228 px (57×4)
            // further left and flipped through Se so it extends the other way.
            if (Row == 0)
            {

                if (direction == 1)
                {
                    if (lightningFrame > -1)
                    {
                        spriteBatch.Draw(lightningSprite2, Position + new Vector2(-8, -80), new Rectangle(lightningFrame * 57, 0, 57, 37), Color.White, 0f, Vector2.Zero, 4f, Se, Zdepth);
                    }
                }
                else
                {
                    if (lightningFrame > -1)
                    {
                        spriteBatch.Draw(lightningSprite2, Position + new Vector2(-224, -80), new Rectangle(lightningFrame * 57, 0, 57, 37), Color.White, 0f, Vector2.Zero, 4f, Se, Zdepth);
                    }
                }
            }
            if (Row == 1)
            {
                if (direction == 1)
                {
                    if (lightningFrame > -1)
                    {
                        spriteBatch.Draw(lightningSprite2, Position + new Vector2(-20, -80), new Rectangle(lightningFrame * 57, 0, 57, 37), Color.White, 0f, Vector2.Zero, 4f, Se, Zdepth);
                    }
                }
                else
                {
                    if (lightningFrame > -1)
                    {
                        spriteBatch.Draw(lightningSprite2, Position + new Vector2(-212, -80), new Rectangle(lightningFrame * 57, 0, 57, 37), Color.White, 0f, Vector2.Zero, 4f, Se, Zdepth);
                    }
                }
            }


            // In editor debug mode a marker is drawn at the spawn point.
            if (Game1.enemyEditor.debugging)
            {
                spriteBatch.Draw(Game1.square, this.StartPosition - new Vector2(0), new Rectangle(0, 0, 64, 64), Color.White, 0f, new Vector2(0), 1f, Se, Zdepth);
            }
        }

        /// <summary>
        /// Draws only the current body frame at the given point, unflipped, without damage rows,
        /// hover base or bolt.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            spriteBatch.Draw(Sprite, pos - new Vector2(0), new Rectangle(Frame * 40, Row * 40, 40, 40), Color.White, 0f, new Vector2(20), 4f, SpriteEffects.None, Zdepth);
        }
    }
}
