/*
 * A crawling slime enemy that clings to the solid tiles of the collision grid and wraps around
 * floors, walls and ceilings, leaving slime decals behind it. It spits at a player level with it
 * and drops from a ceiling onto a player below. Update drives everything: it first advances an
 * animation state chosen by the dropping flag and by Row (0 spit or fall, 1 death or landing, 2
 * crawl), then moves the slime and resolves collisions against the tiles around it, and finally
 * clamps it to the camera bounds and starts the death row once Health falls below 1. The slime's
 * heading is held jointly by direction, Velocity and rotation, and makeSlime and Draw read that
 * pairing. onCollision and ProjectileCollision are called from outside and act only while Health
 * is above zero.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    /// <summary>
    /// Row picks the sprite row in Draw and also the behaviour state in Update, so changing Row
    /// changes both what is shown and what the slime does.
    /// </summary>
    public class BasicSlime : Enemy
    {
        /// <summary>
        /// Counts Update calls, not milliseconds. Random.Next(30, 90) gives 30 to 89, so the first
        /// spit cannot come before that many updates; each spit resets it to 120 to 199.
        /// </summary>
        public int shootCoolDown = Game1.RandomNumber.Next(30, 90);
        public Vector2 startVelocity;
        /// <summary>
        /// Set on landing from a drop and when wrapping onto some surfaces; cleared on every update
        /// that moves vertically. The landing sound plays only when it was false.
        /// </summary>
        public bool onGround;
        /// <summary>
        /// Draw angle that also records which surface the slime is on: 0 floor, -pi ceiling, plus
        /// or minus pi/2 a wall. Turning toward the player and spitting need 0, and a drop needs a
        /// nonzero value with no vertical velocity, i.e. a ceiling.
        /// </summary>
        public float rotation;

        /// <summary>
        /// One-shot flags for the two drop sounds; nothing in this class resets them, so each sound
        /// plays at most once for this slime.
        /// </summary>
        private bool playDropSound = false;
        private bool alertSound = false;

        /// <summary>
        /// True once the slime lets go of a ceiling; while set, Update runs the hang, fall and
        /// landing animations and the collision step only looks for a landing.
        /// </summary>
        public bool dropping;
        /// <summary>
        /// Update calls left hanging before the fall starts (30 when a drop begins); while above
        /// zero Draw shows a fixed hanging frame.
        /// </summary>
        public int dropingWait;

        /// <summary>
        /// Milliseconds until the next random reversal chance; after the first expiry it is
        /// rescheduled at 10 to 29 seconds.
        /// </summary>
        private float waitTimer = 1000f;
        /// <summary>
        /// Crawl speed in pixels per update. makeSlime compares velocity components to exactly plus
        /// or minus speed, so any velocity set elsewhere has to use this magnitude (the camera
        /// clamp uses 1.5).
        /// </summary>
        private float speed = 1.5f;

        /// <summary>
        /// Updates that must pass before the slime may turn toward the player again; each turn sets
        /// it to 120 to 199.
        /// </summary>
        private int switchDirectionTimer = 0;

        /// <summary>
        /// Starts in crawl row 2 with 8 health. Zdepth is 65 plus 0 to 9 plus a 0.00 to 0.99
        /// fraction, e.g. 65 + 4 + 0.37 = 69.37, spreading slimes over depths. vel should lie along
        /// one axis and agree with dir, since movement and decals read them together.
        /// </summary>
        public BasicSlime(Vector2 pos, Vector2 vel, int dir)
        {
            Name = "BasicSlime";
            Position = pos;
            StartPosition = pos;
            Velocity = vel;
            startVelocity = vel;
            Size = new Vector2(64f);
            Zdepth = 65 + Game1.RandomNumber.Next(10) + ((float)Game1.RandomNumber.Next(100) / 100);
            Row = 2;
            Health = 8;
            direction = dir;
            DamageHeight = 144;
        }

        /// <summary>
        /// Contact damage of 4 with knockback away from the slime. The player's centre is taken as
        /// position.X + 32: a slime right of that knocks the player left with (-10, -12), otherwise
        /// right with (10, -12).
        /// </summary>
        public override void onCollision()
        {
            if (this.Health > 0)
            {
                if (this.Position.X > Game1.player.position.X + 32f)
                    Game1.player.DamagePlayer(4, new Vector2(-10f, -12f), 0);
                else
                    Game1.player.DamagePlayer(4, new Vector2(10f, -12f), 0);
            }
        }

        /// <summary>
        /// Subtracts the projectile's Power and kills the projectile. Row 0 Frame 0 restarts the
        /// row 0 animation; if the slime survives, is on the floor and not dropping, Update then
        /// plays the spit row and fires at frame 4. DamageTimer counts down in milliseconds at the
        /// end of Update. Health may reach zero here, but the switch to the death row happens at
        /// the end of Update.
        /// </summary>
        public override void ProjectileCollision(Projectile projectile)
        {
            if (this.Health > 0)
            {
                Game1.playSoundCue("slimeDrop", this.Position);
                this.DamageTimer = 100;
                this.Frame = 0;
                this.Row = 0;
                this.Health -= projectile.Power;
                projectile.MakeParticlesG(this.Position, 0);
                projectile.KillProjectile(0, 0);
            }
        }

        /// <summary>
        /// Timer accumulates milliseconds and each branch zeroes it when it advances a frame; 1000
        /// / 12 is integer division, 83 ms, and 1000 / 6 and 1000 / 10 give 166 and 100 ms. Order:
        /// animation and state, then movement and tile collision, then the camera clamp, then the
        /// damage timer and death check.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            this.Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (dropping)
            {
                // Hanging phase: an alive slime counts down one per update; one killed while
                // hanging plays its death in place without falling.
                if (dropingWait > 0)
                {
                    if (Health > 0)
                        dropingWait--;
                    else
                    {//Death
                        // Death row at about 12 fps. Frames 4, 5 and 6 each burst giblets: the
                        // loop runs 6 - Frame + 4 times, adding two per pass, so 12, 10 and 8
                        // giblets, 30 in all. After frame 9 Died is called.
                        if (Row == 1 && Timer > 1000 / 12)
                        {
                            Timer = 0f;
                            Frame++;
                            if (Frame == 4 || Frame == 5 || Frame == 6)
                            {
                                for (int i = 0; i < 6 - Frame + 4; i++)
                                {
                                    Game1.giblets.Add(new Giblet(this.Position + (new Vector2(0)), new Vector2((float)Game1.RandomNumber.Next(-8, 8), (float)Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 31));
                                    Game1.giblets.Add(new Giblet(this.Position + (new Vector2(0)), new Vector2((float)Game1.RandomNumber.Next(-8, 8), (float)Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 32));
                                }
                            }
                            if (Frame > 9)
                            {
                                Frame = 0;
                                this.Died();
                            }
                        }
                    }
                }
                else
                {
                    if (Health > 0)
                    {
                        // Falling: drops 20 px per update while frames advance to 4 and hold
                        // there. The landing is found in the collision step below, which switches
                        // to Row 1.
                        if (Row == 0)
                        {
                            this.Position.Y += 20f;
                            if (Frame < 4 && Timer > 1000 / 12)
                            {
                                Timer = 0f;
                                Frame++;
                            }
                        }
                        else if (Row == 1 && Timer > 1000 / 12)
                        {
                            // Landing animation: after frame 5 the drop ends and the slime resumes
                            // crawling in Row 2 from frame 0.
                            Timer = 0f;
                            Frame++;
                            if (Frame > 5)
                            {
                                dropping = false;
                                Frame = 0;
                                Row = 2;
                            }

                        }
                    }
                    else
                    {//Death
                        // Killed during the fall: keeps falling 20 px per update while the death
                        // row plays, with giblets as in the hanging case, and also calls
                        // GenerateCollectibles at frames 4, 5 and 6.
                        if (Row == 1)
                        {
                            this.Position.Y += 20f;
                            if (Timer > 1000 / 12)
                            {
                                Timer = 0f;
                                Frame++;
                                if (Frame == 4 || Frame == 5 || Frame == 6)
                                {
                                    for (int i = 0; i < 6 - Frame + 4; i++)
                                    {
                                        Game1.giblets.Add(new Giblet(this.Position + (new Vector2(0)), new Vector2((float)Game1.RandomNumber.Next(-8, 8), (float)Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 31));
                                        Game1.giblets.Add(new Giblet(this.Position + (new Vector2(0)), new Vector2((float)Game1.RandomNumber.Next(-8, 8), (float)Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 32));
                                    }
                                    Game1.GenerateCollectibles(this.Position, 3);
                                }
                                if (Frame > 9)
                                {
                                    Frame = 0;
                                    this.Died();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Cooldown runs down on every update that is not part of a drop, whatever the row.
                if (shootCoolDown > 0)
                    shootCoolDown--;
                if (Row == 0)
                {
                    // Off the floor the spit row is abandoned; the rest of this block still runs
                    // once with Row already 2.
                    if (rotation != 0)
                        Row = 2;
                    // The first four frames run at 6 fps (166 ms), the rest at 10 fps (100 ms).
                    int fps = 10;
                    if (Frame < 4)
                        fps = 6;
                    if (Timer > 1000 / fps)
                    {
                        Timer = 0f;
                        Frame++;
                        if (Frame == 4)
                        {
                            // Vertical spit speed from the horizontal distance to the player's
                            // centre: each 100 px band gives 0 down to -5, beyond 600 gives -7
                            // (negative is upward). E.g. 350 px falls in the under-400 band and
                            // gives -3, a higher arc for a farther target.
                            float y = (Game1.player.position.X + 32) - Position.X;
                            if (y < 0)  //Absolute
                                y *= -1;
                            if (y < 100)
                                y = 0;
                            else if (y < 200)
                                y = -1;
                            else if (y < 300)
                                y = -2;
                            else if (y < 400)
                                y = -3;
                            else if (y < 500)
                                y = -4;
                            else if (y < 600)
                                y = -5;
                            else
                                y = -7;
                            // Spits toward the sign of Velocity.X, 32 px ahead, with horizontal
                            // speed 8 to 10 to the right or -11 to -9 to the left (Next's upper
                            // bound is exclusive). With zero horizontal velocity nothing is fired.
                            if (Velocity.X > 0)
                            {
                                Game1.allProjectiles.Add(new Bullet_E_SlimeSpit(this.Position + new Vector2(32, 0), new Vector2(Game1.RandomNumber.Next(8, 11), y)));
                                Game1.playSoundCue("slimeSpit", this.Position);
                            }
                            else if (Velocity.X < 0)
                            {
                                Game1.allProjectiles.Add(new Bullet_E_SlimeSpit(this.Position + new Vector2(-32, 0), new Vector2(Game1.RandomNumber.Next(-11, -8), y)));
                                Game1.playSoundCue("slimeSpit", this.Position);
                            }
                        }
                        // After frame 14 the slime returns to crawling.
                        if (Frame > 14)
                        {
                            Frame = 0;
                            Row = 2;
                        }
                        // One trail decal per frame step.
                        makeSlime();
                    }
                }
                else if (Row == 1)
                {
                    // Death on a surface: the explode sound at frames 1, 3 and 5, giblets as in
                    // the hanging case, and Died after frame 9.
                    if (Timer > 1000 / 12)
                    {
                        Timer = 0f;
                        Frame++;
                        if (Frame == 1 || Frame == 3 || Frame == 5)
                            Game1.playSoundCue("enemy_slimeExplode", Position);
                        if (Frame == 4 || Frame == 5 || Frame == 6)
                        {
                            for (int i = 0; i < 6 - Frame + 4; i++)
                            {
                                Game1.giblets.Add(new Giblet(this.Position + (new Vector2(0)), new Vector2((float)Game1.RandomNumber.Next(-8, 8), (float)Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 31));
                                Game1.giblets.Add(new Giblet(this.Position + (new Vector2(0)), new Vector2((float)Game1.RandomNumber.Next(-8, 8), (float)Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + ((float)Game1.RandomNumber.Next(1000) / 1000), 32));
                            }
                        }
                        if (Frame > 9)
                        {
                            Frame = 0;
                            this.Died();
                        }
                        makeSlime();
                    }
                }
                else if (Row == 2)
                {
                    // Four-frame crawl loop at 6 fps, leaving a decal each step.
                    if (Timer > 1000 / 6)
                    {
                        Timer = 0f;
                        Frame++;
                        makeSlime();
                        if (Frame > 3)
                            Frame = 0;
                    }
                    if (switchDirectionTimer > 0)
                        switchDirectionTimer--;
                    // Turn-toward check, only on the floor: the slime's Y must lie between player
                    // Y and player Y + 64 and its X within 520 px of player X. If it is heading
                    // away from the player it reverses direction and velocity and blocks further
                    // turns for 120 to 199 updates.
                    if (switchDirectionTimer < 1 && Position.Y < Game1.player.position.Y + 64 * 1 && Position.Y > Game1.player.position.Y - 64 * 0 && Position.X < Game1.player.position.X + 64 * 8 + 8 && Position.X > Game1.player.position.X - 64 * 8 - 8 && rotation == 0)
                    {
                        if (Position.X > Game1.player.position.X)
                        {
                            if (direction == 1)
                            {
                                switchDirectionTimer = Game1.RandomNumber.Next(120, 200);
                                direction *= -1;
                                Velocity *= -1;
                            }
                        }
                        else
                        {
                            if (direction == -1)
                            {
                                switchDirectionTimer = Game1.RandomNumber.Next(120, 200);
                                direction *= -1;
                                Velocity *= -1;
                            }
                        }
                    }
                    // Spit trigger: same vertical band, within 640 px, on the floor, under 50
                    // projectiles in play, cooldown done and turn timer expired. A turn made just
                    // above sets the turn timer and blocks this in the same update. It first faces
                    // the player's centre so the spit goes toward the player, then starts Row 0 at
                    // frame 0 and sets the cooldown to 120 to 199.
                    if (switchDirectionTimer < 1 && Position.Y < Game1.player.position.Y + 64 * 1 && Position.Y > Game1.player.position.Y && Position.X < Game1.player.position.X + 64 * 10 && Position.X > Game1.player.position.X - 64 * 10 && rotation == 0 && Game1.allProjectiles.Count < 50 && this.shootCoolDown < 1)
                    {
                        if (Game1.player.position.X + 32 > Position.X)
                        {
                            if (direction == -1)
                            {
                                switchDirectionTimer = Game1.RandomNumber.Next(120, 200);
                                direction *= -1;
                                Velocity *= -1;
                            }
                        }
                        else
                        {
                            if (direction == 1)
                            {
                                switchDirectionTimer = Game1.RandomNumber.Next(120, 200);
                                direction *= -1;
                                Velocity *= -1;
                            }
                        }
                        Row = 0;
                        Frame = 0;
                        shootCoolDown = Game1.RandomNumber.Next(120, 200);
                    }
                    // Vertical reach for a drop: 400 px, or 800 in the two named levels.
                    int dropBound = 400;
                    if (Game1.CurrentLevel.name == "tank-room-slimeescape.tmx" || Game1.CurrentLevel.name == "tank-room-bad-v1.tmx")
                        dropBound = 800;
                    // Ceiling drop: the slime's X must be within the 64 px right of player X and
                    // it must be above the player by less than dropBound. It starts hanging for 30
                    // updates at frame 1, nudged 10 px down.
                    if (rotation != 0 && Velocity.Y == 0 && Position.X < Game1.player.position.X + 64 && Position.X > Game1.player.position.X && Position.Y < Game1.player.position.Y && Position.Y > Game1.player.position.Y - dropBound)
                    {
                        Row = 0;
                        Frame = 1;
                        dropping = true;
                        dropingWait = 30;
                        this.Position.Y += 10;
                    }
                }
                // Reversal timer in milliseconds: on expiry it reschedules at 10 to 29 s and, when
                // Next(10) is 5 to 9 (5 chances in 10), reverses, but only while moving
                // horizontally.
                waitTimer -= gameTime.ElapsedGameTime.Milliseconds;
                if (waitTimer < 1)
                {
                    waitTimer = Game1.RandomNumber.Next(10, 30) * 1000;
                    if (Game1.RandomNumber.Next(10) > 4 && Velocity.X != 0)
                    {
                        direction *= -1;
                        Velocity *= -1;
                    }
                }
            }

            // Collision window: the tile under the centre and one on each side, so columns and
            // rows from tile - 1 to tile + 1 (the end bounds are exclusive), clamped to the grid.
            // GetLength(0) is rows and GetLength(1) columns, indexed [y, x]. E.g. X = 330 with 64
            // px tiles is column 5, so columns 4 to 6 are checked.
            int yEnd = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int xEnd = Game1.CurrentLevel.Grid_Collision.GetLength(1);
            int xS = (int)(this.Position.X / Game1.TileSize) - 1;
            int xE = (int)(this.Position.X / Game1.TileSize) + 2;
            int yS = (int)(this.Position.Y / Game1.TileSize) - 1;
            int yE = (int)(this.Position.Y / Game1.TileSize) + 2;
            if (xS < 0)
                xS = 0;
            if (xE > xEnd)
                xE = xEnd;
            if (yS < 0)
                yS = 0;
            if (yE > yEnd)
                yE = yEnd;
            
            // 64x64 box centred on Position. The vertical branch uses it as built here, before the
            // move; the horizontal branch rebuilds it after the move.
            Rectangle bounds = new Rectangle((int)(Position.X) - 32, (int)(Position.Y) - 32, 64, 64);
            Rectangle block;
            if (dropping)
            {
                // The two drop sounds key off the hanging frame (1) and the first falling frame
                // (2).
                if (Frame == 1 && !alertSound)
                {
                    Game1.playSoundCue("blank006", this.Position);
                    alertSound = true;
                }

                if (Frame == 2 && !playDropSound)
                {
                    Game1.playSoundCue("blank005", this.Position);
                    playDropSound = true;
                }
                
                // Landing: any solid tile (1) touching the box snaps the centre 32 px above that
                // tile's top so the box rests on it. An alive slime enters the landing row; a
                // dying one keeps its death row. Either way it is set to crawl right with
                // direction 1.
                for (int y = yS; y < yE; y++)
                    for (int x = xS; x < xE; x++)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                        {
                            block = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (bounds.Intersects(block))
                            {
                                Position.Y = y * Game1.TileSize - 32;
                                if (!onGround)
                                    Game1.playSoundCue("slimeDrop", this.Position);
                                onGround = true;
                                if (Health > 0)
                                {
                                    Row = 1;
                                    Frame = 0;
                                    rotation = 0f;
                                }
                                Velocity = new Vector2(speed, 0f);
                                direction = 1;
                                // If the centre has gone past this tile's horizontal span and a
                                // neighbour in the same row is empty, X is pulled to 2 px inside
                                // the nearer edge of this tile.
                                if (this.Position.X < x * Game1.TileSize || this.Position.X > x * Game1.TileSize + Game1.TileSize)
                                {
                                    if (Game1.CurrentLevel.Grid_Collision[y, x - 1] == 0 || Game1.CurrentLevel.Grid_Collision[y, x + 1] == 0)
                                    {
                                        if (this.Position.X < x * Game1.TileSize)
                                            this.Position.X = x * Game1.TileSize + 2;
                                        else
                                            this.Position.X = x * Game1.TileSize + Game1.TileSize - 2;
                                    }
                                }
                            }
                        }
                    }
            }
            else
            {
                #region normal
                // With direction 1 the slime runs right on a floor, up a wall in front, left along
                // a ceiling and down a wall; direction -1 below runs the mirror path.
                if (direction == 1)
                {
                    bool algoTurn = false;
                    // Moving along a wall. Position advances only in the crawl row, so spitting
                    // and dying hold the slime in place while collision still runs.
                    if (Velocity.Y != 0)//Vertical collideable detection
                    {
                        if (Row == 2)
                            Position.Y += Velocity.Y;
                        onGround = false;
                        for (int y = yS; y < yE; y++)
                            for (int x = xS; x < xE; x++)
                            {
                                if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                                {
                                    block = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                    if (bounds.Intersects(block))
                                    {
                                        // A solid tile above the centre is a ceiling: the slime is
                                        // placed 32 px below its bottom (the + 64 assumes 64 px
                                        // tiles), turned to -pi and sent left. Otherwise it is a
                                        // floor: placed on top, turned to 0 and sent right. Both
                                        // lay corner decals in the slime's new tile.
                                        if (this.Position.Y > y * Game1.TileSize)
                                        {
                                            Position.Y = y * Game1.TileSize + 64 + 32;
                                            rotation = -3.1415927f;
                                            Velocity = new Vector2(-speed, 0f);
                                            Frame = 0;
                                            this.makeCornerSlime(2, (int)(this.Position.X / 64f), (int)(this.Position.Y / 64f));
                                        }
                                        else
                                        {
                                            Position.Y = y * Game1.TileSize - 32;
                                            rotation = 0f;
                                            Velocity = new Vector2(speed, 0f);
                                            Frame = 0;
                                            this.makeCornerSlime(4, (int)(this.Position.X / 64f), (int)(this.Position.Y / 64f));
                                        }
                                    }
                                }
                                else if (Game1.CurrentLevel.Grid_Collision[y, x] == 5 || Game1.CurrentLevel.Grid_Collision[y, x] == 6)
                                {
                                    // Tiles 5 and 6 are turn-back markers: the slime reverses,
                                    // steps one velocity back out, and algoTurn skips the
                                    // edge-wrap check below for this update.
                                    block = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                    if (bounds.Intersects(block))
                                    {
                                        this.direction *= -1;
                                        Velocity *= -1;
                                        Position += Velocity;
                                        algoTurn = true;
                                    }
                                }
                            }
                    }
                    else //Horizontal collideable detection
                    {
                        // Moving along a floor or ceiling; the box is rebuilt after the move so
                        // the wall test sees the new position.
                        if (Row == 2)
                            Position.X += Velocity.X;
                        bounds = new Rectangle((int)(this.Position.X) - 32, (int)(this.Position.Y) - 32, 64, 64);
                        for (int y = yS; y < yE; y++)
                            for (int x = xS; x < xE; x++)
                            {
                                if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                                {
                                    block = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                    if (bounds.Intersects(block))
                                    {
                                        // A wall to the right leaves the slime against its left
                                        // face climbing at -pi/2; a wall to the left puts it
                                        // against the right face descending at pi/2.
                                        if (this.Position.X < x * Game1.TileSize)
                                        {
                                            Position.X = x * Game1.TileSize - 32;
                                            rotation = -1.5707964f;
                                            Velocity = new Vector2(0f, -speed);
                                            Frame = 0;
                                            this.makeCornerSlime(3, (int)(this.Position.X / 64f), (int)(this.Position.Y / 64f));
                                        }
                                        else
                                        {
                                            Position.X = x * Game1.TileSize + 64 + 32;
                                            rotation = 1.5707964f;
                                            Velocity = new Vector2(0f, speed);
                                            Frame = 0;
                                            this.makeCornerSlime(1, (int)(this.Position.X / 64f), (int)(this.Position.Y / 64f));
                                        }
                                    }
                                }
                                else if (Game1.CurrentLevel.Grid_Collision[y, x] == 5 || Game1.CurrentLevel.Grid_Collision[y, x] == 6)
                                {
                                    block = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                    if (bounds.Intersects(block))
                                    {
                                        this.direction *= -1;
                                        Velocity *= -1;
                                        Position += Velocity;
                                        algoTurn = true;
                                    }
                                }
                            }
                    }
                    //End of collision detection
                    if (!algoTurn) //Prevent stepping off of grid
                    {
                        // Edge wrap: the tile beneath the surface the slime rides is tested at its
                        // centre; once it is no longer solid the slime has passed a corner and
                        // wraps onto the outer face. E.g. on a floor at (330, 288) it checks
                        // grid[5, 5]; if that is empty it snaps to (352, 320), turns to pi/2 and
                        // steps down to (352, 321.5), its left side against column 4's tile.
                        if (Velocity.X > 0)
                        {
                            if (Game1.CurrentLevel.Grid_Collision[(int)(Position.Y + 64) / 64, (int)Position.X / 64] != 1)
                            {
                                Position = new Vector2((int)Position.X / Game1.TileSize * Game1.TileSize + 32, (int)(Position.Y + Game1.TileSize) / Game1.TileSize * Game1.TileSize);
                                rotation = 1.5707964f;
                                Velocity = new Vector2(0f, speed);
                                Frame = 0;
                                Position += Velocity;

                            }
                        }
                        else if (Velocity.X < 0)
                        {
                            // On a ceiling heading left: tests the tile above and, when it ends,
                            // wraps up the outer face at -pi/2.
                            if (Game1.CurrentLevel.Grid_Collision[(int)(Position.Y - 64) / 64, (int)Position.X / 64] != 1)
                            {
                                Position = new Vector2((int)Position.X / 64 * 64 + 32, (int)(Position.Y - 64) / 64 * 64 + 64);
                                rotation = -1.5707964f;
                                Velocity = new Vector2(0f, -speed);
                                Frame = 0;
                                Position += Velocity;
                            }
                        }
                        else if (Velocity.Y < 0)
                        {
                            // Climbing: tests the tile to the right and, when it ends, wraps onto
                            // its top heading right.
                            if (Game1.CurrentLevel.Grid_Collision[(int)Position.Y / 64, (int)(Position.X + 64) / 64] != 1)
                            {
                                Position = new Vector2((int)(Position.X + 64) / 64 * 64, (int)Position.Y / 64 * 64 + 32);
                                onGround = true;
                                rotation = 0f;
                                Velocity = new Vector2(speed, 0f);
                                Frame = 0;
                                Position += Velocity;
                            }
                        }
                        else if (Velocity.Y > 0)
                        {
                            // Descending: tests the tile to the left and, when it ends, wraps onto
                            // its underside heading left.
                            if (Game1.CurrentLevel.Grid_Collision[(int)Position.Y / 64, (int)(Position.X - 64) / 64] != 1)
                            {
                                Position = new Vector2((int)(Position.X - 64) / 64 * 64 + 64, (int)Position.Y / 64 * 64 + 32);
                                rotation = -3.1415927f;
                                Velocity = new Vector2(-speed, 0f);
                                Frame = 0;
                                Position += Velocity;
                            }
                        }
                    }
                }
                else
                {
                    // Mirror path: left along a floor, up a wall on the left, right along a
                    // ceiling, down a wall on the right. Draw flips this slime horizontally, so
                    // its wall rotations are the opposite sign of direction 1's for the same
                    // heading.
                    bool algoTurn = false;
                    if (Velocity.Y != 0)//Vertical collideable detection
                    {
                        if (Row == 2)
                            Position.Y += Velocity.Y;
                        onGround = false;
                        for (int y = yS; y < yE; y++)
                            for (int x = xS; x < xE; x++)
                            {
                                if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                                {
                                    block = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                    if (bounds.Intersects(block))
                                    {
                                        // A ceiling sends it right with corner 1 decals; a floor
                                        // sends it left with corner 3 decals and sets onGround.
                                        if (this.Position.Y > y * Game1.TileSize)
                                        {
                                            Position.Y = y * Game1.TileSize + 64 + 32;
                                            this.makeCornerSlime(1, (int)(this.Position.X / 64f), (int)(this.Position.Y / 64f));
                                            rotation = -3.1415927f;
                                            Velocity = new Vector2(speed, 0f);
                                        }
                                        else
                                        {
                                            Position.Y = y * Game1.TileSize - 32;
                                            this.makeCornerSlime(3, (int)(this.Position.X / 64f), (int)(this.Position.Y / 64f));
                                            onGround = true;
                                            rotation = 0f;
                                            Velocity = new Vector2(-speed, 0f);
                                        }
                                    }
                                }
                                else if (Game1.CurrentLevel.Grid_Collision[y, x] == 5 || Game1.CurrentLevel.Grid_Collision[y, x] == 6)
                                {
                                    block = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                    if (bounds.Intersects(block))
                                    {
                                        this.direction *= -1;
                                        Velocity *= -1;
                                        Position += Velocity;
                                        algoTurn = true;
                                    }
                                }
                            }
                    }
                    else //Horizontal collideable detection
                    {
                        if (Row == 2)
                            Position.X += Velocity.X;
                        bounds = new Rectangle((int)(this.Position.X) - 32, (int)(this.Position.Y) - 32, 64, 64);
                        for (int y = yS; y < yE; y++)
                            for (int x = xS; x < xE; x++)
                            {
                                if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                                {
                                    block = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                    if (bounds.Intersects(block))
                                    {
                                        // A wall on the right (reached along a ceiling) sends it
                                        // down; a wall on the left (reached along a floor) sends
                                        // it up.
                                        if (this.Position.X < x * Game1.TileSize)
                                        {
                                            Position.X = x * Game1.TileSize - 32;
                                            rotation = -1.5707964f;
                                            Velocity = new Vector2(0f, speed);
                                            this.makeCornerSlime(2, (int)(this.Position.X / 64f), (int)(this.Position.Y / 64f));
                                        }
                                        else
                                        {
                                            Position.X = x * Game1.TileSize + 64 + 32;
                                            rotation = 1.5707964f;
                                            Velocity = new Vector2(0f, -speed);
                                            this.makeCornerSlime(4, (int)(this.Position.X / 64f), (int)(this.Position.Y / 64f));
                                        }
                                    }
                                }
                                else if (Game1.CurrentLevel.Grid_Collision[y, x] == 5 || Game1.CurrentLevel.Grid_Collision[y, x] == 6)
                                {
                                    block = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                    if (bounds.Intersects(block))
                                    {
                                        this.direction *= -1;
                                        Velocity *= -1;
                                        Position += Velocity;
                                        algoTurn = true;
                                    }
                                }
                            }
                    }
                    //End of collision detection
                    if (!algoTurn) //Prevent stepping off of grid
                    {
                        // Mirror wraps: along a floor heading left it tests below and wraps down;
                        // along a ceiling heading right it tests above and wraps up; descending it
                        // tests right and wraps under heading right; climbing it tests left and
                        // wraps onto the top heading left.
                        if (Velocity.X < 0)
                        {
                            if (Game1.CurrentLevel.Grid_Collision[(int)(Position.Y + 64) / 64, (int)Position.X / 64] != 1)
                            {
                                Position = new Vector2((int)Position.X / Game1.TileSize * Game1.TileSize + 32, (int)(Position.Y + Game1.TileSize) / Game1.TileSize * Game1.TileSize);
                                rotation = -1.5707964f;
                                Velocity = new Vector2(0f, speed);
                                Position += Velocity;
                            }
                        }
                        else if (Velocity.X > 0)
                        {
                            if (Game1.CurrentLevel.Grid_Collision[(int)(Position.Y - 64) / 64, (int)Position.X / 64] != 1)
                            {
                                Position = new Vector2((int)Position.X / 64 * 64 + 32, (int)(Position.Y - 64) / 64 * 64 + 64);
                                rotation = 1.5707964f;
                                Velocity = new Vector2(0f, -speed);
                                Position += Velocity;
                            }
                        }
                        else if (Velocity.Y > 0)
                        {
                            if (Game1.CurrentLevel.Grid_Collision[(int)Position.Y / 64, (int)(Position.X + 64) / 64] != 1)
                            {
                                Position = new Vector2((int)(Position.X + 64) / 64 * 64, (int)Position.Y / 64 * 64 + 32);
                                onGround = true;
                                rotation = -3.1415927f;
                                Velocity = new Vector2(speed, 0f);
                                Position += Velocity;
                            }
                        }
                        else if (Velocity.Y < 0)
                        {
                            if (Game1.CurrentLevel.Grid_Collision[(int)Position.Y / 64, (int)(Position.X - 64) / 64] != 1)
                            {
                                Position = new Vector2((int)(Position.X - 64) / 64 * 64 + 64, (int)Position.Y / 64 * 64 + 32);
                                rotation = 0f;
                                Velocity = new Vector2(-speed, 0f);
                                Position += Velocity;
                            }
                        }
                    }
                }
                #endregion
            }            
            // Camera clamp in tile units: within 2 tiles of the left bound Velocity.X is forced to
            // +1.5 and direction chosen to match the surface, 1 on a floor and -1 otherwise, since
            // moving right on a ceiling is direction -1's heading. The right bound mirrors this.
            // Only the X component is set.
            if (Position.X / 64f <= Game1.CurrentLevel.cameraBoundsWidthStart + 2)
            {
                Velocity.X = 1.5f;
                if (rotation == 0)
                    direction = 1;
                else
                    direction = -1;
            }
            if (Position.X / 64f >= Game1.CurrentLevel.cameraBoundsWidthStart + Game1.CurrentLevel.cameraBoundsWidth - 2)
            {
                Velocity.X = -1.5f;
                if (rotation == 0)
                    direction = -1;
                else
                    direction = 1;
            }
            // DamageTimer runs down in milliseconds.
            if (DamageTimer > 0)
                DamageTimer -= gameTime.ElapsedGameTime.Milliseconds;
            // Once Health is below 1 the slime enters the death row at frame 1, which the Row 1
            // branches play out on later updates.
            if (this.Health < 1 && Row != 1)
            {
                Row = 1;
                Frame = 1;
            }
        }
 
        /// <summary>
        /// Ends the slime by clearing Alive and reports achievement 7 to the achievement tracker.
        /// </summary>
        private void Died()
        {
            this.Alive = false;
            Game1.Achievementer.CheckAchievment(7);
        }

        /// <summary>
        /// Lays one trail decal on the surface the slime rides. The along-surface coordinate is
        /// kept at least 8 px from the nearest tile line: s is the nearest multiple of 64, e.g. X =
        /// 190 gives (int)2.97 * 64 = 128, and 190 % 64 = 62 &gt; 32 makes s = 192; 190 is within 8
        /// of it and below, so it becomes 184. A value exactly on the line also goes to s - 8.
        /// Floor and ceiling decals use this X with Position.Y plus or minus 32; wall decals use
        /// this Y with Position.X plus or minus 32. If no direction and velocity pair matches,
        /// nothing is added.
        /// </summary>
        private void makeSlime()
        {
            //Stop Round Errors
            Vector2 pos = this.Position;
            int s = (int)((pos.X / ((float)64))) * 64;
            if ((((int)pos.X) % 64) > 32)
                s += 64;
            if (pos.X > s - 8 && pos.X < s + 8)
            {
                if (pos.X > s)
                    pos.X = s + 8;
                else
                    pos.X = s - 8;
            }
            // Same rounding applied to Y for wall decals.
            s = (int)((pos.Y / ((float)64))) * 64;
            if ((((int)pos.Y) % 64) > 32)
                s += 64;
            if (pos.Y > s - 8 && pos.Y < s + 8)
            {
                if (pos.Y > s)
                    pos.Y = s + 8;
                else
                    pos.Y = s - 8;
            }
            //End           
            if ((direction == 1 && Velocity.X == speed) || (direction == -1 && Velocity.X == -speed))
                Game1.slime.Add(new Slime(new Vector2(pos.X, Position.Y + 32), 0f, Zdepth - 0.574f + Game1.RandomNumber.Next(100) / 100));
            else if ((direction == 1 && Velocity.X == -speed) || (direction == -1 && Velocity.X == speed))
                Game1.slime.Add(new Slime(new Vector2(pos.X, Position.Y - 32), 3.1415927f, Zdepth - 0.574f + Game1.RandomNumber.Next(100) / 100));
            else if ((direction == 1 && Velocity.Y == -speed) || (direction == -1 && Velocity.Y == speed))
                Game1.slime.Add(new Slime(new Vector2(Position.X + 32, pos.Y), -1.5707964f, Zdepth - 0.574f + Game1.RandomNumber.Next(100) / 100));
            else if ((direction == 1 && Velocity.Y == speed) || (direction == -1 && Velocity.Y == -speed))
                Game1.slime.Add(new Slime(new Vector2(Position.X - 32, pos.Y), 1.5707964f, Zdepth - 0.574f + Game1.RandomNumber.Next(100) / 100));
        }

        /// <summary>
        /// Adds four decals around one corner of tile cell (x, y), given in 64 px units: corner 1
        /// top-left, 2 top-right, 3 bottom-right, 4 bottom-left. At each, one decal lies along the
        /// horizontal edge and one along the vertical edge, 8 px from the corner; any other corner
        /// value adds nothing.
        /// </summary>
        private void makeCornerSlime(int corner, int x, int y)
        {
            if (corner == 1)
            {
                Game1.slime.Add(new Slime(new Vector2(x * 64 + 8, y * 64), -3.1415927f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
                Game1.slime.Add(new Slime(new Vector2(x * 64, y * 64 + 8), 1.5707964f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
            }
            else if (corner == 2)
            {
                Game1.slime.Add(new Slime(new Vector2(x * 64 + 64 - 8, y * 64), -3.1415927f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
                Game1.slime.Add(new Slime(new Vector2(x * 64 + 64, y * 64 + 8), -1.5707964f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
            }
            else if (corner == 3)
            {
                Game1.slime.Add(new Slime(new Vector2(x * 64 + 64 - 8, y * 64 + 64), 0f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
                Game1.slime.Add(new Slime(new Vector2(x * 64 + 64, y * 64 + 64 - 8), -1.5707964f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
            }
            else if (corner == 4)
            {
                Game1.slime.Add(new Slime(new Vector2(x * 64 + 8, y * 64 + 64), 0f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
                Game1.slime.Add(new Slime(new Vector2(x * 64, y * 64 + 64 - 8), 1.5707964f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
            }
            // A second pair at 22 px from the same corner extends the stain.
            if (corner == 1)
            {
                Game1.slime.Add(new Slime(new Vector2(x * 64 + 22, y * 64), -3.1415927f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
                Game1.slime.Add(new Slime(new Vector2(x * 64, y * 64 + 22), 1.5707964f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
            }
            else if (corner == 2)
            {
                Game1.slime.Add(new Slime(new Vector2(x * 64 + 64 - 22, y * 64), -3.1415927f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
                Game1.slime.Add(new Slime(new Vector2(x * 64 + 64, y * 64 + 22), -1.5707964f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
            }
            else if (corner == 3)
            {
                Game1.slime.Add(new Slime(new Vector2(x * 64 + 64 - 22, y * 64 + 64), 0f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
                Game1.slime.Add(new Slime(new Vector2(x * 64 + 64, y * 64 + 64 - 22), -1.5707964f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
            }
            else if (corner == 4)
            {
                Game1.slime.Add(new Slime(new Vector2(x * 64 + 22, y * 64 + 64), 0f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
                Game1.slime.Add(new Slime(new Vector2(x * 64, y * 64 + 64 - 22), 1.5707964f, Zdepth - 0.574f + (Game1.RandomNumber.Next(100) / 100)));
            }
        }

        /// <summary>
        /// Sheet cells are 48 px drawn at 4x around their centre (origin 24), so 192 px on screen,
        /// rotated by rotation. While hanging an alive slime shows the fixed cell at pixel (96,
        /// 48), raised 10 px; a dead one shows its current frame.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (dropingWait > 0)
            {
                if (Health > 0)
                    spriteBatch.Draw(Game1.Texturer.basicSlime, Position - new Vector2(0, 10), new Rectangle(96, 48, 48, 48), Color.White, rotation, new Vector2(24f), 4f, SpriteEffects.None, Zdepth);
                else
                    spriteBatch.Draw(Game1.Texturer.basicSlime, Position - new Vector2(0), new Rectangle(Frame * 48, Row * 48, 48, 48), Color.White, rotation, new Vector2(24f), 4f, SpriteEffects.None, Zdepth);
            }
            else if (dropping)
            {
                // While falling an alive slime uses the separate 58x71 drop sheet, unrotated, 84
                // px above Position with origin (29, 35).
                if (Health > 0)
                    spriteBatch.Draw(Game1.Texturer.basicSlimeDropping, Position - new Vector2(0, 84), new Rectangle(Frame * 58, Row * 71, 58, 71), Color.White, 0f, new Vector2(29, 35), 4f, SpriteEffects.None, Zdepth);
                else
                    spriteBatch.Draw(Game1.Texturer.basicSlime, Position - new Vector2(0), new Rectangle(Frame * 48, Row * 48, 48, 48), Color.White, rotation, new Vector2(24f), 4f, SpriteEffects.None, Zdepth);
            }
            else
            {
                // Crawling: the frame is mirrored whenever direction is not 1.
                SpriteEffects flip = SpriteEffects.None;
                if (direction != 1)
                    flip = SpriteEffects.FlipHorizontally;
                spriteBatch.Draw(Game1.Texturer.basicSlime, Position - new Vector2(0), new Rectangle(Frame * 48, Row * 48, 48, 48), Color.White, rotation, new Vector2(24f), 4f, flip, Zdepth);
            }
        }
        /// <summary>
        /// Draws the current Row and Frame from the crawl sheet at a caller-given position,
        /// ignoring the hanging and dropping states.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            SpriteEffects flip = SpriteEffects.None;
            if (direction != 1)
                flip = SpriteEffects.FlipHorizontally;
            spriteBatch.Draw(Game1.Texturer.basicSlime, pos - new Vector2(0), new Rectangle(Frame * 48, Row * 48, 48, 48), Color.White, rotation, new Vector2(24f), 4f, flip, Zdepth);
        }
    }
}
