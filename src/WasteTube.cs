/*
 * Five level pieces share one per-update pattern: Update adds ElapsedGameTime milliseconds to a
 * timer to step Frame or a phase, and Draw cuts a cell from a sprite sheet and scales it by 4.
 * They reach shared game state through Game1 statics: the player for contact damage, RandomNumber
 * for timing and depth, allProjectiles and CurrentLevel.Enemies for new bullets and slimes, and
 * Game1.white, which both WallBot.Die and LightningColumn write. WasteTube and LightningColumn
 * stay idle until outside code makes their Frame or Timer positive, since nothing in these classes
 * does. WallBot, SlimeDropper and LaserTarget run on their own from construction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    /// <summary>
    /// Never moves, and its touch handler does nothing; it only responds to offset, which lowers
    /// the reservoir and then eases back, and to a positive Frame, which plays one pass of the tube
    /// animation.
    /// </summary>
    public class WasteTube : LevelObject
    {
        /// <summary>
        /// Pixels the reservoir is pushed down in Draw. Update removes 0.2 per call, so an offset
        /// of 4 is gone after 20 updates. The check runs before the subtraction, so 0.3 becomes 0.1
        /// and then -0.1.
        /// </summary>
        public float offset;

        public WasteTube(Vector2 position)
        {
            Name = "WasteTube";
            Position = position;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(64, 64);

            Zdepth = 82.85f;

            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/pipeDropper-46x23-10");
        }

        public override void onCollision(string xy)
        {

        }

        public override void Update(GameTime gameTime)
        {
            if (offset > 0)
            { offset -= 0.2f; }

            // ANIMATE
            if (Frame > 0)
            {
                // Frame 0 is the resting state and is never advanced here. Once something sets
                // Frame to 1, it steps forward each time more than 80 ms have built up. After
                // frame 8 it wraps to 0 and stops. At 16 ms per update, that is six updates (96
                // ms) per frame.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 80)
                {
                    // Resetting to 0 instead of subtracting 80 drops the leftover milliseconds, so
                    // each frame lasts at least 81 ms.
                    Timer = 0;
                    Frame++;
                    if (Frame > 8)
                    {
                        Frame = 0;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // RESERVOIR
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X-4, (int)Position.Y - 28 + 12 + (int)offset), new Rectangle(0, 0, 48, 23), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth);

            // The line above draws the reservoir 4 px left and at Y - 16 (-28 + 12) plus offset.
            // Tube cells begin at x 48, right after the 48-wide reservoir cell, so Frame 0 reads x
            // 48 and Frame 8 reads x 416. Zdepth + 1 gives the tube a depth value one above the
            // reservoir's.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y - 28), new Rectangle(48 + (Frame * 46), 0, 46, 23), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth + 1);
        }
    }


    /// <summary>
    /// Patrols back and forth along a 128 px track set by its rotation. Between patrols it plays
    /// one of two randomly chosen firing sequences, and it stays still while a sequence runs.
    /// </summary>
    public class WallBot : Enemy
    {
        /// <summary>
        /// Compared with == against exactly 0, Pi/2, Pi and -Pi/2 to choose the track, the hit box,
        /// the firing directions and the collision shape; any other angle matches none of those
        /// branches.
        /// </summary>
        public float rotation;
        public Vector2 startPosition;
        public Vector2 endPosition;
        /// <summary>
        /// Numbered like Shoot's p (1 up, 2 right, 3 down, 4 left). Each is set to 10 when its
        /// direction fires and drops by one per Update.
        /// </summary>
        public int muzzleFlashTimer1;
        public int muzzleFlashTimer2;
        public int muzzleFlashTimer3;
        public int muzzleFlashTimer4;

        /// <summary>
        /// 0 patrols and waits, 1 fires a three-shot sweep, and 2 fires a three-way burst all at
        /// once. Actions 1 and 2 both go back to 0 when their closing row ends.
        /// </summary>
        public int action;
        /// <summary>
        /// Milliseconds left before the next attack is chosen. Because it starts at 0, the first
        /// Update picks an attack at once. The delay drawn then (1000 to 2999 ms) is only spent in
        /// the patrol that follows that attack.
        /// </summary>
        float waitTimer = 0;

        public WallBot(Vector2 position, float rot)
        {
            Name = "WallBot";
            Position = position;
            StartPosition = position;
            Size = new Vector2(64, 64);

            // Spreads each bot over a random depth from ENEMY to ENEMY + 9.99.
            Zdepth = Constants.ENEMY + (Game1.RandomNumber.Next(10)) + (Game1.RandomNumber.Next(100) / 100f);

            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/WallBot/wallBot-24x18");

            Health = 10;
            startPosition = position;
            rotation = rot;
            // Pi uses the same track as 0, and -Pi/2 the same as Pi/2, so the track always runs 32
            // * 4 = 128 px to the right of or below the spawn point.
            if (rot == 0 || rot == MathHelper.Pi) 
            {
                endPosition = position + new Vector2(32 * 4, 0);
                // A step of 2 divides the 128 px track evenly. Update needs this, because it
                // reverses only when Position lands exactly on an end, which happens every 64
                // steps.
                Velocity = new Vector2(2, 0);
            }
            else if (rot == MathHelper.PiOver2 || rot == -MathHelper.PiOver2) 
            {
                endPosition = position + new Vector2(0, 32 * 4);
                Velocity = new Vector2(0, 2);
            }
            // Draw adds this to the source Y while DamageTimer is positive. 72 is four 18 px rows,
            // so the damaged frames come from a block of rows below the normal ones.
            DamageHeight = 72;
        }

        public override void onCollision()
        {
            Rectangle playerBox;
            Rectangle rocketBox;

            // The player box is 48 wide, inset 8 px from the player's position, and 64 tall. The
            // bot's box is a 64 by 32 or 32 by 64 strip that depends on rotation.
            playerBox = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y, 48, 64);
            // This is the box for rotation 0. The branches below replace it for the other three
            // angles, and any other angle keeps it.
            rocketBox = new Rectangle((int)Position.X - 32, (int)Position.Y, 64, 32);
            if (rotation == MathHelper.PiOver2)
            {
                rocketBox = new Rectangle((int)Position.X-32, (int)Position.Y-32, 32, 64);
            }
            else if (rotation == MathHelper.Pi)
            {
                rocketBox = new Rectangle((int)Position.X-32, (int)Position.Y-32, 64, 32);
            }
            else if (rotation == -MathHelper.PiOver2)
            {
                rocketBox = new Rectangle((int)Position.X, (int)Position.Y-32, 32, 64);
            }

            // if the player collides with the enemy
            if (playerBox.Intersects(rocketBox))
            {
                // set the player up for damage by
                // moving it up, back or forwards
                // and damage it by 2hp
                if (Position.X > (Game1.player.position.X + 32))
                {
                    // The bot is to the right of the player's centre (position.X + 32), so the
                    // player is thrown left and up. Otherwise, including an exact tie, the player
                    // is thrown right and up.
                    Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
                }
                else
                {
                    Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
                }
            }
        }

        // projectile collision handling
        public override void ProjectileCollision(Projectile projectile)
        {
            //if the enemy is alive tell the projectile to stop moving
            // set damage timer
            //damage the enemy
            if (Health > 0)
            {
                // Only a living bot absorbs a hit. At Health 0 or less, projectiles go on
                // untouched. Health can go below zero: 10 minus a power of 12 leaves -2.
                Game1.playSoundCue("hero_takeDamage", Position);
                // Draw reads DamageTimer to choose the damage rows; nothing in this class lowers
                // it.
                DamageTimer = 60;
                Health -= projectile.Power;
                projectile.KillProjectile(0, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Flash timers count Update calls, not milliseconds, so 10 lasts ten updates whatever
            // the frame time.
            if (muzzleFlashTimer1 > 0) { muzzleFlashTimer1--; }
            if (muzzleFlashTimer2 > 0) { muzzleFlashTimer2--; }
            if (muzzleFlashTimer3 > 0) { muzzleFlashTimer3--; }
            if (muzzleFlashTimer4 > 0) { muzzleFlashTimer4--; }

            if (action == 0)
            {

                // Idle shows row 2 frame 0. Both attacks start their opening row from this cell,
                // and their closing rows hand back to it.
                Frame = 0;
                Row = 2;

                // Equal ends mean there is no track, so the bot stays pinned at its start.
                if (startPosition == endPosition)
                {
                    Position = startPosition;
                }
                else 
                {
                    // The bot moves first and is tested after, so the first step leaves
                    // startPosition without reversing on the spot. Example: start X 100, end X
                    // 228. After 64 steps X reaches 228 and Velocity flips to -2; 64 steps later X
                    // is back at 100 and flips again.
                    Position += Velocity;
                    if (Position == startPosition || Position == endPosition)
                    {
                        Velocity *= -1;
                    }
                }

                if (waitTimer > 0)
                {
                    waitTimer -= gameTime.ElapsedGameTime.Milliseconds;
                }
                if (waitTimer <= 0)
                {
                    // Next(1, 3) returns 1 or 2, never 3, so the two attacks are equally likely.
                    action = Game1.RandomNumber.Next(1, 3);
                    waitTimer = Game1.RandomNumber.Next(1000, 1000 * 3);
                    Frame = 0;
                }
            }
            else if (action == 1) 
            {
                // Action 1 plays three rows in turn: row 2 frames 0 to 10 at 71 ms, then row 1
                // frames 0 to 8 at 125 ms with shots on frames 2, 5 and 8, then row 3 frames 0 to
                // 10 at 71 ms before the patrol resumes.
                if (Row == 2)
                {
                    Timer += gameTime.ElapsedGameTime.Milliseconds;

                    if (Timer > 71)
                    {
                        Timer = 0;
                        Frame++;
                        if (Frame > 10)
                        {
                            Row = 1;
                            Frame = 0;
                        }
                    }
                }
                else if (Row == 1)
                {
                    Timer += gameTime.ElapsedGameTime.Milliseconds;

                    if (Timer > 125)
                    {
                        Timer = 0;
                        Frame++;
                        // This test is checked before the shot checks, but it only trips when
                        // Frame reaches 9. So the shot on frame 8 still fires, and the row changes
                        // one step later.
                        if (Frame > 8)
                        {
                            Row = 3;
                            Frame = 0;
                        }

                        // Frames 2, 5 and 8 fire three directions in turn, following the cycle up,
                        // right, down, left. Rotation 0 fires left, up, right. Pi/2 fires up,
                        // right, down. Pi fires right, down, left. -Pi/2 fires down, left, up.
                        // Each rotation leaves out the same direction that action 2 leaves out.
                        if (Frame == 2)
                        {
                            if (rotation == 0)
                            {
                                Shoot(4);
                                muzzleFlashTimer4 = 10;
                            }
                            else if (rotation == MathHelper.PiOver2)
                            {
                                Shoot(1);
                                muzzleFlashTimer1 = 10;
                            }
                            else if (rotation == MathHelper.Pi)
                            {
                                Shoot(2);
                                muzzleFlashTimer2 = 10;
                            }
                            else if (rotation == -MathHelper.PiOver2)
                            {
                                Shoot(3);
                                muzzleFlashTimer3 = 10;
                            }
                        }
                        if (Frame == 5)
                        {
                            if (rotation == 0)
                            {
                                Shoot(1);
                                muzzleFlashTimer1 = 10;
                            }
                            else if (rotation == MathHelper.PiOver2)
                            {
                                Shoot(2);
                                muzzleFlashTimer2 = 10;
                            }
                            else if (rotation == MathHelper.Pi)
                            {
                                Shoot(3);
                                muzzleFlashTimer3 = 10;
                            }
                            else if (rotation == -MathHelper.PiOver2)
                            {
                                Shoot(4);
                                muzzleFlashTimer4 = 10;
                            }
                        }
                        if (Frame == 8)
                        {
                            if (rotation == 0)
                            {
                                Shoot(2);
                                muzzleFlashTimer2 = 10;
                            }
                            else if (rotation == MathHelper.PiOver2)
                            {
                                Shoot(3);
                                muzzleFlashTimer3 = 10;
                            }
                            else if (rotation == MathHelper.Pi)
                            {
                                Shoot(4);
                                muzzleFlashTimer4 = 10;
                            }
                            else if (rotation == -MathHelper.PiOver2)
                            {
                                Shoot(1);
                                muzzleFlashTimer1 = 10;
                            }
                        }
                    }
                }
                else if (Row == 3)
                {
                    Timer += gameTime.ElapsedGameTime.Milliseconds;

                    if (Timer > 71)
                    {
                        Timer = 0;
                        Frame++;
                        if (Frame > 10)
                        {
                            Row = 2;
                            Frame = 0;
                            // Going back to action 0 restarts the patrol from where the bot
                            // stopped. The bot then waits out the waitTimer that was drawn when
                            // this attack was chosen.
                            action = 0;
                        }
                    }
                }
            }
            else if (action == 2)
            {
                // Action 2 plays row 2 frames 0 to 10 at 71 ms, then a short row 0 (frames 0 to 2
                // at 125 ms) that fires once on frame 2, then row 3 back to the patrol.
                if (Row == 2)
                {
                    Timer += gameTime.ElapsedGameTime.Milliseconds;

                    if (Timer > 71)
                    {
                        Timer = 0;
                        Frame++;
                        if (Frame > 10)
                        {
                            Row = 0;
                            Frame = 0;
                        }
                    }
                }
                else if (Row == 0)
                {
                    Timer += gameTime.ElapsedGameTime.Milliseconds;

                    if (Timer > 125)
                    {
                        Timer = 0;
                        Frame++;
                        // Frame 2 fires. The next step, to 3, moves on to row 3, so the burst
                        // cannot repeat.
                        if (Frame > 2)
                        {
                            Row = 3;
                            Frame = 0;
                        }

                        if (Frame == 2)
                        {
                            // All four flashes are armed first. The branches below then fire three
                            // directions and zero the flash of the one left out: down for 0, left
                            // for Pi/2, up for Pi, right for -Pi/2. An angle outside these four
                            // fires all four directions.
                            muzzleFlashTimer1 = 10;
                            muzzleFlashTimer2 = 10;
                            muzzleFlashTimer3 = 10;
                            muzzleFlashTimer4 = 10;

                            if (rotation != 0)
                            { Shoot(3); }
                            else { muzzleFlashTimer3 = 0; }
                            if (rotation != MathHelper.PiOver2)
                            { Shoot(4); }
                            else { muzzleFlashTimer4 = 0; }
                            if (rotation != MathHelper.Pi)
                            { Shoot(1); }
                            else { muzzleFlashTimer1 = 0; }
                            if (rotation != -MathHelper.PiOver2)
                            { Shoot(2); }
                            else { muzzleFlashTimer2 = 0; }
                        }
                    }
                }
                else if (Row == 3)
                {
                    Timer += gameTime.ElapsedGameTime.Milliseconds;

                    if (Timer > 71)
                    {
                        Timer = 0;
                        Frame++;
                        if (Frame > 10)
                        {
                            Row = 2;
                            Frame = 0;
                            action = 0;
                        }
                    }
                }
            }
            base.Update(gameTime);
        }

        public override void Die()
        {
            Game1.GenerateCollectibles(Position, 5);
            Game1.white = 100;
            // Clearing Alive is the only change to the bot's own state here. The other lines feed
            // Game1's shared lists and the white value.
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeFrag", Position);

            // Nine pieces burst from Position. Random.Next excludes its upper bound, so Next(-7,
            // -5) gives -7 or -6 and every vertical speed is negative. Next(-18, 18) gives -18 to
            // 17, and Next(52, 70) plus a fraction gives 52.000 to 69.999. The pieces differ only
            // in their speed ranges and their fixed arguments.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-10, 10), Game1.RandomNumber.Next(-7, -5)), 36, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 20));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-7, 0), Game1.RandomNumber.Next(-8, -5)), 28, 28, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 21));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(0, 7), Game1.RandomNumber.Next(-7, -5)), 28, 28, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 22));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-7, -5)), 52, 40, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 23));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-7, 7), Game1.RandomNumber.Next(-8, -5)), 28, 28, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 24));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-9, -6)), 12, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 25));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-7, 7), Game1.RandomNumber.Next(-9, -5)), 36, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 26));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-9, 9), Game1.RandomNumber.Next(-9, -5)), 20, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 27));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-7, 7), Game1.RandomNumber.Next(-9, -4)), 36, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 28));
        }


        /// <summary>
        /// Maps p to a bullet velocity of 20 along one axis, starting from the bot's position: 1
        /// up, 2 right, 3 down, 4 left, with Y growing downward. The sound plays before the checks,
        /// so any other p plays it without firing.
        /// </summary>
        private void Shoot(int p)
        {
            Game1.playSoundCue("bot_wall_fire", Position);

            if (p == 1)
            { 
                Game1.allProjectiles.Add(new Bullet_E_Regular(Position, new Vector2(0, -20)));
                return;
            }
            else if (p == 2)
            {
                Game1.allProjectiles.Add(new Bullet_E_Regular(Position, new Vector2(20, 0)));
                return;
            }
            else if (p == 3)
            {
                Game1.allProjectiles.Add(new Bullet_E_Regular(Position, new Vector2(0, 20)));
                return;
            }
            else if (p == 4)
            {
                Game1.allProjectiles.Add(new Bullet_E_Regular(Position, new Vector2(-20, 0)));
                return;
            }
        }

        //draw as normal
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (DamageTimer > 0)
            {
                // Source cells are 24 by 18 on a grid. The origin (12, 9) is the cell centre, so
                // rotation turns the bot about Position, and scale 4 makes it 96 by 72 on screen.
                // Example: Frame 3, Row 1 reads from (72, 18), or from (72, 90) while DamageTimer
                // is positive.
                spriteBatch.Draw(Sprite, Position + new Vector2(0, 0), new Rectangle(Frame * 24, DamageHeight + (Row * 18), 24, 18), Color.White, rotation, new Vector2(12, 9), 4, SpriteEffects.None, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Sprite, Position + new Vector2(0, 0), new Rectangle(Frame * 24, Row * 18, 24, 18), Color.White, rotation, new Vector2(12, 9), 4, SpriteEffects.None, Zdepth);
            }
        }

        //allow methods to draw the enemy as if the collision will be as normal
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Always draws the idle cell, row 2 frame 0 at Y 36, with the bot's current rotation
            // and depth.
            spriteBatch.Draw(Sprite, position + new Vector2(0, 0), new Rectangle(0, 36 , 24, 18), Color.White, rotation, new Vector2(12, 9), 4, SpriteEffects.None, Zdepth);
        }
    }



    /// <summary>
    /// A column hazard driven by the inherited Timer counting down in milliseconds. Above 1000 it
    /// only blinks its two bases; below 1000 it draws the bolt and hurts a player under it; at 0 or
    /// less it does nothing.
    /// </summary>
    public class LightningColumn : LevelObject
    {
        Texture2D lightningColumnSprite;
        public int GLOBALid = 0;

        /// <summary>
        /// Runs 0 to 22 and then wraps. Draw shows a bolt only on even values, using cell
        /// lightningFrame / 2, so frames 0, 2 … 22 map to cells 0 to 11 and odd frames draw no
        /// bolt.
        /// </summary>
        public int lightningFrame = 0;
        public float lightningTimer;

        public LightningColumn(Vector2 position)
        {
            Name = "lightningColumn";
            Position = position;
            // 192 by 456, which is the 48 by 114 bolt cell at scale 4.
            Size = new Vector2(48 * 4, 114 * 4);

            Zdepth = 56.76f;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Electro/lightbase-34x28");
            lightningColumnSprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Electro/room-bolts-48x114-12");
        }

        public override void onCollision(string xy)
        {
            // Damage needs Timer strictly between 0 and 1000, the same span in which Draw shows
            // the bolt. The player's X must also lie between 16 px left of Position and 96 px (24
            // * 4) right of it; Y is not checked.
            if (Timer > 0 && Timer < 1000 && Game1.player.position.X > Position.X - 16 && Game1.player.position.X < Position.X + (24 * 4))
            {
                Game1.player.DamagePlayer(2, Vector2.Zero, 1);
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (Timer > 0)
            {
                lightningTimer += gameTime.ElapsedGameTime.Milliseconds;

                // 100 / 2 is 50, so the bolt advances one frame after more than 50 ms. The cue
                // plays on frames 2, 6, 10, 14, 18 and 21.
                if (lightningTimer > 100.0f / 2f)
                {
                    lightningTimer = 0;
                    lightningFrame++;
                    if (lightningFrame == 2 || lightningFrame == 6 || lightningFrame == 10 || lightningFrame == 14 || lightningFrame == 18 || lightningFrame == 21)
                    {
                        // The cue is placed at the camera centre, not at the column.
                        Game1.playSoundCue("blank034", Game1.Camera.Center);
                    }
                    if (lightningFrame > 22)
                    {
                        lightningFrame = 0;
                    }
                }


                // Timer keeps falling until it is 0 or less. After that, Update and Draw do
                // nothing until something sets it positive again.
                Timer -= gameTime.ElapsedGameTime.Milliseconds;
                // While the column runs, Game1.white is re-rolled to 0 to 79 whenever it reads
                // below 10.
                if (Game1.white < 10)
                {
                    Game1.white = Game1.RandomNumber.Next(0, 80);
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Timer > 0)
            {
                // Timer counts down, so these windows play from 2700 toward 1000. The bases show
                // for 150 ms three times, then 100 ms three times, then 50 ms three times. The
                // gaps between them shrink the same way from 150 to 50 ms, and from 1000 down the
                // bases stay on. Above 2700 nothing is drawn.
                if (Timer < 1000 || 
                    (Timer > 1050 && Timer < 1100) ||
                    (Timer > 1150 && Timer < 1200) ||
                    (Timer > 1250 && Timer < 1300) ||
                    (Timer > 1350 && Timer < 1450) ||
                    (Timer > 1550 && Timer < 1650) ||
                    (Timer > 1750 && Timer < 1850) ||
                    (Timer > 1950 && Timer < 2100) ||
                    (Timer > 2250 && Timer < 2400) ||
                    (Timer > 2550 && Timer < 2700))
                {
                    // The top base is flipped and placed 112 px (28 * 4) above Position. The
                    // bottom base is unflipped and placed 456 px (114 * 4) below it, so together
                    // they bracket the bolt's full scaled height.
                    spriteBatch.Draw(Sprite, Position + new Vector2(0, -28 * 4), null, Color.White, 0, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth);
                    spriteBatch.Draw(Sprite, Position + new Vector2(0, (114 * 4)), null, Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                }

                if (Timer < 1000 && lightningFrame % 2 == 0)
                {
                    // Shifted 32 px left, the 48-wide cell (192 px scaled) spans from Position.X -
                    // 32 to Position.X + 160.
                    spriteBatch.Draw(lightningColumnSprite, Position + new Vector2(-8 * 4, 0 * 4), new Rectangle((lightningFrame / 2) * 48, 0, 48, 114), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Draws both bases and a bolt at the given position at the same time, whatever Timer
            // holds.
            spriteBatch.Draw(Sprite, position + new Vector2(0, -28 * 4), null, Color.White, 0, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth);
            spriteBatch.Draw(lightningColumnSprite, position + new Vector2(-8 * 4, 0 * 4), new Rectangle(lightningFrame * 48, 0, 48, 114), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            spriteBatch.Draw(Sprite, position + new Vector2(0, (114 * 4)), null, Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }
    }


    /// <summary>
    /// Spawns slimes in a cycle, but only while it is near the camera. It waits waitTime ms, drops
    /// dropAmount slimes 30 updates apart, and then waits again.
    /// </summary>
    public class SlimeDropper : Enemy
    {
        public float wTimer;
        public int waitTime = 6000;
        public bool isDropping;
        public int droppingTimer;
        public int dropAmount = 2;
        /// <summary>
        /// Lifetime cap on spawned slimes. At 0 the cycle keeps running but spawns nothing.
        /// </summary>
        public int totalEnemies = 500;

        public SlimeDropper(Vector2 position)
        {
            Name = "SlimeDropper";
            Position = position;
            StartPosition = position;
            Health = 10;
            Size = new Vector2(32 * 4, 146);

            Zdepth = 65 + (Game1.RandomNumber.Next(10)) + (Game1.RandomNumber.Next(100) / 100f);

            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/SlimeDropper/ceilingSpawnPoint-front-32x38");
        }

        public override void Update(GameTime gameTime)
        {
            // Near means within 900 px horizontally and 500 px vertically of the camera centre.
            // Outside that box neither timer moves, so a wait or a drop in progress is paused, not
            // reset.
            if (Position.X > Game1.Camera.Center.X - 900 && Position.X < Game1.Camera.Center.X + 900 &&
                Position.Y > Game1.Camera.Center.Y - 500 && Position.Y < Game1.Camera.Center.Y + 500)
            {
                if (isDropping)
                {
                    // With more than 200 enemies in the level the drop is cancelled. droppingTimer
                    // becomes 2 and then 1; 1 % 30 is not 0, so nothing spawns, and 1 < 30 ends
                    // dropping and restarts the full wait.
                    if (Game1.CurrentLevel.Enemies.Count > 200) { droppingTimer = 2; }
                    droppingTimer--;

                    // droppingTimer counts updates. With dropAmount 2 it starts at 61. The first
                    // decrement gives 60 and spawns, 30 spawns the second slime, and 29 falls
                    // below 30 and ends the drop, so exactly dropAmount slimes come out.
                    if (totalEnemies > 0 && droppingTimer % 30 == 0)
                    {
                        // Each slime starts 64 px (16 * 4) above the dropper's position.
                        Enemy e = new BasicSlime(Position + new Vector2(0, -(16 * 4)), new Vector2(1.5f, 0), -1);
                        ((BasicSlime)e).dropping = true;
                        e.Row = 0;
                        e.Frame = 1;
                        // The slime's depth is the dropper's minus 0 to 4 and minus a fraction up
                        // to 0.999.
                        e.Zdepth = Zdepth - (Game1.RandomNumber.Next(5)) - (Game1.RandomNumber.Next(1000) / 1000f);
                        Game1.CurrentLevel.Enemies.Add(e);
                        totalEnemies--;
                    }

                    if (droppingTimer < 30)
                    {
                        isDropping = false;
                        // Zeroing wTimer here starts a fresh wait of waitTime ms.
                        wTimer = 0;
                    }
                }
                else
                {
                    if (wTimer < waitTime)
                    {
                        // wTimer is compared before it grows. At 16 ms per update it reaches 6000
                        // after 375 updates, and dropping is switched on in update 376.
                        wTimer += gameTime.ElapsedGameTime.Milliseconds;
                    }
                    else
                    {
                        isDropping = true;
                        droppingTimer = (dropAmount*30)+1;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Origin (16, 19) is the centre of the 32 by 38 cell, so Position is the middle of the
            // 128 by 152 drawn sprite.
            spriteBatch.Draw(Sprite, Position - new Vector2(0 * 4, 0 * 4), new Rectangle(0, 0, 32, 38), Color.White, 0, new Vector2(16, 19), 4, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position - new Vector2(0 * 4, 0 * 4), new Rectangle(0, 0, 32, 38), Color.White, 0, new Vector2(16, 19), 4, SpriteEffects.None, Zdepth);
        }
    }


    /// <summary>
    /// A marker that plays its animation once and then removes itself by clearing Alive.
    /// </summary>
    public class LaserTarget : LevelObject
    {
        public LaserTarget(Vector2 position)
        {
            Name = "LaserTarget";
            Position = position;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(16 * 4, 16 * 4);

            // Depth falls somewhere between 70 and 70.999.
            Zdepth = 70 + (Game1.RandomNumber.Next(1000) / 1000f);

            Sprite = Game1.content.Load<Texture2D>("Sprites/GUI/laserTarget-39x39-15");
        }

        public override void onCollision(string xy)
        {

        }

        public override void Update(GameTime gameTime)
        {
            // ANIMATE
            {
                // Timer > 50 means each frame lasts at least 51 ms. Resetting to 0 drops the
                // overshoot.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 50)
                {
                    Timer = 0;
                    Frame++;
                    // After frame 19 (20 frames at 50 ms, about 1 s) the marker removes itself.
                    // The sheet has 15 cells, so Draw holds the last one from frame 14 on.
                    if (Frame > 19)
                    {
                        Frame = 19;
                        Alive = false; //KILL LASER TARGET
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Origin 20 is about the centre of the 39 px cell, so the 156 px marker is drawn
            // centred on Position.
            spriteBatch.Draw(Sprite, Position, new Rectangle(MathHelper.Min(Frame, 14) * 39, 0, 39, 39), Color.White, 0, new Vector2(20), 4, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position - new Vector2(0 * 4, 0 * 4), new Rectangle(MathHelper.Min(Frame, 14) * 39, 0, 39, 39), Color.White, 0, new Vector2(20), 4, SpriteEffects.None, Zdepth);
        }
    }


}
