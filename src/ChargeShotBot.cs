/*
 * Drives a ground enemy that patrols around its start point, stops to fire two bolts when the
 * player comes near, and can only be hurt by a charged shot that hits its back; every other
 * projectile is deflected upward. Update first runs a state machine over currentAnimation, where a
 * millisecond Timer steps Frame, then applies gravity and tile collision in a vertical pass
 * followed by a horizontal pass. It then clamps the patrol to StartPosition plus or minus Radius
 * and derives direction and sprite flip from Velocity.X. Draw uses Frame as the sprite-sheet
 * column and the animation value as the row.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class ChargeShotBot : Enemy
    {
        /// <summary>
        /// Cleared at the start of each physics step and set true only when the vertical pass snaps
        /// the bot onto a tile top.
        /// </summary>
        bool onGround;

        /// <summary>
        /// Counted in Update calls, not milliseconds: it drops by one per call, and a new volley
        /// can start only once it is below 1.
        /// </summary>
        int shootCoolDown;
        /// <summary>
        /// Holds both the behaviour state and the sprite row that Draw reads, so changing it
        /// switches the behaviour and the picture together.
        /// </summary>
        Animations currentAnimation;
        /// <summary>
        /// The order of these values matters, because Draw casts the current value to an int and
        /// multiplies it by 32 to pick the sheet row, so walk is row 0 and damaged is row 3.
        /// </summary>
        public enum Animations
        {
            walk,
            shootLeftHand,
            shootRightHand,
            damaged
        }

        /// <summary>
        /// Position is treated as the sprite's centre, since the collision rectangles are built
        /// around it. StartPosition anchors the patrol clamp in Update.
        /// </summary>
        public ChargeShotBot(Vector2 pos)
            : base()
        {
            this.Name = "ChargeShotBot";
            this.Position = pos;
            this.StartPosition = pos;
            this.Velocity = new Vector2(1.5f, 0f);
            this.Size = new Vector2(76, 76);
            // The random fraction from 0 to 0.99 gives bots that overlap each other different
            // depths, so their draw order stays stable.
            this.Zdepth = Constants.ENEMY + (Game1.RandomNumber.Next(100) / 100f);
            this.direction = 1;
            this.Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/ChargeShotBot/chargeShot-bot-48x32");
            this.Health = 40;
            this.DamageHeight = 0;
        }

        public override void onCollision()
        {
            // The knockback always pushes the player away from the bot: if the bot is more than 32
            // px to the right of the player's X, the player is thrown left at (-10, -12),
            // otherwise right.
            if (this.Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
            }
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // Health is checked so that a dying bot cannot be hit again. While the damaged
            // animation plays, every shot is deflected, which gives the bot a short window in
            // which it cannot be hurt.
            if (this.Health > 0 && projectile is Bullet_P_RegularCharged && currentAnimation != Animations.damaged)
            {
                // A back hit means the shot travels the same way the bot faces, e.g. velocity.X >
                // 0 while direction is 1.
                if ((projectile.Velocity.X > 0f && this.direction == 1 || projectile.Velocity.X < 0f && this.direction == -1))
                {
                    Game1.playSoundCue("hero_takeDamage", this.Position);
                    this.DamageTimer = 60f;
                    this.Health -= projectile.Power;
                    projectile.MakeParticles(Position, 0);
                    projectile.KillProjectile(0, 0);
                    // Switching to damaged and resetting Frame and Timer makes the hit animation
                    // start from its first cell. The early return skips the deflection below.
                    currentAnimation = Animations.damaged;
                    this.Frame = 0;
                    this.Timer = 0;
                    return;
                }
            }

            // Reached by any projectile that is not a charged regular bullet, by any front hit,
            // and by any hit during the damaged window.
            Game1.playSoundCue("bulletDeflect", this.Position);
            projectile.MakeParticles(Position, 0);
            // The shot is sent straight up, and it is also moved 40 px (velocity times 2) upward
            // at once, so it leaves the bot's box and does not collide again on the next frame.
            projectile.Velocity = new Vector2(0, -20f);
            projectile.Position += projectile.Velocity * 2f;
        }

        public override void Update(GameTime gameTime)
        {
            if (shootCoolDown > 0)
            {
                shootCoolDown--;
            }

            // Timer adds up real milliseconds, and each state below compares it with its own frame
            // length before moving Frame on.
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (currentAnimation == Animations.walk)
            {
                // The volley is triggered only if the player is within 500 px on either side and
                // in a vertical band from 64 px above to 32 px below the bot's centre, and the
                // cooldown has run out.
                if (shootCoolDown < 1 && Game1.player.position.Y > Position.Y - 64 && Game1.player.position.Y < Position.Y + 32 && Game1.player.position.X > Position.X - 500 && Game1.player.position.X < Position.X + 500)
                {
                    // Only the sign of Velocity.X is set here. The direction value that aims the
                    // bolts is derived from it near the end of this same Update, so the next
                    // shooting frame fires toward the player.
                    if (Game1.player.position.X > Position.X)
                    {
                        Velocity.X = 1.5f;
                    }
                    else
                    {
                        Velocity.X = -1.5f;
                    }
                    currentAnimation = Animations.shootLeftHand;
                    currentAnimation = Animations.shootLeftHand;
                    // Next's upper bound is exclusive, so the wait before the next volley is 160
                    // to 299 Update calls.
                    shootCoolDown = Game1.RandomNumber.Next(160, 300);
                    Frame = 0;
                    Timer = 0;
                }

                // The walk cycle has ten cells (0 to 9), and each is held for just over 71 ms.
                if (Timer > 71)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 9)
                    {
                        Frame = 0;
                    }
                }
            }
            else if (currentAnimation == Animations.shootLeftHand)
            {
                // Each shooting cell is held for just over 125 ms. Frame steps through 1, 2, 3 and
                // 4, so one hand takes about half a second.
                if (Timer > 125)
                {
                    Timer = 0;
                    Frame++;
                    // The bolt is spawned once, on entering cell 2, at 64 px in front of the
                    // centre in the facing direction and 8 px up, and it moves at 12 px per update
                    // in that direction.
                    if (Frame == 2)
                    {
                        Game1.playSoundCue("slime_gaurdShoot", Position);
                        Bullet_E_ChargeShotBotBolt chargeBall = new Bullet_E_ChargeShotBotBolt(Position + new Vector2(64 * direction, -8), new Vector2(12 * direction, 0));
                        chargeBall.Zdepth = this.Zdepth + (Game1.RandomNumber.Next(10, 100) / 100f);
                        Game1.allProjectiles.Add(chargeBall);
                    }
                    // Once Frame reaches 4, the state hands over to the right-hand shot. The two
                    // shots chain, so one trigger fires two bolts.
                    if (Frame > 3)
                    {
                        Frame = 0;
                        currentAnimation = Animations.shootRightHand;
                    }
                }
            }
            else if (currentAnimation == Animations.shootRightHand)
            {
                if (Timer > 125)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame == 2)
                    {
                        Game1.playSoundCue("slime_gaurdShoot", Position);
                        // The second bolt uses a fixed +32 px x offset whatever the facing, but
                        // its velocity still follows direction.
                        Bullet_E_ChargeShotBotBolt chargeBall = new Bullet_E_ChargeShotBotBolt(Position + new Vector2(32, -8), new Vector2(12 * direction, 0));
                        chargeBall.Zdepth = this.Zdepth + (Game1.RandomNumber.Next(10, 100) / 100f);
                        Game1.allProjectiles.Add(chargeBall);
                    }
                    if (Frame > 3)
                    {
                        Frame = 0;
                        // Going back to walk lets the trigger check above run again, but the
                        // cooldown set when the volley began still holds it back.
                        currentAnimation = Animations.walk;
                    }
                }
            }
            else if (currentAnimation == Animations.damaged)
            {
                // The hurt animation has four steps of just over 100 ms each, after which the bot
                // resumes walking.
                if (Timer > 100)
                {
                    Timer = 0;
                    Frame++;

                    if (Frame > 3)
                    {
                        Frame = 0;
                        currentAnimation = Animations.walk;

                        if (Health < 0)
                        {
                            Die();
                        }
                    }
                }
            }

            onGround = false;
            // Gravity adds 0.5 per update while the fall speed is below 8. Starting from 0 it
            // reaches exactly 8 and then stays there.
            if (Velocity.Y < 8)
            {
                Velocity.Y += .5f;
            }

            // Vertical movement is resolved before horizontal movement. This way a wall tile
            // touched while landing is not mistaken for floor.
            Position.Y += Velocity.Y;
            int rows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int collumns = Game1.CurrentLevel.Grid_Collision.GetLength(1);
            // Only a small window of tiles around the centre is tested: 3 columns either side (the
            // right edge is exclusive) and from 2 rows above to 3 rows below. The bounds are
            // clamped to the grid so the array indexing stays in range.
            int left = (int)Position.X / Game1.TileSize - 3;
            int right = (int)Position.X / Game1.TileSize + 3;
            int top = (int)Position.Y / Game1.TileSize - 2;
            int bottom = (int)Position.Y / Game1.TileSize + 3;
            if (left < 0)
            {
                left = 0;
            }
            if (right > collumns)
            {
                right = collumns;
            }
            if (top < 0)
            {
                top = 0;
            }
            if (bottom > rows)
            {
                bottom = rows;
            }
            // The rectangle is centred on Position, which is 76x76 around the centre point.
            Rectangle enemy = new Rectangle((int)Position.X - (int)Size.X/2, (int)Position.Y-(int)Size.Y/2, (int)Size.X, (int)Size.Y);
            for (int i = top; i < bottom; i++)
            {
                for (int j = left; j < right; j++)
                {
                    // Tile 1 is solid from every side. Tile 3 blocks only while the bot is falling
                    // and its centre is more than 16 px above the tile's top edge, so the bot can
                    // pass up through it and land on it from above.
                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 1 ||
                        Game1.CurrentLevel.Grid_Collision[i, j] == 3 && Position.Y < i * 64 - 16 && Velocity.Y > 0)
                    {
                        Rectangle level = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (enemy.Intersects(level))
                        {
                            // The rule compares the centre with the tile's top edge. A centre
                            // below that edge pushes the bot under the tile; otherwise it is
                            // placed standing on top.
                            if (this.Position.Y > i * Game1.TileSize) // Bottom collision
                            {
                                this.Position.Y = i * Game1.TileSize + Game1.TileSize + (Size.Y / 2);
                            }
                            else // Top collision
                            {
                                this.Position.Y = i * Game1.TileSize - (Size.Y / 2);
                                onGround = true;
                            }
                            Velocity.Y = 0;
                        }
                    }
                }
            }
            // Horizontal movement happens only while walking, so the bot stands still during shots
            // and while hurt.
            if (this.currentAnimation == Animations.walk)
            {
                Position.X += Velocity.X;
            }
            enemy = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);
            for (int i = top; i < bottom; i++)
            {
                for (int j = left; j < right; j++)
                {
                    // Tiles 1 and 5 block sideways. On contact the bot is pushed to whichever side
                    // of the tile its centre lies on.
                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 1 || Game1.CurrentLevel.Grid_Collision[i, j] == 5)
                    {
                        Rectangle level = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (enemy.Intersects(level))
                        {
                            Rectangle player = new Rectangle((int)Game1.player.position.X + 12, (int)Game1.player.position.Y, 40, 64);
                            if (this.Position.X > j * Game1.TileSize)
                            {
                                this.Position.X = j * Game1.TileSize + Game1.TileSize + (Size.X / 2);
                            }
                            else
                            {
                                this.Position.X = j * Game1.TileSize - (Size.X / 2);
                            }
                            Velocity.X = 0;
                        }
                    }
                }
            }

            // When the bot goes past StartPosition plus or minus Radius, it is clamped back to the
            // limit and both velocity components are negated to turn it around.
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

            Se = SpriteEffects.None;

            // Direction keeps its last value when Velocity.X is 0, while the flip below is applied
            // only for negative velocity.
            if (Velocity.X > 0)
            {
                direction = 1;
            }
            else if (Velocity.X < 0)
            {
                direction = -1;
            }

            if (Velocity.X < 0)
            {
                Se = SpriteEffects.FlipHorizontally;
            }


            // Death is checked on every update, so it also happens as soon as a back hit drops
            // Health below 1.
            if (Health < 1)
            {
                Die();
            }
        }

        /// <summary>
        /// Marks the bot as not alive and adds an explosion and a sound. It then spawns nine
        /// giblets that share the same random ranges and differ only in their last argument, 160 to
        /// 168.
        /// </summary>
        public override void Die()
        {
            this.Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 160));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 161));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 162));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 163));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 164));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 165));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 166));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 167));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 168));
        }

        /// <summary>
        /// Draws only the first cell of the walk row, unflipped, at the given position rather than
        /// the bot's own.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 poss)
        {
            spriteBatch.Draw(Sprite, new Vector2((int)poss.X, (int)poss.Y) + new Vector2(22 * direction, -26), new Rectangle(0, 0, 48, 32), Color.White, 0f, new Vector2(24, 16), 4, SpriteEffects.None, this.Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Each 48x32 cell is scaled by 4 around its centre (24, 16), and then shifted 22 px
            // toward the facing side and 26 px up from Position.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(22 * direction, -26), new Rectangle(Frame * 48, (int)currentAnimation * 32, 48, 32), Color.White, 0f, new Vector2(24, 16), 4, Se, this.Zdepth);
        }
    }
}
