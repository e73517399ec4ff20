/*
 * Defines a game's blast effects, a collectible pickup, and three projectile types, all sharing
 * state through static members of Game1 such as CurrentLevel, allProjectiles, explosions and
 * giblets. Explosion is the base for blast effects: its PlayerCausedExplosion damages or kills
 * enemies inside a box, and on frame 2 it also sets off barrels, grenade blocks and beam-door
 * triggers. Explosion_NovaSmall fires a ring of enemy bullets on its first frame step and then
 * expires. Collectible falls under gravity, resolves collisions against the tile grid and grenade
 * blocks one axis at a time, then bobs in place once landed and blinks out as its lifetime counter
 * runs down. Bullet_P_Mortar arcs and bursts into five smaller shells, Bullet_E_FloorCanon is a
 * heavy falling shot, and Bullet_P_Boomerang flies out, slows, then homes back to the player.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace SYSAZA
{
    /// <summary>
    /// Base blast effect holding position, frame timing, a liveness flag and a draw depth;
    /// subclasses supply the animation in Update and the rendering in Draw.
    /// </summary>
    public class Explosion
    {
        public Vector2 Position;
        public float Timer;
        public int Frame;
        /// <summary>
        /// Starts true; a subclass's Update clears it once its animation finishes, as
        /// Explosion_NovaSmall does after frame 11.
        /// </summary>
        public bool Alive = true;
        /// <summary>
        /// Random per instance so overlapping blasts sort differently: Next(60, 80) gives 60–79 and
        /// Next(1000)/1000f adds 0.000–0.999, so the depth lies between 60 and 79.999.
        /// </summary>
        public float Zdepth = (Game1.RandomNumber.Next(60, 80) + Game1.RandomNumber.Next(1000) / 1000f);

        /// <summary>
        /// Does nothing beyond the field initialisers, so each new instance draws its random Zdepth
        /// here.
        /// </summary>
        public Explosion()
            : base()
        {

        }

        /// <summary>
        /// The base explosion has no animation; Frame and Timer stay at zero and Alive stays true
        /// unless a subclass overrides this.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
        
        }

        /// <summary>
        /// The base explosion draws nothing; rendering belongs to subclasses.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch)
        {
         
        }

        /// <summary>
        /// Applies a blast box in world pixels to the current level. Enemies are checked on every
        /// call, so repeated calls while the box overlaps an enemy apply the effect again. Level
        /// objects are only checked when the caller passes frame 2.
        /// </summary>
        public virtual void PlayerCausedExplosion(Rectangle explosionRect, int frame)
        {
            //ENEMIES
            for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
            {
                // Enemy box uses Position as its top-left corner and Size as width and height,
                // both truncated to int.
                Rectangle enemyRect = new Rectangle(
                    (int)Game1.CurrentLevel.Enemies[i].Position.X,
                    (int)Game1.CurrentLevel.Enemies[i].Position.Y,
                    (int)Game1.CurrentLevel.Enemies[i].Size.X,
                    (int)Game1.CurrentLevel.Enemies[i].Size.Y);

                // An enemy counts as hit when its box overlaps the blast box or lies inside it.
                if (explosionRect.Intersects(enemyRect) || explosionRect.Contains(enemyRect))
                {
                    // The type tests form one else-if chain, so only the first matching branch
                    // runs; an enemy type that derives from one earlier in the chain takes that
                    // earlier branch. Types not listed are left unchanged.
                    if (Game1.CurrentLevel.Enemies[i] is BasicSlime)
                    {
                        // A BasicSlime whose Row is 1 is left untouched by the blast.
                        if (Game1.CurrentLevel.Enemies[i].Row != 1)
                        {
                            // Resets the slime's animation to frame 0 of row 0 before setting
                            // Health below zero.
                            Game1.CurrentLevel.Enemies[i].Frame = 0;
                            Game1.CurrentLevel.Enemies[i].Row = 0;
                            Game1.CurrentLevel.Enemies[i].Health = -1;
                        }
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is BouncingSlime)
                    {
                        // Most enemy types are killed outright by setting Health to 0 rather than
                        // subtracting damage.
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is LightningRobot)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is WallBot)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is SweeperBot)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is SlimeBat)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is SlimeSkeleton)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is WallCanon)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is SlimeGuard)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is EnforcerBot)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is MovingWall)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is ShieldBot)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                      else if (Game1.CurrentLevel.Enemies[i] is FloorCanon)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is ChargeShotBot)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is LaserEye)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is OctoBot)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }

                    else if (Game1.CurrentLevel.Enemies[i] is Mortar)
                    {
                        // Mortar alone is given Health -9 instead of 0.
                        Game1.CurrentLevel.Enemies[i].Health = -9;
                    }

                    else if (Game1.CurrentLevel.Enemies[i] is Bunker)
                    {
                        // Bunker is the only type that takes partial damage: 20 per call, e.g.
                        // Health 50 becomes 30, then 10, then -10 over three overlapping calls.
                        Game1.CurrentLevel.Enemies[i].Health = Game1.CurrentLevel.Enemies[i].Health - 20;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is RotatingCanon)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is SlimeGuardShield)
                    {
                        Game1.CurrentLevel.Enemies[i].Health =0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is Tank || Game1.CurrentLevel.Enemies[i] is RedTank)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is DroneBot)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is DroneBotMini)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is CutterBot)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is SlimeGuardParachute)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is JellyFish)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is BoltShooter)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is SineWaveTripod)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is SmashNShoot)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is Helicopter)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                    else if (Game1.CurrentLevel.Enemies[i] is BeeHive)
                    {
                        Game1.CurrentLevel.Enemies[i].Health = 0;
                    }
                }
            }

            // Level objects react only on the call whose frame argument equals 2.
            if (frame == 2)
            {

                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    // Objects already dead are skipped, so a barrel or block that has died is not
                    // set off again.
                    if (Game1.CurrentLevel.LevelObjects[i].Alive == true)
                    {
                        // Despite its name this box belongs to the level object, built from its
                        // top-left Position and Size.
                        Rectangle enemyRect = new Rectangle(
                     (int)Game1.CurrentLevel.LevelObjects[i].Position.X,
                     (int)Game1.CurrentLevel.LevelObjects[i].Position.Y,
                     (int)Game1.CurrentLevel.LevelObjects[i].Size.X,
                     (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);

                        if (explosionRect.Intersects(enemyRect) || explosionRect.Contains(enemyRect))
                        {
                            // Barrels and grenade blocks are destroyed through their own Die
                            // methods, cast from the list's base type.
                            if (Game1.CurrentLevel.LevelObjects[i] is ExplodingBarrel)
                            {
                                {
                                    ((ExplodingBarrel)Game1.CurrentLevel.LevelObjects[i]).Die();
                                }
                            }
                            else if (Game1.CurrentLevel.LevelObjects[i] is GrenadeBlock)
                            {
                                {
                                    ((GrenadeBlock)Game1.CurrentLevel.LevelObjects[i]).Die();
                                }
                            }
                            else if (Game1.CurrentLevel.LevelObjects[i] is BeamDoorTrigger)
                            {

                                {
                                    // A beam-door trigger is handled by passing a newly
                                    // constructed Projectile to its projectile-hit handler, so the
                                    // blast reaches it through the same path a shot would.
                                    Game1.CurrentLevel.LevelObjects[i].ProjectileCollision(new Projectile());
                                }
                            }
                        }
                    }
                }
            }
        }


    }

    //Nova small
    public class Explosion_NovaSmall : Explosion
    {
        /// <summary>
        /// Only the position is set; depth comes from the base initialiser.
        /// </summary>
        public Explosion_NovaSmall(Vector2 position)
            : base()
        {
            Position = position;

        }

        /// <summary>
        /// Steps the animation on a fixed time threshold and spawns the bullet ring once.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Accumulates whole milliseconds of elapsed game time.
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            // A frame advances once more than 55 ms has built up; resetting to 0 discards the
            // remainder, so at 16 ms per update a step takes four updates (64 ms).
            if (Timer > 55)
            {
                Frame++;
                Timer = 0;

                // True only on the first frame step, so the ring is fired once per nova.
                if (Frame == 1 || Frame == 1)
                {
                    // Walks the angle around one full turn in steps of π/4, sending bullets out at
                    // 45° intervals.
                    for (float i = 0; i < 6.2831853071795862f; i += 0.785398177f)
                    {
                        // The direction (sin i, -cos i) starts straight up at i = 0 (screen Y
                        // grows downward) and turns clockwise, e.g. i = π/2 gives (1, 0), to the
                        // right; each bullet moves at speed 6.
                        Game1.allProjectiles.Add(new Bullet_E_WhiteSmall(Position, new Vector2((float)Math.Sin((double)i), -(float)Math.Cos((double)i)) * 6f));
                    }
                }

                // The nova expires on its twelfth frame step, a little over 12 × 55 ms after
                // creation.
                if (Frame > 11)
                {
                    Alive = false;
                }
            }
        }

        /// <summary>
        /// The nova itself is invisible; only the bullets it spawns are seen.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
        }
    }

    /// <summary>
    /// Pickup that drops with gravity, bounces, settles on solid ground, then bobs and eventually
    /// blinks away.
    /// </summary>
    public class Collectible
    {

        /// <summary>
        /// position is the centre of the collision box, which is built from it minus half the width
        /// and height.
        /// </summary>
        public Vector2 position, velocity;
        /// <summary>
        /// width and height come from size in the constructor; type is the sprite-sheet column and
        /// size the row used in Draw.
        /// </summary>
        public int width, height, type, size;
        /// <summary>
        /// Set once the pickup comes to rest on a tile or grenade block; from then on Update only
        /// bobs it. Nothing here clears it.
        /// </summary>
        public bool stop;

        /// <summary>
        /// Milliseconds since the last type toggle.
        /// </summary>
        float timer;
        /// <summary>
        /// Overwritten with a random depth in the constructor.
        /// </summary>
        public float zDepth = 68.01f;
        public bool alive = true;
        /// <summary>
        /// Random start phase (0–119) so neighbouring pickups do not bob in step.
        /// </summary>
        float velTimer = Game1.RandomNumber.Next(0, 120);

        /// <summary>
        /// Draw-only offset that produces the bob; it does not move position.
        /// </summary>
        Vector2 offset = new Vector2(0f, 0f);

        /// <summary>
        /// Lifetime counter lowered once per Update; it also sets the draw alpha, where Color
        /// clamps anything above 255, so the pickup is fully opaque until it drops below 256.
        /// </summary>
        int alpha = 400;

        
        
        /// <summary>
        /// The box is 72, 48 or 32 pixels square for size 0, 1 or 2; any other size leaves width
        /// and height at 0.
        /// </summary>
        public Collectible(Vector2 position, Vector2 velocity, int size, int type, float zdepth)
        {
            this.position = position;
            this.velocity = velocity;
            this.type = type;
            this.size = size;

            if (size == 0)
            {
                width = 72;
                height = 72;
            }

            else if (size == 1)
            {
                width = 48;
                height = 48;
            }

            else if (size == 2)
            {
                width = 32;
                height = 32;
            }
            // Draw depth between 50 and 69.99.
            zDepth = (Game1.RandomNumber.Next(50, 70) + Game1.RandomNumber.Next(100) / 100f);
        }

        /// <summary>
        /// Runs lifetime, sprite toggling, and either falling physics or bobbing, depending on
        /// stop.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Counts per update rather than per millisecond, so lifetime depends on update rate:
            // 400 updates, e.g. about 6.7 s at 60 updates per second.
            if (alpha > 0)
            {
                alpha--;
            }
            else
            {
                alive = false;
            }

            timer += gameTime.ElapsedGameTime.Milliseconds;

            // Every 200 ms or so the sprite column flips between a pair: even types 0, 2, 4 and 6
            // step up by one and all others step down, giving the pairs 0↔1, 2↔3, 4↔5 and 6↔7.
            if (timer > 200)
            {
                timer = 0;

                if (type == 0)
                {
                    type++;
                }
                else if (type == 2)
                {
                    type++;
                }
                else if (type == 4)
                {
                    type++;
                }
                else if (type == 6)
                {
                    type++;
                }
                else
                {
                    type--;
                }
            }

            // Airborne physics: friction, gravity, then X and Y movement resolved separately
            // against tiles and grenade blocks.
            if (stop == false)
            {
                // Horizontal speed is pulled toward zero by 0.05 per update.
                if (velocity.X > 0)
                {
                    velocity.X -= 0.05f;
                }

                if (velocity.X < 0)
                {
                    velocity.X += 0.05f;
                }

                // Gravity adds 0.5 per update until the fall speed reaches at least 15.
                if (velocity.Y < 15f)
                {
                    velocity.Y += 0.5f;
                }


                // The collision grid is indexed [row, column].
                int GridHeight = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int GridWidth = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                // Tile window around the centre, one tile either side (right and bottom are
                // exclusive), clamped to the grid; e.g. with a tile size of 64 and X = 200 the
                // centre column is 3 and columns 2–4 are scanned. The window is computed before
                // the move.
                int left = (int)(position.X / Game1.TileSize) - 1;
                int right = (int)(position.X / Game1.TileSize) + 2;
                int top = (int)(position.Y / Game1.TileSize) - 1;
                int bottom = (int)(position.Y / Game1.TileSize) + 2;

                if (left < 0)
                {
                    left = 0;
                }

                if (right > GridWidth)
                {
                    right = GridWidth;
                }

                if (top < 0)
                {
                    top = 0;
                }

                if (bottom > GridHeight)
                {
                    bottom = GridHeight;
                }


                // X is moved and resolved before Y so a wall hit does not cancel a landing.
                position.X = position.X + velocity.X;

                // Box centred on the new position.
                Rectangle playerRect = new Rectangle((int)(position.X - (width / 2)),
                (int)(position.Y - (height / 2)), width, height);

                for (int y = top; y < bottom; y++)
                {
                    for (int x = left; x < right; x++)
                    {
                        // The horizontal pass treats only type-1 tiles as walls; type-2 tiles are
                        // ignored sideways.
                        if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                        {
                            Rectangle TileRect = new Rectangle(
                                x * Game1.TileSize,
                                y * Game1.TileSize,
                                Game1.TileSize, Game1.TileSize);

                            if (playerRect.Intersects(TileRect) || TileRect.Contains(playerRect))
                            {
                                // The side is chosen by whether the centre is past the tile's left
                                // edge plus 32. The pickup is pushed out by its full width and
                                // bounces back at half speed, e.g. velocity 4 becomes -2.
                                if (position.X > (int)TileRect.X + 32)
                                {
                                    position.X = TileRect.X + Game1.TileSize + width;
                                    velocity.X = velocity.X * -0.5f;
                                }
                                else
                                {
                                    position.X = TileRect.X - width;
                                    velocity.X = velocity.X * -0.5f;
                                }
                                // Leaves only the column loop; later rows can still push the
                                // pickup again.
                                break;
                            }
                        }
                    }
                }



                // Grenade blocks act as walls too, with the side chosen by the centre against the
                // block's left edge plus 16; the first block hit ends the scan.
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is GrenadeBlock)
                    {
                        Rectangle levelObjectRect = new Rectangle(
                    (int)Game1.CurrentLevel.LevelObjects[i].Position.X,
                    (int)Game1.CurrentLevel.LevelObjects[i].Position.Y,
                    (int)Game1.CurrentLevel.LevelObjects[i].Size.X,
                    (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);

                        if (levelObjectRect.Intersects(playerRect))
                        {
                            if (position.X > (int)Game1.CurrentLevel.LevelObjects[i].Position.X + 16)
                            {
                                position.X = (int)Game1.CurrentLevel.LevelObjects[i].Position.X + (int)Game1.CurrentLevel.LevelObjects[i].Size.X + width;
                                velocity.X = velocity.X * -0.5f;
                                break;
                            }
                            else
                            {
                                position.X = (int)Game1.CurrentLevel.LevelObjects[i].Position.X - width;
                                velocity.X = velocity.X * -0.5f;
                                break;
                            }
                        }
                    }
                }



                // Vertical move, with the box rebuilt at the new position before testing.
                position.Y = position.Y + (velocity.Y);

                playerRect = new Rectangle((int)(position.X - (width / 2)),
                    (int)(position.Y - (height / 2)), width, height);


                for (int y = top; y < bottom; y++)
                {
                    // A type-2 tile only counts when the cell above it is empty (0), so it is
                    // treated as a surface only from above; in row 0 nothing is above it.
                    for (int x = left; x < right; x++)
                    {
                        // A type-2 tile only counts when the cell above it is empty (0), so it is
                        // treated as a surface only from above; in row 0 nothing is above it.
                        if (Game1.CurrentLevel.Grid_Collision[y, x] == 1 || (Game1.CurrentLevel.Grid_Collision[y, x] == 2 && (y == 0 || Game1.CurrentLevel.Grid_Collision[y - 1, x] == 0)))
                        {
                            Rectangle TileRect = new Rectangle(
                                x * Game1.TileSize,
                                y * Game1.TileSize,
                                Game1.TileSize, Game1.TileSize);

                            if (playerRect.Intersects(TileRect) || TileRect.Contains(playerRect))
                            {
                                // Slow contact (downward speed under 4, or moving up) either hits
                                // a ceiling or settles; faster contact bounces.
                                if (velocity.Y < 4f)
                                {
                                    // A centre more than 32 below the tile top means the tile is
                                    // above, so the pickup is pushed below it and vertical speed
                                    // is cleared.
                                    if (position.Y > (int)TileRect.Y + 32)
                                    {
                                        position.Y = TileRect.Y + Game1.TileSize + height;
                                        velocity.Y = 0;
                                        break;
                                    }
                                    else
                                    {
                                        velocity.Y = 0;
                                        // Landing places the centre half a height above the tile
                                        // top, so the bottom edge rests on it, and ends the
                                        // physics by setting stop.
                                        position.Y = TileRect.Y - height / 2;
                                        stop = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (position.Y - 0 > (int)TileRect.Y + 32)
                                    {
                                        position.Y = TileRect.Y + Game1.TileSize + height;
                                        velocity.Y = 0;
                                        break;
                                    }
                                    else
                                    {
                                        // A fast landing bounces up at speed 2 without stopping.
                                        // E.g. a drop at 6 bounces at -2 and the later return at
                                        // well under 4 settles it.
                                        velocity.Y = -2f;
                                        position.Y = TileRect.Y - height / 2;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }


                // Grenade blocks as floors and ceilings: a centre more than 16 below the block top
                // pushes the pickup underneath; otherwise it lands on top and stops, with no
                // bounce.
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is GrenadeBlock)
                    {
                        Rectangle levelObjectRect = new Rectangle(
                    (int)Game1.CurrentLevel.LevelObjects[i].Position.X,
                    (int)Game1.CurrentLevel.LevelObjects[i].Position.Y,
                    (int)Game1.CurrentLevel.LevelObjects[i].Size.X,
                    (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);

                        if (levelObjectRect.Intersects(playerRect))
                        {

                            if (position.Y > (int)Game1.CurrentLevel.LevelObjects[i].Position.Y + 16)
                            {
                                position.Y = (int)Game1.CurrentLevel.LevelObjects[i].Position.Y + (int)Game1.CurrentLevel.LevelObjects[i].Size.Y + height;
                                velocity.Y = 0;
                                break;
                            }
                            else
                            {
                                position.Y = (int)Game1.CurrentLevel.LevelObjects[i].Position.Y - height;
                                velocity.Y = 0;
                                stop = true;
                                break;
                            }
                        }
                    }
                }
            }
            else if(stop == true)
            {
                // Counts updates through a 0–120 cycle.
                velTimer ++;

                if (velTimer > 120f)
                {
                    velTimer = 0;
                }

                // The offset moves by 0.05 per update, down for the upper half of the cycle and up
                // for the lower, about 3 pixels each way over 60 updates.
                if (velTimer > 60f)
                {
                    offset = offset + new Vector2(0f, 0.05f);
                }
                else
                {
                    offset = offset - new Vector2(0f, 0.05f);
                }

            }
        }

        /// <summary>
        /// Blinks as the counter runs out: it is drawn for alpha 1–14, 26–39, 51–64 and 76–499 and
        /// hidden in the gaps between, so flicker begins once alpha falls to 75.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            if ((alpha > 0 && alpha < 15) || (alpha > 25 && alpha < 40) || (alpha > 50 && alpha < 65) || (alpha > 75 && alpha < 500))
            {
                // Source cell is 18×18 at column type and row size, drawn centred (origin 9,9) and
                // scaled 4×, so it appears 72 pixels square on screen.
                spriteBatch.Draw(Game1.Texturer.collectables, position + offset, new Rectangle(type * 18, size * 18, 18, 18), new Color(255, 255, 255, alpha), 0f, new Vector2(9f, 9f), 4f, SpriteEffects.None, zDepth);
            }
        }
    }

    /// <summary>
    /// Shell that arcs under gravity and bursts in the air into five smaller shells.
    /// </summary>
    internal class Bullet_P_Mortar : Projectile
    {
        public Bullet_P_Mortar(Vector2 position, Vector2 velocity)
            : base()
        {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/Mortar/motar-shell-6x6");
            // Depth just below 69, between 68.01 and 69.
            Zdepth = (69 - (Game1.RandomNumber.Next(100) / 100.0f));
        }

        /// <summary>
        /// The tile coordinates passed in are ignored; the shell leaves particles and a small
        /// blast, dies, and releases five Bullet_P_InsideMortar shells from its position.
        /// </summary>
        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;

            // The five fragments fan upward with velocities (-3,-4), (0,-2), (3,-4), (5,-3) and
            // (-5,-3), each drawn 0.10–0.99 below the parent's depth.
            Bullet_P_InsideMortar b = new Bullet_P_InsideMortar(Position + new Vector2(0, 0f), new Vector2(-3f, -4));
            b.Zdepth = Zdepth - Game1.RandomNumber.Next(10, 100) / 100.0f;
            Game1.allProjectiles.Add(b);

            b = new Bullet_P_InsideMortar(Position + new Vector2(0, 0f), new Vector2(0f, -2f));
            b.Zdepth = Zdepth - Game1.RandomNumber.Next(10, 100) / 100.0f;
            Game1.allProjectiles.Add(b);

            b = new Bullet_P_InsideMortar(Position + new Vector2(0, 0f), new Vector2(3f, -4f));
            b.Zdepth = Zdepth - Game1.RandomNumber.Next(10, 100) / 100.0f;
            Game1.allProjectiles.Add(b);

            b = new Bullet_P_InsideMortar(Position + new Vector2(0, 0f), new Vector2(5f, -3f));
            b.Zdepth = Zdepth - Game1.RandomNumber.Next(10, 100) / 100.0f;
            Game1.allProjectiles.Add(b);

            b = new Bullet_P_InsideMortar(Position + new Vector2(0, 0f), new Vector2(-5f, -3f));
            b.Zdepth = Zdepth - Game1.RandomNumber.Next(10, 100) / 100.0f;
            Game1.allProjectiles.Add(b);
        }

        /// <summary>
        /// Applies motion, gravity and drag, then checks doors, enemies, tiles and its own fall
        /// speed.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            Position += Velocity;

            // Gravity of 0.2 per update, applied only while vertical speed is under 3.
            if (Velocity.Y < 3)
            {
                Velocity.Y += 0.2f;
            }

            // Horizontal drag of 0.02 per update toward zero.
            if (Velocity.X > 0)
            {
                Velocity.X -= 0.02f;
            }

            if (Velocity.X < 0)
            {
                Velocity.X += 0.02f;
            }

            //lvlobject
            Rectangle projectileRect = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);

            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                // A PillarDoor only blocks the shell while ON, using a fixed 64-pixel width and
                // the door's height.
                if (Game1.CurrentLevel.LevelObjects[i] is PillarDoor)
                {
                    if (((PillarDoor)Game1.CurrentLevel.LevelObjects[i]).ON)
                    {
                        Rectangle rectangle1 = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, 64, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);

                        if (projectileRect.Intersects(rectangle1))
                        {
                            KillProjectile(0, 0);
                            Game1.playSoundCue("bulletDeflect", Position);
                        }
                    }
                }
            }

            EnemyUpdate();
            GridCollision();

            // The shell detonates once it is falling faster than 2, i.e. soon after its peak;
            // launched at -4 it climbs about 20 updates and bursts roughly 10 updates into the
            // descent.
            if (Velocity.Y > 2f)
            {
                KillProjectile(0, 0);
            }
        }

        /// <summary>
        /// The sprite mirrors when moving left and is drawn at integer pixel positions, scaled 4×.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            SpriteEffects e = SpriteEffects.None;

            if (Velocity.X < 0)
            {
                e = SpriteEffects.FlipHorizontally;
            }

            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), null, Color.White, 0, new Vector2(4, 4), 4, e, Zdepth);
        }
    }

    /// <summary>
    /// Enemy shell that drops under stronger gravity, up to a fall speed of 9.
    /// </summary>
    internal class Bullet_E_FloorCanon : Projectile
    {
        public Bullet_E_FloorCanon(Vector2 position, Vector2 velocity)
            : base()
        {
            Position = position;
            // Power 5 for this shot.
            Power = 5;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/FloorCanon/bullet-14x14");
            Zdepth = (69 - (Game1.RandomNumber.Next(100) / 100.0f));
        }

        /// <summary>
        /// Ends in particles and a small blast, with no fragments.
        /// </summary>
        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
        }

        public override void Update(GameTime gameTime)
        {
            Position += Velocity;

            if (Velocity.Y < 9)
            {
                Velocity.Y += 0.3f;
            }

            // Frame toggles between 0 and 1 every 55 ms or so.
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (Timer > 55)
            {
                Timer = 0;
                Frame++;

                if(Frame > 1)
                {
                    Frame = 0;
                }
            }

            EnemyUpdate();
            GridCollision();
        }

        /// <summary>
        /// Always draws the first 14×14 cell, centred and scaled 4×, whatever the value of Frame.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(0, 0, 14, 14), Color.White, 0, new Vector2(7, 7), 4, SpriteEffects.None, Zdepth);
        }
    }

    /// <summary>
    /// Player projectile that flies out, brakes, then steers back to the player.
    /// </summary>
    internal class Bullet_P_Boomerang : Projectile
    {
        /// <summary>
        /// Milliseconds counted double; the outbound phase lasts until this reaches 1000, about 500
        /// ms of game time.
        /// </summary>
        float waitBeforeSlowdown = 0;
        /// <summary>
        /// Takes the negated horizontal velocity on the first update where it is still zero.
        /// </summary>
        float reverseX = 0;
        int startY;

        public Bullet_P_Boomerang(Vector2 position, Vector2 velocity)
            : base()
        {
            Position = position;
            startY = (int)position.Y;
            Velocity = velocity;
            Zdepth = (69 - (Game1.RandomNumber.Next(100) / 100.0f));
            Width = 16;
            Height = 16;
            Power = 1;
        }

        /// <summary>
        /// Empty on purpose for this type: any call to KillProjectile leaves the boomerang alive.
        /// It ends through KillProjectileThis or by reaching the player.
        /// </summary>
        public override void KillProjectile(int x, int y)
        { 
           
        }

        /// <summary>
        /// Kills the boomerang and throws a Giblet backward at half its horizontal speed with a
        /// random upward speed of 3.1–4.0, at a random depth of 52–69.999.
        /// </summary>
        public void KillProjectileThis(int x, int y)
        {
            Alive = false;
            Game1.giblets.Add(new Giblet(Position, new Vector2(-Velocity.X / 2f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Velocity.X, Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 88));
        }

        /// <summary>
        /// Position advances by twice the velocity each update, so speeds below are per half-step.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            Position += Velocity * 2f;

            Timer += gameTime.ElapsedGameTime.Milliseconds;

            // Spin animation over frames 0–3, one step per 50 ms or so.
            if (Timer > 50)
            {
                Timer = 0;
                Frame++;

                if (Frame > 3)
                {
                    Frame = 0;
                }
            }

            // Outbound phase: X speed loses 0.2 per update toward zero while Y speed is untouched;
            // e.g. at 16 ms per update the phase lasts 32 updates and a start speed of 6 reaches
            // zero after 30.
            if (waitBeforeSlowdown < 1000)
            {
                waitBeforeSlowdown += gameTime.ElapsedGameTime.Milliseconds * 2f;

                if (reverseX == 0)
                {
                    reverseX = Velocity.X * -1f;
                }

                if (Velocity.X > 0)
                {
                    Velocity.X -= 0.2f;
                }

                if (Velocity.X < 0)
                {
                    Velocity.X += 0.2f;
                }
            }
            else
            {
                // Return phase: each axis accelerates 0.5 toward the player. If the bullet is
                // right of the player but already at -5 or faster, the else branch nudges it back
                // by 0.5, which keeps speed near the ±5 limit.
                if (Position.X > Game1.player.position.X && Velocity.X >= -5f)
                {
                    Velocity.X -= 0.5f;
                }
                else if (Velocity.X <= 5f)
                {
                    Velocity.X += 0.5f;
                }

                if (Position.Y > Game1.player.position.Y && Velocity.Y > -5)
                {
                    Velocity.Y -= 0.5f;
                }
                else if (Velocity.Y < 5)
                {
                    Velocity.Y += 0.5f;
                }

                // Touching the player removes the boomerang with no giblet; this check runs only
                // in the return phase.
                Rectangle player = Game1.player.GetRectangle();
                Rectangle projectileRect = new Rectangle((int)Position.X - 6, (int)Position.Y - 6, 12, 12);

                if (player.Intersects(projectileRect))
                {
                    Alive = false;
                }
            }

            //ENEMY SET COLLISION FOR BULLET 
            EnemyCollision();
            // Collision with enemies and breakable blocks runs in both phases.
            BreakBlockCollision();
        }

        /// <summary>
        /// Tile and locked-door collision for the boomerang; hits destroy it through
        /// KillProjectileThis with a deflect sound.
        /// </summary>
        public virtual void GridCollision2()
        {
            int GridHeight = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int GridWidth = Game1.CurrentLevel.Grid_Collision.GetLength(1);

            // Right and bottom are exclusive, so only the tile under the centre and those left of
            // and above it are scanned.
            int left = (int)(Position.X / Game1.TileSize) - 1;
            int right = (int)(Position.X / Game1.TileSize) + 1;
            int top = (int)(Position.Y / Game1.TileSize) - 1;
            int bottom = (int)(Position.Y / Game1.TileSize) + 1;

            if (left < 0)
            {
                left = 0;
            }

            if (right > GridWidth)
            {
                right = GridWidth;
            }

            if (top < 0)
            {
                top = 0;
            }

            if (bottom > GridHeight)
            {
                bottom = GridHeight;
            }



            // 10×10 box centred on the bullet.
            Rectangle playerRect = new Rectangle(
                (int)Position.X - 5,
                (int)Position.Y - 5,
                10, 10);

            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    // Only type-1 tiles stop the boomerang.
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                    {
                        Rectangle TileRect = new Rectangle(
                            x * Game1.TileSize,
                            y * Game1.TileSize,
                            Game1.TileSize, Game1.TileSize);

                        if (playerRect.Intersects(TileRect) || TileRect.Contains(playerRect))
                        {
                            Game1.playSoundCue("bulletDeflect", Position);
                            KillProjectileThis(x, y);
                        }
                    }
                }
            }





            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                // A LockDoor blocks only while ON, using a fixed 64-pixel width; the first hit
                // ends the scan.
                if (Game1.CurrentLevel.LevelObjects[i] is LockDoor)
                {
                    if (((LockDoor)Game1.CurrentLevel.LevelObjects[i]).ON == true)
                    {

                        Rectangle rectangle1 = new Rectangle(
                    (int)Game1.CurrentLevel.LevelObjects[i].Position.X,
                    (int)Game1.CurrentLevel.LevelObjects[i].Position.Y,
                    64,
                    (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);

                        if (rectangle1.Intersects(playerRect))
                        {
                            Game1.playSoundCue("bulletDeflect", Position);
                            {
                                KillProjectileThis(0, 0);
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the spinning frame plus two trailing copies placed 3 and 6 velocity-steps behind
        /// at 70% and 40% opacity, giving a motion trail.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.Texturer.bulletPboomerang, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 16, 0, 16, 16), Color.White, 0, new Vector2(8f), 4, SpriteEffects.None, Zdepth);

            spriteBatch.Draw(Game1.Texturer.bulletPboomerang, new Vector2((int)Position.X, (int)Position.Y) - (Velocity * 3f), new Rectangle(Frame * 16, 0, 16, 16), Color.White * 0.7f, 0, new Vector2(8f), 4, SpriteEffects.None, Zdepth);
            spriteBatch.Draw(Game1.Texturer.bulletPboomerang, new Vector2((int)Position.X, (int)Position.Y) - (Velocity * 6f), new Rectangle(Frame * 16, 0, 16, 16), Color.White * 0.4f, 0, new Vector2(8f), 4, SpriteEffects.None, Zdepth);
        }
    }


}
