/*
 * Implements the player's blaster, which fires regular bullets on a press and, once the charge
 * upgrade is owned, a charged shot after the shoot input has been held for more than 900 ms.
 * Update runs once per tick and does several things: it counts down the fire cooldown, spawns
 * bullets through Shoot, accumulates hold time, drives the charge sprite, particles and two sound
 * cues, and calls ChargedShot on release. Shoot fills one of three independent muzzle-flash slots,
 * each a small frame/timer state machine that Update advances and Draw renders. ChargedShot
 * records the aim and facing so that Draw can place the release burst. All of this reads and
 * writes shared state on Game1.player, Game1.allProjectiles, Game1.particles and Game1.white.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class Gun_Regular:Gun
    {
        /// <summary>
        /// Milliseconds the shoot input has been held. Above 200 the charge visuals and particles
        /// start, and above 900 the shot counts as fully charged. It is a different field from
        /// chargeTimer below, which only paces the charge animation frames.
        /// </summary>
        public float chargTimer;
        /// <summary>
        /// Makes the charge-up cue start only once per hold. It is cleared on release and whenever
        /// dialogue lines or info nodes are showing.
        /// </summary>
        public bool playedCharging;
        /// <summary>
        /// Played and then paused at once in the constructor, so Update only ever has to Resume and
        /// Pause this single cue.
        /// </summary>
        public Cue chargedLoopSFX;
        /// <summary>
        /// Replaced with a fresh cue from the sound bank each time a hold passes 200 ms, before it
        /// is played.
        /// </summary>
        public Cue chargeUpSFX;

        float timer;
        /// <summary>
        /// Per-gun fire cooldown in milliseconds. It is set to 30 after each shot and counted down
        /// by frame time, and firing needs it below 1.
        /// </summary>
        float gunWaitTimer;
        /// <summary>
        /// Sheet of 27x24 muzzle-flash frames, indexed 0 to 5 by the slot frames. This is kept
        /// apart from the inherited MuzzleFlash property that the constructor also sets.
        /// </summary>
        Texture2D muzzleFlash;
        /// <summary>
        /// Muzzle slot 1. A frame of -1 means idle, and 0 to 5 means it is animating. The timer
        /// collects milliseconds, the flash direction holds the gun direction code given by Shoot,
        /// the player direction holds the facing at the moment of firing, and the scale is rolled
        /// per shot.
        /// </summary>
        public int muzzleFrame1 =-1;
        int muzzleTimer1;
        int muzzleFlashDirection1;
        int playerDirection1;
        float muzzleScale1 = 4;

        /// <summary>
        /// Muzzle slot 2 has the same layout as slot 1. Shoot uses it only while slot 1 is still
        /// animating.
        /// </summary>
        public int muzzleFrame2 = -1;
        int muzzleTimer2;
        int muzzleFlashDirection2;
        int playerDirection2;
        float muzzleScale2 = 4;

        /// <summary>
        /// Muzzle slot 3 is used only when slots 1 and 2 are both busy. If all three are busy, the
        /// shot gets no flash.
        /// </summary>
        public int muzzleFrame3=-1;
        int muzzleTimer3;
        int muzzleFlashDirection3;
        int playerDirection3;
        float muzzleScale3 = 4;

        /// <summary>
        /// chargeLoop holds 28x28 frames drawn while charging, and chargeFlash holds 37x26 frames
        /// for the burst drawn after a charged release.
        /// </summary>
        Texture2D chargeLoop;
        Texture2D chargeFlash;
        /// <summary>
        /// A chargeFrame of -1 hides the charge sprite. Frames 0 to 5 loop while the input is held,
        /// and 6 to 12 play the release burst. chargeTimer paces those steps, the two direction
        /// fields are snapshots taken in ChargedShot, and chargePosition is recomputed every
        /// charging tick.
        /// </summary>
        public int chargeFrame = -1;
        int chargeTimer;
        int chargeDirection;
        int chargePlayerDirection;
        public Vector2 chargePosition = Vector2.Zero;

        /// <summary>
        /// Loads through Game1.content and Game1.soundBank, so both must be ready before a blaster
        /// is constructed.
        /// </summary>
        public Gun_Regular()
        {
            Name = "UP7A Blaster";
            AmmoConsumed = 1;
            Width = 12;
            Height = 6;
            Frame = 0;
            TotalFrames = 1;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Guns/Blaster/blaster12x6");
            MuzzleFlash = Game1.content.Load<Texture2D>("Sprites/Guns/MachineGun/muzzleFlash");
            chargedLoopSFX = Game1.soundBank.GetCue("gun_blasterChargedLoop");
            chargeUpSFX = Game1.soundBank.GetCue("gun_blasterChargeUp");
            // Starting and then pausing the loop leaves it in a paused state, so Update's IsPaused
            // check can Resume it later without a new Play call.
            chargedLoopSFX.Play();
            chargedLoopSFX.Pause();

            muzzleFlash = Game1.content.Load<Texture2D>("Sprites/Guns/Blaster/flash-27x24-6");
            chargeLoop = Game1.content.Load<Texture2D>("Sprites/Guns/Blaster/ChargeShot/charge-loop-28x28-6");
            chargeFlash = Game1.content.Load<Texture2D>("Sprites/Guns/Blaster/ChargeShot/explode-37x26-8");
        }

        /// <summary>
        /// Order matters within a tick: first cooldown, then the tap to fire, then holding, then
        /// release, then the burst animation, then cancelling during dialogue, then the muzzle
        /// slots. Each step reads the state left by the one before it.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // ElapsedGameTime.Milliseconds is an int, so all of these timers move in whole
            // milliseconds.
            if (gunWaitTimer > 0)
            {
                gunWaitTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            // Shoot sets Frame to 1, so the firing frame lasts until the next Update resets it
            // here.
            if (Frame > 0)
            {
                Frame = 0;
            }

            // UsingBlaster is set on every press, even when the shot is then blocked by the cap or
            // a cooldown.
            if (Input.PressedBlaster())
            {
                Game1.player.UsingBlaster = true;
                int projCount = 0;
                // Counts every live regular bullet so the player can have no more than 50 on
                // screen from this gun.
                foreach (Projectile p in Game1.allProjectiles)
                {
                    if (p is Bullet_P_Regular)
                    {
                        projCount++;
                    }
                }
                // Three gates must all pass: fewer than 50 bullets, this gun's cooldown below 1,
                // and the player's GlobalShootWait below 1. GlobalShootWait is shared on the
                // player object and is set to 100 here.
                if (projCount < 50 && gunWaitTimer < 1&&Game1.player.GlobalShootWait<1)
                {
                    Game1.player.GlobalShootWait = 100;
                    Shoot();
                    gunWaitTimer = 30;
                    Frame = 1;
                    timer = 0;
                }
            }

            // Holding only counts when controls are enabled and the player has the charge shot.
            // Because chargTimer never grows otherwise, the release branch below can never reach
            // ChargedShot without the upgrade.
            if (!Game1.player.RemoveControls&&Game1.player.hasChargeShot&&(Input.IsKeyDown(Input.shootKey)||Input.gps.Buttons.X==ButtonState.Pressed))
            {
                Game1.player.gunOutTimer = 250;
                Game1.player.faceCameraTimer = 250;
                // Example: at about 16 ms per tick, the 200 ms threshold is passed after about 13
                // ticks and the 900 ms one after about 57.
                chargTimer += gameTime.ElapsedGameTime.Milliseconds;



                if (chargTimer > 200)
                {
                    // Once past 200 ms, the loop animation steps one frame per 50 ms of
                    // chargeTimer. The first step moves chargeFrame from -1 to 0, so the sprite
                    // appears roughly 250 ms into the hold.
                    chargeTimer += gameTime.ElapsedGameTime.Milliseconds;

                    if (chargeTimer > 50)
                    {
                        // Only while Game1.white is below 1 and the charge is full does this write
                        // to it. Next(-100, 20) yields -100 to 19, and negatives are clamped to 0,
                        // so 101 of the 120 rolls write 0 and the other 19 write 1 to 19.
                        if (Game1.white < 1)
                        {
                            int r = Game1.RandomNumber.Next(-100, 20);
                            if (r < 0)
                            {
                                r = 0;
                            }
                            if (chargTimer > 900)
                            {
                                Game1.white = r;
                            }
                        }
                        chargeTimer = 0;
                        chargeFrame++;
                        // Wraps the held animation within frames 0 to 5. Frames 6 and up are kept
                        // for the burst after release.
                        if (chargeFrame > 5)
                        {
                            chargeFrame = 0;
                        }
                    }
                    if(!playedCharging)
                    {
                        playedCharging = true;
                        chargeUpSFX = Game1.soundBank.GetCue("gun_blasterChargeUp");
                        chargeUpSFX.Play();
                    }
                    // These offsets match the spawn points ChargedShot uses for down (gunDirection
                    // 3) and up (gunDirection 1) before wallOffset and the step back. The sideways
                    // offsets below sit a few pixels inside the side spawn points.
                    if (Game1.player.gunDirection == 3)//down
                    {
                        if (Game1.player.direction == 1)
                        {
                            chargePosition = Game1.player.position + new Vector2(36, 90);
                        }
                        else
                        {
                            chargePosition = Game1.player.position + new Vector2(28, 90);
                        }
                    }
                    else
                        if (Game1.player.gunDirection == 1)
                        {
                            if (Game1.player.direction == 1)
                            {
                                chargePosition = Game1.player.position + new Vector2(28, -32);
                            }
                            else
                            {
                                chargePosition = Game1.player.position + new Vector2(36, -32);
                            }
                        }
                        else
                        {
                            if (Game1.player.direction == 1)
                            {
                                chargePosition = Game1.player.position + new Vector2(92, 36);
                            }
                            else
                            {
                                chargePosition = Game1.player.position + new Vector2(-34, 36);
                            }
                        }

                    // Runs every charging tick. The particle count rises with chargTimer, as
                    // worked through in MakeChargingParticles.
                    MakeChargingParticles(chargePosition);
                }
                // At full charge, the one-shot charge-up cue gives way to the looping charged cue.
                // The IsPaused check keeps the loop from being resumed again on every tick.
                if (chargTimer > 900)
                {
                    if (chargedLoopSFX.IsPaused)
                    {
                        chargedLoopSFX.Resume();

                    }
                    if (chargeUpSFX.IsPlaying)
                    {
                        chargeUpSFX.Stop(AudioStopOptions.Immediate);
                    }
                }


            }

            // Release is either a keyboard release, which counts only while controls are enabled,
            // or the gamepad X button going from pressed in the previous state (pgps) to released
            // in the current one (gps).
            if ((!Game1.player.RemoveControls&&Input.KeyReleased(Input.shootKey))||(Input.gps.Buttons.X==ButtonState.Released&&Input.pgps.Buttons.X==ButtonState.Pressed))
            {
                chargeTimer = 0;
                // Hides the loop sprite first. A full charge then fires and sets the frame to 6 so
                // the burst animation takes over.
                chargeFrame = -1;
                if (chargTimer > 900)
                {
                    ChargedShot();
                    chargeFrame = 6;
                }
                // Resetting the charge after every release means a short tap never adds to the
                // next hold.
                chargTimer = 0;

                playedCharging = false;
                if (chargedLoopSFX.IsPlaying)
                {
                    chargedLoopSFX.Pause();
                }
                if (chargeUpSFX.IsPlaying)
                {
                    chargeUpSFX.Stop(AudioStopOptions.Immediate);
                }
            }

            // Plays the burst frames 6 to 12 at one step per 30 ms, about 210 ms in all, and then
            // goes idle at -1.
            if (chargeFrame > 5)
            {
                chargeTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (chargeTimer > 30)
                {
                    chargeTimer = 0;
                    chargeFrame++;
                    if (chargeFrame > 12)
                    {
                        chargeFrame = -1;
                    }
                }
            }

            // While any dialogue line or info node is showing, the charge is cancelled every tick
            // and both cues are silenced. This stops a hold during dialogue from building a
            // charged shot.
            if (Game1.dialoguer.DLines.Count > 0 || Game1.infoNoder.INodes.Count > 0)
            {
                chargTimer = 0;

                playedCharging = false;
                if (chargedLoopSFX.IsPlaying)
                {
                    chargedLoopSFX.Pause();
                }
                if (chargeUpSFX.IsPlaying)
                {
                    chargeUpSFX.Stop(AudioStopOptions.Immediate);
                }
            }

            // The timer grows only while the slot is active. Each time it passes 30 ms the frame
            // advances, and after frame 5 the slot returns to idle, so it can be reused by Shoot.
            if (muzzleFrame1 > -1)
            {
                muzzleTimer1 += gameTime.ElapsedGameTime.Milliseconds;
            }
            if (muzzleTimer1 > 30)
            {
                muzzleTimer1 = 0;
                muzzleFrame1++;
                if (muzzleFrame1 > 5)
                {
                    muzzleFrame1 = -1;
                }
            }
            if (muzzleFrame2 > -1)
            {
                muzzleTimer2 += gameTime.ElapsedGameTime.Milliseconds;
            }
            if (muzzleTimer2 > 30)
            {
                muzzleTimer2 = 0;
                muzzleFrame2++;
                if (muzzleFrame2 > 5)
                {
                    muzzleFrame2 = -1;
                }
            }
            if (muzzleFrame3 > -1)
            {
                muzzleTimer3 += gameTime.ElapsedGameTime.Milliseconds;
            }
            if (muzzleTimer3 > 30)
            {
                muzzleTimer3 = 0;
                muzzleFrame3++;
                if (muzzleFrame3 > 5)
                {
                    muzzleFrame3 = -1;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
 

            // Truncates the player position to whole pixels so the flashes and gun do not shimmer
            // at fractional positions.
            Vector2 pPos = new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y);
            // The source rectangle picks frame muzzleFrame1 from the 27x24 strip. A rotation of
            // -1.57 radians, a quarter turn back, is used for up shots, +1.57 for down shots, and
            // none for side shots, which are mirrored when the player direction is not 1. The
            // origin is zero, so rotation pivots on the frame's top-left corner, and the offsets
            // account for that.
            if (muzzleFrame1 > -1)
            {
                if (playerDirection1 == 1)
                {
                    if (muzzleFlashDirection1 == 1)
                    {
                        spriteBatch.Draw(muzzleFlash, pPos + new Vector2(-20, -12), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, -1.57f, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                    }
                    else
                        if (muzzleFlashDirection1 == 3)
                        {
                            spriteBatch.Draw(muzzleFlash, pPos + new Vector2(84, 76), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, 1.57f, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                        }
                        else
                        {
                            spriteBatch.Draw(muzzleFlash, pPos + new Vector2(80, -12), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, 0, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                        }
                }
                else
                {
                    if (muzzleFlashDirection1 == 1)
                    {
                        spriteBatch.Draw(muzzleFlash, pPos + new Vector2(-12, -12), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, -1.57f, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                    }
                    else
                        if (muzzleFlashDirection1 == 3)
                        {
                            spriteBatch.Draw(muzzleFlash, pPos + new Vector2(76, 76), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, 1.57f, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                        }
                        else
                        {
                            spriteBatch.Draw(muzzleFlash, pPos + new Vector2(-124, -12), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, 0, Vector2.Zero, muzzleScale1, SpriteEffects.FlipHorizontally, 66.03f);
                        }
                }
            }
            // Slot 2 is drawn with the same placement rules as slot 1, using its own frame,
            // direction and scale.
            if (muzzleFrame2 > -1)
            {
                if (playerDirection2 == 1)
                {
                    if (muzzleFlashDirection2 == 1)
                    {
                        spriteBatch.Draw(muzzleFlash, pPos + new Vector2(-20, -12), new Rectangle(muzzleFrame2 * 27, 0, 27, 24), Color.White, -1.57f, Vector2.Zero, muzzleScale2, SpriteEffects.None, 66.03f);
                    }
                    else
                        if (muzzleFlashDirection2 == 3)
                        {
                            spriteBatch.Draw(muzzleFlash, pPos + new Vector2(84, 76), new Rectangle(muzzleFrame2 * 27, 0, 27, 24), Color.White, 1.57f, Vector2.Zero, muzzleScale2, SpriteEffects.None, 66.03f);
                        }
                        else
                        {
                            spriteBatch.Draw(muzzleFlash, pPos + new Vector2(80, -12), new Rectangle(muzzleFrame2 * 27, 0, 27, 24), Color.White, 0, Vector2.Zero, muzzleScale2, SpriteEffects.None, 66.03f);
                        }
                }
                else
                {
                    if (muzzleFlashDirection2 == 1)
                    {
                        spriteBatch.Draw(muzzleFlash, pPos + new Vector2(-12, -12), new Rectangle(muzzleFrame2 * 27, 0, 27, 24), Color.White, -1.57f, Vector2.Zero, muzzleScale2, SpriteEffects.None, 66.03f);
                    }
                    else
                        if (muzzleFlashDirection2 == 3)
                        {
                            spriteBatch.Draw(muzzleFlash, pPos + new Vector2(76, 76), new Rectangle(muzzleFrame2 * 27, 0, 27, 24), Color.White, 1.57f, Vector2.Zero, muzzleScale2, SpriteEffects.None, 66.03f);
                        }
                        else
                        {
                            spriteBatch.Draw(muzzleFlash, pPos + new Vector2(-124, -12), new Rectangle(muzzleFrame2 * 27, 0, 27, 24), Color.White, 0, Vector2.Zero, muzzleScale2, SpriteEffects.FlipHorizontally, 66.03f);
                        }
                }
            }
            // Slot 3 is drawn with the same placement rules as slot 1.
            if (muzzleFrame3 > -1)
            {
                if (playerDirection3 == 1)
                {
                    if (muzzleFlashDirection3 == 1)
                    {
                        spriteBatch.Draw(muzzleFlash, pPos + new Vector2(-20, -12), new Rectangle(muzzleFrame3 * 27, 0, 27, 24), Color.White, -1.57f, Vector2.Zero, muzzleScale3, SpriteEffects.None, 66.03f);
                    }
                    else
                        if (muzzleFlashDirection3 == 3)
                        {
                            spriteBatch.Draw(muzzleFlash, pPos + new Vector2(84, 76), new Rectangle(muzzleFrame3 * 27, 0, 27, 24), Color.White, 1.57f, Vector2.Zero, muzzleScale3, SpriteEffects.None, 66.03f);
                        }
                        else
                        {
                            spriteBatch.Draw(muzzleFlash, pPos + new Vector2(80, -12), new Rectangle(muzzleFrame3 * 27, 0, 27, 24), Color.White, 0, Vector2.Zero, muzzleScale3, SpriteEffects.None, 66.03f);
                        }
                }
                else
                {
                    if (muzzleFlashDirection3 == 1)
                    {
                        spriteBatch.Draw(muzzleFlash, pPos + new Vector2(-12, -12), new Rectangle(muzzleFrame3 * 27, 0, 27, 24), Color.White, -1.57f, Vector2.Zero, muzzleScale3, SpriteEffects.None, 66.03f);
                    }
                    else
                        if (muzzleFlashDirection3 == 3)
                        {
                            spriteBatch.Draw(muzzleFlash, pPos + new Vector2(76, 76), new Rectangle(muzzleFrame3 * 27, 0, 27, 24), Color.White, 1.57f, Vector2.Zero, muzzleScale3, SpriteEffects.None, 66.03f);
                        }
                        else
                        {
                            spriteBatch.Draw(muzzleFlash, pPos + new Vector2(-124, -12), new Rectangle(muzzleFrame3 * 27, 0, 27, 24), Color.White, 0, Vector2.Zero, muzzleScale3, SpriteEffects.FlipHorizontally, 66.03f);
                        }
                }
            }

            if (chargeFrame > -1)
            {
                // The origin at (14, 14), the middle of a 28x28 frame, centres the sprite on
                // chargePosition at 4x scale.
                spriteBatch.Draw(chargeLoop, chargePosition, new Rectangle(chargeFrame * 28, 0, 28, 28), Color.White, 0, new Vector2(14), 4, SpriteEffects.None, 66.03f);

                // During the burst, chargeFrame minus 6 maps frames 6 to 12 to the burst sheet
                // frames 0 to 6. The sheet is pivoted at (5, 13) on its left edge and rotated to
                // the direction saved by ChargedShot. The scale is taken from muzzleScale1.
                if (chargeFrame > 5)
                {
                    if (chargePlayerDirection == 1)
                    {
                        if (chargeDirection == 1)
                        {
                            spriteBatch.Draw(chargeFlash, pPos+ new Vector2(28, -32), new Rectangle((chargeFrame - 6)*37, 0, 37, 26), Color.White, -1.5707964f, new Vector2(5, 13), muzzleScale1, SpriteEffects.None, 66.03f);
                        }
                        else
                            if (chargeDirection == 3)
                            {
                                spriteBatch.Draw(chargeFlash, pPos + new Vector2(36, 90), new Rectangle((chargeFrame - 6) * 37, 0, 37, 26), Color.White, 1.5707964f, new Vector2(5, 13), muzzleScale1, SpriteEffects.None, 66.03f);
                            }
                            else
                            {
                                spriteBatch.Draw(chargeFlash, pPos + new Vector2(92, 36), new Rectangle((chargeFrame - 6) * 37, 0, 37, 26), Color.White, 0, new Vector2(5, 13), muzzleScale1, SpriteEffects.None, 66.03f);
                            }
                    }
                    else
                    {
                        if (chargeDirection == 1)
                        {
                            spriteBatch.Draw(chargeFlash, pPos + new Vector2(36, -32), new Rectangle((chargeFrame - 6) * 37, 0, 37, 26), Color.White, -1.5707964f, new Vector2(5, 13), muzzleScale1, SpriteEffects.None, 66.03f);
                        }
                        else
                            if (chargeDirection == 3)
                            {
                                spriteBatch.Draw(chargeFlash, pPos + new Vector2(28, 90), new Rectangle((chargeFrame - 6) * 37, 0, 37, 26), Color.White, 1.5707964f, new Vector2(5, 13), muzzleScale1, SpriteEffects.None, 66.03f);
                            }
                            else
                            {
                                spriteBatch.Draw(chargeFlash, pPos + new Vector2(-34, 36), new Rectangle((chargeFrame - 6) * 37, 0, 37, 26), Color.White, -3.1415927f, new Vector2(5, 13), muzzleScale1, SpriteEffects.None, 66.03f);
                            }

                    }
                }
                
            }


            // Shifts the gun 4 pixels along its aim axis while player.muzzleFlashTimer, which
            // Shoot and ChargedShot set to 200, is still above 195.
            Vector2 tempAmmoOffset = Vector2.Zero;
            if (Game1.player.muzzleFlashTimer > 195)
            {
                if (Game1.player.gunDirection == 2)
                {
                    tempAmmoOffset.X = -4;
                }else
                if (Game1.player.gunDirection == 4)
                {
                    tempAmmoOffset.X = 4;
                }
                else
                if (Game1.player.gunDirection == 1)
                {
                    tempAmmoOffset.Y = 4;
                }
                else
                if (Game1.player.gunDirection == 3)
                {
                    tempAmmoOffset.Y = -4;
                }
            }

            // Player frames 1 and 5 move the gun down 4 pixels, and frames 3 and 7 move it up 4.
            // Shoot applies the same +4 on frames 1 and 5 to side spawn points, so bullets leave
            // from where the gun is drawn.
            if (Game1.player.frame == 1 || Game1.player.frame == 5)
            {
                tempAmmoOffset.Y += 4;

            }
            else
                if (Game1.player.frame == 3 || Game1.player.frame == 7)
                {
                    tempAmmoOffset.Y -= 4;
                }
            // When Game1.GENDER is false, side-aimed guns move another 4 pixels outward in the aim
            // direction.
            if (!Game1.GENDER)
            {
                if (Game1.player.gunDirection == 2)//left
                {
                    tempAmmoOffset.X -= 4;

                }
                else
                    if (Game1.player.gunDirection == 4)//right
                    {
                        tempAmmoOffset.X += 4;
                    }
            }
            

           Vector2 aPos = new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y);

           if (Game1.player.direction == 1)
           {
               if (Game1.player.gunDirection == 1)//looking up
               {
                   // The source row is chosen by player.InfAmmoFrame times Height, so the gun
                   // sheet holds one 12x6 row for each such frame.
                   spriteBatch.Draw(Sprite, aPos + new Vector2(20, 20) + tempAmmoOffset, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), Color.White, -1.5707964f, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);

               }
               else
               {
                   if (Game1.player.gunDirection == 3)//looking down
                   {
                       spriteBatch.Draw(Sprite, aPos + new Vector2(44, 44) + tempAmmoOffset, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), Color.White, 1.5707964f, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                   }
                   else
                   {
                       {
                           spriteBatch.Draw(Sprite, aPos + new Vector2(48, 28) + tempAmmoOffset, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);

                       }
                   }
               }
           }
               else
               {
                   // When the player direction is not 1, up and down sprites are flipped
                   // vertically before rotation so the gun is mirrored, and side sprites are
                   // flipped horizontally and placed to the left at -32.
                   if (Game1.player.gunDirection == 1)//looking up
                   {
                       spriteBatch.Draw(Sprite, aPos + new Vector2(20, 20) + tempAmmoOffset, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), Color.White, -1.5707964f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 67.7436f);

                   }
                   else
                   {
                       if (Game1.player.gunDirection == 3)//looking down
                       {
                           spriteBatch.Draw(Sprite, aPos + new Vector2(44, 44) + tempAmmoOffset, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), Color.White, 1.5707964f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 67.7436f);
                       }
                       else
                       {
                           {
                               spriteBatch.Draw(Sprite, aPos + new Vector2(-32, 28) + tempAmmoOffset, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), Color.White, 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 67.7436f);

                           }
                       }
                   }
               }
            }
        
        

        /// <summary>
        /// Spawns one regular bullet from the gun's current aim, plays the shot cue, raises the
        /// player's gun and flash timers, and starts the first idle muzzle slot.
        /// </summary>
        public override void Shoot()
        {
            Vector2 wallOffset = Vector2.Zero;
            // When the player is on either wall, up and down shots are pushed 8 pixels times
            // player.direction. Side shots do not add this offset.
            if (Game1.player.onLeftWall || Game1.player.onRightWall)
                wallOffset = new Vector2(8, 0) * Game1.player.direction;
            Game1.player.faceCameraTimer = 250;
            Vector2 pos = Vector2.Zero;
            Vector2 dirVel = Vector2.Zero;
            Game1.playSoundCue("gun_blaster", Game1.Camera.Center);
            Game1.player.gunOutTimer = 200;
            Game1.player.muzzleFlashTimer = 200;
            int muzzDir = -1;
            if (Game1.player.gunDirection == 3)
            {
                muzzDir = 3;
                dirVel = new Vector2(0, 20);
                if (Game1.player.direction == 1)
                {
                    pos = Game1.player.position + new Vector2(36, 90) + wallOffset;
                }
                else
                {
                    pos = Game1.player.position + new Vector2(28, 90) + wallOffset;
                }
                // A downward shot in the air gives an upward push, because negative Y moves up
                // here (up shots use velocity (0, -20)). The push is 2.8 with a controller and 2.5
                // otherwise, and it stops once velocity.Y reaches -14. Example: at -12, a keyboard
                // shot gives -14.5, and the next shot adds nothing.
                if (Game1.player.velocity.Y > -14 && !Game1.player.onGround)
                {
                    if (Input.UsingController)
                    {
                        Game1.player.velocity.Y -= 2.8f;
                    }
                    else
                    {
                        Game1.player.velocity.Y -= 2.5f;

                    }
                }
            }
            else if (Game1.player.gunDirection == 1)
            {
                muzzDir = 1;
                dirVel = new Vector2(0, -20);
                if (Game1.player.direction == 1)
                {
                    pos = Game1.player.position + new Vector2(28, -32) + wallOffset;
                }
                else
                {
                    pos = Game1.player.position + new Vector2(36, -32) + wallOffset;
                }
            }
            else
            {
                if (Game1.player.direction == 1)
                {
                    muzzDir = 2;
                    dirVel = new Vector2(20, 0);
                    pos = Game1.player.position + new Vector2(96, 36);
                }
                else
                {
                    muzzDir = 4;
                    dirVel = new Vector2(-20, 0);
                    pos = Game1.player.position + new Vector2(-42, 36);
                }
                // The same 4 pixel drop used for the gun sprite on player frames 1 and 5.
                if (Game1.player.frame == 1 || Game1.player.frame == 5)
                {
                    pos.Y += 4;
                }
            }
            // Moves the spawn point back by one velocity step. Example: a right-facing side shot
            // from offset (96, 36) with velocity (20, 0) starts at offset (76, 36).
            pos = pos - dirVel;
            Game1.allProjectiles.Add(new Bullet_P_Regular(pos, dirVel));

            // Takes the first idle slot in order 1, 2, 3. If none is free, the bullet still fires
            // with no flash.
            if (muzzleFrame1 == -1)
            {
                muzzleTimer1 = 0;
                muzzleFrame1 = 0;
                // Next(35, 45) yields 35 to 44, so the flash scale falls between 3.5 and 4.4.
                muzzleScale1 = (float)Game1.RandomNumber.Next(35, 45) / 10;
                muzzleFlashDirection1 = muzzDir;
                playerDirection1 = Game1.player.direction;
             }
             else
                 if (muzzleFrame2 == -1)
                 {
                     muzzleTimer2 = 0;
                     muzzleFrame2 = 0;
                     muzzleScale2 = (float)Game1.RandomNumber.Next(35, 45) / 10;
                     muzzleFlashDirection2 = muzzDir;
                     playerDirection2 = Game1.player.direction;
                }
                     else
                            if (muzzleFrame3 == -1)
                     {
                         muzzleTimer3 = 0;
                         muzzleFrame3 = 0;
                         muzzleScale3 = (float)Game1.RandomNumber.Next(35, 45) / 10;
                         muzzleFlashDirection3 = muzzDir;
                         playerDirection3 = Game1.player.direction;
                     }
        }

        /// <summary>
        /// Called by Update on release after a hold above 900 ms. It uses the same spawn geometry
        /// as Shoot but spawns Bullet_P_RegularCharged and moves the player.
        /// </summary>
        public void ChargedShot()
        {
            Vector2 wallOffset = Vector2.Zero;
            if (Game1.player.onLeftWall || Game1.player.onRightWall)
                wallOffset = new Vector2(8, 0) * Game1.player.direction;
            Game1.player.faceCameraTimer = 250;
            Vector2 pos = Vector2.Zero;
            Vector2 dirVel = Vector2.Zero;
            Game1.playSoundCue("gun_blasterCharged", Game1.Camera.Center);
            Game1.player.gunOutTimer = 200;
            Game1.player.muzzleFlashTimer = 200;
            if (Game1.player.gunDirection == 3)
            {
                dirVel = new Vector2(0, 20);
                if (Game1.player.direction == 1)
                {
                    pos = Game1.player.position + new Vector2(36, 90) + wallOffset;
                }
                else
                {
                    pos = Game1.player.position + new Vector2(28, 90) + wallOffset;
                }

                // A downward charged shot in the air counts toward achievement 4, is logged, sets
                // player.GRAVITY to 8.5 and launches the player up. A velocity.Y above -15 becomes
                // -20, one from -15 to above -20 gains another -4 (for example -18 becomes -22),
                // and anything at -20 or faster is set to -24.
                if (!Game1.player.onGround)
                {
                    Game1.Achievementer.CheckAchievment(4);
                    Game1.Analytiker.LogSomething("shot charge shot down");
                    Game1.Analytiker.totalChargeJumps++;
                    Game1.player.GRAVITY = 8.5f;
                    if (Game1.player.velocity.Y > -15)
                    {
                        Game1.player.velocity.Y = -20;
                    }
                    else
                        if (Game1.player.velocity.Y > -20)
                        {
                            Game1.player.velocity.Y -= 4f;
                        }
                        else
                        {
                            Game1.player.velocity.Y = -24;
                        }
                }
                else
                    if (Game1.player.velocity.Y > -10)
                    {
                        Game1.player.velocity.Y = -10;
                    }
                // Up and down charged shots set player.ignoreJumpLimiterTimer to 1000, and side
                // shots leave it alone.
                Game1.player.ignoreJumpLimiterTimer = 1000;
            }
            else if (Game1.player.gunDirection == 1)
            {
                dirVel = new Vector2(0, -20);
                if (Game1.player.direction == 1)
                {
                    pos = Game1.player.position + new Vector2(28, -32) + wallOffset;
                }
                else
                {
                    pos = Game1.player.position + new Vector2(36, -32) + wallOffset;
                }
                Game1.player.ignoreJumpLimiterTimer = 1000;
            }
            else
            {
                if (Game1.player.direction == 1)
                {
                    dirVel = new Vector2(20, 0);
                    pos = Game1.player.position + new Vector2(96, 36);
                }
                else
                {
                    dirVel = new Vector2(-20, 0);
                    pos = Game1.player.position + new Vector2(-42, 36);
                }
                if (Game1.player.frame == 1 || Game1.player.frame == 5)
                {
                    pos.Y += 4;
                }
            }
            pos = pos - dirVel;
            Game1.allProjectiles.Add(new Bullet_P_RegularCharged(pos, dirVel));
            // Particles are made at the backed-off spawn point, not at the muzzle offset.
            MakeParticles(pos);
            // Saved here so that Draw places and rotates the burst for the direction the shot was
            // fired, even if the player turns while the burst is playing.
            chargeDirection = Game1.player.gunDirection;
            chargePlayerDirection = Game1.player.direction;

        }


        /// <summary>
        /// Called once per tick while a hold is past 200 ms.
        /// </summary>
        public virtual void MakeChargingParticles(Vector2 pos)
        {
            Vector2 pOff;
            Color pcolor = Color.Blue;
            // The particle count grows by one per 100 ms past 200, truncated and capped at 9.
            // Example: chargTimer 450 gives (450 - 200) / 100 = 2.5, so 2 particles, and 1100 ms
            // or more gives 9. Below 300 ms, no particles are made.
            int p = (int)(((float)chargTimer - 200) / 100);
            if (p > 9)
            {
                p = 9;
            }

            for (int i = 0; i < p; i++)
            {
                // Each component from Next(-3, 3) is between -3 and 2. The particle starts at pos
                // plus pOff scaled by 5 to 12 and moves with -pOff, so it travels back toward pos.
                pOff = new Vector2(Game1.RandomNumber.Next(-3, 3), Game1.RandomNumber.Next(-3, 3));

                switch (Game1.RandomNumber.Next(5))
                {
                    case 0:
                        pcolor = Color.White;
                        break;
                    case 1:
                        pcolor = Color.White;
                        break;
                    case 2:
                        pcolor = Color.White;
                        break;
                    case 3:
                        pcolor = Color.White;
                        break;
                    case 4:
                        pcolor = Color.White;
                        break;
                }
                // For side aim, the player's horizontal velocity is added so the particles keep
                // pace with a running player. Up and down aim leaves it out.
                if (Game1.player.gunDirection == 1 || Game1.player.gunDirection == 3)
                {

                    Game1.particles.Add(new Particle(pos + pOff * Game1.RandomNumber.Next(5, 13), new Vector2(pOff.X * -1, pOff.Y * -1), 1, 1, Game1.RandomNumber.Next(50, 200), pcolor, 1, "square", Game1.RandomNumber.Next(60, 70) + 0.452f, 2));
                }
                else
                {
                    Game1.particles.Add(new Particle(pos + pOff * Game1.RandomNumber.Next(5, 13), new Vector2(pOff.X * -1 + Game1.player.velocity.X, pOff.Y * -1), 1, 1, Game1.RandomNumber.Next(50, 200), pcolor, 1, "square", Game1.RandomNumber.Next(60, 70) + 0.452f, 2));
                }
            }
        }
    }
}
