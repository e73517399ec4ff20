/*
 * An enemy that patrols, hops toward the player, and stops to fire bullets or lob grenades when
 * the player is near its height. currentAnimation serves both as the behaviour state and as the
 * sprite-sheet row. Update first advances that state machine, then applies gravity and resolves
 * tile collisions one axis at a time, then sets the walking direction from Velocity.X and turns
 * back at the patrol radius. ProjectileCollision lowers Health and starts DamageTimer, which Draw
 * uses to switch to the damage rows. Die scatters giblets and adds four BouncingSlime enemies to
 * the current level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace SYSAZA
{
    public class SlimeGuard : Enemy
    {
        /// <summary>
        /// Set only by the vertical collision pass in Update: cleared at its start and raised when
        /// the guard lands on a solid or jump-through tile.
        /// </summary>
        public bool onGround;
        float waitTimer = Game1.RandomNumber.Next(250, 750);
        /// <summary>
        /// Its integer value is also the sprite-sheet row that Draw uses, so the enum's order must
        /// match the sheet.
        /// </summary>
        public Animations currentAnimation = Animations.walkR;
        /// <summary>
        /// Counted in Update calls, not milliseconds, starting from 60 to 199; once it reaches zero
        /// the guard may attack if the player is in range.
        /// </summary>
        public int shootCoolDown = Game1.RandomNumber.Next(60, 200);
        /// <summary>
        /// Update calls left until the next hop while walking; it is reset to 150 to 349 after each
        /// hop.
        /// </summary>
        int jumpTimer = Game1.RandomNumber.Next(150, 350);


        /// <summary>
        /// The guard starts walking right at one pixel per update, and StartPosition anchors the
        /// patrol range checked at the end of Update.
        /// </summary>
        public SlimeGuard(Vector2 pos)
        {
            Name = "SlimeGuard";
            Position = pos;
            StartPosition = pos;
            Velocity = new Vector2(1, 0);
            Size = new Vector2(64, 64);
            Zdepth = Constants.ENEMY + Game1.RandomNumber.Next(1000) / 1000.0f;
            Health = 15;
            direction = 1;
            // 320 is ten 32-pixel rows, one per Animations value, so the damage-flash copy of each
            // row sits directly below the normal rows.
            DamageHeight = 320;
            Speed = 2f;
        }

        /// <summary>
        /// Deals 2 damage and knocks the player away from the guard. If the guard is more than 32
        /// pixels to the right of the player's position, the push is (-10, -12); otherwise it is
        /// (10, -12).
        /// </summary>
        public override void onCollision()
        {
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
            }
        }

        /// <summary>
        /// Hits count only while Health is above zero. The projectile is consumed, and DamageTimer
        /// = 100 makes Draw use the damage rows. Health can drop below zero when Power exceeds what
        /// is left.
        /// </summary>
        public override void ProjectileCollision(Projectile projectile)
        {
            if (this.Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 100;
                this.Health -= projectile.Power;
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

            #region Animations

            // Walking states handle hops, the attack check and the two-frame walk cycle.
            if (currentAnimation == Animations.walkL || currentAnimation == Animations.walkR)
            {
                jumpTimer--;
                if (jumpTimer < 1)
                {
                    jumpTimer = Game1.RandomNumber.Next(150, 350);
                    // A hop launches the guard upward at 10 and sideways at 4 pixels per update
                    // toward the player. That horizontal speed holds until a wall, an attack or
                    // another hop changes it.
                    Velocity.Y = -10;
                    if (Game1.player.position.X > Position.X)
                    {
                        Velocity.X = 4;
                    }
                    else
                    {
                        Velocity.X = -4;
                    }
                }
                // Attack window: the cooldown must be spent, and the player must be between 64
                // pixels above and 32 pixels below the guard and within 500 pixels horizontally.
                if (shootCoolDown < 1 && Game1.player.position.Y > Position.Y - (32 * 2) && Game1.player.position.Y < Position.Y + (32)
                    && Game1.player.position.X > Position.X - 500 && Game1.player.position.X < Position.X + 500)
                {
                    if (Game1.player.position.X > Position.X)
                    {
                        Velocity.X = 1;
                    }
                    else
                    {
                        Velocity.X = -1;
                    }

                    // Next(10) returns 0 to 9, so the values 6 to 9 (four in ten) choose a grenade
                    // toss and the rest choose a shot.
                    if (Game1.RandomNumber.Next(10) > 5)
                    {
                        if (Game1.player.position.X > Position.X)
                        {
                            currentAnimation = Animations.grenadeTossR;
                        }
                        else
                        {
                            currentAnimation = Animations.grenadeTossL;
                        }
                    }
                    else if (Game1.player.position.X > Position.X)
                    {
                        currentAnimation = Animations.shootR;
                    }
                    else
                    {
                        currentAnimation = Animations.shootL;
                    }
                    shootCoolDown = Game1.RandomNumber.Next(80, 150);
                    // Frame and Timer restart so the new attack animation begins on its first
                    // frame.
                    Frame = 0;
                    Timer = 0;
                }

                // 1000 / 3 is integer division, so the frame toggles between 0 and 1 after more
                // than 333 ms.
                if (Timer > 1000 / 3)
                {
                    Timer = 0;
                    Frame += 1;
                    if (Frame > 1)
                    {
                        Frame = 0;
                    }
                }
            }
            else if (currentAnimation == Animations.idleFront)
            {
                // The idle state waits for more than 500 ms of accumulated Timer, then the guard
                // walks right.
                if (Timer > 1000f / 2f)
                {
                    currentAnimation = Animations.walkR;
                    Velocity.X = 1;
                }
            }
            else if (currentAnimation == Animations.shootR)
            {
                // Frame 0 uses a divisor of 1000, so it lasts just over 1 ms and the shot moves to
                // frame 1 almost at once. Later frames wait more than 166 ms (1000 / 6).
                int frameReadyTime = 6;
                if (Frame == 0)
                {
                    frameReadyTime = 1000;
                }
                if (Timer > 1000 / frameReadyTime)
                {
                    Timer = 0;
                    Frame += 1;
                    // The bullet spawns on frame 2, 32 pixels to the right of the guard's
                    // position, moving at 10 pixels per update. Its depth is set 0.10 to 0.99
                    // above the guard's.
                    if (Frame == 2)
                    {
                        Game1.playSoundCue("slime_gaurdShoot", this.Position);
                        Bullet_E_PurpleMedium newBullet = new Bullet_E_PurpleMedium(Position + new Vector2(32, 4), new Vector2(10, 0));
                        newBullet.Zdepth = Zdepth + Game1.RandomNumber.Next(10, 100) / 100f;
                        Game1.allProjectiles.Add(newBullet);
                    }
                    // After frame 3 the attack ends and walking resumes facing the same way.
                    if (Frame > 3)
                    {
                        Frame = 0;
                        currentAnimation = Animations.walkR;
                    }
                }
            }
            else if (currentAnimation == Animations.shootL)
            {
                // Mirrors shootR, with the bullet spawned 32 pixels to the left and moving at -10.
                int frameReadyTime = 6;
                if (Frame == 0)
                {
                    frameReadyTime = 1000;
                }
                if (Timer > 1000 / frameReadyTime)
                {
                    Timer = 0;
                    Frame += 1;
                    if (Frame == 2)
                    {
                        Game1.playSoundCue("slime_gaurdShoot", this.Position);
                        Bullet_E_PurpleMedium newBullet = new Bullet_E_PurpleMedium(Position + new Vector2(-32, 4), new Vector2(-10, 0));
                        newBullet.Zdepth = Zdepth + Game1.RandomNumber.Next(10, 100) / 100f;
                        Game1.allProjectiles.Add(newBullet);
                    }
                    if (Frame > 3)
                    {
                        Frame = 0;
                        currentAnimation = Animations.walkL;
                    }
                }
            }
            else if (currentAnimation == Animations.grenadeTossL || currentAnimation == Animations.grenadeTossR)
            {
                // Grenade frames advance after more than 100 ms. On frame 2 a grenade is thrown
                // from the guard's position at 10 pixels per update sideways, with an upward speed
                // of 5 to 10 (Next(-10, -4) gives -10 to -5).
                if (Timer > 100)
                {
                    Timer = 0f;
                    Frame += 1;
                    if (Frame == 2)
                    {
                        if (currentAnimation == Animations.grenadeTossL)
                        {
                            Grenade_EnemyGuardBasic newGrenade = new Grenade_EnemyGuardBasic();
                            Game1.playSoundCue("blank042", Position);
                            newGrenade.Position = Position;
                            newGrenade.Velocity = new Vector2(-10, Game1.RandomNumber.Next(-10, -4));
                            Game1.allGrenades.Add(newGrenade);
                        }
                        else
                        {
                            Game1.playSoundCue("blank042", Position);
                            Grenade_EnemyGuardBasic newGrenade = new Grenade_EnemyGuardBasic();
                            newGrenade.Position = Position;
                            newGrenade.Velocity = new Vector2(10, Game1.RandomNumber.Next(-10, -4));
                            Game1.allGrenades.Add(newGrenade);
                        }
                    }
                    // After frame 3 the guard goes back to walking in the direction it threw.
                    if (Frame > 3)
                    {
                        if (currentAnimation == Animations.grenadeTossL)
                        {
                            currentAnimation = Animations.walkL;
                        }
                        else
                        {
                            currentAnimation = Animations.walkR;
                        }
                        Timer = 0;
                        Frame = 0;
                    }
                }
            }

            #endregion

            #region Platform collisions

            // Gravity adds 0.4 per update only while the fall speed is below 12, so the speed tops
            // out below 12.4.
            if (Velocity.Y < 12)
            {
                Velocity.Y += 0.4f;
            }
            // Vertical movement is applied and resolved before horizontal movement, so each
            // collision pass knows which axis caused the overlap.
            Position.Y += Velocity.Y;

            int gridRows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int gridCols = Game1.CurrentLevel.Grid_Collision.GetLength(1);
            // Only tiles from three columns left to two columns right, and from two rows above to
            // two rows below the guard's tile, are tested, clamped to the grid; the right and
            // bottom bounds are exclusive.
            int left = (int)(Position.X / Game1.TileSize) - 3;
            int right = (int)(Position.X / Game1.TileSize) + 3;
            int top = (int)(Position.Y / Game1.TileSize) - 2;
            int bottom = (int)(Position.Y / Game1.TileSize) + 3;

            if (left < 0) { left = 0; }
            if (right > gridCols) { right = gridCols; }
            if (top < 0) { top = 0; }
            if (bottom > gridRows) { bottom = gridRows; }

            // The collision box is centred on Position.
            Rectangle entityBox = new Rectangle((int)Position.X - (int)Size.X / 2,
                (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);

            onGround = false;
            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    // Tile codes 1, 5 and 6 are treated as fully solid.
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1
                        || Game1.CurrentLevel.Grid_Collision[y, x] == 5
                         || Game1.CurrentLevel.Grid_Collision[y, x] == 6)
                    {
                        Rectangle tileBox = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (entityBox.Intersects(tileBox))
                        {
                            // If the guard's top edge is below the tile's top edge, the guard hit
                            // the tile from underneath and is placed just below it; otherwise it
                            // lands on top.
                            if (Position.Y - Size.Y / 2 > (y) * Game1.TileSize)
                            {
                                Velocity.Y = 0;
                                Position.Y = y * Game1.TileSize + Game1.TileSize + Size.Y / 2;
                            }
                            else
                            {
                                onGround = true;
                                Position.Y = y * Game1.TileSize - Size.Y / 2;
                                Velocity.Y = 0;
                            }
                        }
                    }
                    //Jump through
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 2 && (y == 0 || Game1.CurrentLevel.Grid_Collision[(y - 1), x] != 2))
                    {
                        // Code 2 is a one-way platform, and only its top tile counts (row 0, or no
                        // code 2 above it). The guard stands on it only when its top edge is not
                        // below the tile's top, so it passes up through from below.
                        Rectangle tileBox = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (entityBox.Intersects(tileBox))
                        {
                            if (!(Position.Y - Size.Y / 2 > y * Game1.TileSize))
                            {
                                onGround = true;
                                // A guard that lands with no horizontal speed starts walking
                                // toward the player.
                                if (Velocity.X == 0)
                                {
                                    if (Game1.player.position.X > this.Position.X)
                                    {
                                        Velocity.X = 1;
                                    }
                                    else
                                    {
                                        Velocity.X = -1;
                                    }
                                }
                                Position.Y = y * Game1.TileSize - Size.Y / 2;
                                Velocity.Y = 0;
                            }
                        }
                    }
                }
            }

            // The guard holds still horizontally while shooting or tossing grenades.
            if (currentAnimation != Animations.shootL && currentAnimation != Animations.shootR &&
                currentAnimation != Animations.grenadeTossL && currentAnimation != Animations.grenadeTossR)
            {
                Position.X += Velocity.X;
            }

            // The box is rebuilt after the horizontal move, but the tile range computed before the
            // move is reused.
            entityBox = new Rectangle((int)Position.X - (int)Size.X / 2,
                (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);

            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1
                        || Game1.CurrentLevel.Grid_Collision[y, x] == 5
                        || Game1.CurrentLevel.Grid_Collision[y, x] == 6)
                    {
                        Rectangle tileBox = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (entityBox.Intersects(tileBox))
                        {
                            // A tile whose left edge is left of the guard's centre is treated as a
                            // wall on the left, so the guard is put against its right side and
                            // walks right at 1. Otherwise the guard is put against the tile's left
                            // side and walks left.
                            if (Position.X > (x) * Game1.TileSize)
                            {
                                Position.X = x * Game1.TileSize + Game1.TileSize + Size.X / 2;
                                Velocity.X = 1;
                            }
                            else
                            {
                                Position.X = x * Game1.TileSize - Size.X / 2;
                                Velocity.X = -1;
                            }
                        }
                    }
                }
            }

            #endregion

            #region horizontal movement

            if (currentAnimation != Animations.shootL && currentAnimation != Animations.shootR &&
                currentAnimation != Animations.grenadeTossL && currentAnimation != Animations.grenadeTossR)
            {
                // Walking direction follows the sign of Velocity.X; at zero the current animation
                // is kept.
                if (Velocity.X > 0)
                {
                    currentAnimation = Animations.walkR;
                }
                else if (Velocity.X < 0)
                {
                    currentAnimation = Animations.walkL;
                }
            }


            // The patrol turn-back applies only within 16 pixels of the starting height. When the
            // guard is past Radius on either side and still moving outward, it reverses. Moving
            // back inward is left alone, so the guard does not flip every update while outside the
            // range.
            if (Position.Y > StartPosition.Y - 16 && Position.Y < StartPosition.Y + 16)
            {
                if (Position.X > StartPosition.X + Radius || Position.X < StartPosition.X - Radius)
                {
                    if (Position.X < StartPosition.X && Velocity.X < 0 || Position.X > StartPosition.X && Velocity.X > 0)
                    {
                        Velocity.X *= -1;
                    }
                }
            }

            #endregion
            // The base Enemy update runs last, after position and state for this update are
            // settled.
            base.Update(gameTime);
        }

        /// <summary>
        /// The giblet count depends on the frame at death. Frame 0 gives 10 loop passes (20
        /// giblets), and frame 3 gives 7 passes (14 giblets).
        /// </summary>
        public override void Die()
        {
            this.Alive = false;
            for (int i = 0; i < (6 - Frame) + 4; i++)
            {
                Game1.giblets.Add(new Giblet(this.Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000.0f, 31));
                Game1.giblets.Add(new Giblet(this.Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000.0f, 32));
            }
            for (int i = 0; i < 4; i++)
            {
                // Four BouncingSlime enemies are scattered up to 16 pixels from the centre and
                // launched upward at 3 to 7, with a sideways speed of -4 to 4. Each gets a
                // DamageTimer of 200.
                BouncingSlime b = new BouncingSlime(Position + new Vector2(Game1.RandomNumber.Next(-16, 16), Game1.RandomNumber.Next(-16, 16)));
                b.Velocity = new Vector2(Game1.RandomNumber.Next(-4, 5), Game1.RandomNumber.Next(-7, -2));
                b.DamageTimer = 200;
                Game1.CurrentLevel.Enemies.Add(b);
            }
        }

        /// <summary>
        /// Draws the current frame at a position the caller gives, never using the damage rows.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // The column is Frame and the row is the animation, 32 pixels each. The origin (16,
            // 24) sits below the frame's centre, scale 4 draws it 128 pixels wide, and positions
            // are truncated to whole pixels.
            spriteBatch.Draw(Game1.Texturer.slimeGuard_sprite, new Vector2((int)pos.X, (int)pos.Y), new Rectangle(Frame * 32,
                ((int)currentAnimation) * 32, 32, 32), Color.White,
                0, new Vector2(16, 24), 4, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // While DamageTimer is positive, the source row is offset by DamageHeight into the
            // damage copy of the sheet.
            if (DamageTimer > 0)
            {
                spriteBatch.Draw(Game1.Texturer.slimeGuard_sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 32,
                    DamageHeight + ((int)currentAnimation) * 32, 32, 32), Color.White,
                    0, new Vector2(16, 24), 4, SpriteEffects.None, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Game1.Texturer.slimeGuard_sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 32,
                    ((int)currentAnimation) * 32, 32, 32), Color.White,
                    0, new Vector2(16, 24), 4, SpriteEffects.None, Zdepth);
            }
        }

        /// <summary>
        /// Values are sprite-sheet rows in order, with idleFront as row 0 and grenadeTossL as row
        /// 9, so inserting or reordering values moves every later animation.
        /// </summary>
        public enum Animations
        {
            idleFront,
            idleBack,
            walkR,
            walkL,
            shootR,
            shootL,
            jumpR,
            jumpL,
            grenadeTossR,
            grenadeTossL
        }
    }
}
