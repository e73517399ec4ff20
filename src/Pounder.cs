/*
 * Drives an enemy that hangs at its start height until the player passes beneath it, blinks, falls
 * until it meets solid tiles, shakes the camera, then climbs back up. Update is a state machine
 * over currentAnimation that steps through hybernate, wake, drop, smash, rise and sleep, then
 * returns to hybernate. The inherited Timer paces frames in milliseconds, while blinkTimer serves
 * as the wake countdown and later as the smash clock. The collision overrides treat the 128-pixel
 * body as a solid block: side contact pushes the player out, top contact lets them stand on it,
 * being pinned beneath it kills them, and projectiles are removed without doing damage.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace SYSAZA
{
    public class Pounder : Enemy
    {
        /// <summary>
        /// Update moves through these states in the order listed, and sleep leads back to
        /// hybernate.
        /// </summary>
        public enum Animations
        {
            hybernate,
            wake,
            drop,
            smash,
            rise,
            sleep
        }
        public Animations currentAnimation;
        /// <summary>
        /// Counts down from 500 ms during wake, then counts up from 0 during smash to time the
        /// shake and the 1000 ms rest. It is reset to 0 at each handover.
        /// </summary>
        float blinkTimer = 0f;
        /// <summary>
        /// Shake strength applied at the end of Update. It is set to 4 on every Update during the
        /// first 300 ms of smash. After that it drops by 0.1 per Update, so the camera keeps
        /// shaking for about 35 more Updates (4.0 down to 0.6) before the value reaches 0.5 or
        /// less.
        /// </summary>
        public float cameraShake = 0f;

        public Pounder(Vector2 pos)
        {
            Name = "Pounder";
            Position = pos;
            StartPosition = pos;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(128, 128);
            // Depth falls between 65.00 and 74.99: a whole part of 0–9 plus a fraction of
            // 0.00–0.99.
            Zdepth = 65 + (Game1.RandomNumber.Next(10) + Game1.RandomNumber.Next(100) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/Pounder/pounder-smash-54x38-9");
            Health = 10;
        }
        /// <summary>
        /// Side contact moves the player clear of the block on whichever side their X lies. With
        /// Position.X = 1000, a player at 1010 is placed at 1056, and one at 990 is placed at 880.
        /// </summary>
        public override void onCollision()
        {
            if (Game1.player.position.X > Position.X)
            {
                Game1.player.position.X = Position.X + 64 - 8;
            }
            else
            {
                Game1.player.position.X = Position.X - 64 - 56;
            }
        }
        /// <summary>
        /// Touching the ceiling while in contact kills the player, and the method then carries on
        /// to the placement below. A grounded player who overlaps the 128-pixel span and is lower
        /// than the centre is crushed, and the method returns at once. Otherwise the player is
        /// snapped on top, 128 pixels above the centre and flagged as grounded and on a Pounder, or
        /// placed just under the bottom edge.
        /// </summary>
        public override void yCollision()
        {
            if (Game1.player.onCeiling)
            {
                Game1.player.Die();
                Game1.Achievementer.CheckAchievment(6);
            }
            if (Game1.player.onGround && Game1.player.position.X + 48 > Position.X - 64 && Game1.player.position.X + 16 < Position.X + 64 && Game1.player.position.Y > Position.Y)
            {
                Game1.player.Die();
                Game1.Achievementer.CheckAchievment(6);
                return;
            }

            if (Game1.player.position.Y < Position.Y)
            {
                Game1.player.position.Y = Position.Y - 64 - 64;
                Game1.player.onGround = true;
                Game1.player.onPounder = true;
            }
            else
            {
                Game1.player.position.Y = Position.Y + 64;
            }
        }
        /// <summary>
        /// Shots are removed on contact and Health is left unchanged, so this path cannot destroy
        /// the enemy.
        /// </summary>
        public override void ProjectileCollision(Projectile projectile)
        {
            projectile.KillProjectile(0, 0);
        }
        public override void Update(GameTime gameTime)
        {
            // Idle: frame and timer stay at 0 until the player is lower than the centre and within
            // about 96 pixels on either side. That starts the 500 ms wake countdown.
            if (currentAnimation == Animations.hybernate)
            {
                Frame = 0;
                Timer = 0;
                if (Game1.player.position.X + 56 > Position.X - 96 && Game1.player.position.X + 8 < Position.X + 96 && Game1.player.position.Y > Position.Y)
                {
                    currentAnimation = Animations.wake;
                    blinkTimer = 500;
                }
            }
            else if (currentAnimation == Animations.wake)
            {
                // Frames alternate between 1 and 2 every 70 ms. Wrapping to 1 rather than 0 keeps
                // frame 0 out of the loop.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 70)
                {
                    Timer = 0f;
                    Frame++;
                    if (Frame == 3)
                        Frame = 1;
                }
                // The cue plays on every Update whose remaining countdown falls inside either
                // window, so it repeats instead of sounding once.
                if (blinkTimer > 0)
                {
                    blinkTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    if (blinkTimer > 450 && blinkTimer < 500)
                    {
                        Game1.playSoundCue("blank019", Game1.Camera.Center);
                    }
                    if (blinkTimer > 100 && blinkTimer < 450)
                    {
                        Game1.playSoundCue("blank019", Game1.Camera.Center);
                    }
                }
                else
                {
                    // Once the countdown is spent, the fall starts at 1 pixel per Update on frame
                    // 3, the first drop frame.
                    blinkTimer = 0;
                    Timer = 0f;
                    currentAnimation = Animations.drop;
                    Game1.playSoundCue("hero_dash", Game1.Camera.Center);
                    Velocity.Y = 1;
                    Frame = 3;
                }
            }
            else if (currentAnimation == Animations.drop)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 100)
                {
                    Timer = 0f;
                    Frame++;
                    if (Frame > 5)
                        Frame = 5;
                }

                // Speed is multiplied by 1.3 per Update while it is under 15: 1, 1.3, 1.69 …
                // 13.79, 17.92. After that it stays at about 17.92 pixels per Update.
                Position += Velocity;
                if (Velocity.Y < 15)
                {
                    Velocity.Y *= 1.3f;
                }
                #region collisionCheck
                // Only tiles within three cells of the centre cell are tested. The bounds are
                // clamped to the grid, and because right and bottom are exclusive, clamping them
                // to cols and rows keeps every index in range.
                int rows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int cols = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                int left = (int)(Position.X / Game1.TileSize) - 3;
                int right = (int)(Position.X / Game1.TileSize) + 3;
                int top = (int)(Position.Y / Game1.TileSize) - 3;
                int bottom = (int)(Position.Y / Game1.TileSize) + 3;

                #region Check for sizes
                if (left < 0)
                    left = 0;

                if (right > cols)
                    right = cols;

                if (top < 0)
                    top = 0;

                if (bottom > rows)
                    bottom = rows;
                #endregion

                // The hitbox is the full Size rectangle centred on Position, taken after this
                // Update's move.
                Rectangle futureHitbox = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y - 0);
                for (int row = top; row < bottom; row++)
                {
                    for (int col = left; col < right; col++)
                    {
                        // Cells holding 1, 5 or 6 stop the fall; the block passes through all
                        // other values.
                        if (Game1.CurrentLevel.Grid_Collision[row, col] == 1 || Game1.CurrentLevel.Grid_Collision[row, col] == 5 || Game1.CurrentLevel.Grid_Collision[row, col] == 6)
                        {
                            Rectangle tileHitBox = new Rectangle(col * Game1.TileSize, row * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (futureHitbox.Intersects(tileHitBox))
                            {
                                // A landing counts only while the centre is at or above the tile's
                                // top edge, so intersecting tiles beside or above the body are
                                // ignored. The body is then snapped so its bottom edge rests on
                                // the tile top.
                                if (Position.Y <= row * Game1.TileSize)
                                {
                                    currentAnimation = Animations.smash;
                                    Frame = 6;
                                    Position.Y = row * Game1.TileSize - (Size.Y / 2);
                                    Velocity.Y = 0;
                                    Game1.playSoundCue("bot_pounderHitGround", Position);
                                }
                            }
                        }
                    }
                }
                #endregion


            }
            else if (currentAnimation == Animations.smash)
            {
                // blinkTimer starts from 0 here because wake left it at 0; it now measures time
                // spent on the ground.
                blinkTimer += gameTime.ElapsedGameTime.Milliseconds;
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 100)
                {
                    Timer = 0f;
                    Frame++;
                    if (Frame > 8)
                        Frame = 8;
                }
                // Shake is refreshed to 4 for the first 300 ms and decays at the end of Update.
                // After 1000 ms the block starts rising from frame 8.
                if (blinkTimer < 300f)
                {
                    cameraShake = 4;
                }
                if (blinkTimer > 1000f)
                {
                    blinkTimer = 0f;
                    Timer = 0f;
                    Frame = 8;
                    currentAnimation = Animations.rise;
                    Velocity.Y = -1;
                }
            }
            else if (currentAnimation == Animations.rise)
            {
                // Frames step back from 8 towards 5 every 70 ms, with a sound cue at each step.
                // Movement waits until frame 6, about 140 ms in, so the animation begins before
                // the block lifts.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 70)
                {
                    Game1.playSoundCue("blank020", Game1.Camera.Center);
                    Timer = 0f;
                    Frame--;
                    if (Frame < 5)
                        Frame = 5;
                }

                if (Frame < 7)
                {
                    Position += Velocity;
                    // Upward speed is multiplied by 1.3 per Update until it passes −10. Once Y
                    // overshoots StartPosition.Y, the block is clamped there and goes to sleep.
                    if (Velocity.Y > -10)
                    {
                        Velocity.Y *= 1.3f;
                    }
                    if (Position.Y < StartPosition.Y)
                    {
                        Position.Y = StartPosition.Y;
                        Velocity.Y = 0;
                        currentAnimation = Animations.sleep;
                        Timer = 0f;
                        blinkTimer = 0;
                    }
                }
            }
            else if (currentAnimation == Animations.sleep)
            {
                // Frames count down every 100 ms from where rise left them, 5 or 6. Stepping below
                // 0 returns to hybernate about 0.6–0.7 s later.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 100)
                {
                    Timer = 0f;
                    Frame--;
                    if (Frame < 0)
                    {
                        currentAnimation = Animations.hybernate;
                        Frame = 0;
                    }
                }
            }
            // This runs in every state, so the shake keeps decaying after smash ends. Values at or
            // below 0.5 decay without shaking.
            if (cameraShake > 0)
            {
                if (cameraShake > 0.5f)
                    Game1.Camera.Shake(cameraShake, 0.95f);
                cameraShake -= 0.1f;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Sheet frames are 54×38 in a single row, picked by Frame. Origin 27,19 centres the
            // frame on Position, and scale 4 makes it 216×152 on screen, drawn 12 pixels lower.
            // Position is truncated to whole pixels.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y + 12), new Rectangle(Frame * 54, 0, 54, 38), Color.White, 0f, new Vector2(27, 19), 4f, SpriteEffects.None, Zdepth);
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Draws frame 0 at a position the caller supplies instead of Position, using the same
            // offset, origin and scale.
            spriteBatch.Draw(Sprite, pos + new Vector2(0, 12), new Rectangle(0, 0,  54, 38), Color.White, 0f, new Vector2(27, 19), 4f, SpriteEffects.None, Zdepth);
        }
    }
}
