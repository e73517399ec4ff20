/*
 * Runs a skeleton enemy as a state machine over currentAnimation. It climbs out, walks within
 * Radius of its start, pauses to throw a bone when the player is near, and falls when its downward
 * speed exceeds 2. Each Update steps timers and state, applies gravity, and resolves vertical tile
 * contact over a window of the collision grid. It moves sideways only while walking on ground,
 * then resolves walls, lock doors and patrol bounds before base.Update. Draw picks the sheet row
 * from state and DamageTimer, and Die scatters giblets and spawns three slimes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics; // Texture2D Graphics Device
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class SlimeSkeleton : Enemy
    {
        /// <summary>
        /// The numeric values double as sprite-sheet rows, 32 pixels apart, in Draw.
        /// </summary>
        public enum Animations
        {
            walk = 0,
            throwBone = 1,
            getOut = 2,
            fall = 3
        }
        /// <summary>
        /// Starts in getOut, so each skeleton first plays its climbing-out animation.
        /// </summary>
        public Animations currentAnimation = Animations.getOut;
        public bool onGround = false;

        float waitTimer = Game1.RandomNumber.Next(250, 750);

        /// <summary>
        /// Counted down once per Update. The initial 60 to 199 staggers the first throw between
        /// skeletons.
        /// </summary>
        public int shootCoolDown = Game1.RandomNumber.Next(60, 200);

        public SlimeSkeleton(Vector2 pos)
        {
            Name = "SlimeSkeleton";
            Position = pos;
            StartPosition = pos;
            Velocity = new Vector2(-2,0);
            Size = new Vector2(48, 72);
            // Adds a random fraction from 0 to 0.999 so overlapping enemies get distinct depths.
            Zdepth = Constants.ENEMY + (Game1.RandomNumber.Next(0, 1000) / (float)1000);
            Health = 14;
            // Next(0, 10) > 4 covers 5 to 9, giving about even odds of facing either way.
            if (Game1.RandomNumber.Next(0, 10) > 4)
            {
                direction = 1;
            }
            else
            {
                direction = -1;
            }
            // Row offset added in Draw to switch to the damaged versions of each animation row.
            DamageHeight = 96;

        }

        public override void onCollision()
        {
            // Contact damage depends on the side. It is 2 with a leftward knockback when the
            // skeleton is more than 32 pixels right of the player's X, and otherwise 5 with a
            // rightward knockback.
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(5, new Vector2(10, -12), 0);
            }
        }
        public override void ProjectileCollision(Projectile projectile)
        {
            // Once Health is 0 or below, further projectiles are not consumed here. Health can
            // still drop below 0 from a single hit.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 100;
                Health -= projectile.Power;
                
                projectile.MakeParticlesG(Position, 0);
                projectile.KillProjectile(0, 0);

            }
        }

        public override void Update(GameTime gameTime)
        {
            if (shootCoolDown > 0)
            {
                shootCoolDown--;
            }
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Walk: if the player is within a band from 64 above to 32 below and within 500 pixels
            // sideways, and the cooldown has run out, the skeleton turns toward them and starts a
            // throw.
            if (currentAnimation == Animations.walk)
            {
                if (Game1.player.position.Y > Position.Y - 64 && Game1.player.position.Y < Position.Y + 32)
                {
                    if (Game1.player.position.X > Position.X - 500 && Game1.player.position.X < Position.X + 500)
                    {
                        if (shootCoolDown < 1)
                        {
                            if (Game1.player.position.X > Position.X)
                            {
                                Velocity.X = 2;
                            }
                            else
                            {
                                Velocity.X = -2;
                            }
                            currentAnimation = Animations.throwBone;
                            Frame = 0;
                            // The wait counts Update calls after the throw frame is reached. The
                            // new cooldown is 160 to 299 updates.
                            waitTimer = 30;
                            shootCoolDown = Game1.RandomNumber.Next(160, 300);
                        }
                    }
                }

                if (Timer > 125)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 1)
                    {
                        Frame = 0;
                    }
                }
            }
            else if (currentAnimation == Animations.throwBone)
            {
                if (Timer > 125)
                {
                    Timer = 0;
                    Frame++;
                    // Frame is clamped back to 3 just below, so the next tick yields 4 and not 3.
                    // Only one bone is spawned per throw.
                    if (Frame == 3)
                    {
                        Game1.playSoundCue("slime_skeletonThrowBone", Position);

                        // direction was set from Velocity.X at the end of the Update that started
                        // the throw, so the bone flies toward the player at 10 pixels per update.
                        Vector2 bV = new Vector2(10 * direction, 0);
                        Bullet_E_Bone bullet = new Bullet_E_Bone(Position + new Vector2(0, 0), bV);
                        bullet.Zdepth = Zdepth + (Game1.RandomNumber.Next(10, 100) / 100f);
                        Game1.allProjectiles.Add(bullet);
                    }
                    if (Frame > 3)
                    {
                        Frame = 3;
                    }

                }
                // After 30 updates holding frame 3, the skeleton returns to walking from frame 0.
                if (Frame > 2)
                {
                    waitTimer--;
                }
                if (waitTimer < 1)
                {
                    currentAnimation = Animations.walk;
                    Frame = 0;
                }
            }
            else if (currentAnimation == Animations.getOut)
            {
                // 1000 / 14 is integer division, giving 71 ms per frame. A full climb-out from
                // frame 0 steps through 15 frames.
                if (Timer > 1000 / 14)
                {
                    Timer = 0;
                    Frame++;
                    // Once past frame 14 it starts walking toward the player's side.
                    if (Frame > 14)
                    {
                        Frame = 0;
                        currentAnimation = Animations.walk;
                        if (Game1.player.position.X > Position.X)
                        {
                            Velocity.X = 2;
                        }
                        else
                        {
                            Velocity.X = -2;
                        }
                    }
                }
            }
            else if (currentAnimation == Animations.fall)
            {
                // Falling always shows frame 12. Draw pairs it with the getOut row.
                Frame = 12;
            }
            
            // Gravity
            if (Velocity.Y < 12)
            {
                // Adds 0.4 per update until the speed reaches 12 or more, so the cap can be
                // overshot slightly (11.9 becomes 12.3).
                Velocity.Y += 0.4f;
            }
            Position.Y += Velocity.Y;

            #region grid set up
            int GridHeight = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int GridWidth = Game1.CurrentLevel.Grid_Collision.GetLength(1);
            // The collision window spans tiles from 3 columns left to 2 right and from 2 rows
            // above to 2 below the tile under Position. It is clamped to the grid so the indexing
            // stays in range.
            int GridX = ((int)Position.X / Game1.TileSize)-3;
            int GridXW = ((int)Position.X / Game1.TileSize)+3;
            int GridY = ((int)Position.Y / Game1.TileSize)-2;
            int GridYH = ((int)Position.Y / Game1.TileSize) + 3;
            #endregion
            #region boundries
            if (GridX < 0) { GridX = 0; }
            if (GridXW > GridWidth) { GridXW = GridWidth; }
            if (GridY < 0) { GridY = 0; }
            if (GridYH > GridHeight) { GridYH = GridHeight; }
            #endregion

            // Position is the centre of the box, so the rectangle starts half a size up and left.
            Rectangle enemy = new Rectangle( (int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);
            
            onGround = false;
            for (int Y = GridY; Y < GridYH; Y++)
            {
                for (int X = GridX; X < GridXW; X++)
                {
                    // Tiles 1, 5 and 6 block vertically from both sides.
                    if (Game1.CurrentLevel.Grid_Collision[Y, X] == 1 || Game1.CurrentLevel.Grid_Collision[Y, X] == 5 || Game1.CurrentLevel.Grid_Collision[Y, X] == 6)
                    {
                        Rectangle tile = new Rectangle(X * Game1.TileSize, Y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (enemy.Intersects(tile)) // Touching
                        {
                            // If the enemy's top edge is below the tile's top, the hit came from
                            // underneath and the enemy is pushed below the tile.
                            if (Position.Y - (Size.Y / 2) > (Y * Game1.TileSize)) // Bottom
                            {
                                Velocity.Y = 0;
                                Position.Y = ((Y) * Game1.TileSize) + Game1.TileSize +  (Size.Y / 2);
                            }
                            else // Top
                            {
                                // Landing from a fall resumes getOut at frame 9, replaying its
                                // last frames (about 430 ms) before walking again.
                                if (currentAnimation == Animations.fall)
                                {
                                    currentAnimation = Animations.getOut;
                                    Frame = 9;
                                    Timer = 0;
                                }
                                onGround = true;
                                // Snapping the bottom edge exactly onto the tile top matters.
                                // Rectangle.Intersects uses strict comparisons, so the floor is
                                // not reported again by the wall pass below.
                                Position.Y = (Y * Game1.TileSize) - (Size.Y / 2);
                                Velocity.Y = 0;
                            }
                            
                        }
                    }

                    // Tile 2 is a one-way platform. It only catches the enemy from above, and only
                    // on the topmost tile of a vertical run.
                    if (Game1.CurrentLevel.Grid_Collision[Y, X] == 2)
                    {

                        // Reads the row above; a value 2 tile in row 0 is always a top.
                        if (Y == 0 || Game1.CurrentLevel.Grid_Collision[Y - 1, X] != 2)
                        {
                            Rectangle tile = new Rectangle(X * Game1.TileSize, Y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (enemy.Intersects(tile))
                            {
                                if (!(Position.Y - (Size.Y / 2) > (Y * Game1.TileSize))) // Top
                                {
                                    onGround = true;
                                    Position.Y = (Y * Game1.TileSize) - (Size.Y / 2);
                                    // Speed 1 rather than 0 keeps the enemy pressing into the
                                    // platform each update, and it stays below the fall threshold
                                    // of 2.
                                    Velocity.Y = 1;
                                }
                                
                            }
                        }
                    }
                }
            }

            
            // After a landing the speed is reset to 0 or 1. From 0 it takes six unsupported
            // updates (reaching 2.4) to enter fall.
            if (Velocity.Y > 2)
            {
                currentAnimation = Animations.fall;
            }
            
            // Horizontal movement happens only while walking on ground, so throwing, climbing out
            // and falling stand still sideways.
            if (currentAnimation == Animations.walk && onGround)
            {
                Position.X += Velocity.X;
            }

            #region collision with tiles
            // Set up square around enemy
            enemy = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);
            for (int Y = GridY; Y < GridYH; Y++)
            {
                for (int X = GridX; X < GridXW; X++)
                {
                    // Tile 8 also blocks sideways, unlike in the vertical pass. The window bounds
                    // computed before the move are reused.
                    if (Game1.CurrentLevel.Grid_Collision[Y, X] == 1 || Game1.CurrentLevel.Grid_Collision[Y, X] == 5 || Game1.CurrentLevel.Grid_Collision[Y, X] == 6|| Game1.CurrentLevel.Grid_Collision[Y, X] == 8)
                    {
                        Rectangle tile = new Rectangle(X * Game1.TileSize, Y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (enemy.Intersects(tile)) // Touching
                        {
                            // If the enemy's centre is right of the tile's left edge, it is pushed
                            // out to the right and then walks right. Otherwise it is pushed left
                            // and walks left.
                            if (Position.X > (X * Game1.TileSize)) // left
                            {
                                Position.X = ((X + 1) * Game1.TileSize) + Size.X/2;
                                
                                Velocity.X = 2;
                            }
                            else // right
                            {
                                Position.X = (X * Game1.TileSize) - Size.X/2;
                                
                                Velocity.X = -2;
                            }
                            
                        }
                    }
                }

            }

            enemy = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);
            for (int ObjectIndex = 0; ObjectIndex < Game1.CurrentLevel.LevelObjects.Count; ObjectIndex++)
            {
                if(Game1.CurrentLevel.LevelObjects[ObjectIndex] is LockDoor)
                {
                    // Each LockDoor is treated as a fixed 64-by-192 box from its Position,
                    // whatever its own Size.
                    Rectangle obj = new Rectangle((int)Game1.CurrentLevel.LevelObjects[ObjectIndex].Position.X, (int)Game1.CurrentLevel.LevelObjects[ObjectIndex].Position.Y, 64, 192);
                    if (enemy.Intersects(obj)) // Touching
                    {
                        
                        if (Position.X > (int)Game1.CurrentLevel.LevelObjects[ObjectIndex].Position.X) // left
                        {
                            Position.X = (int)Game1.CurrentLevel.LevelObjects[ObjectIndex].Position.X + 64 + Size.X / 2;
                            Velocity.X = 2;
                            
                        }
                        else // right
                        {
                            Position.X = (int)Game1.CurrentLevel.LevelObjects[ObjectIndex].Position.X - Size.X / 2;
                            Velocity.X = -2;
                        }
                    }
                }
                
            }
            #endregion
            #region Stop Walking
            // Past the patrol radius the enemy is clamped to the limit. The whole velocity vector
            // (both components) and direction are negated.
            if (Position.X > StartPosition.X + Radius || Position.X < StartPosition.X - Radius)
            {
                if (Position.X > StartPosition.X + Radius)
                {
                    Position.X = StartPosition.X + Radius;
                }
                if (Position.X < StartPosition.X - Radius)
                {
                    Position.X = StartPosition.X - Radius;
                }
                
                Velocity *= -1;
                direction *= -1;
            }
            // Facing and sprite flip follow the sign of Velocity.X. At 0 the previous facing is
            // kept.
            if (Velocity.X > 0)
            {
                direction = 1;
                Se = SpriteEffects.None;
            }
            else if (Velocity.X < 0)
            {
                direction = -1;
                Se = SpriteEffects.FlipHorizontally;
            }
            #endregion
            base.Update(gameTime);
        }
        public override void Die()
        {
            Alive = false;
            Game1.playSoundCue("slime_skeletonExplode", Position);
            // Runs 10 - Frame times with two small giblets each: 20 giblets at frame 0 and none at
            // frame 10 or above, such as the falling frame 12.
            for (int i = 0; i < 6 - Frame +4; i++)
            {
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(0, 1000) / 1000f), 31));
                Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(0, 1000) / 1000f), 32));
                

            }
            for (int i = 0; i < 3; i++)
            {
                // Three bouncing slimes spawn within 16 pixels of the body, with sideways speed
                // from -4 to 4 and upward speed from -7 to -3. They are added straight to the
                // level's enemy list.
                BouncingSlime bs = new BouncingSlime(Position + new Vector2(Game1.RandomNumber.Next(-16, 16), Game1.RandomNumber.Next(-16, 16)));
                bs.Velocity = new Vector2(Game1.RandomNumber.Next(-4, 5), Game1.RandomNumber.Next(-7, -2));
                bs.DamageTimer = 200;
                bs.Row = 1;
                Game1.CurrentLevel.Enemies.Add(bs);

            }
            // Eight larger giblets follow, each with its own type from 80 to 87, sideways speed
            // from -10 to 9.9 and upward speed from -4 to -3.1.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100)/10f, Game1.RandomNumber.Next(-40, -30)/10f), 40, 40, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(0, 1000) / 1000f), 80));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 20, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(0, 1000) / 1000f), 81));

            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 20, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(0, 1000) / 1000f), 82));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 20, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(0, 1000) / 1000f), 83));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 16, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(0, 1000) / 1000f), 84));

            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 16, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(0, 1000) / 1000f), 85));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 20, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(0, 1000) / 1000f), 86));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 20, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(0, 1000) / 1000f), 87));
            // Collectibles drop everywhere except the level named boss-room-slime.tmx.
            if (Game1.CurrentLevel.name != "boss-room-slime.tmx")
            {
                Game1.GenerateCollectibles(Position, 5);
            }

        }


        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Uses sheet row 0 at the current Frame, unflipped, at the given position.
            spriteBatch.Draw(Game1.Texturer.slimeSkeleton_sprite, new Vector2((int)pos.X, (int)pos.Y) - new Vector2(32,0), new Rectangle(Frame * 48, 0 , 48, 32), Color.White, 0, new Vector2(16,16), 4, SpriteEffects.None, Zdepth);

        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Falling uses row 64 (the getOut row) and adds DamageHeight for the damaged version,
            // so it shows frame 12 of the climb-out art.
            if (currentAnimation == Animations.fall)
            {
                if (DamageTimer > 0)
                {
                    spriteBatch.Draw(Game1.Texturer.slimeSkeleton_sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(32, 0), new Rectangle(Frame * 48, DamageHeight + 64, 48, 32), Color.White, 0, new Vector2(16, 16), 4, Se, Zdepth);
                    return;
                }
                spriteBatch.Draw(Game1.Texturer.slimeSkeleton_sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(32, 0), new Rectangle(Frame * 48, 64 + 0, 48, 32), Color.White, 0, new Vector2(16, 16), 4, Se, Zdepth);

                return;
            }
            else if (DamageTimer > 0)
            {
                // The 48-wide frame scaled by 4 with origin 16 and a -32 shift is centred on
                // Position, spanning 96 pixels either side.
                spriteBatch.Draw(Game1.Texturer.slimeSkeleton_sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(32, 0), new Rectangle(Frame * 48, DamageHeight + (int)currentAnimation * 32, 48, 32), Color.White, 0, new Vector2(16, 16), 4, Se, Zdepth);
                
                return;
            }
            spriteBatch.Draw(Game1.Texturer.slimeSkeleton_sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(32, 0), new Rectangle(Frame * 48, (int)currentAnimation * 32, 48, 32), Color.White, 0, new Vector2(16, 16), 4, Se, Zdepth);
            
        }
    }
}
