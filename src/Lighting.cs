/*
 * Draws the game's additive light layer for one frame, on top of the already drawn scene. The
 * constructor loads every glow texture once from Game1.content. Draw opens a single camera-space
 * additive SpriteBatch and goes through fixed stages in order: the shoulder flashlight, level
 * lights, player effects, gun flashes, particles and slime, level objects, enemies near the
 * camera, the respawn flash, explosions, projectiles, full-screen colour tints, and finally the
 * light editor's own overlay. Most state is read from static Game1 fields, and only the textures
 * are held here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace SYSAZA
{
    public class Lighting
    {
        /// <summary>
        /// Glow textures shared by every Draw call. Each is loaded once in the constructor and
        /// read-only afterwards; several are sliced into animation frames by source rectangles in
        /// Draw.
        /// </summary>
        Texture2D jetpackLight;
        Texture2D floatingBombLight;
        Texture2D movingPlatformLight;
        Texture2D bulletLight;
        Texture2D explosion;
        Texture2D cpActivated;
        Texture2D cpFlash;
        Texture2D lightningRobotLightning;
        Texture2D lightningRobotHover;
        /// <summary>
        /// Both shock textures are drawn over each other with independent random alphas while the
        /// player is shocked. The overlay is drawn twice, so it adds more light than the outline.
        /// </summary>
        Texture2D playerShockOutline, playerShockOverlay;
        Texture2D teleportPlayer;
        Texture2D teleportBase;
        Texture2D fadePlatform;
        Texture2D beamDoor1;
        Texture2D beamDoor2;
        Texture2D smallCircleLight;
        Texture2D wallBotMuzzle;
        /// <summary>
        /// The two wall beam textures are stretched vertically to the laser's height and drawn side
        /// by side, 8 pixels apart.
        /// </summary>
        Texture2D wallBeam1, wallBeam2;
        Texture2D wallBeamBase1, wallBeamBase2, wallBeamBaseGlow;
        Texture2D wallBeamBeam;
        Texture2D wallBeamSwitch1, wallBeamSwitch2;
        Texture2D slime;
        Texture2D floorJet;
        Texture2D lightningColumn;
        Texture2D playerShieldLight;
        Texture2D getItem, getItem2;
        Texture2D zapperBuddy;
        Texture2D blasterMuzzle;
        /// <summary>
        /// Projectile glows. Each one is picked in Draw by the projectile's runtime type; the
        /// charging glow here is separate from the white glow used while the blaster charges.
        /// </summary>
        Texture2D blasterBullet, multiBullet, railBeam, blasterCharging, chargedBullet;
        Texture2D muzzleFlash;
        Texture2D smallOrb;
        Texture2D laurenHover;
        Texture2D rotateThingBig, rotateThingSmall;
        Texture2D orbSquare, orbCircle;
        Texture2D whiteEnergySmall, whiteEnergyBig;
        Texture2D whiteExplosion;
        /// <summary>
        /// Four layers of the shoulder flashlight cone. All four share one position, pivot and
        /// rotation, so they stay aligned as the cone turns.
        /// </summary>
        Texture2D flashlight1, flashlight2, flashlight3, flashlight4;
        Texture2D redEleLight;
        Texture2D teleportBoss1, teleportBoss2, teleportBossSpaz;
        Texture2D teleportBossMuzzle;
        Texture2D xSmallBullet;
        Texture2D smallerWhiteExplosion;
        Texture2D mechsuit1, mechsuit2;
        /// <summary>
        /// Loads all overlays through the shared Game1.content manager, which has to exist before a
        /// Lighting is built. A path that fails to load makes the constructor throw, and no partly
        /// loaded object is returned.
        /// </summary>
        public Lighting()
        {
            jetpackLight = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/jetpackLight14x19");
            floatingBombLight = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/floatingBombLight50x50");
            movingPlatformLight = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/movingPlatformLight");
            bulletLight = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/bulletLight19x14");
            muzzleFlash = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/muzzleFlashLight");
            explosion = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/explosionLight50x50");
            cpActivated = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/checkLight-alwayson-22x30");
            cpFlash = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/checkLight-flashOnWhenRespawning-28x42");

            // Later sliced into 57x37 frames indexed by the robot's lightningFrame.
            lightningRobotLightning = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/lightningRobotLightning-LightOverlay-57x37-6");
            lightningRobotHover = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/robot-hoverBottom-light");

            playerShockOutline = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/playerShockLight-48x48-1xIntensity");
            playerShockOverlay = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/playerShockLight-48x48-2xIntensity");
            // The teleport textures are sliced into 48x48 frames in Draw, by teleportFrame and
            // beaconFrame.
            teleportPlayer = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/teleportLight-48x48-12");
            teleportBase = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/teleportBeacon-Light-48x48-7");
            fadePlatform = Game1.content.Load<Texture2D>("Sprites/Lights/Overlays/vanishingPlatforms-Lights-26x26-6");

            blasterBullet = Game1.content.Load<Texture2D>("Sprites/Guns/Blaster/overlayLight");
            multiBullet = Game1.content.Load<Texture2D>("Sprites/Guns/TriGun/bullet-light");
            xSmallBullet = Game1.content.Load<Texture2D>("Sprites/Guns/RadialGun/bulletLight-14x10");
            railBeam = Game1.content.Load<Texture2D>("Sprites/Guns/RailGun/railBeamLight-1x16");
            blasterCharging = Game1.content.Load<Texture2D>("Sprites/Guns/ChargedBlaster/chargeLight-37x28");
            chargedBullet = Game1.content.Load<Texture2D>("Sprites/Guns/ChargedBlaster/chargeBolt-Light-37x12");

            // The wall laser set: two stretched beam strips, two blast flashes at the base, a base
            // glow and the beam overlay itself, which is cut by the laser's length.
            wallBeam1 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/WallLaser/constantBeamLight-8x1");
            wallBeam2 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/WallLaser/constantBeamLight-12x1");
            wallBeamBase1 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/WallLaser/blastLightOverlay1-40x33");
            wallBeamBase2 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/WallLaser/blastLightOverlay2-30x22");
            wallBeamBaseGlow = Game1.content.Load<Texture2D>("Sprites/LevelObjects/WallLaser/baseLightGlow-6x44-Intensity4");
            wallBeamBeam = Game1.content.Load<Texture2D>("Sprites/LevelObjects/WallLaser/beam-Layer3-lightOverlay10x56");

            // The beam door strips are also reused by DoomLaserBeam and KeyCardDoor in Draw.
            beamDoor1 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/BeamDoor/light1-52x1");
            beamDoor2 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/BeamDoor/light2-22x1");

            // whiteExplosion is the general white glow. Draw uses it with origin (45,45) and
            // random scales for charge, muzzle, laser and nova effects.
            whiteExplosion = Game1.content.Load<Texture2D>("Sprites/Effects/WhiteEnergyExplosion/giantLight");
            smallerWhiteExplosion = Game1.content.Load<Texture2D>("Sprites/Effects/WhiteEnergyExplosion/whiteCircle_32x32");
            whiteEnergyBig = Game1.content.Load<Texture2D>("Sprites/Effects/WhiteEnergyExplosion/bigExplosionparticle-LightOverlay");
            whiteEnergySmall = Game1.content.Load<Texture2D>("Sprites/Effects/WhiteEnergyExplosion/smallExplosionparticle-LightOverlay");

            // The four flashlight layers, drawn together in Draw's first stage.
            flashlight1 = Game1.content.Load<Texture2D>("Sprites/Lights/Flashlight/flashlight1");
            flashlight2 = Game1.content.Load<Texture2D>("Sprites/Lights/Flashlight/flashlight2");
            flashlight3 = Game1.content.Load<Texture2D>("Sprites/Lights/Flashlight/flashlight3");
            flashlight4 = Game1.content.Load<Texture2D>("Sprites/Lights/Flashlight/flashlight4");

            // Small particle glow. Draw takes only its top-left 7x7 region for whiteLight
            // particles.
            smallCircleLight = Game1.content.Load<Texture2D>("Sprites/Effects/Particles/lightParticle-5x5");
            wallBotMuzzle = Game1.content.Load<Texture2D>("Sprites/Enemies/WallBot/light-base");

            wallBeamSwitch1 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/BeamDoor/Switches/panelLight1-8x10");
            wallBeamSwitch2 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/BeamDoor/Switches/panelLight2-8x10");

            slime = Game1.content.Load<Texture2D>("Sprites/Effects/slime");

            floorJet = Game1.content.Load<Texture2D>("Sprites/LevelObjects/FloorJet/floorJetFlameLightOverlay-30x100-9");

            smallOrb = Game1.content.Load<Texture2D>("Sprites/Bosses/Electro/orb-light1-47x47");
            laurenHover = Game1.content.Load<Texture2D>("Sprites/NPCs/Lauren/overlay-54x26-3x");

            // Sliced into 48-pixel-wide frames. Both LightningColumn objects and the Boss_Electro
            // attack use it.
            lightningColumn = Game1.content.Load<Texture2D>("Sprites/Bosses/Electro/room-boltsOverlay-48x114-12");
            playerShieldLight = Game1.content.Load<Texture2D>("Sprites/Player/Shield/light-35x35");

            getItem = Game1.content.Load<Texture2D>("Sprites/Player/LightOverlays/item-pose-lightOverlay");
            getItem2 = Game1.content.Load<Texture2D>("Sprites/Player/LightOverlays/item-pose-lightOverlay2");

            zapperBuddy = Game1.content.Load<Texture2D>("Sprites/LevelObjects/ZapperBuddy/light-overlay-46x46");

            // Orb glows for RotatingThing, drawn at fixed radii along the object's rotation.
            rotateThingBig = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RotatingThing/bigOrbLightOverlayOveraly-19x19");
            rotateThingSmall = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RotatingThing/smallOrbLightOverlay-11x11");

            blasterMuzzle = Game1.content.Load<Texture2D>("Sprites/Guns/Blaster/frame1-LightOverlay-48x29");

            orbCircle = Game1.content.Load<Texture2D>("Sprites/Enemies/Orb/orbLight-25x25-Flicker");
            orbSquare = Game1.content.Load<Texture2D>("Sprites/Enemies/Orb/squareLight-20x20");

            redEleLight = Game1.content.Load<Texture2D>("Sprites/ElevatorScene/redLightOverlay-29x45");

            // Both layers are drawn on top of each other with the same 48x48 frame while the
            // teleport boss appears or vanishes.
            teleportBoss1 = Game1.content.Load<Texture2D>("Sprites/Bosses/TeleportBoT/teleport-appear-groundpunch--LightLayer1-13x13-48");
            teleportBoss2 = Game1.content.Load<Texture2D>("Sprites/Bosses/TeleportBoT/teleport-appear-groundpunch--LightLayer2-13x13-48");
            teleportBossSpaz = Game1.content.Load<Texture2D>("Sprites/Bosses/TeleportBoT/spazoutFlickerLight-50x50");
            teleportBossMuzzle = Game1.content.Load<Texture2D>("Sprites/Bosses/TeleportBoT/layoverSecond-Frame-muzzleshot-lightOverlay20x20");

            // The two muzzle glows stacked on a mech suit shot explosion on its first frame.
            mechsuit1 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RedZone/MechSuit/muzzleLight-110x98");
            mechsuit2 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RedZone/MechSuit/muzzleLight-54x48");
        }

        /// <summary>
        /// Renders the whole light layer in one batch that this method begins and ends itself, so
        /// the caller must not have spriteBatch already begun. Stages run in a fixed order, and
        /// later stages add on top of earlier ones.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            // Additive blending adds each sprite's colour, weighted by its alpha, onto what is
            // already drawn. A lower alpha in a tint therefore means a dimmer glow, and drawing
            // the same sprite twice doubles its brightness, which is why many calls below are
            // repeated. Immediate mode submits sprites in call order without sorting by layer
            // depth. The camera transform makes every position below a world coordinate.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Additive, SamplerState.PointClamp, DepthStencilState.Default,
              RasterizerState.CullCounterClockwise, null, Game1.Camera.GetTransformation());
            //.............................                      FLASHLIGHT IN DARKNESS     ......................................................................................

            if (Game1.darkLevel > 0 && Game1.shoulderLight && Game1.player.elevating == false && Game1.player.hyperTubing == false && Game1.player.pauseplayer == false && Game1.player.regenerateTimer < 1)
            {
                // The cone is pinned at the player's centre (+32,+32) and turned around texture
                // pivot (208,66) by shoulderLightRotation, which is in degrees and converted to
                // radians here. The first two layers use alpha 1 and the outer two alpha 50, so
                // the layers add different amounts of light.
                spriteBatch.Draw(flashlight1, Game1.player.position + new Vector2(32, 32), null, new Color(255, 255, 255, 1), MathHelper.ToRadians(Game1.player.shoulderLightRotation), new Vector2(208, 66), 4, SpriteEffects.None, 1f);
                spriteBatch.Draw(flashlight2, Game1.player.position + new Vector2(32, 32), null, new Color(255, 255, 255, 1), MathHelper.ToRadians(Game1.player.shoulderLightRotation), new Vector2(208, 66), 4, SpriteEffects.None, 1f);
                spriteBatch.Draw(flashlight3, Game1.player.position + new Vector2(32, 32), null, new Color(255, 255, 255, 50), MathHelper.ToRadians(Game1.player.shoulderLightRotation), new Vector2(208, 66), 4, SpriteEffects.None, 1f);
                spriteBatch.Draw(flashlight4, Game1.player.position + new Vector2(32, 32), null, new Color(255, 255, 255, 50), MathHelper.ToRadians(Game1.player.shoulderLightRotation), new Vector2(208, 66), 4, SpriteEffects.None, 1f);
            }

            //...................................   DRAW LIGHT FROM LEVEL LIGHT OBJECTS    ......................................................................................
            int i, j;
            // While any editor is debugging, culling is skipped and every level light is drawn, so
            // off-screen lights can be inspected.
            if (Game1.enemyEditor.debugging == false && Game1.objectEditor.debugging == false && Game1.lightEditor.debugging == false && Game1.tAEditor.debugging == false)
            {
                // Count() is the LINQ extension and is evaluated on every pass of the loop.
                for (i = 0; i < Game1.CurrentLevel.Lights.Count(); i++)
                {
                    // Four nested bound tests keep only lights near the view, with a 128-pixel
                    // margin on each side. Each camera edge is scaled by the light's scrollPercent
                    // before it is subtracted, so parallax lights are tested where they appear.
                    // Example with scrollPercent 0: a light at X=1000 with width 64 passes the
                    // left test when 1064 > ViewArea.Left - 128.
                    if ((int)Game1.CurrentLevel.Lights[i].position.X - (int)(Game1.Camera.ViewArea.Left * Game1.CurrentLevel.Lights[i].scrollPercent.X) + Game1.CurrentLevel.Lights[i].width > Game1.Camera.ViewArea.Left - 128)
                    {
                        if ((int)Game1.CurrentLevel.Lights[i].position.X - (int)(Game1.Camera.ViewArea.Right * Game1.CurrentLevel.Lights[i].scrollPercent.X) < Game1.Camera.ViewArea.Right + 128)
                        {
                            if ((int)Game1.CurrentLevel.Lights[i].position.Y - (int)(Game1.Camera.ViewArea.Top * Game1.CurrentLevel.Lights[i].scrollPercent.Y) + Game1.CurrentLevel.Lights[i].height > Game1.Camera.ViewArea.Top - 128)
                            {
                                if ((int)Game1.CurrentLevel.Lights[i].position.Y - (int)(Game1.Camera.ViewArea.Bottom * Game1.CurrentLevel.Lights[i].scrollPercent.Y) < Game1.Camera.ViewArea.Bottom + 128)
                                {
                                    // Each light draws itself into the same additive batch, so it
                                    // inherits the blend state and camera transform.
                                    Game1.CurrentLevel.Lights[i].Draw(spriteBatch);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Debug path: draws every light with no bounds test.
                for (j = 0; j < Game1.CurrentLevel.Lights.Count(); j++)
                {
                    Game1.CurrentLevel.Lights[j].Draw(spriteBatch);
                }
            }
            //.......................................................     GET ITEM ON SCREEN LIGHT OVERLAY    ......................................................................
            float alpha;
            // The item pickup glow follows getItemLightTimer: it rises while the timer is below
            // 1500, peaks there, then falls, reaching zero when the timer reaches 3000.
            if (Game1.player.getItemLightTimer > 0)
            {
                alpha = 0;
                if (Game1.player.getItemLightTimer < 1500)
                {
                    alpha = Game1.player.getItemLightTimer / 1000;
                }
                else
                {
                    // Mirrors the timer around 1500, so a timer of 1500+t gives the same value as
                    // 1500-t. At 1500 the result is 1.5, which is clamped to 1 next.
                    alpha = (1500 - (Game1.player.getItemLightTimer - 1500)) / 1000;
                }
                if (alpha > 1)
                {
                    alpha = 1;
                }
                // The peak is capped at 0.9 so the overlay never reaches full brightness.
                alpha *= 0.9f;
                // Origin (25,130) at scale 4 sets the glow relative to the player's centre point
                // at +32.
                spriteBatch.Draw(getItem, Game1.player.position + new Vector2(32), null, Color.White * alpha, 0f, new Vector2(25, 130), 4, SpriteEffects.None, 1f);
            }

            //.......................................................     JETPACK FLAME LIGHTS    ......................................................
            if (Game1.player.usingJetpack)
            {
                // Two flame glows 4 pixels apart sit at x -24 when direction is 1 and at x +32
                // otherwise. Each gets a fresh alpha from 10 to 199 every frame, because Next
                // excludes its upper bound, which makes the flames flicker.
                if (Game1.player.direction == 1)
                {
                    spriteBatch.Draw(jetpackLight, Game1.player.position + new Vector2(-24, 40), null, new Color(255, 255, 255, Game1.RandomNumber.Next(10, 200)), 0, new Vector2(0, 0), 4, SpriteEffects.None, 1f);
                    spriteBatch.Draw(jetpackLight, Game1.player.position + new Vector2(-24, 44), null, new Color(255, 255, 255, Game1.RandomNumber.Next(10, 200)), 0, new Vector2(0, 0), 4, SpriteEffects.None, 1f);
                }
                else
                {
                    spriteBatch.Draw(jetpackLight, Game1.player.position + new Vector2(32, 40), null, new Color(255, 255, 255, Game1.RandomNumber.Next(10, 200)), 0, new Vector2(0, 0), 4, SpriteEffects.None, 1f);
                    spriteBatch.Draw(jetpackLight, Game1.player.position + new Vector2(32, 44), null, new Color(255, 255, 255, Game1.RandomNumber.Next(10, 200)), 0, new Vector2(0, 0), 4, SpriteEffects.None, 1f);
                }
            }
            //.............   SHOCK SPARKS
            if (Game1.player.shockTimer > 0)
            {
                // The shock sprites are offset by -64 so the 48x48 frame, scaled to 192 pixels, is
                // centred on the 64-pixel player box. Every layer gets its own random alpha from 1
                // to 244 each frame.
                spriteBatch.Draw(playerShockOutline, Game1.player.position - new Vector2(64), null, new Color(255, 255, 255, Game1.RandomNumber.Next(1, 245)), 0, new Vector2(0, 0), 4, SpriteEffects.None, 1f);
                spriteBatch.Draw(playerShockOverlay, Game1.player.position - new Vector2(64), null, new Color(255, 255, 255, Game1.RandomNumber.Next(1, 245)), 0, new Vector2(0, 0), 4, SpriteEffects.None, 1f);
                spriteBatch.Draw(playerShockOverlay, Game1.player.position - new Vector2(64), null, new Color(255, 255, 255, Game1.RandomNumber.Next(1, 245)), 0, new Vector2(0, 0), 4, SpriteEffects.None, 1f);
            }
            //............         TELEPORT LIGHT
            if (Game1.player.canTeleport && Game1.player.teleportState < 2)
            {
                // Drawn twice for double brightness, using the beacon frame column of the 48-pixel
                // strip.
                spriteBatch.Draw(teleportBase, Game1.player.teleportPosition - new Vector2(64), new Rectangle(Game1.player.beaconFrame * 48, 0, 48, 48), new Color(255, 255, 255, 255), 0, new Vector2(0, 0), 4, SpriteEffects.None, 1f);
                spriteBatch.Draw(teleportBase, Game1.player.teleportPosition - new Vector2(64), new Rectangle(Game1.player.beaconFrame * 48, 0, 48, 48), new Color(255, 255, 255, 255), 0, new Vector2(0, 0), 4, SpriteEffects.None, 1f);
            }
            if (Game1.player.teleportState > 0)
            {
                spriteBatch.Draw(teleportPlayer, Game1.player.position - new Vector2(64), new Rectangle(Game1.player.teleportFrame * 48, 0, 48, 48), new Color(255, 255, 255, 255), 0, new Vector2(0, 0), 4, SpriteEffects.None, 1f);
                spriteBatch.Draw(teleportPlayer, Game1.player.position - new Vector2(64), new Rectangle(Game1.player.teleportFrame * 48, 0, 48, 48), new Color(255, 255, 255, 255), 0, new Vector2(0, 0), 4, SpriteEffects.None, 1f);
            }
            //.......................................................................  GUN LIGHTS   .................................................................
            if (Game1.dialoguer.DLines.Count < 1 && Game1.infoNoder.INodes.Count < 1)
            {
                // Truncates the position to whole pixels so muzzle glows line up with
                // pixel-snapped gun sprites.
                Vector2 playerPixelPosition = new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y);
                //........................  BLASTER MUZZLE FLASH WHEN SHOOTING
                if (Game1.player.blasterWeapon != null && Game1.player.UsingBlaster)
                {
                    // The flash appears when any one of the three muzzle frame counters is at 0.
                    if (Game1.player.blasterWeapon.muzzleFrame1 == 0 || Game1.player.blasterWeapon.muzzleFrame2 == 0 || Game1.player.blasterWeapon.muzzleFrame3 == 0)
                    {
                        // gunDirection 1 turns the flash by -1.57 rad (about -90°), 3 turns it by
                        // +1.57, and any other value leaves it unrotated. Each facing has its own
                        // offsets. When the player is not facing 1 and aims sideways, the flash is
                        // mirrored with FlipVertically and moved 168 pixels left.
                        if (Game1.player.direction == 1)
                        {
                            if (Game1.player.gunDirection == 1)
                            {
                                spriteBatch.Draw(blasterMuzzle, playerPixelPosition + new Vector2(-32, 16), null, Color.White, -1.57f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else if (Game1.player.gunDirection == 3)
                            {
                                spriteBatch.Draw(blasterMuzzle, playerPixelPosition + new Vector2(96, 60), null, Color.White, 1.57f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                            {
                                spriteBatch.Draw(blasterMuzzle, playerPixelPosition + new Vector2(40, -24), null, Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                        }
                        else
                        {
                            if (Game1.player.gunDirection == 1)
                            {
                                spriteBatch.Draw(blasterMuzzle, playerPixelPosition + new Vector2(-24, 16), null, Color.White, -1.57f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else if (Game1.player.gunDirection == 3)
                            {
                                spriteBatch.Draw(blasterMuzzle, playerPixelPosition + new Vector2(88, 60), null, Color.White, 1.57f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                            {
                                spriteBatch.Draw(blasterMuzzle, playerPixelPosition + new Vector2(-168, -24), null, Color.White, 0f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 1);
                            }
                        }
                    }
                    // Past a chargTimer of 900 the charge point gets two stacked white glows, with
                    // random scales from 0.2 to 1.2 and from 0.4 to 1.4, so the charge pulses.
                    if (Game1.player.blasterWeapon.chargTimer > 900)
                    {//.............     BLASTER CHARGING EFFECT
                        spriteBatch.Draw(whiteExplosion, Game1.player.blasterWeapon.chargePosition, null, new Color(255, 255, 255, 255), 0, new Vector2(45), 0.2f + (float)Game1.RandomNumber.NextDouble(), SpriteEffects.None, 1f);
                        spriteBatch.Draw(whiteExplosion, Game1.player.blasterWeapon.chargePosition, null, new Color(255, 255, 255, 100), 0, new Vector2(45), 0.4f + (float)Game1.RandomNumber.NextDouble(), SpriteEffects.None, 1f);
                    }
                }
                //........................  RAIL GUN MUZZLE FLASH
                if (Game1.player.muzzleFlashTimer > 185 && Game1.player.mainWeapon is Gun_RailGun)
                {
                    // railPos starts at Vector2.Zero and is only set by the branches that match
                    // the aim and wall state.
                    Vector2 railPos = Vector2.Zero;
                    if (Game1.player.gunDirection == 3)
                    {
                        if (Game1.player.direction == 1)
                        {
                            railPos = Game1.player.position + new Vector2(36, 100);
                        }
                        else
                        {
                            railPos = Game1.player.position + new Vector2(28, 100);
                        }
                    }

                    else if (Game1.player.gunDirection == 1)
                    {
                        if (Game1.player.direction == 1)
                        {
                            railPos = Game1.player.position + new Vector2(28, -48);
                        }
                        else
                        {
                            railPos = Game1.player.position + new Vector2(36, -48);
                        }
                        // When aiming with gunDirection 1 the flash is pushed ahead by three
                        // frames of velocity, so it keeps up with a moving player. A velocity of
                        // (2,-5), for example, adds (6,-15).
                        railPos += Game1.player.velocity * 3;
                    }

                    else
                    {
                        // When aiming sideways, the flash position is only set while the player is
                        // off both walls.
                        if (!Game1.player.onLeftWall && !Game1.player.onRightWall)
                        {
                            if (Game1.player.direction == 1)
                            {
                                railPos = Game1.player.position + new Vector2(112, 36);
                            }
                            else
                            {
                                railPos = Game1.player.position + new Vector2(-48, 36);
                            }
                        }
                    }
                    // One white glow with a random scale from 0.2 to 1.2 gives a pulsing flash.
                    spriteBatch.Draw(whiteExplosion, railPos, null, new Color(255, 255, 255, 255), 0, new Vector2(45), 0.2f + (float)Game1.RandomNumber.NextDouble(), SpriteEffects.None, 1f);
                }
                //........................  AUTO, TRIGUN MUZZLE FLASH - WHEN SHOOTING
                if (Game1.player.muzzleFlashTimer > 195 && Game1.dialoguer.DLines.Count < 1 && Game1.infoNoder.INodes.Count < 1 && (Game1.player.mainWeapon is Gun_Regular) == false)
                {
                    // The Automatic and TriGun branches use the same rotations and flips but
                    // offsets a few pixels apart, matching each gun's muzzle.
                    if (Game1.player.mainWeapon is Gun_Automatic)
                    {
                        if (Game1.player.direction == 1)
                        {
                            if (Game1.player.gunDirection == 1)
                            {
                                spriteBatch.Draw(muzzleFlash, playerPixelPosition + new Vector2(-80, 20), null, new Color(255, 255, 255, 255), -1.57f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else if (Game1.player.gunDirection == 3)
                            {
                                spriteBatch.Draw(muzzleFlash, playerPixelPosition + new Vector2(144, 40), null, new Color(255, 255, 255, 255), 1.57f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                            {
                                spriteBatch.Draw(muzzleFlash, playerPixelPosition + new Vector2(52, -76), null, new Color(255, 255, 255, 255), 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                        }
                        else
                        {
                            if (Game1.player.gunDirection == 1)
                            {
                                spriteBatch.Draw(muzzleFlash, playerPixelPosition + new Vector2(-80, 20), null, new Color(255, 255, 255, 255), -1.57f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else if (Game1.player.gunDirection == 3)
                            {
                                spriteBatch.Draw(muzzleFlash, playerPixelPosition + new Vector2(144, 40), null, new Color(255, 255, 255, 255), 1.57f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                            {
                                // A subtracted vector, so this mirrored flash sits 308 pixels left
                                // of and 76 above the player.
                                spriteBatch.Draw(muzzleFlash, playerPixelPosition - new Vector2(308, 76), null, new Color(255, 255, 255, 255), 0f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 1);
                            }
                        }

                    }
                    else if (Game1.player.mainWeapon is Gun_TriGun)
                    {
                        if (Game1.player.direction == 1)
                        {
                            if (Game1.player.gunDirection == 1)
                            {
                                spriteBatch.Draw(muzzleFlash, playerPixelPosition + new Vector2(-84, 20), null, new Color(255, 255, 255, 255), -1.57f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else if (Game1.player.gunDirection == 3)
                            {
                                spriteBatch.Draw(muzzleFlash, playerPixelPosition + new Vector2(148, 44), null, new Color(255, 255, 255, 255), 1.57f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                            {
                                spriteBatch.Draw(muzzleFlash, playerPixelPosition + new Vector2(44, -76), null, new Color(255, 255, 255, 255), 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                        }
                        else
                        {
                            // This branch alone passes alpha 1 and layer depth 255.
                            if (Game1.player.gunDirection == 1)
                            {
                                spriteBatch.Draw(muzzleFlash, playerPixelPosition + new Vector2(-76, 20), null, new Color(255, 255, 255, 1), -1.57f, Vector2.Zero, 4, SpriteEffects.None, 255);
                            }
                            else if (Game1.player.gunDirection == 3)
                            {
                                spriteBatch.Draw(muzzleFlash, playerPixelPosition + new Vector2(140, 44), null, new Color(255, 255, 255, 255), 1.57f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                            {
                                spriteBatch.Draw(muzzleFlash, playerPixelPosition - new Vector2(300, 76), null, new Color(255, 255, 255, 255), 0f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 1);
                            }
                        }
                    }
                }
            }

            //...........................................  WHITE EFFECTS  ........................................
            foreach (Particle p in Game1.particles)
            {
                if (p.type == "whiteLight")
                {
                    if (p.alpha > 170)
                    {
                        spriteBatch.Draw(smallCircleLight, p.position - new Vector2(10, 10), new Rectangle(0, 0, 7, 7), new Color(255, 255, 255, 200), 0, Vector2.Zero, 4, SpriteEffects.None, 1f);
                    }
                    else if (p.alpha > 100)
                    {
                        spriteBatch.Draw(smallCircleLight, p.position - new Vector2(10, 10), new Rectangle(0, 0, 7, 7), new Color(255, 255, 255, 150), 0, Vector2.Zero, 4, SpriteEffects.None, 1f);
                    }
                }
            }
            //...........................................   SLIME PUDDLES   ......................................
            if (Game1.darkLevel > 0)
            {
                foreach (Slime s in Game1.slime)
                {
                    // The glow is the inverse of the puddle's alpha, with a floor of 1. Puddle
                    // alpha 55 gives 200, while alpha 255 would give 0 and is raised to 1.
                    int a = 255 - s.alpha;
                    if (a < 1) { a = 1; }
                    // Drawn at scale 1 with origin (10,22), the centre of the 20x44 region, so the
                    // glow turns about its middle with s.rotation.
                    spriteBatch.Draw(slime, s.position, new Rectangle(0, 0, 20, 44), new Color(255, 255, 255, a), s.rotation, new Vector2(10, 22), 1, SpriteEffects.None, 93.9f);
                }
            }
            //............................................   LEVEL OBJECTS    ............................................
            foreach (LevelObject LO in Game1.CurrentLevel.LevelObjects)
            {
                if (LO is FloatingBomb)
                {
                    // A bomb in state -1 gives no light.
                    if ((LO as FloatingBomb).state != -1)
                    {
                        spriteBatch.Draw(floatingBombLight, LO.Position - new Vector2(70, 73), null, new Color(255, 255, 255, 255), 0f, Vector2.Zero, 4, SpriteEffects.None, 1f);
                    }
                }
                else if (LO is MovingPlatform)
                {
                    // At scale 1 the source width Size.X - 32 leaves a 16-pixel inset at each end.
                    // A platform 192 wide, for example, glows from x+16 to x+176.
                    spriteBatch.Draw(movingPlatformLight, LO.Position + new Vector2(16, 44), new Rectangle(0, 0, (int)LO.Size.X - 32, 50), new Color(255, 255, 255, 255), 0f, Vector2.Zero, 1, SpriteEffects.None, 1f);
                }
                else if (LO is CheckPoint)
                {
                    if ((LO as CheckPoint).state == 1)
                    {
                        // The two offset vectors add up to (-15, 0). Origin (0,30) anchors the
                        // glow at its bottom edge, so raising lightScaleY lengthens it upward from
                        // a vertical scale of 3.5.
                        spriteBatch.Draw(cpActivated, LO.Position - new Vector2(23, -120) + new Vector2(8, -120), new Rectangle(0, 0, 22, 30), new Color(255, 255, 255, 200), 0f, new Vector2(0, 30), new Vector2(4, 3.5f + (LO as CheckPoint).lightScaleY), SpriteEffects.None, 1f);
                    }
                }
                else if (LO is WallLaser)
                {
                    // Both beam strips start 36 pixels below the top and are stretched vertically
                    // by Size.Y - 72 at alpha 100.
                    spriteBatch.Draw(wallBeam1, LO.Position + new Vector2(-8, 36), null, new Color(255, 255, 255, 100), 0, Vector2.Zero, new Vector2(4, LO.Size.Y - 72), SpriteEffects.FlipHorizontally, 1);
                    spriteBatch.Draw(wallBeam2, LO.Position + new Vector2(-16, 36), null, new Color(255, 255, 255, 100), 0, Vector2.Zero, new Vector2(4, LO.Size.Y - 72), SpriteEffects.FlipHorizontally, 1);
                    // Each pass draws the same two base glows at the same spots, so four passes
                    // give four times the light of one draw.
                    for (int b = 0; b < 4; b++)
                    {
                        spriteBatch.Draw(wallBeamBaseGlow, LO.Position + new Vector2(-4, 36), null, new Color(255, 255, 255, 100), 0, Vector2.Zero, new Vector2(4, 4), SpriteEffects.FlipHorizontally, 1);
                        // The lower glow's position is Size.Y - 212 below the object's top.
                        spriteBatch.Draw(wallBeamBaseGlow, LO.Position + new Vector2(-4, LO.Size.Y - 36 - 176), null, new Color(255, 255, 255, 100), 0, Vector2.Zero, new Vector2(4, 4), SpriteEffects.None, 1);
                    }
                    // Source height length/4 at scale 4 makes the drawn beam about length pixels
                    // long: a length of 400 takes 100 texture rows and fills 400 pixels. It is
                    // drawn twice for brightness.
                    if ((LO as WallLaser).beamPosition > LO.Position.Y - 224)
                    {
                        spriteBatch.Draw(wallBeamBeam, new Vector2(LO.Position.X - 12, (LO as WallLaser).startY) - new Vector2(0, 0), new Rectangle(0, 0, 10, (int)(LO as WallLaser).length / 4), new Color(255, 255, 255, 255), 0, Vector2.Zero, new Vector2(4, 4), SpriteEffects.None, 1);
                        spriteBatch.Draw(wallBeamBeam, new Vector2(LO.Position.X - 12, (LO as WallLaser).startY) - new Vector2(0, 0), new Rectangle(0, 0, 10, (int)(LO as WallLaser).length / 4), new Color(255, 255, 255, 255), 0, Vector2.Zero, new Vector2(4, 4), SpriteEffects.None, 1);
                    }
                    // The blast flash shows during the first 300 units of stepsTimer on the
                    // shooting step and fades with alpha 255 - stepsTimer/2: 255 at 0, 155 at 200,
                    // and about 106 just before 300.
                    if ((LO as WallLaser).step == (LO as WallLaser).shootStep && (LO as WallLaser).stepsTimer < 300)
                    {
                        spriteBatch.Draw(wallBeamBase1, LO.Position + new Vector2(-72, LO.Size.Y - 132), null, new Color(255, 255, 255, 255 - (int)(LO as WallLaser).stepsTimer / 2), 0, Vector2.Zero, new Vector2(4, 4), SpriteEffects.None, 1);
                        spriteBatch.Draw(wallBeamBase2, LO.Position + new Vector2(-52, LO.Size.Y - 88), null, new Color(255, 255, 255, 255 - (int)(LO as WallLaser).stepsTimer / 2), 0, Vector2.Zero, new Vector2(4, 4), SpriteEffects.None, 1);
                    }
                }
                else if (LO is FadePlatform && (LO as FadePlatform).alpha > 10)
                {
                    spriteBatch.Draw(fadePlatform, LO.Position - new Vector2(20), new Rectangle(0, 0, 26, 26), new Color(255, 255, 255, (LO as FadePlatform).alpha / 4), 0, Vector2.Zero, 4, SpriteEffects.None, 1);
                }
                else if (LO is BeamDoor)
                {
                    // Direction 3 draws vertical strips stretched by Size.Y - 36. Direction 2
                    // turns them by -π/2, so the same stretch runs along X and uses Size.X - 36.
                    // Other directions draw nothing.
                    if ((LO as BeamDoor).direction == 3)
                    {
                        if ((LO as BeamDoor).ON == true)
                        {
                            spriteBatch.Draw(beamDoor1, LO.Position + new Vector2(-88, 36), null, new Color(255, 255, 255, 100), 0f, Vector2.Zero, new Vector2(4, LO.Size.Y - 36), SpriteEffects.None, 1);
                            spriteBatch.Draw(beamDoor2, LO.Position + new Vector2(-28, 36), null, new Color(255, 255, 255, 100), 0f, Vector2.Zero, new Vector2(4, LO.Size.Y - 36), SpriteEffects.None, 1);
                        }
                    }
                    else if ((LO as BeamDoor).direction == 2)
                    {
                        if ((LO as BeamDoor).ON == true)
                        {
                            spriteBatch.Draw(beamDoor1, LO.Position + new Vector2(36, 120), null, new Color(255, 255, 255, 100), (float)-Math.PI / 2, Vector2.Zero, new Vector2(4, LO.Size.X - 36), SpriteEffects.None, 0f);
                            spriteBatch.Draw(beamDoor2, LO.Position + new Vector2(36, 60), null, new Color(255, 255, 255, 100), (float)-Math.PI / 2, Vector2.Zero, new Vector2(4, LO.Size.X - 36), SpriteEffects.None, 0f);
                        }
                    }
                }
                else if (LO is BeamDoorSwitch)
                {
                    // The switch panels glow only while the switch shows frame 0.
                    if ((LO as BeamDoorSwitch).frame == 0)
                    {
                        spriteBatch.Draw(wallBeamSwitch1, LO.Position + new Vector2(40, 0), null, new Color(255, 255, 255, 255), 0f, Vector2.Zero, new Vector2(4), SpriteEffects.None, 0f);
                        spriteBatch.Draw(wallBeamSwitch2, LO.Position + new Vector2(40, 0), null, new Color(255, 255, 255, 255), 0f, Vector2.Zero, new Vector2(4), SpriteEffects.None, 0f);
                    }
                }
                else if (LO is FloorJet)
                {
                    // The glow follows the jet's animation through 30-pixel-wide frames and uses
                    // the object's own layer depth.
                    spriteBatch.Draw(floorJet, LO.Position + new Vector2(2, -36), new Rectangle((LO as FloorJet).frame * 30, 0, 30, 100), new Color(255, 255, 255, 255), 0f, new Vector2(0, 0), 4, SpriteEffects.None, LO.Zdepth);
                }
                else if (LO is DoomLaserBeam)
                {
                    // A running beam with no vertical velocity is drawn as a vertical strip.
                    // Otherwise the strips are turned by -π/2 into a horizontal one. Both are cut
                    // 56 shorter than the object's size.
                    if ((LO as DoomLaserBeam).running)
                    {
                        if (LO.Velocity.Y == 0)
                        {
                            spriteBatch.Draw(beamDoor1, LO.Position + new Vector2(-88, 28), null, new Color(255, 255, 255, 245), 0f, Vector2.Zero, new Vector2(4, LO.Size.Y - 56), SpriteEffects.None, 1);
                            spriteBatch.Draw(beamDoor2, LO.Position + new Vector2(-28, 28), null, new Color(255, 255, 255, 255), 0f, Vector2.Zero, new Vector2(4, LO.Size.Y - 56), SpriteEffects.None, 1);
                        }
                        else
                        {
                            spriteBatch.Draw(beamDoor1, LO.Position + new Vector2(28, 120), null, new Color(255, 255, 255, 245), (float)-Math.PI / 2, Vector2.Zero, new Vector2(4, LO.Size.X - 56), SpriteEffects.None, 1);
                            spriteBatch.Draw(beamDoor2, LO.Position + new Vector2(28, 60), null, new Color(255, 255, 255, 255), (float)-Math.PI / 2, Vector2.Zero, new Vector2(4, LO.Size.X - 56), SpriteEffects.None, 1);
                        }
                    }
                }
                else if (LO is KeyCardDoor)
                {
                    if (Game1.darkLevel > 0)
                    {
                        spriteBatch.Draw(beamDoor2, LO.Position + new Vector2(-8, 52), null, new Color(255, 255, 255, 155), 0f, Vector2.Zero, new Vector2(4, LO.Size.Y - 64), SpriteEffects.None, 0f);
                    }
                }
                else if (LO is LightningColumn)
                {
                    // The column flashes only while Timer is between 0 and 1000, and only on even
                    // lightningFrame values. frame/2 picks the texture column, so frames 0, 2 and
                    // 4 map to columns 0, 1 and 2, and odd frames draw nothing, which gives a
                    // flicker.
                    if (LO.Timer > 0 && LO.Timer < 1000 && (LO as LightningColumn).lightningFrame % 2 == 0)
                    {
                        spriteBatch.Draw(lightningColumn, LO.Position - new Vector2(32, 0), new Rectangle((LO as LightningColumn).lightningFrame / 2 * 48, 0, 48, 114), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 0f);
                    }
                }
                else if (LO is NPCHover)
                {
                    // The glow moves with the NPC's hover offset and hoverFrame picks its 14x6
                    // frame.
                    spriteBatch.Draw(lightningRobotHover, LO.Position + new Vector2(4, 60) + (LO as NPCHover).offset, new Rectangle((LO as NPCHover).hoverFrame * 14, 0, 14, 6), new Color(255, 255, 255, 255), 0, Vector2.Zero, 4, SpriteEffects.None, 1);
                }
                else if (LO is NPCLaurenHover)
                {
                    // While fadein is below 0.25 the glow grows as fadein*16, which meets the
                    // steady scale of 4 exactly at 0.25; at 0.125, for example, it is drawn at
                    // scale 2. Facing other than 1 turns the glow by π around its left-middle
                    // origin (0,13), so it points the other way.
                    if ((LO as NPCLaurenHover).fadein > 0)
                    {
                        if ((LO as NPCLaurenHover).fadein < 0.25f)
                        {
                            if ((LO as NPCLaurenHover).direction == 1)
                            {
                                spriteBatch.Draw(laurenHover, LO.Position + new Vector2(32, 32) + (LO as NPCLaurenHover).offset, null, new Color(255, 255, 255, 250), 0, new Vector2(0, 13), new Vector2((LO as NPCLaurenHover).fadein * 16), SpriteEffects.None, 1);
                            }
                            else
                            {
                                spriteBatch.Draw(laurenHover, LO.Position + new Vector2(32, 32) + (LO as NPCLaurenHover).offset, null, new Color(255, 255, 255, 250), MathHelper.Pi, new Vector2(0, 13), new Vector2((LO as NPCLaurenHover).fadein * 16), SpriteEffects.None, 1);
                            }
                        }
                        else if ((LO as NPCLaurenHover).direction == 1)
                        {
                            spriteBatch.Draw(laurenHover, LO.Position + new Vector2(32, 32) + (LO as NPCLaurenHover).offset, null, new Color(255, 255, 255, 250), 0, new Vector2(0, 13), new Vector2(4, 4), SpriteEffects.None, 1);
                        }
                        else
                        {
                            spriteBatch.Draw(laurenHover, LO.Position + new Vector2(32, 32) + (LO as NPCLaurenHover).offset, null, new Color(255, 255, 255, 250), MathHelper.Pi, new Vector2(0, 13), new Vector2(4, 4), SpriteEffects.None, 1);
                        }
                        // Repeats the block above unchanged, so the hover glow is drawn twice and
                        // is twice as bright.
                        if ((LO as NPCLaurenHover).fadein < 0.25f)
                        {
                            if ((LO as NPCLaurenHover).direction == 1)
                            {
                                spriteBatch.Draw(laurenHover, LO.Position + new Vector2(32, 32) + (LO as NPCLaurenHover).offset, null, new Color(255, 255, 255, 250), 0, new Vector2(0, 13), new Vector2((LO as NPCLaurenHover).fadein * 16), SpriteEffects.None, 1);
                            }
                            else
                            {
                                spriteBatch.Draw(laurenHover, LO.Position + new Vector2(32, 32) + (LO as NPCLaurenHover).offset, null, new Color(255, 255, 255, 250), MathHelper.Pi, new Vector2(0, 13), new Vector2((LO as NPCLaurenHover).fadein * 16), SpriteEffects.None, 1);
                            }
                        }
                        else if ((LO as NPCLaurenHover).direction == 1)
                        {
                            spriteBatch.Draw(laurenHover, LO.Position + new Vector2(32, 32) + (LO as NPCLaurenHover).offset, null, new Color(255, 255, 255, 250), 0, new Vector2(0, 13), new Vector2(4, 4), SpriteEffects.None, 1);
                        }
                        else
                        {
                            spriteBatch.Draw(laurenHover, LO.Position + new Vector2(32, 32) + (LO as NPCLaurenHover).offset, null, new Color(255, 255, 255, 250), MathHelper.Pi, new Vector2(0, 13), new Vector2(4, 4), SpriteEffects.None, 1);
                        }
                    }
                }
                else if (LO is ZapperBuddy)
                {
                    // Next(10) > 0 holds in 9 frames out of 10, so the glow drops out now and
                    // then.
                    if (Game1.RandomNumber.Next(10) > 0)
                    {
                        spriteBatch.Draw(zapperBuddy, LO.Position, null, new Color(255, 255, 255, 100), 0, new Vector2(23), 4, SpriteEffects.None, 1);
                    }
                    if ((LO as ZapperBuddy).laserTimer > 10)
                    {
                        // While laserTimer is above 10 the laser texture is stretched 1400 times
                        // along its height and turned by laserRotation - π.
                        spriteBatch.Draw((LO as ZapperBuddy).laser, new Vector2((int)LO.Position.X, (int)LO.Position.Y), null, new Color(255, 255, 255, 200), (LO as ZapperBuddy).laserRotation - (float)Math.PI, new Vector2(5, -4), new Vector2(4, 1400), SpriteEffects.None, 1);
                    }
                }
                else if (LO is RotatingThing)
                {
                    // Small orbs sit at radii 45 + 30r along the rotation vector and the big orb
                    // at 45 + 30*length + 15. With length 3 the small orbs are at 45, 75 and 105
                    // and the big orb is at 150.
                    for (int r = 0; r < (LO as RotatingThing).length; r++)
                    {
                        spriteBatch.Draw(rotateThingSmall, LO.Position + AngleToVector(MathHelper.ToRadians((LO as RotatingThing).rotation)) * (45 + 30 * r), new Rectangle(0, 0, 11, 11), Color.White * 0.3f, 0f, new Vector2(5), 4, SpriteEffects.None, 0);
                    }
                    spriteBatch.Draw(rotateThingBig, LO.Position + AngleToVector(MathHelper.ToRadians((LO as RotatingThing).rotation)) * (45 + 30 * (LO as RotatingThing).length + 15), new Rectangle(0, 0, 19, 19), Color.White * 0.3f, 0f, new Vector2(9), 4, SpriteEffects.None, 0);
                }
                else if (LO is LiftSceneController)
                {
                    // Reads the first five wallYPositions entries, so the controller must hold at
                    // least five. Each gives a mirrored pair of red lights at fixed x 128 and
                    // 1036.
                    for (int e = 0; e < 5; e++)
                    {
                        spriteBatch.Draw(redEleLight, new Vector2(128, (LO as LiftSceneController).wallYPositions[e] + 180 - 68), new Rectangle(0, 0, 29, 45), Color.White * 0.6f, 0f, new Vector2(0, 0), 4, SpriteEffects.FlipHorizontally, 50);
                        spriteBatch.Draw(redEleLight, new Vector2(1036, (LO as LiftSceneController).wallYPositions[e] + 70 - 68), new Rectangle(0, 0, 29, 45), Color.White * 0.6f, 0f, new Vector2(0, 0), 4, SpriteEffects.None, 50);
                    }
                }
                else if (LO is MarioPill)
                {
                    // Origin (17,17) at scale 4 centres the light on the pickup's 64-pixel box,
                    // through the +32 offsets.
                    spriteBatch.Draw((LO as MarioPill).light, new Vector2((int)LO.Position.X + 32, (int)LO.Position.Y + 32), null, new Color(255, 255, 255, 100), 0f, new Vector2(17), new Vector2(4), SpriteEffects.None, 1);
                }
                else if (LO is InfinitAmmo)
                {
                    spriteBatch.Draw((LO as InfinitAmmo).light, new Vector2((int)LO.Position.X + 32, (int)LO.Position.Y + 32), null, new Color(255, 255, 255, 100), 0f, new Vector2(15), new Vector2(4), SpriteEffects.None, 1);
                }
                else if (LO is TramSceneController)
                {
                    // Reads the first five wallXPositions entries, drawn at a fixed height of 76.
                    for (int e = 0; e < 5; e++)
                    {
                        spriteBatch.Draw((LO as TramSceneController).lightOverlay, new Vector2((LO as TramSceneController).wallXPositions[e] + 64, 76), null, new Color(255, 255, 255, 100), 0f, new Vector2(0, 0), 4, SpriteEffects.None, 1);
                    }
                }
                else if (LO is ShieldGiver)
                {
                    // From frame 1 on, five random-alpha copies stack on top of each other every
                    // frame, so the total brightness jumps from frame to frame.
                    if (LO.Frame > 0)
                    {
                        for (int e = 0; e < 5; e++)
                        {
                            spriteBatch.Draw((LO as ShieldGiver).light, LO.Position + new Vector2(0, 16), null, new Color(255, 255, 255, Game1.RandomNumber.Next(255)), 0f, new Vector2(25, 0), 4, SpriteEffects.None, 1);
                        }
                    }
                }
                else if (LO is Expansion)
                {
                    // Only living expansions in dark levels re-draw their own sprite frame at 0.3
                    // strength as a glow.
                    if (Game1.darkLevel > 0)
                    {
                        if (LO.Alive)
                        {
                            spriteBatch.Draw(LO.Sprite, LO.Position - new Vector2(24, 28), new Rectangle(LO.Frame * 22, (int)LO.Velocity.X, 22, 30), Color.White * 0.3f, 0f, new Vector2(0, 0), 4, SpriteEffects.None, 1);
                        }
                    }
                }
                else if (LO is FinalSceneController)
                {
                    // Once stage is above 0, the window and centre lights appear at fixed
                    // coordinates. The centre pair is anchored on x 640, with origins 22 and 95
                    // centring each texture horizontally.
                    if ((LO as FinalSceneController).stage > 0)
                    {
                        spriteBatch.Draw((LO as FinalSceneController).windowLight, new Vector2(232, 16), null, new Color(255, 255, 255, 100), 0f, new Vector2(0, 0), 4, SpriteEffects.None, 1);
                        spriteBatch.Draw((LO as FinalSceneController).windowLight, new Vector2(336, 16), null, new Color(255, 255, 255, 100), 0f, new Vector2(0, 0), 4, SpriteEffects.None, 1);
                        spriteBatch.Draw((LO as FinalSceneController).windowLight, new Vector2(860, 16), null, new Color(255, 255, 255, 100), 0f, new Vector2(0, 0), 4, SpriteEffects.None, 1);
                        spriteBatch.Draw((LO as FinalSceneController).windowLight, new Vector2(964, 16), null, new Color(255, 255, 255, 100), 0f, new Vector2(0, 0), 4, SpriteEffects.None, 1);
                        spriteBatch.Draw((LO as FinalSceneController).centerLight2, new Vector2(640, 0), null, new Color(255, 255, 255, 50), 0f, new Vector2(22, 0), 4, SpriteEffects.None, 1);
                        spriteBatch.Draw((LO as FinalSceneController).centerLight1, new Vector2(640, 0), null, new Color(255, 255, 255, 50), 0f, new Vector2(95, 0), 4, SpriteEffects.None, 1);
                    }
                }
                else if (LO is NPC_LaurenHologram)
                {
                    // Frame -1 gives no light. Frames 0 to 6 play the intro or exit strip in
                    // 54-pixel columns, and later frames show the steady light at lightOpacity.
                    if (LO.Frame > -1)
                    {
                        if (LO.Frame < 7)
                        {
                            spriteBatch.Draw((LO as NPC_LaurenHologram).introexitlight, LO.Position, new Rectangle(LO.Frame * 54, 0, 54, 54), new Color(255, 255, 255), 0f, new Vector2(27, 27), 4, SpriteEffects.None, 1);
                        }
                        else
                        {
                            spriteBatch.Draw((LO as NPC_LaurenHologram).light, LO.Position, new Rectangle(0, 0, 54, 54), new Color(255, 255, 255, (LO as NPC_LaurenHologram).lightOpacity), 0f, new Vector2(27, 27), 4, SpriteEffects.None, 1);
                        }
                    }
                }
            }
            //.............................................  ENEMIES  ................................................
            foreach (Enemy E in Game1.CurrentLevel.Enemies)
            {
                //....................    DRAW GRADIENT FLAME ON SCREEN   ............................
                if (E.Position.X > Game1.Camera.Center.X - 900 && E.Position.X < Game1.Camera.Center.X + 900 && E.Position.Y > Game1.Camera.Center.Y - 500 && E.Position.Y < Game1.Camera.Center.Y + 500)
                {
                    if (E is LightningRobot)
                    {
                        // lightningFrame -1 means no bolt. Row 0 and row 1 use slightly different
                        // x offsets. Each bolt is drawn twice, and when direction is not 1 it is
                        // mirrored and moved left by about 200 pixels.
                        if ((E as LightningRobot).lightningFrame != -1)
                        {
                            if (E.Row == 0)
                            {
                                if ((E as LightningRobot).direction == 1)
                                {
                                    spriteBatch.Draw(lightningRobotLightning, E.Position + new Vector2(-8, -80), new Rectangle((E as LightningRobot).lightningFrame * 57, 0, 57, 37), new Color(255, 255, 255, 255), 0, Vector2.Zero, 4, SpriteEffects.None, 1);
                                    spriteBatch.Draw(lightningRobotLightning, E.Position + new Vector2(-8, -80), new Rectangle((E as LightningRobot).lightningFrame * 57, 0, 57, 37), new Color(255, 255, 255, 255), 0, Vector2.Zero, 4, SpriteEffects.None, 1);
                                }
                                else
                                {
                                    spriteBatch.Draw(lightningRobotLightning, E.Position + new Vector2(-224, -80), new Rectangle((E as LightningRobot).lightningFrame * 57, 0, 57, 37), new Color(255, 255, 255, 255), 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 1);
                                    spriteBatch.Draw(lightningRobotLightning, E.Position + new Vector2(-224, -80), new Rectangle((E as LightningRobot).lightningFrame * 57, 0, 57, 37), new Color(255, 255, 255, 255), 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 1);
                                }
                            }
                            else if (E.Row == 1)
                            {
                                if ((E as LightningRobot).direction == 1)
                                {
                                    spriteBatch.Draw(lightningRobotLightning, E.Position + new Vector2(-20, -80), new Rectangle((E as LightningRobot).lightningFrame * 57, 0, 57, 37), new Color(255, 255, 255, 255), 0, Vector2.Zero, 4, SpriteEffects.None, 1);
                                    spriteBatch.Draw(lightningRobotLightning, E.Position + new Vector2(-20, -80), new Rectangle((E as LightningRobot).lightningFrame * 57, 0, 57, 37), new Color(255, 255, 255, 255), 0, Vector2.Zero, 4, SpriteEffects.None, 1);
                                }
                                else
                                {
                                    spriteBatch.Draw(lightningRobotLightning, E.Position + new Vector2(-212, -80), new Rectangle((E as LightningRobot).lightningFrame * 57, 0, 57, 37), new Color(255, 255, 255, 255), 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 1);
                                    spriteBatch.Draw(lightningRobotLightning, E.Position + new Vector2(-212, -80), new Rectangle((E as LightningRobot).lightningFrame * 57, 0, 57, 37), new Color(255, 255, 255, 255), 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 1);
                                }
                            }
                        }
                        // The hover glow shows only while pauseTimer is below 1, and is drawn
                        // twice.
                        if ((E as LightningRobot).pauseTimer < 1)
                        {
                            spriteBatch.Draw(lightningRobotHover, E.Position + new Vector2(-28, 28), new Rectangle((E as LightningRobot).hoverFrame * 14, 0, 14, 6), new Color(255, 255, 255, 255), 0, Vector2.Zero, 4, SpriteEffects.None, 1);
                            spriteBatch.Draw(lightningRobotHover, E.Position + new Vector2(-28, 28), new Rectangle((E as LightningRobot).hoverFrame * 14, 0, 14, 6), new Color(255, 255, 255, 255), 0, Vector2.Zero, 4, SpriteEffects.None, 1);
                        }
                    }
                    else if (E is WallBot)
                    {//...................   MUZZLE FLASH GLOW
                        // The loop repeats all four checks seven times, so every active muzzle
                        // glow is stacked seven times. The four timers map to up, right, down and
                        // left, turned by 0, π/2, π and -π/2 about the texture's centre.
                        for (int w = 0; w < 7; w++)
                        {
                            if ((E as WallBot).muzzleFlashTimer1 > 1)
                            {
                                spriteBatch.Draw(wallBotMuzzle, E.Position - new Vector2(0, 68), null, new Color(255, 255, 255, 255), 0, new Vector2(wallBotMuzzle.Width / 2, wallBotMuzzle.Height / 2), 4, SpriteEffects.None, 1);
                            }
                            if ((E as WallBot).muzzleFlashTimer2 > 1)
                            {
                                spriteBatch.Draw(wallBotMuzzle, E.Position + new Vector2(76, 0), null, new Color(255, 255, 255, 255), (float)Math.PI / 2, new Vector2(wallBotMuzzle.Width / 2, wallBotMuzzle.Height / 2), 4, SpriteEffects.None, 1);
                            }
                            if ((E as WallBot).muzzleFlashTimer3 > 1)
                            {
                                spriteBatch.Draw(wallBotMuzzle, E.Position + new Vector2(0, 68), null, new Color(255, 255, 255, 255), MathHelper.Pi, new Vector2(wallBotMuzzle.Width / 2, wallBotMuzzle.Height / 2), 4, SpriteEffects.None, 1);
                            }
                            if ((E as WallBot).muzzleFlashTimer4 > 1)
                            {
                                spriteBatch.Draw(wallBotMuzzle, E.Position - new Vector2(76, 0), null, new Color(255, 255, 255, 255), (float)-Math.PI / 2, new Vector2(wallBotMuzzle.Width / 2, wallBotMuzzle.Height / 2), 4, SpriteEffects.None, 1);
                            }
                        }
                    }
                    else if (E is BasicSlime)
                    {
                        // Slimes glow only in dark levels, each in one of three states: waiting to
                        // drop, dropping, or on the ground.
                        if (Game1.darkLevel > 0)
                        {
                            if ((E as BasicSlime).dropingWait > 0)
                            {
                                // A living waiting slime uses the fixed frame at (96,48). Once
                                // Health reaches 0 it uses its current frame and row instead.
                                if ((E as BasicSlime).Health > 0)
                                {
                                    spriteBatch.Draw(Game1.Texturer.basicSlime, E.Position - new Vector2(0, 10), new Rectangle(96, 48, 48, 48), new Color(255, 255, 255, 50), (E as BasicSlime).rotation, new Vector2(24), 4, SpriteEffects.None, 1);
                                }
                                else
                                {
                                    spriteBatch.Draw(Game1.Texturer.basicSlime, E.Position - new Vector2(0), new Rectangle(E.Frame * 48, E.Row * 48, 48, 48), new Color(255, 255, 255, 50), (E as BasicSlime).rotation, new Vector2(24), 4, SpriteEffects.None, 1);
                                }
                            }
                            else if ((E as BasicSlime).dropping)
                            {
                                // The dropping sheet uses 58x71 frames, centred on (29,35) and
                                // raised 84 pixels.
                                spriteBatch.Draw(Game1.Texturer.basicSlimeDropping, E.Position - new Vector2(0, 84), new Rectangle((E as BasicSlime).Frame * 58, (E as BasicSlime).Row * 71, 58, 71), new Color(255, 255, 255, 50), 0, new Vector2(29, 35), 4, SpriteEffects.None, 1);
                            }
                            else
                            {
                                // Ground slimes are mirrored when direction is not 1, so the glow
                                // matches the sprite's facing.
                                SpriteEffects flip = SpriteEffects.None;
                                if ((E as BasicSlime).direction != 1)
                                {
                                    flip = SpriteEffects.FlipHorizontally;
                                }
                                spriteBatch.Draw(Game1.Texturer.basicSlime, E.Position - new Vector2(0), new Rectangle((E as BasicSlime).Frame * 48, (E as BasicSlime).Row * 48, 48, 48), new Color(255, 255, 255, 50), (E as BasicSlime).rotation, new Vector2(24), 4, flip, 1);
                            }
                        }
                    }
                    else if (E is Boss_Enforcer)
                    {
                        // smokeFrame 0 to 4 drives the body light, using texture frame
                        // smokeFrame+1, so the first 17-pixel column is skipped. The blast light
                        // shows only for smokeFrame 0 to 2. Both are mirrored unless direction is
                        // -1.
                        if ((E as Boss_Enforcer).smokeFrame > -1 && (E as Boss_Enforcer).smokeFrame < 5)
                        {
                            SpriteEffects se = SpriteEffects.FlipHorizontally;
                            if (E.direction == -1) { se = SpriteEffects.None; }
                            // On body frames 4 and 11 the light stays centred; on other frames it
                            // moves 4 pixels toward the facing.
                            if (E.Frame == 4 || E.Frame == 11)
                            {
                                spriteBatch.Draw((E as Boss_Enforcer).bodyLight, E.Position + new Vector2(0, 24), new Rectangle(((E as Boss_Enforcer).smokeFrame + 1) * 17, 0, 17, 23), new Color(255, 255, 255, 255), 0f, new Vector2(8, 11), 4, se, 1f);
                            }
                            else
                            {
                                spriteBatch.Draw((E as Boss_Enforcer).bodyLight, E.Position + new Vector2(4 * E.direction, 24), new Rectangle(((E as Boss_Enforcer).smokeFrame + 1) * 17, 0, 17, 23), new Color(255, 255, 255, 255), 0f, new Vector2(8, 11), 4, se, 1f);
                            }
                            if ((E as Boss_Enforcer).smokeFrame < 3)
                            {
                                spriteBatch.Draw((E as Boss_Enforcer).blastLight, (E as Boss_Enforcer).smokePosition + new Vector2(-92 * E.direction, 48), new Rectangle((E as Boss_Enforcer).smokeFrame * 33, 0, 33, 91), new Color(255, 255, 255, 255), 0f, new Vector2(16, 45), 4, se, 1f);
                            }
                        }
                    }
                    else if (E is Boss_Electro)
                    {
                        // The lightning shows during attack frames 5 to 8, and only on even
                        // lightningFrame values, which makes it flicker.
                        if (((E as Boss_Electro).currentAnimation == Boss_Electro.Animations.attackLeft || (E as Boss_Electro).currentAnimation == Boss_Electro.Animations.attackRight) && E.Frame > 4 && E.Frame < 9 && (E as Boss_Electro).lightningFrame % 2 == 0)
                        {
                            if ((E as Boss_Electro).currentAnimation == Boss_Electro.Animations.attackLeft)
                            {
                                // The source height is a quarter of the distance from the boss's Y
                                // to 483.2. At scale 4 the column therefore reaches about that far
                                // down from its start 92 pixels below the boss.
                                spriteBatch.Draw(lightningColumn, E.Position + new Vector2(-144, 92), new Rectangle((E as Boss_Electro).lightningFrame / 2 * 48, 0, 48, (int)(483.2f - E.Position.Y) / 4), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 0f);
                            }
                            if ((E as Boss_Electro).currentAnimation == Boss_Electro.Animations.attackRight)
                            {
                                spriteBatch.Draw(lightningColumn, E.Position + new Vector2(-32, 92), new Rectangle((E as Boss_Electro).lightningFrame / 2 * 48, 0, 48, (int)(483.2f - E.Position.Y) / 4), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 0f);
                            }
                        }
                    }
                    else if (E is OctoBot)
                    {
                        // laserAttackFrame above 10 adds the combined laser glow. From 11 to 29 a
                        // pulsing charge glow shows at the muzzle, 196 pixels behind the facing,
                        // and above 30 the stretched beam shows. At exactly 30 neither of those
                        // two is drawn.
                        if ((E as OctoBot).laserAttackFrame > 10)
                        {
                            if (E.direction == 1)
                            {
                                spriteBatch.Draw((E as OctoBot).lasersCombined, E.Position + new Vector2(0, -4), null, new Color(255, 255, 255, 200), 0, new Vector2(56 - 1, 24 - 1), new Vector2(4), SpriteEffects.None, 1);
                            }
                            else
                            {
                                spriteBatch.Draw((E as OctoBot).lasersCombined, E.Position + new Vector2(0, -4), null, new Color(255, 255, 255, 200), 0, new Vector2(56 - 1, 24 - 1), new Vector2(4), SpriteEffects.FlipHorizontally, 1);
                            }
                            if ((E as OctoBot).laserAttackFrame > 30)
                            {
                                // The beam's short axis is scaled 4 and its long axis 100, and it
                                // is turned by laserRotation - π/2 around its edge-middle origin
                                // (0,5).
                                spriteBatch.Draw((E as OctoBot).laser, new Vector2((int)E.Position.X, (int)E.Position.Y) + new Vector2((E as OctoBot).direction * -196, -4), null, new Color(255, 255, 255, 200), (E as OctoBot).laserRotation - (float)Math.PI / 2, new Vector2(0, 5), new Vector2(100, 4), SpriteEffects.None, 1);
                            }
                            if ((E as OctoBot).laserAttackFrame < 30)
                            {
                                spriteBatch.Draw(whiteExplosion, E.Position + new Vector2(E.direction * -196, -4), null, new Color(255, 255, 255, 255), 0, new Vector2(45), 0.1f + (float)Game1.RandomNumber.NextDouble(), SpriteEffects.None, 1);
                                spriteBatch.Draw(whiteExplosion, E.Position + new Vector2(E.direction * -196, -4), null, new Color(255, 255, 255, 255), 0, new Vector2(45), 0.1f + (float)Game1.RandomNumber.NextDouble() * 0.75f, SpriteEffects.None, 1f);
                            }
                        }
                    }
                    else if (E is OrbCircle)
                    {
                        // A fresh alpha from 0 to 254 each frame gives the orb a flicker. The glow
                        // follows the enemy's own sprite flip.
                        spriteBatch.Draw(orbCircle, E.Position + new Vector2(0, 0), null, new Color(255, 255, 255, Game1.RandomNumber.Next(255)), 0, new Vector2(13), 4, E.Se, 1);
                    }
                    else if (E is OrbSquare)
                    {
                        spriteBatch.Draw(orbSquare, E.Position + new Vector2(0, 0), null, new Color(255, 255, 255, Game1.RandomNumber.Next(255)), 0, new Vector2(10), 4, E.Se, 1);
                    }
                    else if (E is Boss_Lifter)
                    {
                        // During shootLaser the beam shows for laserTimer 0 to 750 with
                        // laserRotation2 and for 1750 to 2500 with laserRotation. The muzzle glow
                        // shows whenever laserTimer is above 0, including the gap between the two
                        // windows.
                        if ((E as Boss_Lifter).currentAnimation == Boss_Lifter.Animations.shootLaser)
                        {
                            if ((E as Boss_Lifter).laserTimer > 0 && (E as Boss_Lifter).laserTimer < 750)
                            {
                                spriteBatch.Draw((E as Boss_Lifter).laser, new Vector2((int)E.Position.X, (int)E.Position.Y) + new Vector2(-32, 64), null, new Color(255, 255, 255, 200), (E as Boss_Lifter).laserRotation2 - (float)Math.PI / 2, new Vector2(0, 5), new Vector2(100, 4), SpriteEffects.None, 1);
                            }
                            else if ((E as Boss_Lifter).laserTimer > 1750 && (E as Boss_Lifter).laserTimer < 2500)
                            {
                                spriteBatch.Draw((E as Boss_Lifter).laser, new Vector2((int)E.Position.X, (int)E.Position.Y) + new Vector2(-32, 64), null, new Color(255, 255, 255, 200), (E as Boss_Lifter).laserRotation - (float)Math.PI / 2, new Vector2(0, 5), new Vector2(100, 4), SpriteEffects.None, 1);
                            }
                            if ((E as Boss_Lifter).laserTimer > 0)
                            {
                                spriteBatch.Draw(whiteExplosion, E.Position + new Vector2(-32, 64), null, new Color(255, 255, 255, 255), 0, new Vector2(45), 0.1f + (float)Game1.RandomNumber.NextDouble(), SpriteEffects.None, 1);
                                spriteBatch.Draw(whiteExplosion, E.Position + new Vector2(-32, 64), null, new Color(255, 255, 255, 255), 0, new Vector2(45), 0.1f + (float)Game1.RandomNumber.NextDouble() * 0.75f, SpriteEffects.None, 1f);
                            }
                        }
                    }
                    else if (E is LaserEye)
                    {
                        if ((E as LaserEye).laserTimer > 0)
                        {
                            spriteBatch.Draw((E as LaserEye).laser, new Vector2((int)E.Position.X, (int)E.Position.Y) + new Vector2(14 * E.Velocity.X, 2), null, new Color(255, 255, 255, 200), (E as LaserEye).laserRotation - (float)Math.PI / 2, new Vector2(0, 5.5f), new Vector2((int)(E as LaserEye).laserLength, 4), SpriteEffects.None, 1);
                        }
                    }
                    else if (E is Boss_Commando)
                    {
                        // -12 * direction * -1 equals 12 * direction, so both the beam and the
                        // glow start 12 pixels toward the facing.
                        if ((E as Boss_Commando).currentAnimation == Boss_Commando.Animations.laserPrep && E.Frame > 10)
                        {
                            if ((E as Boss_Commando).laserTimer > 0 && (E as Boss_Commando).laserTimer < 600)
                            {
                                spriteBatch.Draw((E as Boss_Commando).laser, new Vector2((int)E.Position.X, (int)E.Position.Y) + new Vector2(-12 * E.direction * -1, 0), null, new Color(255, 255, 255, 200), (E as Boss_Commando).laserRotation - (float)Math.PI / 2, new Vector2(0, 5), new Vector2(100, 4), SpriteEffects.None, 1);
                            }
                            spriteBatch.Draw(whiteExplosion, E.Position + new Vector2(-12 * E.direction * -1, 0), null, new Color(255, 255, 255, 255), 0, new Vector2(45), 0.1f + (float)Game1.RandomNumber.NextDouble(), SpriteEffects.None, 1);
                            spriteBatch.Draw(whiteExplosion, E.Position + new Vector2(-12 * E.direction * -1, 0), null, new Color(255, 255, 255, 255), 0, new Vector2(45), 0.1f + (float)Game1.RandomNumber.NextDouble() * 0.75f, SpriteEffects.None, 1f);
                        }
                    }
                    else if (E is Boss_Teleport)
                    {
                        // The teleport animations stack both light layers on the boss frame,
                        // centred on (24,24).
                        if ((E as Boss_Teleport).currentAnimation == Boss_Teleport.Animations.teleportIn || (E as Boss_Teleport).currentAnimation == Boss_Teleport.Animations.teleportOut)
                        {
                            spriteBatch.Draw(teleportBoss1, new Vector2((int)E.Position.X, (int)E.Position.Y) + new Vector2(0, 0), new Rectangle(E.Frame * 48, 0, 48, 48), new Color(255, 255, 255, 255), 0, new Vector2(24), 4, SpriteEffects.None, 1);
                            spriteBatch.Draw(teleportBoss2, new Vector2((int)E.Position.X, (int)E.Position.Y) + new Vector2(0, 0), new Rectangle(E.Frame * 48, 0, 48, 48), new Color(255, 255, 255, 255), 0, new Vector2(24), 4, SpriteEffects.None, 1);
                        }
                        else if ((E as Boss_Teleport).currentAnimation == Boss_Teleport.Animations.spaz)
                        {
                            // Next(10) < 6 holds for 6 values out of 10, so the spaz glow shows in
                            // about 60% of frames.
                            if (Game1.RandomNumber.Next(10) < 6)
                            {
                                spriteBatch.Draw(teleportBossSpaz, new Vector2((int)E.Position.X, (int)E.Position.Y) + new Vector2(0, 0), new Rectangle(E.Frame * 50, 0, 50, 50), new Color(255, 255, 255, 255), 0, new Vector2(25), 4, SpriteEffects.None, 1);
                            }
                        }
                        else if (E.Frame == 3)
                        {
                            if ((E as Boss_Teleport).currentAnimation == Boss_Teleport.Animations.shootUp)
                            {
                                spriteBatch.Draw(teleportBossMuzzle, new Vector2((int)E.Position.X + 24, (int)E.Position.Y - 104), null, Color.White, MathHelper.Pi / 2, new Vector2(0, 10), 4, SpriteEffects.None, 1);
                            }
                            else if ((E as Boss_Teleport).currentAnimation == Boss_Teleport.Animations.shootDown)
                            {
                                spriteBatch.Draw(teleportBossMuzzle, new Vector2((int)E.Position.X - 24, (int)E.Position.Y + 112), null, Color.White, MathHelper.Pi / -2, new Vector2(0, 10), 4, SpriteEffects.None, 1);
                            }
                            else if ((E as Boss_Teleport).currentAnimation == Boss_Teleport.Animations.shootLeft)
                            {
                                if (E.direction == 1)
                                {
                                    spriteBatch.Draw(teleportBossMuzzle, new Vector2((int)E.Position.X + 40, (int)E.Position.Y + 4), null, Color.White, 0, new Vector2(0, 10), 4, SpriteEffects.FlipHorizontally, 1);
                                }
                                else if (E.direction == -1)
                                {
                                    spriteBatch.Draw(teleportBossMuzzle, new Vector2((int)E.Position.X - 124, (int)E.Position.Y + 4), null, Color.White, 0, new Vector2(0, 10), 4, SpriteEffects.None, E.Zdepth + 2f);
                                }
                            }
                        }
                    }
                    else if (E is JellyFish)
                    {
                        // From frame 2 of shoot, each of the two laser lights shows independently
                        // in about half the frames, since Next(10) > 4 holds for 5 values of 10.
                        // Each is stretched 700 times downward from 64 below the body.
                        if ((E as JellyFish).CurrentAnimation == JellyFish.Animations.shoot && E.Frame > 1)
                        {
                            if (Game1.RandomNumber.Next(10) > 4)
                            {
                                spriteBatch.Draw((E as JellyFish).laserLight1, new Vector2((int)E.Position.X, (int)E.Position.Y + 64), null, Color.White * 0.5f, 0f, new Vector2(4, 0), new Vector2(4, 700), SpriteEffects.None, 0f);
                            }
                            if (Game1.RandomNumber.Next(10) > 4)
                            {
                                spriteBatch.Draw((E as JellyFish).laserLight2, new Vector2((int)E.Position.X, (int)E.Position.Y + 64), null, Color.White * 0.5f, 0f, new Vector2(8, 0), new Vector2(4, 700), SpriteEffects.None, 0f);
                            }
                        }
                    }
                    else if (E is LaserEyeMiniTank)
                    {
                        if (Game1.RandomNumber.Next(10) > 4)
                        {
                            spriteBatch.Draw((E as LaserEyeMiniTank).greenOverlay1, new Vector2((int)E.Position.X, (int)E.Position.Y), null, Color.White * 0.5f, 0f, new Vector2(21, 33), new Vector2(4, 4), SpriteEffects.None, 0f);
                        }
                    }
                    else if (E is SlimePuddleSpawn)
                    {
                        // Builds the puddle glow from 64-pixel tiles (16 texture pixels at scale
                        // 4): a left cap, (Size.X - 128)/64 middle tiles and a right cap. For
                        // Size.X 320 there are 3 middle tiles: the left cap covers -160 to -96,
                        // the middles -96 to 96, and the right cap 96 to 160 around the centre.
                        if (Game1.darkLevel > 0)
                        {
                            spriteBatch.Draw((E as SlimePuddleSpawn).puddleLeft, E.Position + new Vector2(-E.Size.X / 2, -4), new Rectangle(E.Frame * 16, 0, 16, 4), Color.White * 0.5f, 0f, new Vector2(0, 0), new Vector2(4, 4), SpriteEffects.None, 1);
                            for (int h = ((int)E.Size.X - 128) / 64, x = 0; x < h; x++)
                            {
                                spriteBatch.Draw((E as SlimePuddleSpawn).puddleMiddle, E.Position + new Vector2(-((E.Size.X - 128) / 2) + x * 64, -4), new Rectangle(E.Frame * 16, 0, 16, 4), Color.White * 0.5f, 0f, new Vector2(0, 0), new Vector2(4, 4), SpriteEffects.None, 1);
                            }
                            spriteBatch.Draw((E as SlimePuddleSpawn).puddleRight, E.Position + new Vector2(E.Size.X / 2 - 64, -4), new Rectangle(E.Frame * 16, 0, 16, 4), Color.White * 0.5f, 0f, new Vector2(0, 0), new Vector2(4, 4), SpriteEffects.None, 1);
                        }
                    }
                    else if (E is Boss_Crusher)
                    {
                        // Frames 0 and 1 draw one steady beam. Later frames make four tries, each
                        // with a 50% chance and a random alpha. The 1-pixel-wide source is
                        // stretched 1000 times to the right, and Next(37,44)/10 gives a random
                        // thickness scale from 3.7 to 4.3.
                        if ((E as Boss_Crusher).currentAnimation == Boss_Crusher.Animations.laser && E.Frame > -1)
                        {
                            if (E.Frame < 2)
                            {
                                spriteBatch.Draw((E as Boss_Crusher).laserLight, new Vector2((int)E.Position.X, (int)E.Position.Y - 16) + new Vector2(132, 48), new Rectangle(0, 0, 1, 48), new Color(255, 255, 255, Game1.RandomNumber.Next(200, 255)), 0f, new Vector2(0, 22), new Vector2(1000, Game1.RandomNumber.Next(37, 44) / 10f), SpriteEffects.None, 1f);
                            }
                            else
                            {
                                for (int b = 0; b < 4; b++)
                                {
                                    if (Game1.RandomNumber.Next(2) == 0)
                                    {
                                        spriteBatch.Draw((E as Boss_Crusher).laserLight, new Vector2((int)E.Position.X, (int)E.Position.Y - 16) + new Vector2(132, 48), new Rectangle(0, 0, 1, 48), new Color(255, 255, 255, Game1.RandomNumber.Next(255)), 0f, new Vector2(0, 22), new Vector2(1000, Game1.RandomNumber.Next(37, 44) / 10f), SpriteEffects.None, 1f);
                                    }
                                }
                            }
                        }
                    }
                    else if (E is SlimeBat)
                    {
                        // In dark levels the bat re-draws its own current frame at half strength.
                        if (Game1.darkLevel > 0)
                        {
                            spriteBatch.Draw(Game1.Texturer.slimeBat, E.Position, new Rectangle(E.Frame * 32, E.Row * 32, 32, 32), Color.White * 0.5f, 0.0f, new Vector2(16, 16), 4, E.Se, 1);
                        }
                    }
                    else if (E is BouncingSlime)
                    {
                        // The same dark-level re-draw for bouncing slimes, using 9x9 frames
                        // centred on (4.5,4.5).
                        if (Game1.darkLevel > 0)
                        {
                            spriteBatch.Draw(Game1.Texturer.bouncingSlime, E.Position + new Vector2(0, 2), new Rectangle(E.Frame * 9, E.Row * 9, 9, 9), Color.White * 0.5f, 0, new Vector2(4.5f), 4, E.Se, 1);
                        }
                    }
                }
            }

            //.........................................   EFFECTS   ............................................
            byte alpha2 = 0;
            // alpha2 grows as regenerateTimer falls below 1000, so the respawn flash fades out
            // toward the end. A timer of 200 gives alpha2 200 and a draw alpha of 255 - 201 = 54.
            // A timer of 1000 or more keeps alpha2 at 0 and the alpha at 254.
            if (Game1.player.regenerateTimer < 1000)
            {
                alpha2 = (byte)((1000 - Game1.player.regenerateTimer) / 4);
            }
            if (Game1.player.regenerateTimer > 0)
            {
                spriteBatch.Draw(cpFlash, Game1.player.position - new Vector2(20, 100), null, new Color(255, 255, 255, 255 - (1 + alpha2)), 0, Vector2.Zero, 4, SpriteEffects.None, 1);
            }

            //..................   EXPLOSIONS
            foreach (Explosion Ex in Game1.explosions)
            {
                // The normal explosion glows on frames 0 to 5 except frame 4, with a random scale
                // from 3 to 4 around the texture centre.
                if (Ex is Explosion_Normal)
                {
                    if (Ex.Frame < 6 && Ex.Frame != 4)
                    {
                        spriteBatch.Draw(explosion, Ex.Position + new Vector2(64), null, new Color(255, 255, 255, 250), 0, new Vector2(explosion.Width / 2, explosion.Height / 2), 3 + (float)(Game1.RandomNumber.NextDouble()), SpriteEffects.None, 1f);
                    }
                }
                else if (Ex is Explosion_NovaMedium || Ex is Explosion_NovaSmall || Ex is Explosion_NovaM_PlusDamage || Ex is Explosion_NovaS_PlusDamage || Ex is Explosion_Enemy_NovaSmall)
                {
                    // From frame 6 on, a is (Frame-4)*40, which dims both layers. At frame 6, a is
                    // 80, so the alphas are 20 and 80.
                    int a = 0;
                    if (Ex.Frame > 5)
                    {
                        a = (Ex.Frame - 4) * 40;
                    }
                    // The scale grows with both frame and timer. Frame 2 with Timer 500 gives 2 +
                    // (0.2 + 0.5) * 2 = 3.4.
                    spriteBatch.Draw(whiteExplosion, Ex.Position, null, new Color(255, 255, 255, 100 - a), 0, new Vector2(45), 2f + (Ex.Frame / 10f + Ex.Timer / 1000f) * 2f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(whiteExplosion, Ex.Position, null, new Color(255, 255, 255, 120 - a / 2), 0, new Vector2(45), 1.1f + (Ex.Frame / 10f + Ex.Timer / 1000f) * 2f, SpriteEffects.None, 1f);
                    // A flickering core, with a random scale from 1 to 2, is added only before
                    // frame 8.
                    if (Ex.Frame < 8)
                    {
                        spriteBatch.Draw(whiteExplosion, Ex.Position, null, new Color(255, 255, 255, 120), 0, new Vector2(45), 1f + (float)Game1.RandomNumber.NextDouble(), SpriteEffects.None, 1f);
                    }
                }
                else if (Ex is Explosion_SmallCircle)
                {
                    // Alpha falls by 5 per frame and the outer glow grows by 1/17 of a scale unit
                    // per frame. The inner layer fades at half that rate and grows half as fast,
                    // and each layer also gets a random scale from 0 to 1.
                    spriteBatch.Draw(whiteExplosion, Ex.Position, null, new Color(255, 255, 255, 200 - Ex.Frame * 5), 0, new Vector2(45), Ex.Frame / 17f + 0.2f + (float)Game1.RandomNumber.NextDouble(), SpriteEffects.None, 1f);
                    spriteBatch.Draw(whiteExplosion, Ex.Position, null, new Color(255, 255, 255, 250 - Ex.Frame * 5 / 2), 0, new Vector2(45), (Ex.Frame / 17f + 0.2f) / 2f + (float)Game1.RandomNumber.NextDouble(), SpriteEffects.None, 1f);
                }
                else if (Ex is Explosion_MechSuitShoot)
                {
                    // Mech suit shots glow only on frame 1. The flipped case moves both glows 96
                    // pixels right.
                    if (Ex.Frame == 1)
                    {
                        if ((Ex as Explosion_MechSuitShoot).Se == SpriteEffects.None)
                        {
                            spriteBatch.Draw(mechsuit1, Ex.Position + new Vector2(0, 0), null, new Color(255, 255, 255, 180), 0, new Vector2(55, 49), 4f, SpriteEffects.None, 1);
                            spriteBatch.Draw(mechsuit2, Ex.Position + new Vector2(0, 0), null, new Color(255, 255, 255, 180), 0, new Vector2(27, 44), 4f, SpriteEffects.None, 1);
                        }
                        else
                        {
                            spriteBatch.Draw(mechsuit1, Ex.Position + new Vector2(96, 0), null, new Color(255, 255, 255, 180), 0, new Vector2(55, 49), 4f, SpriteEffects.None, 1);
                            spriteBatch.Draw(mechsuit2, Ex.Position + new Vector2(96, 0), null, new Color(255, 255, 255, 180), 0, new Vector2(27, 44), 4f, SpriteEffects.None, 1);
                        }
                    }
                }
            }
            //........................................    PROJECTILES   ............................................
            foreach (Projectile P in Game1.allProjectiles)
            {
                // Each projectile gets one shared rotation and flip. Comparing squared speeds
                // picks the dominant axis without Math.Abs, so mostly vertical travel gets r =
                // 1.57 (about π/2). Travel left or up is mirrored horizontally.
                SpriteEffects se = SpriteEffects.None;
                float r = 0;
                if (P.Velocity.Y * P.Velocity.Y > P.Velocity.X * P.Velocity.X)
                {
                    r = 1.57f;
                }
                if (P.Velocity.X < 0 || P.Velocity.Y < 0)
                {
                    se = SpriteEffects.FlipHorizontally;
                }
                // A rocket moving up gets -π/2 instead.
                if (P is Bullet_P_Rocket && P.Velocity.Y < 0)
                {
                    r = (float)-Math.PI / 2;
                }
                if (P is Bullet_P_Regular)
                {
                    // The scale is 4, 5 or 6 at random. A second copy shows when Next(10) > 5, in
                    // about 4 frames of 10, so the glow flickers.
                    spriteBatch.Draw(blasterBullet, P.Position, null, new Color(255, 255, 255, 205), r, new Vector2(blasterBullet.Width / 2, blasterBullet.Height / 2), Game1.RandomNumber.Next(3) + 4, se, 1f);
                    if (Game1.RandomNumber.Next(10) > 5)
                    {
                        spriteBatch.Draw(blasterBullet, P.Position, null, new Color(255, 255, 255, 205), r, new Vector2(blasterBullet.Width / 2, blasterBullet.Height / 2), Game1.RandomNumber.Next(3) + 4, se, 1f);
                    }
                }
                else if (P is Bullet_P_RegularCharged)
                {
                    // n moves the origin so the glow trails the charged bolt: -6 by default, 5
                    // when moving right or down.
                    int n = -6;
                    if (P.Velocity.X > 0 || P.Velocity.Y > 0) { n = 5; }
                    spriteBatch.Draw(chargedBullet, P.Position, null, new Color(255, 255, 255, 205), r, new Vector2(chargedBullet.Width / 2 - n, chargedBullet.Height / 2), new Vector2((P as Bullet_P_RegularCharged).publicScaleX + 1, (P as Bullet_P_RegularCharged).publicScaleY), se, 1f);
                    if (Game1.RandomNumber.Next(10) > 5)
                    {
                        spriteBatch.Draw(chargedBullet, P.Position, null, new Color(255, 255, 255, 205), r, new Vector2(chargedBullet.Width / 2 - n, chargedBullet.Height / 2), new Vector2((P as Bullet_P_RegularCharged).publicScaleX + 1, (P as Bullet_P_RegularCharged).publicScaleY), se, 1f);
                    }
                }
                else if (P is Bullet_P_RegularSmall)
                {
                    spriteBatch.Draw(multiBullet, P.Position, null, new Color(255, 255, 255, 205), r, new Vector2(multiBullet.Width / 2, multiBullet.Height / 2), 4, se, 1f);
                    if (Game1.RandomNumber.Next(10) > 5)
                    {
                        spriteBatch.Draw(multiBullet, P.Position, null, new Color(255, 255, 255, 205), r, new Vector2(multiBullet.Width / 2, multiBullet.Height / 2), 4, se, 1f);
                    }
                }
                else if (P is Bullet_P_RegularXSmall)
                {
                    spriteBatch.Draw(xSmallBullet, P.Position, null, new Color(255, 255, 255, 205), r, new Vector2(xSmallBullet.Width / 2, xSmallBullet.Height / 2), 4, se, 1f);
                    if (Game1.RandomNumber.Next(10) > 5)
                    {
                        spriteBatch.Draw(xSmallBullet, P.Position, null, new Color(255, 255, 255, 205), r, new Vector2(xSmallBullet.Width / 2, xSmallBullet.Height / 2), 4, se, 1f);
                    }
                }
                else if (P is Bullet_P_Rail)
                {
                    // The rail beam is stretched along its length by the bullet's length and
                    // turned by Rotation - π/2 around its edge-middle origin (0,8).
                    spriteBatch.Draw(railBeam, new Vector2((int)P.Position.X, (int)P.Position.Y) - new Vector2(0, 0), null, new Color(255, 255, 255, 200), (P as Bullet_P_Rail).Rotation - (float)Math.PI / 2, new Vector2(0, 8), new Vector2((P as Bullet_P_Rail).length, 4), SpriteEffects.None, 1);
                }
                else if (P is Bullet_E_WhiteLarge)
                {
                    // The glow's alpha comes straight from the projectile's Life, so it fades as
                    // Life falls.
                    spriteBatch.Draw(whiteEnergyBig, P.Position, null, new Color(255, 255, 255, P.Life), r, new Vector2(whiteEnergyBig.Width / 2, whiteEnergyBig.Height / 2), 4, SpriteEffects.None, 1);
                }
                else if (P is Bullet_E_WhiteSmall)
                {
                    spriteBatch.Draw(whiteEnergySmall, P.Position, null, new Color(255, 255, 255, P.Life), r, new Vector2(8), 4, SpriteEffects.None, 1);
                }
                else if (P is Bullet_E_SmallOrb)
                {
                    spriteBatch.Draw(smallOrb, P.Position, null, new Color(255, 255, 255, 150), r, new Vector2(23, 23), 4, SpriteEffects.None, 1);
                    spriteBatch.Draw(smallOrb, P.Position, null, new Color(255, 255, 255, 150), r, new Vector2(23, 23), 3, SpriteEffects.None, 1);
                }
                else if (P is Bullet_E_SweeperBotBolt)
                {
                    spriteBatch.Draw(blasterBullet, P.Position, null, new Color(255, 255, 255, 50), r, new Vector2(blasterBullet.Width / 2, blasterBullet.Height / 2), 3, se, 1f);
                    if (Game1.RandomNumber.Next(10) > 5)
                    {
                        spriteBatch.Draw(blasterBullet, P.Position, null, new Color(255, 255, 255, 50), r, new Vector2(blasterBullet.Width / 2, blasterBullet.Height / 2), 3, se, 1f);
                    }
                }
                else if (P is Bullet_E_SlimeSpit)
                {
                    // Three copies, at the position and at 2 and 4 frames of velocity behind it,
                    // form a trail that fades from alpha 75 to 40 to 5 and shrinks from scale 2.5
                    // to 2 to 1.
                    spriteBatch.Draw(whiteEnergyBig, P.Position, null, new Color(255, 255, 255, 75), r, new Vector2(whiteEnergyBig.Width / 2, whiteEnergyBig.Height / 2), 2.5f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(whiteEnergyBig, P.Position - P.Velocity * 2, null, new Color(255, 255, 255, 40), r, new Vector2(whiteEnergyBig.Width / 2, whiteEnergyBig.Height / 2), 2, SpriteEffects.None, 1f);
                    spriteBatch.Draw(whiteEnergyBig, P.Position - P.Velocity * 4, null, new Color(255, 255, 255, 5), r, new Vector2(whiteEnergyBig.Width / 2, whiteEnergyBig.Height / 2), 1, SpriteEffects.None, 1f);
                }
                else if (P is Bullet_E_ChargeShotBotBolt)
                {
                    spriteBatch.Draw(blasterBullet, P.Position, null, new Color(255, 255, 255, 50), r, new Vector2(blasterBullet.Width / 2, blasterBullet.Height / 2), 4, se, 1f);
                    if (Game1.RandomNumber.Next(10) > 5)
                    {
                        spriteBatch.Draw(blasterBullet, P.Position, null, new Color(255, 255, 255, 50), r, new Vector2(blasterBullet.Width / 2, blasterBullet.Height / 2), 4, se, 1f);
                    }
                }
                else if (P is Bullet_E_RedMedium || P is Bullet_E_PurpleMedium || P is Bullet_P_BlueMedium || P is Bullet_E_RedSmall || P is Bullet_E_RedSine || P is Bullet_E_RedSineNeg)
                {
                    spriteBatch.Draw(whiteEnergySmall, P.Position, null, new Color(255, 255, 255, 50), r, new Vector2(8), 4, SpriteEffects.None, 1f);
                }
            }
            //................  SCREEN COLORS
            if (Game1.red > 0)
            {
                spriteBatch.Draw(Game1.square, Game1.Camera.Center, new Rectangle(0, 0, 1280, 720), new Color(255, 0, 0, Game1.red), 0, new Vector2(640, 360), 4, SpriteEffects.None, 1f);
            }
            if (Game1.white > 0)
            {
                spriteBatch.Draw(Game1.whiteSquare, Game1.Camera.Center, new Rectangle(0, 0, 1280, 720), new Color(255, 255, 255, Game1.white), 0, new Vector2(640, 360), 4, SpriteEffects.None, 1f);
            }
            if (Game1.green > 0)
            {
                spriteBatch.Draw(Game1.square, Game1.Camera.Center, new Rectangle(0, 0, 1280, 720), new Color(0, 255, 0, Game1.green), 0, new Vector2(640, 360), 4, SpriteEffects.None, 1f);
            }
            // The light editor draws inside the same additive batch, after every game light.
            Game1.lightEditor.Draw(spriteBatch);
            // Ends the batch that Draw opened, which flushes any sprites still queued.
            spriteBatch.End();
        }

        /// <summary>
        /// Turns an angle in radians into a unit vector where 0 points up the screen: 0 gives
        /// (0,-1) and π/2 gives (1,0). Because screen Y grows downward, larger angles turn
        /// clockwise.
        /// </summary>
        public Vector2 AngleToVector(float angle)
        {
            return new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle));
        }
    }
}
