/*
 * Fires a four-bullet spread from the player's gun when the shoot input is pressed and both this
 * gun's cooldown and the player's shared shoot wait are below 1. Each shot costs two ammo. Update
 * runs the cooldown and the input check and calls Shoot. Shoot sets the player's muzzle-flash,
 * gun-out and face-camera timers, and Draw reads them to place the flash and nudge the gun sprite.
 * Apart from the cooldown, all the state passes through fields on Game1.player.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Gun_TriGun : Gun
    {
        #region Private Fields
        /// <summary>
        /// Milliseconds left before this gun may fire again. Update sets it to 300 after a shot and
        /// counts it down, and Draw uses it to pick the recoil frame.
        /// </summary>
        private float gunWaitTimer; //specifies how long until the gun can be fired again
        #endregion //Private Fields

        #region Constructor
        public Gun_TriGun(): base()
        {
            Name = "Quadri-Blaster";
            Width = 15;
            Height = 7;
            Frame = 0;
            // Draw shows frame TotalFrames - 1 = 2 during part of the cooldown and frame 0
            // otherwise.
            TotalFrames = 3;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Guns/TriGun/trigun-15x7-3");
            MuzzleFlash = Game1.content.Load<Texture2D>("Sprites/Guns/ChargedBlaster/muzzleFlash-21x26");
            // Update compares against this before firing and subtracts it afterwards, and Draw
            // tints the gun red when ammo drops below it.
            AmmoConsumed = 2;
        }
        #endregion //Constructor

        #region Basic Methods
        public override void Update(GameTime gameTime)
        {
            //update the gun wait timer
            if (gunWaitTimer > 0)
            {
                // Whole frame milliseconds are subtracted, so the timer can end below zero, and
                // that still passes the "< 1" check that allows firing.
                gunWaitTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            //if the gun fire button is pressed and gun wait timer says its ok
            if ((Input.PressedShoot() && gunWaitTimer < 1 && Game1.player.GlobalShootWait < 1))
            {
                // Cleared on every attempt that gets past the timers, including an empty-clip
                // attempt.
                Game1.player.UsingBlaster = false;
                if (Game1.player.Ammo >= AmmoConsumed)
                {
                    // Sets the player-wide wait that every press must find below 1 before this gun
                    // will fire.
                    Game1.player.GlobalShootWait = 100;
                    Game1.player.UsingBlaster = false;

                    // Shoot reads only player position, aim and walk state, so it runs before the
                    // ammo is deducted.
                    Shoot();
                    // With 16 ms frames, 300 ms needs 19 Updates before the timer is below 1
                    // again.
                    gunWaitTimer = 300;
                    Game1.player.Ammo -= AmmoConsumed;
                }
                else
                {
                    // An empty press still sets the gun-out and face-camera timers, so the gun is
                    // shown along with the empty click.
                    Game1.playSoundCue("gun_emptyClip", Game1.Camera.Center);
                    Game1.player.gunOutTimer = 200;
                    Game1.player.faceCameraTimer = 250;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            #region Muzzle Flash Draw
            //muzzle flash drawing
            if (Game1.player.muzzleFlashTimer > 195)
            {
                // direction 1 means facing right. gunDirection 1 is up, 3 is down, and anything
                // else is straight. A rotation of ±1.57 rad turns the flash a quarter turn about
                // its top-left origin, and the offsets move it back to the muzzle.
                if (Game1.player.direction == 1) //if the player is facing right
                {
                    if (Game1.player.gunDirection == 1) //player facing up
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(-24, -28), null, Color.White, -1.57f, Vector2.Zero, 4, SpriteEffects.None, 66.03f);
                    }
                    else if (Game1.player.gunDirection == 3) //player facing down
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(88, 92), null, Color.White, 1.57f, Vector2.Zero, 4, SpriteEffects.None, 66.03f);
                    }
                    else //player facing straight
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(92, -16), null, Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 66.03f);
                    }
                }
                else
                {
                    if (Game1.player.gunDirection == 1) //player facing up
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(-16, -28), null, Color.White, -1.57f, Vector2.Zero, 4, SpriteEffects.None, 66.03f);
                    }
                    else if (Game1.player.gunDirection == 3) //player facing down
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(80, 92), null, Color.White, 1.57f, Vector2.Zero, 4, SpriteEffects.None, 66.03f);
                    }
                    else //player facing straight
                    {
                        // Facing left and aiming straight, the flash is mirrored horizontally
                        // instead of rotated.
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(-112, -16), null, Color.White, 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 66.03f);
                    }
                }
            }
            #endregion //Muzzle Flash Draw

            // While the flash shows, the gun is pushed 4 px. For up (1) it moves down and for down
            // (3) it moves up, so it kicks back against the aim.
            Vector2 playerPositionOffset = new Vector2(0, 0);

            //figure out the offset based on player direction
            if (Game1.player.muzzleFlashTimer > 195)
            {
                if (Game1.player.gunDirection == 2)
                    playerPositionOffset.X = -4;
                else if (Game1.player.gunDirection == 4)
                    playerPositionOffset.X = 4;
                else if (Game1.player.gunDirection == 1)
                    playerPositionOffset.Y = 4;
                else if (Game1.player.gunDirection == 3)
                    playerPositionOffset.Y = -4;
            }

            // Walk frames 1 and 5 drop the gun 4 px and frames 3 and 7 raise it. Shoot applies the
            // same +4 drop to straight shots on frames 1 and 5.
            if (Game1.player.frame == 1 || Game1.player.frame == 5)
            {
                playerPositionOffset.Y += 4;
            }
            else if (Game1.player.frame == 3 || Game1.player.frame == 7)
            {
                playerPositionOffset.Y -= 4;
            }

            // When Game1.GENDER is false, gunDirection 2 and 4 get a further 4 px horizontal
            // shift, which doubles the recoil nudge while the flash is showing.
            if (!Game1.GENDER)
            {
                if (Game1.player.gunDirection == 2)
                {
                    playerPositionOffset.X -= 4;
                }
                else if (Game1.player.gunDirection == 4)
                {
                    playerPositionOffset.X += 4;
                }
            }

            //just want this, but floats seem to be choppy with pixelation so i rounded down
            Vector2 subPixelPosition = new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y);

            //handle animation stuff so he holds it like a dumb idiot
            if (gunWaitTimer > 0 && gunWaitTimer < 150)
            {
                // The last frame shows once the wait timer drops below 150, the second half of the 300 ms
                // cooldown; Frame 0 otherwise.
                Frame = TotalFrames - 1;
            }
            else
            {
                Frame = 0;
            }

            //if ammo is out
            Color ammoColor = new Color(255, 255, 255);
            // Turns red under the same ammo condition that makes Update play the empty click.
            if (Game1.player.Ammo < AmmoConsumed)
            {
                ammoColor = new Color(255, 0, 0);
            }

            //now draw!
            if (Game1.player.direction == 1)
            {
                if (Game1.player.gunDirection == 1)
                {
                    // The source column is Frame * Width and the row is InfAmmoFrame * Height, so
                    // the player's ammo state picks the row. The 15x7 cell is scaled by 4, and
                    // -1.5707964 rad rotates it to point up.
                    spriteBatch.Draw(Sprite, subPixelPosition + new Vector2(16, 20) + playerPositionOffset, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), ammoColor, -1.5707964f, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                }
                else if (Game1.player.gunDirection == 3)
                {
                    spriteBatch.Draw(Sprite, subPixelPosition + new Vector2(48, 44) + playerPositionOffset, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), ammoColor, 1.5707964f, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                }
                else
                {
                    spriteBatch.Draw(Sprite, subPixelPosition + new Vector2(44, 24) + playerPositionOffset, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), ammoColor, 0, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                }
            }
            else
            {
                if (Game1.player.gunDirection == 1)
                {
                    // When facing left, the rotated sprite is also flipped vertically so its
                    // mirrored aim matches the right-facing pose.
                    spriteBatch.Draw(Sprite, subPixelPosition + new Vector2(20, 20) + playerPositionOffset, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), ammoColor, -1.5707964f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 67.7436f);
                }
                else if (Game1.player.gunDirection == 3)
                {
                    spriteBatch.Draw(Sprite, subPixelPosition + new Vector2(44, 44) + playerPositionOffset, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), ammoColor, 1.5707964f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 67.7436f);
                }
                else
                {
                    spriteBatch.Draw(Sprite, subPixelPosition + new Vector2(-40, 24) + playerPositionOffset, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), ammoColor, 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 67.7436f);
                }
            }
        }

        /// <summary>
        /// Builds a base muzzle position and velocity from the aim, then spawns four bullets and
        /// particles from them.
        /// </summary>
        public override void Shoot()
        {
            #region Variable Set Up
            Vector2 wallPositionOffset = Vector2.Zero;
            //provide a bit of offset to the gun from the wall
            if (Game1.player.onLeftWall || Game1.player.onRightWall)
            {
                // Shifts the spawn point 8 px times direction when against a wall. Only the up and
                // down branches add this offset, and straight shots ignore it.
                wallPositionOffset = new Vector2(8, 0) * Game1.player.direction;
            }

            Game1.player.faceCameraTimer = 250; //if you shoot (not overhead) then the camera pans a bit

            //variables to create Bullets
            Vector2 position = Vector2.Zero;
            Vector2 velocity = Vector2.Zero;
            #endregion //Variable Set Up

            #region Create New Bullets
            //play sound
            Game1.playSoundCue("gun_triGun", Game1.Camera.Center);

            //make gun stays out and Set up Muzzle flash
            Game1.player.gunOutTimer = 200;
            // Draw shows the flash and the recoil nudge only while this stays above 195.
            Game1.player.muzzleFlashTimer = 200;

            //actual bullet creation by determining gun direction
            if (Game1.player.gunDirection == 3) //gun direction is down
            {
                // Each shot moves 20 units per update along its main axis.
                velocity = new Vector2(0, 20);
                if (Game1.player.direction == 1)
                {
                    position = Game1.player.position + new Vector2(36, 130) + wallPositionOffset; //position given
                }
                else
                {
                    position = Game1.player.position + new Vector2(28, 130) + wallPositionOffset; //position given
                }
                // A downward shot in the air adds 6 upward speed unless the player is already
                // rising faster than 14. For example, -10 becomes -16, while -15 gets no boost, so
                // repeated shots cannot stack past this.
                if (Game1.player.velocity.Y > -14 && !Game1.player.onGround)
                {
                    Game1.player.velocity.Y -= 6;
                }
            }
            else if (Game1.player.gunDirection == 1) //gun direction is up
            {
                velocity = new Vector2(0, -20);
                if (Game1.player.direction == 1)
                {
                    position = Game1.player.position + new Vector2(28, -32) + wallPositionOffset; //position given
                }
                else
                {
                    position = Game1.player.position + new Vector2(36, -32) + wallPositionOffset; //position given
                }
            }
            else //gun direction is straight
            {
                if (Game1.player.direction == 1)
                {
                    velocity = new Vector2(20, 0);
                    position = Game1.player.position + new Vector2(96, 36); //position given
                }
                else
                {
                    velocity = new Vector2(-20, 0);
                    position = Game1.player.position + new Vector2(-42, 36); //position given
                }
                // Keeps the straight-shot spawn in line with the gun sprite, which Draw lowers 4
                // px on these walk frames.
                if (Game1.player.frame == 1 || Game1.player.frame == 5) //if player is in walk
                {
                    position.Y += 4;
                }
            }

            //depending on the way the player aims, the guns are to shoot will be different - SO!
            if (velocity.X == 0)//...if blasters were to be shot vertically in some weird cross shape
            {
                // Vertical spread: the four bullets take sideways speeds -3, -1, -1 and 1 with the
                // full aim speed. Each spawns one aim step behind the muzzle, so aiming up with
                // (0,-20) puts them at position + (0,20). The second bullet passes 4 as its last
                // argument, where the others pass 1.
                Game1.allProjectiles.Add(new Bullet_P_RegularSmall(position - velocity*1, new Vector2(-3, velocity.Y), 1));
                Game1.allProjectiles.Add(new Bullet_P_RegularSmall(position - velocity*1, new Vector2(-1, velocity.Y), 4));
                // This bullet starts two steps back, at position + (0,40) when aiming up, so it
                // trails the second bullet in the same -1 lane.
                Game1.allProjectiles.Add(new Bullet_P_RegularSmall(position - velocity*2, new Vector2(-1, velocity.Y), 1));
                Game1.allProjectiles.Add(new Bullet_P_RegularSmall(position - velocity*1, new Vector2(1, velocity.Y), 1));
            }
            else if (velocity.Y == 0)//...if blasters are to be shot side to side like a bow and arrow
            {
                // Horizontal spread mirrors the vertical one, with vertical speeds -3, -1, -1 and
                // 1 and the same spawn steps behind the muzzle.
                Game1.allProjectiles.Add(new Bullet_P_RegularSmall(position - velocity * 1, new Vector2(velocity.X, -3), 1));
                Game1.allProjectiles.Add(new Bullet_P_RegularSmall(position - velocity * 1, new Vector2(velocity.X, -1), 4));
                Game1.allProjectiles.Add(new Bullet_P_RegularSmall(position - velocity * 2, new Vector2(velocity.X, -1), 1));
                Game1.allProjectiles.Add(new Bullet_P_RegularSmall(position - velocity * 1, new Vector2(velocity.X, 1), 1));
            }
            #endregion //Create New Bullets

            // Particles appear at the base muzzle position, not at the shifted bullet spawn
            // points.
            MakeParticles(position);
        }
        #endregion //Basic Methods
    }
}
