/*
 * Simulates and draws the player character, holding position, velocity, contact flags, many effect
 * timers, stats, weapons, textures and two looping sound cues. CustomUpdate runs once per frame.
 * It handles a death countdown first, then a chain where the first active special state (tube
 * ride, respawn, shock, slime vat, item pickup, disintegration, interaction, teleport) takes the
 * frame. Only otherwise do input, movement and the tile, object, enemy and collectible collisions
 * run, and a closing block of triggers, stat clamps and idle poses always runs. CustomDraw reads
 * the same fields to pick one sprite. Die starts a 2000 ms deathTimer that CustomUpdate turns into
 * ResetPlayer, and other state is shared through Game1 statics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace SYSAZA
{
    /// <summary>
    /// Timers here run on two clocks. damageTimer, faceCameraTimer, gunOutTimer, muzzleFlashTimer,
    /// miss3Timer, cantJumpTimer, jumpOffWallTimer, LowHealthPulseTimer, jpFlameCountdown and
    /// teleportFrame change by one per CustomUpdate call, while most others change by elapsed
    /// milliseconds. Velocities are likewise pixels per update with no scaling by elapsed time, so
    /// frame-counted effects and movement speed follow the update rate.
    /// </summary>
    public class Player
    {
        public enum Animations { faceCamera, idle, walk }
        /// <summary>
        /// Kind of interaction on offer. CustomUpdate resets canInteract to none just before the
        /// collision passes each frame, and pressAAlpha fades in while it holds anything else.
        /// </summary>
        public enum InteractOptions { none, general, infoNode, dialog }

        /// <summary>
        /// Idle pose state. idleTimer is the milliseconds left before the next random pose.
        /// idleFrame is the column in idlePoses, with -1 meaning no pose is playing, and idleRow
        /// picks one of three rows. idleAnimTimer paces frames at 130 ms, and idleSecondTimer
        /// counts how many times rows 1 and 2 have looped back.
        /// </summary>
        private int idleTimer = 10000;
        private int idleFrame = -1;
        private int idleRow;
        private int idleAnimTimer;
        private int idleSecondTimer;
        /// <summary>
        /// Turn-around animation. A direction flip from input sets TurningFrame to 0. It then steps
        /// through 0, 1 and 2, one step per 30 ms of TurningTimer, and returns to -1, which means
        /// no turn is shown.
        /// </summary>
        public int TurningTimer;
        public int TurningFrame = -1;
        /// <summary>
        /// Wall-stick windows in milliseconds. Each is refreshed to 250 while the player is against
        /// a wall and facing it. While positive, horizontal input is overridden so the player keeps
        /// pushing into that wall and faces it.
        /// </summary>
        public int OnLeftWallTimer;
        public int OnRightWallTimer;
        
        /// <summary>
        /// Pixels still to travel through a tube, one per update: positive values move the player
        /// up, negative values down. The tube sound plays when the value is exactly 63 or -63.
        /// </summary>
        public int MarioTubeOffset;
        /// <summary>
        /// Milliseconds during which the wall-stick timers cannot be refreshed; held at 100 on
        /// every update the player is climbing.
        /// </summary>
        int ignoreWallTimer;
        /// <summary>
        /// While true, like elevating, the whole special-state and control chain in CustomUpdate is
        /// skipped, but the closing block still runs.
        /// </summary>
        public bool UsingRecordPlayer;
        public bool WearingOutfit;
        public int GlobalShootWait;

        /// <summary>
        /// Guns owned, in the order the constructor adds them; the gun switcher only opens when
        /// this holds more than one entry.
        /// </summary>
        public List<Gun> GunsHas = new List<Gun>();
        /// <summary>
        /// Chooses between blasterWeapon and mainWeapon for drawing and for the weapon giblet on
        /// death. While false, CustomUpdate clears the blaster's charge and silences its charge
        /// sounds on every update.
        /// </summary>
        public bool UsingBlaster = true;

        /// <summary>
        /// Where dialogue pulls the player. While any dialogue line is queued, the player walks at
        /// 4 pixels per update toward dialoguePosition.X, snaps to it within 3 pixels and then
        /// turns to dialogueDirection.
        /// </summary>
        public int dialogueDirection;
        public Vector2 dialoguePosition = Vector2.Zero;
        public bool pauseplayer;

        SpriteEffects se;
        /// <summary>
        /// Counted down in milliseconds. While positive, releasing jump does not cap upward speed
        /// at 16.
        /// </summary>
        public int ignoreJumpLimiterTimer; //super mario flick mechanic
        /// <summary>
        /// Top-left corner of the 64 by 64 cell the sprite occupies; hitboxes are offsets from it,
        /// usually 8 pixels in and 48 wide. startPosition is where ResetPlayer respawns the player
        /// outside Game1.NOEDITING mode.
        /// </summary>
        public Vector2 position = new Vector2(192, 1280);
        public Vector2 startPosition = new Vector2(192, 1280);
        public Vector2 velocity = Vector2.Zero;
        /// <summary>
        /// Facing, 1 for right and -1 for left. It drives sprite flipping, dash direction, grenade
        /// direction, wall stick and the default knockback side.
        /// </summary>
        public int direction = 1;

        public int width = 52;
        public int height = 64;

        public Gun mainWeapon;
        public Gun_Regular blasterWeapon;        
        public bool hasChargeShot = false; //container for after implementing the charge shot
        public bool hasGrenades = true;
        /// <summary>
        /// Loaded in the constructor; Female swaps six of these for an alternate set, leaving the
        /// rest untouched.
        /// </summary>
        public Texture2D helmet, jetpackFlame, muzzleFlash, regenerate, shock, teleport, beacon, disintegrate, shieldFront, shieldBack, slimeVatDeath, bubbleShield,
            spritesheet, idlePoses;
        /// <summary>
        /// Contact flags rebuilt on every controllable update. onGround, onCeiling and the
        /// hydraulic flags are cleared before the vertical pass, and the wall flags before the
        /// horizontal pass; each is then set again by whatever the player overlaps. prevOnGround
        /// keeps the previous update's onGround so a landing is handled once.
        /// </summary>
        public bool onGround = false;
        public bool prevOnGround = false;
        public bool onCeiling = false;
        public bool onLeftWall = false;
        public bool onRightWall = false;
        public bool touchingLeftWall = false;
        public bool touchingRightWall = false;
        /// <summary>
        /// If set when the player hits a ceiling tile, that hit kills the player. CustomUpdate
        /// clears it before the second enemy pass on each controllable update.
        /// </summary>
        public bool onPounder = false;
        public bool onHydralicsX = false;
        public bool onHydralicsY = false;

        /// <summary>
        /// Jetpack mode: 0 none, 1 a single extra mid-air jump per airtime, and 2 a held boost that
        /// spends jetPackTimer. Any value above 0 also moves the body sprite to the row 24 pixels
        /// lower in the sheet.
        /// </summary>
        public int jetpackState = 0;
        /// <summary>
        /// Set by the mode 1 air jump and cleared on landing or wall contact, so that boost is
        /// available once per airtime.
        /// </summary>
        public bool doubleJump = false;
        public bool usingJetpack = false;
        public float jetPackFlameTimer;
        /// <summary>
        /// Updates of jetpack flame left. The jetpack sound keeps running while it is above 1, and
        /// CustomUpdate clears usingJetpack once it reaches zero.
        /// </summary>
        public int jpFlameCountdown = 0;
        float flameFPSTimer;
        int flameFrame;
        float flameAnimTimer;
        /// <summary>
        /// Refilled to 5000 whenever the player is on the ground or a wall. Mode 2 spends 10 on the
        /// first press and 140 per held update.
        /// </summary>
        public float jetPackTimer = 5000; //5 sec
        /// <summary>
        /// Looping cues started and immediately paused in the constructor, so the rest of the class
        /// only resumes and pauses them.
        /// </summary>
        public Cue jetPackLoop, wallSlideLoop;
        public bool usingHelmet;
        /// <summary>
        /// Ramps between 0 and 160 by a quarter of the elapsed milliseconds, using integer
        /// division. A 16 ms update adds 4, so a full ramp takes 40 such updates.
        /// </summary>
        public float helmetTimer = 0;
        /// <summary>
        /// Horizontal speed cap in pixels per update, also the base of the fall-speed cap
        /// (MOVE_SPEED * 1.2 = 7.2).
        /// </summary>
        public float MOVE_SPEED = 6f;
        /// <summary>
        /// A second downward term added straight to position.Y while airborne, on top of
        /// velocity.Y. It is set to 1 on landing and climbs 0.4 per airborne update to 8.5, so from
        /// 1 it reaches the cap after 19 updates (1 + 0.4 * 19 = 8.6, clamped). A jump sets it to
        /// 8.5 at once, damage to 4 and the end of a dash to 0.
        /// </summary>
        public float GRAVITY = 8.5f;
        /// <summary>
        /// Beacon sprite animation. beaconFrame cycles 0 to 6, advancing each time beaconTimer
        /// passes 1000 / 24, which integer division makes 41 ms.
        /// </summary>
        public float beaconTimer = 0;
        public int beaconFrame = 0;

        public InteractOptions canInteract = InteractOptions.none; 
        /// <summary>
        /// Zero when idle. Once set above zero it counts up and steps interactFrame from 0 to 4
        /// every 80 ms, then returns to zero.
        /// </summary>
        public float interactAnimTimer = 0;
        int interactFrame;
        
        /// <summary>
        /// gunOutTimer keeps the gun drawn and, while it is 10 or more, stops faceCameraTimer from
        /// counting down. Both it and muzzleFlashTimer drop by one per update.
        /// </summary>
        public int gunOutTimer;
        public int muzzleFlashTimer;

        /// <summary>
        /// Look offset pair. TargetPlayerDirectionOffset is pushed up to ±250 horizontally by
        /// running and ±256 vertically by holding up or down. FinalPlayerDirectionOffset eases 8
        /// percent of the remaining gap toward it each controllable update. ResetPlayer zeroes both
        /// outside Game1.NOEDITING.
        /// </summary>
        public Vector2 FinalPlayerDirectionOffset = Vector2.Zero;
        public Vector2 TargetPlayerDirectionOffset = Vector2.Zero;

        /// <summary>
        /// Shared animation frame from 0 to 7 for running, climbing, the star trail and the radio
        /// waves; animTimer accumulates milliseconds toward the next step.
        /// </summary>
        public int frame;
        float animTimer;
        /// <summary>
        /// While true, velocity is zeroed on every controllable update and the back-facing pose is
        /// drawn without a gun.
        /// </summary>
        public bool facingBack;
        public bool isClimbing;
        /// <summary>
        /// Set to 250 by most actions and counted down one per update, but only while gunOutTimer
        /// is below 10. Idle poses and the horizontal offset decay wait for it to reach zero.
        /// </summary>
        public int faceCameraTimer; //when you fire your gun, player stops for a sec

        /// <summary>
        /// Milliseconds until ResetPlayer after Die sets it to 2000. While positive, nothing of the
        /// player is drawn and the control chain is skipped.
        /// </summary>
        public float deathTimer;
        /// <summary>
        /// ResetPlayer sets this to 1001 outside Game1.NOEDITING. It counts down in milliseconds,
        /// blocks control while positive and drives the respawn beam in CustomDraw.
        /// </summary>
        public float regenerateTimer;
        /// <summary>
        /// Post-hit state counted in updates. A hit sets 120, and the body flashes in six short
        /// windows between 120 and 65. Horizontal input is ignored while the value is 90 or more,
        /// and further hits are ignored while it is positive. The normal control branch zeroes it
        /// on reaching 50, so the state lasts 70 updates there.
        /// </summary>
        public int damageTimer;
        /// <summary>
        /// Set to 300 by type 1 damage. While positive, the shock sprite replaces the body,
        /// controls are skipped and KillSoundFX runs every update.
        /// </summary>
        public float shockTimer; //takes the movement controls away a little
        /// <summary>
        /// Set to 900 by a teleport-boundary tile. Controls are skipped while it runs, and reaching
        /// zero logs a death and calls ResetPlayer directly, without Die.
        /// </summary>
        public float disintegrateTimer; //reverse the tile tile map to lava, disintegrate
        /// <summary>
        /// Counted down in milliseconds with controls skipped; on reaching zero it logs a slime vat
        /// death and calls ResetPlayer directly.
        /// </summary>
        public float slimeVatTimer;        
        /// <summary>
        /// Added to position each update beside velocity, then pulled one pixel per update toward
        /// zero on each axis, with Y snapped to zero inside ±1.
        /// </summary>
        public Vector2 extraVelocity = Vector2.Zero; //for forces like wind        
        /// <summary>
        /// Set to 30 by a wall jump and counted down once per update. While it is 1 or more, left
        /// and right input are ignored, so the jump carries the player away from the wall.
        /// </summary>
        public int jumpOffWallTimer = 0; //small window of time to jump off the wall
        public int gunWaitTimer = 0;
        
        /// <summary>
        /// hasTeleport unlocks the ability. canTeleport becomes true when a beacon is placed at
        /// teleportPosition and is cleared by ResetPlayer. teleportTimer is held at 1 while a
        /// teleport runs, teleportFrame counts 12 frames per phase, and teleportCoolDown spaces out
        /// teleport input by 400 ms.
        /// </summary>
        public bool hasTeleport = false;
        public float teleportTimer = 0;
        public bool canTeleport;
        public int teleportFrame = 0;
        public int teleportState; //1 = leave, 2 = returning
        public Vector2 teleportPosition = Vector2.Zero;
        int teleportCoolDown;

        /// <summary>
        /// dashingCounter has two meanings. While dashing, it is the updates of dash left, 11 at
        /// the start. Afterwards it is lowered by elapsed milliseconds until it is -500 or less,
        /// which is the cooldown before the next dash. preDashVelocity is restored when a dash
        /// ends.
        /// </summary>
        public bool hasDash;
        public bool dashing = false;
        public int dashingCounter;
        public int dashingDirection;
        Vector2 preDashVelocity = Vector2.Zero;

        /// <summary>
        /// Updates during which one-way tiles are ignored; set to 10 when down and jump are pressed
        /// together on one.
        /// </summary>
        public int miss3Timer = 0;
        public int gunDirection = 0;
        /// <summary>
        /// Alpha for the interaction prompt, raised 20 per update while canInteract is not none and
        /// lowered 20 otherwise.
        /// </summary>
        public int pressAAlpha;
        public int cantJumpTimer; //for time spans when you move off of a 3up, you can still jump on it for a split sec, this stops that, but doesn't stop from buffer jumps

        /// <summary>
        /// Shoulder light angle in degrees, turned 15 per update toward
        /// shoulderLightDesiredRotation: -90 for up, 90 for down, 0 for right and 180 for left.
        /// </summary>
        int shoulderLightDesiredRotation;
        public int shoulderLightRotation;
        /// <summary>
        /// shieldFrame cycles 0 to 2 every 70 ms of shieldTimer. While shieldLevelUpTimer is
        /// positive, damage is ignored and the bubble shield is drawn around the player.
        /// </summary>
        public float shieldTimer = 0;
        public int shieldFrame = 0;
        public int shieldLevelUpTimer;
        public float justJumpedTimer; //stops from jump on 3 up, collides but can still jump, so sometimes you get a double jump bounce, this stops that

        /// <summary>
        /// Milliseconds jump has been held since the last press; reset to 0 on each new press.
        /// </summary>
        public float holdingDownJumpFor;

        /// <summary>
        /// Resource counters. Values above their maxima are only clamped in the closing block of
        /// CustomUpdate, so a pickup can overshoot until then.
        /// </summary>
        public int Bombs;
        public int MaxBombs;
        public int Energy = 0;
        public int Health = 10;
        public int MaxHealth = 10;
        public int Ammo = 10;
        public int MaxAmmo = 10;
        /// <summary>
        /// ResetPlayer spends one life per respawn outside Game1.NOEDITING and triggers game over
        /// once Lives is below 1; every 100 Energy adds one.
        /// </summary>
        public int Lives = 5;
        /// <summary>
        /// While true, the special-state and control chain in CustomUpdate is skipped; the tube
        /// ride clears it when MarioTubeOffset reaches zero.
        /// </summary>
        public bool elevating = false;
        /// <summary>
        /// Counted down only while on the ground; for that time horizontal velocity and the run
        /// frame are held at zero.
        /// </summary>
        public float removeControlsTimer = 0;

        Texture2D inventoryItems;
        /// <summary>
        /// Item pickup display. It counts up from any positive value to 3000 ms while controls are
        /// skipped, and CustomDraw fades the inventory cell at getItemID in and out above the
        /// player.
        /// </summary>
        public float getItemLightTimer = 0;
        public int getItemID = 0;

        /// <summary>
        /// While true, CustomDraw shows remoteBuddy, a transmitting pose and radio waves instead of
        /// the normal body.
        /// </summary>
        public bool usingRemoteBuddy;
        public RemoteBuddy remoteBuddy = new RemoteBuddy();
        Texture2D radioWaves;
        /// <summary>
        /// Set by jumping off a ladder while holding down. Until down is released, pressing down
        /// does not grab a ladder again.
        /// </summary>
        bool ignoreDown;
        /// <summary>
        /// Tube transport. The player is first slid one pixel per update to
        /// hyperTubeDesiredPosition.X, then moved 20 pixels per update vertically to its Y.
        /// </summary>
        public bool hyperTubing;
        public Vector2 hyperTubeDesiredPosition = Vector2.Zero;
        /// <summary>
        /// Grace window in milliseconds. It is set to 100 on every grounded update and counts down
        /// after that, so a jump pressed shortly after walking off a ledge still counts as a ground
        /// jump.
        /// </summary>
        float OnGroundTimer;
        public bool RemoveControls;
        /// <summary>
        /// Milliseconds up or down has been held; only left or right input resets it. Past 2000,
        /// the vertical look offset starts to move.
        /// </summary>
        int samePositionTimer;
        /// <summary>
        /// Star power. MarioStarTIME counts up in milliseconds from any positive start and ends
        /// after 250 * 42 = 10500 ms, or as soon as Game1.sfx_MarioStar stops. MarioStarTimer paces
        /// a 60 ms step that cycles MarioStarFrame 0 to 5 and records MarioStarTrail, which holds
        /// at most five points.
        /// </summary>
        public int MarioStarTIME = 0;
        public float MarioStarTimer = 0;
        public int MarioStarFrame = 0;
        public List<Vector2> MarioStarTrail = new List<Vector2>(); 
        /// <summary>
        /// Breadcrumb trail of past positions, recorded every 90 ms while showTrail is 1 and capped
        /// at 10000 points; DrawTrail draws it while showTrail is above 0.
        /// </summary>
        public List<Vector2> rexTrail = new List<Vector2>(); 

        /// <summary>
        /// Damage pool while InMechSuit. Each accepted hit removes 20, so a full 600 lasts 30 hits.
        /// </summary>
        public int MechSuitHealth = 600;
        /// <summary>
        /// Hits absorbed before normal damage, one per 120-update cooldown; CustomDraw also picks a
        /// sheet copy from its value.
        /// </summary>
        public int DumbShield = 0;
        public int showTrail = 0;
        public int trailTimer = 0;
        public bool InMechSuit = false;
        /// <summary>
        /// Updates of low-health warning left; set to 100 when health drops to a quarter of the
        /// maximum or less.
        /// </summary>
        public int LowHealthPulseTimer = 0;
        /// <summary>
        /// While positive, Ammo is held at MaxAmmo and InfAmmoFrame cycles 1 to 6 every 80 ms.
        /// </summary>
        public int InfAmmoTimer = 0;
        public int InfAmmoFrame = 0;
        public int InfAmmoFrameTimer = 0;
        /// <summary>
        /// Milliseconds before the skid sound may play again; set to 500 each time it plays.
        /// </summary>
        int _skidTimer = 0;

        /// <summary>
        /// Loads every texture and sound cue the player uses from Game1.content and
        /// Game1.soundBank, so both must be ready before a Player is built.
        /// </summary>
        public Player()
        {
            helmet = Game1.content.Load<Texture2D>("Sprites/Player/helmet");
            spritesheet = Game1.content.Load<Texture2D>("Sprites/Player/rex_spritesheet_24x24");
            jetpackFlame = Game1.content.Load<Texture2D>("Sprites/Player/flame6x11x4");
            muzzleFlash = Game1.content.Load<Texture2D>("Sprites/Guns/ChargedBlaster/muzzleFlash-21x26");
            regenerate = Game1.content.Load<Texture2D>("Sprites/Player/checkLight-raisingBeams-26x36-25");
            shock = Game1.content.Load<Texture2D>("Sprites/Player/heroShock-48x48-2");
            teleport = Game1.content.Load<Texture2D>("Sprites/Player/teleport-appear-disappear-48x48-12");
            beacon = Game1.content.Load<Texture2D>("Sprites/Player/teleportBeacon-Base-48x48-7");
            disintegrate = Game1.content.Load<Texture2D>("Sprites/Player/heroDisintegrate-16x16-9");
            shieldBack = Game1.content.Load<Texture2D>("Sprites/Player/Shield/shield-bottom-48x48-6");
            shieldFront = Game1.content.Load<Texture2D>("Sprites/Player/Shield/shield-top-48x48-6");
            slimeVatDeath = Game1.content.Load<Texture2D>("Sprites/Player/slimeVatDeath-16x16-2");
            bubbleShield = Game1.content.Load<Texture2D>("Sprites/Player/Shield/shield-35x35-2");

            inventoryItems = Game1.content.Load<Texture2D>("Sprites/Paused/inventory_22x22");
            radioWaves = Game1.content.Load<Texture2D>("Sprites/Player/RemoteBuddy/radiosignal-24x25-12");

            idlePoses = Game1.content.Load<Texture2D>("Sprites/Player/rex-idle-24x24-row1-loopAll-row2-loop4-14-row3-loop10-11");

            // Play followed by Pause leaves each cue paused rather than stopped. CustomUpdate can
            // then toggle it with Resume and Pause and test IsPaused and IsPlaying instead of
            // fetching new cues.
            jetPackLoop = Game1.soundBank.GetCue("hero_jetpack");
            jetPackLoop.Play();
            jetPackLoop.Pause();
            wallSlideLoop = Game1.soundBank.GetCue("hero_wallSlide");
            wallSlideLoop.Play();
            wallSlideLoop.Pause();

            // In Game1.NOEDITING mode the player starts with no guns, grenades, dash, teleport or
            // jetpack, 15 of 21 health and six ammo. mainWeapon and blasterWeapon stay null, which
            // is why weapon calls in this class check for null. Otherwise all ten gun types are
            // granted, with the first as mainWeapon, plus dash, teleport, charge shot, 30 health
            // and ammo, three bombs and 15 lives.
            if (Game1.NOEDITING)
            {
                hasGrenades = false;
                hasChargeShot = false;
                blasterWeapon = null;
                GunsHas.Clear();
                mainWeapon = null;
                jetpackState = 0;

                Health = 15;
                MaxHealth = 21;
                Ammo = 6;
                MaxAmmo = 6;
                Bombs = 0;
                MaxBombs = 0;

                jetpackState = 0;
            }
            else
            {
                hasDash = true;

                hasGrenades = true;
                GunsHas.Add(new Gun_TriGun());   
                GunsHas.Add(new Gun_Automatic());
                GunsHas.Add(new Gun_Radial());
                GunsHas.Add(new Gun_GrenadeLauncher());
                GunsHas.Add(new Gun_Tracker());
                GunsHas.Add(new Gun_Mortar());
                GunsHas.Add(new Gun_RocketLauncher());
                GunsHas.Add(new Gun_Boomerang()); 
                GunsHas.Add(new Gun_LightRevolver());
                GunsHas.Add(new Gun_RailGun());
                mainWeapon = GunsHas[0];
                blasterWeapon = new Gun_Regular();
                hasChargeShot = true; //container for after implementing the charge shot
                hasTeleport = true;

                jetpackState = 0; Health = 30;
                MaxHealth = 30;
                Ammo = 30;
                MaxAmmo = 30;
                Bombs = 3;
                MaxBombs = 3;
                Lives = 15;
            }

            
        }

        /// <summary>
        /// Runs one frame of player logic. Order matters: timers and sounds come first, then a
        /// chain where only one branch runs (death, a control lock, a special state or normal
        /// control). Normal control does input, vertical move and collision, horizontal move and
        /// collision, object and enemy contact, jumps, grenades, teleport and guns, in that order.
        /// prevOnGround is saved after collision so the next frame can detect a landing, and the
        /// final block runs every frame.
        /// </summary>
        public void CustomUpdate(GameTime gameTime)
        {
            // Looking up or down: after 2000 ms of holding up or down without left or right, the
            // vertical target offset moves 12 pixels per update, clamped to ±256.
            if (Input.PressingDown() && samePositionTimer > 2000)
            {
                TargetPlayerDirectionOffset.Y += 12;
                if (TargetPlayerDirectionOffset.Y > 256)
                {
                    TargetPlayerDirectionOffset.Y = 256;
                }
            }
            if (Input.PressingUp() && samePositionTimer > 2000)
            {
                TargetPlayerDirectionOffset.Y -= 12;
                if (TargetPlayerDirectionOffset.Y < -256)
                {
                    TargetPlayerDirectionOffset.Y = -256;
                }
            }
            // The vertical target decays every update by 70 percent of itself, capped at 8 pixels.
            // Holding down at the 256 cap therefore nets +12 - 8 = +4 per update. Once released,
            // 256 falls by 8 per update until small values shrink geometrically, for example 5 to
            // 1.5 to 0.45, and anything inside ±1 snaps to 0.
            if (TargetPlayerDirectionOffset.Y != 0)
            {
                float change = TargetPlayerDirectionOffset.Y;
                change *= 0.7f;
                if (change > 8)
                {
                    change = 8;
                }
                if (change < -8)
                {
                    change = -8;
                }
                TargetPlayerDirectionOffset.Y -= change;
                if (TargetPlayerDirectionOffset.Y < 1 && TargetPlayerDirectionOffset.Y > -1) { TargetPlayerDirectionOffset.Y = 0; }
            }

            // Releasing up or down does not reset this timer; only left or right input does, so a
            // later look keeps the time already built up.
            if (Input.PressingDown() || Input.PressingUp())
            {
                samePositionTimer += gameTime.ElapsedGameTime.Milliseconds;
            }
            if (Input.PressingLeft() || Input.PressingRight())
            {
                samePositionTimer = 0;
            }

            // Star power runs while MarioStarTIME is positive, counting up from whatever start
            // value was set until it passes 10500.
            if (MarioStarTIME > 0)
            {
                MarioStarTIME += gameTime.ElapsedGameTime.Milliseconds;
                if (MarioStarTIME > 250 * 42)
                {
                    MarioStarTIME = 0;
                    MarioStarTimer = 0;
                    MarioStarFrame = 0;
                    MarioStarTrail.Clear();
                }
                MarioStarTimer += gameTime.ElapsedGameTime.Milliseconds;
                // Every 60 ms, a trail point 32 pixels right of and below position (the sprite
                // centre) is pushed to the front, and the oldest is dropped once there are more
                // than five.
                if (MarioStarTimer > 60)
                {
                    if (MarioStarTrail.Count > 0)
                    {
                        if (MarioStarTrail[0] != position)
                            MarioStarTrail.Insert(0, position + new Vector2(32));
                    }
                    else
                    {
                        MarioStarTrail.Add(position + new Vector2(32));
                    }
                    if (MarioStarTrail.Count > 5)
                    {
                        MarioStarTrail.RemoveAt(MarioStarTrail.Count - 1);
                    }
                    MarioStarTimer = 0;
                    MarioStarFrame ++;
                    if (MarioStarFrame > 5)
                    {
                        MarioStarFrame = 0;
                    }
                }
                // Star power also ends early as soon as the star sound is no longer playing,
                // clearing the trail and frame with it.
                if (!Game1.sfx_MarioStar.IsPlaying)
                {
                    MarioStarTIME = 0;
                    MarioStarTimer = 0;
                    MarioStarFrame = 0;
                    MarioStarTrail.Clear();
                }
            }

            // With showTrail at 1, a position is appended every 90 ms, skipping it if the player
            // has not moved since the last point, until 10000 points exist.
            if (showTrail == 1)
            {

                if (rexTrail.Count < 10000)
                {
                    trailTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (trailTimer > 90)
                    {
                        trailTimer = 0;
                        if (rexTrail.Count == 0)
                        {
                            rexTrail.Add(position);
                        }
                        else if (rexTrail[rexTrail.Count - 1] != position)
                        {
                            rexTrail.Add(position);
                        }

                    }
                }
            }

            if (_skidTimer > 0)
            {
                _skidTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            if(GlobalShootWait > 0)
            {
                GlobalShootWait -= gameTime.ElapsedGameTime.Milliseconds;
            }

            // ignoreDown only lasts until down is released.
            if (ignoreDown == true && Input.NotPressingDown())
            {
                ignoreDown = false;
            }

            // Counts down one per update from the 100 set in DamagePlayer. Game1.red is set at
            // counts 90, 60 and 30. Because the sound check sits in the else branch, a count that
            // matches both checks only takes the red flash.
            if (LowHealthPulseTimer > 0)
            {
                LowHealthPulseTimer--;

                if (LowHealthPulseTimer == 30 || LowHealthPulseTimer == 30 + 30 || LowHealthPulseTimer == 30 + 30 + 30)
                {
                    Game1.red = 120;
                }else
                if (LowHealthPulseTimer == 50 || LowHealthPulseTimer == 50 + 40)
                {
                    Game1.playSoundCue("blank007", position); //dead batter
                }
            }
            if (ignoreJumpLimiterTimer > 0)
            {
                ignoreJumpLimiterTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            // When the main gun is selected, the blaster's charge is reset on every update, so
            // switching back always starts uncharged and no charge sound keeps looping.
            if (!UsingBlaster && blasterWeapon != null)
            {
                blasterWeapon.chargeFrame = -1;
                blasterWeapon.chargTimer = 0;
                blasterWeapon.playedCharging = false;

                if (blasterWeapon.chargedLoopSFX.IsPlaying)
                {
                    blasterWeapon.chargedLoopSFX.Pause();
                }
                if (blasterWeapon.chargeUpSFX.IsPlaying)
                {
                    blasterWeapon.chargeUpSFX.Stop(AudioStopOptions.Immediate);
                }
            }

            //for flick the light switch fake cameraing
            if (Game1.darkLevel > 0)
            {
                // A dark level holds faceCameraTimer at 250 on every update, which keeps idle
                // poses from starting.
                faceCameraTimer = 250;
            }




            // The bubble shield animation cycles frames 0 to 2, one every 70 ms, whether or not
            // the shield is shown.
            shieldTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (shieldTimer > 70)
            {
                shieldTimer = 0;
                shieldFrame++;
                if (shieldFrame > 2)
                {
                    shieldFrame = 0;
                }
            }
            //end shield update

            if (shieldLevelUpTimer > 0)
            {
                shieldLevelUpTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            // The gun switcher needs its input held, menu controls enabled, more than one gun and
            // no dialogue; otherwise it is hidden on every update.
            if (Game1.RemoveMenuControls == false && Input.ShowGunSwitcher() && GunsHas.Count > 1 && Game1.dialoguer.DLines.Count < 1)
            {
                // Only on the update the switcher opens: play the menu sound and pause the
                // jetpack, wall-slide and star cues. Holding it open also keeps faceCameraTimer
                // and gunOutTimer at 250.
                if (Game1.gunswitcher.showing == false)
                {
                    Game1.playSoundCue("gunMenuIn", position);
                    if (jetPackLoop.IsPlaying)
                    {
                        jetPackLoop.Pause();
                    }
                    if (wallSlideLoop.IsPlaying)
                    {
                        wallSlideLoop.Pause();
                    }

                    if (Game1.sfx_MarioStar.IsPlaying)
                        Game1.sfx_MarioStar.Pause();
                }
                        Game1.gunswitcher.showing = true;
                        faceCameraTimer = 250;
                        gunOutTimer = 250;

            }
            else
                Game1.gunswitcher.showing = false;


            if (Input.PressedJump())
            {
                holdingDownJumpFor = 0;
            }
            if (Input.PressingJump())
            {
                holdingDownJumpFor += gameTime.ElapsedGameTime.Milliseconds;
            }




            // justJumpedTimer counts milliseconds, while miss3Timer and cantJumpTimer count
            // updates.
            if (justJumpedTimer > 0)
            {
                justJumpedTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }
            if (miss3Timer > 0)
            {
                miss3Timer--;
            }
            if (cantJumpTimer > 0)
            {
                cantJumpTimer--;
            }

            // The jetpack loop plays while the jetpack is in use or more than one update of flame
            // remains, and is paused otherwise.
            if (usingJetpack == true || jpFlameCountdown > 1)
            {
                if (jetPackLoop.IsPaused)
                {
                    jetPackLoop.Resume();
                }
            }
            else
            {
                if (jetPackLoop.IsPlaying)
                {
                    jetPackLoop.Pause();
                }
            }

            // usingJetpack only lasts while jpFlameCountdown stays positive. Once the flame has
            // run out it is cleared here, before the jump code later in this update reads it.
            if (usingJetpack == true && jpFlameCountdown < 1)
            {
                usingJetpack = false;
                if (jetPackLoop.IsPlaying)
                {
                    jetPackLoop.Pause();
                }
            }

            // The wall-slide loop plays only while against a wall and not climbing.
            if ((onLeftWall || onRightWall) && !isClimbing)
            {
                if (wallSlideLoop.IsPaused)
                {
                    wallSlideLoop.Resume();
                }
            }
            else if (wallSlideLoop.IsPlaying)
            {
                wallSlideLoop.Pause();
            }

            // Steps the beacon frame from 0 to 6, one step each time more than 41 ms have built
            // up.
            beaconTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (beaconTimer > 1000 / 24)
            {
                beaconTimer = 0;
                beaconFrame ++;
                if (beaconFrame > 6)
                {
                    beaconFrame = 0;
                }
            }

            

            // From here exactly one branch runs: a pending death, a control lock on the ground, or
            // the rest of the frame. While deathTimer counts down, no movement or collision
            // happens, and at zero ResetPlayer respawns the player or triggers game over.
            if (deathTimer > 0)
            {
                deathTimer -= gameTime.ElapsedGameTime.Milliseconds;
                if (deathTimer <= 0)
                {
                    ResetPlayer();
                }
                else if (deathTimer < 300 && Game1.fadeOut == false && Lives < 1)
                {
                    // With no lives left, the last 300 ms of the death countdown switch to game
                    // over. The regen point is set to a fixed spot in game-over-respawn.tmx, the
                    // regen load type is chosen, and everything is saved. This runs on each update
                    // in that window while Game1.fadeOut is false.
                    Game1.GameOver = 1;
                    Game1.Globals.a_GameOvers++;
                    damageTimer = 1;

                    Game1.Analytiker.LogSomething("--------------------------- GAME OVER ---------------------------");
                    Game1.GameOver = 1;
                    damageTimer = 1;
                    Game1.Globals.loadType = "regen"; //we still want to save everything, but load a state not on save, so if you load back into the rom you get the regen point
                    Game1.Globals.playerRegenPosition = new Vector2(928, 448);
                    Game1.Globals.lastSavedLevel = "game-over-respawn.tmx";
                    Game1.fadeNewDoorNumber = -1; //no name, keep in the same place.. will load (game-over-respawn.tmx)
                    Game1.SaveStuff(); //Saved Exit in save and over
                }
            }
            else if (removeControlsTimer > 0 && onGround == true)
            {
                // The control lock only counts down while grounded, so an airborne player falls
                // freely and the lock starts on landing; during it horizontal speed and the run
                // frame stay at zero.
                removeControlsTimer -= gameTime.ElapsedGameTime.Milliseconds;
                velocity.X = 0;
                frame = 0;
            }
            else //world saved, can handle controls now
            {
                // Elevating and the record player freeze the player completely. No special state,
                // input or collision runs, though the closing block below still does.
                if (!elevating && !UsingRecordPlayer) //not going up or down
                {
                    // A tube ride moves one pixel per update until the offset reaches zero. For
                    // example, an offset of 64 rises 64 pixels over 64 updates. The sound plays on
                    // the second update, once the value is 63, and elevating is cleared at the
                    // end.
                    if (MarioTubeOffset != 0)
                    {
                        if (MarioTubeOffset == 63 || MarioTubeOffset == -63)
                            Game1.playSoundCue("blank098", Game1.Camera.Center);
                        if (MarioTubeOffset > 0)
                        {
                            Game1.player.position.Y -= 1;
                            MarioTubeOffset--;
                        }
                        else if (MarioTubeOffset < 0)
                        {
                            Game1.player.position.Y += 1;
                            MarioTubeOffset++;
                        }
                        if (MarioTubeOffset == 0)
                        {
                            elevating = false;
                        }

                    }
                    else if (hyperTubing)
                    {
                        // Horizontal alignment compares truncated integers, so 100.7 counts as
                        // equal to 100. The arrival sound plays on the update the two become
                        // equal.
                        if ((int)position.X > (int)hyperTubeDesiredPosition.X)
                        {
                            position.X -= 1;
                            if ((int)position.X == (int)hyperTubeDesiredPosition.X)
                            {
                                Game1.playSoundCue("blank039", Game1.player.position);
                            }
                        }
                        else if ((int)position.X < (int)hyperTubeDesiredPosition.X)
                        {
                            position.X += 1;
                            if ((int)position.X == (int)hyperTubeDesiredPosition.X)
                            {
                                Game1.playSoundCue("blank039", Game1.player.position);
                            }
                        }
                        else if (position.Y < hyperTubeDesiredPosition.Y)
                        {
                            // Once X matches, a target below is approached at 20 pixels per update
                            // with the incoming sound resumed. Reaching it clamps Y, plays the
                            // arrival sound, pauses the incoming sound and ends the ride.
                            position.Y += 20;
                            Game1.Globals.hyperTubeIncomingSFX.Resume();
                            if (position.Y >= hyperTubeDesiredPosition.Y)
                            {
                                position.Y = hyperTubeDesiredPosition.Y;
                                Game1.playSoundCue("blank038", position); //wind unwind;
                                Game1.Globals.hyperTubeIncomingSFX.Pause();

                                hyperTubing = false;
                            }
                        }
                        else
                        {
                            // A target above is approached the same way, but arrival clamps Y and
                            // starts Game1.fadeOut while hyperTubing stays true.
                            position.Y -= 20;
                            if (position.Y <= hyperTubeDesiredPosition.Y)
                            {
                                position.Y = hyperTubeDesiredPosition.Y;
                                if (Game1.fadeOut == false)
                                {
                                    Game1.fadeOut = true;
                                }
                            }
                        }
                    }
                    else if (regenerateTimer > 0)
                    {
                        // ResetPlayer sets exactly 1001 and subtracting whole milliseconds moves
                        // it off that value at once, so the respawn sound plays only on the first
                        // respawn update.
                        if (regenerateTimer == 1001)
                        {
                            Game1.playSoundCue("checkpoint_respawn", Game1.Camera.Center);
                        }
                        regenerateTimer -= gameTime.ElapsedGameTime.Milliseconds;

                        // When the respawn finishes with no lives in reserve, a red ticker warning
                        // is shown.
                        if (regenerateTimer <= 0 && Game1.player.Lives == 0)
                        {
                            Game1.gui.AddTickerMessage("This is your last life!!!", Color.Red);
                        }

                    }
                    else if (shockTimer > 0)
                    {
                        // During a shock, KillSoundFX runs on every update so dash, jetpack and
                        // charge states cannot continue through it.
                        KillSoundFX();
                        shockTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    }

                    else if (slimeVatTimer > 0)
                    {
                        // The slime vat locks controls and, on expiry, records the death and goes
                        // straight to ResetPlayer without the Die countdown or giblets.
                        KillSoundFX();
                        slimeVatTimer -= gameTime.ElapsedGameTime.Milliseconds;
                        if (slimeVatTimer <= 0)
                        {
                            Game1.Analytiker.DeathsBySlimeVat += 1;
                            Game1.Analytiker.LogSomething("***************************** DEATH BY slime vat");
                            Game1.Analytiker.LogDeath(Game1.CurrentLevel.name);
                            ResetPlayer();

                            // In Game1.NOEDITING mode, the current level's name is overwritten
                            // with "switchytime" after the death has been logged under the old
                            // name.
                            if (Game1.NOEDITING)
                            {
                                Game1.CurrentLevel.name = "switchytime";
                            }
                        }

                        // In tram-room.tmx, the player is also carried left 8 pixels per update
                        // until position.X is -56 or less.
                        if (Game1.CurrentLevel.name == "tram-room.tmx" && position.X > -56)
                        {
                            position.X -= 8;
                        }
                    }
                    else if (getItemLightTimer > 0)
                    {
                        // During the pickup display, the gun and facing timers are held at zero.
                        // At 3000 ms the display ends and velocity is cleared so the player does
                        // not resume old movement.
                        faceCameraTimer = 0;
                        gunOutTimer = 0;
                        getItemLightTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (getItemLightTimer > 3000)
                        {
                            getItemLightTimer = 0;
                            velocity = Vector2.Zero;
                        }
                    }
                    else if (disintegrateTimer > 0)
                    {
                        // Disintegration kills all looping sounds, sheds dust while the timer is
                        // above 400, and on expiry logs the death and calls ResetPlayer directly.
                        KillSoundFX();
                        // A local named velocity shadows the field here, so these random drifts
                        // only steer the dust particles and the player's own velocity is
                        // untouched.
                        Vector2 velocity = new Vector2(0, -(float)Game1.RandomNumber.Next(10, 30) / 10);

                        if (direction == 1)
                            velocity.X = -(float)Game1.RandomNumber.Next(10, 20) / 10;
                        else
                            velocity.X = (float)Game1.RandomNumber.Next(10, 20) / 10;
                        int color = Game1.RandomNumber.Next(100, 200);
                        // Four particles per update are spread across the sprite width at i * 16.
                        // Their height comes from (disintegrateTimer - 450) / 7: at 900 that is
                        // 64, the feet, and at 450 it is 0, the top, so the band of dust climbs
                        // the body as the timer falls.
                        if (disintegrateTimer > 400)
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                Game1.particles.Add(new Particle( //soft, soft particles
                                    position
                                        + new Vector2(i * 16, (disintegrateTimer - 450) / 7)
                                        + new Vector2(Game1.RandomNumber.Next(0, 12), Game1.RandomNumber.Next(0, 12)),
                                    velocity,
                                    Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(1, 3),
                                    Game1.RandomNumber.Next(222, 255),
                                    new Color(color, color, color),
                                    1,
                                    "square",
                                    71.0456f,
                                    1));
                            }
                        }
                        // The countdown runs after the particles, so the last update with a timer
                        // above 400 still sheds dust.
                        disintegrateTimer -= gameTime.ElapsedGameTime.Milliseconds;
                        if (disintegrateTimer <= 0)
                        {
                            Game1.Analytiker.DeathsByDisintegration += 1;
                            Game1.Analytiker.LogSomething("***************************** DEATH BY disintegration");
                            Game1.Analytiker.LogDeath(Game1.CurrentLevel.name);
                            ResetPlayer();

                            if (Game1.NOEDITING)
                            {
                                Game1.CurrentLevel.name = "switchytime";
                            }
                        }
                    }
                    else if (interactAnimTimer > 0)
                    {
                        // Each 80 ms the timer resets to 1 rather than 0, which keeps this branch
                        // active until the fifth frame has played.
                        interactAnimTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (interactAnimTimer > 80)
                        {
                            interactAnimTimer = 1;
                            interactFrame++;
                            if (interactFrame > 4)
                            {
                                interactAnimTimer = 0;
                                interactFrame = 0;
                            }
                        }
                    }
                    else if (teleportTimer > 0)
                    {
                        // A teleport runs entirely on update counts. teleportTimer is pinned at 1
                        // and the frame advances once per update with one light particle, so each
                        // phase lasts 12 updates.
                        teleportTimer = 1;
                        teleportFrame++;
                        Game1.particles.Add(new Particle( //soft, soft particles
                                    position
                                        + new Vector2(Game1.RandomNumber.Next(0, 64), Game1.RandomNumber.Next(0, 64)),
                                    new Vector2(0, -1),
                                    1, 1,
                                    Game1.RandomNumber.Next(222, 255),
                                    new Color(255, 255, 255),
                                    1,
                                    "whiteLight",
                                    70.6456f,
                                    Game1.RandomNumber.Next(4, 10)));

                        // After frame 11 of the leaving phase, the player jumps to the beacon
                        // position and the returning phase starts. After frame 11 of that phase,
                        // the teleport ends and the beacon stays usable.
                        if (teleportFrame > 11)
                        {
                            if (teleportState == 1)
                            {
                                teleportState = 2;
                                position = teleportPosition;
                                teleportFrame = 0;
                                Game1.explosions.Add(new Explosion_SmallCircle(teleportPosition + new Vector2(32)));
                            }
                            else if (teleportState == 2)
                            {
                                teleportState = 0;
                                teleportTimer = 0;
                                teleportFrame = 0;
                                beaconFrame = 0;
                                canTeleport = true;
                            }
                        }
                    }
                    else if (Game1.infoNoder.INodes.Count <= 0)
                    {
                        //Pretty much last in the controls, but before checking to make sure can't get out of world

                        FinalPlayerDirectionOffset = Vector2.Lerp(FinalPlayerDirectionOffset, TargetPlayerDirectionOffset, 0.08f);
                        // Before the X target moves, FinalPlayerDirectionOffset eases 8 percent of
                        // the way toward it, so a gap of 250 closes by 20 on the first update.
                        // Running faster than 1 pixel per update pushes the target 5 pixels per
                        // update toward the running side, up to ±250, so a steady run reaches the
                        // cap after 50 updates.
                        if(velocity.X > 1)
                        {
                            TargetPlayerDirectionOffset.X += 5;
                            if(TargetPlayerDirectionOffset.X > 250)
                            {
                                TargetPlayerDirectionOffset.X = 250;
                            }
                        }
                        else if (velocity.X < -1)
                        {
                            TargetPlayerDirectionOffset.X -= 5;
                            if (TargetPlayerDirectionOffset.X < -250)
                            {
                                TargetPlayerDirectionOffset.X = -250;
                            }
                        }else
                        if ((direction == 1 && TargetPlayerDirectionOffset.X < 0) || (direction == -1 && TargetPlayerDirectionOffset.X > 0) || (TargetPlayerDirectionOffset.X != 0 && faceCameraTimer < 1))
                        {
                            // When not running, the X target decays by 70 percent of itself,
                            // capped at 2 pixels, but only when it points against the facing or
                            // faceCameraTimer has run out. From 250 that is 2 per update for about
                            // 125 updates, after which small values shrink and snap to 0 inside
                            // ±1.
                            float change = TargetPlayerDirectionOffset.X;
                            change *= 0.7f;
                            if(change > 2)
                            {
                                change = 2;
                            }
                            if(change < -2)
                            {
                                change = -2;
                            }
                            TargetPlayerDirectionOffset.X -= change;
                            if (TargetPlayerDirectionOffset.X < 1 && TargetPlayerDirectionOffset.X > -1) { TargetPlayerDirectionOffset.X = 0; }
                        }

                        // A hit sets damageTimer to 120. It falls one per update here and is
                        // forced to 0 on reaching 50, so the post-hit state lasts 70 updates.
                        if (damageTimer > 0)
                        {
                            damageTimer--;
                        }
                        if (damageTimer == 50)
                        {
                            damageTimer = 0;
                        }

                        // While dialogue is queued, the player is walked to the speaking spot at 4
                        // pixels per update, input is ignored and dash and jumps are unavailable.
                        if (Game1.dialoguer.DLines.Count > 0)
                        {
                            faceCameraTimer = 250;
                            if (position.X > dialoguePosition.X)
                            {
                                velocity.X = -4;

                            }
                            else
                            {
                                velocity.X = 4;
                            }

                            // The snap window of ±3 pixels is wider than half the 4-pixel step, so
                            // the walk cannot step over the target and oscillate.
                            if (position.X <= dialoguePosition.X + 3 &&
                                position.X >= dialoguePosition.X - 3)
                            {
                                position.X = dialoguePosition.X;
                                velocity.X = 0;
                                frame = 0;
                                direction = dialogueDirection;
                            }

                            // Gravity during dialogue matches the normal branch: 0.5 added to
                            // velocity.Y and GRAVITY raised 0.4 per airborne update, with fall
                            // speed capped at MOVE_SPEED * 1.2 = 7.2.
                            if (onGround == false)
                            {
                                {
                                    velocity.Y += 0.5f;
                                    if (GRAVITY < 8.5f)
                                    {
                                        GRAVITY += 0.4f;
                                    }
                                }

                            }


                            if (velocity.Y > MOVE_SPEED * 1.2f)
                            {
                                velocity.Y = MOVE_SPEED * 1.2f;
                            }
                            if (GRAVITY > 8.5f)
                            {
                                GRAVITY = 8.5f;
                            }
                            if (velocity.Y > -0.5f && velocity.Y < 0.5f)
                            {
                                velocity.Y = 0;
                            }
                            if (velocity.X > -0.5f && velocity.X < 0.5f)
                            {
                                velocity.X = 0;
                            }

                            if (extraVelocity.X > 0)
                            {
                                extraVelocity.X -= 1;
                            }
                            if (extraVelocity.X < 0)
                            {
                                extraVelocity.X += 1;
                            }
                            if (extraVelocity.Y > 0)
                            {
                                extraVelocity.Y -= 1;
                            }
                            if (extraVelocity.Y < 0)
                            {
                                extraVelocity.Y += 1;
                            }
                            if (extraVelocity.Y >= -1 && extraVelocity.Y <= 1)
                            {
                                extraVelocity.Y = 0;
                            }
                            // The walk toward the speaking spot animates at 14 frames per second,
                            // 71 ms per frame after integer division, but only while grounded and
                            // moving.
                            if (onGround == true && velocity.X != 0)
                            {
                                animTimer += gameTime.ElapsedGameTime.Milliseconds;
                            }
                            if (animTimer > 1000 / 14)
                            {
                                animTimer = 0;
                                frame++;
                                if (frame > 7)
                                {
                                    frame = 0;
                                }
                            }

                        }else

                        if (dashing == true)
                        {
                            // A dash sets velocity to a flat 20 pixels per update sideways with no
                            // vertical motion, and sheds dust behind the player. Over 11 updates
                            // it covers 220 pixels unless a wall stops it.
                            faceCameraTimer = 300;
                            if (dashingDirection == 1)
                            {
                                velocity = new Vector2(20, 0);
                                for (int i = 0; i < 5; i++)
                                {
                                    int color = Game1.RandomNumber.Next(100, 255);
                                    Game1.particles.Add(new Particle(position + new Vector2(0, 64), new Vector2(Game1.RandomNumber.Next(-3, 0), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(color, color, color), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                                }
                            }
                            else
                            {
                                velocity = new Vector2(-20, 0);
                                for (int i = 0; i < 5; i++)
                                {
                                    int color = Game1.RandomNumber.Next(100, 255);
                                    Game1.particles.Add(new Particle(position + new Vector2(64, 64), new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(color, color, color), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                                }
                            }
                            // When the counter runs out, the velocity saved at the start is
                            // restored with a small upward Y of -1 and GRAVITY at 0, so the fall
                            // after a dash builds up from nothing.
                            dashingCounter--;
                            if (dashingCounter < 1)
                            {
                                dashing = false;
                                dashingDirection = 0;
                                dashingCounter = 0;
                                velocity = preDashVelocity;
                                velocity.Y = -1;
                                GRAVITY = 0;
                            }
                        }
                        else
                        {
                            // After a dash ends at 0, dashingCounter falls by elapsed milliseconds
                            // until it is -500 or less, and only then can a new dash start. With
                            // 16 ms updates that is 32 updates of cooldown. The starting value of
                            // 0 means the first dash also waits 500 ms.
                            if (dashingCounter > -500)
                            {
                                dashingCounter -= gameTime.ElapsedGameTime.Milliseconds;
                            }
                            else if (hasDash == true && Game1.LevelStartTimer > 100 && !InMechSuit && Input.PressedDash())
                            {
                                // A dash also needs the dash ability, Game1.LevelStartTimer above
                                // 100 and no mech suit. Both directions start the same way apart
                                // from dashingDirection: 11 updates of dash, the current velocity
                                // saved and the dash sound.
                                if (direction == 1)
                                {
                                    dashingDirection = 1;
                                    Game1.playSoundCue("hero_dash", position);
                                    dashing = true;
                                    dashingCounter = 11;
                                    preDashVelocity = velocity;
                                }
                                else
                                {
                                    dashingDirection = -1;
                                    Game1.playSoundCue("hero_dash", position);
                                    dashing = true;
                                    dashingCounter = 11;
                                    preDashVelocity = velocity;
                                }
                            }
                            //end dash

                            if (usingHelmet == true)
                            {
                                if (helmetTimer < 160)
                                {
                                    helmetTimer += (gameTime.ElapsedGameTime.Milliseconds) / 4;
                                }
                            }
                            else
                            {
                                if (helmetTimer > 0)
                                {
                                    helmetTimer -= (gameTime.ElapsedGameTime.Milliseconds) / 4;
                                }
                            }


                            if (jumpOffWallTimer > 0)
                            {
                                jumpOffWallTimer--;
                            }
                            // MOVE_SPEED_FALLING, 0.5, is the step used below for running
                            // acceleration, ground friction, added fall speed and the velocity
                            // dead zone.
                            float MOVE_SPEED_FALLING = 0.5f;

                            if (gunOutTimer > 0)
                            {
                                gunOutTimer--;
                            }
                            if (muzzleFlashTimer > 0)
                            {
                                muzzleFlashTimer--;
                            }
                            // faceCameraTimer only counts down once gunOutTimer is below 10, so
                            // the facing pose lasts at least as long as the gun stays out.
                            if (faceCameraTimer > 0 & gunOutTimer < 10)
                            {
                                faceCameraTimer--;
                            }
                            // Touching the ground or a wall fully refuels the jetpack.
                            if (onGround == true || onLeftWall == true || onRightWall == true)
                            {
                                jetPackTimer = 5000;
                            }
                            jetPackFlameTimer += gameTime.ElapsedGameTime.Milliseconds;
                            // With flame left, at most one jetpack particle is emitted every 15
                            // ms. It comes from behind the pack, 12 pixels in when facing right or
                            // 56 when facing left, 74 to 89 pixels down. It drifts backward and
                            // down at 5 pixels per update, because Random.Next(5, 5) returns 5.
                            if (jpFlameCountdown > 0)
                            {
                                jpFlameCountdown--;

                                Vector2 flamePos = Vector2.Zero;
                                Vector2 flamevelocity = new Vector2(0, 0);

                                flameFPSTimer += gameTime.ElapsedGameTime.Milliseconds;
                                if (flameFPSTimer > 15)
                                {
                                    flameFPSTimer = 0;
                                    for (int i = 0; i < 1; i++)
                                    {
                                        if (direction == 1)
                                        {
                                            flamePos = position + new Vector2(12, 74 + Game1.RandomNumber.Next(0, 16));
                                            flamevelocity = new Vector2(Game1.RandomNumber.Next(-5, 0), Game1.RandomNumber.Next(5, 5));
                                        }
                                        else
                                        {
                                            flamePos = position + new Vector2(56, 74 + Game1.RandomNumber.Next(0, 16));
                                            flamevelocity = new Vector2(Game1.RandomNumber.Next(0, 5), Game1.RandomNumber.Next(5, 5));
                                        }
                                        Game1.particles.Add(new Particle(flamePos, flamevelocity, 16, 16, Game1.RandomNumber.Next(33, 400), Color.White, Game1.RandomNumber.Next(4, 7), "jetpack", Game1.RandomNumber.Next(66, 81) + 0.03f, 20));
                                    }
                                }
                            }
                            // jetPackFlameTimer wraps after 80 ms; jump release sets it to 50 and
                            // the mode 1 boost to -200, which only moves where in that cycle it
                            // sits.
                            if (jetPackFlameTimer > 80)
                            {
                                jetPackFlameTimer = 0;
                            }

                            // animTimer only builds up while running on the ground; otherwise the
                            // run frame resets to 0 unless the player is climbing, which advances
                            // animTimer in its own movement code.
                            if (onGround == true && velocity.X != 0)
                            {
                                animTimer += gameTime.ElapsedGameTime.Milliseconds;
                            }
                            else if (!isClimbing)
                            {
                                frame = 0;
                            }
                            flameAnimTimer += gameTime.ElapsedGameTime.Milliseconds;

                            // Flame frames advance every 70 / 2.5 = 28 ms. Random.Next(10) > 4 is
                            // true for 5 of its 10 values, so half the steps jump to a random
                            // frame from 0 to 3 instead.
                            if (flameAnimTimer > 70 / 2.5f)
                            {
                                flameAnimTimer = 0;
                                flameFrame++;
                                if (Game1.RandomNumber.Next(10) > 4)
                                {
                                    flameFrame = Game1.RandomNumber.Next(4);//sputtering flames, not linear
                                }
                                if (flameFrame > 3)
                                {
                                    flameFrame = 0;
                                }
                            }


                            // Climbing steps frames every 1000 / 22 = 45 ms and running every 1000
                            // / 14 = 71 ms, both after integer division.
                            if (isClimbing)
                            {
                                if (animTimer > 1000 / 22)
                                {
                                    animTimer = 0;
                                    frame ++;
                                    if (frame > 7)
                                    {
                                        frame = 0;
                                    }
                                }
                            }
                            else if (animTimer > 1000 / 14)
                            {
                                animTimer = 0;
                                frame ++;

                                if (onGround)
                                {
                                    // Footsteps are checked after the increment and before the
                                    // wrap, so the left foot sounds on frames 2 and 6 and the
                                    // right on 4 and 8, the last just before it wraps to 0.
                                    if (frame % 4 == 2)
                                        Game1.playSoundCue("footsteps_left", Game1.Camera.Center);
                                    else if (frame % 4 == 0)
                                        Game1.playSoundCue("footsteps_right", Game1.Camera.Center);
                                }
                                if (frame > 7)
                                {
                                    frame = 0;
                                }
                            }

                            // Steering only runs once removeControlsTimer has expired, and an
                            // active wall-stick timer takes priority over left and right input.
                            if (removeControlsTimer < 1)
                            {
                                // While stuck to a wall, the player faces it and horizontal speed
                                // is kept at least MOVE_SPEED into it, so the hitbox stays in
                                // contact while the jump input decides what happens next.
                                if (OnLeftWallTimer > 0)
                                {
                                    direction = -1;
                                    faceCameraTimer = 250;
                                    if (velocity.X > -MOVE_SPEED)
                                    {
                                        velocity.X = -MOVE_SPEED;
                                    }
                                }
                                else if (OnRightWallTimer > 0)
                                {
                                    direction = 1;
                                    faceCameraTimer = 250;
                                    if (velocity.X < MOVE_SPEED)
                                    {
                                        velocity.X = MOVE_SPEED;
                                    }
                                }
                                else
                                {

                                    // Input only turns the player while no wall jump is carrying
                                    // them. A flip starts the turn animation and resets
                                    // samePositionTimer.
                                    if (jumpOffWallTimer < 1 && Input.PressingLeft() && Input.NotPressingRight())
                                    {
                                        if (direction == 1)
                                        {
                                            TurningFrame = 0;
                                        }
                                        direction = -1;
                                        samePositionTimer = 0; //without this, you turn around and see something you weren't expecting, creates suspense because you you're reacting to unseen stuff            
                                    }

                                    if (jumpOffWallTimer < 1 && Input.PressingRight() && Input.NotPressingLeft())
                                    {

                                        if (direction == -1)
                                        {
                                            TurningFrame = 0;
                                        }
                                        direction = 1;
                                              samePositionTimer = 0; //without this, you turn around and see something you weren't expecting, creates suspense because you you're reacting to unseen stuff            
                                    }

                                    // Running needs a matching facing, no wall jump in progress
                                    // and damageTimer below 90, so the first 30 updates of
                                    // knockback ignore left and right.
                                    if (direction == 1 && Input.PressingRight() && jumpOffWallTimer < 1 && damageTimer < 90)
                                    {
                                        // Pressing right while still moving left on the ground is
                                        // a skid. It sheds dust every update and plays the skid
                                        // sound at most once per 500 ms. Reversing from -6 to 6 at
                                        // 0.5 per update takes 24 updates.
                                        if (velocity.X < 0 && onGround)
                                        {
                                            if (_skidTimer < 1)
                                            {
                                                Game1.playSoundCue("blank010", position);
                                                _skidTimer = 500;
                                            }
                                            for (int i = 0; i < 5; i++)
                                            {
                                                int color = Game1.RandomNumber.Next(100, 255);
                                                Game1.particles.Add(new Particle(position + new Vector2(0, 60), new Vector2(Game1.RandomNumber.Next(-3, 0), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(color, color, color), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                                            }
                                        }
                                        direction = 1;
                                        faceCameraTimer = 250;
                                        // Acceleration is 0.5 per update and only applies below
                                        // MOVE_SPEED, so from rest the player reaches 6 after 12
                                        // updates.
                                        if (velocity.X < MOVE_SPEED)
                                        {
                                            velocity.X += MOVE_SPEED_FALLING;
                                        }
                                    }
                                    else if (direction == -1 && Input.PressingLeft() && jumpOffWallTimer < 1 && damageTimer < 90)
                                    {
                                        // Mirror of the skid above, with dust thrown from the
                                        // sprite's right side.
                                        if (velocity.X > 0 && onGround)
                                        {
                                            if (_skidTimer < 1)
                                            {
                                                Game1.playSoundCue("blank010", position);
                                                _skidTimer = 500;
                                            }
                                            for (int i = 0; i < 5; i++)
                                            {
                                                int color = Game1.RandomNumber.Next(100, 255);
                                                Game1.particles.Add(new Particle(position + new Vector2(56, 60), new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(color, color, color), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                                            }
                                        }
                                        direction = -1;
                                        faceCameraTimer = 250;
                                        if (velocity.X > -MOVE_SPEED)
                                        {
                                            velocity.X -= MOVE_SPEED_FALLING;
                                        }
                                    }
                                    else if (onGround == true)
                                    {
                                        // With no steering, ground friction removes 0.5 per
                                        // update, so a speed of 6 stops after 12 updates.
                                        if (velocity.X > 0)
                                        {
                                            velocity.X -= MOVE_SPEED_FALLING;
                                        }
                                        if (velocity.X < 0)
                                        {
                                            velocity.X += MOVE_SPEED_FALLING;
                                        }
                                    }
                                    else
                                    {
                                        // In the air, drag is only 0.2 per update, so a speed of 6
                                        // falls to 0.4 after 28 updates before the dead zone below
                                        // zeroes it.
                                        if (velocity.X > 0)
                                        {
                                            velocity.X -= 0.2f;
                                        }
                                        if (velocity.X < 0)
                                        {
                                            velocity.X += 0.2f;
                                        }
                                    }
                                }
                            }
                            // Airborne, velocity.Y gains 0.5 per update and GRAVITY grows by 0.4
                            // up to 8.5. Both move the player, so the fastest fall is 7.2 + 8.5 =
                            // 15.7 pixels per update.
                            if (onGround == false)
                            {
                                velocity.Y += MOVE_SPEED_FALLING;
                                if (GRAVITY < 8.5f)
                                {
                                    GRAVITY += 0.4f;
                                }
                            }
                            if (velocity.Y > MOVE_SPEED * 1.2f)
                            {
                                velocity.Y = MOVE_SPEED * 1.2f;
                            }
                            if (GRAVITY > 8.5f)
                            {
                                GRAVITY = 8.5f;
                            }
                            // Speeds below 0.5 in either direction are zeroed, which ends friction
                            // cleanly instead of leaving the player drifting at a fraction of a
                            // pixel.
                            if (velocity.Y > -MOVE_SPEED_FALLING && velocity.Y < MOVE_SPEED_FALLING)
                            {
                                velocity.Y = 0;
                            }
                            if (velocity.X > -MOVE_SPEED_FALLING && velocity.X < MOVE_SPEED_FALLING)
                            {
                                velocity.X = 0;
                            }

                            if (extraVelocity.X > 0)
                            {
                                extraVelocity.X -= 1;
                            }
                            if (extraVelocity.X < 0)
                            {
                                extraVelocity.X += 1;
                            }
                            if (extraVelocity.Y > 0)
                            {
                                extraVelocity.Y -= 1;
                            }
                            if (extraVelocity.Y < 0)
                            {
                                extraVelocity.Y += 1;
                            }
                            if (extraVelocity.Y >= -1 && extraVelocity.Y <= 1)
                            {
                                extraVelocity.Y = 0;
                            }

                            // Facing back cancels any movement built up above, after friction and
                            // gravity have run.
                            if (facingBack)
                            {
                                velocity = Vector2.Zero;
                            }

                        }//not dashing

                        // The turn animation steps every 30 ms, showing frames 0, 1 and 2 before
                        // returning to -1.
                        if (TurningFrame > -1)
                        {
                            TurningTimer += gameTime.ElapsedGameTime.Milliseconds;
                            if (TurningTimer > 30)
                            {
                                TurningTimer = 0;
                                TurningFrame ++;
                                if (TurningFrame > 2)
                                {
                                    TurningFrame = -1;
                                }
                            }
                        }

                        //collision stuff
                        Rectangle playerRectange;
                        // Collision uses Grid_Collision values. 1 is solid, 2 a ladder, 3 a
                        // one-way tile, 4 a hazard and 7 a teleport boundary. Zero and anything
                        // else is ignored by these passes.
                        Rectangle tileRectange;
                        canInteract = InteractOptions.none;

                        int maxy = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                        int maxx = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                        // Only a window of tiles around the player is checked, from one tile
                        // before the tile holding position to one after, clamped to the grid. With
                        // 64-pixel tiles and position.X at 200, that is columns 2 to 4. The window
                        // is taken before this update's movement.
                        int gridSpotX = (int)(position.X / Game1.TileSize) - 1;
                        int gridSpotWidth = (int)(position.X / Game1.TileSize) + 2;

                        int gridSpotY = (int)(position.Y / Game1.TileSize) - 1;
                        int gridSpotHeight = (int)(position.Y / Game1.TileSize) + 2;

                        if (gridSpotX < 0)
                        {
                            gridSpotX = 0;
                        }
                        if (gridSpotWidth > maxx)
                        {
                            gridSpotWidth = maxx;
                        }
                        if (gridSpotY < 0)
                        {
                            gridSpotY = 0;
                        }
                        if (gridSpotHeight > maxy)
                        {
                            gridSpotHeight = maxy;
                        }

                        // onGround is cleared before any movement, so the GRAVITY term below is
                        // always added; a landing then snaps the player back onto the tile top.
                        onGround = false;
                        onCeiling = false;
                        onHydralicsX = false;
                        onHydralicsY = false;

                        if (usingJetpack && extraVelocity.Y < -9) //if like jetpacking up, conveyor helps you go less high
                        {
                            extraVelocity.Y = -9;
                        }

                        // A dash skips vertical movement and all vertical collision, so a dashing
                        // player neither falls nor lands until the dash ends.
                        if (dashing == false)
                        {
                            if (isClimbing == false)
                            {
                                position.Y += extraVelocity.Y;
                                position.Y += velocity.Y;
                                if (onGround == false)
                                {
                                    position.Y += GRAVITY;
                                }
                            }
                            else
                            {
                                // On a ladder, up and down move 3 pixels per update and feed
                                // animTimer directly, since the running code only feeds it while
                                // grounded.
                                if (Input.PressingUp())
                                {
                                    animTimer += gameTime.ElapsedGameTime.Milliseconds; //isClimbing so not incremented normally
                                    position.Y -= 3;


                                    // Climbing also nudges X one pixel per update toward a
                                    // 64-pixel column. At X = 60, (60 + 32) % 64 = 28 is below 32,
                                    // so X grows. It settles where the remainder is 32, which is
                                    // when X is a multiple of 64.
                                    if ((position.X + 32) % 64 < 32)
                                    {
                                        position.X += 1;
                                    }
                                    if ((position.X + 32) % 64 > 32)
                                    {
                                        position.X -= 1;
                                    }
                                }
                                if (Input.PressingDown())
                                {
                                    animTimer += gameTime.ElapsedGameTime.Milliseconds; //isClimbing so not incremented normally
                                    position.Y += 3;


                                    if ((position.X + 32) % 64 < 32)
                                    {
                                        position.X += 1;
                                    }
                                    if ((position.X + 32) % 64 > 32)
                                    {
                                        position.X -= 1;
                                    }
                                }
                            }
                            // Vertical pass hitbox: 48 wide and 64 tall, starting 8 pixels in from
                            // position.X, the same box GetRectangle returns.
                            playerRectange = new Rectangle((int)position.X + 8, (int)position.Y, 48, 64);

                            for (int i = gridSpotY; i < gridSpotHeight; i++)
                            {
                                for (int j = gridSpotX; j < gridSpotWidth; j++)
                                {
                                    if (Game1.CurrentLevel.Grid_Collision[i, j] > 0)
                                    {
                                        tileRectange = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                        if (playerRectange.Intersects(tileRectange))
                                        {
                                            // A tile acts as floor or ceiling when it is solid. A
                                            // ladder tile also acts as floor when it tops a ledge:
                                            // the player is not climbing, is above it (position.Y
                                            // + 36 above the tile top), is not pressing down and
                                            // is not rising faster than 5. It also needs a solid
                                            // tile beside it on the left or right with open space
                                            // above that neighbour.
                                            if (Game1.CurrentLevel.Grid_Collision[i, j] == 1 ||
                                                (Game1.CurrentLevel.Grid_Collision[i, j] == 2 && !isClimbing && position.Y + 36 < i * Game1.TileSize && Input.NotPressingDown() && velocity.Y > -5 && ((Game1.CurrentLevel.Grid_Collision[i, j - 1] == 1 && Game1.CurrentLevel.Grid_Collision[i - 1, j - 1] != 1) || (Game1.CurrentLevel.Grid_Collision[i, j + 1] == 1 && Game1.CurrentLevel.Grid_Collision[i - 1, j + 1] != 1))))
                                            {
                                                // A player whose top is below the tile's top hit it
                                                // from underneath, which only counts for solid
                                                // tiles; a standable ladder top is never a ceiling.
                                                if (position.Y > i * Game1.TileSize)
                                                {
                                                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 1)
                                                    {

                                                        position.Y = i * Game1.TileSize + Game1.TileSize;

                                                        // Only upward speeds beyond 13 are reduced to 13;
                                                        // the player is placed just below the tile either
                                                        // way.
                                                        if (velocity.Y < -13)
                                                        {
                                                            velocity.Y = -13;
                                                        }
                                                        // Being on a pounder while hitting a ceiling kills
                                                        // the player.
                                                        if (onPounder)
                                                        {
                                                            Die();
                                                        }
                                                        onCeiling = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // Standing on a tile cancels any wall-jump carry,
                                                    // restores the air jump and stops jetpack use.
                                                    jumpOffWallTimer = 0;

                                                    if (Input.NotPressingUp() && isClimbing) //get on ledge
                                                    {
                                                        isClimbing = false;
                                                        // Stepping off a ladder at the top turns the player
                                                        // away from any solid tile beside the ladder column,
                                                        // found as (position.X + 32) / 64. A solid tile one
                                                        // column to the right means facing left; otherwise a
                                                        // solid tile one column to the left means facing
                                                        // right.
                                                        if (Game1.CurrentLevel.Grid_Collision[(int)((position.Y + 32) / 64), (int)((position.X + 32) / 64) + 1] == 1)
                                                        {
                                                            direction = -1;
                                                        }
                                                        else if (Game1.CurrentLevel.Grid_Collision[(int)((position.Y + 32) / 64), (int)((position.X + 32) / 64) - 1] == 1)
                                                        {
                                                            direction = 1;
                                                        }
                                                    }
                                                    onGround = true;
                                                    doubleJump = false;
                                                    usingJetpack = false; //for particle trails
                                                    // Landing effects run only on the first grounded
                                                    // update, because prevOnGround is only saved at the
                                                    // end of control handling.
                                                    if (prevOnGround == false)
                                                    {
                                                        NotPrevOnGround();
                                                    }
                                                    velocity.Y = 0;
                                                    GRAVITY = 1;
                                                    // The feet are placed on the tile top: the sprite
                                                    // cell is 64 tall, so position.Y becomes the tile's
                                                    // top minus 64.
                                                    position.Y = i * Game1.TileSize - 64;
                                                }
                                            }
                                            else if (Game1.CurrentLevel.Grid_Collision[i, j] == 2)
                                            {
                                                // A ladder tile that is not a floor clears the
                                                // wall-stick timers, since a ladder must not be
                                                // treated as a wall.
                                                OnLeftWallTimer = 0;
                                                OnRightWallTimer = 0;

                                                // Climbing only starts when a 4-pixel strip at the
                                                // player's centre (X + 30) overlaps the ladder, so
                                                // brushing its edge does nothing.
                                                playerRectange = new Rectangle((int)position.X + 30, (int)position.Y, 4, 64);
                                                if (playerRectange.Intersects(tileRectange))
                                                {
                                                    // Up grabs the ladder, and so does down unless
                                                    // ignoreDown is set. No grab happens while rising
                                                    // faster than 10 pixels per update, so a strong jump
                                                    // passes by.
                                                    if ((Input.PressingUp() || (Input.PressingDown() && ignoreDown == false)) && !isClimbing && velocity.Y > -10)
                                                    {
                                                        isClimbing = true;
                                                    }
                                                }
                                            }
                                            else if (Game1.CurrentLevel.Grid_Collision[i, j] == 3)
                                            {
                                                // One-way tiles test a 32 by 14 strip at the feet
                                                // against the top of the tile. That top is 18 pixels
                                                // deep while falling but only 2 while rising, so
                                                // jumping up through the tile rarely catches it.
                                                playerRectange = new Rectangle((int)position.X + 16, (int)position.Y + 50, 32, 14);
                                                if (velocity.Y > 0)
                                                {
                                                    tileRectange = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, 18);
                                                }
                                                else
                                                {
                                                    tileRectange = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, 2);
                                                }

                                                // Landing also needs upward speed under 8 and no
                                                // drop-through in progress.
                                                if (playerRectange.Intersects(tileRectange) && velocity.Y > -8 && miss3Timer < 1 && cantJumpTimer < 1)
                                                {
                                                    // Down plus jump starts a drop-through: miss3Timer
                                                    // ignores one-way tiles for 10 updates and
                                                    // cantJumpTimer blocks the jump for 3. The tile
                                                    // still holds the player on this update, so the fall
                                                    // starts on the next.
                                                    if (Input.PressedJump() && Input.PressingDown())
                                                    {
                                                        miss3Timer = 10;
                                                        cantJumpTimer = 3;
                                                    }
                                                    jumpOffWallTimer = 0;
                                                    onGround = true;
                                                    if (Input.NotPressingUp() && isClimbing) //get on ledge
                                                    {
                                                        isClimbing = false;
                                                        if (Game1.CurrentLevel.Grid_Collision[(int)((position.Y + 32) / 64), (int)((position.X + 32) / 64) + 1] == 1)
                                                        {
                                                            direction = -1;
                                                        }
                                                        else if (Game1.CurrentLevel.Grid_Collision[(int)((position.Y + 32) / 64), (int)((position.X + 32) / 64) - 1] == 1)
                                                        {
                                                            direction = 1;
                                                        }
                                                    }
                                                    doubleJump = false;
                                                    usingJetpack = false; //for particle trails
                                                    velocity.Y = 0;
                                                    GRAVITY = 1;
                                                    position.Y = i * Game1.TileSize - 64;
                                                    if (prevOnGround == false)
                                                    {
                                                        NotPrevOnGround();
                                                    }
                                                }
                                            }
                                            else if (Game1.CurrentLevel.Grid_Collision[i, j] == 4)
                                            {
                                                // Hazard tiles only hurt through their central 32 by
                                                // 32 area, tested against a 32-wide body strip.
                                                // Invincibility mode, the mech suit and star power
                                                // all ignore them.
                                                if (!Game1.INVICIBILITYMODE && !InMechSuit && MarioStarTIME < 1)
                                                {
                                                    playerRectange = new Rectangle((int)position.X + 16, (int)position.Y, 32, 64);
                                                    tileRectange = new Rectangle(j * Game1.TileSize + 16, i * Game1.TileSize + 16, Game1.TileSize - 32, Game1.TileSize - 32);
                                                    if (playerRectange.Intersects(tileRectange))
                                                    {
                                                        Game1.Achievementer.CheckAchievment(13);
                                                        Die();
                                                    }
                                                }
                                            }
                                            else if (Game1.CurrentLevel.Grid_Collision[i, j] == 7)
                                            {  //teleport boundaries
                                                // A teleport-boundary tile's central 32 by 32 area
                                                // starts disintegration unless invincibility, star
                                                // power or a teleport in progress prevents it.
                                                if (!Game1.INVICIBILITYMODE && MarioStarTIME < 1 && Game1.player.teleportState == 0)
                                                {
                                                    playerRectange = new Rectangle((int)position.X + 16, (int)position.Y, 32, 64);
                                                    tileRectange = new Rectangle(j * Game1.TileSize + 16, i * Game1.TileSize + 16, Game1.TileSize - 32, Game1.TileSize - 32);
                                                    if (playerRectange.Intersects(tileRectange))
                                                    {
                                                        Game1.player.disintegrateTimer = 900;
                                                        Game1.playSoundCue("hero_disintigration", position);
                                                        Game1.player.KillSoundFX();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            //animTile follow tile
                            playerRectange = GetRectangle();

                            // Animated tiles get a vertical collision call only when marked
                            // collidable, using a box measured in source pixels and scaled by 4 to
                            // world pixels.
                            foreach (AnimTile at in Game1.CurrentLevel.AnimatedTiles)
                            {
                                if (at.collidable)
                                {
                                    tileRectange = new Rectangle((int)at.position.X, (int)at.position.Y, at.collWidth * 4, at.collHeight * 4);
                                    if (tileRectange.Intersects(playerRectange))
                                    {
                                        at.onCollision(this, "y");
                                    }
                                }
                            }

                            //level object y collisions
                            playerRectange = GetRectangle();

                            // Every level object overlapping the body box is told about a vertical
                            // collision; the object decides what happens.
                            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                            {
                                tileRectange = new Rectangle(
                                    (int)Game1.CurrentLevel.LevelObjects[i].Position.X,
                                    (int)Game1.CurrentLevel.LevelObjects[i].Position.Y,
                                    (int)Game1.CurrentLevel.LevelObjects[i].Size.X,
                                    (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);

                                if (tileRectange.Intersects(playerRectange))
                                {
                                    Game1.CurrentLevel.LevelObjects[i].onCollision("y");
                                }
                            }

                            //enemy collisions
                            playerRectange = GetRectangle();
                            // In the vertical pass only pounders get a collision call.
                            foreach (Enemy e in Game1.CurrentLevel.Enemies)
                            {
                                if (e is Pounder)
                                {
                                    tileRectange = e.GetRectangle();
                                    if (tileRectange.Intersects(playerRectange))
                                    {
                                        e.yCollision();
                                    }
                                }
                            }


                        }//dash y state check

                        // On a ladder, sideways movement is a flat 3 pixels per update from input
                        // and velocity is ignored; otherwise velocity and extraVelocity move the
                        // player.
                        if (isClimbing)
                        {

                            if (Input.PressingRight())
                            {
                                position.X += 3;
                            }
                            if (Input.PressingLeft())
                            {
                                position.X -= 3;
                            }
                        }
                        else
                        {
                            position.X += velocity.X;
                            position.X += extraVelocity.X;
                        }

                        onLeftWall = false;
                        onRightWall = false;

                        // The horizontal pass uses a box 49 wide, from X + 8 to X + 57, one pixel
                        // wider than the vertical box. Only solid tiles block sideways movement.
                        playerRectange = new Rectangle((int)position.X + 8, (int)position.Y, 49, 64);

                        for (int i = gridSpotY; i < gridSpotHeight; i++)
                        {
                            for (int j = gridSpotX; j < gridSpotWidth; j++)
                            {
                                if (Game1.CurrentLevel.Grid_Collision[i, j] > 0)
                                {
                                    tileRectange = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                    if (playerRectange.Intersects(tileRectange))
                                    {
                                        if (Game1.CurrentLevel.Grid_Collision[i, j] == 1)
                                        {
                                            // A solid tile whose left edge is left of position.X
                                            // is a wall on the left. The player is placed with the
                                            // hitbox's left edge exactly on the tile's right edge,
                                            // at tile right minus 8.
                                            if (position.X > j * Game1.TileSize)
                                            {
                                                position.X = j * Game1.TileSize + Game1.TileSize - 8;
                                                velocity.X = 0;
                                                // Wall contact only counts in the air, without the
                                                // jetpack, without a strong upward push
                                                // (extraVelocity.Y above -5) and without rising
                                                // faster than 18.
                                                if (!onGround && !usingJetpack && extraVelocity.Y > -5 && velocity.Y > -18)
                                                {
                                                    onLeftWall = true;
                                                }
                                            }
                                            else
                                            {
                                                if (!onGround && !usingJetpack && extraVelocity.Y > -5 && velocity.Y > -18)
                                                {
                                                    onRightWall = true;
                                                }
                                                // For a wall on the right, X = tile left - 56 leaves
                                                // the hitbox overlapping the tile by one pixel, so
                                                // the contact is found again next update. X = tile
                                                // left - 57 leaves the edges just touching, which
                                                // Rectangle.Intersects does not count as overlap.
                                                // The one-pixel overlap is used on the ground or
                                                // while pressing right.
                                                if (onGround)
                                                {
                                                    position.X = j * Game1.TileSize - 56;
                                                }
                                                else if (Input.PressingRight())
                                                {
                                                    position.X = j * Game1.TileSize - 56;
                                                }
                                                else
                                                {
                                                    position.X = j * Game1.TileSize - 57;
                                                }
                                                velocity.X = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        playerRectange = new Rectangle((int)position.X + 8, (int)position.Y, 49, 64);

                        //animtile x collision
                        foreach (AnimTile at in Game1.CurrentLevel.AnimatedTiles)
                        {
                            // Horizontal collision calls go to every overlapping animated tile,
                            // collidable or not, using its display size rather than its collision
                            // size.
                            tileRectange = new Rectangle((int)at.position.X, (int)at.position.Y, at.width * 4, at.height * 4);
                            if (tileRectange.Intersects(playerRectange))
                            {
                                at.onCollision(this, "x");
                            }
                        }

                        //Level Object Collision
                        playerRectange = new Rectangle((int)position.X + 8, (int)position.Y, 49, 64);

                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                        {
                            // Doors are tested at a parallax-shifted X: the camera's distance from
                            // 640 times the door's scrollPercent.X is subtracted. With the camera
                            // centre at 1040 and a scroll of 0.5, the box moves 200 pixels left.
                            if (Game1.CurrentLevel.LevelObjects[i] is Door)
                            {
                                tileRectange = new Rectangle( //hacky trick for door alpha
                                    -(int)((Game1.Camera.Center.X - 640) * ((Door)Game1.CurrentLevel.LevelObjects[i]).scrollPercent.X) + (int)Game1.CurrentLevel.LevelObjects[i].Position.X,
                                    (int)Game1.CurrentLevel.LevelObjects[i].Position.Y,
                                    (int)Game1.CurrentLevel.LevelObjects[i].Size.X,
                                    (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                            }
                            else
                            {
                                tileRectange = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                            }



                            if (tileRectange.Intersects(playerRectange))
                            {
                                Game1.CurrentLevel.LevelObjects[i].onCollision("x");
                            }
                        }

                        playerRectange = new Rectangle((int)position.X + 8, (int)position.Y, 49, 64);

                        //enemy Collision
                        foreach (Enemy e in Game1.CurrentLevel.Enemies)
                        {
                            // First enemy pass: each enemy's own GetRectangle against the 49-wide
                            // body box.
                            tileRectange = e.GetRectangle();
                            if (tileRectange.Intersects(playerRectange))
                            {
                                e.onCollision();
                            }
                        }

                        // The wall-stick timers refresh to 250 while pressing toward the wall, or
                        // whenever the timer has run out. This needs ignoreWallTimer expired and
                        // the player facing that wall; otherwise the timer decays in milliseconds.
                        if (onLeftWall || onRightWall)
                        {
                            if (onLeftWall == true)
                            {
                                if ((Input.PressingLeft() || OnLeftWallTimer < 1) && ignoreWallTimer < 1 && Game1.player.direction == -1)
                                {
                                    OnLeftWallTimer = 250;
                                }
                                else if (OnLeftWallTimer > 0)
                                {
                                    OnLeftWallTimer -= gameTime.ElapsedGameTime.Milliseconds;
                                }
                            }
                            if (onRightWall == true)
                            {
                                if ((Input.PressingRight() || OnRightWallTimer < 1) && ignoreWallTimer < 1 && Game1.player.direction == 1)
                                {
                                    OnRightWallTimer = 250;
                                }
                                else if (OnRightWallTimer > 0)
                                {
                                    OnRightWallTimer -= gameTime.ElapsedGameTime.Milliseconds;
                                }
                            }
                            // Hitting a wall ends a dash at once and stops all movement.
                            if (dashing)
                            {
                                dashing = false;
                                dashingCounter = 0;
                                dashingDirection = 0;
                                velocity.X = 0;
                                velocity.Y = 0;
                            }
                            jumpOffWallTimer = 0;

                            // Against a wall, velocity.Y is set to at most -4. With GRAVITY at
                            // 8.5, the next update adds 0.5 to get -3.5 and moves -3.5 + 8.5 = 5
                            // pixels down, which is the wall-slide speed.
                            if (velocity.Y > -4) //slow down on a wall, doesn't really ease into it, it's not like mario land
                            {
                                velocity.Y = -4;
                            }
                            // Wall contact restores the air jump. About half of the updates
                            // (Random.Next(10) > 4) shed dust at shoulder height on the wall side,
                            // unless climbing or rising fast.
                            if (velocity.Y > -18)
                            {
                                doubleJump = false;

                                if (velocity.Y > - 14 && Game1.RandomNumber.Next(10) > 4 && !isClimbing)
                                {
                                    Vector2 sendPosition = Vector2.Zero;
                                    // This local velocity shadows the field and only sets the dust
                                    // particle's drift.
                                    Vector2 velocity = Vector2.Zero;
                                    int color = Game1.RandomNumber.Next(100, 255);
                                    if (direction == 1)//onRight
                                    {
                                        sendPosition = position + new Vector2(64, 30);
                                        velocity = new Vector2(Game1.RandomNumber.Next(-2, 0), Game1.RandomNumber.Next(-2, 0));
                                    }
                                    else
                                    {
                                        sendPosition = position + new Vector2(0, 30);
                                        velocity = new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-2, 0));
                                    }
                                    Game1.particles.Add(new Particle(sendPosition, velocity, Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(color, color, color), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                                }
                            }
                        }
                        else
                        {
                            // Leaving the wall drops both wall-stick timers immediately.
                            OnLeftWallTimer = 0;
                            OnRightWallTimer = 0;
                        }

                        // Holding down releases a wall stick once its timer is under 100.
                        if (Input.PressingDown())
                        {
                            if (OnLeftWallTimer < 100)
                            {
                                OnLeftWallTimer = 0;
                            }
                            if (OnRightWallTimer < 100)
                            {
                                OnRightWallTimer = 0;
                            }
                        }

                        //stop climbing if not near a ladder
                        if (isClimbing)
                        {
                            // The ladder is kept only while the 4-pixel centre strip still
                            // overlaps a ladder tile in the scan window.
                            bool stayOnLadder = false;
                            playerRectange = new Rectangle((int)position.X + 30, (int)position.Y, 4, 64);

                            for (int i = gridSpotY; i < gridSpotHeight; i++)
                            {
                                for (int j = gridSpotX; j < gridSpotWidth; j++)
                                {
                                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 2)
                                    {
                                        tileRectange = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                                        if (playerRectange.Intersects(tileRectange))
                                        {
                                            stayOnLadder = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Leaving a ladder from its side or end drops the player from rest,
                            // with GRAVITY back at 1.
                            if (!stayOnLadder)
                            {
                                isClimbing = false;
                                faceCameraTimer = 250;
                                velocity.Y = 0;
                                GRAVITY = 1;
                            }
                        }

                        if (isClimbing)
                        {
                            // Climbing keeps ignoreWallTimer at 100, so wall stick cannot engage
                            // on the ladder or in the first 100 ms after leaving it. The gun timer
                            // is capped at 30 so the climbing pose comes back quickly.
                            ignoreWallTimer = 100; //way of class ledge conflicts
                            if (gunOutTimer > 30)
                            {
                                gunOutTimer = 30;//getting back on the ladder quickley
                            }
                        }
                        if (ignoreWallTimer > 0)
                        {
                            ignoreWallTimer -= gameTime.ElapsedGameTime.Milliseconds;
                        }

                        //enemy projectiles Collsion
                        onPounder = false;
                        // Second enemy pass: here each enemy's box is centred on its Position
                        // (Position minus half of Size), against a 48-wide body box.
                        playerRectange = new Rectangle((int)position.X + 8, (int)position.Y, 48, 64);
                        for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
                        {
                            tileRectange = new Rectangle(
                                (int)Game1.CurrentLevel.Enemies[i].Position.X - ((int)Game1.CurrentLevel.Enemies[i].Size.X) / 2,
                                (int)Game1.CurrentLevel.Enemies[i].Position.Y - ((int)Game1.CurrentLevel.Enemies[i].Size.Y) / 2,
                                (int)Game1.CurrentLevel.Enemies[i].Size.X,
                                (int)Game1.CurrentLevel.Enemies[i].Size.Y);

                            if (tileRectange.Intersects(playerRectange))
                            {
                                // With star power, touching an enemy takes 5 health from it on
                                // every overlapping update instead of running its collision.
                                if (MarioStarTIME > 0)
                                {
                                    Game1.CurrentLevel.Enemies[i].Health -= 5;
                                }
                                else
                                {
                                    Game1.CurrentLevel.Enemies[i].onCollision();
                                }
                            }
                        }

                        //collection
                        playerRectange = new Rectangle((int)position.X + 6, (int)position.Y, 52, 64);
                        // Pickups use a 52-wide body box from X + 6. Each collectible's box is its
                        // size shrunk by 4 pixels on every side around its centre.
                        foreach (Collectible c in Game1.collectibles)
                        {
                            tileRectange = new Rectangle(
                                (int)c.position.X - c.width / 2 + 4,
                                (int)c.position.Y - c.height / 2 + 4,
                                c.width - 8,
                                c.height - 8);

                            if (tileRectange.Intersects(playerRectange))
                            {
                                // A collectible still rising faster than 1 pixel per update cannot
                                // be taken; once collected it is marked dead rather than removed.
                                if (c.velocity.Y > -1)
                                {
                                    RecieveCollectables(c.type, c.size);
                                    c.alive = false;
                                }
                            }
                        }


                        if (OnGroundTimer > 0)
                        {
                            OnGroundTimer -= gameTime.ElapsedGameTime.Milliseconds;
                        }
                        // OnGroundTimer is refreshed after its countdown, so it reads 100 on every
                        // grounded update and then falls for 100 ms once the player leaves the
                        // ground.
                        if (onGround)
                        {
                            OnGroundTimer = 100;
                        }

                        // No jumping, grenades or teleporting while dialogue is queued.
                        if (Game1.dialoguer.DLines.Count < 1)
                        {

                            if (cantJumpTimer < 1)
                            {

                                // A ground jump, including within 100 ms of leaving the ground,
                                // sets velocity.Y to -21, or -22 with star power, unless the
                                // jetpack is in use.
                                if (Input.PressedJump() && OnGroundTimer > 0 && !usingJetpack)
                                {
                                    // GRAVITY starts at its 8.5 maximum for a jump, so the arc is
                                    // not softened by the slow build-up used after stepping off a
                                    // ledge.
                                    GRAVITY = 8.5f;
                                    velocity.Y = -21;
                                    
                                    if (MarioStarTIME > 0)
                                    {
                                        velocity.Y = -22;
                                    }
                                    faceCameraTimer = 250;
                                    Game1.playSoundCue("hero_jump", position);
                                    justJumpedTimer = 200;
                                }
                                else
                                {
                                    // A jump pressed in the air against a wall, not on a ladder,
                                    // kicks 20 up and 10 away, turns the player away and clears
                                    // the wall stick. jumpOffWallTimer = 30 then blocks steering
                                    // for the first 30 updates.
                                    if (Input.PressedJump() && onGround == false && !usingJetpack)
                                    {
                                        if (onLeftWall || onRightWall)
                                        {
                                            if (!isClimbing)
                                            {
                                                Game1.playSoundCue("hero_jump", position);
                                                jumpOffWallTimer = 30;

                                                OnLeftWallTimer = 0;
                                                OnRightWallTimer = 0;


                                                if (onLeftWall == true)
                                                { //if touching the wall must be ignorehold
                                                    velocity.Y = -20;
                                                    velocity.X = 10;
                                                    direction = 1;
                                                }
                                                else if (onRightWall == true)
                                                {
                                                    velocity.Y = -20;
                                                    velocity.X = -10;
                                                    direction = -1;
                                                }
                                            }
                                        }
                                    }
                                    // Releasing jump caps upward speed at 16 and cuts the flame,
                                    // giving variable jump height. The cap waits while
                                    // ignoreJumpLimiterTimer runs, and for about the first 15
                                    // updates of a wall jump while jumpOffWallTimer is still 16 or
                                    // more.
                                    if (Input.NotPressingJump() && ignoreJumpLimiterTimer < 1 && jumpOffWallTimer < 16) //limit jump height @16 idea, was 30
                                    {
                                        if (velocity.Y < -16)
                                        {
                                            velocity.Y = -16;
                                        }
                                        jpFlameCountdown = 0;
                                        jetPackFlameTimer = 50;
                                    }

                                    // Jetpack mode 1 is a single extra jump of -20 per airtime,
                                    // marked by doubleJump, with 10 updates of flame.
                                    if (onGround == false && onLeftWall == false && onRightWall == false && !isClimbing&& jetpackState == 1 && doubleJump == false && jumpOffWallTimer < 30
                                        && Input.PressedJump()) //State: man with jetback
                                    {
                                        velocity.Y = -20;
                                        doubleJump = true;
                                        faceCameraTimer = 250;
                                        jetPackFlameTimer = -200;
                                        jpFlameCountdown = 10;
                                        usingJetpack = true;
                                    }

                                    // Jetpack mode 2 starts with a press in the open air: -14
                                    // upward and 10 fuel spent.
                                    if (onGround == false && onRightWall == false && onLeftWall == false && !isClimbing && jetpackState == 2 && jetPackTimer > 0 && usingJetpack == false && jumpOffWallTimer < 30
                                        && Input.PressedJump())
                                    {
                                        isClimbing = false;

                                        velocity.Y = -14; //was 15
                                        jetPackTimer -= 10;
                                        usingJetpack = true;
                                        faceCameraTimer = 0;
                                    }


                                    // Jumping off a ladder is a -20 jump, or -22 with star power.
                                    // Holding down instead gives a small -5 hop and sets
                                    // ignoreDown so the same ladder is not grabbed straight back.
                                    if (isClimbing && Input.PressedJump())
                                    {
                                        isClimbing = false;
                                        GRAVITY = 8.5f;

                                        velocity.Y = -20;
                                        if (MarioStarTIME > 0)
                                        {
                                            velocity.Y = -22;
                                        }
                                        faceCameraTimer = 250;
                                        Game1.playSoundCue("hero_jump", position);
                                        if (Input.PressingDown())
                                        {
                                            ignoreDown = true; //so it doesn't jump back on it
                                            velocity.Y = -5;
                                        }
                                    }

                                    // Holding jump in mode 2 keeps velocity.Y at -14 and spends
                                    // 140 fuel per update with 5 updates of flame; reaching zero
                                    // refills the tank to 5000.
                                    if (onGround == false && onRightWall == false && onLeftWall == false && jetpackState == 2 && jetPackTimer > 0 && usingJetpack && Input.PressingJump())
                                    {
                                        isClimbing = false;
                                        velocity.Y = -14; //was 15
                                        jetPackTimer -= 140;
                                        faceCameraTimer = 250;
                                        jpFlameCountdown = 5;
                                        if (jetPackTimer <= 0)
                                        {
                                            jetPackTimer = 5000;
                                        }
                                    }
                                }
                            }

                            gunWaitTimer -= gameTime.ElapsedGameTime.Milliseconds;

                            // Grenades are thrown by three rules: holding down drops one, climbing
                            // while holding up tosses one straight up, and otherwise one is thrown
                            // in an arc. Each throw uses one bomb.
                            if (Input.ThrowGrenade() && hasGrenades && Bombs > 0)
                            {
                                faceCameraTimer = 250;
                                Grenade g = new Grenade_Player();
                                g.ZDepth = 75.75f;

                                // A dropped grenade sits 32 pixels ahead of the player's centre at
                                // foot height, or at the centre line when climbing, with no spin.
                                if (Input.PressingDown())
                                {
                                    g.Position = position + new Vector2(32, 48) + new Vector2(direction * 32, 0);
                                    if (isClimbing)
                                    {
                                        g.Position.X = position.X + 32;
                                    }


                                    g.RotationSpeed = 0f;
                                    g.Rotation = 0f;

                                    Game1.playSoundCue("grenade_clink", position);
                                }
                                else if (isClimbing && Input.PressingUp())
                                {
                                    // Tossed from a ladder, the grenade rises at 16 pixels per
                                    // update with a one-pixel drift toward the facing side.
                                    Game1.playSoundCue("hero_grenadeToss", position);
                                    g.Position = position + new Vector2(32, 12);
                                    g.Velocity = new Vector2(direction, -16);
                                }
                                else
                                {
                                    g.Position = position + new Vector2(32);
                                    Game1.playSoundCue("hero_grenadeToss", position);
                                    // Random.Next excludes its upper bound, so a normal throw
                                    // starts at 10 to 12 sideways and -10 to -8 up. Half the
                                    // player's X speed and a third of the Y speed are added, so
                                    // running right at 6 adds 3.
                                    if (direction > 0)
                                    {
                                        g.Velocity = new Vector2(Game1.RandomNumber.Next(10, 13), Game1.RandomNumber.Next(-10, -7)) + new Vector2(velocity.X / 2, velocity.Y / 3);
                                    }
                                    else
                                    {
                                        g.Velocity = new Vector2(Game1.RandomNumber.Next(-13, -10), Game1.RandomNumber.Next(-10, -7)) + new Vector2(velocity.X / 2, velocity.Y / 3);
                                    }
                                }

                                Game1.allGrenades.Add(g);
                                Bombs--;
                            }

                            if (teleportCoolDown > 0)
                            {
                                teleportCoolDown -= gameTime.ElapsedGameTime.Milliseconds;
                            }
                            // Teleport input is read only after a 400 ms cooldown. Teleporting
                            // needs a placed beacon; placing a beacon needs only the ability, and
                            // it moves any existing beacon to the current position.
                            if (hasTeleport && teleportCoolDown < 1)
                            {
                                if (Input.Teleport() && canTeleport == true)
                                {
                                    teleportCoolDown = 400;
                                    teleportTimer = 1;
                                    teleportState = 1;
                                    Game1.playSoundCue("hero_teleport", position);
                                    Game1.explosions.Add(new Explosion_SmallCircle(position + new Vector2(32)));
                                }

                                if (Input.PlaceTeleportBeacon())
                                {
                                    beaconFrame = 0;
                                    canTeleport = true;
                                    teleportPosition = position;
                                    Game1.playSoundCue("hero_teleportPlace", position);
                                }
                            }
                        }

                        //increment States
                        if (Health < 1)
                        {
                            // Health below 1 calls Die on every controllable update, but Die
                            // ignores repeat calls while its deathTimer runs.
                            Game1.Analytiker.DeathsByLowHealth += 1;
                            Game1.Analytiker.LogSomething("***************************** DEATH BY zero health");

                            Die();
                        }
                        // Reaching 100 Energy converts 100 into one life, with a ticker message, a
                        // HUD flash and a sound. At 103 Energy, 3 remains and Lives rises by one.
                        // Only one life is paid per update, so totals of 200 or more pay out over
                        // several updates.
                        if (Energy > 99)
                        {
                            Game1.gui.AddTickerMessage("100 Energeons! +1 LIFE", Color.Yellow);
                            Game1.gui.FlashHudTimer_Yellow = 1100;
                            Lives++;
                            Energy -= 100;
                          
                            Game1.playSoundCue("hero_1up", Game1.Camera.Center);
                            Game1.gui.lifeFlash = 800;

                        }

                        // gun direction
                        if (!isClimbing)
                        {
                            // On a ladder, gunDirection keeps its previous value unless a
                            // direction is pressed; off the ladder, it starts from zero each
                            // update.
                            gunDirection = 0;//1 = up, 2 = right, 3 = down, 4 = left     
                        }
                        if (Input.PressingUp())
                        {
                            gunDirection = 1;
                        }
                        else if (Input.PressingDown())
                        {
                            gunDirection = 3;
                        }
                        else if (isClimbing)
                        {
                            if (Input.PressingRight())
                            {
                                gunDirection = 2;
                            }
                            else if (Input.PressingLeft())
                            {
                                gunDirection = 4;
                            }
                        }
                        else
                        {
                            if (direction == 1)
                            {
                                gunDirection = 2;
                            }
                            else
                            {
                                gunDirection = 4;
                            }
                        }

                        //Interaction A stuff
                        if (canInteract != InteractOptions.none)
                        {
                            // The prompt alpha moves in steps of 20 from whatever value it had.
                            if (pressAAlpha < 255)
                            {
                                pressAAlpha += 20;
                            }
                        }
                        else
                        {
                            if (pressAAlpha > 0)
                            {
                                pressAAlpha -= 20;
                            }
                        }

                        // Guns update only with no dialogue and outside the mech suit.
                        if (Game1.dialoguer.DLines.Count < 1 && !InMechSuit) //can update guns because of the ugly angle update thing
                        {
                            if (blasterWeapon != null)
                            {
                                blasterWeapon.Update(gameTime);
                            }
                            if (mainWeapon != null)
                            {
                                mainWeapon.Update(gameTime);
                            }
                        }

                        // Saved after all collision, so the next update can tell the first
                        // grounded update apart from later ones.
                        prevOnGround = onGround;

                        if (Game1.shoulderLight)
                        {
                            // The shoulder light turns 15 degrees per update, so swinging from 0
                            // to 180 takes 12 updates. The angle resets to 0 once it passes ±360.
                            int shoulderLightAngleSpeed = 15;

                            if (shoulderLightRotation > 360)
                            {
                                shoulderLightRotation = 0;
                            }
                            if (shoulderLightRotation < -360)
                            {
                                shoulderLightRotation = 0;
                            }
                            //shoulderLightDesiredRotation  -90 up +90 down +0 right +180 left
                            if (gunDirection == 1)//up
                            {
                                // The target angle comes from gunDirection first (up or down) and
                                // otherwise from the facing.
                                shoulderLightDesiredRotation = -90;
                            }
                            else if (gunDirection == 3)//down
                            {
                                shoulderLightDesiredRotation = 90; ;
                            }
                            else if (direction == 1)//right
                            {
                                shoulderLightDesiredRotation = 0;
                            }
                            else if (direction == -1)//left
                            {
                                shoulderLightDesiredRotation = 180;
                            }

                            if (shoulderLightDesiredRotation == 0)
                            {
                                if (shoulderLightRotation != 0 && shoulderLightRotation != 360 && shoulderLightRotation != -360)
                                {
                                    if ((shoulderLightRotation < 180 && shoulderLightRotation > 0) || (shoulderLightRotation > -180 && shoulderLightRotation < -360))
                                    {
                                        shoulderLightRotation -= shoulderLightAngleSpeed;
                                    }
                                    else
                                    {
                                        shoulderLightRotation += shoulderLightAngleSpeed;
                                    }
                                }
                                else
                                {
                                    shoulderLightRotation = 0;
                                }
                            }
                            else if (shoulderLightDesiredRotation == 180)
                            {
                                if (shoulderLightRotation != 180 && shoulderLightRotation != -180)
                                {
                                    if ((shoulderLightRotation < 360 && shoulderLightRotation > 180) || (shoulderLightRotation > -180 && shoulderLightRotation <= -360) || (shoulderLightRotation <= 0 && shoulderLightRotation > -180))
                                    {
                                        shoulderLightRotation -= shoulderLightAngleSpeed;
                                    }
                                    else
                                    {
                                        shoulderLightRotation += shoulderLightAngleSpeed;
                                    }
                                }
                                else
                                {
                                    shoulderLightRotation = 180;
                                }
                            }
                            else if (shoulderLightDesiredRotation == 90)
                            {
                                if (shoulderLightRotation != 90 && shoulderLightRotation != -270)
                                {
                                    if ((shoulderLightRotation < -270 && shoulderLightRotation > -90) || (shoulderLightRotation < 270 && shoulderLightRotation > 90))
                                    {
                                        shoulderLightRotation -= shoulderLightAngleSpeed;
                                    }
                                    else
                                    {
                                        shoulderLightRotation += shoulderLightAngleSpeed;
                                    }
                                }
                                else
                                {
                                    shoulderLightRotation = 90;
                                }
                            }
                            else if (shoulderLightDesiredRotation == -90)
                            {
                                if (shoulderLightRotation != -90 && shoulderLightRotation != 270)
                                {
                                    if ((shoulderLightRotation < 270 && shoulderLightRotation > 90) || (shoulderLightRotation < -90 && shoulderLightRotation > -270))
                                    {
                                        shoulderLightRotation += shoulderLightAngleSpeed;
                                    }
                                    else
                                    {
                                        shoulderLightRotation -= shoulderLightAngleSpeed;
                                    }
                                }
                                else
                                {
                                    shoulderLightRotation = -90;
                                }
                            }
                        }

                        // The player dies on leaving the level box: fully off the left edge, more
                        // than 16 pixels past the right edge, or more than 32 pixels below the
                        // bottom, using camera bounds in tiles. Because && binds tighter than ||,
                        // the elevating and hyperTubing exemptions apply only to the bottom check.
                        if (position.X + 64 + 16 < 0 ||
                            position.X - 16 > Game1.CurrentLevel.cameraBoundsWidth * Game1.TileSize + (Game1.CurrentLevel.cameraBoundsWidthStart * Game1.TileSize) ||
                            position.Y - 32 > Game1.CurrentLevel.cameraBoundsHeight * Game1.TileSize + (Game1.CurrentLevel.cameraBoundsHeightStart * Game1.TileSize) && !elevating && !hyperTubing
                            )//break the world
                        {
                            Die();
                        }
                    }

                } // if elevating
            } //fadeout

            {
                // This block runs on every update, even during death, control locks and tube
                // rides.
                Rectangle playerRectange = new Rectangle((int)position.X + 10, (int)position.Y, 44, 64);

                // Camera overriders, invisible walls and invisible doors always get a vertical
                // collision call from a 44-wide body box, so these triggers work while the rest of
                // the chain is skipped.
                foreach (LevelObject lo in Game1.CurrentLevel.LevelObjects)
                {
                    //camera overrider
                    if (lo is CameraOverrider || lo is InvisibleWall || lo is InvisibleDoor)
                    {
                        Rectangle tileRectange = new Rectangle((int)lo.Position.X, (int)lo.Position.Y, (int)lo.Size.X, (int)lo.Size.Y);
                        if (tileRectange.Intersects(playerRectange))
                        {
                            lo.onCollision("y");
                        }
                    }
                }
                
                if (InfAmmoTimer > 0)
                {
                    // Infinite ammo pins Ammo to MaxAmmo on every update while the timer runs down
                    // in milliseconds.
                    Ammo = MaxAmmo;
                    InfAmmoTimer -= gameTime.ElapsedGameTime.Milliseconds;

                    InfAmmoFrameTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (InfAmmoFrameTimer > 80)
                    {
                        InfAmmoFrameTimer = 0;
                        InfAmmoFrame++;
                        if (InfAmmoFrame > 6)
                        {
                            InfAmmoFrame = 1;
                        }
                    }

                    if (!Game1.sfx_MarioStar.IsPlaying)
                    {
                        InfAmmoFrame = 0;
                        InfAmmoFrameTimer = 0;
                        InfAmmoFrame = 0;
                    }
                }
                else
                {
                    InfAmmoFrame = 0;
                }

                // Stats are clamped after all pickups for the update. Health 29 plus a medium
                // pickup of 2 becomes 31 and is clamped to 30.
                if (Health > MaxHealth)
                {
                    Health = MaxHealth;
                }
                if (Ammo > MaxAmmo)
                {
                    Ammo = MaxAmmo;
                }
                if (Bombs > MaxBombs)
                {
                    Bombs = MaxBombs;
                }

                if (faceCameraTimer < 1)
                {
                    // Idle poses play only while faceCameraTimer is zero, at 130 ms per frame. Row
                    // 0 plays frames 0 to 14 once.
                    if (idleFrame > -1)
                    {
                        idleAnimTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (idleAnimTimer > 130)
                        {
                            idleAnimTimer = 0;
                            idleFrame++;
                            if (idleRow == 0)
                            {
                                if (idleFrame > 14)
                                {
                                    idleFrame = -1;
                                }
                            }
                            else if (idleRow == 1)
                            {
                                // Row 1 runs to frame 14, then jumps back to frame 4 twice before
                                // ending, so frames 4 to 14 repeat.
                                if (idleFrame > 13 && idleSecondTimer < 2)
                                {
                                    idleSecondTimer ++;
                                    idleFrame = 4;
                                }
                                if (idleFrame > 14)
                                {
                                    idleFrame = -1;
                                }
                            }
                            else if (idleRow == 2)
                            {
                                // Row 2 runs to frame 10, then loops between frames 9 and 10 nine
                                // times before ending.
                                if (idleFrame > 10)
                                {
                                    if (idleSecondTimer < 9)
                                    {
                                        idleSecondTimer++;
                                        idleFrame = 9;
                                    }
                                    else
                                    {
                                        idleFrame = -1;
                                    }
                                }
                            }
                        }
                    }
                    else //-1
                    {
                        if (idleTimer > 0)
                        {
                            idleTimer -= gameTime.ElapsedGameTime.Milliseconds;
                        }
                        else
                        {
                            // The wait until the next idle pose is 10000 to 19999 ms, since
                            // Random.Next excludes its upper bound.
                            idleTimer = Game1.RandomNumber.Next(10000, 20000);
                            // Random.Next(100) > 95 holds for 96 to 99, 4 values out of 100, so a
                            // 4 percent chance plays a dialogue run instead of an idle pose.
                            if (Game1.RandomNumber.Next(100) > 95)//unlikely
                            {
                                DialogueLibrary.AddRun(3000, Game1.player.position);
                            }
                            else
                            {
                                idleFrame = 0;
                                // Random.Next(3) gives row 0, 1 or 2.
                                idleRow = Game1.RandomNumber.Next(3);
                                idleAnimTimer = 0;
                                idleSecondTimer = 0;
                            }
                        }
                    }
                }
                else
                {
                    // Any activity that sets faceCameraTimer cancels a pose in progress and
                    // rerolls the wait.
                    idleFrame = -1;
                    idleTimer = Game1.RandomNumber.Next(10000, 20000);
                }
            }




        } //end player update

        /// <summary>
        /// Draws the beacon and then exactly one body representation chosen by priority: nothing
        /// while dying, then dash, shock, disintegration, slime vat, item pickup and remote buddy.
        /// Otherwise a normal body is drawn, with respawn and teleport overlays, gun, pose, shield
        /// and star trail. All sprites use 24-pixel source cells drawn at 4x scale, 96 pixels
        /// across.
        /// </summary>
        public void CustomDraw(SpriteBatch spriteBatch)
        {
            // The beacon stays visible once placed, except during the returning phase of a
            // teleport.
            if (canTeleport && teleportState < 2)
            {
                // The beacon is 48 source pixels drawn at 4x, so 192 wide. Starting 64 pixels up
                // and left of position centres it on the 64-pixel player cell.
                spriteBatch.Draw(beacon, teleportPosition - new Vector2(64), new Rectangle(beaconFrame * 48, 0, 48, 48), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 69f);
            }

            se = SpriteEffects.None;
            if (direction == -1)//left
            {
                se = SpriteEffects.FlipHorizontally;
            }

            // Centre of the 64-pixel player cell; body sprites are drawn around it with an origin
            // of 12, half of a 24-pixel cell.
            Vector2 playerOrigin = new Vector2((int)position.X + 32, (int)position.Y + 32);

            // These select a copy of the sheet. flashingFramesOldY is added to the source X and
            // flashingFramesOldX to the source Y. Each step of 192 is eight 24-pixel cells.
            int flashingFramesOldY = 0;
            int flashingFramesOldX = 0;
            // Damage flashing shows the copy 192 pixels to the right whenever damageTimer lies
            // strictly inside 65 to 70, 75 to 80, and so on up to 115 to 120. That is six windows
            // of four updates each.
            if (damageTimer > 65 && damageTimer < 70 ||
                    (damageTimer > 65 + 10 && damageTimer < 70 + 10) ||
                    (damageTimer > 65 + 20 && damageTimer < 70 + 20) ||
                    (damageTimer > 65 + 30 && damageTimer < 70 + 30) ||
                    (damageTimer > 65 + 40 && damageTimer < 70 + 40) ||
                    (damageTimer > 65 + 50 && damageTimer < 70 + 50))
            {
                flashingFramesOldY = 192; 
                flashingFramesOldX = 0;
            }

            if(MarioStarTIME > 0)
            {
                // Star power cycles through six sheet copies, one per MarioStarFrame, at offsets
                // of 192 and 384 in both directions.
                if (MarioStarFrame == 0)
                {
                    flashingFramesOldY = 0;
                    flashingFramesOldX = 192;
                }
                else if (MarioStarFrame == 1)
                {
                    flashingFramesOldY = 192;
                    flashingFramesOldX = 192;
                }
                else if (MarioStarFrame == 2)
                {
                    flashingFramesOldY = 192 * 2; 
                    flashingFramesOldX = 192;
                }
                else if (MarioStarFrame == 3)
                {
                    flashingFramesOldY = 0;
                    flashingFramesOldX = 192 * 2;
                }
                else if (MarioStarFrame == 4)
                {
                    flashingFramesOldY = 192;
                    flashingFramesOldX = 192 * 2;
                }
                else if (MarioStarFrame == 5)
                {
                    flashingFramesOldY = 192 * 2;
                    flashingFramesOldX = 192 * 2;
                }
                // In the first 180 ms of star power, the damage-flash copy briefly takes over
                // three times: at 30 to 60, 90 to 120 and 150 to 180 ms.
                if (MarioStarTIME > 30 && MarioStarTIME < 30 + 30 ||
                    (MarioStarTIME > 30 + 30 + 30 && MarioStarTIME < 30 + 30 + 30 + 30) ||
                    (MarioStarTIME > 30 + 30 + 30 + 30 + 30 && MarioStarTIME < 30 + 30 + 30 + 30 + 30 + 30))
                {
                    flashingFramesOldY = 192;
                    flashingFramesOldX = 0;
                }
            }
            else if (DumbShield > 0)
            {
                // DumbShield picks a copy in the fourth column of copies: 3 charges use row 0, 2
                // use row 192 and 1 uses row 384.
                flashingFramesOldY = (4 - DumbShield - 1) * 192;
                flashingFramesOldX = 192 * 3;
            }

            // While deathTimer is positive, nothing of the player is drawn.
            if (deathTimer <= 0)//not dying
            {
                if (dashing)
                {
                    // Dash afterimages grow in number as the counter falls: 20 - 11 * 1.5 = 3.5
                    // gives 4 images at the start, and a counter of 1 gives 19. Each image sits 10
                    // pixels further behind, with alpha falling by 15 out of 255 and depth
                    // decreasing.
                    for (int i = 0; i < 20 - (dashingCounter * 1.5f); i++)
                    {
                        spriteBatch.Draw(spritesheet, new Vector2((int)playerOrigin.X - (i * 10 * direction), (int)playerOrigin.Y), new Rectangle(flashingFramesOldY + (16 * 6), flashingFramesOldX, 24, 24), new Color(255, 255, 255) * ((215 - (i * 15)) / 255f), 0, new Vector2(24 / 2), 4, se, 68.83f - i / 10f);
                    }
                }
                else if (shockTimer > 0)
                {
                    // The shock sprite picks one of its two frames at random on every draw.
                    int show = Game1.RandomNumber.Next(0, 2);
                    spriteBatch.Draw(shock, position - new Vector2(64), new Rectangle(show * (24 * 2), 0, 24 * 2, 24 * 2), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 69f);
                }
                else if (disintegrateTimer > 0)
                {
                    if (disintegrateTimer > 500)
                    {
                        // Disintegration frames come from 9 - (timer - 450) / 50 with integer
                        // division. A timer of 900 shows frame 0 and 501 shows frame 8; nothing is
                        // drawn at 500 or below.
                        int frame = 9 - ((int)disintegrateTimer - 450) / 50;
                        spriteBatch.Draw(disintegrate, position, new Rectangle(frame * 16, 0, 16, 16), Color.White, 0, Vector2.Zero, 4, se, 69.758f);
                    }
                }
                else if (slimeVatTimer > 0)
                {
                    if (slimeVatTimer > 0)
                    {
                        // Slime vat frames step every 83 ms counted from 1000: a timer of 1000
                        // shows frame 0 and 917 shows frame 1.
                        spriteBatch.Draw(slimeVatDeath, position, new Rectangle((int)(1000 - slimeVatTimer) / 83 * 16, 0, 16, 16), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 69f);
                    }
                }
                else if (getItemLightTimer > 0)
                {
                    // Between 500 and 2500 ms of the pickup, the first slime vat frame replaces
                    // the body; before and after, the first body cell is shown unflipped.
                    if (getItemLightTimer > 500 && getItemLightTimer < 2500)
                    {
                        spriteBatch.Draw(slimeVatDeath, position, new Rectangle(0, 0, 16, 16), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 69.47f);
                    }
                    else
                    {
                        spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY, flashingFramesOldX, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, SpriteEffects.None, 69.48f);
                    }
                    float alpha = 0;
                    // The item icon's alpha rises as timer / 1000, clamped to 1, then from 1500
                    // falls as (3000 - timer) / 1000. At 2000 it is still 1 after the clamp, at
                    // 2500 it is 0.5 and at 3000 it is 0.
                    if (getItemLightTimer < 1500)
                    {
                        alpha = getItemLightTimer / 1000;
                    }
                    else
                    {
                        alpha = (1500 - (getItemLightTimer - 1500)) / 1000;
                    }
                    if (alpha > 1)
                    {
                        alpha = 1;
                    }

                    // Inventory cells are 22 pixels with ten per row, so getItemID 23 is column 3,
                    // row 2. The icon rises one pixel per 120 ms of the pickup.
                    spriteBatch.Draw(inventoryItems, position + new Vector2(32, -16 - getItemLightTimer / 120), new Rectangle((getItemID % 10) * (12 + 10), (getItemID / 10) * (12 + 10), 12 + 10, 12 + 10), Color.White * alpha, 0, new Vector2((12 + 10) / 2), 4, SpriteEffects.None, 69.48f);
                }
                else if (usingRemoteBuddy)
                {
                    remoteBuddy.Draw(spriteBatch);

                    // The remote buddy pose is the sixth cell of the body row, 24 * 5 pixels in.
                    spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY + (24 * 5), flashingFramesOldX, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, 69.48f);

                    // Radio wave frames are 24 pixels wide and follow the shared frame counter,
                    // drawn 60 pixels ahead of the player on the facing side.
                    spriteBatch.Draw(radioWaves, new Vector2((int)position.X + 32, (int)position.Y) + new Vector2(direction * 60, -40), new Rectangle((frame) * (4 * 6), 0, (4 * 6), 25), Color.White, 0, new Vector2((4 * 6) / 2), 4, se, 69.49f);
                }
                else
                {
                    Vector2 heroOffSet = new Vector2(48, 8); //helmet
                    float heroOffsetDepth = 69.001f;

                    if (frame == 1 || frame == 5)
                    {
                        heroOffSet.Y += 4;
                    }
                    else if (frame == 3 || frame == 7)
                    {
                        heroOffSet.Y -= 4;
                    }

                    // Any jetpack mode moves most body poses to the row 24 pixels lower.
                    int jetpackRowOffset = 0;

                    if (jetpackState > 0)
                        jetpackRowOffset = 24;

                    // The respawn beam plays 25 frames across the 1000 ms respawn, one per 40 ms,
                    // from (1000 - timer) / 40.
                    if (regenerateTimer > 40)
                    {
                        if (regenerateTimer > 40)
                        {
                            spriteBatch.Draw(regenerate, position - new Vector2(20, 76), new Rectangle((int)((1000 - regenerateTimer) / 40) * 26, 0, 26, 36), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, heroOffsetDepth + 1.098f);
                        }
                    }
                    else if (teleportTimer > 0)
                    {
                        // The teleport sheet's second row plays while leaving and its first row
                        // while returning.
                        if (teleportState == 2)
                        {
                            spriteBatch.Draw(teleport, position - new Vector2(64), new Rectangle((teleportFrame * (24 * 2)), 0 * 48, 24 * 2, 24 * 2), Color.White, 0, Vector2.Zero, 4, se, heroOffsetDepth + 1.098f);
                        }
                        else if (teleportState == 1)
                        {
                            spriteBatch.Draw(teleport, position - new Vector2(64), new Rectangle((teleportFrame * (24 * 2)), 1 * 48, 24 * 2, 24 * 2), Color.White, 0, Vector2.Zero, 4, se, heroOffsetDepth + 1.098f);
                        }
                    }
                    else if (interactAnimTimer > 0)
                    {
                        // The interaction animation uses the row 144 pixels down, the seventh row,
                        // with interactFrame as the column.
                        spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY + (interactFrame * 24), 144 + flashingFramesOldX, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, heroOffsetDepth);
                    }
                    else if (elevating)
                    {
                        spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY, flashingFramesOldX, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, heroOffsetDepth);
                    }
                    else if (hyperTubing)
                    {
                        // Once the tube ride is aligned and moving vertically, the body is drawn
                        // at a different layer depth, 38.76, instead of the usual 69.001.
                        if ((int)position.X == (int)hyperTubeDesiredPosition.X)
                        {
                            spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY, flashingFramesOldX, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, 38.76f);
                        }
                        else
                        {
                            spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY, flashingFramesOldX, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, heroOffsetDepth);
                        }
                    }
                    else
                    {
                        // The gun is drawn before the body and only while it is out, with no
                        // dialogue or info nodes showing, and not while facing back.
                        if (gunOutTimer > 0 && Game1.dialoguer.DLines.Count < 1 && Game1.infoNoder.INodes.Count < 1 && !facingBack)
                        {
                            if (UsingBlaster)
                            {
                                if (blasterWeapon != null)
                                {
                                    blasterWeapon.Draw(spriteBatch);
                                }
                            }
                            else
                            {
                                if (mainWeapon != null)
                                {
                                    mainWeapon.Draw(spriteBatch);
                                }
                            }
                        }

                        // Pose priority for the normal body: back view, ladder, dialogue stance,
                        // idle, turning, airborne, recoil, and finally the run cycle.
                        if (facingBack)
                        {
                            spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY, flashingFramesOldX + 96, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, SpriteEffects.None, heroOffsetDepth);
                        }
                        else if (isClimbing)
                        {
                            spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY + (frame * 24), flashingFramesOldX + 96, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, heroOffsetDepth);
                        }
                        else if (Game1.dialoguer.DLines.Count > 0 && velocity.X == 0)
                        {
                            spriteBatch.Draw(spritesheet, playerOrigin - new Vector2(0, 0), new Rectangle(flashingFramesOldY + (24 * 6), flashingFramesOldX + jetpackRowOffset, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, heroOffsetDepth);
                        }
                        else if (faceCameraTimer < 1)//idle
                        {
                            if (idleFrame > -1)
                            {
                                spriteBatch.Draw(idlePoses, playerOrigin, new Rectangle(idleFrame * 24, (idleRow) * 24, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, heroOffsetDepth);
                            }
                            else
                            {
                                spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY, flashingFramesOldX, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, heroOffsetDepth);
                            }
                        }
                        else if (TurningFrame > -1)
                        {
                            // The turn shows the side cell flipped, the front cell, then the side
                            // cell with the normal flip. Frame 0 ORs in a horizontal flip on top
                            // of the facing flip.
                            if(TurningFrame == 0)
                            {
                                spriteBatch.Draw(spritesheet, playerOrigin - new Vector2(0, 0), new Rectangle(flashingFramesOldY + (24 * 6), flashingFramesOldX + jetpackRowOffset, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se | SpriteEffects.FlipHorizontally, heroOffsetDepth);
                            }else if(TurningFrame == 1)
                            {
                                spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY, flashingFramesOldX, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, heroOffsetDepth);
                            }else if(TurningFrame == 2)
                            {
                                spriteBatch.Draw(spritesheet, playerOrigin - new Vector2(0, 0), new Rectangle(flashingFramesOldY + (24 * 6), flashingFramesOldX + jetpackRowOffset, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, heroOffsetDepth);
                            }
                        }
                        else if (onGround == false)//jumping / falling
                        {
                            // In the air, wall contact uses the fourth cell, jetpack use the
                            // fourth row and everything else the third cell.
                            if (onRightWall == true || onLeftWall == true)
                            {
                                spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY + (3 * 24), flashingFramesOldX + jetpackRowOffset, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, heroOffsetDepth);
                            }
                            else if (usingJetpack)
                            {
                                spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY, flashingFramesOldX + (3 * 24), 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, heroOffsetDepth);

                                if (jpFlameCountdown > 0)
                                {

                                    // The flame is 6 source pixels wide at 4x, placed behind the
                                    // pack: 4 pixels left of the cell when facing right, or 44
                                    // pixels in when facing left.
                                    if (direction == 1)
                                    {
                                        spriteBatch.Draw(jetpackFlame, position + new Vector2(-4, 49) + new Vector2(0, 0),
                                        new Rectangle((flameFrame) * (24 / 4), 0, 24 / 4, 11), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, heroOffsetDepth + 1.0101f);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(jetpackFlame, position + new Vector2(32 + 4 + 8, 49) + new Vector2(0, 0),
                                        new Rectangle((flameFrame) * (24 / 4), 0, 24 / 4, 11), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, heroOffsetDepth + 1.0101f);
                                    }
                                }
                            }
                            else
                            {
                                spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY + (24 * 2), flashingFramesOldX + jetpackRowOffset, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, heroOffsetDepth);
                            }

                        }
                        else if (gunOutTimer > 0 && velocity.X == 0)//gun recoil
                        {
                            spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY + 24, flashingFramesOldX + jetpackRowOffset, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, heroOffsetDepth);
                        }
                        else//run anim
                        {
                            // The run cycle is the third row of cells, 48 pixels down, with the
                            // shared frame as the column.
                            spriteBatch.Draw(spritesheet, playerOrigin, new Rectangle(flashingFramesOldY + (frame * 24), flashingFramesOldX + (24 * 2) + jetpackRowOffset, 24, 24), Color.White, 0, new Vector2(24 / 2), 4, se, heroOffsetDepth);
                        }
                        // The bubble shield bobs with the run cycle, 4 pixels down on frames 1 and
                        // 5 and up on frames 3 and 7.
                        if (shieldLevelUpTimer > 0)
                        {
                            Vector2 tempOffset = Vector2.Zero;
                            if (frame == 1 || frame == 5)
                            {
                                tempOffset.Y += 4;
                            }
                            else if (frame == 3 || frame == 7)
                            {
                                tempOffset.Y -= 4;
                            }
                            spriteBatch.Draw(bubbleShield, new Vector2((int)position.X, (int)position.Y) + new Vector2(32, 32) + tempOffset, new Rectangle(shieldFrame * 35, 0, 35, 35), Color.White, 0, new Vector2(18, 18), 4, SpriteEffects.None, heroOffsetDepth + 5.51f);
                            spriteBatch.Draw(bubbleShield, new Vector2((int)position.X, (int)position.Y) + new Vector2(32, 32) + tempOffset, new Rectangle(shieldFrame * 35, 0, 35, 35), Color.White, 0, new Vector2(18, 18), 4, SpriteEffects.None, heroOffsetDepth + 5.51f);
                            spriteBatch.Draw(bubbleShield, new Vector2((int)position.X, (int)position.Y) + new Vector2(32, 32) + tempOffset, new Rectangle(shieldFrame * 35, 0, 35, 35), Color.White, 0, new Vector2(18, 18), 4, SpriteEffects.None, heroOffsetDepth + 5.51f);
                        }
                    }
                    // Star trail copies use the run row. Each older point loses 0.3 of alpha and
                    // sits slightly further back in depth.
                    if (MarioStarTIME > 0)
                    {
                        for (int i = 0; i < MarioStarTrail.Count; i++)
                        {
                            spriteBatch.Draw(spritesheet, MarioStarTrail[i], new Rectangle(flashingFramesOldY + (frame * 24), flashingFramesOldX + (24 * 2), 24, 24), Color.White * (1 - (i / 10f * 3)), 0, new Vector2(24 / 2), 4, se, 67f - i / 100f);
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Landing feedback: the landing sound plus five dust particles stacked 4 pixels apart at
        /// the feet. It is offset by facing and called once per landing by the collision code.
        /// </summary>
        public void NotPrevOnGround()
        {
            Game1.playSoundCue("hero_land", position);
            for (int i = 0; i < 5; i++)
            {
                Vector2 sendPosition = Vector2.Zero;
                int color = Game1.RandomNumber.Next(100, 255);
                if (direction == 1)
                {
                    sendPosition = position + new Vector2(28, 56 + (i * 4));
                }
                else
                {
                    sendPosition = position + new Vector2(36, 56 + (i * 4));
                }
                Game1.particles.Add(new Particle(sendPosition, new Vector2(Game1.RandomNumber.Next(-3, 3), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(color, color, color), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
            }
        }

        /// <summary>
        /// Applies a hit with a knockback vector and a type, where type 1 means shock. The kick is
        /// first scaled to 80 percent. A mech suit absorbs the hit; otherwise a shield level-up, a
        /// teleport midpoint, star power or DumbShield can each cancel it. Only then is health
        /// reduced, with knockback and a 120-update damageTimer.
        /// </summary>
        public void DamagePlayer(int damage, Vector2 kickVelocity, int type)
        {
            kickVelocity.X *= 0.8f;
            kickVelocity.Y *= 0.8f;

            //handle mech suit stuff
            if (InMechSuit)
            {
                // In the mech suit, one hit is accepted per 120 updates. The incoming kick is
                // replaced by a fixed push away from the facing, (-6, -10) when facing right, and
                // handed to the first MechSuit level object found.
                if (damageTimer < 1)
                {
                    damageTimer = 120;
                    if (MechSuitHealth > 1)
                    {
                        if (direction == 1)
                        {
                            kickVelocity = new Vector2(-6, -10);
                        }
                        else
                        {
                            kickVelocity = new Vector2(6, -10);
                        }
                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                        {
                            if (Game1.CurrentLevel.LevelObjects[i] is MechSuit)
                            {
                                ((MechSuit)Game1.CurrentLevel.LevelObjects[i]).kickVelocity = kickVelocity;
                                break;
                            }
                        }

                        // Each accepted suit hit removes 20 health.
                        MechSuitHealth -= 20;
                        // When the suit's health runs out, the first MechSuit object is
                        // deactivated and set to its setup2 animation at frame 10, with its health
                        // copied over, and a sound plays.
                        if (MechSuitHealth < 1)
                        {
                            //break the suit
                            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                            {
                                if (Game1.CurrentLevel.LevelObjects[i] is MechSuit)
                                {
                                    ((MechSuit)Game1.CurrentLevel.LevelObjects[i]).activated = false;
                                    ((MechSuit)Game1.CurrentLevel.LevelObjects[i]).currentAnimation = MechSuit.Animation.setup2;
                                    Game1.CurrentLevel.LevelObjects[i].Frame = 10;
                                    Game1.CurrentLevel.LevelObjects[i].Timer = 0;
                                    Game1.CurrentLevel.LevelObjects[i].Velocity.X = 0;
                                    ((MechSuit)Game1.CurrentLevel.LevelObjects[i]).health = MechSuitHealth;

                                    Game1.playSoundCue("blank050", position);
                                    break;
                                }
                            }
                        }
                    }
                }
                return;
            }

            //other actions that stop damaging
            if (shieldLevelUpTimer > 0)
            {
                return;
            }
            // During a teleport the player is immune after frame 5 of leaving and before frame 5
            // of returning, the part where the sprite is gone or still forming.
            if (teleportState == 1 && teleportFrame > 5)
            {
                return;
            }
            if (teleportState == 2 && teleportFrame < 5)
            {
                return;
            }
            if (MarioStarTIME > 0)
            {
                return;
            }
            // DumbShield takes the hit instead of health, one charge per 120-update cooldown, and
            // hits during the cooldown are simply ignored.
            if (DumbShield > 0)
            {
                if (damageTimer < 1)
                {
                    DumbShield--;
                    damageTimer = 120;
                }
                return;
            }

            // Normal damage needs no death in progress, no cooldown, no teleport, no elevator ride
            // and no fade.
            if (deathTimer < 1 && damageTimer < 1 && teleportTimer < 1 && !elevating && !Game1.fadeOut)
            {
                if (type == 1)
                {
                    shockTimer = 300;
                    Game1.playSoundCue("hero_shock", position);
                }
                else
                {
                    Game1.playSoundCue("hero_explode", position);
                }
                damageTimer = 120;
                faceCameraTimer = 250;
                // Horizontal knockback is clamped to ±12 after the 80 percent scaling: an incoming
                // (20, -5) becomes (16, -4) and then (12, -4).
                if (kickVelocity.X > 12)
                {
                    kickVelocity.X = 12;
                }
                if (kickVelocity.X < -12)
                {
                    kickVelocity.X = -12;
                }

                // A zero kick knocks the player back and up, (-6, -8) when facing right and (6,
                // -8) when facing left.
                if (kickVelocity == Vector2.Zero)
                {
                    if (direction == 1)
                    {
                        velocity = new Vector2(-6, -8);
                    }
                    else
                    {
                        velocity = new Vector2(6, -8);
                    }
                }
                else
                {
                    velocity = kickVelocity;
                }
                // GRAVITY restarts at 4, midway between the landing value 1 and the cap 8.5.
                GRAVITY = 4; //fall faster


                usingJetpack = false;

                // The low-health warning fires only when a hit crosses the 25 percent line. With a
                // maximum of 30, dropping from 8 (0.267) to 7 (0.233) triggers it, and a later
                // drop from 7 to 6 does not.
                float oldhealth = (float)Health / (float)MaxHealth;
                Health -= damage;
                float newhealth = (float)Health / (float)MaxHealth;
                if (oldhealth > 0.25f && newhealth <= 0.25f)
                {
                    LowHealthPulseTimer = 100;
                    Game1.gui.AddTickerMessage("LOW HEALTH!", new Color(255, 50, 50));
                }

                //charge shot
                if (blasterWeapon != null)
                {
                    // Any hit discards blaster charge and stops its charge sounds.
                    blasterWeapon.chargTimer = 0;
                    blasterWeapon.playedCharging = false;

                    if (blasterWeapon.chargedLoopSFX.IsPlaying)
                    {
                        blasterWeapon.chargedLoopSFX.Pause();
                    }
                    if (blasterWeapon.chargeUpSFX.IsPlaying)
                    {
                        blasterWeapon.chargeUpSFX.Stop(AudioStopOptions.Immediate);
                    }
                }

                // At zero health, the shock and muzzle flash end; the death itself comes from the
                // health check in CustomUpdate.
                if (Health < 1)
                { //stop all timers and states
                    shockTimer = 0;
                    muzzleFlashTimer = 0;
                }
            }
        }

        /// <summary>
        /// Starts a death. It logs the death, clears movement, looping sounds and most timers, sets
        /// deathTimer to 2000 ms and throws body, blood and weapon giblets. CustomUpdate then
        /// counts the timer down to ResetPlayer.
        /// </summary>
        public void Die()
        {
            // Calls made while deathTimer is still running do nothing, so many death causes in one
            // update produce a single death.
            if (deathTimer < 1)
            {
                Game1.Analytiker.LogDeath(Game1.CurrentLevel.name);

                if (Game1.NOEDITING)
                {
                    Game1.CurrentLevel.name = "switchytime";
                }

                // RemoveControls and InMechSuit are cleared so the next life starts on foot with
                // controls.
                RemoveControls = false;
                InMechSuit = false; //in case you shockjump into a pit

                KillSoundFX();
                Game1.playSoundCue("hero_explode", position);
                deathTimer = 2000;
                velocity = Vector2.Zero;
                extraVelocity = Vector2.Zero;
                dashing = false;
                onRightWall = false;
                onLeftWall = false;
                isClimbing = false;
                usingJetpack = false;
                jpFlameCountdown = 0;

                gunOutTimer = 0;
                muzzleFlashTimer = 0;
                shockTimer = 0;
                damageTimer = 0;

                dashingCounter = 0;
                faceCameraTimer = 0;
                // Two passes each add five body pieces, 30 small and 10 larger blood drops, 90
                // giblets in all. Velocity was zeroed above, so adding it to the blood spread
                // changes nothing. total stays 0 here.
                for (int i = 0; i < 2; i++)
                {
                    int total = 0;
                    // Game1.GENDER only switches which giblet type ids the body pieces use.
                    if (Game1.GENDER)
                    {
                        Game1.giblets.Add(new Giblet(position + new Vector2(-24, 24) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-10 - total, -5 - total), Game1.RandomNumber.Next(-4 - total, -3 - total)), 16, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 0));
                        Game1.giblets.Add(new Giblet(position + new Vector2(24, 12) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(5 - total, 10 - total), Game1.RandomNumber.Next(-4 - total, -3 - total)), 16, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 1));
                        Game1.giblets.Add(new Giblet(position + new Vector2(0, 12) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-6 - total, 6 - total), Game1.RandomNumber.Next(-4 - total, -3 - total)), 36, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 3));
                        Game1.giblets.Add(new Giblet(position + new Vector2(-4, 24) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(4 - total, 6 - total), Game1.RandomNumber.Next(-4 - total, -3 - total)), 16, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 4));
                        Game1.giblets.Add(new Giblet(position + new Vector2(12, 24) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(4 - total, 6 - total), Game1.RandomNumber.Next(-4 - total, -3 - total)), 16, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 5));
                    }
                    else
                    {
                        Game1.giblets.Add(new Giblet(position + new Vector2(-24, 24) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-10 - total, -5 - total), Game1.RandomNumber.Next(-4 - total, -3 - total)), 16, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 560));
                        Game1.giblets.Add(new Giblet(position + new Vector2(24, 12) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(5 - total, 10 - total), Game1.RandomNumber.Next(-4 - total, -3 - total)), 16, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 561));
                        Game1.giblets.Add(new Giblet(position + new Vector2(0, 12) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-6 - total, 6 - total), Game1.RandomNumber.Next(-4 - total, -3 - total)), 36, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 563));
                        Game1.giblets.Add(new Giblet(position + new Vector2(-4, 24) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(4 - total, 6 - total), Game1.RandomNumber.Next(-4 - total, -3 - total)), 16, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 564));
                        Game1.giblets.Add(new Giblet(position + new Vector2(12, 24) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(4 - total, 6 - total), Game1.RandomNumber.Next(-4 - total, -3 - total)), 16, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 565));
                    }

                    for (int j = 0; j < 30; j++)//blood
                    {
                        Game1.giblets.Add(new Giblet(position + new Vector2(-24, 24) + new Vector2(Game1.RandomNumber.Next(16, 48), Game1.RandomNumber.Next(16, 48)), new Vector2((Game1.RandomNumber.Next(-120, 120) / 10f), (Game1.RandomNumber.Next(-120, -20) / 10f)) + velocity, 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 8));
                    }
                    for (int j = 0; j < 10; j++)//blood
                    {
                        Game1.giblets.Add(new Giblet(position + new Vector2(-24, 24) + new Vector2(Game1.RandomNumber.Next(16, 48), Game1.RandomNumber.Next(16, 48)), new Vector2((Game1.RandomNumber.Next(-120, 120) / 10f), (Game1.RandomNumber.Next(-120, -20) / 10f)) + velocity, 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 7));
                    }
                }

                // One more giblet shows the weapon in hand: the blaster's id if it was selected,
                // otherwise one id per main gun type, and none if no main gun is set.
                if (UsingBlaster)
                {
                    Game1.giblets.Add(new Giblet(position + new Vector2(0, 0) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-13, 13), Game1.RandomNumber.Next(-9, -3)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 40));
                }
                else if(mainWeapon != null)
                {
                    if(mainWeapon is Gun_TriGun)
                    {
                        Game1.giblets.Add(new Giblet(position + new Vector2(0, 0) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-13, 13), Game1.RandomNumber.Next(-9, -3)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 41));
                    }else
                    if (mainWeapon is Gun_RocketLauncher)
                    {
                        Game1.giblets.Add(new Giblet(position + new Vector2(0, 0) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-13, 13), Game1.RandomNumber.Next(-9, -3)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 42));
                    }else
                    if (mainWeapon is Gun_Automatic)
                    {
                        Game1.giblets.Add(new Giblet(position + new Vector2(0, 0) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-13, 13), Game1.RandomNumber.Next(-9, -3)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 43));
                    }else
                    if (mainWeapon is Gun_RailGun)
                    {
                        Game1.giblets.Add(new Giblet(position + new Vector2(0, 0) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-13, 13), Game1.RandomNumber.Next(-9, -3)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 44));
                    }else
                    if (mainWeapon is Gun_LightRevolver)
                    {
                        Game1.giblets.Add(new Giblet(position + new Vector2(0, 0) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-13, 13), Game1.RandomNumber.Next(-9, -3)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 45));
                    }else
                    if (mainWeapon is Gun_Radial)
                    {
                        Game1.giblets.Add(new Giblet(position + new Vector2(0, 0) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-13, 13), Game1.RandomNumber.Next(-9, -3)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 46));
                    }else
                    if (mainWeapon is Gun_GrenadeLauncher)
                    {
                        Game1.giblets.Add(new Giblet(position + new Vector2(0, 0) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-13, 13), Game1.RandomNumber.Next(-9, -3)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 48));
                    }else
                    if (mainWeapon is Gun_Tracker)
                    {
                        Game1.giblets.Add(new Giblet(position + new Vector2(0, 0) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-13, 13), Game1.RandomNumber.Next(-9, -3)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 49));
                    }else
                    if (mainWeapon is Gun_Mortar)
                    {
                        Game1.giblets.Add(new Giblet(position + new Vector2(0, 0) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-13, 13), Game1.RandomNumber.Next(-9, -3)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 998));
                    }else
                    if (mainWeapon is Gun_Boomerang)
                    {
                        Game1.giblets.Add(new Giblet(position + new Vector2(0, 0) + new Vector2(32), new Vector2(Game1.RandomNumber.Next(-13, 13), Game1.RandomNumber.Next(-9, -3)), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 997));
                    }
                }
            }
        }

        /// <summary>
        /// Respawns the player after a death, or ends the game when no lives remain. It is called
        /// when deathTimer runs out and directly by the slime vat and disintegration branches.
        /// </summary>
        public void ResetPlayer() //this is after a player dies
        {

            // ZapperBuddy objects are removed and the index stepped back after each removal so the
            // object that slides into that slot is not skipped. ZapperBuddyPickup objects are only
            // stopped.
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is ZapperBuddyPickup)
                {
                    Game1.CurrentLevel.LevelObjects[i].Velocity.X = 0;
                } 
                if (Game1.CurrentLevel.LevelObjects[i] is ZapperBuddy)
                {
                    Game1.CurrentLevel.LevelObjects.RemoveAt(i);
                    i--;
                }
            }

            // With no lives left, game over is set up and saved the same way as in the death
            // countdown, with respawn at a fixed spot in game-over-respawn.tmx.
            if (Lives < 1)
            {

                Game1.Analytiker.LogSomething("--------------------------- GAME OVER ---------------------------");
                Game1.GameOver = 1;
                Game1.Globals.a_GameOvers++;
                damageTimer = 1;
                Game1.Globals.loadType = "regen"; //we still want to save everything, but load a state not on save, so if you load back into the rom you get the regen point
                Game1.Globals.playerRegenPosition = new Vector2(928, 448);
                Game1.Globals.lastSavedLevel = "game-over-respawn.tmx";
                Game1.fadeNewDoorNumber = -1; //no name, keep in the same place.. will load (game-over-respawn.tmx)
                Game1.SaveStuff(); //Saved Exit in save and over
            }
            else
            {
                // In Game1.NOEDITING mode, dying outside the last saved level fades back to that
                // level, using door number -1. A level whose name contains the saved name counts
                // as the same level.
                if(Game1.NOEDITING && Game1.Globals.lastSavedLevel != Game1.CurrentLevel.name && !Game1.CurrentLevel.name.Contains(Game1.Globals.lastSavedLevel))
                {
                    Game1.fadeOut = true;
                    Game1.fadeNewLevelName = Game1.Globals.lastSavedLevel;
                    Game1.fadeNewDoorNumber = -1;
                }

                velocity = Vector2.Zero;
                extraVelocity = Vector2.Zero;
                // Outside Game1.NOEDITING, the player respawns at startPosition with the look
                // offsets cleared and the 1001 ms respawn beam, spending one life. In that mode,
                // deathTimer is set to 1 instead and the player is not moved.
                if (!Game1.NOEDITING)
                {
                    position = startPosition;
                    TargetPlayerDirectionOffset = Vector2.Zero;
                    FinalPlayerDirectionOffset = Vector2.Zero;
                    regenerateTimer = 1001;
                    Lives--;
                }
                else
                {
                    deathTimer = 1;
                }
                // Dash, damage, teleport and facing state are cleared and the beacon is dropped,
                // so the new life starts clean.
                dashing = false;
                dashingCounter = 0;
                damageTimer = 0;
                canTeleport = false;
                teleportTimer = 0;
                teleportState = 0;
                faceCameraTimer = 0;
                shockTimer = 0;
                gunOutTimer = 0;
                // Health, ammo and bombs are refilled to their maxima.
                Health = MaxHealth;
                Ammo = MaxAmmo;
                Bombs = MaxBombs;
                
            }

        }

        /// <summary>
        /// Body box used for most contact tests: 48 by 64, inset 8 pixels from the left of the
        /// 64-pixel sprite cell.
        /// </summary>
        public Rectangle GetRectangle()
        {
            return new Rectangle((int)position.X + 8, (int)position.Y, 48, 64);
        }

        /// <summary>
        /// Stops every ongoing action that carries a sound or effect: dash, jetpack fuel and flame,
        /// gun display and blaster charge. It pauses the jetpack and wall-slide loops. The shock,
        /// slime vat and disintegration branches call it on every update.
        /// </summary>
        public void KillSoundFX()
        {
            dashing = false;
            dashingDirection = 0;
            dashingCounter = 0;

            // The jetpack is refuelled here too, so a killed effect never leaves the tank half
            // spent.
            jetPackTimer = 5000;
            jetPackFlameTimer = 0;
            jpFlameCountdown = 0;
            flameFPSTimer = 0;
            flameFrame = 0;
            flameAnimTimer = 0;

            gunOutTimer = 0;
            if (blasterWeapon != null)
            {
                blasterWeapon.chargeFrame = -1;
                blasterWeapon.chargTimer = 0;
                blasterWeapon.playedCharging = false;

                if (blasterWeapon.chargedLoopSFX.IsPlaying)
                {
                    blasterWeapon.chargedLoopSFX.Pause();
                }
                if (blasterWeapon.chargeUpSFX.IsPlaying)
                {
                    blasterWeapon.chargeUpSFX.Stop(AudioStopOptions.Immediate);
                }
            }

            if (jetPackLoop.IsPlaying)
            {
                jetPackLoop.Pause();
            }
            if (wallSlideLoop.IsPlaying)
            {
                wallSlideLoop.Pause();
            }
        }

        /// <summary>
        /// Type pairs share an effect: 0 and 1 bombs, 2 and 3 health, 4 and 5 energy, 6 and 7 ammo.
        /// Size 0 is the large pickup, 1 medium and 2 small. The pickup sound plays for any type,
        /// and results above a maximum are clamped later in CustomUpdate.
        /// </summary>
        public void RecieveCollectables(int type, int size) //0 - Bomb, 1 - LifePower, 2 -ENERGON
        {
            Game1.playSoundCue("hero_pickupCollectable", position);
            // A large bomb pickup fills to MaxBombs; medium adds 2 and small adds 1.
            if (type == 0 || type == 1)//Bomb, -1 divider
            {
                if (size == 0)
                {
                    Bombs = MaxBombs; //big
                }
                if (size == 1)
                {
                    Bombs += 2; //medium
                }
                if (size == 2)
                {
                    Bombs += 1; //small
                }
            }
            else if (type == 2 || type == 3) //HP
            {
                // Health pickups also restart Game1.lastGreenTimer and flash the health bar; a
                // large one fills health completely.
                Game1.lastGreenTimer = 0;
                Game1.gui.HealthFlash = 800;
                if (size == 0)
                {
                    Health = MaxHealth; //big
                }
                if (size == 1)
                {
                    Health += 2; //medium
                }
                if (size == 2)
                {
                    Health += 1; //small
                }
            }
            else if (type == 4 || type == 5) //ENERGON
            {
                // A large energy pickup adds 100, which CustomUpdate turns into a life on the next
                // update. All energy also goes into the global Energon tally.
                if (size == 0)
                {
                    Energy += 100; //big
                    Game1.Analytiker.LogSomething("found - +1 LIVES");
                    Game1.Globals.a_Energons += 100;
                }
                if (size == 1)
                {
                    Energy += 5; //medium
                    Game1.Globals.a_Energons += 5;
                }
                if (size == 2)
                {
                    Energy += 1; //small
                    Game1.Globals.a_Energons += 1;
                }

                // The achievement check runs after every energy pickup, whatever its size.
                Game1.Achievementer.CheckAchievment(1);
            }
            else if (type == 6 || type == 7)//ammo
            {
                // Ammo pickups add 10, 5 or 2 by size and are clamped to MaxAmmo later.
                if (size == 0)
                {
                    Ammo += 10; //big
                }
                if (size == 1)
                {
                    Ammo += 5; //medium
                }
                if (size == 2)
                {
                    Ammo += 2; //small
                }

                // With the automatic gun equipped, an ammo pickup also sets its secondammo to 4.
                if(mainWeapon is Gun_Automatic)
                {
                    ((Gun_Automatic)mainWeapon).secondammo = 4;
                }
            }//was a collectible

        }

        /// <summary>
        /// Draws the breadcrumb trail as faint copies of the first run cell at 40 percent alpha.
        /// Depth falls slightly with each point so newer points sit behind older ones in draw
        /// order.
        /// </summary>
        internal void DrawTrail(SpriteBatch spriteBatch)
        {
            if(showTrail > 0)
            {
                for (int i = 0; i < rexTrail.Count; i++)
                {
                    spriteBatch.Draw(spritesheet, rexTrail[i] + new Vector2(32), new Rectangle(0, 24 * 2, 24, 24), Color.White * 0.4f, 0, new Vector2(24 / 2), 4, SpriteEffects.None, 60f - i / 10000f);
                }
            }
        }

        /// <summary>
        /// Replaces the body sheet, respawn beam, teleport, disintegration, slime vat and idle
        /// textures with an alternate set. The helmet, shock, shield and other textures keep their
        /// defaults. It must run after the constructor, which loads the default set.
        /// </summary>
        internal void Female()
        {
            spritesheet = Game1.content.Load<Texture2D>("Sprites/Player/Rexanna/rexanna_spritesheet_24x24");
            regenerate = Game1.content.Load<Texture2D>("Sprites/Player/Rexanna/rexanna-checkLight-raisingBeams-26x36-25");
            teleport = Game1.content.Load<Texture2D>("Sprites/Player/Rexanna/rexanna-teleport-appear-disappear-48x48-12");
            disintegrate = Game1.content.Load<Texture2D>("Sprites/Player/Rexanna/rexanna-heroDisintegrate-16x16-9");
            slimeVatDeath = Game1.content.Load<Texture2D>("Sprites/Player/Rexanna/rexanna-slimeVatDeath-16x16-2");
            idlePoses = Game1.content.Load<Texture2D>("Sprites/Player/Rexanna/rexanna-idle-24x24-row1-loopAll-row2-loop4-14-row3-loop10-11");
        }
    }
}
