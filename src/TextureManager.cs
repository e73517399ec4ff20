/*
 * Loads every texture the game draws, each exactly once, through the static content manager on
 * Game1. Each texture is exposed as a public Texture2D field for other code to read directly. All
 * loading happens synchronously in the constructor, so Game1.content must already exist and point
 * at the content root before a TextureManager is built. A path that cannot be found makes
 * ContentManager.Load throw, and the object is never finished. The content manager caches by asset
 * name, so fields loaded from the same path share one texture, and unloading that manager disposes
 * textures these fields still reference.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
   /// <summary>
   /// Has no logic beyond its constructor, and callers read the fields directly, so renaming or
   /// removing a field means updating every place that draws it. The fields are public and
   /// writable: replacing one at runtime changes what every later reader sees.
   /// </summary>
   public class TextureManager
    {
        /// <summary>
        /// Loaded from the player's heroGibs sheet rather than a player sprite sheet, whatever the
        /// field name suggests.
        /// </summary>
        public Texture2D hero;

        /// <summary>
        /// A second player gib sheet, from the Rexanna subfolder. It is loaded unconditionally
        /// alongside hero, whichever of the two a caller ends up drawing.
        /// </summary>
        public Texture2D rexannaGibs;

        public Texture2D lightningRobot;

        public Texture2D wallBot;

        /// <summary>
        /// Comes from the machine gun's shell image, not from a gib sheet like most fields in this
        /// run.
        /// </summary>
        public Texture2D automaticCasing;

        /// <summary>
        /// Not the same texture as basicSlime below. Both come from the BasicSlime folder, but this
        /// one is the gib sheet and basicSlime is the main sheet.
        /// </summary>
        public Texture2D slime;

        /// <summary>
        /// Loaded from the GUI gun switcher folder, not from any individual gun's sprite folder.
        /// </summary>
        public Texture2D guns;

        public Texture2D sweeperBot;

        public Texture2D enforcerBoss;

        public Texture2D breakingBlock;

        public Texture2D slimeSkeleton;

        public Texture2D wallCanon;

        public Texture2D bombDropper;

        public Texture2D commandoBot;

        public Texture2D shieldBot;

        public Texture2D octoBot;

        public Texture2D movingWall;

        public Texture2D laserEye;

        public Texture2D chargeShotBot;

        public Texture2D directionalPlatforms;

        public Texture2D tank;

        public Texture2D ceilingTrap;

        /// <summary>
        /// Loaded from the CeilingTrap folder's spinning panel image, so it is not a gib sheet even
        /// though it sits beside ceilingTrap.
        /// </summary>
        public Texture2D ceilingPanel;

        public Texture2D explodingBarrel;

        public Texture2D droneBot;

        public Texture2D grenadeBlock;

        public Texture2D purpleBreakingBlock;

        public Texture2D cutterBot;

        public Texture2D cactusBot;

        public Texture2D bunker;

        /// <summary>
        /// Holds the SlimeMech mech suit gib sheet. The guard gib sheet for the same boss folder
        /// goes into slimeMechGibs, so the field with Gibs in its name is not the only gib texture
        /// for this boss.
        /// </summary>
        public Texture2D slimeMech;

        public Texture2D jellFish;

        public Texture2D boltShooter;

        public Texture2D fireSnake;

        public Texture2D helicopter;

        public Texture2D smashShoot;

        public Texture2D sineTripod;

        public Texture2D beeHive;

        /// <summary>
        /// The fire snake's head and body use separate gib sheets: this field holds the head and
        /// fireSnake holds the body.
        /// </summary>
        public Texture2D fireSnakeHead;

        public Texture2D miniTankEye;

        /// <summary>
        /// Uses the same file name as tank but comes from the TankRed folder. Likewise redlb
        /// mirrors lightningRobot's file from the LightningRobotRed folder.
        /// </summary>
        public Texture2D redtank;

        public Texture2D redlb;

        public Texture2D tram;

        /// <summary>
        /// Both column and floor come from the Lauren boss scene folder, not from the enemy or
        /// level object folders.
        /// </summary>
        public Texture2D column;

        public Texture2D floor;

        public Texture2D lifterHead;

        public Texture2D lifterNeck;

        public Texture2D lifterFalseWall;

        public Texture2D crusherBossGibs;

        public Texture2D teleportBossGibs;

        public Texture2D electroBossGibs;

        public Texture2D slimeMechGibs;

        /// <summary>
        /// HUD, timer, boss health, keypad and white square textures all load from Sprites/GUI.
        /// </summary>
        public Texture2D hud;

        public Texture2D slivers;

        public Texture2D timerBorder;

        public Texture2D bossHealthSliver;

        public Texture2D keypad;

        public Texture2D keypadSelector;

        public Texture2D whiteSquare;

        /// <summary>
        /// mapBG and mapOL come from the Paused folder.
        /// </summary>
        public Texture2D mapBG;

        public Texture2D mapOL;

        public Texture2D bouncerBotGibs;

        public Texture2D collectables;

        /// <summary>
        /// Particle textures run from here through particleBluejet. Most come from
        /// Effects/Particles, but particleShip and particleConfetti come from FinalScene and
        /// particleBluejet from the Lifter boss folder.
        /// </summary>
        public Texture2D jetPack;

        public Texture2D smoke;

        public Texture2D wallBeam;

        public Texture2D fire;

        public Texture2D light;

        public Texture2D greenSmoke;

        public Texture2D particleShip;

        public Texture2D particleConfetti;

        public Texture2D particleBluejet;

        public Texture2D star1;

        public Texture2D star2;

        /// <summary>
        /// star1 and star2 come from the Menu folder, while star3 comes from BlankAnimations.
        /// </summary>
        public Texture2D star3;

        /// <summary>
        /// The four explosion textures are declared in this order, but the constructor loads
        /// explosion_boss first. The order has no effect, because no load reads any other field.
        /// </summary>
        public Texture2D explosion_normal;
        public Texture2D explosion_boss;
        public Texture2D explosion_greenPuff;
        /// <summary>
        /// Holds the MechSuit muzzle flash image from the RedZone level objects, not an explosion
        /// sheet.
        /// </summary>
        public Texture2D explosion_mechSuit;


        public Texture2D slimeBat;






        public Texture2D backToTheSpeakerGibs;

        public Texture2D oneUp;


        public Texture2D basicSlime;
        public Texture2D basicSlimeDropping;
        

        public Texture2D bouncingSlime;

        /// <summary>
        /// All three helper bot textures load from the LightningRobot folder, the same folder that
        /// supplies the lightningRobot gib sheet.
        /// </summary>
        public Texture2D helperBot_sprite;
        public Texture2D helperBot_hover;
        public Texture2D helperBot_lightning;


        public Texture2D slimeGuard_sprite;

        /// <summary>
        /// The main skeleton sheet, distinct from slimeSkeleton, which holds that enemy's gib
        /// sheet.
        /// </summary>
        public Texture2D slimeSkeleton_sprite;


        /// <summary>
        /// Textures for player bullets. Most come from the individual gun folders, but
        /// bulletPbluemedium comes from the shared Bullets folder.
        /// </summary>
        public Texture2D bulletPregular;
        public Texture2D bulletPregularsmall;
        public Texture2D bulletPradial;
        /// <summary>
        /// Loaded from the same asset path as be_blueMedium. Because the content manager caches by
        /// name, both fields refer to one Texture2D, and writing pixel data through either one
        /// changes both.
        /// </summary>
        public Texture2D bulletPbluemedium;
        public Texture2D bulletPboomerang;

        /// <summary>
        /// Bullet and effect textures on the enemy side, drawn from enemy folders, the shared
        /// Bullets folder and the WhiteEnergyExplosion effect.
        /// </summary>
        public Texture2D be_redMedium;
        public Texture2D be_slimeBossSpit;
        public Texture2D be_blueMedium;
        public Texture2D be_regular;
        public Texture2D be_slimeSpit;
        public Texture2D be_sweeper;
        public Texture2D be_whiteSmall;
        public Texture2D be_whiteLarge;


        /// <summary>
        /// Each assignment is one blocking ContentManager.Load call. The first request for a name
        /// reads the compiled asset; later requests return the cached texture. Paths are relative
        /// to the content root and carry no file extension. A second TextureManager built on the
        /// same content manager therefore reuses these textures instead of reading them again.
        /// </summary>
        public TextureManager()
        {
            // Game1.content is read statically here, so it must be set before construction; if it
            // is still null, this first line throws and no field is assigned.
            hero = Game1.content.Load<Texture2D>("Sprites/Player/heroGibs-16x16");
            rexannaGibs = Game1.content.Load<Texture2D>("Sprites/Player/Rexanna/rexanna-heroGibs-16x16");
            lightningRobot = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobot/robotGibs-16x16-10");
            wallBot = Game1.content.Load<Texture2D>("Sprites/Enemies/WallBot/gibs-16x16-10");
            automaticCasing = Game1.content.Load<Texture2D>("Sprites/Guns/MachineGun/shell");
            slime = Game1.content.Load<Texture2D>("Sprites/Enemies/BasicSlime/slimeGibs16x16");
            guns = Game1.content.Load<Texture2D>("Sprites/GUI/GunSwitcher/guns_24x24");
            sweeperBot = Game1.content.Load<Texture2D>("Sprites/Enemies/SweeperBot/gibs-16x16-12");
            enforcerBoss = Game1.content.Load<Texture2D>("Sprites/Bosses/Enforcer/enforcerGibs-16x16");
            breakingBlock = Game1.content.Load<Texture2D>("Sprites/LevelObjects/BreakingBlock/gibs-8x8-12");
            slimeSkeleton = Game1.content.Load<Texture2D>("Sprites/Enemies/SlimeSkeleton/gibs-16x16-8");
            wallCanon = Game1.content.Load<Texture2D>("Sprites/Enemies/WallCanon/wallCanonGibs_16x16x10");
            bombDropper = Game1.content.Load<Texture2D>("Sprites/Enemies/BombDropper/bombDropperGibs_16x16x8");
            commandoBot = Game1.content.Load<Texture2D>("Sprites/Bosses/Commando/gibs-16x16-10");
            shieldBot = Game1.content.Load<Texture2D>("Sprites/Enemies/ShieldBot/gibs-16x16-6");
            octoBot = Game1.content.Load<Texture2D>("Sprites/Enemies/OctoBot/gibs-16x16-7");
            movingWall = Game1.content.Load<Texture2D>("Sprites/Enemies/MovingWall/gibs-16x16-5");
            laserEye = Game1.content.Load<Texture2D>("Sprites/Enemies/LaserEye/gibs-16x16");
            chargeShotBot = Game1.content.Load<Texture2D>("Sprites/Enemies/ChargeShotBot/gibs-16x16-8");
            directionalPlatforms = Game1.content.Load<Texture2D>("Sprites/LevelObjects/DirectionalPlatforms/gibs-16x16-6");
            tank = Game1.content.Load<Texture2D>("Sprites/Enemies/Tank/gibs-16x16-15");
            ceilingTrap = Game1.content.Load<Texture2D>("Sprites/LevelObjects/CeilingTrap/gibs-16x16-9");
            ceilingPanel = Game1.content.Load<Texture2D>("Sprites/LevelObjects/CeilingTrap/spinningPanel-floor-35x35");
            explodingBarrel = Game1.content.Load<Texture2D>("Sprites/LevelObjects/ExplodingBarrel/barrelGibs-16x16-5");
            droneBot = Game1.content.Load<Texture2D>("Sprites/Enemies/DroneBot/gibs-16x16-12");
            grenadeBlock = Game1.content.Load<Texture2D>("Sprites/LevelObjects/GrenadeBlock/gibs-16x16-9");
            purpleBreakingBlock = Game1.content.Load<Texture2D>("Sprites/LevelObjects/BreakingBlock/purple-gibs-8x8-12");
            cutterBot = Game1.content.Load<Texture2D>("Sprites/Enemies/CutterBot/gibs-16x16-9");
            cactusBot = Game1.content.Load<Texture2D>("Sprites/Enemies/CactusBot/gibs-16x16-10");
            bunker = Game1.content.Load<Texture2D>("Sprites/Enemies/Bunker/bunkerGibs-16x16-14");
            slimeMech = Game1.content.Load<Texture2D>("Sprites/Bosses/SlimeMech/mechSuitGibs-16x16-9");
            jellFish = Game1.content.Load<Texture2D>("Sprites/Enemies/JellyFish/jellyFishGibs-16x16-8");
            boltShooter = Game1.content.Load<Texture2D>("Sprites/Enemies/BoltShooter/boltShooterGibs-16x16-14");
            fireSnake = Game1.content.Load<Texture2D>("Sprites/Enemies/FireSnake/fire-snake-BodyGibs-16x16-7");
            fireSnakeHead = Game1.content.Load<Texture2D>("Sprites/Enemies/FireSnake/fire-snake-HeadGibs-16x16-10");
            helicopter = Game1.content.Load<Texture2D>("Sprites/Enemies/Helicopter/helicopter-Gibs-16x16-10");
            smashShoot = Game1.content.Load<Texture2D>("Sprites/Enemies/SmashNShoot/smashNShoot-Gibs-16x16-8");
            sineTripod = Game1.content.Load<Texture2D>("Sprites/Enemies/SineWaveTripod/tripod-Gibs-16x16-12");
            beeHive = Game1.content.Load<Texture2D>("Sprites/Enemies/BeeHive/beehiveGibs-16x16-12");
            miniTankEye = Game1.content.Load<Texture2D>("Sprites/Enemies/LaserEyeMiniTank/eyeGibs-16x16-12");
            redtank = Game1.content.Load<Texture2D>("Sprites/Enemies/TankRed/gibs-16x16-15");
            redlb = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobotRed/robotGibs-16x16-10");
            tram = Game1.content.Load<Texture2D>("Sprites/LevelObjects/TramScene/tramPlatformGibs-16x16-7");
            column = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/Scene/column-gibs-16x16-31");
            floor = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/Scene/floorGibs-16x16x7");
            lifterHead = Game1.content.Load<Texture2D>("Sprites/Bosses/Lifter/lifterHeadGibs-16x16-13-2rows");
            lifterNeck = Game1.content.Load<Texture2D>("Sprites/Bosses/Lifter/lifterBoss-NeckSegment-16x16-10");
            lifterFalseWall = Game1.content.Load<Texture2D>("Sprites/Bosses/Lifter/lifterBoss-falseWall-Gibs-16x16-16");
            crusherBossGibs = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/gibs_16x16x20");
            teleportBossGibs = Game1.content.Load<Texture2D>("Sprites/Bosses/TeleportBot/gibs-16x16-8");
            electroBossGibs = Game1.content.Load<Texture2D>("Sprites/Bosses/Electro/electroGibs-16x16-15");
            // Takes the SlimeMech guard gib sheet, while slimeMech holds the mech suit gib sheet
            // from the same folder.
            slimeMechGibs = Game1.content.Load<Texture2D>("Sprites/Bosses/SlimeMech/guardGibs-16x16-23");

            // Loaded apart from the other enemy gib sheets but handled the same way: a missing
            // file throws here and stops every load after it.
            bouncerBotGibs = Game1.content.Load<Texture2D>("Sprites/Enemies/BouncerBot/bouncerBotGibs_16x16x10");

            hud = Game1.content.Load<Texture2D>("Sprites/GUI/hudBase130x15");
            slivers = Game1.content.Load<Texture2D>("Sprites/GUI/hud-sliver");
            timerBorder = Game1.content.Load<Texture2D>("Sprites/GUI/countDownTimerClock-76x20-2");
            bossHealthSliver = Game1.content.Load<Texture2D>("Sprites/GUI/bossHealth-1x8");
            // keypad and keypadSelector are separate images, so the selector is a texture of its
            // own rather than a region of the keypad sheet.
            keypad= Game1.content.Load<Texture2D>("Sprites/GUI/keypad");
            keypadSelector = Game1.content.Load<Texture2D>("Sprites/GUI/keypadSelector");
            whiteSquare = Game1.content.Load<Texture2D>("Sprites/GUI/whiteSquare");
            mapBG = Game1.content.Load<Texture2D>("Sprites/Paused/map-background");
            mapOL = Game1.content.Load<Texture2D>("Sprites/Paused/map-outline");



            collectables = Game1.content.Load<Texture2D>("Sprites/Effects/collectables-16x16");




            //      \basic slime
            basicSlime = Game1.content.Load<Texture2D>("Sprites/Enemies/BasicSlime/slimeSheet-48x48-15-10-4");
            // A separate sheet from basicSlime in the same folder, loaded right after it.
            basicSlimeDropping = Game1.content.Load<Texture2D>("Sprites/Enemies/BasicSlime/slimeDrop-58x71-5-6");

            bouncingSlime = Game1.content.Load<Texture2D>("Sprites/Enemies/BouncingSlime/gooBlob-9x9x8");


            //     \HELPERBOT
            helperBot_sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobot/robotSheet-40x40");
            // Loaded before helperBot_hover even though it is declared after it; the order doesn't
            // matter because each load is independent.
            helperBot_lightning = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobot/lightning-57x37-6LIGHTING");
            helperBot_hover = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobot/robot-hoverBottom-base-14x6-5");
            //      HELPERBOT//

            slimeGuard_sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/SlimeGuard/CouncilGaurdInfested-32x32");

            slimeSkeleton_sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/SlimeSkeleton/skeleton-48x48");

            slimeBat = Game1.content.Load<Texture2D>("Sprites/Enemies/SlimeBat/slimeBat-32x32");

            // Every player bullet field is assigned here, after the enemy sprite loads. A failure
            // in an earlier load leaves all of these null.
            bulletPregular = Game1.content.Load<Texture2D>("Sprites/Guns/Blaster/regularBullet-20x10-4");
            bulletPregularsmall = Game1.content.Load<Texture2D>("Sprites/Guns/TriGun/bullet-23x18-4");
            bulletPradial = Game1.content.Load<Texture2D>("Sprites/Guns/RadialGun/bullet-6x10");
            bulletPbluemedium = Game1.content.Load<Texture2D>("Sprites/Bullets/bullet-blue-medium-14x14-2");
            bulletPboomerang = Game1.content.Load<Texture2D>("Sprites/Guns/Boomerang/boomerRang-16x16-4");

            be_redMedium = Game1.content.Load<Texture2D>("Sprites/Bullets/bullet-red-medium-14x14-2");
            be_slimeBossSpit = Game1.content.Load<Texture2D>("Sprites/Enemies/BasicSlime/bigSpit-16x16");
            // Same path as bulletPbluemedium, so this returns the already cached texture instead
            // of reading the file again.
            be_blueMedium = Game1.content.Load<Texture2D>("Sprites/Bullets/bullet-blue-medium-14x14-2");
            be_regular = Game1.content.Load<Texture2D>("Sprites/Enemies/WallBot/bullet-23x18-4");
            be_slimeSpit = Game1.content.Load<Texture2D>("Sprites/Enemies/BasicSlime/slimeSpit7x7x3-6");
            be_sweeper = Game1.content.Load<Texture2D>("Sprites/Enemies/SweeperBot/bullet-10x6");
            // be_whiteSmall and be_whiteLarge come from the WhiteEnergyExplosion effect folder,
            // not from a Bullets folder.
            be_whiteSmall = Game1.content.Load<Texture2D>("Sprites/Effects/WhiteEnergyExplosion/smallExplosionParticle");
            be_whiteLarge = Game1.content.Load<Texture2D>("Sprites/Effects/WhiteEnergyExplosion/bigExplosionParticle");



            // The particle loads are grouped together here, apart from where the fields are
            // declared.
            jetPack = Game1.content.Load<Texture2D>("Sprites/Effects/Particles/jetpack-particle-16x16-11");
            smoke = Game1.content.Load<Texture2D>("Sprites/Effects/Particles/particle-animation-16x16-10");
            wallBeam = Game1.content.Load<Texture2D>("Sprites/Effects/Particles/wallBeamParticle-1x1-4");
            fire = Game1.content.Load<Texture2D>("Sprites/Effects/Particles/fireParticle16x16x9");
            light = Game1.content.Load<Texture2D>("Sprites/Effects/Particles/lightParticle-5x5");
            greenSmoke = Game1.content.Load<Texture2D>("Sprites/Effects/Particles/green-article-animation-16x16-10");
            particleShip = Game1.content.Load<Texture2D>("Sprites/FinalScene/backgroundShips-5x5-11");
            particleConfetti = Game1.content.Load<Texture2D>("Sprites/FinalScene/confetti-3x3-16");
            particleBluejet = Game1.content.Load<Texture2D>("Sprites/Bosses/Lifter/jetBlue_5x5");

            star1 = Game1.content.Load<Texture2D>("Sprites/Menu/star1");
            star2 = Game1.content.Load<Texture2D>("Sprites/Menu/star2");
            // Unlike star1 and star2, this comes from the BlankAnimations folder.
            star3 = Game1.content.Load<Texture2D>("Sprites/BlankAnimations/normalStar");

            explosion_boss = Game1.content.Load<Texture2D>("Sprites/Effects/explosion_boss");
            explosion_normal = Game1.content.Load<Texture2D>("Sprites/Effects/explosion32x32");
            explosion_greenPuff = Game1.content.Load<Texture2D>("Sprites/Effects/greenSmokePuff_48x48x5");
            // Comes from the RedZone MechSuit muzzle flash image rather than the Effects folder
            // used by the other explosion fields.
            explosion_mechSuit = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RedZone/MechSuit/muzzleFlash-46x53-9");

            // Loaded from the speaker gib sheet in LevelObjects.
            backToTheSpeakerGibs = Game1.content.Load<Texture2D>("Sprites/LevelObjects/speakerGibs-16x16-12");
            // The last load. Once it returns without throwing, every field declared above holds a
            // loaded texture.
            oneUp = Game1.content.Load<Texture2D>("Sprites/LevelObjects/oneUp-24x24-7");

        }
    }
}
