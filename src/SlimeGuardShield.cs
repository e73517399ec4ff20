/*
 * Runs a shielded slime guard enemy that patrols sideways, stops to shoot at a nearby player, and
 * blocks most shots from the front. Each Update either advances the walk animation and physics or
 * plays a shoot animation that fires one bullet, then returns to walking in the same direction.
 * ProjectileCollision picks damage, instant death or deflection from the shot's type, direction
 * and the current frame. Draw and ProjectileCollision both read the Frame and currentAnimation
 * values that Update leaves, and Die replaces the guard with giblets, bouncing slimes and
 * collectibles.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class SlimeGuardShield : Enemy
    {
        /// <summary>
        /// Set only during the vertical tile pass in Update; horizontal movement happens only when
        /// it is true.
        /// </summary>
        public bool onGround;
        /// <summary>
        /// Starts at walkRight (the enum's first value), which matches the rightward starting
        /// velocity. The enum order is also the sprite-sheet row used by Draw.
        /// </summary>
        public Animations currentAnimation;
        /// <summary>
        /// Counted down once per Update call, not in milliseconds. The random start of 60 to 199
        /// gives each guard a different delay before its first shot.
        /// </summary>
        public int shootCoolDown = Game1.RandomNumber.Next(60, 200);
        float waitTimer;

        public SlimeGuardShield(Vector2 pos)
        {
            Name = "SlimeGuardShield";
            
            Position = pos;
            StartPosition = pos;
            

            Velocity = new Vector2(2, 0);
            Size = new Vector2(64, 64);
            // The random fraction below 1 gives each guard a slightly different draw depth within
            // the enemy layer.
            Zdepth = Constants.ENEMY + Game1.RandomNumber.Next(1000) / 1000f;

            this.Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/SlimeGuard/council-guard-shield-cover-32x32-6");


            Health = 15;
            direction = 1;

            // Row offset for the damage-flash sprites: 128 is four 32-pixel rows, placing them
            // below the four normal animation rows.
            DamageHeight = 128;

            Speed = 2;
        }

        public enum Animations
        {
            walkRight, walkLeft, shootRight, shootLeft
        }

        public override void onCollision()
        {

            // Knocks the player away from the guard: if the guard is more than 32 pixels right of
            // the player, the push is to the left, otherwise to the right.
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(5, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(5, new Vector2(10, -12), 0);
            }

        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // Order of branches matters. A charged regular bullet is only an instant kill when
            // none of the damage branches above it match, so a charged shot from behind does
            // normal damage.
            if (Health > 0)
            {
                // A rail shot sets health to zero whatever its direction.
                if (projectile is Bullet_P_Rail)
                {
                    Health = 0;
                }
                else if (currentAnimation == Animations.walkLeft && projectile.Velocity.X < 0 || currentAnimation == Animations.walkRight && projectile.Velocity.X > 0)
                {
                    Game1.playSoundCue("hero_takeDamage", Position);
                    DamageTimer = 100;
                    Health -= projectile.Power;
                    projectile.MakeParticlesG(Position, 0);

                    projectile.KillProjectile(0, 0);
                }
                else if (Frame == 3 || Frame == 4 || projectile.Velocity.Y > 5 || projectile.Velocity.Y < -5)
                {
                    Game1.playSoundCue("hero_takeDamage", Position);
                    DamageTimer = 100;
                    Health -= projectile.Power;
                    projectile.MakeParticlesG(Position, 0);

                    projectile.KillProjectile(0, 0);
                }
                else if (projectile is Bullet_P_RegularCharged)
                {
                    projectile.KillProjectile(0, 0);
                    Die();
                }
                else
                {
                    // Deflected shots are sent straight up at 20 and moved 40 pixels at once,
                    // which lifts them out of the guard's box before the next check.
                    Game1.playSoundCue("bulletDeflect", Position);
                    projectile.MakeParticles(Position, 0);
                    projectile.Velocity = new Vector2(0, -20);
                    projectile.Position += projectile.Velocity * 2;
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Both counters advance on every call, including during the shoot animation.
            if (shootCoolDown >0 )
            {
                shootCoolDown--;
            }
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (currentAnimation == Animations.walkLeft || currentAnimation == Animations.walkRight)
            {
                // Fires only when the player is within 500 pixels sideways and between 64 above
                // and 32 below the guard's position.
                if (shootCoolDown < 1 && Game1.player.position.Y > this.Position.Y - 64 && Game1.player.position.Y < this.Position.Y + 32 &&
                    Game1.player.position.X > this.Position.X - 500 && Game1.player.position.X < this.Position.X + 500)
                {
                    // Turning the velocity toward the player makes the walk after the shot
                    // continue in the direction it was facing.
                    if (Game1.player.position.X > this.Position.X)
                    {
                        Velocity.X = 2;
                    }
                    else
                    {
                        Velocity.X = -2;
                    }
                    if (Game1.player.position.X > this.Position.X)
                    {
                        currentAnimation = Animations.shootRight;
                    }
                    else
                    {
                        currentAnimation = Animations.shootLeft;
                    }

                    // Next excludes its upper bound, so the new delay is 160 to 299 updates.
                    shootCoolDown = Game1.RandomNumber.Next(160, 300);
                    Frame = 0;
                    Timer = 0;
                }

                // 1000 / 3 is integer 333, so the two walk frames 0 and 1 alternate about every
                // third of a second.
                if (Timer > 1000 / 3)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 1)
                    {
                        Frame = 0;
                    }
                }
            }
            else if (currentAnimation == Animations.shootRight)
            {
                // Frame 0 uses a threshold of 1000 / 1000 = 1 ms, so it passes on the next update.
                // Later frames wait 1000 / 6 = 166 ms each.
                int frameRate = 6;
                if (Frame == 0)
                {
                    frameRate = 1000;
                }

                if (Timer > 1000 / frameRate)
                {
                    Timer = 0;
                    Frame++;

                    // The bullet is created once, on the step into frame 4. It starts 32 pixels
                    // ahead of the guard and moves at 10 per update in the facing direction.
                    if (Frame == 4)
                    {
                        Game1.playSoundCue("slime_gaurdShoot", Position);
                        Bullet_E_PurpleMedium b = new Bullet_E_PurpleMedium(Position + new Vector2(32, 4), new Vector2(10, 0));
                        // Adds 0.10 to 0.99 to the guard's depth so the bullet sorts apart from
                        // it.
                        b.Zdepth = this.Zdepth + Game1.RandomNumber.Next(10,100)/100f;
                        Game1.allProjectiles.Add(b);
                    }

                    // Frame reaches 6 only here and is reset in the same step, so frames 1 to 5
                    // are the ones shown.
                    if (Frame > 5)
                    {
                        Frame = 0;
                        currentAnimation = Animations.walkRight;
                    }
                }
            }
            else if (currentAnimation == Animations.shootLeft)
            {
                int frameRate = 6;
                if (Frame == 0)
                {
                    frameRate = 1000;
                }

                if (Timer > 1000 / frameRate)
                {
                    Timer = 0;
                    Frame++;

                    if (Frame == 4)
                    {
                        Game1.playSoundCue("slime_gaurdShoot", Position);
                        Bullet_E_PurpleMedium b = new Bullet_E_PurpleMedium(Position + new Vector2(-32, 4), new Vector2(-10, 0));
                        b.Zdepth = this.Zdepth + Game1.RandomNumber.Next(10, 100) / 100f;
                        Game1.allProjectiles.Add(b);
                    }

                    if (Frame > 5)
                    {
                        Frame = 0;
                        currentAnimation = Animations.walkLeft;
                    }
                }
            }

            // Gravity and tile collision run only while walking, so a shooting guard stays where
            // it is.
            if (currentAnimation == Animations.walkLeft || currentAnimation == Animations.walkRight)
            {
                // Adds 0.4 per update while below 8, so the fall speed tops out just above 8.
                if (Velocity.Y < 8)
                    Velocity.Y += 0.4f;

                Position.Y += Velocity.Y;

                //tileCollision
                int num_rows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int num_columns = Game1.CurrentLevel.Grid_Collision.GetLength(1);
                // Scans a window three tile columns either side and from two rows above to three
                // below the guard, clipped to the grid. The upper bounds are exclusive in the
                // loops.
                int L_over = (int)(Position.X / Game1.TileSize) - 3;
                int R_over = (int)(Position.X / Game1.TileSize) + 3;
                int T_over = (int)(Position.Y / Game1.TileSize) - 2;
                int B_over = (int)(Position.Y / Game1.TileSize) + 3;
                if (L_over < 0)
                    L_over = 0;
                if (R_over > num_columns)
                    R_over = num_columns;
                if (T_over < 0)
                    T_over = 0;
                if (B_over > num_rows)
                    B_over = num_rows;

                Rectangle enemyRectangle = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);

                onGround = false;
                for (int i = T_over; i < B_over; i++)
                    for (int o = L_over; o < R_over; o++)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[i, o] == 1 || Game1.CurrentLevel.Grid_Collision[i, o] == 5 || Game1.CurrentLevel.Grid_Collision[i, o] == 6)
                        {
                            Rectangle tileRectangle = new Rectangle(o * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (enemyRectangle.Intersects(tileRectangle))
                            {
                                // If the guard's top edge is below the tile's top, it hit the tile
                                // from underneath and is pushed below it. Otherwise it is set to
                                // stand on the tile.
                                if (Position.Y - Size.Y / 2 > i * Game1.TileSize)
                                {
                                    Velocity.Y = 0;
                                    Position.Y = i * Game1.TileSize + Game1.TileSize + Size.Y / 2;
                                }
                                else
                                {
                                    onGround = true;
                                    Position.Y = i * Game1.TileSize - Size.Y / 2;
                                    Velocity.Y = 0;
                                }
                            }
                        }
                        // Type 2 tiles are only solid on the top tile of a stack and only when
                        // landed on from above. Row 0 counts as the top of its stack.
                        if (Game1.CurrentLevel.Grid_Collision[i, o] == 2 && (i == 0 || Game1.CurrentLevel.Grid_Collision[i - 1, o] != 2))
                        {
                            Rectangle tileRectangle = new Rectangle(o * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (enemyRectangle.Intersects(tileRectangle))
                            {
                                if (!(Position.Y - Size.Y / 2 > i * Game1.TileSize))
                                {
                                    onGround = true;
                                    Position.Y = i * Game1.TileSize - Size.Y / 2;
                                    Velocity.Y = 0;
                                }
                            }
                        }
                    }

                // Horizontal motion is applied only after landing, so a falling guard drops
                // straight down.
                if (onGround)
                    Position.X += Velocity.X;

                // Rebuilt because the vertical pass may have moved the guard. The horizontal pass
                // must test the new position.
                enemyRectangle = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);

                for (int i = T_over; i < B_over; i++)
                    for (int o = L_over; o < R_over; o++)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[i, o] == 1 || Game1.CurrentLevel.Grid_Collision[i, o] == 5 || Game1.CurrentLevel.Grid_Collision[i, o] == 6)
                        {
                            Rectangle tileRectangle = new Rectangle(o * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (enemyRectangle.Intersects(tileRectangle))
                            {
                                // Pushes the guard out on the side its centre is on and sets its
                                // speed to walk away from the wall. For example, a centre right of
                                // the tile's left edge places it right of the tile with speed +2.
                                if (Position.X > o * Game1.TileSize)
                                {
                                    Position.X = o * Game1.TileSize + Game1.TileSize + Size.X / 2;
                                    Velocity.X = 2;
                                }
                                else
                                {
                                    Position.X = o * Game1.TileSize - Size.X / 2;
                                    Velocity.X = -2;
                                }
                            }
                        }
                    }
            }

            // A zero horizontal speed leaves the current walk animation unchanged.
            if (!(currentAnimation == Animations.shootLeft || currentAnimation == Animations.shootRight))
            {
                if (Velocity.X > 0)
                {
                    currentAnimation = Animations.walkRight;
                }
                else if (Velocity.X < 0)
                {
                    currentAnimation = Animations.walkLeft;
                }

            }

            // Keeps the guard within Radius of its spawn X. Negating the whole vector also flips
            // any vertical speed.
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
            }

            base.Update(gameTime);
        }

        public override void Die()
        {
            this.Alive = false;

            // Giblet pairs scale with the frame at death: 10 - Frame loops, e.g. 10 loops (20
            // giblets) at frame 0 but 6 at frame 4.
            for (int i = 0; i < 6-Frame+4; i++)
            {
                Game1.giblets.Add(new Giblet(this.Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 31));
                Game1.giblets.Add(new Giblet(this.Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 32));
            }

            for (int i = 0; i < 6; i++)
            {
                // Offsets are -16 to 15 pixels. Speeds are -4 to 4 sideways and -7 to -3
                // vertically, so every slime is thrown upward.
                BouncingSlime bs = new BouncingSlime(Position + new Vector2(Game1.RandomNumber.Next(-16, 16), Game1.RandomNumber.Next(-16, 16)));
                bs.Velocity = new Vector2(Game1.RandomNumber.Next(-4,5), Game1.RandomNumber.Next(-7, -2));
                // Each slime starts with its damage timer set to 200.
                bs.DamageTimer = 200;

                Game1.CurrentLevel.Enemies.Add(bs);
            }

            Game1.GenerateCollectibles(this.Position, 5);

        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // The source rectangle picks column Frame and row currentAnimation from 32-pixel
            // cells. Drawn at scale 4 around origin (16, 24), which is below the cell's centre,
            // and with no damage flash.
            spriteBatch.Draw(Sprite, new Vector2((int)pos.X, (int)pos.Y), new Rectangle?(new Rectangle(Frame * 32, (int)currentAnimation * 32, 32, 32)), Color.White, 0, new Vector2(16, 24), 4, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // While DamageTimer is positive, the same cell is taken DamageHeight pixels lower,
            // from the damage-flash rows.
            if (DamageTimer > 0)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle?(new Rectangle(Frame * 32, DamageHeight + (int)currentAnimation * 32, 32, 32)), Color.White, 0, new Vector2(16, 24), 4, SpriteEffects.None, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle?(new Rectangle(Frame * 32, (int)currentAnimation * 32, 32, 32)), Color.White, 0, new Vector2(16, 24), 4, SpriteEffects.None, Zdepth);
            }
        }
    }
}
