/*
 * Player weapon that fires a homing rocket at the nearest eligible on-screen enemy, or a straight
 * rocket when no enemy qualifies. Update reads the shoot input and checks this gun's cooldown and
 * the player's shared GlobalShootWait. It then either calls Shoot and deducts ammo, or plays the
 * empty-clip cue. Shoot picks spawn point, velocity and angle from the player's gunDirection and
 * facing, sets the player timers that Draw reads, and adds the projectile to Game1.allProjectiles.
 * Draw renders the muzzle flash and the gun at offsets from the player, with recoil, walk bob and
 * a red tint when ammo runs short.
 */
namespace SYSAZA
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;

    public class Gun_Tracker : Gun
    {
        /// <summary>
        /// Per-gun cooldown in milliseconds. Update sets it to 300 after a shot and counts it down
        /// only while it is positive, so it can end slightly below zero.
        /// </summary>
        float gunWaitTimer;
        public Gun_Tracker()
        {
            Name = "Tracker";
            // Width and Height are the pixel size of one sprite cell; Draw uses them to cut the
            // source rectangle.
            Width = 19;
            Height = 10;
            Frame = 0;
            TotalFrames = 1;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Guns/TrackingGun/trackingGun-19x10");
            MuzzleFlash = Game1.content.Load<Texture2D>("Sprites/Guns/TrackingGun/muzzleFlash-15x14");
            // Ammo deducted per shot; Draw also tints the gun red once the player holds fewer than
            // this.
            AmmoConsumed = 6;
        }

        /// <summary>
        /// Replaces the base Update without calling it, so the inherited frame timer never runs for
        /// this gun.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (gunWaitTimer > 0f)
            {
                gunWaitTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }
            // All three gates must pass: shoot is pressed, this gun's cooldown is under 1 ms, and
            // the player's GlobalShootWait is under 1.
            if (Input.PressedShoot() && gunWaitTimer < 1f && Game1.player.GlobalShootWait < 1)
            {
                // UsingBlaster is cleared on any accepted press, even when the clip is empty.
                Game1.player.UsingBlaster = false;
                if (Game1.player.Ammo >= AmmoConsumed)
                {
                    Game1.player.GlobalShootWait = 100;
                    Game1.player.UsingBlaster = false;
                    Shoot();
                    gunWaitTimer = 300f;
                    // Ammo is taken after Shoot runs. With Ammo 10 and a cost of 6 the player is
                    // left with 4, which Draw then shows in red.
                    Game1.player.Ammo -= AmmoConsumed;
                }
                else
                {
                    // With too little ammo there is no shot and no cooldown, only the empty-clip
                    // cue and the same gun-out and face-camera timers a real shot sets.
                    Game1.playSoundCue("gun_emptyClip", Game1.Camera.Center);
                    Game1.player.gunOutTimer = 200;
                    Game1.player.faceCameraTimer = 250;
                }
            }
        }


        public override void Draw(SpriteBatch spriteBatch)
        {
            // Shoot sets muzzleFlashTimer to 200, so the flash is drawn only while it stays above
            // 190. The full 15x14 texture is drawn at scale 4. For up and down aims it is rotated
            // a quarter turn about its top-left corner, so each case needs its own offset.
            if (Game1.player.muzzleFlashTimer > 190)
            {
                if (Game1.player.direction == 1)
                {
                    if (Game1.player.gunDirection == 1)
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(8, -56), new Rectangle(0, 0, 15, 14), Color.White, -1.57f, Vector2.Zero, 4, 0, 66.03f);
                    }
                    else if (Game1.player.gunDirection == 3)
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(56, 120), new Rectangle(0, 0, 15, 14), Color.White, 1.57f, Vector2.Zero, 4, 0, 66.03f);
                    }
                    else
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(120, 16), new Rectangle(0, 0, 15, 14), Color.White, 0, Vector2.Zero, 4, 0, 66.03f);
                    }
                }
                else
                {
                    if (Game1.player.gunDirection == 1)
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(12, -56), new Rectangle(0, 0, 15, 14), Color.White, -1.57f, Vector2.Zero, 4, 0, 66.03f);
                    }
                    else if (Game1.player.gunDirection == 3)
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(52, 120), new Rectangle(0, 0, 15, 14), Color.White, 1.57f, Vector2.Zero, 4, 0, 66.03f);
                    }
                    else
                    {
                        // Facing left with a horizontal aim, the flash is mirrored rather than
                        // rotated and placed left of the player.
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(-102, 16), new Rectangle(0, 0, 15, 14), Color.White, 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 66.03f);
                    }
                }
            }
            Vector2 armAdj = Vector2.Zero;
            // Recoil: while the timer is above 195 the gun shifts 4 px against the shot. For
            // example, gunDirection 1 fires upward with bullet velocity Y -20, so armAdj.Y becomes
            // +4.
            if (Game1.player.muzzleFlashTimer > 195)
            {
                if (Game1.player.gunDirection == 2)
                { 
                    armAdj.X = -4;
                }
                else if (Game1.player.gunDirection == 4)
                    armAdj.X = 4;
                else if (Game1.player.gunDirection == 1)
                    armAdj.Y = 4;
                else if (Game1.player.gunDirection == 3)
                    armAdj.Y = -4;
            }
            // Walk bob follows the player's animation frame. With gunDirection 1, timer 198 and
            // frame 5, armAdj.Y totals 8.
            if (Game1.player.frame == 1 || Game1.player.frame == 5)
                armAdj.Y += 4;
            else if (Game1.player.frame == 3 || Game1.player.frame == 7)
                armAdj.Y -= 4;

            // When GENDER is false, horizontal aims get a further 4 px in the same direction as
            // the recoil step.
            if (!Game1.GENDER)
            {
                if (Game1.player.gunDirection == 2)
                    armAdj.X -= 4;
                else if (Game1.player.gunDirection == 4)
                    armAdj.X += 4;
            }

            // Frame is forced to 0, so only the first column of the sheet is drawn; the row comes
            // from the player's InfAmmoFrame times Height.
            Frame = 0;
            Color colorz = new Color(255, 255, 255);
            if (Game1.player.Ammo < AmmoConsumed)
            {
                colorz = new Color(255, 0, 0);
            }
            if (Game1.player.direction == 1)
            {
                // Player is Facing Right
                if (Game1.player.gunDirection == 1) // Gun Facing Up
                {
                    // The player's position is truncated to whole pixels before the offsets are
                    // added; vertical aims rotate a quarter turn about the sprite's top-left.
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(16, 20) + armAdj, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), colorz, -1.5707963f, new Vector2(0, 0), 4, 0, 67.7436f);
                }
                else if (Game1.player.gunDirection == 3)
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(48, 44) + armAdj, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), colorz, 1.5707963f, new Vector2(0, 0), 4, 0, 67.7436f);
                }
                else
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(44, 24) + armAdj, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), colorz, 0, new Vector2(0, 0), 4, 0, 67.7436f);
                }
            }
            else // Player is facing Left
            {
                if (Game1.player.gunDirection == 1) // Gun Facing Up
                {
                    // Facing left, vertical aims keep the same rotation but flip vertically, while
                    // the horizontal aim flips horizontally instead.
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(20, 20) + armAdj, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), colorz, -1.5707963f, new Vector2(0, 0), 4, SpriteEffects.FlipVertically, 67.7436f);
                }
                else if (Game1.player.gunDirection == 3)
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(44, 44) + armAdj, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), colorz, 1.5707963f, new Vector2(0, 0), 4, SpriteEffects.FlipVertically, 67.7436f);
                }
                else
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(-40, 24) + armAdj, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), colorz, 0, new Vector2(0, 0), 4, SpriteEffects.FlipHorizontally, 67.7436f);
                }
            }
        }

        public override void Shoot()
        {
            Vector2 wallOffset = Vector2.Zero;
            if (Game1.player.onLeftWall || Game1.player.onRightWall)
            {
                // On a wall the vertical shots shift 8 pixels along the facing direction;
                // horizontal shots ignore this wallOffset.
                wallOffset = new Vector2(8, 0) * Game1.player.direction;
            }
            Game1.player.faceCameraTimer = 250;
            Vector2 bulletSpawn = Vector2.Zero;
            Vector2 bulletVel = Vector2.Zero;
            Game1.playSoundCue("gun_triGun", Game1.Camera.Center);
            Game1.player.gunOutTimer = 200;
            // A muzzleFlashTimer of 200 opens both Draw windows: flash above 190 and recoil above
            // 195.
            Game1.player.muzzleFlashTimer = 200;
            // angle is in degrees (0 up, 180 down, ±90 sideways) and is passed to the projectile
            // with a velocity of 20 along one axis.
            float angle = 0f;
            if (Game1.player.gunDirection == 3)
            {
                angle = 180;
                bulletVel = new Vector2(0, 20);
                if (Game1.player.direction == 1)
                {
                    bulletSpawn = Game1.player.position + new Vector2(36, 130) + wallOffset;
                }
                else
                {
                    bulletSpawn = Game1.player.position + new Vector2(28, 130) + wallOffset;
                }
                // Firing down while airborne pushes the player upward by 6, unless Y velocity is
                // already -14 or less. For example, -2 becomes -8, -13 becomes -19, and -15 is
                // left alone.
                if (Game1.player.velocity.Y > -14f && !Game1.player.onGround)
                    Game1.player.velocity.Y = Game1.player.velocity.Y - 6f;
            }
            else if (Game1.player.gunDirection == 1)
            {
                angle = 0;
                bulletVel = new Vector2(0, -20);
                if (Game1.player.direction == 1)
                {
                    bulletSpawn = Game1.player.position + new Vector2(32, -48) + wallOffset;
                }
                else
                {
                    bulletSpawn = Game1.player.position + new Vector2(36, -48) + wallOffset;
                }
            }
            else
            {
                if (Game1.player.direction == 1)
                {
                    angle = 90;
                    bulletVel = new Vector2(20, 0);
                    bulletSpawn = Game1.player.position + new Vector2(96, 40);
                }
                else
                {
                    angle = -90;
                    bulletVel = new Vector2(-20, 0);
                    bulletSpawn = Game1.player.position + new Vector2(-42, 40);
                }
            }
            if (Game1.CurrentLevel.Enemies.Count > 0)
            {
                //First, look for the closest enemy
                int closestEnemy = 10000000;
                // closestEnemy starts at the sentinel 10000000, and Enemies[0] is only a
                // placeholder; it is used only if some enemy beats the sentinel.
                Enemy closestEnemyObject = Game1.CurrentLevel.Enemies[0];
                 int distanceX, distanceY;
                foreach (Enemy enemy in Game1.CurrentLevel.Enemies)
                {
                    if (!(enemy is SlimePuddleSpawn) && !(enemy is SlimeDropper) && !(enemy is SlimeSkeletonSpawn) && !(enemy is SlimeVatJumper) && !(enemy is SlimeDropper) && !(enemy is HelicopterSpawn) && !(enemy is FireSnake))
                    {
                        // Only enemies inside the camera view shrunk by 64 px on every side
                        // qualify, so enemies near the screen edge are ignored.
                        if (enemy.Position.X < Game1.Camera.ViewArea.Right - 64)
                        {
                            if (enemy.Position.X > Game1.Camera.ViewArea.Left + 64)
                            {
                                if (enemy.Position.Y < Game1.Camera.ViewArea.Bottom - 64)
                                {
                                    if (enemy.Position.Y > Game1.Camera.ViewArea.Top + 64)
                                    {
                                        // Distance is the sum of the absolute X and Y differences
                                        // between truncated positions; an enemy 30 px left and 40
                                        // px below scores 70. The strict < keeps the first of
                                        // equally close enemies.
                                        distanceX = (int)enemy.Position.X - (int)Game1.player.position.X;
                                        distanceY = (int)enemy.Position.Y - (int)Game1.player.position.Y;
                                        if (distanceX < 0)
                                            distanceX *= -1;
                                        if (distanceY < 0)
                                            distanceY *= -1;
                                        if (distanceX + distanceY < closestEnemy)
                                        {
                                            closestEnemyObject = enemy;
                                            closestEnemy = distanceX + distanceY;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // If closestEnemy is still at the sentinel, no enemy qualified, so a straight
                // rocket is fired instead of a homing one.
                if (closestEnemy != 10000000)
                    Game1.allProjectiles.Add(new Bullet_P_HomingRocket(bulletSpawn, bulletVel, angle, closestEnemyObject));
                else
                    Game1.allProjectiles.Add(new Bullet_P_HomingStraightRocket(bulletSpawn, bulletVel, angle));
            }
            else
            {
                Game1.allProjectiles.Add(new Bullet_P_HomingStraightRocket(bulletSpawn, bulletVel, angle));
            }
            // Particles burst at the spawn point for every shot, homing or not.
            MakeParticles(bulletSpawn);
        }
    }
}
