/*
 * Implements a rapid-fire secondary weapon for the player. Update reads the secondary fire key or
 * gamepad Y each frame, enforces a 100 ms cooldown plus the player's shared GlobalShootWait, and
 * calls Shoot. Shoot spawns a bullet, a Giblet and particles, and starts the player's gun-out,
 * face-camera and muzzle-flash timers. Draw reads those timers and the aim direction to place the
 * gun and flash sprites. Ammo is charged only once every four shots, through secondammo.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class Gun_Automatic : Gun
    {
        public Gun_Automatic()
        {
            Name = "Auto-Blaster";
            AmmoConsumed = 1;
            // Width and Height are the size of one source frame on the sprite sheet, which Draw
            // uses to cut out the gun.
            Width = 15;
            Height = 10;
            Frame = 0;
            TotalFrames = 1;
            MuzzleFlash = Game1.content.Load<Texture2D>("Sprites/Guns/MachineGun/muzzleFlash");
            Sprite = Game1.content.Load<Texture2D>("Sprites/Guns/MachineGun/machineGun-15x10");
        }

        /// <summary>
        /// Milliseconds until this gun may fire again. Update counts it down and sets it to 100
        /// after each shot.
        /// </summary>
        float gunWaitTimer = 0;
        /// <summary>
        /// Shots left before the next ammo charge. From 4 it goes to 3, 2 and 1 on the first three
        /// shots, and the fourth shot charges AmmoConsumed and resets it to 4, so one ammo point
        /// buys four shots.
        /// </summary>
        public int secondammo = 4;
        public override void Update(GameTime gameTime)
        {
            if (gunWaitTimer > 0)
            {
                gunWaitTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            if (!Game1.player.RemoveControls)
            {
                if (Input.IsKeyDown(Input.secondaryShootKey) ||
                    Input.gps.Buttons.Y == ButtonState.Pressed)
                {
                    // Both the local cooldown and the player's GlobalShootWait must be below 1,
                    // and GlobalShootWait is set to 100 on each shot.
                    if (gunWaitTimer < 1 &&
                        Game1.player.Ammo >= AmmoConsumed)
                    {
                        if (Game1.player.GlobalShootWait < 1)
                        {
                            Game1.player.UsingBlaster = false;
                            if (Game1.player.Ammo >= AmmoConsumed)
                            {
                                Game1.player.GlobalShootWait = 100;
                                Game1.player.UsingBlaster = false;

                                Shoot();
                                gunWaitTimer = 100f;
                                if (secondammo > 1)
                                    secondammo--;
                                else
                                {
                                    Game1.player.Ammo -= AmmoConsumed;
                                    secondammo = 4;
                                }
                            }

                            // After a shot that uses up the last usable ammo, the empty-clip sound
                            // plays at once.
                            if (Game1.player.Ammo < AmmoConsumed)
                            {
                                Game1.playSoundCue("gun_emptyClip", Game1.Camera.Center);
                                return;
                            }
                        }

                        // Returning here whenever the trigger is held, the cooldown is over and
                        // ammo suffices keeps the empty-click code below from running. This holds
                        // even when GlobalShootWait blocked the shot.
                        return;
                    }
                }
            }

            // This is reached when firing did not return above, for example with too little ammo.
            // A fresh key press or a new gamepad Y press (down now, up in pgps) plays the
            // empty-clip sound and shows the gun. && binds tighter than ||, so the two halves are
            // separate tests.
            if (!Game1.player.RemoveControls && Input.KeyPressed(Input.secondaryShootKey) ||
                Input.gps.Buttons.Y == ButtonState.Pressed &&
                Input.pgps.Buttons.Y == ButtonState.Released)
            {
                Game1.playSoundCue("gun_emptyClip", Game1.Camera.Center);
                Game1.player.gunOutTimer = 200;
                Game1.player.faceCameraTimer = 250;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The flash shows only while muzzleFlashTimer stays above 195, just after Shoot sets
            // it to 200. gunDirection 1 rotates by -π/2 to point up, 3 rotates by +π/2 to point
            // down, and any other value draws sideways, mirrored when direction is not 1.
            if (Game1.player.muzzleFlashTimer > 195)
            {
                if (Game1.player.direction == 1)
                {
                    if (Game1.player.gunDirection == 1)
                        spriteBatch.Draw(MuzzleFlash, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(1 * 4, -8 * 4), null, Color.White, -1.57f, Vector2.Zero, 4, SpriteEffects.None, 66.03f);
                    else if (Game1.player.gunDirection == 3)
                        spriteBatch.Draw(MuzzleFlash, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(15 * 4, 23 * 4), null, Color.White, 1.57f, Vector2.Zero, 4, SpriteEffects.None, 66.03f);
                    else
                        spriteBatch.Draw(MuzzleFlash, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(26 * 4, 2 * 4), null, Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 66.03f);
                }
                else if (Game1.player.gunDirection == 1)
                    spriteBatch.Draw(MuzzleFlash, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(1 * 4, -8 * 4), null, Color.White, -1.57f, Vector2.Zero, 4, SpriteEffects.None, 66.03f);
                else if (Game1.player.gunDirection == 3)
                    spriteBatch.Draw(MuzzleFlash, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(15 * 4, 23 * 4), null, Color.White, 1.57f, Vector2.Zero, 4, SpriteEffects.None, 66.03f);
                else
                    spriteBatch.Draw(MuzzleFlash, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(-27 * 4, 2 * 4), null, Color.White, 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 66.03f);
            }

            // While the flash shows, the gun shifts 4 pixels against its aim. Up-aimed guns move
            // down, down-aimed guns move up, and directions 2 and 4 move by -4 and +4 in X.
            Vector2 adjust = Vector2.Zero;
            if (Game1.player.muzzleFlashTimer > 195)
            {
                if (Game1.player.gunDirection == 2)
                    adjust.X = -4;
                else if (Game1.player.gunDirection == 4)
                    adjust.X = 4;
                else if (Game1.player.gunDirection == 1)
                    adjust.Y = 4;
                else if (Game1.player.gunDirection == 3)
                    adjust.Y = -4;
            }

            // Follows the player's bob: frames 1 and 5 lower the gun 4 pixels, and frames 3 and 7
            // raise it.
            if (Game1.player.frame == 1 ||
                Game1.player.frame == 5) adjust.Y += 4;
            else if (Game1.player.frame == 3 ||
                     Game1.player.frame == 7) adjust.Y -= 4;

            // When GENDER is false, directions 2 and 4 get another -4 and +4 in X respectively.
            if (!Game1.GENDER)
            {
                if (Game1.player.gunDirection == 2)
                    adjust.X -= 4;
                else if (Game1.player.gunDirection == 4)
                    adjust.X += 4;
            }

            Color colorR = new Color(255, 255, 255);

            // The red tint marks that the player lacks the ammo Update requires to fire.
            if (Game1.player.Ammo < AmmoConsumed)
                colorR = new Color(255, 0, 0);

            // The source rectangle picks column Frame and row InfAmmoFrame on the sheet, each
            // Width by Height pixels, and draws it at scale 4. Left-facing up and down guns use
            // FlipVertically, which mirrors the rotated sprite across its aim axis.
            if (Game1.player.direction == 1)
            {
                if (Game1.player.gunDirection == 1)
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(4 * 4, 6 * 4) + adjust, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), colorR, -1.5707964f, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                else if (Game1.player.gunDirection == 3)
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(12 * 4, 9 * 4) + adjust, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), colorR, 1.5707964f, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                else
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(12 * 4, 5 * 4) + adjust, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), colorR, 0, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
            }
            else if (Game1.player.gunDirection == 1)
                spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(2 * 4, 6 * 4) + adjust, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), colorR, -1.5707964f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 67.7436f);
            else if (Game1.player.gunDirection == 3)
                spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(14 * 4, 9 * 4) + adjust, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), colorR, 1.5707964f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 67.7436f);
            else
                spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(-11 * 4, 5 * 4) + adjust, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), colorR, 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 67.7436f);
        }

        public override void Shoot()
        {
            Vector2 holsterAdjust = Vector2.Zero;
            // Against a wall, the spawn point of up and down shots moves 8 pixels times direction,
            // while sideways shots ignore it.
            if (Game1.player.onLeftWall ||
                Game1.player.onRightWall)
            {
                holsterAdjust = new Vector2(2 * 4, 0) * Game1.player.direction;
            }

            Game1.player.faceCameraTimer = 250;

            Vector2 t = Vector2.Zero;
            Vector2 t2 = Vector2.Zero;
            Game1.playSoundCue("gun_automatic", Game1.Camera.Center);
            Game1.player.gunOutTimer = 200;
            Game1.player.muzzleFlashTimer = 200;
            if (Game1.player.gunDirection == 3)
            {
                // Random.Next(-10, 10) / 10f gives a spread from -1.0 to 0.9 in steps of 0.1,
                // added across the 20-pixel step. t2 is also added into t, so the bullet starts
                // one step past the muzzle.
                t2 = new Vector2(Game1.RandomNumber.Next(-10, 10) / 10f, 5 * 4);
                // Both facing branches give the same point for down shots, and the up case below
                // does the same.
                if (Game1.player.direction == 1)
                    t = Game1.player.position + new Vector2(8 * 4, 82) + holsterAdjust + t2;
                else
                    t = Game1.player.position + new Vector2(8 * 4, 82) + holsterAdjust + t2;

                // Recoil lift applies only in the air and stops once Y velocity is -14 or less.
                // From -13 it goes to -15.2, and the next shot adds nothing.
                if (Game1.player.velocity.Y > -14 &&
                    !Game1.player.onGround)
                {
                    Game1.player.velocity.Y -= 2.2f; // for recoil reasons
                }
            }
            else if (Game1.player.gunDirection == 1) //up
            {
                t2 = new Vector2(Game1.RandomNumber.Next(-10, 10) / 10f, -5 * 4);
                if (Game1.player.direction == 1)
                    t = Game1.player.position + new Vector2(8 * 4, -6 * 4) + holsterAdjust + t2;
                else
                    t = Game1.player.position + new Vector2(8 * 4, -6 * 4) + holsterAdjust + t2;
            }
            else
            {
                // Sideways shots start 96 pixels right or 42 left of position and ignore
                // holsterAdjust. They drop 4 pixels on bob frames 1 and 5 to match Draw.
                if (Game1.player.direction == 1)
                {
                    t2 = new Vector2(5 * 4, Game1.RandomNumber.Next(-10, 10) / 10f);
                    t = Game1.player.position + new Vector2(24 * 4, 9 * 4);
                }
                else
                {
                    t2 = new Vector2(-5 * 4, Game1.RandomNumber.Next(-10, 10) / 10f);
                    t = Game1.player.position + new Vector2(-42, 9 * 4);
                }

                if (Game1.player.frame == 1 ||
                    Game1.player.frame == 5) t.Y += 4;
            }

            // The bullet gets the muzzle point t and the per-step velocity t2.
            Game1.allProjectiles.Add(new Bullet_P_RegularSmall(t, t2, 0));
            // The giblet choice reads the keyboard up and down keys, not gunDirection. Down ejects
            // to the side direction points to, while up and level shots eject to the opposite
            // side. X speeds fall in [4, 7) or [-7, -4), and Y speeds in [-6, -4) or, for up, [-1,
            // 2). On a wall with neither key held, no giblet spawns.
            if (Input.IsKeyDown(Input.downKey))
            {
                if (Game1.player.direction == 1)
                    Game1.giblets.Add(new Giblet(t + new Vector2(0),
                                                                    new Vector2(Game1.RandomNumber.Next(4, 7) + (float)Game1.RandomNumber.NextDouble(), Game1.RandomNumber.Next(-6, -4) + (float)Game1.RandomNumber.NextDouble()), 12, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(100) / 100f, 999));
                else
                    Game1.giblets.Add(new Giblet(t + new Vector2(0),
                                        new Vector2(Game1.RandomNumber.Next(-7, -4) + (float)Game1.RandomNumber.NextDouble(), Game1.RandomNumber.Next(-6, -4) + (float)Game1.RandomNumber.NextDouble()), 12, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(100) / 100f, 999));
            }
            else if (Input.IsKeyDown(Input.upKey))
            {
                if (Game1.player.direction == 1)
                    Game1.giblets.Add(new Giblet(t + new Vector2(0),
                                                                    new Vector2(Game1.RandomNumber.Next(-7, -4) + (float)Game1.RandomNumber.NextDouble(), Game1.RandomNumber.Next(-1, 2) + (float)Game1.RandomNumber.NextDouble()), 12, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(100) / 100f, 999));
                else
                    Game1.giblets.Add(new Giblet(t + new Vector2(0),
                        new Vector2(Game1.RandomNumber.Next(4, 7) + (float)Game1.RandomNumber.NextDouble(), Game1.RandomNumber.Next(-1, 2) + (float)Game1.RandomNumber.NextDouble()), 12, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(100) / 100f, 999));
            }
            else if (!Game1.player.onLeftWall && !Game1.player.onRightWall)
            {
                if (Game1.player.direction == 1)
                    Game1.giblets.Add(new Giblet(t + new Vector2(0),
                                        new Vector2(Game1.RandomNumber.Next(-7, -4) + (float)Game1.RandomNumber.NextDouble(), Game1.RandomNumber.Next(-6, -4) + (float)Game1.RandomNumber.NextDouble()), 12, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(100) / 100f, 999));
                else
                    Game1.giblets.Add(new Giblet(t + new Vector2(0),
                        new Vector2(Game1.RandomNumber.Next(4, 7) + (float)Game1.RandomNumber.NextDouble(), Game1.RandomNumber.Next(-6, -4) + (float)Game1.RandomNumber.NextDouble()), 12, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(100) / 100f, 999));
            }

            // Spawns the base gun's particles at the muzzle point.
            MakeParticles(t);
        }
    }
}
