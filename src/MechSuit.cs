/*
 * A pilotable mech that stays parked until the player touches it and presses the enter/exit input,
 * then plays a boarding animation and takes over movement, shooting, swiping, jumping and
 * collision while the player rides inside. onCollision only lights the prompt and boards. Update
 * runs a per-animation frame state machine timed in milliseconds, then reads pilot input, applies
 * gravity, resolves vertical and then horizontal collision against the tile grid and
 * BeamDoor/GrenadeBlock objects, and finally pins the player to the mech. Health is copied to
 * Game1.player.MechSuitHealth on boarding and copied back on exit. Draw picks a 108x57
 * sprite-sheet cell from Frame and currentAnimation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class MechSuit : LevelObject
    {
        public Texture2D light, light2;
        /// <summary>
        /// Order matters: Draw uses each value's index as the sprite-sheet row, so setup1 is row 0
        /// and swipe is row 5.
        /// </summary>
        public enum Animation { setup1, setup2, jump, idle, walking, swipe };
        public Animation currentAnimation;
        /// <summary>
        /// Facing. Left input sets None and right input sets FlipHorizontally, so None means facing
        /// left. The swipe hitbox, bullet spawn points and sprite flip all read it.
        /// </summary>
        public SpriteEffects se;
        /// <summary>
        /// True from boarding until the exit input. While true, Update reads pilot input and the
        /// setup animations play forward; while false they play backward.
        /// </summary>
        public bool activated;
        /// <summary>
        /// Toggled on every volley, so shots alternate between two muzzle positions.
        /// </summary>
        bool shootFront;
        /// <summary>
        /// Extra displacement added on top of Velocity each update. X decays by 5% per update and
        /// snaps to zero inside ±0.9; Y decays by 5% only while negative.
        /// </summary>
        public Vector2 kickVelocity = Vector2.Zero;
        /// <summary>
        /// Cooldown counted in updates. It is set to 10 on boarding and on exiting and counted down
        /// once per Update, so the exit check cannot pass for 10 updates after boarding, and
        /// boarding cannot pass for 10 updates after exiting.
        /// </summary>
        int notouch;

        /// <summary>
        /// Milliseconds until the next volley is allowed. Each shot sets it to 300, and it is
        /// reduced by elapsed time.
        /// </summary>
        public int shootTimer;

        /// <summary>
        /// Set when jump is released early to cut the rise, and cleared on landing, so the cut
        /// applies once per jump.
        /// </summary>
        bool waitforreset;
        /// <summary>
        /// Set only by landing on a grid tile and cleared just before the vertical collision pass,
        /// so the input code earlier in Update sees the previous update's result.
        /// </summary>
        bool onground;

        /// <summary>
        /// Copied to the player on boarding and read back on exit; boarding is refused at zero or
        /// below.
        /// </summary>
        public int health = 500;

        /// <summary>
        /// Set by onCollision and cleared in every Update after fading promtAlpha, so the prompt
        /// stays visible only while contact keeps being reported.
        /// </summary>
        bool colliding;
        /// <summary>
        /// Opacity of the enter prompt, moved in 0.2 steps, so it takes five updates to fade fully
        /// in or out.
        /// </summary>
        float promtAlpha;

        /// <summary>
        /// Size 128x144 is the collision box, with Position as its top-left corner. Zdepth adds a
        /// random fraction from 0 to 0.99 to the base of 70.
        /// </summary>
        public MechSuit(Vector2 position)
        {
            Name = "MechSuit";
            Position = position;
            Size = new Vector2(128, 144);
            Zdepth = 70f + (Game1.RandomNumber.Next(100) / 100f);

            // Game1.GENDER only chooses which of two sprite sheets is loaded.
            if (Game1.GENDER)
            {
                Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RedZone/MechSuit/master-108x57");
            }
            else
            {
                Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RedZone/MechSuit/master-108x57-rexannaMech");
            }
        }

        /// <summary>
        /// Only a parked, unboarded mech with health left reacts. Setup1 at frame 0 is where the
        /// reverse exit animation comes to rest. Contact lights the prompt, and the enter input
        /// while the player stands on ground boards the mech.
        /// </summary>
        public override void onCollision(string xy)
        {
            if (!activated && Frame == 0 && currentAnimation == Animation.setup1 && health > 0)
            {
                colliding = true;
                if (notouch < 1 && Input.EnterExitMechSuit() && Game1.player.onGround)
                {
                    string[] sound = { "blank047", "blank045", "hero_dash", "hero_dash", "hero_dash" };
                    Game1.playSounds(sound, new List<int>() { 200, 800, 737, 200 });
                    notouch = 10;
                    activated = true;
                    // The player's own controls are switched off; Update drives the mech from
                    // input and moves the player along with it.
                    Game1.player.RemoveControls = true;
                    Game1.player.InMechSuit = true;
                    Game1.player.MechSuitHealth = health;
                }
            }
        }

        /// <summary>
        /// Each state advances one frame once Timer exceeds its threshold and then restarts Timer
        /// at zero. For example, with 16 ms updates a 50 ms state steps every fourth update (64
        /// ms). After the animation step come pilot input or swipe steering, gravity and the jump
        /// cut, the vertical move and collision, the horizontal move and collision, pickups, and
        /// pinning the player.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (colliding && promtAlpha < 1f)
            {
                promtAlpha += 0.2f;
            }
            else if (!colliding && promtAlpha > 0f)
            {
                promtAlpha -= 0.2f;
            }
            colliding = false;

            if (notouch > 0)
            {
                notouch--;
            }

            if (shootTimer > 0)
            {
                shootTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            Timer += gameTime.ElapsedGameTime.Milliseconds;

            // Idle loops frames 0 to 5.
            if (currentAnimation == Animation.idle)
            {
                if (Timer > 50)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 5)
                    {
                        Frame = 0;
                    }
                }
            }
            else if (currentAnimation == Animation.setup1)
            {
                // Boarding runs setup1 forward through frames 0–14 and hands off to setup2. After
                // exit it runs backward and parks at frame 0, the state onCollision requires.
                if (Timer > 50)
                {
                    Timer = 0;
                    if (activated)
                    {
                        Frame++;
                        if (Frame > 14)
                        {
                            Frame = 0;
                            currentAnimation = Animation.setup2;
                        }
                    }
                    else
                    {
                        Frame--;
                        // From here the pinning at the end of Update stops, and the player moves
                        // under its own controls again while the mech finishes folding.
                        if (Frame == 1)
                        {
                            Game1.player.InMechSuit = false;
                            Game1.player.RemoveControls = false;
                        }
                        if (Frame < 0)
                        {
                            Frame = 0;
                            currentAnimation = Animation.setup1;
                        }
                    }
                }
            }
            else if (currentAnimation == Animation.setup2)
            {
                // Forward: frames 0–11, then idle. Backward (exit starts it at frame 10): it
                // continues below 0 into setup1 at frame 14, so the reverse plays through both
                // setup rows.
                if (Timer > 50)
                {
                    Timer = 0;
                    if (activated)
                    {
                        Frame++;
                        if (Frame > 11)
                        {
                            Frame = 0;
                            currentAnimation = Animation.idle;
                        }
                    }
                    else
                    {
                        Frame--;
                        if (Frame < 0)
                        {
                            Frame = 14;
                            currentAnimation = Animation.setup1;
                        }
                    }
                }
            }
            else if (currentAnimation == Animation.jump)
            {
                // Frames 0–2 are the crouch. Frame 4 is pushed back to 3 while still rising faster
                // than 2 per update, and frame 5 is pushed back to 4, so the pose holds on 3 while
                // rising and on 4 while falling. Landing sets frame 5, after which frames 6 and 7
                // follow and the jump ends in idle.
                if (Timer > 50)
                {
                    Timer = 0;
                    Frame++;
                    // Reached only from frame 2. The rising hold sets 3 and the next step makes it
                    // 4, so the launch impulse of -19 fires once per jump.
                    if (Frame == 3)
                    {
                        Velocity.Y = -19;
                    }

                    if (Frame == 4)
                    {
                        if (Velocity.Y < -2)
                        {
                            Frame = 3;
                        }
                    }

                    if (Frame == 5)
                    {
                        Frame = 4;
                    }


                    if (Frame > 6)
                    {
                        Timer = 0;
                        Frame = 0;
                        currentAnimation = Animation.idle;
                    }
                }
            }
            else if (currentAnimation == Animation.walking)
            {
                // Walking loops frames 0 to 7, 60 ms each.
                if (Timer > 60)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 7)
                    {
                        Frame = 0;
                    }
                }
            }
            else if (currentAnimation == Animation.swipe)
            {
                // Swipe frames run 60 ms each up to 8, then return to idle; enemies are hit on
                // frame 5 only.
                if (Timer > 60)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame == 5)
                    {
                        if (onground)
                        {
                            Game1.Camera.Shake(8, 0.95f);
                        }

                        // The hit box is two mech-widths wide and reaches 64 px above the top.
                        // Facing right it starts at the mech's left edge; facing left it is
                        // shifted one width left. Example: at Position (1000, 500) facing right it
                        // covers X 1000–1256 and Y 436–644.
                        Rectangle rect = new Rectangle((int)Position.X, (int)Position.Y - 64, (int)Size.X * 2, (int)Size.Y + 64);

                        if (se == SpriteEffects.None)
                        {
                            rect = new Rectangle((int)Position.X - (int)Size.X, (int)Position.Y - 64, (int)Size.X * 2, (int)Size.Y + 64);
                        }

                        for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
                        {
                            // Enemy Position is treated as a centre, unlike the mech's top-left
                            // Position, so half the size is subtracted.
                            Rectangle enemyRect = new Rectangle((int)Game1.CurrentLevel.Enemies[i].Position.X - (int)Game1.CurrentLevel.Enemies[i].Size.X / 2, (int)Game1.CurrentLevel.Enemies[i].Position.Y - (int)Game1.CurrentLevel.Enemies[i].Size.Y / 2, (int)Game1.CurrentLevel.Enemies[i].Size.X, (int)Game1.CurrentLevel.Enemies[i].Size.Y);
                            if (rect.Intersects(enemyRect) || rect.Contains(enemyRect))
                            {
                                Game1.CurrentLevel.Enemies[i].Die();
                            }
                        }
                    }

                    if (Frame > 8)
                    {
                        Frame = 0;
                        currentAnimation = Animation.idle;
                    }
                }
            }

            // Pilot input is read only after boarding has finished and outside a swipe, so idle,
            // walking and jump all accept it.
            if (activated && currentAnimation != Animation.setup1 && currentAnimation != Animation.setup2 && currentAnimation != Animation.swipe)
            {
                // A volley fires only once shootTimer has counted below 1, so at most once per 300
                // ms.
                if (Input.PressedShootMS() && shootTimer < 1)
                {
                    if (shootFront)
                    {
                        shootFront = false;
                    }
                    else
                    {
                        shootFront = true;
                    }
                    shootTimer = 300;
                    Game1.playSoundCue("blank049", Position);
                    // Five bullets at 70, 80, 90, 100 and 110 degrees, speed 15. The vector (sin
                    // i, -cos i) points right at 90°, so 70° gives about (14.1, -5.1), 20° upward,
                    // and 110° gives about (14.1, 5.1), 20° downward. Bullets spawn 72 px below
                    // the top, plus this update's Velocity.
                    for (float i = 70; i < 120; i += 10)
                    {
                        Bullet_P_BlueMedium bul = new Bullet_P_BlueMedium(Position + new Vector2(0, 72) + (Velocity), new Vector2((float)Math.Sin(MathHelper.ToRadians(i)), -(float)Math.Cos(MathHelper.ToRadians(i))) * 15);
                        bul.Zdepth = 74f + (Game1.RandomNumber.Next(100) / 100f);
                        // Facing left, the fan is mirrored by negating X, and the muzzle sits at
                        // +76 or -52 depending on shootFront. Facing right, it sits at +28 or
                        // +160.
                        if (se == SpriteEffects.None)
                        {
                            if (shootFront)
                            {
                                bul.Position.X += 76;
                            }
                            else
                            {
                                bul.Position.X -= 52;
                            }
                            bul.Velocity.X *= -1;

                            // One muzzle flash per volley, tied to the first bullet, offset from
                            // that bullet's position and flipped when facing left.
                            if (i == 70)
                            {
                                if (shootFront)
                                {
                                    Game1.explosions.Add(new Explosion_MechSuitShoot(bul.Position + new Vector2(-103, 0), SpriteEffects.FlipHorizontally));
                                }
                                else
                                {
                                    Game1.explosions.Add(new Explosion_MechSuitShoot(bul.Position + new Vector2(-115, 0), SpriteEffects.FlipHorizontally));
                                }
                            }

                        }
                        else
                        {
                            if (shootFront)
                            {
                                bul.Position.X += 28;
                            }
                            else
                            {
                                bul.Position.X += 160;
                            }
                            if (i == 70)
                            {
                                if (shootFront)
                                {
                                    Game1.explosions.Add(new Explosion_MechSuitShoot(bul.Position + new Vector2(32, 0), SpriteEffects.None));
                                }
                                else
                                {
                                    Game1.explosions.Add(new Explosion_MechSuitShoot(bul.Position + new Vector2(38, 0), SpriteEffects.None));
                                }
                            }
                        }
                        Game1.allProjectiles.Add(bul);
                    }
                }


                // Left and right set a fixed speed of 5 and the facing; with no input the mech
                // stops at once.
                if (Input.PressingLeftMS())
                {
                    Velocity.X = -5f;
                    se = SpriteEffects.None;
                }
                else if (Input.PressingRightMS())
                {
                    Velocity.X = 5f;
                    se = SpriteEffects.FlipHorizontally;
                }
                else
                {
                    Velocity.X = 0;
                }

                // During a jump, horizontal motion is kept only in frames 3–5, the airborne
                // frames, so the crouch and landing frames stand still.
                if (currentAnimation == Animation.jump)
                {
                    if (Frame < 3 || Frame > 5)
                    {
                        Velocity.X = 0;
                    }
                }

                if (Game1.fadeOut)
                {
                    Velocity.X = 0;
                }

                // Switching between walking and idle restarts the animation at frame 0, but a jump
                // is never interrupted here.
                if (Velocity.X != 0)
                {
                    if (currentAnimation != Animation.walking && currentAnimation != Animation.jump)
                    {
                        Timer = 0;
                        Frame = 0;
                        currentAnimation = Animation.walking;
                    }
                }
                else
                {
                    if (currentAnimation != Animation.idle && currentAnimation != Animation.jump)
                    {
                        Timer = 0;
                        Frame = 0;
                        currentAnimation = Animation.idle;
                    }
                }

                // Having no ground last update (for example after walking off a ledge) enters the
                // jump state directly at falling frame 4, skipping the crouch and launch.
                if (!onground)
                {
                    if (currentAnimation != Animation.jump)
                    {
                        currentAnimation = Animation.jump;
                        Frame = 4;
                        Timer = 0;
                    }
                }


                // Exit needs the cooldown spent, ground underfoot, Game1.FiveSecINTimer below 1
                // and no entries in Game1.infoNoder.INodes. It plays boarding in reverse from
                // setup2 frame 10 and copies Game1.player.MechSuitHealth back into health.
                if (notouch < 1 && Input.EnterExitMechSuit() && onground && Game1.FiveSecINTimer < 1 && Game1.infoNoder.INodes.Count < 1)
                {
                    activated = false;
                    string[] sound = { "blank046", "hero_dash", "hero_dash", "hero_dash", "blank047" };
                    Game1.playSounds(sound, new List<int>() { 1, 50, 800, 200 });
                    notouch = 10;
                    currentAnimation = Animation.setup2;
                    Frame = 10;
                    Timer = 0;
                    Velocity.X = 0;
                    health = Game1.player.MechSuitHealth;
                }

                // Camera lead: each update the applied offset closes 8% of the gap to the target,
                // while the target moves 5 per update in the walking direction, clamped to ±250.
                Game1.player.FinalPlayerDirectionOffset = Vector2.Lerp(Game1.player.FinalPlayerDirectionOffset, Game1.player.TargetPlayerDirectionOffset, 0.08f);

                if (Velocity.X > 1)
                {
                    Game1.player.TargetPlayerDirectionOffset.X += 5;
                    if (Game1.player.TargetPlayerDirectionOffset.X > 250)
                    {
                        Game1.player.TargetPlayerDirectionOffset.X = 250;
                    }
                }
                else if (Velocity.X < -1)
                {
                    Game1.player.TargetPlayerDirectionOffset.X -= 5;
                    if (Game1.player.TargetPlayerDirectionOffset.X < -250)
                    {
                        Game1.player.TargetPlayerDirectionOffset.X = -250;
                    }
                }
                else
                {
                    // When standing still with the target on the side opposite the facing, the
                    // target returns toward zero by 70% of its value, but at most 2 per update,
                    // and snaps to 0 within ±1. Example: -100 facing right gives -70, clamped to
                    // -2, so it becomes -98; 1.5 facing left becomes 0.45 and snaps to 0.
                    if ((se == SpriteEffects.FlipHorizontally && Game1.player.TargetPlayerDirectionOffset.X < 0) ||
                        (se == SpriteEffects.None && Game1.player.TargetPlayerDirectionOffset.X > 0))
                    {
                        float offset = Game1.player.TargetPlayerDirectionOffset.X;
                        offset *= 0.7f;
                        if (offset > 2)
                        {
                            offset = 2;
                        }
                        if (offset < -2)
                        {
                            offset = -2;
                        }
                        Game1.player.TargetPlayerDirectionOffset.X -= offset;
                        if (Game1.player.TargetPlayerDirectionOffset.X < 1 && Game1.player.TargetPlayerDirectionOffset.X > -1)
                        {
                            Game1.player.TargetPlayerDirectionOffset.X = 0;
                        }
                    }
                }

                // A swipe can start from idle, walking or jump and zeroes horizontal speed. The
                // pilot block above is then skipped until the swipe returns to idle.
                if (Input.MechSuitSwipe())
                {
                    string[] sound = { "blank048", "blank048" };
                    Game1.playSounds(sound, new List<int>() { 100 });

                    currentAnimation = Animation.swipe;
                    Frame = 0;
                    Timer = 0;
                    Velocity.X = 0;
                }
            }
            else if (currentAnimation == Animation.swipe)
            {
                if (onground)
                {
                    Velocity.X = 0;
                }
                else
                {
                    if (Input.PressingLeftMS())
                    {
                        Velocity.X = -5f;
                        se = SpriteEffects.None;
                    }
                    else if (Input.PressingRightMS())
                    {
                        Velocity.X = 5f;
                        se = SpriteEffects.FlipHorizontally;
                    }
                    else
                    {
                        Velocity.X = 0;
                    }
                }
            }

            // Gravity adds 0.5 per update only while below 16, so falling speed tops out between
            // 16 and 16.5.
            if (Velocity.Y < 16)
            {
                Velocity.Y += 0.5f;
            }

            // Releasing jump while rising faster than 4 cuts the rise once: by 5 when faster than
            // 8, otherwise by 3. Example: -12 becomes -7.
            if (Input.NotPressingJumpMS() && !waitforreset && Velocity.Y < -4)
            {
                if (Velocity.Y < -8)
                {
                    Velocity.Y += 5;
                }
                else
                {
                    Velocity.Y += 3;
                }
                waitforreset = true;
            }

            // Cleared here and set again only by the floor case of the vertical tile pass below.
            onground = false;

            if (kickVelocity.Y < 0)
            {
                kickVelocity.Y *= 0.95f;
            }

            // Vertical and horizontal moves are resolved separately, vertical first, so each
            // overlap is settled along one axis at a time.
            Position.Y += Velocity.Y;
            Position.Y += kickVelocity.Y;

            // collideMaxY holds the row count (the Y extent) of the grid.
            int collideMaxY = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            // The grid is indexed [row, column]; this is the column count.
            int collideMaxX = Game1.CurrentLevel.Grid_Collision.GetLength(1);

            // The tile search window runs from one tile before the mech's tile coordinate to four
            // after (exclusive), clamped to the grid. It is computed once, after the vertical
            // move, and reused for the horizontal pass.
            int minx = (int)(Position.X / Game1.TileSize) - 1;
            int maxx = (int)(Position.X / Game1.TileSize) + 4;

            int miny = (int)(Position.Y / Game1.TileSize) - 1;
            int maxy = (int)(Position.Y / Game1.TileSize) + 4;

            if (minx < 0)
            {
                minx = 0;
            }

            if (maxx > collideMaxX)
            {
                maxx = collideMaxX;
            }

            if (miny < 0)
            {
                miny = 0;
            }

            if (maxy > collideMaxY)
            {
                maxy = collideMaxY;
            }

            Rectangle bounds = new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, (int)Size.Y);

            Rectangle b;
            for (int y = miny; y < maxy; y++)
            {
                for (int x = minx; x < maxx; x++)
                {
                    // A value of 1 marks a solid cell; any other value is passed through.
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                    {
                        b = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (bounds.Intersects(b))
                        {
                            // If the mech's top is below the tile's top, it hit the tile from
                            // beneath: it is placed under the tile, and upward speed is capped at
                            // 10 rather than zeroed. Otherwise it is standing on the tile.
                            if (Position.Y > y * Game1.TileSize)
                            {
                                if (Velocity.Y < -10)
                                {
                                    Velocity.Y = -10;
                                }
                                Position.Y = (y * Game1.TileSize) + Game1.TileSize;
                            }
                            else
                            {
                                Position.Y = (y * Game1.TileSize) - (Size.Y);

                                // A landing faster than 8 shakes the camera, plays a sound and
                                // emits ten grey dust particles under each side of the feet, each
                                // moving outward from the mech.
                                if (Velocity.Y > 8)
                                {
                                    Game1.Camera.Shake(8, 0.95f);
                                    Game1.playSoundCue("blank038", Position);
                                    for (int i = 0; i < 10; i++)
                                    {
                                        int color = Game1.RandomNumber.Next(100, 255);
                                        Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(0, 32), 128), new Vector2(Game1.RandomNumber.Next(-5, 0), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(color, color, color), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                                        Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(96, 128), 128), new Vector2(Game1.RandomNumber.Next(0, 5), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(color, color, color), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                                    }
                                }
                                // A downward speed of 4 is kept while standing, so the mech
                                // overlaps the floor again next update and onground is found
                                // again.
                                Velocity.Y = 4;

                                waitforreset = false;
                                onground = true;

                                // Landing in the falling pose moves to frame 5 with Timer at 40,
                                // so the next frame comes after about 10 more ms.
                                if (currentAnimation == Animation.jump)
                                {
                                    if (Frame == 4)
                                    {
                                        Frame = 5;
                                        Timer = 40;
                                    }
                                }

                                // Jump input is read only here, while standing on a tile. It
                                // starts the crouch at frame 0, and the launch follows at frame 3.
                                if (activated && Input.PressedJumpMS() && currentAnimation != Animation.jump)
                                {
                                    Game1.playSoundCue("blank004", Position);
                                    Timer = 0;
                                    Frame = 0;
                                    currentAnimation = Animation.jump;
                                }
                            }
                        }
                    }
                }
            }

            // BeamDoor and GrenadeBlock objects block like solid tiles. The mech is pushed above
            // or below them by comparing top edges, without touching velocity or onground.
            bounds = new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, (int)Size.Y);
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is BeamDoor || Game1.CurrentLevel.LevelObjects[i] is GrenadeBlock)
                {
                    b = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                    if (b.Intersects(bounds))
                    {
                        if (Position.Y > b.Y)
                        {
                            Position.Y = b.Y + b.Height;
                        }
                        else
                        {
                            Position.Y = b.Y - Size.Y;
                        }
                    }
                }
            }

            // kickVelocity.X decays 5% per update and is zeroed inside ±0.9; a value of 10 reaches
            // zero after about 47 updates.
            if (kickVelocity.X != 0)
            {
                kickVelocity.X *= 0.95f;
            }

            if (kickVelocity.X > -0.9f && kickVelocity.X < 0.9f)
            {
                kickVelocity.X = 0;
            }

            Position.X += kickVelocity.X;
            Position.X += Velocity.X;

            bounds = new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, (int)Size.Y);
            for (int y = miny; y < maxy; y++)
            {
                for (int x = minx; x < maxx; x++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                    {
                        b = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (bounds.Intersects(b))
                        {
                            // If the mech's left edge is to the right of the tile's left edge, the
                            // mech is pushed out to the right, otherwise to the left; either way
                            // horizontal speed stops.
                            if (Position.X > x * Game1.TileSize)
                            {
                                Position.X = (x * Game1.TileSize) + Game1.TileSize;
                                Velocity.X = 0;
                            }
                            else
                            {
                                Position.X = (x * Game1.TileSize) - Size.X;
                                Velocity.X = 0;
                            }
                        }
                    }
                }
            }

            bounds = new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, (int)Size.Y);
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is BeamDoor || Game1.CurrentLevel.LevelObjects[i] is GrenadeBlock)
                {
                    b = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                    if (b.Intersects(bounds))
                    {
                        if (Position.X > b.X)
                        {
                            Position.X = b.X + b.Width;
                        }
                        else
                        {
                            Position.X = b.X - Size.X;
                        }
                    }
                }
            }

            // Dropped collectibles use a centred box shrunk by 4 px per side and are collected
            // only once they are not rising faster than 1 per update.
            foreach (Collectible c in Game1.collectibles)
            {
                Rectangle colrect = new Rectangle((int)c.position.X - c.width / 2 + 4, (int)c.position.Y - c.height / 2 + 4, (c.width - 8), (c.height - 8));
                if (colrect.Intersects(bounds) && c.velocity.Y > -1)
                {
                    Game1.player.RecieveCollectables(c.type, c.size);
                    c.alive = false;
                }
            }

            // Overlapping static collectibles are triggered through their onCollision with an
            // empty argument.
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is CollectibleStatic)
                {
                    Rectangle colrect = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                    if (colrect.Intersects(bounds))
                    {
                        Game1.CurrentLevel.LevelObjects[i].onCollision("");
                    }
                }
            }

            // While InMechSuit is set, which lasts into the exit animation until setup1 frame 1,
            // the player is held at a fixed (32, 32) offset from the mech's top-left.
            if (Game1.player.InMechSuit)
            {
                Game1.player.position = Position + new Vector2(32, 32);
            }
        }

        /// <summary>
        /// Cells are 108x57, with the column chosen by Frame and the row by the animation index,
        /// drawn at scale 4 and shifted (-156, -84) from Position. Example: walking (row 4) frame 3
        /// reads the cell at (324, 228).
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Game1.player.InMechSuit)
            {
                //damage
                if (Game1.player.damageTimer > 65 && Game1.player.damageTimer < 70 ||
                    Game1.player.damageTimer > 75 && Game1.player.damageTimer < 80 ||
                    Game1.player.damageTimer > 85 && Game1.player.damageTimer < 90 ||
                    Game1.player.damageTimer > 95 && Game1.player.damageTimer < 100 ||
                    Game1.player.damageTimer > 105 && Game1.player.damageTimer < 110 ||
                    Game1.player.damageTimer > 115 && Game1.player.damageTimer < 120)
                {
                    // Inside these damageTimer windows the same cell is read 342 px lower, which
                    // is six rows of 57, one row per animation value. Alternating between the two
                    // row sets makes the mech flicker after damage.
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(52 * 3, 28 * 3), new Rectangle(Frame * 108, 342 + ((int)currentAnimation * 57), 108, 57), Color.White, 0, new Vector2(0), 4, se, Zdepth);
                }
                else
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(52 * 3, 28 * 3), new Rectangle(Frame * 108, ((int)currentAnimation * 57), 108, 57), Color.White, 0, new Vector2(0), 4, se, Zdepth);
                }

            }
            else
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(52 * 3, 28 * 3), new Rectangle(Frame * 108, ((int)currentAnimation * 57), 108, 57), Color.White, 0, new Vector2(0), 4, se, Zdepth);
            }

            // The enter prompt is drawn 72 px right of the mech's left edge at depth 105.05 and
            // faded by promtAlpha. Its source cell and scale depend on controller versus keyboard
            // and on Input.UsingThumbstick.
            if (promtAlpha > 0f)
            {
                if (Input.UsingController)
                {
                    if (!Input.UsingThumbstick)
                    {
                        spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(24 * 3, -16), new Rectangle(16 * 3, 32, 16, 18), new Color(255, 255, 255) * promtAlpha, 0, new Vector2(8), 4, SpriteEffects.None, 105.05f);
                    }
                    else
                    {
                        spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(24 * 3, 0), new Rectangle(0, 1 * 16, 16, 16), new Color(255, 255, 255) * promtAlpha, 0, new Vector2(8), 4, SpriteEffects.None, 105.05f);
                    }
                }
                else
                {
                    spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(24 * 3, -16), new Rectangle(1 * 16, 0, 16, 16), new Color(255, 255, 255) * promtAlpha, 0, new Vector2(8), 3, SpriteEffects.None, 105.05f);
                }
            }
        }

        /// <summary>
        /// Draws the sheet's first cell, setup1 frame 0 (the parked pose), unflipped at the given
        /// position.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position - new Vector2(52 * 3, 28 * 3), new Rectangle(0, 0, 108, 57), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, Zdepth);
        }
    }
}
