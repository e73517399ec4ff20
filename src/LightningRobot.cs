/*
 * Drives a hovering enemy that wanders around StartPosition until the player comes within a square
 * of half-width Radius. It then trails the player at a horizontal standoff and fires lightning
 * bursts. Update runs in a fixed order: timers and the follow decision, the lightning burst that
 * spawns invisible bullets, and the sprite-row state machine whose rows 0 and 1 start bursts.
 * After those come per-axis steering with tile collision, and finally facing. Pauses, random
 * drifts and shots all share Row, Frame, randomMoveVelocity and the timers, so changing one
 * timer's units or reset point changes the others. Draw layers body, hover jets and lightning from
 * the same state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class LightningRobot : Enemy
    {
        /// <summary>
        /// A value of -1 means no burst is running; 0–5 are the frames of the current burst,
        /// advanced every 41 ms.
        /// </summary>
        public int lightningFrame = -1;

        private float lightningTimer;
        private float hoverTimer;

        public int hoverFrame;

        /// <summary>
        /// A 0.1 bob is added to Position.Y on each moving update; its sign flips as the animation
        /// rows cycle.
        /// </summary>
        private Vector2 offset = new Vector2(0.1f, 0.1f);

        /// <summary>
        /// Steering accelerates toward this point, which lies near the player while following and
        /// at a random spot around StartPosition otherwise.
        /// </summary>
        private Vector2 desiredPosition = Vector2.Zero;

        /// <summary>
        /// This is compared with swarmTimer, not with a distance, so a new wander point is picked
        /// every 51 updates.
        /// </summary>
        public int radius = 50;

        private bool following;

        /// <summary>
        /// Milliseconds during which the shooting rows 0 and 1 are swapped for row 2; it is set to
        /// 100 when the robot is pushed against a wall it faces.
        /// </summary>
        private float dontShootTimer;

        private int swarmTimer;

        /// <summary>
        /// Number of updates during which randomMoveVelocity is added on top of the steered motion.
        /// </summary>
        public int randomMoveForTimer;

        private float randomMoveTimer;

        public Vector2 randomMoveVelocity;

        /// <summary>
        /// Number of updates during which following is forced regardless of distance; each
        /// projectile hit sets it to 120.
        /// </summary>
        public float forceFollowTimer;

        /// <summary>
        /// While this is positive, the robot only drifts and ignores steering and tiles.
        /// </summary>
        public int pauseTimer;

        private int switchDirectionTimer;

        public LightningRobot(Vector2 position)
        {
            Name = "LightningRobot";
            Position = position;
            StartPosition = position;
            Size = new Vector2(64f, 64f);
            // The random integer plus fraction spreads robots over depths ENEMY to ENEMY + 9.99,
            // so overlapping robots rarely share a depth.
            Zdepth = Constants.ENEMY + Game1.RandomNumber.Next(10) + Game1.RandomNumber.Next(100) / 100f;
            Health = 10;
            direction = 1;
            // This is the y offset in the sheet of the damage-flash copies of the five 40-pixel
            // rows.
            DamageHeight = 200;
            DamageTimer = 0f;
            Radius = 400;
        }

        public override void onCollision()
        {
            // A robot to the right of the player's centre knocks the player left and up; otherwise
            // it knocks the player right and up.
            if (Position.X > Game1.player.position.X + 32.0)
                Game1.player.DamagePlayer(4, new Vector2(-10f, -12f), 0);
            else
                Game1.player.DamagePlayer(4, new Vector2(10f, -12f), 0);
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // Hits after health is used up are ignored, and the projectile is not consumed.
            if (Health <= 0)
                return;
            Game1.playSoundCue("hero_takeDamage", Position);
            DamageTimer = 60f;
            Health -= projectile.Power;
            projectile.KillProjectile(0, 0);
            // Being shot makes the robot chase for 120 updates, even from outside Radius.
            forceFollowTimer = 120f;
        }

        public override void Update(GameTime gameTime)
        {
            if (DamageTimer > 0.0)
                DamageTimer -= gameTime.ElapsedGameTime.Milliseconds;
            // During a pause the robot shows row 2 and drifts; every 15 updates it rolls a new
            // velocity with each axis between -2.0 and 0.9, leaning up and left.
            if (pauseTimer > 0)
            {
                --pauseTimer;
                Row = 2;
                if (pauseTimer % 15 == 0)
                    randomMoveVelocity = new Vector2(Game1.RandomNumber.Next(-20, 10) / 10f, Game1.RandomNumber.Next(-20, 10) / 10f);
                // Ending the pause raises Zdepth by 5 and starts a 60-update upward move with Y
                // between -3.0 and -1.1. X is leftward (-3.0 to -1.1) on a roll of 3 or 4, two
                // chances in five; otherwise it is rightward (1.0 to 3.9).
                if (pauseTimer == 0)
                {
                    Zdepth += 5f;
                    randomMoveForTimer = 60;
                    randomMoveVelocity.Y = Game1.RandomNumber.Next(-30, -10) / 10f;
                    if (Game1.RandomNumber.Next(0, 5) > 2)
                        randomMoveVelocity.X = Game1.RandomNumber.Next(-30, -10) / 10f;
                    else
                        randomMoveVelocity.X = Game1.RandomNumber.Next(10, 40) / 10f;
                }
            }
            else
            {
                // This square test uses the robot's offset position. With Radius 400 and the
                // player at X 1000, a robot at X 1300 gives 1332, which lies inside 600–1400, so
                // it follows if Y also fits.
                if (Position.X + 32.0 > Game1.player.position.X - Radius && Position.X + 32.0 < Game1.player.position.X + Radius && (Position.Y + 32.0 > Game1.player.position.Y - Radius && Position.Y + 32.0 < Game1.player.position.Y + Radius))
                    following = true;
                else
                    following = false;
                if (forceFollowTimer > 0.0)
                {
                    forceFollowTimer--;
                    following = true;
                }
                // Wall contact cancels a shot that is starting, dropping rows 0 and 1 to row 2,
                // frame 0, until the timer runs out.
                if (dontShootTimer > 0.0)
                {
                    dontShootTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    if (Row == 1 || Row == 0)
                    {
                        Row = 2;
                        Frame = 0;
                    }
                }
                hoverTimer += gameTime.ElapsedGameTime.Milliseconds;
                // Each hover-jet frame lasts 62 ms, and there are six of them (0–5).
                if (hoverTimer > 62.0)
                {
                    hoverTimer = 0.0f;
                    ++hoverFrame;
                    if (hoverFrame > 5)
                        hoverFrame = 0;
                }
                if (switchDirectionTimer > 0)
                    --switchDirectionTimer;
                if (following)
                {
                    // A new X target is set only after the side timer expires and the robot is
                    // more than 228 right or 160 left of the player. The target is 196 right or
                    // 128 left of the player and is held for 60–99 updates; between those bands
                    // the old target stays.
                    if (switchDirectionTimer < 1)
                    {
                        if (Position.X > Game1.player.position.X + 228.0)
                        {
                            desiredPosition.X = Game1.player.position.X + 196f;
                            switchDirectionTimer = Game1.RandomNumber.Next(60, 100);
                        }
                        else if (Position.X < Game1.player.position.X - 160.0)
                        {
                            desiredPosition.X = Game1.player.position.X - 128f;
                            switchDirectionTimer = Game1.RandomNumber.Next(60, 100);
                        }
                    }
                    desiredPosition.Y = Game1.player.position.Y + 20f;
                    if (randomMoveForTimer > 0)
                    {
                        --randomMoveForTimer;
                    }
                    else
                    {
                        randomMoveTimer += gameTime.ElapsedGameTime.Milliseconds;
                        // The random move pushes away from the player: a player to the right gives
                        // X between -1.5 and -0.51, otherwise 0.5 to 1.49. Y is between -1.5 and
                        // 1.49 either way.
                        if (randomMoveTimer > 2000.0)
                        {
                            randomMoveForTimer = Game1.RandomNumber.Next(60, 100);
                            if (Game1.player.position.X + 32.0 > Position.X)
                                randomMoveVelocity = new Vector2(Game1.RandomNumber.Next(-150, -50) / 100f, Game1.RandomNumber.Next(50, 350) / 100f - 2f);
                            else
                                randomMoveVelocity = new Vector2(Game1.RandomNumber.Next(50, 150) / 100f, Game1.RandomNumber.Next(50, 350) / 100f - 2f);
                        }
                    }
                }
                else
                {
                    // While wandering, a running random move still counts down; the target is
                    // re-rolled at an offset of -130 to 129 on each axis from StartPosition.
                    if (randomMoveForTimer > 0)
                        --randomMoveForTimer;
                    ++swarmTimer;
                    if (swarmTimer > radius)
                    {
                        desiredPosition = StartPosition + new Vector2(Game1.RandomNumber.Next(-130, 130), Game1.RandomNumber.Next(-130, 130));
                        swarmTimer = 0;
                    }
                }
            }
            // Once started, the burst advances every 41 ms. Each step into frames 1–5 spawns an
            // invisible bullet at Position with X speed 20 in the facing direction, so one burst
            // fires five bullets; stepping past 5 resets lightningFrame to -1.
            if (lightningFrame > -1)
                lightningTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (lightningTimer > 41.0)
            {
                lightningTimer = 0.0f;
                ++lightningFrame;
                if (lightningFrame > 5)
                    lightningFrame = -1;
                else if (lightningTimer == 0.0)
                {
                    if (direction == 1)
                        Game1.allProjectiles.Add(new Bullet_E_Invisible(Position, new Vector2(20f, 0.0f)));
                    else
                        Game1.allProjectiles.Add(new Bullet_E_Invisible(Position, new Vector2(-20f, 0.0f)));
                }
            }
            // Timer counts milliseconds: rows 2 and 4 step every 83 ms, and the other rows every
            // 166 ms.
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Row 4 plays four frames, then returns to row 0 and flips the bob.
            if (Row == 4)
            {
                if (Timer > 83.0)
                {
                    Timer = 0.0f;
                    ++Frame;
                    if (Frame > 3)
                    {
                        Frame = 0;
                        Row = 0;
                        offset.Y *= -1f;
                    }
                }
            }
            else if (Row == 2)
            {
                // Row 2 plays three frames. At the wrap, a roll of 5–9 (half the time) picks a row
                // from 0 to 3; otherwise row 2 restarts at a random frame. The bob flips on every
                // step.
                if (Timer > 83.0)
                {
                    Timer = 0.0f;
                    ++Frame;
                    if (Frame > 2)
                    {
                        Frame = 0;
                        if (Game1.RandomNumber.Next(10) > 4)
                            Row = Game1.RandomNumber.Next(0, 4);
                        else
                            Frame = Game1.RandomNumber.Next(0, 3);
                    }
                    offset.Y *= -1f;
                }
            }
            else if (Timer > 166.0)
            {
                Timer = 0.0f;
                ++Frame;
                // Reaching frame 1 in row 0 or 1 starts the lightning burst and its sound, and
                // this is how shots are fired.
                if ((Row == 0 || Row == 1) && Frame == 1)
                {
                    lightningFrame = 0;
                    Game1.playSoundCue("enemy_electricity", Position);
                }
                // After frame 3, the row is re-rolled from 1 to 3, so within this method row 0 is
                // entered only from rows 2 and 4.
                if (Frame > 3)
                {
                    Frame = 0;
                    if (Row == 4)
                        Row = 0;
                    if (Row == 0 || Row == 1 || Row == 3)
                        Row = Game1.RandomNumber.Next(1, 4);
                    offset *= -1f;
                }
            }
            // Tile collision runs only outside a pause; a pause moves the robot by
            // randomMoveVelocity alone and can pass through tiles.
            if (pauseTimer < 1)
            {
                // The scan window covers three tile columns and rows around the robot's tile,
                // clamped to the grid; at tile column 10, columns 9–11 are checked.
                int rows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int columns = Game1.CurrentLevel.Grid_Collision.GetLength(1);
                int startColumn = (int) (Position.X / Game1.TileSize) - 1;
                int numColumns = (int) (Position.X / Game1.TileSize) + 2;
                int startRow = (int) (Position.Y / Game1.TileSize) - 1;
                int numRows = (int) (Position.Y / Game1.TileSize) + 2;
                if (startColumn < 0)
                    startColumn = 0;
                if (numColumns > columns)
                    numColumns = columns;
                if (startRow < 0)
                    startRow = 0;
                if (numRows > rows)
                    numRows = rows;
                // Velocity chases the distance itself, changing by 0.1 per update when following
                // and by 0.05 otherwise. The robot speeds up toward a far target until it hits the
                // cap and slows as the gap shrinks; at 2 pixels away, velocity settles near 2.
                float distanceX = desiredPosition.X - Position.X;
                if (following)
                {
                    if (Velocity.X < distanceX)
                        Velocity.X += 0.1f;
                    if (Velocity.X > distanceX)
                        Velocity.X -= 0.1f;
                }
                else
                {
                    if (Velocity.X < distanceX)
                        Velocity.X += 0.05f;
                    if (Velocity.X > distanceX)
                        Velocity.X -= 0.05f;
                }
                if (Velocity.X > 4.0)
                    Velocity.X = 4f;
                if (Velocity.X < -4.0)
                    Velocity.X = -4f;
                Position.X += Velocity.X;
                if (randomMoveForTimer > 0)
                    Position.X += randomMoveVelocity.X;
                // The X pass uses a 64x64 box centred on Position; tile values 1, 5 and 6 are
                // solid.
                Rectangle rectangle = new Rectangle((int) Position.X - 32, (int) Position.Y - 32, 64, 64);
                for (int index1 = startRow; index1 < numRows; ++index1)
                {
                    for (int index2 = startColumn; index2 < numColumns; ++index2)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[index1, index2] == 1 || Game1.CurrentLevel.Grid_Collision[index1, index2] == 5 || Game1.CurrentLevel.Grid_Collision[index1, index2] == 6)
                        {
                            Rectangle amIHere = new Rectangle(index2 * Game1.TileSize, index1 * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (rectangle.Intersects(amIHere))
                            {
                                // Approaching from the left puts the box flush with the tile's
                                // left edge, and from the right flush with its right edge. Facing
                                // that wall suppresses shooting for 100 ms, and horizontal speed
                                // is zeroed.
                                if (Position.X < index2 * Game1.TileSize)
                                {
                                    Position.X = index2 * Game1.TileSize - 32;
                                    if (direction == 1)
                                        dontShootTimer = 100f;
                                    Velocity.X = 0.0f;
                                }
                                else
                                {
                                    Position.X = index2 * Game1.TileSize + Game1.TileSize + 32;
                                    if (direction == -1)
                                        dontShootTimer = 100f;
                                    Velocity.X = 0.0f;
                                }
                            }
                        }
                    }
                }
                float distanceY = desiredPosition.Y - Position.Y;
                if (following)
                {
                    if (Velocity.Y < distanceY)
                        Velocity.Y += 0.1f;
                    if (Velocity.Y > distanceY)
                        Velocity.Y -= 0.1f;
                }
                else
                {
                    if (Velocity.Y < distanceY)
                        Velocity.Y += 0.05f;
                    if (Velocity.Y > distanceY)
                        Velocity.Y -= 0.05f;
                }
                if (Velocity.Y > 3.0)
                    Velocity.Y = 3f;
                if (Velocity.Y < -3.0)
                    Velocity.Y = -3f;
                Position.Y += offset.Y;
                Position.Y += Velocity.Y;
                if (randomMoveForTimer > 0)
                    Position.Y += randomMoveVelocity.Y;
                // The Y pass uses a taller box that reaches 42 below the centre and 32 above it.
                Rectangle amHere = new Rectangle((int) Position.X - 32, (int) Position.Y - 32, 64, 74);
                for (int index1 = startRow; index1 < numRows; ++index1)
                {
                    for (int index2 = startColumn; index2 < numColumns; ++index2)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[index1, index2] == 1 || Game1.CurrentLevel.Grid_Collision[index1, index2] == 5 || Game1.CurrentLevel.Grid_Collision[index1, index2] == 6)
                        {
                            Rectangle rectangle2 = new Rectangle(index2 * Game1.TileSize, index1 * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (amHere.Intersects(rectangle2))
                            {
                                // If the centre is below the tile's top, the box top is placed 64
                                // below that top; otherwise the box bottom lands on it. Velocity.Y
                                // is kept in both cases.
                                if (Position.Y > index1 * Game1.TileSize)
                                    Position.Y = index1 * Game1.TileSize + 64 + 32;
                                else
                                    Position.Y = index1 * Game1.TileSize - 32 - 10;
                            }
                        }
                    }
                }
            }
            else
                Position += randomMoveVelocity;
            // Facing the player is applied first, but any nonzero horizontal velocity then
            // overrides direction and sets the flip. At zero velocity, Se keeps its last value.
            if (following)
            {
                if (Game1.player.position.X > Position.X)
                    direction = 1;
                else
                    direction = -1;
            }
            if (Velocity.X > 0.0)
            {
                direction = 1;
                Se = SpriteEffects.None;
            }
            else if (Velocity.X < 0.0)
            {
                direction = -1;
                Se = SpriteEffects.FlipHorizontally;
            }
            base.Update(gameTime);
        }

        public override void Die()
        {
            Game1.Achievementer.CheckAchievment(9);
            Game1.GenerateCollectibles(Position, 5);
            Game1.white = Game1.RandomNumber.Next(30, 60);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeFrag", Position);
            // Ten giblets, pieces 10–19, are all thrown upward. The upper bounds are exclusive, so
            // Next(-4, -3) is always -4 and Next(-3, -2) is always -3; only X varies.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0.0f), new Vector2(Game1.RandomNumber.Next(-10, -5), Game1.RandomNumber.Next(-4, -3)), 36, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 10));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0.0f), new Vector2(Game1.RandomNumber.Next(5, 10), Game1.RandomNumber.Next(-4, -3)), 36, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 11));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0.0f), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-3, -2)), 36, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 12));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0.0f), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-4, -3)), 36, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 13));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0.0f), new Vector2(Game1.RandomNumber.Next(4, 6), Game1.RandomNumber.Next(-4, -3)), 36, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 14));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0.0f), new Vector2(Game1.RandomNumber.Next(4, 6), Game1.RandomNumber.Next(-4, -3)), 36, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 15));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0.0f), new Vector2(Game1.RandomNumber.Next(-3, 3), Game1.RandomNumber.Next(-4, -3)), 36, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 16));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0.0f), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-3, -2)), 12, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 17));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0.0f), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-3, -2)), 12, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 18));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0.0f), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-3, -2)), 12, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 19));
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The damage flash reads the same frame from DamageHeight pixels lower. Cells are 40
            // pixels, scaled 4x and centred on Position.
            if (DamageTimer > 0.0)
                spriteBatch.Draw(Game1.Texturer.helperBot_sprite, Position - new Vector2(0.0f), new Rectangle?(new Rectangle(Frame * 40, DamageHeight + Row * 40, 40, 40)), Color.White, 0.0f, new Vector2(20f), 4f, Se, Zdepth);
            else
                spriteBatch.Draw(Game1.Texturer.helperBot_sprite, Position - new Vector2(0.0f), new Rectangle?(new Rectangle(Frame * 40, Row * 40, 40, 40)), Color.White, 0.0f, new Vector2(20f), 4f, Se, Zdepth);
            // The 14x6 hover-jet cells are drawn from 28 left of and 28 below the centre.
            spriteBatch.Draw(Game1.Texturer.helperBot_hover, Position + new Vector2(-28f, 28f), new Rectangle?(new Rectangle(hoverFrame * 14, 0, 14, 6)), Color.White, 0.0f, Vector2.Zero, 4f, Se, Zdepth);
            // Lightning is drawn only in rows 0 and 1 during a burst. Each 57-pixel frame is 228
            // wide at 4x, so the -224 and -212 offsets put it on the facing side.
            if (Row == 0)
            {
                if (direction == 1)
                {
                    if (lightningFrame > -1)
                        spriteBatch.Draw(Game1.Texturer.helperBot_lightning, Position + new Vector2(-8f, -80f), new Rectangle?(new Rectangle(lightningFrame * 57, 0, 57, 37)), Color.White, 0.0f, Vector2.Zero, 4f, Se, Zdepth);
                }
                else if (lightningFrame > -1)
                    spriteBatch.Draw(Game1.Texturer.helperBot_lightning, Position + new Vector2(-224f, -80f), new Rectangle?(new Rectangle(lightningFrame * 57, 0, 57, 37)), Color.White, 0.0f, Vector2.Zero, 4f, Se, Zdepth);
            }
            else if (Row == 1)
            {
                if (direction == 1)
                {
                    if (lightningFrame > -1)
                        spriteBatch.Draw(Game1.Texturer.helperBot_lightning, Position + new Vector2(-20f, -80f), new Rectangle?(new Rectangle(lightningFrame * 57, 0, 57, 37)), Color.White, 0.0f, Vector2.Zero, 4f, Se, Zdepth);
                }
                else if (lightningFrame > -1)
                    spriteBatch.Draw(Game1.Texturer.helperBot_lightning, Position + new Vector2(-212f, -80f), new Rectangle?(new Rectangle(lightningFrame * 57, 0, 57, 37)), Color.White, 0.0f, Vector2.Zero, 4f, Se, Zdepth);
            }
            // In editor debug mode, a 64x64 square marks StartPosition, the wander anchor.
            if (!Game1.enemyEditor.debugging)
                return;
            spriteBatch.Draw(Game1.square, StartPosition - new Vector2(0.0f), new Rectangle?(new Rectangle(0, 0, 64, 64)), Color.White, 0.0f, new Vector2(0.0f), 1f, Se, Zdepth);
        }

        /// <summary>
        /// Draws the current body frame at the given point, without flip, damage flash, jets or
        /// lightning.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            spriteBatch.Draw(Game1.Texturer.helperBot_sprite, pos - new Vector2(0.0f), new Rectangle?(new Rectangle(Frame * 40, Row * 40, 40, 40)), Color.White, 0.0f, new Vector2(20f), 4f, SpriteEffects.None, Zdepth);
        }
    }
}
