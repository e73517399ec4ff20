/*
 * Drives a hovering robot enemy that drifts around its spawn point until the player comes near,
 * then tracks a spot beside and just below the player. Update runs every call in a fixed order:
 * timers, the pause or chase-or-swarm choice, lightning and body animation, steering with tile
 * collision, then facing, before handing off to the base class. The body animation starts a
 * lightning strike, the strike's frame steps fire invisible bullets, and Draw reads the same frame
 * and row state to place the body, hover base and bolt. Touching the player, taking a hit and
 * dying each act on shared Game1 lists and the player object.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    /// <summary>
    /// Enemy whose state is split between counters in milliseconds (DamageTimer, dontShootTimer,
    /// hoverTimer, lightningTimer, randomMoveTimer) and counters in Update calls (the rest of the
    /// int and float timers below).
    /// </summary>
    public class LightningRobotCrusher : Enemy
    {
        public Texture2D lightningSprite, lightningSprite2, hoverSprite;
        /// <summary>
        /// -1 means no strike is active; 0 to 5 index the 57-pixel-wide frames of the bolt sheet.
        /// </summary>
        public int lightningFrame = -1;
        float lightningTimer = 0, hoverTimer = 0;
        /// <summary>
        /// Only the Y part moves the robot, adding a ±0.1 bob each Update; the animation code flips
        /// its sign.
        /// </summary>
        Vector2 offset = new Vector2(0.1f);
        /// <summary>
        /// Steering target; while following it sits beside the player, otherwise near
        /// StartPosition.
        /// </summary>
        Vector2 desiredPosition = Vector2.Zero;
        public int hoverFrame = 0;
        /// <summary>
        /// radius is not a distance here: it is how many Update calls pass between new swarm
        /// targets.
        /// </summary>
        bool following = false; public int radius = 50;
        /// <summary>
        /// Milliseconds during which rows 0 and 1, the rows that start a strike, are replaced by
        /// row 2.
        /// </summary>
        float dontShootTimer = 0;
        int swarmTimer = 0;

        /// <summary>
        /// Update calls left in a random drift burst; while above zero, randomMoveVelocity is added
        /// to the position.
        /// </summary>
        public int randomMoveForTimer = 0;
        float randomMoveTimer = 0;
        public Vector2 randomMoveVelocity = Vector2.Zero;
        /// <summary>
        /// Update calls of forced chasing after a hit, counted down only outside a pause.
        /// </summary>
        public float forceFollowTimer = 0;

        /// <summary>
        /// Update calls of a pause that skips steering and collision and lets the robot drift
        /// freely.
        /// </summary>
        public int pauseTimer = 0;
        /// <summary>
        /// Update calls before the horizontal chase target may be picked again.
        /// </summary>
        int switchDirectionTimer = 0;

        public LightningRobotCrusher(Vector2 position)
        {
            Name = "LightningRobotCrusher";
            Position = position;
            StartPosition = position;
            Size = new Vector2(64);
            // Adds a random whole part of 0 to 9 and a fraction of 0.00 to 0.99, so overlapping
            // robots get different draw depths.
            Zdepth = Constants.ENEMY + Game1.RandomNumber.Next(10) + Game1.RandomNumber.Next(100) / 100f;

            Health = 20;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobotRed/robotSheet-40x40");
            lightningSprite = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobotRed/lightning-57x37-6");
            lightningSprite2 = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobotRed/lightning-57x37-6LIGHTING");
            hoverSprite = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobotRed/robot-hoverBottom-base-14x6-5");

            direction = 1;

            // Vertical offset in pixels into the sprite sheet for the damage-flash frames, 5 rows
            // of 40 pixels.
            DamageHeight = 200;
            DamageTimer = 0;
            // Half-width of the square around the player within which the robot starts chasing.
            Radius = 400;

            save = false;
        }

        public override void onCollision()
        {
            // Knockback points away from the robot: a robot more than 32 pixels right of the
            // player's X pushes the player left.
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(6, new Vector2(-10, -12),0);
            }
            else
            {
                Game1.player.DamagePlayer(6, new Vector2(10 , -12),0);
            }
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // Hits on a robot already at zero health are ignored and the projectile is left alive.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                // Drawn in milliseconds, so the damage frames show for about 60 ms.
                DamageTimer = 60;
                Health -= projectile.Power;
                projectile.KillProjectile(0, 0);
                // A hit makes the robot chase for 120 Update calls even when the player is out of
                // range.
                forceFollowTimer = 120;
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (DamageTimer > 0)
            {
                DamageTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            if (pauseTimer > 0)
            {
                pauseTimer--;

                Row = 2;

                if (pauseTimer % 15 == 0)
                {
                    // Every 15th call of the pause picks a new drift of -2.0 to 0.9 on each axis,
                    // so the drift leans up and left.
                    randomMoveVelocity = new Vector2(Game1.RandomNumber.Next(-20, 10) / 10f, Game1.RandomNumber.Next(-20, 10) / 10f);
                }

                // On the last pause call the robot jumps ahead in draw order and starts a 60-call
                // burst aimed upward (Y -3.0 to -1.1).
                if (pauseTimer == 0)
                {
                    Zdepth += 5;
                    randomMoveForTimer = 60;

                    randomMoveVelocity.Y = Game1.RandomNumber.Next(-30, -10) / 10f;
                    // Next(0,5) > 2 holds for 3 or 4, so 2 in 5 bursts go left (-3.0 to -1.1) and
                    // 3 in 5 go right (1.0 to 3.9).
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
                //If player is within X distance, following is true!
                if (Position.X + 32 > Game1.player.position.X - Radius && Position.X + 32 < Game1.player.position.X + Radius && Position.Y + 32 > Game1.player.position.Y - Radius && Position.Y + 32 < Game1.player.position.Y + Radius)
                {
                    // The check offsets the robot's position by 32 on each axis and compares it
                    // against a box of ±Radius (400) around the player's position.
                    following = true;
                }
                else
                {
                    following = false;
                }

                //When we take damage, we're forced to follow.
                if (forceFollowTimer > 0)
                {
                    forceFollowTimer--;
                    // Overrides the range test above for as long as the timer runs.
                    following = true;
                }

                if (dontShootTimer > 0)
                {
                    dontShootTimer -= gameTime.ElapsedGameTime.Milliseconds;

                    // Only rows 0 and 1 start a lightning strike at their frame 1, so moving to
                    // row 2 before then stops the shot.
                    if (Row == 1 || Row == 0)
                    {
                        Row = 2;
                        Frame = 0;
                    }
                }

                hoverTimer += gameTime.ElapsedGameTime.Milliseconds;
                // Steps the hover base at about 16 frames per second through frames 0 to 5.
                if (hoverTimer > 62)
                {
                    hoverTimer = 0;
                    hoverFrame++;

                    if (hoverFrame > 5)
                    {
                        hoverFrame = 0;
                    }
                }

                if (switchDirectionTimer > 0)
                {
                    switchDirectionTimer--;
                }

                if (following == true)
                {
                    //Find Where we need to be!
                    if (switchDirectionTimer < 1)
                    {
                        // Retargets only when the robot is outside a band from 160 pixels left to
                        // 228 pixels right of the player; inside it the old X target stays, and
                        // each retarget locks the choice for 60 to 99 calls.
                        if (Position.X > Game1.player.position.X + 228)
                        {
                            desiredPosition.X = Game1.player.position.X + 196;
                            switchDirectionTimer = Game1.RandomNumber.Next(60, 100);
                        }
                        else if (Position.X < Game1.player.position.X - 32 * 5)
                        {
                            // 32 * 2 * 2 puts the target 128 pixels left of the player, against
                            // 196 pixels right on the other side.
                            desiredPosition.X = Game1.player.position.X - 32 * 2 * 2;
                            switchDirectionTimer = Game1.RandomNumber.Next(60, 100);
                        }
                    }

                    // Vertical target is retaken every call, 20 pixels below the player's Y.
                    desiredPosition.Y = Game1.player.position.Y + 20;

                    if (randomMoveForTimer > 0)
                    {
                        randomMoveForTimer--;
                    }
                    else
                    {
                        // randomMoveTimer only builds up while no burst is running.
                        randomMoveTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (randomMoveTimer > 2000)
                        {
                            randomMoveForTimer = Game1.RandomNumber.Next(60, 100);

                            // The burst pushes away from the player: player to the right gives X
                            // of -1.50 to -0.51, otherwise 0.50 to 1.49; Y is -1.50 to 1.49.
                            if (Game1.player.position.X + 32 > Position.X)
                            {
                                randomMoveVelocity = new Vector2(Game1.RandomNumber.Next(-150, -50) / 100f, Game1.RandomNumber.Next(50, 350) / 100f - 2);
                            }
                            else
                            {
                                randomMoveVelocity = new Vector2(Game1.RandomNumber.Next(50, 150) / 100f, Game1.RandomNumber.Next(50, 350) / 100f - 2);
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

                    swarmTimer++;

                    // With radius 50 this fires on the 51st call, picking a point up to 130 pixels
                    // either way from StartPosition.
                    if (swarmTimer > radius)
                    {
                        desiredPosition = this.StartPosition + new Vector2(Game1.RandomNumber.Next(-130, 130), Game1.RandomNumber.Next(-130, 130));
                        this.swarmTimer = 0;
                    }
                }
            }

            //Lightning Frame Length
            if (lightningFrame > -1)
            {
                // The timer only runs during a strike, so it stays at 0 between strikes.
                lightningTimer += gameTime.ElapsedGameTime.Milliseconds;
            }

            // Each step of about 41 ms advances the bolt; after frame 5 it ends at -1, so a strike
            // started at frame 0 takes six steps.
            if (lightningTimer > 41)
            {
                lightningTimer = 0;
                lightningFrame++;

                if (lightningFrame > 5)
                {
                    lightningFrame = -1;
                }

                //Create a bullet here...

                if (lightningTimer == 0)
                {
                    if (direction == 1)
                    {
                        // The bullet starts at the robot's position and moves 20 per update in the
                        // facing direction.
                        Bullet_E_Invisible bullet = new Bullet_E_Invisible(this.Position, new Vector2(20, 0));
                        bullet.Power = 10;
                        Game1.allProjectiles.Add(bullet);
                    }
                    else
                    {
                        Bullet_E_Invisible bullet = new Bullet_E_Invisible(this.Position, new Vector2(-20, 0));
                        bullet.Power = 10;
                        Game1.allProjectiles.Add(bullet);
                    }
                }
            }

            //Animation Frame Length
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Timer counts milliseconds; 1000 / 12 is integer 83 ms per frame and 1000 / 6 is 166
            // ms.
            if (Row == 4)
            {
                if (Timer > 1000 / 12)
                {
                    Timer = 0;
                    Frame++;
                    
                    // Row 4 plays frames 0 to 3 once, then switches to row 0 and flips the bob
                    // direction.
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
                if (Timer > 1000 / 12)
                {
                    Timer = 0;
                    Frame++;
                    // Row 2 has frames 0 to 2. At its wrap, Next(10) > 4 holds for 5 to 9, so half
                    // the time the row becomes 0 to 3 at random; otherwise it stays on row 2 from
                    // a random frame.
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
                    // The bob flips on every frame step of row 2 rather than at the wrap.
                    offset.Y *= -1;
                }
            }
            else
            {
                if (Timer > 1000 / 6)
                {
                    Timer = 0;
                    Frame++;
                    if (Row == 0 || Row == 1)
                    {
                        // Reaching frame 1 of row 0 or 1 starts the lightning strike and its
                        // sound, which in turn fires the bullets.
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

                        // Rows 0, 1 and 3 each move to a random row from 1 to 3 at the wrap; row 0
                        // is only reached again through row 2 or 4.
                        if (Row == 0 || Row == 1 || Row == 3)
                        {
                            Row = Game1.RandomNumber.Next(1, 4);
                        }
                        // Flips both parts of offset; only the Y part is used for movement.
                        offset *= -1;
                    }
                }
            }

            if (pauseTimer < 1)
            {
                #region Collision
                //grid
                int gridH = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                // Grid_Collision is indexed [row, column], so dimension 0 is the height in tiles
                // and dimension 1 the width.
                int gridW = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                // Covers the robot's tile and one tile either side, with an exclusive upper bound:
                // if TileSize were 64 and X were 200, 200 / 64 = 3 gives columns 2 to 4. The range
                // is taken before the robot moves this call.
                int gridXleft = (int)(Position.X / Game1.TileSize) - 1;
                int gridXright = ((int)(Position.X / Game1.TileSize) + 1) + 1; //(add one to what's needed)

                int gridYleft = (int)(Position.Y / Game1.TileSize) - 1;
                int gridYright = ((int)(Position.Y / Game1.TileSize) + 1) + 1; //(add one to what's needed)

                // Clamping keeps the loops inside the grid at level edges.
                if (gridXleft < 0) { gridXleft = 0; }
                if (gridXright > gridW) { gridXright = gridW; }
                if (gridYleft < 0) { gridYleft = 0; }
                if (gridYright > gridH) { gridYright = gridH; }

                // Velocity eases toward the distance to the target by 0.1 per call when chasing
                // and 0.05 when wandering, so it settles near zero as the robot arrives.
                float distanceX = this.desiredPosition.X - Position.X;
                if (following == true)
                {
                    if (Velocity.X < distanceX)
                    {
                        Velocity.X += 0.1f;
                    }

                    if (Velocity.X > distanceX)
                    {
                        Velocity.X -= 0.1f;
                    }
                }
                else
                {
                    if (Velocity.X < distanceX)
                    {
                        Velocity.X += 0.05f;
                    }

                    if (Velocity.X > distanceX)
                    {
                        Velocity.X -= 0.05f;
                    }
                }

                // Clamped to ±4 and doubled when applied, so horizontal steering moves at most 8
                // pixels per call before any burst is added.
                if (Velocity.X > 4)
                {
                    Velocity.X = 4;
                }
                if (Velocity.X < -4)
                {
                    Velocity.X = -4;
                }

                Position.X += Velocity.X * 2;

                if (randomMoveForTimer > 0)
                {
                    Position.X += randomMoveVelocity.X;
                }

                //X
                Rectangle posColliderX = new Rectangle((int)Position.X - 32, (int)Position.Y - 32, 64, 64);

                for (int i = gridYleft; i < gridYright; i++)
                {
                    for (int j = gridXleft; j < gridXright; j++)
                    {
                        // Cells equal to 1 are solid; every other value is passed through.
                        if (Game1.CurrentLevel.Grid_Collision[i, j] == 1)
                        {
                            Rectangle CollisionSurface = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                            if (posColliderX.Intersects(CollisionSurface))
                            {
                                // Robot left of the tile's left edge means it hit the tile from
                                // the left, so it is placed flush against that edge, 32 pixels
                                // from its centre.
                                if (Position.X < j * Game1.TileSize)
                                {
                                    Position.X = j * Game1.TileSize - 32;
                                    if (direction == 1)
                                    {
                                        // Blocks the strike only when the wall is on the side it
                                        // faces, 100 ms at a time.
                                        dontShootTimer = 100;
                                    }
                                    Velocity.X = 0;
                                }
                                else
                                {
                                    Position.X = j * Game1.TileSize + Game1.TileSize + 32;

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

                //Y
                float distanceY = this.desiredPosition.Y - Position.Y;
                if (following == true)
                {
                    if (Velocity.Y < distanceY)
                    {
                        Velocity.Y += 0.1f;
                    }

                    if (Velocity.Y > distanceY)
                    {
                        Velocity.Y -= 0.1f;
                    }
                }
                else
                {
                    if (Velocity.Y < distanceY)
                    {
                        Velocity.Y += 0.05f;
                    }

                    if (Velocity.Y > distanceY)
                    {
                        Velocity.Y -= 0.05f;
                    }
                }

                if (Velocity.Y > 3)
                {
                    Velocity.Y = 3;
                }
                if (Velocity.Y < -3)
                {
                    Velocity.Y = -3;
                }

                // The bob is added before the doubled velocity and any burst drift.
                Position.Y += offset.Y;
                Position.Y += Velocity.Y * 2;

                if (randomMoveForTimer > 0)
                {
                    Position.Y += randomMoveVelocity.Y;
                }

                //Y
                Rectangle posColliderY = new Rectangle((int)Position.X - 32, (int)Position.Y - 32, 64, 74);

                for (int i = gridYleft; i < gridYright; i++)
                {
                    for (int j = gridXleft; j < gridXright; j++)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[i, j] == 1)
                        {
                            Rectangle CollisionSurface = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                            if (posColliderY.Intersects(CollisionSurface))
                            {
                                // Centre below the tile's top means a ceiling hit and the robot is
                                // moved 96 pixels below that top; otherwise it lands with its box
                                // bottom (Y + 42) on the tile. Velocity.Y is left as it is.
                                if (Position.Y > i * Game1.TileSize)
                                {
                                    Position.Y = i * Game1.TileSize + 32 * 2 + 32;
                                }
                                else
                                {
                                    Position.Y = i * Game1.TileSize - 32 - 10;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            else
            {
                // While paused the robot drifts with no steering and no tile checks, so it can
                // pass through walls.
                Position += randomMoveVelocity;
            }

            // Faces the player while chasing, but the velocity checks below run afterwards and win
            // whenever Velocity.X is not zero.
            if (following == true)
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

            if (Velocity.X > 0)
            {
                direction = 1;
                // Sprite flipping is set only here, so a robot with zero X velocity keeps its last
                // flip.
                Se = SpriteEffects.None;
            }
            else if (Velocity.X < 0)
            {
                direction = -1;
                Se = SpriteEffects.FlipHorizontally;
            }

            // Runs last, after position, direction and animation state are final for this call.
            base.Update(gameTime);
        }


        public override void Die()
        {
            Game1.GenerateCollectibles(this.Position, 5);
            // Game1.white is set to a random 30 to 59.
            Game1.white = Game1.RandomNumber.Next(30, 60);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeFrag", Position);

            //Tiny Explosion Gibs

            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 390));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 391));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 392));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 393));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 394));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 395));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 396));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 397));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 398));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 399));
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (DamageTimer > 0)
            {
                // 40-pixel frames drawn at scale 4 (160 pixels) with origin 20, so the body is
                // centred on Position; damage moves the source down by DamageHeight.
                spriteBatch.Draw(Sprite, Position - new Vector2(0), new Rectangle(Frame * 40, DamageHeight + Row * 40, 40, 40), Color.White, 0, new Vector2(20), 4, Se, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Sprite, Position - new Vector2(0), new Rectangle(Frame * 40, Row * 40, 40, 40), Color.White, 0, new Vector2(20), 4, Se, Zdepth);
            }

            // The 14 × 6 hover frame is 56 × 24 at scale 4, so -28 centres it horizontally and it
            // sits 28 pixels below the centre.
            spriteBatch.Draw(hoverSprite, Position + new Vector2(-28, 28), new Rectangle(hoverFrame * 14, 0, 14, 6), Color.White, 0, Vector2.Zero, 4, Se, Zdepth);

            // Bolts are drawn only on rows 0 and 1, the rows that start strikes, and only while a
            // strike frame is active.
            if (Row == 0)
            {
                if (direction == 1)
                {
                    if (lightningFrame > -1)
                    {
                        // The 57 × 37 bolt frame is 228 × 148 on screen; facing right, -8 makes it
                        // reach about 220 pixels to the right of the centre.
                        spriteBatch.Draw(lightningSprite2, Position + new Vector2(-8, -80), new Rectangle(lightningFrame * 57, 0, 57, 37), Color.White, 0, Vector2.Zero, 4, Se, Zdepth);
                    }
                }
                else
                {
                    if (lightningFrame > -1)
                    {
                        // Facing left, -224 puts the same 228-pixel bolt mostly left of the
                        // centre, reaching 4 pixels past it.
                        spriteBatch.Draw(lightningSprite2, Position + new Vector2(-224, -80), new Rectangle(lightningFrame * 57, 0, 57, 37), Color.White, 0, Vector2.Zero, 4, Se, Zdepth);
                    }
                }
            }
            else if (Row == 1)
            {
                if (direction == 1)
                {
                    if (lightningFrame > -1)
                    {
                        // Row 1 uses slightly different offsets, -20 facing right and -212 facing
                        // left, so the bolt lines up with that row's body frames.
                        spriteBatch.Draw(lightningSprite2, Position + new Vector2(-20, -80), new Rectangle(lightningFrame * 57, 0, 57, 37), Color.White, 0, Vector2.Zero, 4, Se, Zdepth);
                    }
                }
                else
                {
                    if (lightningFrame > -1)
                    {
                        spriteBatch.Draw(lightningSprite2, Position + new Vector2(-212, -80), new Rectangle(lightningFrame * 57, 0, 57, 37), Color.White, 0, Vector2.Zero, 4, Se, Zdepth);
                    }
                }
            }

            if (Game1.enemyEditor.debugging == true)
            {
                // Debug marker at the spawn point, drawn at scale 1 with its top-left corner on
                // StartPosition.
                spriteBatch.Draw(Game1.square, StartPosition - new Vector2(0), new Rectangle(0, 0, 32 * 2, 32 * 2), Color.White, 0, new Vector2(0), 1, Se, Zdepth);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Draws the current frame at a given point with no flip, no damage frames, no hover
            // base and no bolt.
            spriteBatch.Draw(Sprite, pos - new Vector2(0), new Rectangle(Frame * 40, Row * 40, 40, 40), Color.White, 0, new Vector2(20), 4, SpriteEffects.None, Zdepth);
        }

    }
}
