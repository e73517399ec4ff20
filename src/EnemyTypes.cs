/*
 * Turns an enemy type name into a newly built enemy, and holds a name list plus one shared
 * LightningRobot instance. ReturnEnemy compares the name against each known type in turn and
 * returns on the first exact match. Anything else, including null, yields a plain Enemy. Most
 * types are built at Vector2.Zero with no further setup; a few get extra constructor arguments or
 * a fixed position, and one boss also gets two platforms. Every entry in objecttypes has a
 * matching branch in ReturnEnemy. ReturnEnemy also accepts ClawBot, CutterBot and the boss and
 * fake types, which objecttypes leaves out.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    /// <summary>
    /// Every member is static, so no instance of this class is needed.
    /// </summary>
    public class EnemyTypes
    {
        //used since all monsters put are child for the enemy type.
        public static Enemy ReturnEnemy(String type)
        {
            // Names are compared with string ==, which is ordinal and case-sensitive. A name like
            // "basicslime" or one with trailing spaces falls through to the plain Enemy at the
            // end, and so does null. Each call builds a new object, so no two callers share an
            // enemy through this method.
            if (type == "LightningRobot")
            {
                return new LightningRobot(Vector2.Zero);
            }

            if (type == "BasicSlime")
            {
                // BasicSlime is the only type given a starting velocity, (1.5, 0), along with a
                // third argument of 1.
                return new BasicSlime(Vector2.Zero, new Vector2(1.5f,0), 1);
            }

            if (type == "WallBot")
            {
                // WallBot takes a second argument, passed as 0.
                return new WallBot(Vector2.Zero,0);
            }

            if (type == "BouncingSlime")
            {
                return new BouncingSlime(Vector2.Zero);
            }

            if (type == "SlimeDropper")
            {
                return new SlimeDropper(Vector2.Zero);
            }

            if (type == "SlimePuddleSpawn")
            {
                return new SlimePuddleSpawn(Vector2.Zero);
            }

            if (type == "HelperBotContainer")
            {
                return new HelperBotContainer(Vector2.Zero);
            }

            if (type == "SweeperBot")
            {
                return new SweeperBot(Vector2.Zero);
            }

            if (type == "SlimeBat")
            {
                return new SlimeBat(Vector2.Zero);
            }

            if (type == "BombDropperSpawn")
            {
                return new BombDropperSpawn(Vector2.Zero);
            }

            if (type == "SlimeSkeletonSpawn")
            {
                return new SlimeSkeletonSpawn(Vector2.Zero);
            }

            if (type == "SlimeSkeleton")
            {
                return new SlimeSkeleton(Vector2.Zero);
            }

            if (type == "WallCanon")
            {
                return new WallCanon(Vector2.Zero);
            }

            // Exact equality means this check never catches "SlimeGuardShield" or
            // "SlimeGuardParachute", even though it runs first. The same holds for LaserEye and
            // LightningRobot against their longer names.
            if (type == "SlimeGuard")
            {
                return new SlimeGuard(Vector2.Zero);
            }

            if (type == "EnforcerBot")
            {
                return new EnforcerBot(Vector2.Zero);
            }

            if (type == "MovingWall")
            {
                return new MovingWall(Vector2.Zero);
            }

            if (type == "Pounder")
            {
                return new Pounder(Vector2.Zero);
            }

            if (type == "HoverBotPlatform")
            {
                return new HoverBotPlatform(Vector2.Zero);
            }

            if (type == "ShieldBot")
            {
                return new ShieldBot(Vector2.Zero);
            }

            if (type == "SlimeVatJumper")
            {
                return new SlimeVatJumper(Vector2.Zero);
            }

            if (type == "LaserEye")
            {
                return new LaserEye(Vector2.Zero);
            }

            if (type == "FloorCanon")
            {
                return new FloorCanon(Vector2.Zero);
            }

            if (type == "ChargeShotBot")
            {
                return new ChargeShotBot(Vector2.Zero);
            }

            if (type == "OctoBot")
            {
                return new OctoBot(Vector2.Zero);
            }

            if (type == "Mortar")
            {
                return new Mortar(Vector2.Zero);
            }

            if (type == "Bunker")
            {
                return new Bunker(Vector2.Zero);
            }

            if (type == "RotatingCanon")
            {
                return new RotatingCanon(Vector2.Zero);
            }

            if (type == "SlimeGuardShield")
            {
                return new SlimeGuardShield(Vector2.Zero);
            }

            // ClawBot and the CutterBot branch below have no entry in objecttypes.
            if (type == "ClawBot")
            {
                return new ClawBot(Vector2.Zero);
            }

            if (type == "Tank")
            {
                return new Tank(Vector2.Zero);
            }

            if (type == "DroneBot")
            {
                return new DroneBot(Vector2.Zero);
            }

            if (type == "CutterBot")
            {
                return new CutterBot(Vector2.Zero);
            }

            if (type == "SlimeGuardParachute")
            {
                return new SlimeGuardParachute(Vector2.Zero);
            }

            if (type == "OrbSquare")
            {
                return new OrbSquare(Vector2.Zero);
            }

            if (type == "OrbCircle")
            {
                return new OrbCircle(Vector2.Zero);
            }

            if (type == "CactusBot")
            {
                return new CactusBot(Vector2.Zero);
            }

            if (type == "BouncerBot")
            {
                return new BouncerBot(Vector2.Zero);
            }

            if (type == "BeeHive")
            {
                return new BeeHive(Vector2.Zero);
            }

            if (type == "SineWaveTripod")
            {
                return new SineWaveTripod(Vector2.Zero);
            }

            if (type == "JellyFish")
            {
                return new JellyFish(Vector2.Zero);
            }

            if (type == "BoltShooter")
            {
                return new BoltShooter(Vector2.Zero);
            }

            if (type == "FireSnake")
            {
                return new FireSnake(Vector2.Zero);
            }

            if (type == "SmashNShoot")
            {
                return new SmashNShoot(Vector2.Zero);
            }

            if (type == "HelicopterSpawn")
            {
                return new HelicopterSpawn(Vector2.Zero);
            }

            if (type == "LaserEyeMiniTank")
            {
                return new LaserEyeMiniTank(Vector2.Zero);
            }

            if (type == "RedTank")
            {
                return new RedTank(Vector2.Zero);
            }

            if (type == "LightningRobotRed")
            {
                return new LightningRobotRed(Vector2.Zero);
            }

            // Bosses that no script spawns load from their rooms through these branches, which
            // the editor list leaves out. Electro and Lifter take their targets and neck from the
            // constructor position, so they are built where their rooms place them; Commando's
            // patterns move the two platforms it is handed, which nothing else assigns.
            if (type == "Boss_Electro")
            {
                // Electro is built at (1280, 344) instead of the origin.
                return new Boss_Electro(new Vector2(1280, 344));
            }

            if (type == "Boss_Commando")
            {
                // The boss starts at the origin. Its two platforms are built here at the same
                // height, 576, near opposite sides at X 88 and 1400. Each boss gets its own new
                // pair.
                Boss_Commando boss = new Boss_Commando(Vector2.Zero);
                boss.cb1 = new CommandoBotPlatform(new Vector2(88, 576));
                boss.cb2 = new CommandoBotPlatform(new Vector2(1400, 576));
                return boss;
            }

            if (type == "Fake_CommandoBoss")
            {
                return new Fake_CommandoBoss(Vector2.Zero);
            }

            if (type == "Boss_Crusher")
            {
                return new Boss_Crusher(Vector2.Zero);
            }

            if (type == "Boss_Lauren")
            {
                return new Boss_Lauren(Vector2.Zero);
            }

            if (type == "Fake_Lauren")
            {
                return new Fake_Lauren(Vector2.Zero);
            }

            if (type == "Boss_Lifter")
            {
                // Lifter is built at (1600, 320).
                return new Boss_Lifter(new Vector2(1600, 320));
            }

            if (type == "Boss_Teleport")
            {
                return new Boss_Teleport(Vector2.Zero);
            }

            // Fallback for any unmatched name: a base Enemy. Callers always get a non-null result,
            // so an unknown name cannot be detected by a null check.
            return new Enemy();
        }

        /// <summary>
        /// Its order differs from the order of checks in ReturnEnemy, which has no effect because
        /// each name is distinct. Each string must match a branch there exactly, or it produces a
        /// plain Enemy.
        /// </summary>
        public static String[] objecttypes = new string[] 
            { 
                "BouncingSlime", "SlimeBat", "BasicSlime", "SlimeDropper", "SlimePuddleSpawn",
                "SlimeVatJumper", "SlimeSkeleton", "SlimeSkeletonSpawn", "SlimeGuard", "SlimeGuardShield","SlimeGuardParachute", "Mortar",
                "WallBot","WallCanon","FloorCanon","RotatingCanon","SweeperBot","LightningRobot", "DroneBot",
                "ShieldBot", "LaserEye", "OctoBot", "HoverBotPlatform", "Pounder", "MovingWall", "OrbSquare", "OrbCircle",
                "BouncerBot", "CactusBot", "Bunker", "Tank",
                "ChargeShotBot", "HelperBotContainer",
                "BombDropperSpawn", "BeeHive", "SineWaveTripod", "JellyFish", "HelicopterSpawn", "SmashNShoot", "FireSnake", 
                        "BoltShooter", "LaserEyeMiniTank", "RedTank", "LightningRobotRed"
            };


        /// <summary>
        /// One LightningRobot, created at the origin when the class's static fields are
        /// initialised. Every reader of this field sees that same object, and this class never
        /// reassigns it.
        /// </summary>
        public static Enemy cursorTarget = new LightningRobot(Vector2.Zero);
    }
}
