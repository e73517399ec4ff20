/*
 * A player gun that fires boomerang projectiles in the aim direction and costs 8 ammo per shot.
 * Update allows a shot only when both its own 300 ms cooldown and the player's shared
 * GlobalShootWait have run out. It then either calls Shoot and charges the ammo, or plays an
 * empty-clip cue. Draw places the gun sprite beside the player with small offsets for the shot,
 * the walk frames and the aim, and tints it red when a shot cannot be afforded.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Gun_Boomerang : Gun
    {
        /// <summary>
        /// Milliseconds until this gun may fire again. It counts down only while positive and can
        /// end slightly below 0.
        /// </summary>
        float gunWaitTimer;

        public Gun_Boomerang()
        {
            Name = "The BOOMerang";
            Width = 16;
            Height = 16;
            Frame = 0;
            TotalFrames = 3;
            AmmoConsumed = 8;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Guns/Boomerang/boomerRang-16x16-4");
            MuzzleFlash = Game1.content.Load<Texture2D>("Sprites/Guns/RadialGun/muzzleFlash-14x14");
        }

        public override void Update(GameTime gameTime)
        {
            if (gunWaitTimer > 0)
            {
                gunWaitTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }
            // Both waits must be under 1 ms, so this gun's 300 ms wait and the player's 100 ms
            // shared wait each have to run out.
            if (Input.PressedShoot() && gunWaitTimer < 1 && Game1.player.GlobalShootWait < 1)
            {
                Game1.player.UsingBlaster = false;
                // Example: with 10 ammo a shot leaves 2, and the next press plays the empty-clip
                // cue instead.
                if (Game1.player.Ammo >= this.AmmoConsumed)
                {
                    Game1.player.GlobalShootWait = 100;
                    Game1.player.UsingBlaster = false;
                    Shoot();
                    gunWaitTimer = 300;
                    Game1.player.Ammo -= AmmoConsumed;
                }
                else
                {
                    Game1.playSoundCue("gun_emptyClip", Game1.Camera.Center);
                    Game1.player.gunOutTimer = 200;
                    Game1.player.faceCameraTimer = 250;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            var position = new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y);

            //Gun Offsets..
            Vector2 gunAdjust = Vector2.Zero;

            // Shoot sets muzzleFlashTimer to 200, so this 4 unit drop shows only just after a
            // shot.
            if (Game1.player.muzzleFlashTimer > 195)
            {
                gunAdjust.Y = 4;
            }

            // Walk frames 1 and 5 lower the gun 4 units and frames 3 and 7 raise it.
            if (Game1.player.frame == 1 || Game1.player.frame == 5)
            {
                gunAdjust.Y += 4;
            }
            else if (Game1.player.frame == 3 || Game1.player.frame == 7)
            {
                gunAdjust.Y -= 4;
            }

            // When GENDER is false, aim directions 2 and 4 shift the gun 4 units against the aim:
            // left for 2 and right for 4.
            if (!Game1.GENDER)
            {
                //If female... do this
                if (Game1.player.gunDirection == 2)
                {
                    gunAdjust.X -= 4;
                }
                else if (Game1.player.gunDirection == 4)
                {
                    gunAdjust.X += 4;
                }
            }
            //...end if

            var gunPosition = new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y);
            Frame = 0;
            Color gunColor = new Color(255, 255, 255);
            // The red tint shows that the remaining ammo is below the cost of one shot.
            if (Game1.player.Ammo < AmmoConsumed)
            {
                gunColor = new Color(255, 0, 0);
            }
            // The source row comes from InfAmmoFrame and the column is always 0. The 16 by 16
            // frame is scaled 4 times and sits 32 units to the facing side, mirrored when facing
            // left.
            if (Game1.player.direction == 1)
            { spriteBatch.Draw(Sprite, position + new Vector2(32, 0) + gunAdjust, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), gunColor, 0, Vector2.Zero, 4, SpriteEffects.None, 67.7436f); }
            else { spriteBatch.Draw(Sprite, position + new Vector2(-32, 0) + gunAdjust, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), gunColor, 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 67.7436f); }
        }

        public override void Shoot()
        {
            Vector2 gunAdjust = Vector2.Zero;

            if (Game1.player.onLeftWall || Game1.player.onRightWall)
            {
                gunAdjust = new Vector2(8, 0) * Game1.player.direction;
            }
            Game1.player.faceCameraTimer = 250;
            var gunSpawnP = Game1.player.position + new Vector2(32,32);
            var gunRotation = Vector2.Zero;

            Game1.playSoundCue("gun_triGun", Game1.Camera.Center);
            Game1.player.gunOutTimer = 200;
            Game1.player.muzzleFlashTimer = 200;
            //Up
            if (Game1.player.gunDirection == 1)
            {
                Game1.allProjectiles.Add(new Bullet_P_BoomerangY(gunSpawnP, new Vector2(0, -10)));
            }
            else if (Game1.player.gunDirection == 2)
            {
                Game1.allProjectiles.Add(new Bullet_P_Boomerang(Game1.player.position + new Vector2(72, 24), new Vector2(10, 0)));
            }
            //Down
            else if (Game1.player.gunDirection == 3)
            {
                Game1.allProjectiles.Add(new Bullet_P_BoomerangY(gunSpawnP, new Vector2(0, 10)));
            }
            else if (Game1.player.gunDirection == 4)
            {
                // Any other gunDirection adds no projectile, though the cue and the timers above
                // have already been set.
                Game1.allProjectiles.Add(new Bullet_P_Boomerang(Game1.player.position + new Vector2(-16, 16), new Vector2(-10, 0)));
            }
        }//End Shooting
    }
}
