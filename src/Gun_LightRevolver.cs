/*
 * Implements a revolver for the player. Each Update checks the shoot input against the player's
 * shared shot cooldown. With enough ammo it spends the cost and fires through ChargedShot;
 * otherwise it plays an empty-clip cue. A shot also saves the gun and player directions and a
 * random scale, so a six-frame muzzle flash keeps its pose across Update and Draw even if the
 * player turns. Draw renders that flash and then the gun sprite, which is shifted by recoil, walk
 * frame and the GENDER flag and tinted red when ammo can't pay for a shot.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace SYSAZA
{
    public class Gun_LightRevolver : Gun
    {
        float gunWaitTimer = 0;
        /// <summary>
        /// -1 means no flash is playing; 0 to 5 select a 27-pixel-wide column of the flash sheet.
        /// </summary>
        public int muzzleFrame1 = -1;
        int muzzleTimer1 = 0;
        /// <summary>
        /// Set again on every shot to a value from 3.5 to 4.4.
        /// </summary>
        float muzzleScale1 = 4f;
        /// <summary>
        /// Saved when firing, together with the player direction below, so the flash stays where it
        /// started even if the player turns.
        /// </summary>
        int muzzleFlashDirection1 = 0;
        int playerDirection1 = 0;

        public Gun_LightRevolver() : base()
        {
            Name = "Light Revolver";
            Width = 15;
            Height = 7;
            Frame = 0;
            TotalFrames = 1;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Guns/Revolver/lightRevolver-15x7");
            MuzzleFlash = Game1.content.Load<Texture2D>("Sprites/Guns/Blaster/flash-27x24-6");
            AmmoConsumed = 4;
        }

        public override void Update(GameTime gameTime)
        {
            if (gunWaitTimer > 0)
            {
                gunWaitTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            // GlobalShootWait lives on the player, not on this gun, and each shot sets it to 100.
            // A second press is ignored while it is 1 or more.
            if (Input.PressedShoot() && Game1.player.GlobalShootWait < 1)
            {
                Game1.player.UsingBlaster = false;
                // A shot needs at least AmmoConsumed (4) ammo. With 3 left, the empty-clip branch
                // runs and no ammo is spent.
                if (Game1.player.Ammo >= AmmoConsumed)
                {
                    Game1.player.Ammo -= AmmoConsumed;
                    Game1.player.GlobalShootWait = 100;
                    Game1.player.UsingBlaster = false;
                    ChargedShot();

                    // Resetting the timer and frame together restarts the flash, even if one is
                    // still playing.
                    muzzleTimer1 = 0;
                    muzzleFrame1 = 0;
                    // Next(35, 45) returns 35 to 44, so the scale ranges from 3.5 to 4.4. For
                    // example, 38 gives 3.8.
                    muzzleScale1 = (float)Game1.RandomNumber.Next(35, 45) / 10;
                    muzzleFlashDirection1 = Game1.player.gunDirection;
                    playerDirection1 = Game1.player.direction;
                }
                else
                {
                    Game1.playSoundCue("gun_emptyClip", Game1.Camera.Center);
                    Game1.player.gunOutTimer = 200;
                    Game1.player.faceCameraTimer = 250;
                }
            }

            // The timer only grows while a flash is active.
            if (muzzleFrame1 > -1)
            {
                muzzleTimer1 += gameTime.ElapsedGameTime.Milliseconds;
            }

            // Each step of more than 30 ms moves the flash forward one frame, and any leftover
            // time is dropped. After frame 5 it returns to -1, so the six frames last at least
            // about 186 ms.
            if (muzzleTimer1 > 30)
            {
                muzzleTimer1 = 0;
                muzzleFrame1++;
                if (muzzleFrame1 > 5)
                {
                    muzzleFrame1 = -1;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Rounds the position down to whole pixels so the sprites line up on the pixel grid.
            Vector2 pos = new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y);

            if (muzzleFrame1 > -1)
            {
                // Uses the snapshot values, not the player's current direction. A rotation of
                // about -90 degrees aims the flash up (gun direction 1), and +90 degrees aims it
                // down (gun direction 3).
                if (playerDirection1 == 1)
                {
                    if (muzzleFlashDirection1 == 1)
                    {
                        spriteBatch.Draw(MuzzleFlash, pos + new Vector2(-20, -12), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, -1.57f, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                    }
                    else if (muzzleFlashDirection1 == 3)
                    {
                        spriteBatch.Draw(MuzzleFlash, pos + new Vector2(84, 76), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, 1.57f, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                    }
                    else
                    {
                        spriteBatch.Draw(MuzzleFlash, pos + new Vector2(80, -12), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, 0, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                    }
                }
                else
                    if (muzzleFlashDirection1 == 1)
                    {
                        spriteBatch.Draw(MuzzleFlash, pos + new Vector2(-12, -12), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, -1.57f, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                    }
                    else if (muzzleFlashDirection1 == 3)
                    {
                        spriteBatch.Draw(MuzzleFlash, pos + new Vector2(76, 76), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, 1.57f, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                    }
                    else
                    {
                        // Horizontal shots on this side flip the sheet, and the large negative X
                        // moves the scaled flash to the player's far side.
                        spriteBatch.Draw(MuzzleFlash, pos + new Vector2(-124, -12), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, 0, Vector2.Zero, muzzleScale1, SpriteEffects.FlipHorizontally, 66.03f);
                    }
            }

            // Recoil shift of 4 pixels along the aim axis. It applies only while muzzleFlashTimer,
            // which ChargedShot sets to 200, is still above 195.
            Vector2 gunShoot = Vector2.Zero;
            if (Game1.player.muzzleFlashTimer > 195)
            {
                if (Game1.player.gunDirection == 2)
                {
                    gunShoot.X = -4;
                }
                else if (Game1.player.gunDirection == 4)
                {
                    gunShoot.X = 4;
                }
                else if (Game1.player.gunDirection == 1)
                {
                    gunShoot.Y = 4;
                }
                else if (Game1.player.gunDirection == 3)
                {
                    gunShoot.Y = -4;
                }
            }

            // Walking bob: frames 1 and 5 lower the gun and frames 3 and 7 raise it. ChargedShot
            // applies the same +4 for frames 1 and 5 to horizontal shots.
            if (Game1.player.frame == 1 || Game1.player.frame == 5)
            {
                gunShoot.Y += 4;
            }
            else if (Game1.player.frame == 3 || Game1.player.frame == 7)
            {
                gunShoot.Y -= 4;
            }

            // When GENDER is false, the gun moves 4 more pixels horizontally, for left and right
            // aims only.
            if (!Game1.GENDER)
            {
                if (Game1.player.gunDirection == 2)
                {
                    gunShoot.X -= 4;
                }
                else if (Game1.player.gunDirection == 4)
                {
                    gunShoot.X += 4;
                }
            }

            Color c = new Color(255, 255, 255);
            // A red tint shows that the next press will fail the ammo check in Update.
            if (Game1.player.Ammo < AmmoConsumed)
            {
                c = new Color(255, 0, 0);
            }

            if (Game1.player.direction == 1)
            {
                if (Game1.player.gunDirection == 1)
                {
                    // InfAmmoFrame chooses the sprite row. At scale 4, the 15x7 sprite draws at
                    // 60x28 pixels.
                    spriteBatch.Draw(Sprite, pos + new Vector2(20, 20) + gunShoot, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), c, -1.5707963267948966f, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                }
                else if (Game1.player.gunDirection == 3)
                {
                    spriteBatch.Draw(Sprite, pos + new Vector2(44, 44) + gunShoot, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), c, 1.5707963267948966f, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                }
                else
                {
                    spriteBatch.Draw(Sprite, pos + new Vector2(48, 28) + gunShoot, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), c, 0, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                }
            }
            else if (Game1.player.gunDirection == 1)
            {
                // On this side, vertical aims flip the sprite vertically and horizontal aims flip
                // it horizontally. The offsets stay the same for the vertical cases.
                spriteBatch.Draw(Sprite, pos + new Vector2(20, 20) + gunShoot, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), c, -1.5707963267948966f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 67.7436f);
            }
            else if (Game1.player.gunDirection == 3)
            {
                spriteBatch.Draw(Sprite, pos + new Vector2(44, 44) + gunShoot, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), c, 1.5707963267948966f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 67.7436f);
            }
            else
            {
                spriteBatch.Draw(Sprite, pos + new Vector2(-32, 28) + gunShoot, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), c, 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 67.7436f);
            }
        }

        /// <summary>
        /// Spawns one projectile and sets the player's gun, camera-facing and muzzle timers that
        /// Draw and Update depend on.
        /// </summary>
        public void ChargedShot()
        {
            Vector2 wallOffset = Vector2.Zero;

            if (Game1.player.onLeftWall || Game1.player.onRightWall)
            {
                // Multiplies an 8-pixel shift by the direction value, so it is 8 when direction is
                // 1. Only the vertical shots below use it.
                wallOffset = new Vector2(8, 0) * Game1.player.direction;
            }

            Game1.player.faceCameraTimer = 250;

            Vector2 shootPoint = Vector2.Zero;
            Vector2 shootMoment = Vector2.Zero;

            Game1.playSoundCue("gun_blasterCharged", Game1.Camera.Center);
            Game1.player.gunOutTimer = 200;
            Game1.player.muzzleFlashTimer = 200;

            // Each aim has its own velocity, 20 pixels along one axis, and its own spawn offset.
            // The X offset also changes with the facing direction.
            if (Game1.player.gunDirection == 3)
            {
                shootMoment = new Vector2(0, 20);
                if (Game1.player.direction == 1)
                {
                    shootPoint = Game1.player.position + new Vector2(36, 90) + wallOffset;
                }
                else
                {
                    shootPoint = Game1.player.position + new Vector2(28, 90) + wallOffset;
                }
                // Vertical shots also set ignoreJumpLimiterTimer to 1000, which horizontal shots
                // never do.
                Game1.player.ignoreJumpLimiterTimer = 1000;
            }
            else if (Game1.player.gunDirection == 1)
            {
                shootMoment = new Vector2(0, -20);
                if (Game1.player.direction == 1)
                {
                    shootPoint = Game1.player.position + new Vector2(28, -32) + wallOffset;
                }
                else
                {
                    shootPoint = Game1.player.position + new Vector2(36, -32) + wallOffset;
                }
                Game1.player.ignoreJumpLimiterTimer = 1000;
            }
            else
            {
                if (Game1.player.direction == 1)
                {
                    shootMoment = new Vector2(20, 0);
                    shootPoint = Game1.player.position + new Vector2(96, 36);
                }
                else
                {
                    shootMoment = new Vector2(-20, 0);
                    shootPoint = Game1.player.position + new Vector2(-42, 36);
                }

                // Keeps horizontal bullets in line with the gun when Draw has lowered it for the
                // walk frame.
                if (Game1.player.frame == 1 || Game1.player.frame == 5)
                {
                    shootPoint.Y += 4;
                }
            }
            // Moves the spawn back by one velocity step. For a shot in direction 1, the point
            // becomes position + (96,36) - (20,0) = position + (76,36).
            shootPoint -= shootMoment;

            // The bullet is added to the shared Game1.allProjectiles list, and this class keeps no
            // reference to it.
            Game1.allProjectiles.Add(new Bullet_P_RegularCharged(shootPoint, shootMoment));

            // Spawns particles at the same moved-back point the bullet starts from.
            MakeParticles(shootPoint);
        }
    }
}
