/*
 * Defines the base projectile that moves by a fixed per-tick velocity and resolves its own hits
 * each update, plus one small enemy shot built on it. Player shots use Update, which moves the
 * projectile, culls it far off camera, and checks level objects, enemies, the tile grid and
 * breakable blocks. Enemy shots call EnemyUpdate, which culls at the camera edge and checks only
 * the player. Every hit ends in KillProjectile or in Alive being cleared; the owner is expected to
 * drop projectiles once Alive is false. All shared state (level, camera, effect lists, player,
 * random source) is read from Game1's statics.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace SYSAZA {
    /// <summary>
    /// Collision boxes throughout are centred on Position, so Position is the projectile's centre
    /// rather than its top-left corner.
    /// </summary>
    public class Projectile {
        // basic variables
        public Texture2D Sprite;
        public Vector2 Position;
        public Vector2 Velocity;
        public bool Alive;
        public float Zdepth;
        public int Width, Height;
        public int TotalFrames;
        public int FPS;
        public int Frame;
        public float Timer;

        public int Life;

        public Vector2 Center = Vector2.Zero;

        /// <summary>
        /// Passed straight to Game1.player.DamagePlayer in PlayerCollision; subclasses overwrite
        /// it, as the red enemy shot does with 5.
        /// </summary>
        public int Power = 2; // how strong this projectile is in damaging the player

        public Projectile() {
            Position = Vector2.Zero;
            Alive = true;
            Life = 0;
            Width = 10;
            Height = 10;
        }

        /// <summary>
        /// x and y are tile coordinates of what was hit; effects are only spawned when both are
        /// above zero, so callers pass (0,0) or (-100,-100) to get just the sound and death, and a
        /// hit on tile row or column 0 is also silent.
        /// </summary>
        public virtual void KillProjectile(int x, int y) {
            if (x > 0 && y > 0) {
                // Squares compare magnitudes without Math.Abs; for a velocity of (3,-5), 25 > 9 so
                // the vertical branch runs and, since Y is negative, the effect lands on the
                // bottom face of tile row y.
                if (Velocity.Y * Velocity.Y > Velocity.X * Velocity.X) { // Y is larger than X
                    if (Velocity.Y > 0) {
                        // Moving down means the bullet struck the tile's top face at y * TileSize;
                        // direction 3 gives particles a Y speed of -3 to -1, spraying them back
                        // against the travel direction.
                        MakeParticles(new Vector2(Position.X, y * Game1.TileSize), 3);
                        Game1.explosions.Add(new Explosion_SmallCircle(new Vector2(Position.X, y * Game1.TileSize)));
                    } else {
                        // Moving up means the bottom face was hit, one tile height below the
                        // tile's top; direction 1 gives Y speeds of 0 to 2.
                        MakeParticles(new Vector2(Position.X, y * Game1.TileSize + Game1.TileSize), 1);
                        Game1.explosions.Add(new Explosion_SmallCircle(new Vector2(Position.X, y * Game1.TileSize + Game1.TileSize)));
                    }
                } else { // X is larger than Y
                    if (Velocity.X > 0) {
                        // Moving right hits the tile's left face; direction 2 gives X speeds of -3
                        // to -1, back toward where the bullet came from.
                        MakeParticles(new Vector2(x * Game1.TileSize, Position.Y), 2);
                        Game1.explosions.Add(new Explosion_SmallCircle(new Vector2(x * Game1.TileSize, Position.Y)));
                    } else {
                        // Moving left hits the right face at x * TileSize + TileSize; direction 4
                        // gives X speeds of 0 to 2.
                        MakeParticles(new Vector2(x * Game1.TileSize + Game1.TileSize, Position.Y), 4);
                        Game1.explosions.Add(new Explosion_SmallCircle(new Vector2(x * Game1.TileSize + Game1.TileSize, Position.Y)));
                    }
                }
            }

            Game1.playSoundCue("bulletDeflect", Position);
            // Clearing Alive does not stop the caller; the rest of the current Update still runs.
            Alive = false;
        }

        public virtual void GridCollision() {            
            // Grid_Collision is indexed [row, column], so dimension 0 is the row count and
            // dimension 1 the column count.
            int YLength = Game1.CurrentLevel.Grid_Collision.GetLength(0); // Y Length
            int XLength = Game1.CurrentLevel.Grid_Collision.GetLength(1); // X Length

            // The scan window runs from one tile before the bullet's tile up to but not including
            // one after, so it covers two columns; with a tile size of 64 and Position.X of 100
            // the tile is 1 and columns 0 and 1 are checked.
            int X1 = (int)(Position.X / Game1.TileSize) - 1;
            int X2 = (int)(Position.X / Game1.TileSize) + 1;

            int Y1 = (int)(Position.Y / Game1.TileSize) - 1;
            int Y2 = (int)(Position.Y / Game1.TileSize) + 1;
         
            if (X1 < 0) { X1 = 0; }
            // Capping the exclusive upper bounds at the grid size keeps the last index in range; a
            // bullet past the grid's right or bottom edge produces an empty loop.
            if (X2 > XLength) { X2 = XLength; }
            if (Y1 < 0) { Y1 = 0; }
            if (Y2 > YLength) { Y2 = YLength; }

            // A 16-by-16 box around the centre, used for tiles and lock doors.
            Rectangle BulletRect = new Rectangle((int)Position.X - 8, (int)Position.Y - 8, 16, 16);
            Rectangle blockCollide;

            for (int Y = Y1; Y < Y2; Y++) { for (int X = X1; X < X2; X++) {
                    // A cell value of 1 marks a solid tile; any other value is passed through.
                    if (Game1.CurrentLevel.Grid_Collision[Y, X] == 1) {
                        blockCollide = new Rectangle(X * Game1.TileSize, Y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        // The loop does not stop after a hit, so a bullet overlapping two solid
                        // tiles runs KillProjectile once per tile, adding an explosion and
                        // particles each time.
                        if (BulletRect.Intersects(blockCollide) || blockCollide.Contains(BulletRect)) {
                            KillProjectile(X, Y);
                        }
                    }
            }}

            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++) {
                // Lock doors block shots only while ON; the box is 64 wide with the door's own
                // height, and the method returns after the first door hit.
                if (Game1.CurrentLevel.LevelObjects[i] is LockDoor) {
                    if (((LockDoor)Game1.CurrentLevel.LevelObjects[i]).ON) {
                        blockCollide = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, 64, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                        if (blockCollide.Intersects(BulletRect)) {
                            Game1.playSoundCue("bulletDeflect", Position);
                            KillProjectile(0, 0);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs every Update whether or not the bullet is on screen, using a smaller 10-by-10 box
        /// than the other checks.
        /// </summary>
        public virtual void BreakBlockCollision() {
            Rectangle blockCollide;

            Rectangle bulletRect = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++) {
                // The match is on the exact runtime type name, so a subclass of BreakingBlock is
                // not caught here.
                if (Game1.CurrentLevel.LevelObjects[i].GetType().Name == "BreakingBlock") {
                    if (Game1.CurrentLevel.LevelObjects[i].Alive == true) {
                        blockCollide = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, 64, 64);
                        if (blockCollide.Intersects(bulletRect)) {
                            // Charged shots and rockets set the block straight to frame 4; every
                            // other projectile advances it by one frame per hit.
                            if (GetType().Name == "Bullet_P_RegularCharged" || GetType().Name == "Bullet_P_Rocket") {
                                Game1.CurrentLevel.LevelObjects[i].Frame = 4;
                            } else {
                                Game1.CurrentLevel.LevelObjects[i].Frame++;
                            }
                            // Dividing the block's pixel position by 64 gives the tile coordinates
                            // KillProjectile expects, so the impact effect lands on the block's
                            // face; a block at row or column 0 gets no effect.
                            KillProjectile((int)Game1.CurrentLevel.LevelObjects[i].Position.X / 64, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y / 64);
                        }
                    }
                }
            }
        }

        public virtual void Update(GameTime gameTime) {
            // Velocity is applied once per call, in pixels per update, independent of gameTime.
            Position += Velocity;

            // Projectiles are removed once more than 200 pixels beyond any side of the camera
            // view.
            if (Position.X > Game1.Camera.ViewArea.Right + 200) {
                Alive = false;
            } else if (Position.X < Game1.Camera.ViewArea.Left - 200) {
                Alive = false;
            }
            if (Position.Y > Game1.Camera.ViewArea.Bottom + 200) {
                Alive = false;
            } else if (Position.Y < Game1.Camera.ViewArea.Top - 200) {
                Alive = false;
            }

            // onScreen is a narrower band than the culling margin: X must be at least 100 pixels
            // inside the left and right edges and Y within the top and bottom, so object and enemy
            // hits only happen well inside the view.
            bool onScreen = true;

            if (Position.X > Game1.Camera.ViewArea.Right - 100)
                onScreen = false;
            else if (Position.X < Game1.Camera.ViewArea.Left + 100)
                onScreen = false;

            if (Position.Y > Game1.Camera.ViewArea.Bottom)
                onScreen = false;
            else if (Position.Y < Game1.Camera.ViewArea.Top)
                onScreen = false;

            if (onScreen == true) {

            // Object hits share this 16-by-16 box centred on the bullet.
            Rectangle bulletRectangle = new Rectangle((int)Position.X - 8, (int)Position.Y - 8, 16, 16);

            Rectangle hitArea;
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++) {
                if (Game1.CurrentLevel.LevelObjects[i] is FloatingBomb) {
                    // Only bombs in state 0 react; setting state -1 takes the bomb out of this
                    // check for later bullets.
                    if (((FloatingBomb)Game1.CurrentLevel.LevelObjects[i]).state == 0) {
                        hitArea = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                        if (hitArea.Intersects(bulletRectangle)) {
                            Alive = false;
                            ((FloatingBomb)Game1.CurrentLevel.LevelObjects[i]).state = -1;
                            // The 44-pixel offset places the explosion inside the bomb rather than
                            // at its top-left corner.
                            Game1.explosions.Add(new Explosion_Enemy_NovaSmall(((FloatingBomb)Game1.CurrentLevel.LevelObjects[i]).Position + new Vector2(44, 44)));
                            Game1.playSoundCue("explosion_grenadeFrag", Game1.CurrentLevel.LevelObjects[i].Position);
                        }

                    }
                } else if (Game1.CurrentLevel.LevelObjects[i] is Canister) {
                    // Canisters are checked without looking at their Alive flag.
                    hitArea = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                    if (hitArea.Intersects(bulletRectangle)) {
                        // Each of the three drops starts at the canister plus (20,32); Random.Next
                        // excludes its upper bound, so X speed is -9 to 8, Y speed -6 to -4, and
                        // the third argument is 1 or 2.
                        Game1.collectibles.Add(new Collectible(Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(20, 32), new Vector2(Game1.RandomNumber.Next(-9, 9), Game1.RandomNumber.Next(-6, -3)), Game1.RandomNumber.Next(1, 3), 4, Game1.RandomNumber.Next(52, 70) + 0.1947f));
                        Game1.collectibles.Add(new Collectible(Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(20, 32), new Vector2(Game1.RandomNumber.Next(-9, 9), Game1.RandomNumber.Next(-6, -3)), Game1.RandomNumber.Next(1, 3), 4, Game1.RandomNumber.Next(52, 70) + 0.1947f));
                        Game1.collectibles.Add(new Collectible(Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(20, 32), new Vector2(Game1.RandomNumber.Next(-9, 9), Game1.RandomNumber.Next(-6, -3)), Game1.RandomNumber.Next(1, 3), 4, Game1.RandomNumber.Next(52, 70) + 0.1947f));

                        // The three debris pieces are placed 12 to 51 pixels from the bullet's
                        // position, not the canister's, each with a different size and final
                        // argument.
                        Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(12, 52), Game1.RandomNumber.Next(12, 52)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 24, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(100) / 100f, 70));
                        Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(12, 52), Game1.RandomNumber.Next(12, 52)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 24, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(100) / 100f, 71));
                        Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(12, 52), Game1.RandomNumber.Next(12, 52)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 28, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(100) / 100f, 72));

                        // The canister, the bullet and the effects all end on the same hit.
                        Game1.CurrentLevel.LevelObjects[i].Alive = false;
                        MakeParticles(Position, 0);
                        Game1.explosions.Add(new Explosion_SmallCircle(Position));
                        Game1.playSoundCue("canister_explode", Position);

                        Alive = false;
                    }
                } else if (Game1.CurrentLevel.LevelObjects[i] is CrankPlatform) {
                    // The hit box is a 56-pixel square centred on the platform's target, not the
                    // platform itself.
                    hitArea = new Rectangle((int)((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).targetPosition.X - 28, (int)((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).targetPosition.Y - 28, 56, 56);
                    if (hitArea.Intersects(bulletRectangle)) {
                        ((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).targetFrame = 6;
                        ((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).targetTimer = 0;
                        Game1.CurrentLevel.LevelObjects[i].Frame = 5;
                        Game1.CurrentLevel.LevelObjects[i].Timer = 0;
                        // Each hit widens the platform by 32 pixels, then clamps to maxWidth.
                        Game1.CurrentLevel.LevelObjects[i].Size.X += 32;

                        // A platform moving left grows leftward: its X moves back by 32 so its
                        // right edge stays put, and a player standing on it (collide > 0) is
                        // carried with it.
                        if (Game1.CurrentLevel.LevelObjects[i].Velocity.X < 0) {
                            Game1.CurrentLevel.LevelObjects[i].Position.X -= 32;
                            if (((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).collide > 0)
                                Game1.player.position.X -= 32;

                            // We do not reposition the block by width because the farthest right position remains constant.
                            if (Game1.CurrentLevel.LevelObjects[i].Size.X > ((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).maxWidth) {
                                // If the width overshot maxWidth, the overshoot is handed back;
                                // with width 132 and maxWidth 120, X moves right by 12 and width
                                // becomes 120.
                                Game1.CurrentLevel.LevelObjects[i].Position.X += Game1.CurrentLevel.LevelObjects[i].Size.X - ((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).maxWidth;
                                if (((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).collide > 0)
                                    Game1.player.position.X += Game1.CurrentLevel.LevelObjects[i].Size.X - ((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).maxWidth;
                                Game1.CurrentLevel.LevelObjects[i].Size.X = ((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).maxWidth;
                            }
                        } else {
                            // A platform moving right or standing still keeps its X and grows
                            // rightward; only the rider is pushed the extra 32.
                            if (((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).collide > 0)
                                Game1.player.position.X += 32;

                            if (Game1.CurrentLevel.LevelObjects[i].Size.X > ((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).maxWidth) {
                                // The rider is pulled back by the overshoot before the width is
                                // clamped, because the overshoot is read from the unclamped width.
                                if (((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).collide > 0)
                                    Game1.player.position.X -= Game1.CurrentLevel.LevelObjects[i].Size.X - ((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).maxWidth;
                                Game1.CurrentLevel.LevelObjects[i].Size.X = ((CrankPlatform)Game1.CurrentLevel.LevelObjects[i]).maxWidth;
                            }
                        }
                        Game1.explosions.Add(new Explosion_SmallCircle(Position));
                        Game1.playSoundCue("explosion_1", Position);

                        Alive = false;
                    }
                 } else if (Game1.CurrentLevel.LevelObjects[i] is Reflector) {
                    hitArea = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                    if (hitArea.Intersects(bulletRectangle)) {
                        // These three kinds handle the hit themselves through ProjectileCollision,
                        // which receives this projectile.
                        Game1.CurrentLevel.LevelObjects[i].ProjectileCollision(this);
                        break; // This is important so that the bullet doesn't collide with multiple objects at once.
                    }
                } else if (Game1.CurrentLevel.LevelObjects[i] is BeamDoorTrigger) {
                    hitArea = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                    if (hitArea.Intersects(bulletRectangle)) {
                        Game1.CurrentLevel.LevelObjects[i].ProjectileCollision(this);
                        break; // This is important so that the bullet doesn't collide with multiple objects at once.
                    }
                } else if (Game1.CurrentLevel.LevelObjects[i] is ExplodingBarrel) {
                    hitArea = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                    if (hitArea.Intersects(bulletRectangle)) {
                        Game1.CurrentLevel.LevelObjects[i].ProjectileCollision(this);
                        break; // This is important so that the bullet doesn't collide with multiple objects at once.
                    }
                } else if (Game1.CurrentLevel.LevelObjects[i] is GrenadeBlock) {
                    hitArea = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, 64, 64);
                    if (hitArea.Intersects(bulletRectangle)) {
                        // Every projectile dies on a grenade block, but only Bullet_P_BlueMedium
                        // and its subclasses destroy it.
                        KillProjectile(0, 0);
                        if (this is Bullet_P_BlueMedium) {
                            ((GrenadeBlock)Game1.CurrentLevel.LevelObjects[i]).Die();
                        }
                        break; // This is important so that the bullet doesn't collide with multiple objects at once.
                    }
                } else if (Game1.CurrentLevel.LevelObjects[i] is ShootToMove) {
                    // While reset is set the block ignores bullets entirely; ShootToMoveReset is
                    // what sets it.
                    if (((ShootToMove)Game1.CurrentLevel.LevelObjects[i]).reset == false) {
                        hitArea = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                        if (hitArea.Intersects(bulletRectangle)) {
                            // Each charged hit adds 1 to the block's X speed and wraps to 0 once
                            // it passes 3, so speeds go 1, 2, 3, then 0.
                            if (this is Bullet_P_RegularCharged) {
                                Game1.CurrentLevel.LevelObjects[i].Frame = 4;
                                Game1.CurrentLevel.LevelObjects[i].Velocity.X += 1;
                                if (Game1.CurrentLevel.LevelObjects[i].Velocity.X > 3) {
                                    Game1.CurrentLevel.LevelObjects[i].Velocity.X = 0;
                                }
                            } else {
                                // Other shots only start the block's counter when it is idle at
                                // -1; further hits while it runs change nothing but kill the
                                // bullet.
                                if (((ShootToMove)Game1.CurrentLevel.LevelObjects[i]).counter == -1) {
                                    ((ShootToMove)Game1.CurrentLevel.LevelObjects[i]).counter = 0;
                                    Game1.CurrentLevel.LevelObjects[i].Frame = 4;
                                }
                            }

                            KillProjectile(0, 0);
                        }
                    }
                } else if (Game1.CurrentLevel.LevelObjects[i] is ShootToMoveReset) {
                    hitArea = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                    if (hitArea.Intersects(bulletRectangle)) {
                        // The reset only triggers below frame 2, so repeat hits during the reset
                        // animation do not restart it.
                        if (Game1.CurrentLevel.LevelObjects[i].Frame < 2) {
                            Game1.CurrentLevel.LevelObjects[i].Frame = 2;
                            Game1.CurrentLevel.LevelObjects[i].Timer = 0;

                            // Every ShootToMove in the level is flagged reset with its counter
                            // back to -1, not only nearby ones.
                            for (int j = 0; j < Game1.CurrentLevel.LevelObjects.Count; j++) {
                                if (Game1.CurrentLevel.LevelObjects[j] is ShootToMove) {
                                    ((ShootToMove)Game1.CurrentLevel.LevelObjects[j]).reset = true;
                                    ((ShootToMove)Game1.CurrentLevel.LevelObjects[j]).counter = -1;
                                }
                            }
                        }
                        KillProjectile(0, 0);
                    }
                 } else if (Game1.CurrentLevel.LevelObjects[i] is SlimeVat) {
                     hitArea = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                     if (hitArea.Intersects(bulletRectangle)) {
                        // Slime vats absorb shots silently, with no effect or sound.
                        Alive = false;
                     }
                 }
            }
            }

            if (onScreen == true)
                EnemyCollision();
 
            // Grid and breakable-block checks run even off screen, so bullets in the margin still
            // stop on walls.
            GridCollision();
            BreakBlockCollision();
        }

        /// <summary>
        /// Enemies are positioned by their centre, so each box is Position minus half of Size; the
        /// bullet box here is 32 by 32, larger than the one used for tiles.
        /// </summary>
        public virtual void EnemyCollision() {
            Rectangle bulletRect = new Rectangle((int)Position.X - 16, (int)Position.Y - 16, 32, 32);
            Rectangle colRect;
            for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++) {
                if (Game1.CurrentLevel.Enemies[i].GetType().Name == "Boss_Enforcer") {
                    // Boss_Enforcer's box is trimmed 40 pixels from each side and 56 from the top;
                    // a 200-by-200 boss gets a 120-by-144 box starting 56 pixels below its top.
                    colRect = new Rectangle((int)Game1.CurrentLevel.Enemies[i].Position.X - (int)Game1.CurrentLevel.Enemies[i].Size.X / 2 + 40, (int)Game1.CurrentLevel.Enemies[i].Position.Y - (int)Game1.CurrentLevel.Enemies[i].Size.Y / 2 + 56, (int)Game1.CurrentLevel.Enemies[i].Size.X - 80, (int)Game1.CurrentLevel.Enemies[i].Size.Y - 56);
                } else {
                    colRect = new Rectangle((int)Game1.CurrentLevel.Enemies[i].Position.X - (int)Game1.CurrentLevel.Enemies[i].Size.X / 2, (int)Game1.CurrentLevel.Enemies[i].Position.Y - (int)Game1.CurrentLevel.Enemies[i].Size.Y / 2, (int)Game1.CurrentLevel.Enemies[i].Size.X, (int)Game1.CurrentLevel.Enemies[i].Size.Y);
                }
                // The loop does not stop at the first hit, so every overlapping enemy receives
                // ProjectileCollision.
                if (bulletRect.Intersects(colRect)) {
                    Game1.CurrentLevel.Enemies[i].ProjectileCollision(this);
                }
            }
        }

        /// <summary>
        /// Empty in the base class; subclasses supply their own drawing.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch) {

        }

        /// <summary>
        /// Does not move the projectile; subclasses move it before calling this. Culling is at the
        /// exact camera edge, with no margin.
        /// </summary>
        public virtual void EnemyUpdate() {
            if (Position.X > Game1.Camera.ViewArea.Right)
                Alive = false;
            else if(Position.X < Game1.Camera.ViewArea.Left)
                Alive = false;
            if (Position.Y > Game1.Camera.ViewArea.Bottom)
                Alive = false;
            else if (Position.Y < Game1.Camera.ViewArea.Top)
                Alive = false;

            // A dead player is never hit, so shots pass through once Health is 0.
            if (Game1.player.Health > 0) {
                PlayerCollision();
            }
        }

        public virtual void PlayerCollision() {
            Rectangle playerBox = Game1.player.GetRectangle();
            if (Game1.player.InMechSuit) {
                // In the mech suit the player box is replaced by a fixed 128-by-144 box starting
                // 32 pixels up and left of the player's position.
                playerBox = new Rectangle((int)Game1.player.position.X - 32, (int)Game1.player.position.Y - 32, 128, 144);
            }

            Rectangle projectileBox = new Rectangle((int)Position.X - 8, (int)Position.Y - 8, 16, 16);
        
            if(playerBox.Intersects(projectileBox)){
                // The negative coordinates skip the impact effects, leaving only the deflect sound
                // and the death.
                KillProjectile(-100, -100);

                Vector2 knockback = Vector2.Zero;
                // Knockback follows the shot's horizontal direction; a purely vertical shot gives
                // zero knockback.
                if (Velocity.X < 0)
                    knockback = new Vector2(-10, -12);
                else if (Velocity.X > 0)
                    knockback = new Vector2(10, -12);

                Game1.player.DamagePlayer(Power, knockback, 0);
            }
        }

        /// <summary>
        /// Spawns ten particles with velocities biased by direction as commented on each branch;
        /// Random.Next excludes its upper bound, so a range of -3 to 3 yields -3 to 2, and
        /// direction 0 or any other value sprays in all directions.
        /// </summary>
        public virtual void MakeParticles(Vector2 pos, int direction) {
            Vector2 vel;
            Color color = Color.Blue;

            for (int i = 0; i < 10; i++) {
                if (direction == 1) { // up
                    vel = new Vector2(Game1.RandomNumber.Next(-3, 3), Game1.RandomNumber.Next(0, 3));
                } else if (direction == 2) { // left
                    vel = new Vector2(Game1.RandomNumber.Next(-3, 0), Game1.RandomNumber.Next(-3, 3));
                } else if (direction == 3) { // down
                    vel = new Vector2(Game1.RandomNumber.Next(-3, 3), Game1.RandomNumber.Next(-3, 0));
                } else if(direction == 4) { // right
                    vel = new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-3, 3));
                } else {
                    vel = new Vector2(Game1.RandomNumber.Next(-3, 3), Game1.RandomNumber.Next(-3, 3));
                }

                // Next(5) returns 0 to 4, so each of the five colours is equally likely per
                // particle.
                switch (Game1.RandomNumber.Next(5)) {
                    case 0:
                        color = Color.LightBlue;
                        break;
                    case 1:
                        color = Color.Black;
                        break;
                    case 2:
                        color = Color.Gray;
                        break;
                    case 3:
                        color = Color.White;
                        break;
                    case 4:
                        color = Color.Blue;
                        break;
                }

                Game1.particles.Add(new Particle(pos, vel, 1, 1, Game1.RandomNumber.Next(100, 200), color, 1, "square", Game1.RandomNumber.Next(69, 73) + 0.452f, 2));
            }
        }

        /// <summary>
        /// Same spray as MakeParticles, with a green and white palette instead of blue.
        /// </summary>
        public virtual void MakeParticlesG(Vector2 pos, int direction) {
            Vector2 vel;
            Color color = Color.White;

            for (int i = 0; i < 10; i++) {
                if (direction == 1) { // up
                    vel = new Vector2(Game1.RandomNumber.Next(-3, 3), Game1.RandomNumber.Next(0, 3));
                } else if (direction == 2) { // left
                    vel = new Vector2(Game1.RandomNumber.Next(-3, 0), Game1.RandomNumber.Next(-3, 3));
                } else if (direction == 3) { // down
                    vel = new Vector2(Game1.RandomNumber.Next(-3, 3), Game1.RandomNumber.Next(-3, 0));
                } else if (direction == 4) { // right
                    vel = new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-3, 3));
                } else {
                    vel = new Vector2(Game1.RandomNumber.Next(-3, 3), Game1.RandomNumber.Next(-3, 3));
                }

                // Two cases give green and two white, so each particle is 40% green, 40% white and
                // 20% light green.
                switch (Game1.RandomNumber.Next(0, 5)) {
                    case 0:
                        color = Color.Green;
                        break;
                    case 1:
                        color = Color.Green;
                        break;
                    case 2:
                        color = Color.White;
                        break;
                    case 3:
                        color = Color.White;
                        break;
                    case 4:
                        color = Color.LightGreen;
                        break;
                    default:
                        color = Color.White;
                        break;
                }

                Game1.particles.Add(new Particle(pos, vel, 1, 1, Game1.RandomNumber.Next(100, 200), color, 1, "square", Game1.RandomNumber.Next(69, 73) + 0.452f, 2));
            }
        }

        // Helper functions:
        public Vector2 AngleToVector(float angle) {
            // Angle 0 points up, (0,-1), in screen coordinates where Y grows downward, and
            // increases clockwise: an angle of pi/2 gives (1,0).
            return new Vector2((float)Math.Sin((double)angle), (float)-Math.Cos((double)angle));
        }

        public float VectorToAngle(Vector2 vector) {
            // Inverse of AngleToVector: swapping and negating the Atan2 arguments makes (0,-1)
            // return 0 and (1,0) return pi/2.
            return (float)Math.Atan2((double)(vector.X), (double)(-vector.Y));
        }
    }

    /// <summary>
    /// A small red enemy shot: it moves, animates, and only collides with the player and the tile
    /// grid.
    /// </summary>
    class Bullet_E_RedSmall : Projectile {

        public Bullet_E_RedSmall(Vector2 position, Vector2 velocity) {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bullets/bullet-red-small-14x14-2");
            // Depth is 69 minus a random 0 to 0.99, so shots overlap in a varying order.
            Zdepth = 69 - Game1.RandomNumber.Next(0, 100) / 100.0f;

            Life = 250;
            Power = 5;
        }

        public override void Update(GameTime gameTime) {
            Position += Velocity;

            // The two-frame animation toggles once more than 55 ms have built up; Timer resets to
            // 0, dropping any excess.
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 55) {
                Timer = 0;
                Frame++;
                if (Frame > 1) {
                    Frame = 0;
                }
            }

            // EnemyUpdate comes first, so a shot culled off screen still runs its grid check in
            // the same update.
            EnemyUpdate();
            GridCollision();
        }

        public override void Draw(SpriteBatch spriteBatch) {
            // The sprite sheet holds 14-pixel frames side by side; the origin of (7,7) centres the
            // frame on Position and the scale of 4 draws it at 56 pixels.
            spriteBatch.Draw(
                Sprite,
                new Vector2((int)Position.X, (int)Position.Y),
                new Rectangle(Frame * 14, 0, 14, 14),
                new Color(255, 255, 255),
                0f, // Angle
                new Vector2(7f, 7f),
                4f,
                SpriteEffects.None,
                Zdepth);

            // Next(0,10) > 3 holds for 4 to 9, so this first trail image, two velocity steps
            // behind at 60% opacity, appears on 6 of every 10 draws, giving a flicker.
            if (Game1.RandomNumber.Next(0, 10) > 3) {
            spriteBatch.Draw(
                Sprite,
                new Vector2((int)Position.X, (int)Position.Y) - Velocity * 2,
                new Rectangle(Frame * 14, 0, 14, 14),
                new Color(255, 255, 255) * 0.6f,
                0f, // Angle
                new Vector2(7f, 7f),
                4f,
                SpriteEffects.None,
                Zdepth - 0.1f);
            }

            // A second, fainter trail image four velocity steps back, also shown on 6 of 10 draws
            // and with a depth 0.2 below the shot.
            if (Game1.RandomNumber.Next(0, 10) > 3) {
                spriteBatch.Draw(
                    Sprite,
                    new Vector2((int)Position.X, (int)Position.Y) - Velocity * 4,
                    new Rectangle(Frame * 14, 0, 14, 14),
                    new Color(255, 255, 255) * 0.3f,
                    0f, // Angle
                    new Vector2(7f, 7f),
                    4f,
                    SpriteEffects.None,
                    Zdepth - 0.2f);
            }
        }
    }
}
