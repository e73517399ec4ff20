/*
 * Grenade launcher weapon. Update reads the shoot input and checks both this gun's 300 ms cooldown
 * and the player's shared GlobalShootWait; it then either fires or plays an empty-clip cue. Shoot
 * picks a spawn point and velocity from the player's facing and aim, adds a Grenade_Impact to
 * Game1.allGrenades and arms the player's muzzleFlashTimer. Draw reads that timer to show a
 * two-cell muzzle flash and a short recoil offset, and tints the gun red when the player lacks
 * ammo for another shot. Apart from gunWaitTimer, the state these methods share lives on
 * Game1.player.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class Gun_GrenadeLauncher : Gun
    {
        /// <summary>
        /// Milliseconds left before this launcher may fire again. It is set to 300 after each shot
        /// and counted down in Update, so it can end slightly below zero.
        /// </summary>
        float gunWaitTimer = 0;

        /// <summary>
        /// Width and Height are one sprite-sheet cell (20x11), which Draw uses to cut its source
        /// rectangle; each shot costs AmmoConsumed, 8 ammo.
        /// </summary>
        public Gun_GrenadeLauncher()
            : base()
        {
            Name = "Grenade Launcher";

            Width = 20;
            Height = 11;

            Frame = 0;
            TotalFrames = 1;
            AmmoConsumed = 8;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Guns/GrenadeLauncher/grenadeLauncher-20x11");
            MuzzleFlash = Game1.content.Load<Texture2D>("Sprites/Guns/GrenadeLauncher/muzzleFlash-15x15-2");
        }

        public override void Update(GameTime gameTime)
        {
            if (gunWaitTimer > 0)
            {
                // Counts the cooldown down by each frame's elapsed milliseconds; at about 16 ms
                // per frame, the 300 ms wait clears after roughly 19 frames.
                gunWaitTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            // A press is honoured only when this gun's cooldown and the player's shared
            // GlobalShootWait are both below 1.
            if (Input.PressedShoot() && gunWaitTimer < 1 && Game1.player.GlobalShootWait < 1) 
            {
                // UsingBlaster is cleared on any accepted press, even one that ends in the
                // empty-clip branch.
                Game1.player.UsingBlaster = false;
                
                // Firing needs the full 8 ammo; with 7 ammo the press goes to the empty-clip
                // branch instead.
                if (Game1.player.Ammo >= AmmoConsumed)
                {
                    // Shoot runs before the ammo is deducted, so it still sees the pre-shot count.
                    // The shared GlobalShootWait is set to 100 ms, shorter than this gun's own 300
                    // ms wait.
                    Game1.player.GlobalShootWait = 100;
                    Game1.player.UsingBlaster = false;
                    Shoot();

                    gunWaitTimer = 300;
                    Game1.player.Ammo -= AmmoConsumed;
                }
                else
                {
                    // A dry fire plays the empty-clip cue at the camera centre and sets the same
                    // gunOutTimer and faceCameraTimer values that Shoot uses.
                    Game1.playSoundCue("gun_emptyClip", Game1.Camera.Center);
                    Game1.player.gunOutTimer = 200;
                    Game1.player.faceCameraTimer = 250;
                }
            } 

        }

        /// <summary>
        /// Draws in two stages: first the muzzle flash, only right after a shot, and then the gun
        /// itself. Both are drawn at scale 4, with quarter-turn rotations for upward and downward
        /// aim.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Shoot sets muzzleFlashTimer to 200. Values in (195, 200] show the first 15x15 flash
            // cell, values in (190, 195] show the second, and lower values draw no flash.
            if (Game1.player.muzzleFlashTimer > 195)
            {
                // direction 1 uses one set of hand-tuned offsets and every other value uses a
                // mirrored set. gunDirection 1 rotates by -1.57 radians (pointing up), 3 rotates
                // by +1.57 (pointing down), and any other value draws unrotated.
                if (Game1.player.direction == 1)
                {
                    if (Game1.player.gunDirection == 1)
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(-4, -48),
                            new Rectangle(0, 0, 15, 15), Color.White, -1.57f, Vector2.Zero,
                            4, SpriteEffects.None, 66.03f);
                    }
                    else if(Game1.player.gunDirection == 3)
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(-4 + 72, -48 + 160),
                            new Rectangle(0, 0, 15, 15), Color.White, 1.57f, Vector2.Zero,
                            4, SpriteEffects.None, 66.03f);
                    }
                    else
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(112, 4),
                            new Rectangle(0, 0, 15, 15), Color.White, 0, Vector2.Zero,
                            4, SpriteEffects.None, 66.03f);
                    }
                }
                else
                {
                    if (Game1.player.gunDirection == 1)
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(24, -48),
                            new Rectangle(0, 0, 15, 15), Color.White, -1.57f, Vector2.Zero,
                            4, SpriteEffects.None, 66.03f);
                    }
                    else if (Game1.player.gunDirection == 3)
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(40, 112),
                            new Rectangle(0, 0, 15, 15), Color.White, 1.57f, Vector2.Zero,
                            4, SpriteEffects.None, 66.03f);
                    }
                    else
                    {
                        // The horizontal flash for this facing is flipped to match its leftward
                        // offset of -88.
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(-88, 4),
                            new Rectangle(0, 0, 15, 15), Color.White, 0, Vector2.Zero,
                            4, SpriteEffects.FlipHorizontally, 66.03f);
                    }
                }
            }
            else if (Game1.player.muzzleFlashTimer > 190)
            {
                if (Game1.player.direction == 1)
                {
                    if (Game1.player.gunDirection == 1)
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(-4, -48),
                            new Rectangle(15, 0, 15, 15), Color.White, -1.57f, Vector2.Zero,
                            4, SpriteEffects.None, 66.03f);
                     }
                    else if(Game1.player.gunDirection == 3)
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(-4 + 72, -48 + 160),
                            new Rectangle(15, 0, 15, 15), Color.White, 1.57f, Vector2.Zero,
                            4, SpriteEffects.None, 66.03f);
                    
                    }
                    else
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(112, 4),
                            new Rectangle(15, 0, 15, 15), Color.White, 0, Vector2.Zero,
                            4, SpriteEffects.None, 66.03f);
                    }
                }
                else
                {
                    if (Game1.player.gunDirection == 1)
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(24, -48),
                            new Rectangle(15, 0, 15, 15), Color.White, -1.57f, Vector2.Zero,
                            4, SpriteEffects.None, 66.03f);
                    }
                    else if (Game1.player.gunDirection == 3)
                    {
                        // 8 + 32 equals the 40 used in the matching first-cell branch, so both
                        // flash cells are drawn at the same spot.
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(8 + 32, 112),
                            new Rectangle(15, 0, 15, 15), Color.White, 1.57f, Vector2.Zero,
                            4, SpriteEffects.None, 66.03f);
                    }
                    else
                    {
                        spriteBatch.Draw(MuzzleFlash, Game1.player.position + new Vector2(-88, 4),
                            new Rectangle(15, 0, 15, 15), Color.White, 0, Vector2.Zero,
                            4, SpriteEffects.FlipHorizontally, 66.03f);
                    }
                }
            }
            // Despite its name, this offset moves the gun sprite, not the flash. It adds up a
            // 4-pixel kick during the first flash cell, a bob from the player's animation frame,
            // and a shift when Game1.GENDER is false.
            Vector2 MuzzleFlashPos = Vector2.Zero;
            if (Game1.player.muzzleFlashTimer > 195)
            {
                // The kick pushes the gun against the aim: aiming up (1) moves it 4 pixels down,
                // and aiming down (3) moves it 4 pixels up.
                if (Game1.player.gunDirection == 2)
                {
                    MuzzleFlashPos.X = -4;
                }
                else if (Game1.player.gunDirection == 4)
                {
                    MuzzleFlashPos.X = 4;
                }
                else if (Game1.player.gunDirection == 1)
                {
                    MuzzleFlashPos.Y = 4;
                }
                else if (Game1.player.gunDirection == 3)
                {
                    MuzzleFlashPos.Y = -4;
                }
            }
            // Frames 1 and 5 lower the gun by 4 and frames 3 and 7 raise it, so the gun follows
            // the player's animation. Shoot applies the same +4 for frames 1 and 5 to a horizontal
            // shot's spawn point.
            if (Game1.player.frame == 1 || Game1.player.frame == 5)
            {
                MuzzleFlashPos.Y += 4;
            }
            else if (Game1.player.frame == 3 || Game1.player.frame == 7)
            {
                MuzzleFlashPos.Y += -4;
            }
            // These X shifts add to the kick; for example, gunDirection 2 during the first flash
            // cell ends at X = -4 + -4 = -8.
            if (!Game1.GENDER)
            {
                if (Game1.player.gunDirection == 2)
                {
                    MuzzleFlashPos.X += -4;
                }
                else if (Game1.player.gunDirection == 4)
                {
                    MuzzleFlashPos.X += 4;
                }
            }

            // The launcher has a single animation cell, so Frame is forced to 0 and the source
            // column is always the first.
            Frame = 0;

            Color DrawColor = new Color(255, 255, 255);

            // The red tint shows that another press would dry-fire; for example, 5 ammo against
            // AmmoConsumed 8 draws the gun red.
            if (Game1.player.Ammo < AmmoConsumed)
            {
                DrawColor = new Color(255, 0, 0);
            }

            if (Game1.player.direction == 1)
            {
                if (Game1.player.gunDirection == 1)
                {
                    // Position is truncated to whole pixels before the offsets are added. The
                    // source row InfAmmoFrame * Height picks a sprite-sheet row set on the player.
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(16, 20) + MuzzleFlashPos,
                        new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), DrawColor, -1.5707964f, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                }
                else if (Game1.player.gunDirection == 3)
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(8 + 40, 44) + MuzzleFlashPos,
                        new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), DrawColor, 1.5707964f, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                }
                else
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(44, 24) + MuzzleFlashPos,
                        new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), DrawColor, 0f, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                }
            }
            else
            {
                // For this facing, vertical aims use FlipVertically, which mirrors the rotated
                // sprite across the aim axis; horizontal aim uses FlipHorizontally instead.
                if (Game1.player.gunDirection == 1)
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(20, 20) + MuzzleFlashPos,
                        new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), DrawColor, -1.5707964f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 67.7436f);
                }
                else if (Game1.player.gunDirection == 3)
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(8 + 36, 44) + MuzzleFlashPos,
                        new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), DrawColor, 1.5707964f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 67.7436f);
                }
                else
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(-40, 24) + MuzzleFlashPos,
                        new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), DrawColor, 0f, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 67.7436f);
                }
            }

        }
        /// <summary>
        /// Called from Update only after the cooldown and ammo checks pass; it changes neither ammo
        /// nor cooldowns itself.
        /// </summary>
        public override void Shoot()
        {
            Vector2 wallOffset = Vector2.Zero;
            // Against a wall the spawn point shifts by 8 pixels scaled by player.direction. This
            // offset is added only to up and down shots, not horizontal ones.
            if (Game1.player.onLeftWall || Game1.player.onRightWall)
            {
                wallOffset = new Vector2(8, 0) * Game1.player.direction;
            }            

            Game1.player.faceCameraTimer = 250;

            Vector2 Pos = Vector2.Zero;
            Vector2 Velocity = Vector2.Zero;
            
            Game1.playSoundCue("gun_triGun", Game1.Camera.Center);
            Game1.player.gunOutTimer = 200;
            // Setting muzzleFlashTimer to 200 starts the two-cell flash and the recoil kick that
            // Draw shows.
            Game1.player.muzzleFlashTimer = 200;
            if (Game1.player.gunDirection == 3)
            {
                Velocity = new Vector2(0, 20);
                if (Game1.player.direction == 1)
                {
                    Pos = Game1.player.position + new Vector2(36, 130) + wallOffset;
                }
                else
                {
                    Pos = Game1.player.position + new Vector2(28, 130) + wallOffset;
                }
                // Firing down while airborne kicks the player up by 6, but only while velocity.Y
                // is above -14. For example, -10 becomes -16, and a further shot at -16 adds
                // nothing.
                if (Game1.player.velocity.Y > -14 && !Game1.player.onGround)
                {
                    Game1.player.velocity.Y -= 6;
                }
            }
            else if (Game1.player.gunDirection == 1)
            {
                 Velocity = new Vector2(0, -20);
                if (Game1.player.direction == 1)
                {
                    Pos = Game1.player.position + new Vector2(28, -32) + wallOffset;
                }
                else
                {
                    Pos = Game1.player.position + new Vector2(36, -32) + wallOffset;
                }
              
            }
            else
            {
                // Horizontal shots leave slightly upward (Y -5) at speed 20. They spawn 96 pixels
                // to one side or 42 to the other of player.position, and ignore wallOffset.
                if (Game1.player.direction == 1)
                {
                    Velocity = new Vector2(20, -5);
                        Pos = Game1.player.position + new Vector2(96, 36) ;
                }
                else
                {
                    Velocity = new Vector2(-20, -5);
                    Pos = Game1.player.position + new Vector2(-42, 36) ;
                }
                if (Game1.player.frame == 1 || Game1.player.frame == 5)
                {
                    Pos.Y += 4;
                }
            }

            // Once the grenade is added to Game1.allGrenades, this method keeps no reference to
            // it.
            Grenade_Impact Grenade = new Grenade_Impact();
            Grenade.Velocity = Velocity;
            Grenade.Position = Pos;
            Game1.allGrenades.Add(Grenade);

            // Particles spawn at the same point as the grenade.
            MakeParticles(Pos);
        }
    }
}
