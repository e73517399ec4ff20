/*
 * Runs a large boss robot as a state machine keyed on currentAnimation, which is also the
 * sprite-sheet row that Draw shows. Update advances the current state on millisecond timers
 * (handPump to shoot, shoot to twinkleToes, twinkleToes to charge, charge back to shoot, with jump
 * and daze as further states). It then applies friction, gravity and tile collision against
 * Game1.CurrentLevel.Grid_Collision, and turns the facing and camera shake fields into effects.
 * ProjectileCollision lets bullets hurt it only while dazed and deflects them otherwise,
 * onCollision hurts the player on contact, and Die scatters giblets and collectibles. Frame,
 * Timer, Velocity and direction are shared across these methods, and each state change in Update
 * resets Frame to 0 so the next row starts at its first frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    // Enforcer Bot enemy class
    public class EnforcerBot : Enemy
    {
        // Animations
        public enum Animations
        {
            /// <summary>
            /// Each entry's integer value is its row on the sprite sheet: shoot is row 0 (y = 0)
            /// and twinkleToes row 5 (y = 5 * 38 = 190), so reordering these entries changes which
            /// frames Draw picks.
            /// </summary>
            shoot,
            jump,
            charge,
            handPump,
            daze,
            twinkleToes
        }

        /// <summary>
        /// Set by the vertical collision pass on every Update; while it is false the jump state
        /// holds Frame at 4 and 5.
        /// </summary>
        public bool onGround;
        private Texture2D smoke;
        /// <summary>
        /// Milliseconds since the blast sprite last advanced; reset to 0 on each smokeFrame step.
        /// </summary>
        public float smokeAnimTimer;
        /// <summary>
        /// Chosen when a shot spawns the blast, so the blast keeps that flip even if the bot turns
        /// while it plays.
        /// </summary>
        public SpriteEffects smokeSE;
        /// <summary>
        /// -1 means no blast is showing; the shoot state sets it to 0 and Update walks it from 0 to
        /// 7 before returning it to -1.
        /// </summary>
        public int smokeFrame = -1;
        /// <summary>
        /// World position of the blast, fixed at the moment of firing rather than following the
        /// bot.
        /// </summary>
        public Vector2 smokePosition = Vector2.Zero;

        /// <summary>
        /// Starting state, so the bot pumps through 13 frames before its first shot attempt.
        /// </summary>
        public Animations currentAnimation = Animations.handPump;

        private float waitTimer = Game1.RandomNumber.Next(250, 750);
        /// <summary>
        /// Counted in Update calls, not milliseconds, and Next's upper bound is exclusive, so the
        /// range is 60 to 199. While it is above 0, the shoot state hands over to twinkleToes
        /// instead of firing.
        /// </summary>
        public int shootCoolDown = Game1.RandomNumber.Next(60, 200);

        public Texture2D bodyLight, blastLight; // Lights are separate to draw over top

        /// <summary>
        /// Shake strength handed to Game1.Camera.Shake; Update lowers it by 0.1 per call.
        /// </summary>
        public float cameraShake;

        public EnforcerBot(Vector2 pos)
        {
            Name = "EnforcerBot";
            Position = pos;
            StartPosition = pos;
            Velocity = Vector2.Zero;
            // One 50x38 sheet frame drawn at scale 4 is 200x152, so the collision boxes derived
            // from Size line up with the art.
            Size = new Vector2(200, 152);
            // The random 0.00 to 0.99 added to Constants.ENEMY spreads several enemies over
            // distinct depth values.
            Zdepth = Constants.ENEMY + Game1.RandomNumber.Next(100) / 100.0f;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Enforcer/enforcerBot-50x38");
            smoke = Game1.content.Load<Texture2D>("Sprites/Bosses/Enforcer/blast-76x85-8");
            Health = 100;
            // Starts facing left; direction is 1 or -1 and multiplies every horizontal spawn
            // offset in the shoot state.
            direction = -1;

           bodyLight = Game1.content.Load<Texture2D>("Sprites/Bosses/Enforcer/bodyLight-17x23-8");
            blastLight = Game1.content.Load<Texture2D>("Sprites/Bosses/Enforcer/light-33x91-3");
            
            // 228 is 6 rows of 38 pixels, one per Animations entry, so Draw finds the damage-flash
            // copy of each row directly below the normal rows.
            DamageHeight = 228;
        }

        // Overridable collision method for the enemy
        // Each enemy type has own behavior for what happens when
        // the enemy hits the player
        public override void onCollision()
        {
            // Only collide with nose
            Rectangle thisRect = new Rectangle((int)Position.X - (int)Size.X / 2 + 40, (int)Position.Y - (int)Size.Y / 2 + 56,
                (int)Size.X - 80, (int)Size.Y - 56);

            // These are the collision widths for the player
            Rectangle playerRect = new Rectangle((int)Game1.player.position.X + 12, (int)Game1.player.position.Y + 8, 40, 56);

            // The bot box works out to Position.X - 60 through Position.X + 60 and Position.Y - 20
            // through Position.Y + 76 (40 px trimmed from each side and 56 from the top), so only
            // the lower body touches the player's box.
            if (playerRect.Intersects(thisRect))
            {
                // player.position.X + 32 is the middle of the player's 40-wide box (12 + 20), so
                // the knock-back points away from the bot's centre: left when the bot is to the
                // right, right otherwise, and the -12 lifts the player.
                if (Position.X > Game1.player.position.X + 32)
                {
                    Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
                }
                else
                {
                    Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
                }
            }
        }

        // Overridable method for the basic projectile collision
        // The basic behavior is to take damage and alert the bullet to die as well
        public override void ProjectileCollision(Projectile projectile)
        {
            // Shots arriving once Health is 0 or below leave the projectile untouched here.
            if (Health > 0)
            {
                // Only the daze state takes damage; DamageTimer = 100 makes Draw use the
                // damage-flash rows.
                if (currentAnimation == Animations.daze)
                {
                    DamageTimer = 100;
                    Health -= projectile.Power;
                    projectile.MakeParticles(Position, 0);
                    projectile.KillProjectile(0, 0);
                }
                else
                {
                    // Outside daze the shot is deflected rather than killed: it is sent straight
                    // up at 20 per update and moved along by twice the bot's own velocity.
                    Game1.playSoundCue("bulletDeflect", Position);
                    projectile.MakeParticles(Position, 0);
                    projectile.Velocity = new Vector2(0, -20);
                    projectile.Position += Velocity * 2;
                }
            }

        }

        public override void Update(GameTime gameTime)
        {
            // shootCoolDown ticks once per Update call in every state, while Timer below
            // accumulates real milliseconds for frame pacing.
            if (shootCoolDown > 0)
            {
                shootCoolDown--;
            }

            // Timer is shared by all states; each branch compares it with 1000 / fps in integer
            // division (for example 1000 / 12 = 83 ms) and zeroes it on each frame step.
            Timer += (gameTime.ElapsedGameTime.Milliseconds);

            // Jump
            if (currentAnimation == Animations.jump)
            {
                // 12 frames, jump at frame 2, stop at frame 6
                if (Timer > 1000 / 12)
                {
                    Timer = 0;
                    Frame++;

                    // Frame 2 is the lift-off: with gravity adding 0.4 per update, a Velocity.Y of
                    // -19 keeps rising for about 48 updates.
                    if (Frame == 2)
                    {
                        Velocity.Y = -19;
                    }

                    // While airborne, frame 6 snaps back to 4, so frames 4 and 5 loop until a
                    // landing moves the jump on.
                    if (Frame > 5 && onGround == false)
                    {
                        Frame = 4;
                    }

                    // After frame 7 the jump ends in daze, the one state where bullets cause
                    // damage.
                    if (Frame > 7)
                    {
                        Frame = 0;
                        currentAnimation = Animations.daze;
                    }
                }

                // Air steering adds 0.5 toward the player per update while below 7; the friction
                // step later takes 0.2 back, so the net gain is 0.3 per update.
                if (Game1.player.position.X > Position.X && Velocity.X < 7)
                {
                    Velocity.X += 0.5f;
                }
                else if (Game1.player.position.X < Position.X && Velocity.X > -7)
                {
                    Velocity.X -= 0.5f;
                }
            }

            // Run
            else if (currentAnimation == Animations.charge)
            {
                // 62 ms per frame (1000 / 16), looping frames 0 to 10; cameraShake is set back to
                // 3 on each frame step, so the shake lasts as long as the charge.
                if (Timer > 1000 / 16)
                {
                    Timer = 0;
                    Frame++;
                    cameraShake = 3;
                    if (Frame > 10)
                    {
                        Frame = 0;
                    }
                }

                // Moving right: while the player is still ahead, speed is pinned at 8 and exhaust
                // smoke is spawned; once the player is behind, speed is left to friction, which
                // takes 8 down to 0 in 40 updates.
                if (Velocity.X > 0)
                {
                    if (Game1.player.position.X < Position.X)
                    {
                        direction = -1;
                    }
                    else
                    {
                        Velocity.X = 8;

                        // Make smoke
                        for (int i = 0; i < 5; i++)
                        {
                            int gray = Game1.RandomNumber.Next(100, 255);
                            // Smoke leaves from 40 px behind the centre at floor level (Size.Y / 2
                            // = 76 down); Next(-3, 0) gives an X speed of -3 to -1 and Next(-1, 0)
                            // gives a Y speed of -1.
                            Game1.particles.Add(new Particle(Position + new Vector2(-40, Size.Y / 2), new Vector2(Game1.RandomNumber.Next(-3, 0), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(gray, gray, gray), 1, "square", (Game1.RandomNumber.Next(21, 75) + 0.03f), 20));
                        }
                    }
                }

                // Mirror of the branch above for leftward motion; here the smoke starts 40 px to
                // the right of the centre, with the same -3 to -1 random X speed.
                if (Velocity.X < 0)
                {
                    if (Game1.player.position.X > Position.X)
                    {
                        direction = 1;
                    }
                    else
                    {
                        Velocity.X = -8;

                        // Make smoke
                        for (int i = 0; i < 5; i++)
                        {
                            int gray = Game1.RandomNumber.Next(100, 255);
                            Game1.particles.Add(new Particle(Position + new Vector2(40, Size.Y / 2), new Vector2(Game1.RandomNumber.Next(-3, 0), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(gray, gray, gray), 1, "square", (Game1.RandomNumber.Next(21, 75) + 0.03f), 20));
                        }
                    }
                }

                // An exact 0 comes from the snap-to-zero step at the end of Update, so the charge
                // ends and returns to shoot once friction has run the speed down.
                if (Velocity.X == 0)
                {
                    currentAnimation = Animations.shoot;
                    Frame = 0;
                }
            }
            else if (currentAnimation == Animations.handPump)
            {
                // 125 ms per frame; after frame 12 (13 frames, about 1.6 s) the pump hands over to
                // shoot.
                if (Timer > 1000 / 8)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 12)
                    {
                        Frame = 0;
                        currentAnimation = Animations.shoot;
                    }
                }
            }
            else if (currentAnimation == Animations.daze)
            {
                // Daze loops frames 0 to 11 at about 71 ms each and zeroes Velocity at each wrap;
                // nothing in this branch leaves daze, so the bot stays open to bullets until other
                // code changes currentAnimation.
                if (Timer > 1000 / 14)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 11)
                    {
                        Frame = 0;
                        Velocity = Vector2.Zero;
                    }
                }
            }

            else if (currentAnimation == Animations.twinkleToes)
            {
                // A wind-up of 6 frames at 83 ms, then a charge launched at 5 toward the player's
                // side; the charge branch raises it to 8 on the next Update if the player is still
                // ahead.
                if (Timer > 1000 / 12)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 5)
                    {
                        Frame = 0;
                        currentAnimation = Animations.charge;

                        if (Game1.player.position.X > Position.X)
                        {
                            Velocity.X = 5;
                        }
                        else
                        {
                            Velocity.X = -5;
                        }
                    }
                }
            }

            // Shoot
            else if (currentAnimation == Animations.shoot)
            {
                // Fires only once the cooldown has run out; otherwise the else branch below sends
                // the bot to twinkleToes and a charge.
                if (shootCoolDown < 1)
                {
                    if (Timer > 1000 / 12)
                    {
                        Timer = 0;
                        Frame++;
                        // A full volley is frames 0 to 14; because the cooldown is rolled here,
                        // the next Update in shoot goes straight to twinkleToes.
                        if (Frame > 14)
                        {
                            Frame = 0;
                            shootCoolDown = Game1.RandomNumber.Next(60, 200);
                        }
                        else if (Frame == 3)
                        {
                            // Frame 3 fires the first bolt from 72 px ahead and 20 px down, with
                            // the blast 180 px ahead and 32 px up; the blast is flipped for
                            // direction 1, the opposite of the body, which Draw flips for
                            // direction -1.
                            smokeFrame = 0;
                            smokePosition = Position + new Vector2(180 * direction, -32);
                            if (direction == 1)
                            {
                                smokeSE = SpriteEffects.FlipHorizontally;
                            }
                            else
                            {
                                smokeSE = SpriteEffects.None;
                            }
                            // Bolts travel 15 px per update along the facing, so direction -1
                            // gives (-15, 0).
                            Vector2 velocity = new Vector2(15, 0) * direction;
                            Bullet_E_Bolt bolt = new Bullet_E_Bolt(Position + new Vector2(72 * direction, 20), velocity);
                            // Places the bolt a random 0.10 to 0.99 above the bot's own depth.
                            bolt.Zdepth = Zdepth + Game1.RandomNumber.Next(10, 100) / 100.0f;
                            Game1.allProjectiles.Add(bolt);
                        }
                        else if (Frame == 10)
                        {
                            // Frame 10 fires the second bolt from the bot's centre column, 24 px
                            // down, with the blast 80 px ahead and 28 px up.
                            smokeFrame = 0;
                            smokePosition = Position + new Vector2(80 * direction, -28);
                            if (direction == 1)
                            {
                                smokeSE = SpriteEffects.FlipHorizontally;
                            }
                            else
                            {
                                smokeSE = SpriteEffects.None;
                            }
                            Vector2 velocity = new Vector2(15, 0) * direction;
                            Bullet_E_Bolt bolt = new Bullet_E_Bolt(new Vector2(Position.X, Position.Y + 24), velocity);
                            bolt.Zdepth = Zdepth + Game1.RandomNumber.Next(10, 100) / 100.0f;
                            Game1.allProjectiles.Add(bolt);
                        }
                    }
                }
                else
                {
                    // Reached when a cooldown is still running. Frame and Timer are reset so the
                    // twinkleToes wind-up starts cleanly before it sets the charge speed.
                    currentAnimation = Animations.twinkleToes;
                    Frame = 0;
                    Timer = 0;
                }
            }

            // Animate smoke
            if (smokeFrame > -1)
            {
                // The blast plays frames 0 to 7 at about 71 ms each, roughly 0.57 s, on its own
                // timer apart from the body's Timer.
                smokeAnimTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (smokeAnimTimer > 1000 / 14)
                {
                    smokeAnimTimer = 0;
                    smokeFrame++;
                    if (smokeFrame > 7)
                    {
                        smokeFrame = -1;
                    }
                }
            }

            // Deccelerate
            if (Velocity.X > 0)
            {
                // Friction of 0.2 per update toward zero, applied in every state.
                Velocity.X -= .2f;
            }
            if (Velocity.X < 0)
            {
                Velocity.X += .2f;
            }
            // Repeated 0.2 steps rarely land exactly on 0 in floating point, so anything inside
            // ±0.2 is snapped to 0; the charge branch's Velocity.X == 0 test depends on this.
            if (Velocity.X > -.2f && Velocity.X < .2f)
            {
                Velocity.X = 0;
            }

            // Gravity
            if (Velocity.Y < 10)
            {
                // Gravity adds 0.4 only while the fall speed is under 10, so it tops out below
                // 10.4.
                Velocity.Y += .4f;
            }

            // The extra 2 px push down each update keeps the box overlapping the floor tile while
            // the bot stands still, so the landing branch below runs and onGround stays true.
            Position.Y += 2;

            // Vertical collision
            Position.Y += Velocity.Y;

            // GetLength(0) is the row count (Y) and GetLength(1) the column count (X), matching
            // the [row, column] indexing below.
            int gridHeight = (Game1.CurrentLevel.Grid_Collision.GetLength(0));
            int gridWidth = (Game1.CurrentLevel.Grid_Collision.GetLength(1));

            // Only tiles near the bot are tested: columns from 3 left of its centre tile to 2
            // right, and rows from 2 above to 2 below (right and bottom are exclusive bounds). The
            // clamps keep those bounds inside the grid.
            int left = ((int)Position.X / Game1.TileSize) - 3;
            int right = ((int)Position.X / Game1.TileSize) + 3;
            int top = ((int)Position.Y / Game1.TileSize) - 2;
            int bottom = ((int)Position.Y / Game1.TileSize) + 3;

            if (left < 0)
            {
                left = 0;
            }
            if (right > gridWidth)
            {
                right = gridWidth;
            }
            if (top < 0)
            {
                top = 0;
            }
            if (bottom > gridHeight)
            {
                bottom = gridHeight;
            }

            // Despite its name, this is the bot's own hitbox, the same box onCollision uses.
            Rectangle playerRect = new Rectangle((int)Position.X - (int)Size.X / 2 + 40, (int)Position.Y - (int)Size.Y / 2 + 56,
                (int)Size.X - 80, (int)Size.Y - 56);

            // Cleared before the tile pass and set again only by a landing, so it reflects this
            // Update alone.
            onGround = false;

            for (int i = top; i < bottom; i++)
            {
                for (int ii = left; ii < right; ii++)
                {
                    // Only tile value 1 stops vertical motion; the horizontal pass below also
                    // treats 5 as solid.
                    if (Game1.CurrentLevel.Grid_Collision[i, ii] == 1)
                    {
                        Rectangle tileRect = new Rectangle(ii * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                        if (playerRect.Intersects(tileRect))
                        {
                            // If the bot's centre is below the tile's top edge, the tile is
                            // treated as a ceiling: tile bottom + 76 - 56 = tile bottom + 20 puts
                            // the box top (Position.Y - 20) against it.
                            if (Position.Y > (i * Game1.TileSize)) // Going down
                            {
                                Velocity.Y = 0;
                                Position.Y = (i * Game1.TileSize) + (Game1.TileSize) + (Size.Y / 2) - 56;
                            }
                            else // going up
                            {
                                // Landing: tile top - 76 puts the box bottom (Position.Y + 76)
                                // exactly on the tile.
                                onGround = true;
                                Position.Y = (i * Game1.TileSize) - (Size.Y / 2);
                                Velocity.Y = 0;
                                if (currentAnimation == Animations.jump)
                                {
                                    // tileRect is reused as the player's box; a player caught
                                    // under the bot when it lands from a jump takes 3 damage.
                                    tileRect = new Rectangle((int)Game1.player.position.X + 12, (int)Game1.player.position.Y + 8, 40, 56);
                                    if (playerRect.Intersects(tileRect))
                                    {
                                        Game1.player.DamagePlayer(3, Vector2.Zero, 0);
                                    }

                                    Velocity.X = 0;
                                    cameraShake = 5;
                                    // A landing during airborne frames 3 to 5 skips straight to
                                    // frame 6 and throws two sets of 9 dust particles, the left
                                    // set with X speed -3 to -1 and the right set with 0 to 2.
                                    if (Frame < 6 && Frame > 2)
                                    {
                                        Frame = 6;

                                        // Particles
                                        for (int x = 0; x < 9; x++)
                                        {
                                            int gray = Game1.RandomNumber.Next(100, 255);
                                            Game1.particles.Add(new Particle(Position + new Vector2(-20 - (x * 4), Size.Y / 2), new Vector2(Game1.RandomNumber.Next(-3, 0), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(gray, gray, gray), 1, "square", (Game1.RandomNumber.Next(21, 75) + 0.03f), 20));
                                        }
                                        for (int x = 0; x < 9; x++)
                                        {
                                            int gray = Game1.RandomNumber.Next(100, 255);
                                            Game1.particles.Add(new Particle(Position + new Vector2(20 + (x * 4), Size.Y / 2), new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(gray, gray, gray), 1, "square", (Game1.RandomNumber.Next(21, 75) + 0.03f), 20));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The horizontal move comes after the vertical fix, so the box is rebuilt at the
            // corrected Y before the side test.
            Position.X += Velocity.X;

            playerRect = new Rectangle((int)Position.X - (int)Size.X / 2 + 40, (int)Position.Y - (int)Size.Y / 2 + 56,
                (int)Size.X - 80, (int)Size.Y - 56);

            for (int i = top; i < bottom; i++)
            {
                for (int ii = left; ii < right; ii++)
                {
                    // Walls are tile values 1 and 5, searched in the same row and column window
                    // computed before the vertical pass.
                    if (Game1.CurrentLevel.Grid_Collision[i, ii] == 1 || Game1.CurrentLevel.Grid_Collision[i, ii] == 5)
                    {
                        Rectangle tileRect = new Rectangle(ii * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                        if (playerRect.Intersects(tileRect))
                        {
                            // tileRect becomes the player's box (64 high here) to test whether the
                            // bot has pinned the player against the wall.
                            tileRect = new Rectangle((int)Game1.player.position.X + 12, (int)Game1.player.position.Y, 40, 64);
                            // If the bot's centre is right of the tile's left edge, the tile is on
                            // its left: the centre is set to tile right + 80, which leaves the
                            // box's left edge (centre - 60) 20 px clear, and the bot bounces away
                            // at 4.
                            if (Position.X > (ii * Game1.TileSize)) // Going right
                            {
                                Position.X = (ii * Game1.TileSize) + (Game1.TileSize) + (Size.X / 2) - 20;
                                Velocity.X = 4;
                                if (playerRect.Intersects(tileRect))
                                {
                                    currentAnimation = Animations.handPump;
                                    Frame = 0;
                                    // Pinning the player from this side costs the player 3; the
                                    // left-moving case below costs 5.
                                    Game1.player.DamagePlayer(3, Vector2.Zero, 0);
                                }
                                else
                                {
                                    if (Velocity.X * Velocity.X < 4)
                                    {
                                        currentAnimation = Animations.handPump;
                                    }
                                    else
                                    {
                                        currentAnimation = Animations.daze;
                                    }
                                    Frame = 0;
                                }
                            }
                            else // going left
                            {
                                // Tile on the right: the centre is set to tile left - 80, which
                                // leaves the box's right edge 20 px clear, and the bot bounces
                                // back at -4.
                                Position.X = (ii * Game1.TileSize) - (Size.X / 2) + 20;
                                Velocity.X = -4;
                                if (playerRect.Intersects(tileRect))
                                {
                                    currentAnimation = Animations.handPump;
                                    Frame = 0;
                                    Game1.player.DamagePlayer(5, Vector2.Zero, 0);
                                }
                                else
                                {
                                    if (Velocity.X * Velocity.X < 4)
                                    {
                                        currentAnimation = Animations.handPump;
                                    }
                                    else
                                    {
                                        currentAnimation = Animations.daze;
                                    }
                                    Frame = 0;
                                }
                            }
                        }
                    }
                }
            }

            // If moving certain direction, change direction facing
            if (Velocity.X > 0)
            {
                // Facing follows this Update's final velocity; at exactly 0 the previous facing is
                // kept.
                direction = 1;
            }
            else if (Velocity.X < 0)
            {
                direction = -1;
            }

            // Shake
            if (cameraShake > 0)
            {
                // Shake is requested only above 0.5, so a value of 5 is sent for about 45 Updates
                // before the 0.1 decay drops it below.
                if (cameraShake > .5f)
                {
                    Game1.Camera.Shake(cameraShake, .95f);
                }
                cameraShake -= 0.1f;
            }

            // Runs after this class's own movement and collision for the frame.
            base.Update(gameTime);
        }

        // Virtual to override for each enemy type
        // Needed to destroy body of enemy, have a bang, go boom, res in piss,
        // give em a kiss, scream and discard the pieces
        public override void Die()
        {
            // Alive is cleared first; the effects below read only Position.
            Alive = false;

            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);

            // Ten giblets, each with its own size and a final index from 60 to 69, are thrown with
            // an X speed of -10.0 to 9.9 and a Y speed of -4.0 to -3.1.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0f,
                Game1.RandomNumber.Next(-40, -30) / 10.0f), 48, 56, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000.0f, 60));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0f,
                Game1.RandomNumber.Next(-40, -30) / 10.0f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000.0f, 61));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0f,
                Game1.RandomNumber.Next(-40, -30) / 10.0f), 56, 40, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000.0f, 62));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0f,
                Game1.RandomNumber.Next(-40, -30) / 10.0f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000.0f, 63));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0f,
                Game1.RandomNumber.Next(-40, -30) / 10.0f), 32, 52, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000.0f, 64));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0f,
                Game1.RandomNumber.Next(-40, -30) / 10.0f), 64, 64, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000.0f, 65));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0f,
                Game1.RandomNumber.Next(-40, -30) / 10.0f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000.0f, 66));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0f,
                Game1.RandomNumber.Next(-40, -30) / 10.0f), 28, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000.0f, 67));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0f,
                Game1.RandomNumber.Next(-40, -30) / 10.0f), 64, 52, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000.0f, 68));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0f,
                Game1.RandomNumber.Next(-40, -30) / 10.0f), 56, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000.0f, 69));

            // Each of the four rolls passes when Next(10) returns 6 to 9, a 40% chance, so a kill
            // drops 0 to 4 collectibles, 1.6 on average.
            if (Game1.RandomNumber.Next(10) > 5)
            {
                Game1.collectibles.Add(new Collectible(Position + new Vector2(0),
                    new Vector2(Game1.RandomNumber.Next(-19, 19), Game1.RandomNumber.Next(-9, -2)), Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(0, 8), Game1.RandomNumber.Next(62, 70) + Game1.RandomNumber.Next(1000) / 1000.0f));
            }
            if (Game1.RandomNumber.Next(10) > 5)
            {
                Game1.collectibles.Add(new Collectible(Position + new Vector2(0),
                    new Vector2(Game1.RandomNumber.Next(-19, 19), Game1.RandomNumber.Next(-9, -2)), Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(0, 8), Game1.RandomNumber.Next(62, 70) + Game1.RandomNumber.Next(1000) / 1000.0f));
            }
            if (Game1.RandomNumber.Next(10) > 5)
            {
                Game1.collectibles.Add(new Collectible(Position + new Vector2(0),
                    new Vector2(Game1.RandomNumber.Next(-19, 19), Game1.RandomNumber.Next(-9, -2)), Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(0, 8), Game1.RandomNumber.Next(62, 70) + Game1.RandomNumber.Next(1000) / 1000.0f));
            }
            if (Game1.RandomNumber.Next(10) > 5)
            {
                Game1.collectibles.Add(new Collectible(Position + new Vector2(0),
                    new Vector2(Game1.RandomNumber.Next(-19, 19), Game1.RandomNumber.Next(-9, -2)), Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(0, 8), Game1.RandomNumber.Next(62, 70) + Game1.RandomNumber.Next(1000) / 1000.0f));
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The body is unflipped for direction 1 and flipped otherwise; the blast uses the
            // opposite rule through smokeSE.
            SpriteEffects spriteEffect = SpriteEffects.None;
            if (direction != 1)
            {
                spriteEffect = SpriteEffects.FlipHorizontally;
            }

            // While DamageTimer is positive, the source row moves down by DamageHeight (228, six
            // rows) to the damage-flash copy; a 50x38 frame at scale 4 with origin (25, 19)
            // centres the 200x152 image on Position.
            if (DamageTimer > 0)
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y),
                    new Rectangle(Frame * 50, DamageHeight + ((int)currentAnimation * 38), 50, 38), Color.White, 0,
                    new Vector2(25, 19), 4, spriteEffect, Zdepth);
            else
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y),
                    new Rectangle(Frame * 50, (int)currentAnimation * 38, 50, 38), Color.White, 0,
                    new Vector2(25, 19), 4, spriteEffect, Zdepth);

            // The blast is an 8-frame strip of 76x85 cells, centred on smokePosition at scale 4
            // and drawn at depth Zdepth + 2.
            if (smokeFrame > -1)
            {
                spriteBatch.Draw(smoke, new Vector2((int)smokePosition.X, (int)smokePosition.Y),
                    new Rectangle(smokeFrame * 76, 0, 76, 85), Color.White, 0,
                    new Vector2(38, 42), 4, smokeSE, Zdepth + 2);
            }
        }

        /// <summary>
        /// Draws at a caller-given position, with no flip and no damage-flash row.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, new Vector2((int)position.X, (int)position.Y), new Rectangle(Frame * 50, (int)currentAnimation * 38, 50, 38),
                Color.White, 0, new Vector2(25, 19), 4, SpriteEffects.None, Zdepth);
        }

        // Make particles
        public virtual void MakeParticles(Vector2 pos, int direction)
        {
            // Emits 20 particles at pos. The direction argument, which hides the field of the same
            // name, picks the speed ranges: 1 gives Y from 0 to 2.9, 2 gives X from -3.0 to -0.1,
            // 3 gives Y from -3.0 to -0.1, 4 gives X from 0 to 2.9, and any other value allows
            // -3.0 to 2.9 on both axes.
            Vector2 velocityOffset;
            Color color = Color.White;

            for (int i = 0; i < 20; i++)
            {
                if (direction == 1)
                {
                    velocityOffset = new Vector2(Game1.RandomNumber.Next(-30, 30) / 10.0f, Game1.RandomNumber.Next(0, 30) / 10.0f);
                }
                else if (direction == 2)
                {
                    velocityOffset = new Vector2(Game1.RandomNumber.Next(-30, 0) / 10.0f, Game1.RandomNumber.Next(-30, 30) / 10.0f);
                }
                else if (direction == 3)
                {
                    velocityOffset = new Vector2(Game1.RandomNumber.Next(-30, 30) / 10.0f, Game1.RandomNumber.Next(-30, 0) / 10.0f);
                }
                else if (direction == 4)
                {
                    velocityOffset = new Vector2(Game1.RandomNumber.Next(0, 30) / 10.0f, Game1.RandomNumber.Next(-30, 30) / 10.0f);
                }
                else
                {
                    velocityOffset = new Vector2(Game1.RandomNumber.Next(-30, 30) / 10.0f, Game1.RandomNumber.Next(-30, 30) / 10.0f);
                }

                // Color set
                int r = Game1.RandomNumber.Next(0, 5);
                // Next(0, 5) yields 0 to 4, so each of the five colours is equally likely and
                // color is reassigned for every particle.
                switch (r)
                {
                    case 0:
                        color = Color.Blue; break;
                    case 1:
                        color = Color.Black; break;
                    case 2:
                        color = Color.Gray; break;
                    case 3:
                        color = Color.White; break;
                    case 4:
                        color = Color.LightBlue; break;
                }

                // Don't allow too small of an increment (Range between -1 and 1 excluding those values)
                if (velocityOffset.X > -1.00f && velocityOffset.X < 0)
                {
                    // Non-zero components are pushed out to a magnitude of at least 1, for example
                    // -0.4 becomes -1 and 0.3 becomes 1; an exact 0 stays 0.
                    velocityOffset.X = -1.00f;
                }
                if (velocityOffset.X < 1.00f && velocityOffset.X > 0)
                {
                    velocityOffset.X = 1.00f;
                }

                if (velocityOffset.Y > -1.00f && velocityOffset.Y < 0)
                {
                    velocityOffset.Y = -1.00f;
                }
                if (velocityOffset.Y < 1.00f && velocityOffset.Y > 0)
                {
                    velocityOffset.Y = 1.00f;
                }
                // All 20 start at pos and differ only in their velocity, colour and the other
                // random arguments.
                Game1.particles.Add(new Particle(pos, velocityOffset, 1, 1,
                    Game1.RandomNumber.Next(100, 200), color, 1, "square", (Game1.RandomNumber.Next(80, 83) + (Game1.RandomNumber.Next(1000) / 1000.0f)), 2));
            }
        }
    }
}
