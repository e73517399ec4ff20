/*
 * A single holder for game-wide state: four sound cues, play-time fields, inventory and per-level
 * object lists, counters, the story objective tables and many dialogue flags. Other code reads and
 * writes these public fields directly through Game1.Globals, as CollectibleStatic does with
 * Objects_Status. The constructor needs Game1.soundBank ready, because it fetches its four cues
 * from it. MainObjectiveLevels and MainObjectiveTexts run parallel to the MainGameObjective enum,
 * with one entry for each member.
 */
namespace SYSAZA
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using System.Collections.Generic;

    public class Globaler
    {
        /// <summary>
        /// Created once by the constructor and kept for the life of this object, so the same cue
        /// instance can be paused and resumed rather than fetched again.
        /// </summary>
        public Cue runningSFX;

        public Cue laserRunningSFX;
        public Cue hyperTubeIncomingSFX;
        public Cue laurenLaserLoop;

        /// <summary>
        /// Play-time fields; this class only declares them, so all start at zero.
        /// </summary>
        public int TotalTimePlayed_Timer;
        public int TotalTimePlayed_Days;
        public int TotalTimePlayed_Hours;
        public int TotalTimePlayed_Minutes;
        public int TotalTimePlayed_Seconds;
        public int TotalTimePlayed_Hours2;
        public int TotalTimePlayed_Minutes2;
        public int TotalTimePlayed_Seconds2;

        public List<int> infoNodes = new List<int>();

        /// <summary>
        /// Starts with a single entry, 0, added by the constructor.
        /// </summary>
        public List<int> inventory = new List<int>();

        /// <summary>
        /// Both lists hold ObjectListItem records; CollectibleStatic adds one to Objects_Status
        /// each time a type 4 or 5 pickup is taken. Nothing in this class removes entries, and a
        /// List allows duplicates.
        /// </summary>
        public List<ObjectListItem> BeamDoor_Status = new List<ObjectListItem>();
        public List<ObjectListItem> Objects_Status = new List<ObjectListItem>();
        public List<string> discoveredLevels = new List<string>();

        /// <summary>
        /// Plain counters starting at zero; nothing in this class changes them.
        /// </summary>
        public int a_PlayerDeaths;
        public int a_PlayerBeforeHealth;
        public int a_OozKills;
        public int a_BotKills;
        public int a_GameOvers;
        public int a_Energons;
        public int a_ChargeJumps;
        public int a_TalkNPCs;

        /// <summary>
        /// Defaults to intro_TalkToAda, the member with value 0, until something assigns it.
        /// </summary>
        public MainGameObjective CurrentObjective;
        /// <summary>
        /// Holds 72 entries, the same count as MainGameObjective's members and as
        /// MainObjectiveTexts, so position i pairs with enum value i. Repeats mark consecutive
        /// stages set in the same level: index 16, deck1_Slime_TouchFloor, gives
        /// boss-room-slime.tmx and text 16, Destroy the Slime Boss. Adding or removing an enum
        /// member needs a matching insert or removal here and in MainObjectiveTexts at the same
        /// position, or every later pairing shifts by one.
        /// </summary>
        public string[] MainObjectiveLevels = new string[]
        {
            "captains-quarters.tmx",
            "bridge_v2.tmx",
            "medical-bay.tmx",
            "techRoom.tmx",

            "tank-room-good-v1.tmx",
            "tank-room-good-v1.tmx",
            "techRoom.tmx",

            "hologram-room.tmx",
            "cryoRoom2.tmx",
            "cryoRoom2.tmx",
            "cryoRoom2.tmx",
            "cryoRoom2.tmx",
            "cryoRoom2.tmx",

            "tank-bridge-connection_v1.tmx",
            "boss-room-slime.tmx",
            "boss-room-slime.tmx",
            "boss-room-slime.tmx",
            "boss-room-slime.tmx",
            "boss-room-slime.tmx",
            "boss-room-enforcer.tmx",
            "boss-room-enforcer.tmx",
            "boss-room-enforcer.tmx",
            "boss-room-enforcer.tmx",
            "boss-room-enforcer.tmx",
            "lower-deck-1-22.tmx",
            "boss-room-electroBot.tmx",
            "boss-room-electroBot.tmx",
            "boss-room-electroBot.tmx",
            "boss-room-electroBot.tmx",
            "lower-deck-1-23.tmx",
            "techRoom.tmx",

            "barracks-prison-1.tmx",
            "barracks-prison-1.tmx",
            "barracks-prison-1.tmx",
            "barracks-prison-1.tmx",
            "barracks-prison-1.tmx",
            "barracks-prison-1.tmx",

            "liftScene-Top.tmx",
            "liftScene-Top.tmx",

            "liftScene-Bottom.tmx",
            "liftScene-Bottom.tmx",

            "boss-room-commando.tmx",
            "boss-room-commando.tmx",
            "boss-room-commando.tmx",
            "boss-room-commando.tmx",
            "boss-room-commando.tmx",
            "boss-room-commando.tmx",
            "boss-room-commando.tmx",
            "boss-room-commando.tmx",

            "barracks-11.tmx",
            "barracks-prison-1.tmx",
            "barracks-prison-1.tmx",
            "boss-room-lifterBot.tmx",
            "boss-room-lifterBot.tmx",
            "boss-room-lifterBot.tmx",
            "boss-room-lifterBot.tmx",
            "barracks-19.tmx",
            "techRoom.tmx",
            "bad-elevator.tmx",

            "boss-room-teleporter.tmx",
            "boss-room-teleporter.tmx",
            "boss-room-teleporter.tmx",
            "boss-room-teleporter.tmx",
            "final-25-cutscene.tmx",
            "final-25-cutscene.tmx",

            "tram-room.tmx",
            "tram-room.tmx",
            "tram-room.tmx",
            "tram-room.tmx",
            "final-26-cutscene.tmx",
            "hologram-room.tmx",
            "captains-quarters.tmx",
        };
        /// <summary>
        /// Player-facing objective lines, the same length and order as MainObjectiveLevels; the
        /// last entry, "...", sits beside the final member, over.
        /// </summary>
        public string[] MainObjectiveTexts = new string[]
        {
            "Talk to Ada",
            "Head to the bridge",
            "Head to Medical Bay",
            "Talk to Tyer in Tech Room",

            "Deal with the escaped slime",
            "Deal with the escaped slime",
            "Talk to Tyer in Tech Room",
            "Talk to LAUREN in the Holo-room",

            "Head to the Cryo-Room",
            "Get into your cryo-tube",
            "Get out of your cryo-tube",
            "Figure out what happened",

            "Figure out what happened",
            "Find the elevator to the lower decks",
            "Explore the lower decks",
            "Explore the lower decks",

            "Destroy the Slime Boss",
            "Destroy the Slime Boss",
            "Destroy the Slime Boss",
            "Search for survivors",

            "Get past LAUREN's laser probe",
            "Search for survivors",
            "Destroy the Enforcer-Bot",
            "Destroy the Enforcer-Bot",

            "Search for survivors",
            "Destroy the Electro-Bot",
            "Destroy the Electro-Bot",
            "Destroy the Electro-Bot",

            "Destroy the Electro-Bot",
            "Talk to Ada on the Comm",
            "Return to the Tech Room",

            "Find Tyler in the Barracks",
            "Find Tyler in the Barracks",
            "Find Tyler in the Barracks",
            "Find Tyler in the Barracks",

            "Find Tyler in the Barracks",
            "Talk to Ada and Tyler",
            "Destroy the Commando-Bot",
            "Destroy the Commando-Bot",

            "Destroy the Commando-Bot",
            "Destroy the Commando-Bot",
            "Destroy the Commando-Bot",
            "Destroy the Commando-Bot",

            "Destroy the Commando-Bot",
            "Destroy the Commando-Bot",
            "Destroy the Commando-Bot",
            "Destroy the Commando-Bot",

            "Destroy the Commando-Bot",
            "Destroy the Commando-Bot",
            "Return to Tyler and Ada",
            "Return to Tyler and Ada",

            "Destroy the Waste-Bot",
            "Destroy the Waste-Bot",
            "Destroy the Waste-Bot",
            "Destroy the Waste-Bot",

            "Destroy the Waste-Bot",
            "Talk to Tyler on the Comm",
            "Return to the Tech Room",
            "Take a Hyper-Tube to Engine Zone",

            "Rescue Dr. Bell",
            "Rescue Dr. Bell",
            "Rescue Dr. Bell",
            "Rescue Dr. Bell",

            "Rescue Dr. Bell",
            "Talk to Dr. Bell",

            "Insert Data Stick into main engine computer",
            "Insert Data Stick into main engine computer",
            "Insert Data Stick into main engine computer",
            "Insert Data Stick into main engine computer",
            "Insert Data Stick into main engine computer",
            "Head back to LAUREN's hologram room",
            "...",

        };

        /// <summary>
        /// Story and dialogue flags; guardSaying starts at 0 and every bool starts false, and
        /// nothing in this class changes them.
        /// </summary>
        public bool watched_bubblesConvo;

        public int guardSaying = 0;
        public bool readPoem = false;
        public bool beatBarracksLaser;
        public bool talked_to_quarter_master;
        public bool talked_to_jump_guard;
        public bool talked_to_mech_scientist;
        public bool talked_to_med_scientist;
        public bool talk_to_rgbClone1;
        public bool talk_to_rgbClone2;
        public bool talk_to_rgbClone3;
        public bool barracks_Gunny;
        public bool blownSpeaker;
        public bool goombaTalk;
        public bool zappyTalk;
        public bool final25GreetingTalk = false;

        public bool ld151GuardTalk = false;

        /// <summary>
        /// Initial respawn data: point (448, 748) in medical-bay.tmx, load type regen and song
        /// bgMusic_001, which stay until other code overwrites them.
        /// </summary>
        public Vector2 playerRegenPosition = new Vector2(448,748);
        public string lastSavedLevel = "medical-bay.tmx";
        public string loadType = "regen";
        public string lastPlayingSong = "bgMusic_001";


        /// <summary>
        /// Must run after Game1.soundBank is set; if the bank is null, the first GetCue call throws
        /// a NullReferenceException.
        /// </summary>
        public Globaler()
        {
            // Play followed at once by Pause leaves each cue started but paused rather than only
            // prepared.
            runningSFX = Game1.soundBank.GetCue("blank000");
            runningSFX.Play();
            runningSFX.Pause();
            laserRunningSFX = Game1.soundBank.GetCue("blank022");
            laserRunningSFX.Play();
            laserRunningSFX.Pause();
            hyperTubeIncomingSFX = Game1.soundBank.GetCue("blank040");
            hyperTubeIncomingSFX.Play();
            hyperTubeIncomingSFX.Pause();
            laurenLaserLoop = Game1.soundBank.GetCue("blank064");
            laurenLaserLoop.Play();
            laurenLaserLoop.Pause();
            //Starting stuff
            inventory.AddRange(new []{0});
        }

        /// <summary>
        /// Story stages in play order; the implicit values 0 to 71 line up with the two objective
        /// arrays, so inserting a member shifts the value of every member after it.
        /// </summary>
        public enum MainGameObjective
        {
            intro_TalkToAda,
            intro_TalkInBridge,
            intro_TalkInMedicalBay,
            intro_WaitForWarning,
            intro_getGun,
            intro_escapedSlimeTankRoom,

            intro_TalkInTechRoom,
            intro_TalkInHoloRoom,
            intro_TalkToAdaInCryoRoom,
            intro_GetInCryoTube,
            pre_GetOutTube,

            pre_SayHelloAnybody,
            pre_TalkToDyingScientist,
            pre_HeadToLowerDeck,

            deck1_,
            deck1_GotEnergonInfo,
            deck1_Slime_TouchFloor,
            deck1_Slime_StartFight,
            deck1_Slime_Fighting,
            deck1_Slime_IsDead,
            deck1_LaurenHasIntroducedLaser,
            deck1_Enforcer_TouchFloor,
            deck1_Enforcer_StartFight,
            deck1_Enforcer_Fighting,
            deck1_Enforcer_IsDead,
            deck1_FinishedLaurenAndAdaConvo,
            deck1_Electro_TouchFloor,
            deck1_Electro_StartFight,
            deck1_Electro_Fighting,
            deck1_Electro_IsDead,

            deck1_headBackToTechRoom,

            barracks_TCS_shootOrWalkPast,
            barracks_TCS_watchNPCFight,
            barracks_TCS_talkToNPCGaurd,
            barracks_enterMainBarracks,
            barracks_watchConverstaion,
            barracks_talkToAdaTyler,
            barracks_getGrenades,
            barracks_getToLifterTop,
            barracks_mechInto,
            barracks_mechFight,
            barracks_mechIsDead,
            barracks_lifterBottom,
            barracks_HeadSlimeCS_watchConvo,
            barracks_HeadSlimeCS_transitioning,
            barracks_HeadSlimeCS_over,
            barracks_Commando_TouchFloor,
            barracks_Commando_StartFight,
            barracks_Commando_Fighting,
            barracks_Commando_IsDead,
            barracks_headBackToPrison,
            barracks_getJetPack,
            barracks_sectionTwo,

            barracks_Lifter_TouchFloor,
            barracks_Lifter_StartFight,
            barracks_Lifter_Fighting,
            barracks_Lifter_IsDead,


            barracks_headBackToTechRoom,
            engine_start,
            engine_headToTeleportBoss,
            engine_Teleport_TouchFloor,
            engine_Teleport_StartFight,
            engine_Teleport_Fighting,
            engine_Teleport_IsDead,
            engine_ChiefBellCutScene,
            engine_headToCrusherBoss,
            engine_Crusher_TouchFloor,
            engine_Crusher_StartFight,
            engine_Crusher_Fighting,
            engine_Crusher_IsDead,
            engine_headBackToHologramRoom,
            over


        }
    }
}
