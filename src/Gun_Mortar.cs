/*
 * Drives the mortar the player holds and fires. Update polls the shoot input against the gun's own
 * 300 ms cooldown and the player's shared GlobalShootWait. It spends 4 ammo per shot and calls
 * Shoot, which adds a Bullet_P_Mortar launched up and forward to Game1.allProjectiles. Draw places
 * the gun sprite and an optional muzzle flash next to the player and shifts it for recoil, walk
 * bob and facing. The gun is tinted red when ammo is below one shot's cost.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Gun_Mortar : Gun
    {
        /// <summary>
        /// Cooldown in milliseconds; a new shot is allowed once it drops below 1.
        /// </summary>
        float gunWaitTimer = 0;
        /// <summary>
        /// The flash is drawn only while this public frame index is 0 or more. playerDirection1 is
        /// captured in Shoot, so the flash stays on the side the shot was fired from.
        /// </summary>
        public Int32 muzzleFrame1 = -1;
        Int32 muzzleTimer1;
        Int32 muzzleFlashDirection1;
        float muzzleScale1 = 4f;
        Int32 playerDirection1;

        public Gun_Mortar()
        {  
            Name = "Mortar Canon";
            Width = 14;
            Height = 16;

            Frame = 0;
            TotalFrames = 3;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Guns/MortarGun/motoGun-14x16");
            MuzzleFlash = Game1.content.Load<Texture2D>("Sprites/Guns/RadialGun/muzzleFlash-14x14");

            AmmoConsumed = 4;
        }

        public override void Update(GameTime gameTime)
        {
            if (gunWaitTimer > 0)
            {
                gunWaitTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            if (Input.PressedShoot() && gunWaitTimer < 1 && Game1.player.GlobalShootWait < 1)
            {
                // UsingBlaster is cleared on any shoot attempt, even when there is not enough
                // ammo.
                Game1.player.UsingBlaster = false;
                if (Game1.player.Ammo >= AmmoConsumed)
                {
                    // GlobalShootWait holds off any gun that checks it for 100, while this gun's
                    // own cooldown is 300 ms.
                    Game1.player.GlobalShootWait = 100;
                    Game1.player.UsingBlaster = false;
                    Shoot();
                    gunWaitTimer = 300;
                    Game1.player.Ammo -= AmmoConsumed;
                }
                else
                {
                    // Without enough ammo no shot fires and no cooldown starts. The empty-clip
                    // sound plays, and the gun timers are set as for a shot.
                    Game1.playSoundCue("gun_emptyClip", Game1.Camera.Center);
                    Game1.player.gunOutTimer = 200;
                    Game1.player.faceCameraTimer = 250;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            Vector2 pos = new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y);

            if (muzzleFrame1 > -1)
            {
                // Direction 1 puts the flash 80 pixels to the right of the player. Otherwise it is
                // flipped and placed 124 pixels to the left.
                if (playerDirection1 == 1)
                {
                    spriteBatch.Draw(MuzzleFlash, pos + new Vector2(80, -12), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, 0, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                }
                else
                {
                    spriteBatch.Draw(MuzzleFlash, pos + new Vector2(-124, -12), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, 0, Vector2.Zero, muzzleScale1, SpriteEffects.FlipHorizontally, 66.03f);
                }
            }

            Vector2 DrawAlter = Vector2.Zero;

            // Shoot sets muzzleFlashTimer to 200, so while it is still above 195 the gun is drawn
            // 4 pixels lower as recoil.
            if (Game1.player.muzzleFlashTimer > 195)
            {
                DrawAlter.Y = 4;
            }

            // Walk frames 1 and 5 lower the gun and frames 3 and 7 raise it, following the
            // player's bob.
            if (Game1.player.frame == 1 || Game1.player.frame == 5)
            {
                DrawAlter.Y += 4;
            }
            else if (Game1.player.frame == 3 || Game1.player.frame == 7)
            {
                DrawAlter.Y -= 4;
            }

            // The horizontal nudge for gunDirection 2 or 4 applies only when GENDER is false.
            if (!Game1.GENDER)
            {
                if (Game1.player.gunDirection == 2)
                {
                    DrawAlter.X -= 4;
                }
                else if (Game1.player.gunDirection == 4)
                {
                    DrawAlter.X += 4;
                }
            }

            Frame = 0;

            Color clip = new Color(255, 255, 255);
            // A red tint shows that the next shot would fail.
            if (Game1.player.Ammo < AmmoConsumed)
            {
                clip = new Color(255, 0, 0);
            }

            // InfAmmoFrame picks the sheet row. Direction 1 draws the gun unflipped 36 pixels
            // right; otherwise it is flipped and 28 pixels left.
            if (Game1.player.direction == 1)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(36, 0) + DrawAlter, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), clip, 0, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
            }
            else
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(-28, 0) + DrawAlter, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), clip, 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 67.7436f);
            }
        }

        public override void Shoot()
        {
            Game1.player.faceCameraTimer = 250;

            Vector2 pos = Vector2.Zero;
            Vector2 vel = Vector2.Zero;

            Game1.playSoundCue("gun_triGun", Game1.Camera.Center);
            Game1.player.gunOutTimer = 200;
            Game1.player.muzzleFlashTimer = 200;
            if (Game1.player.direction == 1)
            {
                // Launch velocity: 10 forward and 8 up, since negative Y is up.
                vel = new Vector2(10, -8);
                pos = Game1.player.position + new Vector2(72, 24);
            }
            else
            {
                vel = new Vector2(-10, -8);
                pos = Game1.player.position + new Vector2(-16, 16);
            }
            // The spawn point follows the same walk bob that Draw applies on frames 1 and 5.
            if (Game1.player.frame == 1 || Game1.player.frame == 5)
            {
                pos.Y += 4;
            }
            playerDirection1 = Game1.player.direction;
            Bullet_P_Mortar newBullet = new Bullet_P_Mortar(pos, vel);
            // Next(10, 100) / 100 gives a depth between 60.10 and 60.99, so shells vary slightly
            // in draw order.
            newBullet.Zdepth = 60f + ((float)Game1.RandomNumber.Next(10, 100)) / 100;
            Game1.allProjectiles.Add(newBullet);
            MakeParticles(pos);
        }
    }
}
