/*
 * Runs per-frame scripted events for individual levels. Update compares Game1.CurrentLevel.name
 * against a chain of fixed map file names and runs at most one matching block. Each block reads
 * and writes shared state on Game1: the player, Globals.CurrentObjective, the level's LevelObjects
 * and Enemies lists, camOverrider, the fade fields and the current music cue. The class keeps only
 * a millisecond Timer of its own. Most triggers test the current objective, fire dialogue or
 * effects, then advance CurrentObjective so the same test fails on the next frame. Position clamps
 * and camera overrides are written again on every call, so they hold only while Update keeps
 * running.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;



namespace SYSAZA
{
    // A class to handle special events for individual levels.
    public class Scripter_Levels
    {
        // A timer variable
        private int Timer;

        /// <summary>
        /// Nothing is set up here, so Timer starts at zero and the teaserScene block starts its
        /// first pipe spurt as soon as its opening hold ends.
        /// </summary>
        public Scripter_Levels()
        {
        }

        /// <summary>
        /// Only the teaserScene block uses gameTime, subtracting ElapsedGameTime.Milliseconds from
        /// Timer. Level names are matched by exact, case-sensitive string equality, so a renamed
        /// map file matches no block and gets no script.
        /// </summary>
        public void Update( GameTime gameTime )
        {
            #region bridge_v2.tmx
            // FinalPlayerDirectionOffset is cleared on every frame this level is current, not
            // once, so any value it picks up between calls is wiped again on the next call.
            if ( Game1.CurrentLevel.name == "bridge_v2.tmx" )
            {
                Game1.player.FinalPlayerDirectionOffset = Vector2.Zero;
            }
            #endregion
            #region tank-room-slimeescape.tmx
            else if ( Game1.CurrentLevel.name == "tank-room-slimeescape.tmx" )
            {
                // Check to see if we show the intro text.
                if ( Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInTechRoom )
                {
                    // The scan stops at the first NPC in LevelObjects whichever branch it takes,
                    // so only the first NPC in list order is ever examined. If it is not yet past
                    // frame 0 on row 4, the loop just breaks and the check repeats on a later
                    // frame.
                    for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                    {
                        if ( Game1.CurrentLevel.LevelObjects[ i ] is NPC )
                        {
                            // When that NPC is on row 4 past frame 0, its first waypoint action is
                            // cleared to 0 and its first waypoint is moved 64 units right. For
                            // example, (300, 200) becomes (364, 200). Its wait timer is zeroed,
                            // and the doors behind it are released.
                            if ( Game1.CurrentLevel.LevelObjects[ i ].Frame > 0 && ( ( NPC ) Game1.CurrentLevel.LevelObjects[ i ] ).row == 4 )
                            {
                                ( ( NPC ) Game1.CurrentLevel.LevelObjects[ i ] ).wayPointAction[ 0 ] = 0;
                                ( ( NPC ) Game1.CurrentLevel.LevelObjects[ i ] ).wayPointPosition[ 0 ] = ( ( NPC ) Game1.CurrentLevel.LevelObjects[ i ] ).wayPointPosition[ 0 ] + new Vector2( 64, 0 );
                                ( ( NPC ) Game1.CurrentLevel.LevelObjects[ i ] ).waitTimer = 0;
                                // Unlock the doors behind the npcscientist
                                for ( int j = 0; j < Game1.CurrentLevel.LevelObjects.Count; j++ )
                                {
                                    // The inner loop has no break, so every BeamDoorSwitch and
                                    // every BeamDoor in the level is switched off in this one
                                    // pass, not just the first of each.
                                    if ( Game1.CurrentLevel.LevelObjects[ j ] is BeamDoorSwitch )
                                    {
                                        ( (BeamDoorSwitch)Game1.CurrentLevel.LevelObjects[ j ] ).ON = false;

                                    }
                                    if ( Game1.CurrentLevel.LevelObjects[ j ] is BeamDoor )
                                    {
                                        ( ( BeamDoor ) Game1.CurrentLevel.LevelObjects[ j ] ).ON = false;
                                    }
                                }

                                Game1.playSoundCue( "beamDoorUp", Game1.Camera.Center );
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }

                // Check to see if the destination is reached
                if ( Game1.Globals.CurrentObjective != Globaler.MainGameObjective.intro_TalkInTechRoom )
                {
                    // This branch runs for any objective other than intro_TalkInTechRoom. Once the
                    // Enemies list is empty, the objective is set to intro_TalkInTechRoom. That
                    // stops this branch from firing again and enables the NPC check above from the
                    // next frame, since that check was already evaluated earlier in this call.
                    if ( Game1.CurrentLevel.Enemies.Count < 1 )
                    {
                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.intro_TalkInTechRoom;
                        Game1.playSoundCue( "1upv2", Game1.Camera.Center );
                        Game1.MapUpdated();
                        // Show objective text.
                        Game1.gui.AddTickerMessage( "Tank Room Secured!", Color.White );

                        // Show the text
                        for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                        {
                            // Only the first NPC found has saidProximity reset to false. The break
                            // leaves any later NPCs untouched.
                            if ( Game1.CurrentLevel.LevelObjects[ i ] is NPC )
                            {
                                ( ( NPC ) Game1.CurrentLevel.LevelObjects[ i ] ).saidProximity = false;
                                break;
                            }
                        }
                    }
                }
            }
            #endregion
            #region cryoRoom2.tmx
            else if ( Game1.CurrentLevel.name == "cryoRoom2.tmx" )
            {
                // Check if popped open all the way and we are elevating out.
                for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                {
                    // As in the tech room, only the first CryoTube in LevelObjects is tested, and
                    // both branches break.
                    if ( Game1.CurrentLevel.LevelObjects[ i ] is CryoTube )
                    {
                        // Leaving needs both a lidOffset above -1 and player.elevating. A
                        // lidOffset of 0 passes; -1 does not. When both hold, the fade target
                        // becomes bad-cryoRoom2.tmx at door 0 and the objective becomes
                        // pre_GetOutTube. The objective is not checked first, so these fields are
                        // written again on every frame both tests stay true.
                        if ( ( ( CryoTube ) Game1.CurrentLevel.LevelObjects[ i ] ).lidOffset > -1 && Game1.player.elevating )
                        {
                            // We are done intro!
                            Game1.fadeOut = true;
                            Game1.fadeNewLevelName = "bad-cryoRoom2.tmx";
                            Game1.fadeNewDoorNumber = 0;
                            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.pre_GetOutTube;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            #endregion
            #region bad-cryoRoom2.tmx
            else if ( Game1.CurrentLevel.name == "bad-cryoRoom2.tmx" )
            {
                // Check if need to jump down to dying scientist convo.
                if ( Game1.Globals.CurrentObjective == Globaler.MainGameObjective.pre_SayHelloAnybody )
                {
                    // This fires once. When player.position.Y exceeds 50 while onGround, the
                    // objective leaves pre_SayHelloAnybody, so the test fails from the next frame
                    // on.
                    if ( Game1.player.position.Y > 50 && Game1.player.onGround )
                    {
                        Game1.player.KillSoundFX();
                        // Dialogue 219 is anchored 64 units to the right of the player's current
                        // position, not at the player.
                        DialogueLibrary.AddRun( 219, Game1.player.position + new Vector2( 64, 0 ) );
                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.pre_TalkToDyingScientist;
                        Game1.player.faceCameraTimer = 250;
                    }
                }
            }
            #endregion
            #region space-corridor.tmx
            else if ( Game1.CurrentLevel.name == "space-corridor.tmx" )
            {
                // For the poem easter egg.
                if ( Game1.Globals.readPoem == false && Game1.LevelStartTimer > 60000 )
                {
                    // Nothing in this method sets readPoem. AddRun(2000) is therefore called on
                    // every frame while readPoem stays false and LevelStartTimer is above 60000.
                    DialogueLibrary.AddRun( 2000 , Game1.player.position );
                }
            }
            #endregion
            #region t-extra-2.tmx
            else if ( Game1.CurrentLevel.name == "t-extra-2.tmx" )
            {
                // Both the target and final direction offsets are zeroed here, while bridge_v2
                // clears only the final one.
                Game1.player.TargetPlayerDirectionOffset = Vector2.Zero;
                Game1.player.FinalPlayerDirectionOffset = Vector2.Zero;
            }
            #endregion
            #region barracks-prison-1.tmx
            else if ( Game1.CurrentLevel.name == "barracks-prison-1.tmx" )
            {
                #region CS Camera
                // While the objective is barracks_watchConverstaion, the player is pinned every
                // frame 64 units right of the left camera bound. cameraBoundsWidthStart counts
                // tiles, so it is multiplied by TileSize. For example, a start of 10 with TileSize
                // 32 gives 10 * 32 + 64 = 384.
                if ( Game1.Globals.CurrentObjective == Globaler.MainGameObjective.barracks_watchConverstaion )
                {
                    // Move the player.
                    Game1.player.position.X = ( Game1.CurrentLevel.cameraBoundsWidthStart * Game1.TileSize ) + 64;

                    // Move the camera.
                    if ( Game1.CurrentLevel.Enemies.Count > 0 )
                    {
                        // The override tracks the first enemy in the list, 288 units to its right,
                        // with zoom 1 and roc 0.105. Every camera-forcing block in this method
                        // writes these same four fields together.
                        Game1.camOverrider.doit = true;
                        Game1.camOverrider.position = Game1.CurrentLevel.Enemies[ 0 ].Position + new Vector2( 288, 0 );
                        Game1.camOverrider.zoom = 1;
                        Game1.camOverrider.roc = 0.105f;

                        // The right camera bound is (cameraBoundsWidth + cameraBoundsWidthStart) *
                        // TileSize. For example, widths 40 and 10 with TileSize 32 give 1600, so
                        // the door opens once the first enemy's X drops below 1250. Opening means
                        // setting the first KeyCardDoor's Size.Y to 0.
                        if ( Game1.CurrentLevel.Enemies[ 0 ].Position.X < Game1.CurrentLevel.cameraBoundsWidth * Game1.TileSize + Game1.CurrentLevel.cameraBoundsWidthStart * Game1.TileSize - 350 )
                        {
                            // Find the door to open and open it up.
                            for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                            {
                                if ( Game1.CurrentLevel.LevelObjects[i] is KeyCardDoor)
                                {
                                    Game1.CurrentLevel.LevelObjects[i].Size.Y = 0;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Door is closed and what to play a sound.
                            for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                            {
                                // This loop has no break, so each KeyCardDoor whose height is
                                // exactly 16 plays beamDoorDown. Because the check runs every
                                // frame, the cue is requested again for as long as the enemy stays
                                // past the threshold.
                                if ( Game1.CurrentLevel.LevelObjects[ i ] is KeyCardDoor )
                                {
                                    if ( Game1.CurrentLevel.LevelObjects[ i ].Size.Y == 16 )
                                    {
                                        Game1.playSoundCue( "beamDoorDown", Game1.Camera.Center );
                                    }
                                }
                            }
                        }
                    }
                }
                else if ( Game1.Globals.CurrentObjective == Globaler.MainGameObjective.barracks_talkToAdaTyler )
                {
                    // Only the X part of the final direction offset is cleared in this state; Y is
                    // left as it is.
                    Game1.player.FinalPlayerDirectionOffset.X = 0;
                    // Crossing X 690 ends the walk-in: the player is stopped, turned to direction
                    // 1 and loses control. Dialogue 667 starts at the fixed point (754, 448), and
                    // the objective moves to barracks_getGrenades, so this fires once.
                    if ( Game1.player.position.X > 690 )
                    {
                        Game1.player.KillSoundFX();
                        Game1.player.velocity = Vector2.Zero;
                        Game1.player.direction = 1;
                        Game1.player.RemoveControls = true;
                        DialogueLibrary.AddRun( 667, new Vector2( 768 - 14, 512 - 64 ) );
                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_getGrenades;
                    }
                }
                else if ( Game1.Globals.CurrentObjective == Globaler.MainGameObjective.barracks_getGrenades )
                {
                    // While barracks_getGrenades is the objective, the camera is held at the fixed
                    // point (808, 360) on every frame.
                    Game1.camOverrider.doit = true;
                    Game1.camOverrider.position = new Vector2( 808, 360 );
                    Game1.camOverrider.zoom = 1;
                    Game1.camOverrider.roc = 0.105f;
                }
                #endregion
            }
            #endregion
            #region barracks-0-1.tmx
            else if ( Game1.CurrentLevel.name == "barracks-0-1.tmx" )
            {
                #region Scripting
                // The camera is held at (3200, 360) while enemies remain or free dialogue lines
                // are still queued. Once both lists are empty, this block stops writing the
                // override.
                if ( Game1.Globals.CurrentObjective == Globaler.MainGameObjective.barracks_TCS_watchNPCFight )
                {
                    // Move the camera.
                    if ( Game1.CurrentLevel.Enemies.Count > 0 || Game1.dialoguerFree.DLines.Count > 0 )
                    {
                        Game1.camOverrider.doit = true;
                        Game1.camOverrider.position = new Vector2( 3200, 360 );
                        Game1.camOverrider.zoom = 1;
                        Game1.camOverrider.roc = 0.105f;
                    }
                    // Move the player.
                    if ( Game1.dialoguerFree.DLines.Count > 0 && Game1.dialoguerFree.DLines[ 0 ].line.Contains( "Scientist: I never told my" ) )
                    {
                        // This is reached only while the first entry in dialoguerFree.DLines
                        // contains the scientist's text; Contains is case-sensitive and matches
                        // anywhere in the line. The player is then sent left at -3 facing -1, but
                        // only while right of X 3700.
                        if ( Game1.player.position.X > 3700 )
                        {
                            // Start walking off..
                            Game1.player.velocity.X = -3;
                            Game1.player.faceCameraTimer = 250;
                            Game1.player.direction = -1;
                        }
                    }
                    else
                    {
                        // On every frame the scientist line is not first, including when DLines is
                        // empty, the player is pinned 300 units left of the right camera bound.
                        // For example, a start of 10, width 40 and TileSize 32 give (10 + 40) * 32
                        // - 300 = 1300.
                        Game1.player.position.X = Game1.CurrentLevel.cameraBoundsWidthStart * Game1.TileSize + Game1.CurrentLevel.cameraBoundsWidth * Game1.TileSize - 300;
                    }
                }
                else if ( Game1.Globals.CurrentObjective == Globaler.MainGameObjective.barracks_TCS_talkToNPCGaurd )
                {
                    // Walking left past X 3200 turns the player left, removes control and starts
                    // dialogue 671 just left of the player at Y 512, since + 32 - 32 cancels. The
                    // objective then advances to barracks_getToLifterTop, so the trigger fires
                    // once.
                    if ( Game1.player.position.X < 3200 )
                    {
                        Game1.player.KillSoundFX();
                        Game1.player.velocity = Vector2.Zero;
                        Game1.player.direction = -1;
                        Game1.player.RemoveControls = true;
                        DialogueLibrary.AddRun( 671, new Vector2( Game1.player.position.X - 4, 512 + 32 - 32 ) );
                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_getToLifterTop;
                    }
                }
                #endregion
            }
            #endregion
            #region barracks-5-1.tmx
            else if ( Game1.CurrentLevel.name == "barracks-5-1.tmx" )
            {
                // Start the convo if outside, otherwise hide Lauren.
                if ( Game1.player.position.X < 1224 + 500 && Game1.player.position.X > 1224 && Game1.Globals.CurrentObjective == Globaler.MainGameObjective.barracks_HeadSlimeCS_watchConvo )
                {
                    // Start the convo
                    Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_HeadSlimeCS_transitioning;
                    // This block is entered only while X is strictly between 1224 and 1724 and the
                    // objective is barracks_HeadSlimeCS_watchConvo. The objective has just been
                    // moved to barracks_HeadSlimeCS_transitioning, so the block runs once.
                    Game1.player.KillSoundFX();

                    for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                    {
                        // Only the first NPCLaurenHover is marked talking and set fading with
                        // fadein 1; the break skips any others.
                        if ( Game1.CurrentLevel.LevelObjects[ i ] is NPCLaurenHover )
                        {
                            ( ( NPCLaurenHover ) Game1.CurrentLevel.LevelObjects[ i ] ).isTalking = true;
                            ( ( NPCLaurenHover ) Game1.CurrentLevel.LevelObjects[ i ] ).fade = true;
                            ( ( NPCLaurenHover ) Game1.CurrentLevel.LevelObjects[ i ] ).fadein = 1;
                            break;
                        }
                    }

                    Game1.player.velocity = Vector2.Zero;
                    Game1.player.RemoveControls = true;

                    // Dialogue 679 uses the player's X but a fixed Y of 1408.
                    DialogueLibrary.AddRun( 679, new Vector2( Game1.player.position.X, 1408 ) );
                }

                // This check has no else tying it to the trigger above, so it also runs on the
                // trigger frame itself. On each frame while the objective stays transitioning, it
                // forces faceCameraTimer to 250 and holds the camera at (1212, 1296).
                if ( Game1.Globals.CurrentObjective == Globaler.MainGameObjective.barracks_HeadSlimeCS_transitioning )
                {
                    // Force camera
                    Game1.player.faceCameraTimer = 250;
                    // Must compensate for the player pos
                    Game1.camOverrider.doit = true;
                    Game1.camOverrider.position = new Vector2( 1320 - 108, 1296 );
                    Game1.camOverrider.zoom = 1;
                    Game1.camOverrider.roc = 0.105f;
                }
            }
            #endregion
            #region hologram-room-final.tmx
            else if ( Game1.CurrentLevel.name == "hologram-room-final.tmx" )
            {
                // Force camera
                Game1.player.faceCameraTimer = 400;
                // Check if started convo, don't want player to move.
                if ( Game1.player.position.X > 800 && Game1.player.position.X < 800 + 260 )
                {
                    // Magnet player to proper position.
                    if ( Game1.player.position.X > 950 )
                    {
                        // Inside the open band 800 < X < 1060, the player is snapped to an edge,
                        // with 950 as the split. X 1000 goes to 1060, and X 900 goes to 800. Both
                        // snap points sit on the band's edges, which the strict comparisons
                        // exclude, so the next frame does not enter this block again and the
                        // dialogue is started only once per entry.
                        Game1.player.position.X = 800 + 260;
                    }
                    else
                    {
                        Game1.player.position.X = 800;
                    }
                    Game1.player.velocity.X = 0;

                    Game1.player.RemoveControls = true;
                    // Setting faceCameraTimer to 100000 overrides the 400 written at the top of
                    // this block, but only for the rest of this frame; the next call writes 400
                    // again.
                    Game1.player.faceCameraTimer = 100000;

                    // Trigger the convo.
                    DialogueLibrary.AddRun( 692, new Vector2( Game1.player.position.X, 1408 ) );
                }
                // Check for fade/start boss
                if ( Game1.player.position.Y > 784 )
                {
                    // Falling past Y 784 starts the fade to boss-room-lauren.tmx at door 0. There
                    // is no fadeOut guard here, unlike the lift and tram rooms, so the three
                    // fields are rewritten on each frame the player stays below.
                    Game1.fadeOut = true;
                    Game1.fadeNewLevelName = "boss-room-lauren.tmx";
                    Game1.fadeNewDoorNumber = 0;
                }
            }
            #endregion
            #region captains-quarters-final.tmx
            else if ( Game1.CurrentLevel.name == "captains-quarters-final.tmx" )
            {
                // Each spawn check passes with probability 1 in 150 per frame, because Next(150)
                // returns 0 to 149 and only 148 matches. This one spawns a Particle_Ship at X 200
                // to 299 and Y 100 to 399, moving right at a speed of 3 to 7. The last three
                // arguments are passed as 255, 9 and 1.
                if ( Game1.RandomNumber.Next( 150 ) == 148 )
                {
                    Game1.particles.Add( new Particle_Ship( new Vector2( Game1.RandomNumber.Next( 200, 300 ), Game1.RandomNumber.Next( 100, 400 ) ), new Vector2( Game1.RandomNumber.Next( 3, 8 ), 0f ), 255, 9, 1 ) );
                }
                if ( Game1.RandomNumber.Next( 150 ) == 148 )
                {
                    // The mirror spawn starts at X 800 to 899 and moves left at -3 to -7, so ships
                    // cross from both sides independently.
                    Game1.particles.Add( new Particle_Ship( new Vector2( Game1.RandomNumber.Next( 800, 900 ), Game1.RandomNumber.Next( 100, 400 ) ), new Vector2( -Game1.RandomNumber.Next( 3, 8 ), 0f ), 255, 9, 1 ) );
                }
            }
            #endregion
            #region teaserScene.tmx
            else if ( Game1.CurrentLevel.name == "teaserScene.tmx" )
            {
                // Fade in to the game.
                if ( Game1.LevelStartTimer < 2000 )
                {
                    // While LevelStartTimer is below 2000, the fade alpha is forced to 255 on
                    // every frame. Nothing else in the scene runs until then except the X pin at
                    // the end.
                    Game1.fadeAlpha = 255;
                }
                else
                {
                    // Pipes
                    if ( Timer > 0 )
                    {
                        // If pipe spurting, tick down.
                        Timer -= gameTime.ElapsedGameTime.Milliseconds;
                    }
                    else 
                    {
                        // Check if we are til at floor.
                        if ( Game1.player.position.Y < 1400 )
                        {
                            // Start a new pipe spurt.
                            Game1.playSoundCue( "blank024", Game1.Camera.Center );
                            // A new spurt sets Timer to 200 to 3999 ms, because Next excludes the
                            // upper bound. Timer then counts down by the frame's elapsed
                            // milliseconds, and the next spurt starts on the first frame it is at
                            // or below zero. No new spurt starts once the player has reached Y
                            // 1400.
                            Timer = Game1.RandomNumber.Next( 200, 4000 );
                            // Each spurt adds five giblets placed at random in X 540 to 739 and Y
                            // 100 to 199. Each starts with a zero velocity vector and size 32 by
                            // 32. The remaining arguments are drawn from -9 to 8, from 52.0 to
                            // just under 60, and from 60 to 69.
                            for ( int i = 0; i < 5; i++ )
                            {
                                Game1.giblets.Add( new Giblet(
                                    new Vector2( 540 + Game1.RandomNumber.Next( 200 ), 100 + Game1.RandomNumber.Next( 100 ) )
                                    , new Vector2( 0, 0 )
                                    , 32
                                    , 32
                                    , Game1.RandomNumber.Next( -9, 9 )
                                    , Game1.RandomNumber.Next( 52, 60 ) + Game1.RandomNumber.Next( 1000 ) / 1000f
                                    , 60 + Game1.RandomNumber.Next( 10 )
                                    ) );
                            }

                        }
                    }
                    
                    // Check if we are at floor, make sure not to ...y=1400
                    if ( Game1.player.position.Y < 1400 )
                    {
                        // The player is lowered 2 units per frame. The explosion animation is
                        // added only on the frame that reaches 1400 or more, because after that
                        // the outer Y < 1400 test fails. For example, 1398 steps to exactly 1400
                        // and triggers it, and 1399 steps to 1401.
                        Game1.player.position.Y += 2;
                        if ( Game1.player.position.Y >= 1400 )
                        {
                            // We have hit the floor, generate the explosion.
                            Game1.blankAnimations.Add( new BlankAnimation( 6 ) );
                        }
                    }
                }
                // X is pinned to 1280 on every frame, including during the opening fade hold.
                Game1.player.position.X = 1280;
            }
            #endregion
            #region boss-room-slime.tmx
            else if ( Game1.CurrentLevel.name == "boss-room-slime.tmx" )
            {
                // If player fell to start the year initiate the meeting.
                if ( Game1.Globals.CurrentObjective == Globaler.MainGameObjective.deck1_Slime_TouchFloor )
                {
                    // Crossing X 900 (1150 - 250) with objective deck1_Slime_TouchFloor first
                    // advances the objective to deck1_Slime_StartFight, making the block one-shot.
                    // It then starts dialogue 1012 at the player.
                    if ( Game1.player.position.X > 1150 - 250 )
                    {
                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.deck1_Slime_StartFight;
                        Game1.player.KillSoundFX();
                        DialogueLibrary.AddRun( 1012, Game1.player.position );
                        Game1.player.faceCameraTimer = 250;
                        // Music
                        Game1.CurrentMusic.Stop( AudioStopOptions.Immediate );
                        // The current music cue is stopped immediately and disposed before the
                        // reference is replaced with a fresh bgMusic_900 cue from soundBank. The
                        // same four steps are repeated in every boss-room trigger in this method.
                        Game1.CurrentMusic.Dispose();
                        Game1.CurrentMusic = Game1.soundBank.GetCue( "bgMusic_900" );
                        Game1.CurrentMusic.Play();
                    }
                }
            }
            #endregion
            #region boss-room-enforcer.tmx
            else if ( Game1.CurrentLevel.name == "boss-room-enforcer.tmx" )
            {
                // If player fell to start the year initiate the meeting.
                if ( Game1.Globals.CurrentObjective == Globaler.MainGameObjective.deck1_Enforcer_TouchFloor )
                {
                    // The trigger needs Y above 500 while on ground. The objective moves to
                    // deck1_Enforcer_Fighting in the same frame, so it fires once.
                    if ( Game1.player.position.Y > 500 && Game1.player.onGround )
                    {
                        Game1.player.KillSoundFX();
                        DialogueLibrary.AddRun( 224, Game1.player.position );
                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.deck1_Enforcer_Fighting;
                        Game1.player.faceCameraTimer = 250;

                        // Music
                        Game1.CurrentMusic.Stop( AudioStopOptions.Immediate );
                        Game1.CurrentMusic.Dispose();
                        Game1.CurrentMusic = Game1.soundBank.GetCue( "bgMusic_900" );
                        Game1.CurrentMusic.Play();

                        // Only the first NPC_LaurenHologram in LevelObjects is reset to frame 0
                        // and switched on.
                        for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                        {
                            if ( Game1.CurrentLevel.LevelObjects[ i ] is NPC_LaurenHologram )
                            {
                                ( ( NPC_LaurenHologram ) Game1.CurrentLevel.LevelObjects[ i ] ).Frame = 0;
                                ( ( NPC_LaurenHologram ) Game1.CurrentLevel.LevelObjects[ i ] ).ON = true;
                                break;
                            }
                        }

                        for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                        {
                            // Every LockDoor is switched on: those left of X 1280 get direction -1
                            // and the rest get 1. For example, a door at X 200 gets -1 and a door
                            // at X 2300 gets 1.
                            if ( Game1.CurrentLevel.LevelObjects[ i ] is LockDoor )
                            {
                                if ( Game1.CurrentLevel.LevelObjects[ i ].Position.X < 1280 )
                                {
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).direction = -1;
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).ON = true;
                                }
                                else
                                {
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).direction = 1;
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).ON = true;
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region boss-room-electroBot.tmx
            else if ( Game1.CurrentLevel.name == "boss-room-electroBot.tmx" )
            {
                // If player fell to start the year initiate the meeting.
                if ( Game1.Globals.CurrentObjective == Globaler.MainGameObjective.deck1_Electro_TouchFloor )
                {
                    if ( Game1.player.position.Y > 500 && Game1.player.onGround )
                    {
                        DialogueLibrary.AddRun( 232, Game1.player.position );
                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.deck1_Electro_Fighting;
                        Game1.player.faceCameraTimer = 250;

                        Game1.player.KillSoundFX();

                        // Music
                        Game1.CurrentMusic.Stop( AudioStopOptions.Immediate );
                        Game1.CurrentMusic.Dispose();
                        Game1.CurrentMusic = Game1.soundBank.GetCue( "bgMusic_900" );
                        Game1.CurrentMusic.Play();

                        for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                        {
                            // Here the hologram must also lie left of X 1700, and only the first
                            // one that does is reset and switched on.
                            if ( Game1.CurrentLevel.LevelObjects[ i ] is NPC_LaurenHologram && Game1.CurrentLevel.LevelObjects[ i ].Position.X < 1700 )
                            {
                                ( ( NPC_LaurenHologram ) Game1.CurrentLevel.LevelObjects[ i ] ).Frame = 0;
                                ( ( NPC_LaurenHologram ) Game1.CurrentLevel.LevelObjects[ i ] ).ON = true;
                                break;
                            }
                        }
                        for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                        {
                            // This uses the same LockDoor split at X 1280 as the enforcer room,
                            // with every door switched on.
                            if ( Game1.CurrentLevel.LevelObjects[ i ] is LockDoor )
                            {
                                if ( Game1.CurrentLevel.LevelObjects[ i ].Position.X < 1280 )
                                {
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).direction = -1;
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).ON = true;
                                }
                                else
                                {
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).direction = 1;
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).ON = true;
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region liftScene-Top.tmx
            else if ( Game1.CurrentLevel.name == "liftScene-Top.tmx" )
            {
                // Look for trigger.
                for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                {
                    // The scan ends at the first BeamDoorTrigger that is ON. Controls are removed
                    // and the gun timer is cleared, then the inner loop looks for Lifters. A
                    // stationary Lifter (Velocity.Y == 0) is given velocity (1, 1), and the inner
                    // search ends. A moving Lifter instead hands controls back and turns the
                    // trigger off, and the search continues with the next object.
                    if ( Game1.CurrentLevel.LevelObjects[ i ] is BeamDoorTrigger && ( ( BeamDoorTrigger ) Game1.CurrentLevel.LevelObjects[ i ] ).ON == true )
                    {
                        Game1.player.RemoveControls = true;
                        Game1.player.gunOutTimer = 0;

                        // Elevcator
                        for ( int j = 0; j < Game1.CurrentLevel.LevelObjects.Count; j++ )
                        {
                            if ( Game1.CurrentLevel.LevelObjects[ j ] is Lifter )
                            {
                                if ( Game1.CurrentLevel.LevelObjects[ j ].Velocity.Y == 0 )
                                {
                                    Game1.CurrentLevel.LevelObjects[ j ].Velocity.Y = 1;
                                    Game1.CurrentLevel.LevelObjects[ j ].Velocity.X = 1;
                                    break;
                                }
                                // The lift is already top.
                                Game1.player.RemoveControls = false;
                                ( ( BeamDoorTrigger ) Game1.CurrentLevel.LevelObjects[ i ] ).ON = false;
                            }
                        }
                        break;
                    }
                    // Check if we hit the top and stop.
                    else if ( Game1.CurrentLevel.LevelObjects[ i ] is Lifter && Game1.CurrentLevel.LevelObjects[ i ].Position.Y < 0 )
                    {
                        // A Lifter that has risen above Y 0 is clamped back to 0 and stopped on
                        // both axes. That returns it to the stationary state the trigger code
                        // above tests for.
                        Game1.CurrentLevel.LevelObjects[ i ].Position.Y = 0;
                        Game1.CurrentLevel.LevelObjects[ i ].Velocity.Y = 0;
                        Game1.CurrentLevel.LevelObjects[ i ].Velocity.X = 0;
                    }
                }
                // Check for new level.
                if ( Game1.player.position.Y > 720 && Game1.fadeOut == false )
                {
                    // Dropping below Y 720 starts the fade to liftScene-MechFight.tmx at door 0.
                    // The fadeOut == false guard keeps these fields from being rewritten while a
                    // fade is already under way.
                    Game1.fadeOut = true;
                    Game1.fadeNewLevelName = "liftScene-MechFight.tmx";
                    Game1.fadeNewDoorNumber = 0;
                }
            }
            #endregion
            #region liftScene-Bottom.tmx
            else if ( Game1.CurrentLevel.name == "liftScene-Bottom.tmx" )
            {
                // Check if we hit the top and stop.
                for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                {
                    if ( Game1.CurrentLevel.LevelObjects[ i ] is Lifter )
                    {
                        // Here the clamp runs the other way: any Lifter with a positive Y is reset
                        // to 0 and stopped. There is no break, so every Lifter is checked.
                        if ( Game1.CurrentLevel.LevelObjects[ i ].Position.Y > 0 )
                        {
                            Game1.CurrentLevel.LevelObjects[ i ].Position.Y = 0;
                            Game1.CurrentLevel.LevelObjects[ i ].Velocity.Y = 0;
                            Game1.CurrentLevel.LevelObjects[ i ].Velocity.X = 0;
                        }
                    }
                }
                // Look for trigger to stop Rex from going under on the way up.
                if ( Game1.player.position.Y < 0 )
                {
                    // The player's Y is clamped to 0 or more on every frame, whatever the
                    // objective.
                    Game1.player.position.Y = 0;
                }
            }
            #endregion
            #region liftScene-MechFight.tmx
            else if ( Game1.CurrentLevel.name == "liftScene-MechFight.tmx" )
            {
                // Check if we hit the top and stop.
                for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                {
                    if ( Game1.CurrentLevel.LevelObjects[ i ] is Lifter)
                    {
                        if ( Game1.CurrentLevel.LevelObjects[ i ].Position.Y > 0 )
                        {
                            // Only Velocity.Y is cleared here; any X velocity is left as it is,
                            // unlike the other two lift scenes.
                            Game1.CurrentLevel.LevelObjects[ i ].Position.Y = 0;
                            Game1.CurrentLevel.LevelObjects[ i ].Velocity.Y = 0;
                        }
                    }
                }
                // Stop exit if needed.
                if ( ( int ) Game1.Globals.CurrentObjective > ( int ) Globaler.MainGameObjective.barracks_watchConverstaion && Game1.player.position.Y < 0 )
                {
                    // The Y 0 floor applies only once the objective's integer value is past
                    // barracks_watchConverstaion. It therefore depends on the declaration order of
                    // MainGameObjective: reordering that enum changes which stages are held in.
                    Game1.player.position.Y = 0;
                }
            }
            #endregion
            #region boss-room-commando.tmx
            else if ( Game1.CurrentLevel.name == "boss-room-commando.tmx" )
            {
                // If player fell to start the year initiate the meeting.
                if ( Game1.Globals.CurrentObjective == Globaler.MainGameObjective.barracks_Commando_TouchFloor )
                {
                    if ( Game1.player.position.Y > 500 && Game1.player.onGround )
                    {
                        DialogueLibrary.AddRun( 668, Game1.player.position );
                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_Commando_Fighting;
                        Game1.player.faceCameraTimer = 250;

                        Game1.player.KillSoundFX();

                        // Music
                        Game1.CurrentMusic.Stop( AudioStopOptions.Immediate );
                        Game1.CurrentMusic.Dispose();
                        Game1.CurrentMusic = Game1.soundBank.GetCue( "bgMusic_900" );
                        Game1.CurrentMusic.Play();

                        // Holograms and LockDoors are handled in one loop with no break. Every
                        // NPC_LaurenHologram left of X 1700 is switched on, not just the first,
                        // and every LockDoor is split at X 1280.
                        for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                        {
                            if ( Game1.CurrentLevel.LevelObjects[ i ] is NPC_LaurenHologram && Game1.CurrentLevel.LevelObjects[ i ].Position.X < 1700 )
                            {
                                ( ( NPC_LaurenHologram ) Game1.CurrentLevel.LevelObjects[ i ] ).Frame = 0;
                                ( ( NPC_LaurenHologram ) Game1.CurrentLevel.LevelObjects[ i ] ).ON = true;
                            }
                            if ( Game1.CurrentLevel.LevelObjects[ i ] is LockDoor )
                            {
                                if ( Game1.CurrentLevel.LevelObjects[ i ].Position.X < 1280 )
                                {
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).direction = -1;
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).ON = true;
                                }
                                else
                                {
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).direction = 1;
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).ON = true;
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region boss-room-lifterBot.tmx
            else if ( Game1.CurrentLevel.name == "boss-room-lifterBot.tmx" )
            {
                // If player fell to start the year initiate the meeting.
                if ( Game1.Globals.CurrentObjective == Globaler.MainGameObjective.barracks_Lifter_TouchFloor )
                {
                    // The trigger line here is Y 430 rather than 500, and the objective is
                    // advanced before any other step.
                    if ( Game1.player.position.Y > 430 && Game1.player.onGround )
                    {
                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_Lifter_StartFight;
                        Game1.player.KillSoundFX();
                        DialogueLibrary.AddRun( 1003, Game1.player.position );
                        Game1.player.faceCameraTimer = 250;
                        // Music
                        Game1.CurrentMusic.Stop( AudioStopOptions.Immediate );
                        Game1.CurrentMusic.Dispose();
                        Game1.CurrentMusic = Game1.soundBank.GetCue( "bgMusic_900" );
                        Game1.CurrentMusic.Play();

                        for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                        {
                            // Every LockDoor in this room gets direction -1 regardless of its
                            // position.
                            if ( Game1.CurrentLevel.LevelObjects[ i ] is LockDoor )
                            {
                                ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).direction = -1;
                                ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).ON = true;
                            }
                        }
                    }
                }
            }
            #endregion
            #region boss-room-teleporter.tmx
            else if ( Game1.CurrentLevel.name == "boss-room-teleporter.tmx" )
            {
                // If player fell to start the year initiate the meeting.
                if ( Game1.Globals.CurrentObjective == Globaler.MainGameObjective.engine_Teleport_TouchFloor )
                {
                    // This trigger tests for X below 1350 on ground, rather than a depth.
                    if ( Game1.player.position.X < 1350 && Game1.player.onGround )
                    {
                        Game1.Globals.CurrentObjective = Globaler.MainGameObjective.engine_Teleport_StartFight;
                        Vector2 tempPoint = new Vector2( 872, 450 );

                        // tempCount skips the first four RotatingPlatforms in list order. The
                        // fifth sets the dialogue anchor 96 units right and 128 units above its
                        // position, so a platform at (1000, 600) gives (1096, 472). With four or
                        // fewer platforms, the default (872, 450) is kept.
                        int tempCount = 4;
                        for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                        {
                            if ( Game1.CurrentLevel.LevelObjects[ i ] is RotatingPlatform )
                            {
                                if ( tempCount > 0 )
                                {
                                    tempCount--;
                                }
                                else
                                {
                                    tempPoint = Game1.CurrentLevel.LevelObjects[ i ].Position + new Vector2( 96, -128 );
                                    break;
                                }
                            }
                        }

                        Game1.player.KillSoundFX();
                        DialogueLibrary.AddRun( 1006, tempPoint );
                        Game1.player.faceCameraTimer = 250;
                        // Nothing in this method clears pauseplayer, so the camera block below
                        // keeps holding the view for as long as it stays true.
                        Game1.player.pauseplayer = true;

                        // Music
                        Game1.CurrentMusic.Stop( AudioStopOptions.Immediate );
                        Game1.CurrentMusic.Dispose();
                        Game1.CurrentMusic = Game1.soundBank.GetCue( "bgMusic_900" );
                        Game1.CurrentMusic.Play();

                        for ( int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++ )
                        {
                            if ( Game1.CurrentLevel.LevelObjects[ i ] is LockDoor )
                            {
                                // LockDoors in this room are split at X 640 instead of 1280, and
                                // all are switched on.
                                if ( Game1.CurrentLevel.LevelObjects[ i ].Position.X < 640 )
                                {
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).direction = -1;
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).ON = true;
                                }
                                else
                                {
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).direction = 1;
                                    ( ( LockDoor ) Game1.CurrentLevel.LevelObjects[ i ] ).ON = true;
                                }
                            }
                        }
                    }
                }
                // Manage camera if paused.
                if ( Game1.player.pauseplayer == true )
                {
                    // The camera X is held at 960, while its Y is taken from the current
                    // Camera.Center.Y on each frame.
                    Game1.camOverrider.doit = true;
                    Game1.camOverrider.position = new Vector2( 960, Game1.Camera.Center.Y );
                    Game1.camOverrider.zoom = 1;
                    Game1.camOverrider.roc = 0.105f;
                }
            }
            #endregion
            #region tram-start.tmx
            else if ( Game1.CurrentLevel.name == "tram-start.tmx" )
            {
                // Passing X 1280 while the player still has control calls Die.
                if ( Game1.player.position.X > 1280 && Game1.player.RemoveControls == false )
                {
                    // Check if we were just shooting machines or actuall popped in the liquid.
                    if ( Game1.player.RemoveControls == false )
                    {
                        Game1.player.Die();
                    }
                    else
                    {
                        Game1.fadeOut = true;
                        Game1.fadeNewLevelName = "tram-end.tmx";
                        Game1.fadeNewDoorNumber = 9;
                    }
                }
            }
            #endregion
            #region tram-room.tmx
            else if ( Game1.CurrentLevel.name == "tram-room.tmx" )
            {
                // If we drop through the exit or get crushed by the doors.
                if ( Game1.player.position.X > 1280 || Game1.player.position.X < 0 - 64 )
                {
                    // Leaving the room on either side, past X 1280 or below -64, kills the player
                    // unless controls have been removed.
                    if ( Game1.player.RemoveControls == false )
                    { Game1.player.Die(); }
                }
                // If we make it onto tram and kill last machine, end that sucker.
                if ( Game1.player.position.X >= Game1.Camera.Center.X + 640 && Game1.CurrentLevel.Enemies.Count < 1 )
                {
                    // At or past the right screen edge (camera centre X + 640) with no enemies
                    // left, the player is parked 20 units beyond that edge at the camera's
                    // vertical centre on every frame. For example, a centre of (2000, 360) gives
                    // (2660, 360). The fadeOut check starts the fade to tram-end.tmx at door 9
                    // only once.
                    Game1.player.position.X = Game1.Camera.Center.X + 640 + 20;
                    Game1.player.position.Y = Game1.Camera.Center.Y;
                    if ( Game1.fadeOut == false )
                    {
                        Game1.fadeOut = true;
                        Game1.fadeNewLevelName = "tram-end.tmx";
                        Game1.fadeNewDoorNumber = 9;
                    }
                }
            }
            #endregion
            #region tram-end.tmx
            else if ( Game1.CurrentLevel.name == "tram-end.tmx" )
            {
                // The player dies when left of X 192 while still in control; with RemoveControls
                // set, the check is skipped.
                if ( Game1.player.position.X < 192 && Game1.player.RemoveControls == false)
                {
                    Game1.player.Die();
                }
            }
            #endregion
        }
    }
}
