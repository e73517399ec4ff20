/*
 * Turns a level object type name into a freshly built instance with default settings, and holds a
 * list of type names. ReturnTile switches on the exact string and builds a new object at the zero
 * vector on each call. Names without a case, and null, fall through to a plain LevelObject. The
 * name array and the case list do not match one to one, so a name from the array can still yield
 * the plain fallback, and some cases have no array entry. cursorTarget is one shared instance made
 * when the class is first used.
 */
using Microsoft.Xna.Framework;

namespace SYSAZA
{
    /// <summary>
    /// Holds only static members and keeps no per-instance state.
    /// </summary>
    public class ObjectTypes
    {
        /// <summary>
        /// Builds a new object on every call, so callers can set its position and settings without
        /// affecting any other instance; only the type string is read.
        /// </summary>
        public static LevelObject ReturnTile(string type)
        {
            // Matching is ordinal and case-sensitive: "floorJet" and "FloorJetTwo" are separate
            // cases, and "Door" would not match "door".
            switch (type)
            {
                // The two moving platform cases pass the same starting arguments and differ only
                // in the class built.
                case "movingPlatform": return new MovingPlatform(new Vector2(), 3, new Vector2(0), 1);
                case "movingPlatformWait": return new MovingPlatformWait(new Vector2(), 3, new Vector2(0), 1);
                case "floatingBomb": return new FloatingBomb(new Vector2());
                // door gets a 64x64 size and an empty string; invisibleDoor gets the same empty
                // string but no size argument.
                case "door": return new Door(0, new Vector2(), new Vector2(64, 64), "");
                case "invisibleDoor": return new InvisibleDoor(0, new Vector2(), "");
                // emitor uses the same 64x64 size as door.
                case "emitor": return new Emitor(new Vector2(), new Vector2(64, 64));
                case "crusher": return new Crusher(new Vector2(), new Vector2(0, 1f), 0);
                // npc is the only case built with no arguments at all, so it does not receive the
                // zero position the other cases pass.
                case "npc": return new NPC();
                case "npcHover": return new NPCHover(new Vector2());
                case "fan": return new Fan(new Vector2());
                case "bouncingBlock": return new BouncingBlock(new Vector2());
                case "checkPoint": return new CheckPoint(new Vector2());
                case "wallLaser": return new WallLaser(new Vector2());
                case "fadePlatform": return new FadePlatform(new Vector2());
                case "chest": return new Chest(new Vector2());
                case "cameraOverrider": return new CameraOverrider(new Vector2());
                case "beamDoor": return new BeamDoor(new Vector2(), 0, 3);
                case "beamDoorSwitch": return new BeamDoorSwitch(new Vector2(), 0);
                case "timedSpike": return new TimedSpike(new Vector2(), 1);
                // The conveyor starts with a vector of (3, 0), a size of 192x64, three times the
                // width of the door's 64, and false.
                case "conveyor": return new Conveyor(new Vector2(), new Vector2(3, 0), new Vector2(192, 64), false);
                // collectibleStatic starts with 0 and 0, unlike cursorTarget below, which is built
                // from the same class with 2 and 4.
                case "collectibleStatic": return new CollectibleStatic(new Vector2(), 0, 0);
                // A node that is not given text afterwards keeps these placeholder title and body
                // strings.
                case "infoNode": return new InfoNode(new Vector2(), "Test Title", "Test body of info node.");
                case "fallingPlatform": return new FallingPlatform(new Vector2());
                case "floorJet": return new FloorJet(new Vector2());
                case "triggeredAnimation": return new TriggeredAnimation(new Vector2());
                case "triggeredAnimationSwitch": return new TriggeredAnimationSwitch(new Vector2());
                case "oneWayPlatform": return new OneWayPlatform(new Vector2());
                case "invisibleWall": return new InvisibleWall(new Vector2());
                case "elevator": return new Elevator(new Vector2());
                case "npcInvisible": return new NPCInvisible(new Vector2());
                case "cryoTube": return new CryoTube(new Vector2());
                case "pillarDoor": return new PillarDoor(new Vector2());
                case "breakingBlock": return new BreakingBlock(new Vector2());
                case "slimeVat": return new SlimeVat(new Vector2());
                case "crankPlatform": return new CrankPlatform(new Vector2());
                case "keyCardDoor": return new KeyCardDoor(new Vector2());
                case "canister": return new Canister(new Vector2());
                case "expansion": return new Expansion(new Vector2());
                case "doomLaser": return new DoomLaser(new Vector2());
                case "keypad": return new Keypad(new Vector2());
                case "lightningColumn": return new LightningColumn(new Vector2());
                case "npcLaurenHover": return new NPCLaurenHover(new Vector2());
                case "inventoryItem": return new InventoryItem(new Vector2());
                case "wallCommunicator": return new WallCommunicator(new Vector2());
                case "hyperTube": return new HyperTube(new Vector2());
                case "slimeTrap": return new SlimeTrap(new Vector2());
                case "reflector": return new Reflector(new Vector2());
                case "zapperBuddyPickup": return new ZapperBuddyPickup(new Vector2());
                case "beamDoorTrigger": return new BeamDoorTrigger(new Vector2());
                case "rotatingThing": return new RotatingThing(new Vector2());
                // From here the case names start with a capital letter, so lookups must use the
                // spelling exactly as written, e.g. "HydralicPress".
                case "DirectionalPlatform": return new DirectionalPlatform(new Vector2());
                case "CeilingTrap": return new CeilingTrap(new Vector2());
                case "ExplodingBarrel": return new ExplodingBarrel(new Vector2());
                case "HydralicPress": return new HydralicPress(new Vector2());
                case "GrenadeBlock": return new GrenadeBlock(new Vector2());
                case "CoinBlock": return new CoinBlock(new Vector2());
                case "ShieldPickUp": return new ShieldPickUp(new Vector2());
                case "RotatingPlatform": return new RotatingPlatform(new Vector2());
                case "Cocoon": return new Cocoon(new Vector2());
                case "ShootToMove": return new ShootToMove(new Vector2());
                case "ShootToMoveReset": return new ShootToMoveReset(new Vector2());
                case "FloorJetTwo": return new FloorJetTwo(new Vector2());
                case "LockDoor": return new LockDoor(new Vector2());
                case "GravityPad": return new GravityPad(new Vector2());
                case "FourWayLaser": return new FourWayLaser(new Vector2());
                case "BucketPlatformControl": return new BucketPlatformControl(new Vector2());
                case "MarioPill": return new MarioPill(new Vector2());
                case "InfinitAmmo": return new InfinitAmmo(new Vector2());
                case "ShieldGiver": return new ShieldGiver(new Vector2());
                case "MovingPlatformBase": return new MovingPlatformBase(new Vector2());
                case "MechSuit": return new MechSuit(new Vector2());
                case "NPC_LaurenHologram": return new NPC_LaurenHologram(new Vector2());
                case "MTube": return new MTube(new Vector2());
                case "LiftSceneController": return new LiftSceneController(new Vector2());
                case "TramSceneController": return new TramSceneController(new Vector2());
                case "WasteTube": return new WasteTube(new Vector2());
                case "KickstarterComputer": return new KickstarterComputer(new Vector2());
                case "RecordPlayer": return new RecordPlayer(new Vector2());
            }

            // Reached for any unmatched name, including null, since a switch on a null string
            // matches no case; callers get a base LevelObject rather than null.
            return new LevelObject();
        }

        /// <summary>
        /// Each name is meant to be resolved through ReturnTile, where any name with no case gives
        /// the base LevelObject; the list runs mostly alphabetically, with a run of capitalised
        /// names at the end.
        /// </summary>
        public static string[] objecttypes = {
                "beamDoor",
                "beamDoorSwitch",
                "beamDoorTrigger",
                "bouncingBlock",
                "breakingBlock",
                "cameraOverrider",
                "canister",
                "CeilingTrap",
                "checkPoint",
                "chest",
                "Cocoon",
                "CoinBlock",
                "collectibleStatic",
                "conveyor",
                "crankPlatform",
                "crusher",
                "cryoTube",
                "DirectionalPlatform",
                "doomLaser",
                "door",
                "invisibleDoor",
                "elevator",
                "emitor",
                "expansion",
                "ExplodingBarrel",
                "fan",
                "fadePlatform",
                "fallingPlatform",
                "floatingBomb",
                "floorJet",
                "FloorJetTwo",
                "GrenadeBlock",
                "gunDoor",
                "HydralicPress",
                "hyperTube",
                "infoNode",
                "inventoryItem",
                "invisibleWall",
                "keyCardDoor",
                "keypad",
                "lightningColumn",
                "LockDoor",
                "movingPlatform",
                "npc",
                "npcHover",
                "npcInvisible",
                "npcLaurenHover",
                "oneWayPlatform",
                "pillarDoor",
                "reflector",
                "RotatingPlatform",
                "rotatingThing",
                "ShieldPickUp",
                "ShootToMove",
                "ShootToMoveReset",
                "slimeTrap",
                "slimeVat",
                "timedSpike",
                "triggeredAnimation",
                "triggeredAnimationSwitch",
                "wallCommunicator",
                "wallLaser",
                "zapperBuddyPickup",
                "GravityPad",
                "FourWayLaser",
                "BucketPlatformControl",
                "MarioPill",
                "ShieldGiver",
                "MovingPlatformBase",
                "MechSuit",
                "NPC_LaurenHologram"
            };

        /// <summary>
        /// Built once during class initialisation with arguments 2 and 4 and shared by every reader
        /// of this field, so a change made through it is seen everywhere.
        /// </summary>
        public static LevelObject cursorTarget = new CollectibleStatic(new Vector2(), 2, 4);
    }
}
