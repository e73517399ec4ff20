/*
 * Runs an enemy made of a head that bounces diagonally off the level's solid tiles and beam doors,
 * trailed by a chain of body segments that follow its past path. Each movement step appends the
 * head position to a fixed 200-entry history and drops the oldest entry. Segments are read from
 * that history every 12 steps, so Update's hit tests and Draw use the same indexes, and both
 * shrink as TotalSegments falls. Projectiles that hit a segment drain its entry in healths;
 * emptying an entry blasts that spot and lowers TotalSegments. Once fewer than two segments
 * remain, Die destroys the whole snake.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;

namespace SYSAZA
{
    /// <summary>
    /// The head takes projectile damage through Health, but the snake only dies by losing segments.
    /// A Die call made while two or more segments remain just restores Health to 5.
    /// </summary>
    public class FireSnake : Enemy
    {
        /// <summary>
        /// Path history of the head. Index Count-1 holds the newest position and index 0 the
        /// oldest. The length is held at 200 so that fixed indexes such as 188 and 199 stay valid.
        /// </summary>
        List<Vector2> oldPositions = new List<Vector2>();
        /// <summary>
        /// Number of body segments still present. Update and Draw stop their segment loops above
        /// index 199 - TotalSegments*12, so lowering it shortens the visited range at the tail end.
        /// </summary>
        public int TotalSegments = 10;
        /// <summary>
        /// Milliseconds accumulated for the tail animation. It wraps to 0 past 240, and Draw
        /// divides it by 40 to pick a tail frame.
        /// </summary>
        int tailFrame = 0;
        /// <summary>
        /// Milliseconds accumulated for the body animation. It wraps past 420, and Draw divides it
        /// by 60 to get the first segment's frame.
        /// </summary>
        int bodyFrame = 0;
        /// <summary>
        /// Hit points for each segment, head end first. Entry n belongs to the n-th trail index the
        /// segment loop visits (188, 176, ...). Each entry starts at 1, so any projectile with
        /// Power 1 or more destroys a segment in one hit.
        /// </summary>
        List<int> healths = new List<int>();
        /// <summary>
        /// While positive, Update runs the staged break-up branch instead of movement and
        /// increments this counter every frame.
        /// </summary>
        int KillTimer = 0;
        int explodeTimer = 0;
        /// <summary>
        /// Movement steps still to run in one Update. Starting at 200 makes the first Update
        /// simulate 200 steps, so the segments start spread along a real path instead of stacked on
        /// the spawn point.
        /// </summary>
        int neverUpdated = 200;
        public FireSnake(Vector2 position)
        {
            Name = "FireSnake";

            Position = position;

            // Moves diagonally. Update in this class only negates these components on bounces, so
            // the snake keeps a 45-degree zigzag at 3 px per step on each axis.
            Velocity = new Vector2(3f, -3f);
            Size = new Vector2(64, 64);
            // Random depth from 60 to 69.99, so two snakes rarely share exactly one depth.
            Zdepth = 60f + Game1.RandomNumber.Next(1000) / 100f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/FireSnake/fire-Snake-32x32");

            StartPosition = position;
            direction = 1;
            Se = SpriteEffects.None;
            Health = 30;
            // Seeds the history with 200 copies of the spawn point, so every fixed index the loops
            // read exists before the first movement step.
            for (int i = 0; i < 200; i++)
            {
                oldPositions.Add(position);
            }
            // One hit point for each of the 10 segments. The count must match TotalSegments so the
            // segment loop's index stays inside healths.
            int v = 1;
            healths.Add(v);
            healths.Add(v);
            healths.Add(v);
            healths.Add(v);
            healths.Add(v);
            healths.Add(v);
            healths.Add(v);
            healths.Add(v);
            healths.Add(v);
            healths.Add(v);
        }

        public override void onCollision()
        {
            // Knocks the player away from the snake. If the snake is more than 32 px right of the
            // player's X, the push is -10 (left), otherwise +10, with -12 vertical in both cases.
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
            // Damages the head only while Health is positive. Health at or below zero does not end
            // the snake here, because death depends on TotalSegments.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 100f;
                Health-= projectile.Power;
                projectile.KillProjectile(0, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Break-up branch: while KillTimer runs, it replaces movement and segment hit tests
            // entirely.
            if (KillTimer > 0)
            {
                KillTimer++;
                // Every 10th frame, explodes segments from the head end backward.
                if (KillTimer % 10 == 0)
                {
                    // TotalSegments drops inside the loop, raising the lower bound by 12 on each
                    // pass. From 10 segments, the first pass visits 188, 176, 164, 152 and 140,
                    // then stops at 128 because the new bound is 139, so five segments go at once.
                    for (int i = oldPositions.Count - (4 * 3); i > 199 - (TotalSegments * 12); i -= (4*3))
                    {
                        Game1.explosions.Add(new Explosion_Enemy_NovaSmall(oldPositions[i] + new Vector2(0, 0)));
                        Game1.playSoundCue("explosion_grenadeFrag", oldPositions[i]);
                        TotalSegments--;

                        // For each destroyed segment, one giblet is passed 330 and six are passed
                        // 331. Each is thrown with a random sideways speed of -10 to 9.9 and an
                        // upward speed of -4 to -3.1.
                        Game1.giblets.Add(new Giblet(oldPositions[i] + new Vector2(0,0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 330));

                        Game1.giblets.Add(new Giblet(oldPositions[i] + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 331));
                        Game1.giblets.Add(new Giblet(oldPositions[i] + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 331));
                        Game1.giblets.Add(new Giblet(oldPositions[i] + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 331));
                        Game1.giblets.Add(new Giblet(oldPositions[i] + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 331));
                        Game1.giblets.Add(new Giblet(oldPositions[i] + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 331));
                        Game1.giblets.Add(new Giblet(oldPositions[i] + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 331));
                    }
                }

                // In this branch the snake is removed only once no segment is left.
                if (TotalSegments < 1)
                {
                    Alive = false;
                }
            }
            else
            {
                // Runs every pending movement step. All 200 catch-up steps on the first call reuse
                // this frame's elapsed time.
                while (neverUpdated > 0)
                {
                    neverUpdated--;

                    // The animation counters advance once per step, so the first call also
                    // advances them 200 times.
                    tailFrame += (int)gameTime.ElapsedGameTime.Milliseconds;

                    if (tailFrame > 4 * 60)
                        tailFrame = 0;

                    bodyFrame += (int)gameTime.ElapsedGameTime.Milliseconds;

                    if (bodyFrame > 7 * 60)
                        bodyFrame = 0;

                    Timer += (float)gameTime.ElapsedGameTime.Milliseconds;

                    // Every 80 ms, Frame advances only if it is already above 0. After a
                    // horizontal bounce sets it to 1, it steps to 2 and then to 3. At 3 it resets
                    // to 0 and the sprite is flipped to face the new X velocity.
                    if (Timer > (float)80)
                    {
                        Timer = 0;
                        if (Frame > 0)
                            Frame++;

                        if (Frame > 2)
                        {
                            Frame = 0;

                            if (Velocity.X < 0)
                            {
                                Se = SpriteEffects.FlipHorizontally;
                            }
                            else
                            {
                                Se = SpriteEffects.None;
                            }
                        }
                    }

                    // Y is moved and resolved before X, so each pass knows which axis caused a hit
                    // and which velocity component to flip.
                    Position.Y += Velocity.Y;

                    int maxTileY = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                    int maxTileX = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                    // Checks a window from 2 tiles before to 2 tiles after the tile holding the
                    // center, with exclusive upper bounds, clamped to the grid. The window is
                    // computed once, before the X move, and reused by the horizontal pass.
                    int tileX = (int)(Position.X / Game1.TileSize) - 2;
                    int tileMaxX = (int)(Position.X / Game1.TileSize) + 3;
                    int tileY = (int)(Position.Y / Game1.TileSize) - 2;
                    int tileMaxY = (int)(Position.Y / Game1.TileSize) + 3;

                    if (tileX < 0)
                        tileX = 0;

                    if (tileMaxX > maxTileX)
                        tileMaxX = maxTileX;

                    if (tileY < 0)
                        tileY = 0;

                    if (tileMaxY > maxTileY)
                        tileMaxY = maxTileY;

                    // Box of Size centered on Position.
                    Rectangle snakeRect = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);
                    Rectangle rectangle1;

                    bool verticalCollision = false;
                    bool horizontalCollision = false;

                    // Vertical.
                    for (int row = tileY; row < tileMaxY; row++)
                    {
                        for (int col = tileX; col < tileMaxX; col++)
                        {
                            // Grid values 1, 2, 5 and 6 block the snake; every other value lets it
                            // pass.
                            if (Game1.CurrentLevel.Grid_Collision[row, col] == 1 || Game1.CurrentLevel.Grid_Collision[row, col] == 2 || Game1.CurrentLevel.Grid_Collision[row, col] == 5 || Game1.CurrentLevel.Grid_Collision[row, col] == 6)
                            {
                                rectangle1 = new Rectangle(col * Game1.TileSize, row * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                                if (snakeRect.Intersects(rectangle1))
                                {
                                    // If the center is below the tile's top edge, the snake is
                                    // pushed to just under the tile, otherwise to just above it.
                                    // With 32 px tiles, a hit on row 10 with center Y 330 gives
                                    // 10*32 + 32 + 32 = 384.
                                    if (Position.Y > row * Game1.TileSize)
                                    {
                                        Position.Y = row * Game1.TileSize + Game1.TileSize + (int)Size.Y / 2;
                                    }
                                    else
                                    {
                                        Position.Y = row * Game1.TileSize - (int)Size.Y / 2;
                                    }

                                    verticalCollision = true;
                                }
                            }
                        }
                    }

                    // Rebuilt so the door checks use Y after the tile push-out.
                    snakeRect = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);

                    // Level Objects.
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        // Only beam doors block the snake. Their rectangle treats Position as the
                        // top-left corner, unlike the snake's centered box.
                        if (Game1.CurrentLevel.LevelObjects[i] is BeamDoor)
                        {
                            rectangle1 = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);

                            if (rectangle1.Intersects(snakeRect))
                            {
                                if (Position.Y > (int)Game1.CurrentLevel.LevelObjects[i].Position.Y)
                                {
                                    Position.Y = (int)Game1.CurrentLevel.LevelObjects[i].Position.Y + (int)Game1.CurrentLevel.LevelObjects[i].Size.Y + (int)Size.Y / 2;
                                }
                                else
                                {
                                    Position.Y = (int)Game1.CurrentLevel.LevelObjects[i].Position.Y - (int)Size.Y / 2;
                                }

                                verticalCollision = true;
                            }
                        }
                    }

                    // X moves only after Y is fully resolved against tiles and doors.
                    Position.X += Velocity.X;

                    snakeRect = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);

                    // Horizontal.
                    for (int row = tileY; row < tileMaxY; row++)
                    {
                        for (int col = tileX; col < tileMaxX; col++)
                        {
                            if (Game1.CurrentLevel.Grid_Collision[row, col] == 1 || Game1.CurrentLevel.Grid_Collision[row, col] == 2 || Game1.CurrentLevel.Grid_Collision[row, col] == 5 || Game1.CurrentLevel.Grid_Collision[row, col] == 6)
                            {
                                rectangle1 = new Rectangle(col * Game1.TileSize, row * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                                if (snakeRect.Intersects(rectangle1))
                                {
                                    // A center right of the tile's left edge is pushed to the
                                    // tile's right side; otherwise it is pushed to the left side.
                                    if (Position.X > col * Game1.TileSize)
                                    {
                                        Position.X = col * Game1.TileSize + Game1.TileSize + (int)Size.X / 2;
                                    }
                                    else
                                    {
                                        Position.X = col * Game1.TileSize - (int)Size.X / 2;
                                    }

                                    horizontalCollision = true;
                                }
                            }
                        }
                    }

                    // Rebuilt so the door checks use X after the tile push-out.
                    snakeRect = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);

                    // Level Objects.
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] is BeamDoor)
                        {
                            rectangle1 = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);

                            if (rectangle1.Intersects(snakeRect))
                            {
                                if (Position.X > (int)Game1.CurrentLevel.LevelObjects[i].Position.X)
                                {
                                    Position.X = (int)Game1.CurrentLevel.LevelObjects[i].Position.X + (int)Game1.CurrentLevel.LevelObjects[i].Size.X + (int)Size.X / 2;
                                }
                                else
                                {
                                    Position.X = (int)Game1.CurrentLevel.LevelObjects[i].Position.X - (int)Size.X / 2;
                                }

                                horizontalCollision = true;
                            }
                        }
                    }

                    // A hit on an axis reverses that axis, so the snake reflects off walls, floors
                    // and doors at unchanged speed.
                    if (verticalCollision)
                    {
                        Velocity.Y *= -1;
                    }
                    
                    if (horizontalCollision)
                    {
                        Velocity.X *= -1;

                        // Starts the turn animation that the Timer block advances and that ends by
                        // re-choosing the flip.
                        Frame = 1;
                        Timer = 0;
                    }

                    // Remove older positions, add in a new position.
                    oldPositions.Add(Position);
                    // Paired with the Add, this keeps the history at exactly 200 entries with the
                    // newest head position at index 199.
                    oldPositions.RemoveAt(0);
                }

                // After the catch-up the counter is 0. Holding it at 1 makes every later Update
                // run exactly one movement step.
                if (neverUpdated < 1)
                {
                    neverUpdated = 1; // Prevents overflow.
                }

                // Loop on a metal limb looking for a player to hit.
                Rectangle playerRect = Game1.player.GetRectangle();
                Rectangle metalLegRect;

                // Counts segments from the head end, addressing healths in the same order as the
                // trail indexes visited.
                int index = 0;
                // Visits every 12th history entry from 188 down, one per remaining segment. With
                // 10 segments that is 188, 176, ..., 80, the last value above 199 - 120 = 79.
                for (int i = oldPositions.Count - (4 * 3); i > 199 - (TotalSegments * 12); i -= (4 * 3))
                {
                    playerRect = Game1.player.GetRectangle();

                    // 32x32 hit box centered on the segment's trail point.
                    metalLegRect = new Rectangle((int)oldPositions[i].X - 16, (int)oldPositions[i].Y - 16, 32, 32);

                    if (metalLegRect.Intersects(playerRect))
                    {
                        // Same knockback rule as onCollision, with 2 damage per touching segment.
                        // Several overlapping segments can each call DamagePlayer in one frame.
                        if (oldPositions[i].X > Game1.player.position.X + 32)
                        {
                            Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
                        }
                        else
                        {
                            Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
                        }
                    }

                    // Impact grenades detonate when they touch a segment; playerRect is reused
                    // here as the grenade's 12x12 box.
                    for (int p = 0; p < Game1.allGrenades.Count; p++)
                    {
                        if (Game1.allGrenades[p] is Grenade_Impact)
                        {
                            playerRect = new Rectangle((int)Game1.allGrenades[p].Position.X - 6, (int)Game1.allGrenades[p].Position.Y - 6, 12, 12);

                            if (playerRect.Intersects(metalLegRect))
                            {
                                Game1.allGrenades[p].Blow();
                            }
                        }
                    }

                    for (int b = 0; b < Game1.allProjectiles.Count; b++)
                    {
                        // Only projectiles whose type name contains "_P_" can hurt segments, and
                        // only inside the camera view shrunk by 128 px on each side.
                        if (Game1.allProjectiles[b].GetType().ToString().Contains("_P_"))
                        {
                            if (Game1.allProjectiles[b].Position.X > Game1.Camera.ViewArea.Right - 128) { continue; }
                            if (Game1.allProjectiles[b].Position.X < Game1.Camera.ViewArea.Left + 128) { continue; }
                            if (Game1.allProjectiles[b].Position.Y > Game1.Camera.ViewArea.Bottom - 128) { continue; }
                            if (Game1.allProjectiles[b].Position.Y < Game1.Camera.ViewArea.Top + 128) { continue; }
                            if (Game1.allProjectiles[b] is Bullet_P_Rail) { continue; } // Rail bullets are ignored.

                            playerRect = new Rectangle((int)Game1.allProjectiles[b].Position.X - 6, (int)Game1.allProjectiles[b].Position.Y - 6, 12, 12);

                            if (metalLegRect.Intersects(playerRect) && index > -1)
                            {
                                // A live segment absorbs the projectile, which is killed at (-100,
                                // -100).
                                if (healths[index] > 0)
                                {
                                    healths[index] -= Game1.allProjectiles[b].Power;
                                    Game1.allProjectiles[b].KillProjectile(-100, -100);
                                }

                                // Destroying a segment removes its healths entry and lowers
                                // TotalSegments together. The loop's bound then rises by 12, so
                                // the number of entries stays equal to the number of trail indexes
                                // visited. Head Health is also set to 5.
                                if (healths[index] <= 0)
                                {
                                    this.Health = 5;
                                    healths.RemoveAt(index);

                                    Explosion_Enemy_NovaSmall temp = new Explosion_Enemy_NovaSmall(oldPositions[i] + new Vector2(0, 0));
                                    // The segment's blast carries bulletDamage 10.
                                    temp.bulletDamage = 10;
                                    Game1.explosions.Add(temp);
                                    Game1.playSoundCue("explosion_grenadeFrag", oldPositions[i]);
                                    Game1.allProjectiles[b].Alive = false;
                                    TotalSegments--;

                                    Game1.giblets.Add(new Giblet(oldPositions[i] + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 330));

                                    Game1.giblets.Add(new Giblet(oldPositions[i] + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 331));
                                    Game1.giblets.Add(new Giblet(oldPositions[i] + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 331));
                                    Game1.giblets.Add(new Giblet(oldPositions[i] + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 331));
                                    Game1.giblets.Add(new Giblet(oldPositions[i] + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 331));
                                    Game1.giblets.Add(new Giblet(oldPositions[i] + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 331));
                                    Game1.giblets.Add(new Giblet(oldPositions[i] + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 331));
                                    break; // Allow this bullet to delete another metal extension.
                                }
                            }
                        }
                    }
                    
                    index++;
                }
            }
            
            // Checked after either branch. With zero or one segment left, Die ends the snake.
            if (TotalSegments < 2)
                Die();

            base.Update(gameTime);
        }

        public override void Die()
        {
            // With fewer than two segments left, the snake is destroyed with one blast and ten
            // giblets at the head, passed 340 to 349. Otherwise the call is absorbed by resetting
            // head Health to 5.
            if (TotalSegments < 2)
            {
                Alive = false;
                Game1.explosions.Add(new Explosion_Enemy_NovaSmall(Position));
                Game1.playSoundCue("explosion_grenadeFrag", Position);

                for (int i = 0; i < 10; i++)
                {
                    Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 340 + i));
                }
            }
            else
            {
                Health = 5;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The head is drawn at the newest trail point from row 32 of the sheet, with the
            // column chosen by Frame, so the turn animation shows here.
            spriteBatch.Draw(Sprite, new Vector2((int)oldPositions[oldPositions.Count - 1].X, (int)oldPositions[oldPositions.Count - 1].Y), new Rectangle(Frame * 32, 32, 32, 32), Color.White, 0f, new Vector2(32 / 2, 32 / 2), Game1.SpriteScale, Se, Zdepth);

            // Each following segment takes the next frame and wraps after 6, so the animation
            // ripples down the body.
            int bodyIndex = bodyFrame / 60;
            Vector2 lastBody = Vector2.Zero;

            // Uses the same trail indexes as the hit-test loop (4*47 = 188, stepping by 12), so
            // drawn segments and hit boxes coincide. Depth falls as i rises: index 188 draws at
            // Zdepth - 1.88 and index 80 at Zdepth - 0.8.
            for (int i = (4 * 47); i > 199 - (TotalSegments * 12); i-=12)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)oldPositions[i].X, (int)oldPositions[i].Y), new Rectangle(bodyIndex * 32, 0, 32, 32), Color.White, 0f, new Vector2(32 / 2, 32 / 2), 4, SpriteEffects.None, Zdepth - (i/100f));
                bodyIndex++;
                if (bodyIndex > 6)
                    bodyIndex = 0;

                // Ends holding the last segment drawn, which is the tail-most one.
                lastBody = new Vector2((int)oldPositions[i].X, (int)oldPositions[i].Y);
            }

            // Tail.
            if (TotalSegments > 0)
            {
                // 200 - TotalSegments*12 is the trail point of the last segment (80 with 10
                // segments). Comparing it with the point two steps newer shows whether the tail
                // moves right, and the tail is drawn 24 px behind the last segment, facing that
                // way.
                if (oldPositions[200 - (TotalSegments * 12) + 2].X > oldPositions[200 - (TotalSegments * 12)].X)
                {
                    // tailFrame / 40 picks a frame from the row at y 64.
                    spriteBatch.Draw(Sprite, lastBody - new Vector2(24, 0), new Rectangle(tailFrame / 40 * 32, 64, 32, 32), Color.White, 0f, new Vector2(32 / 2, 32 / 2), Game1.SpriteScale, SpriteEffects.None, Zdepth - 0.03f);
                }
                else
                {
                    spriteBatch.Draw(Sprite, lastBody + new Vector2(24, 0), new Rectangle(tailFrame / 40 * 32, 64, 32, 32), Color.White, 0f, new Vector2(32 / 2, 32 / 2), Game1.SpriteScale, SpriteEffects.FlipHorizontally, Zdepth - 0.03f);
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Draws only the first head frame at the given point and reads no trail history.
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 32, 32, 32), Color.White, 0f, new Vector2(32 / 2, 32 / 2), Game1.SpriteScale, SpriteEffects.None, Zdepth);
        }
    }
}
