/*
 * Looks up one dialogue id and queues the matching spoken lines on Game1.dialoguer, or on
 * Game1.dialoguerFree for a few ids. A single static method does all the work. It first picks
 * pronoun and name strings from Game1.GENDER. It then places the player's dialogue anchor and
 * facing relative to the speaker's Position, and finally walks one long if/else-if chain keyed on
 * the id. Many branches also read or advance Game1.Globals.CurrentObjective, set one-shot flags,
 * play sound cues, or find other NPCs in Game1.CurrentLevel by spriteNumber so that a second
 * speaker can be anchored. The anchor setup must run before the chain, because nearly every
 * addLine call reads Game1.player.dialoguePosition as its second position.
 */
using System;
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    public partial class DialogueLibrary
    {
        /// <summary>
        /// Queues the lines for one id. number selects the branch and Position is the speaker's
        /// world position, which is used both as the speech anchor and as the reference for the
        /// player's facing. Position is a Vector2 passed by value, so branches that change
        /// Position.X (id 667) alter only this call's copy and never the caller's vector. An id
        /// that matches no branch falls through the whole chain and queues nothing, but the pronoun
        /// setup and the player facing changes above it still run.
        /// </summary>
        public static void AddRun(int number, Vector2 Position)
        {
            // Defaults used when Game1.GENDER is true. These locals are only ever read by
            // concatenation into dialogue text, for example sp_gender_boy in id 2, sp_gender_his
            // and sp_gender_him in id 138, sp_gender_he in the medical-bay guard line and
            // sp_gender_He in id 434. Changing a default here changes every line that splices it
            // in.
            string sp_gender_he = "he";
            string sp_gender_boy = "boy";
            string sp_gender_He = "He";
            string sp_gender_his = "his";
            string sp_gender_him = "him";
            // Name variant spliced into lines such as ids 143, 202, 204, 220, 435, 655 and 693.
            // Any other line that spells the name out inside the literal text is not affected by
            // GENDER.
            string sp_rex = "Rexford";


            // When GENDER is false, all six strings are replaced together. his and him both become
            // the same word, so a line that splices in either variant reads identically in that
            // case. Nothing else in the method reads GENDER, so these six locals are the only
            // place the setting takes effect here.
            if (!Game1.GENDER)
            {
                // The boy/girl swap appears only in id 2, where it is spliced into the middle of a
                // sentence, so the replacement must fit the same grammatical slot as the default.
                sp_gender_boy = "girl";
                sp_rex = "Rexanna";
                // The lower-case and capitalised pronouns are kept as separate strings because
                // some lines open a sentence with the pronoun (id 434, id 1008) and others use it
                // mid-sentence (the medical-bay guard line).
                sp_gender_he = "she";
                sp_gender_He = "She";
                sp_gender_his = "her";
                sp_gender_him = "her";
            }


            // Id 666 is a staged scene whose lines pass their own anchors built from Position and
            // never read player.dialoguePosition, so the left/right placement below is skipped.
            // Instead the anchor is set 64 units to the right of the player's current position.
            if (number != 666)
            {
                // Puts the player's dialogue anchor on the same side of the speaker as the player.
                // With the speaker at X=500 and the player at X=620, the test is true, the anchor
                // goes to X=580 and the player faces -1 (left, toward the speaker). With the
                // player at X=400, the anchor goes to X=420 and the player faces 1. Both direction
                // and dialogueDirection are set so the player's sprite and the dialogue facing
                // agree.
                if (Game1.player.position.X > Position.X)
                {
                    // Y is taken from the speaker, not from the player, so the two anchors share
                    // one height even when the player stands on a different level. Branches that
                    // need another height overwrite dialoguePosition later (ids 132, 208, 217,
                    // 442, 671 and others).
                    Game1.player.dialoguePosition = new Vector2(Position.X + 80, Position.Y);
                    Game1.player.direction = -1;
                    Game1.player.dialogueDirection = -1;
                }
                else
                {
                    // Also taken when the two X values are exactly equal, because the test above
                    // is strictly greater; in that case the player is treated as being on the left
                    // and faces right.
                    Game1.player.dialoguePosition = new Vector2(Position.X - 80, Position.Y);
                    Game1.player.direction = 1;
                    Game1.player.dialogueDirection = 1;
                }
            }
            else
            {
                // Reached only for id 666. Vector2 addition yields a new value, so the player's
                // own position is not modified.
                Game1.player.dialoguePosition = Game1.player.position + new Vector2(64, 0);
            }




           

            #region dialogue npcs
            // Id 9999 picks what a wall communicator says from the current main objective. The
            // tests run in order: several equality tests for specific intro objectives, then a
            // combined test for two pre_ objectives, then an ordered comparison that catches any
            // remaining objective earlier than deck1_FinishedLaurenAndAdaConvo, then that exact
            // objective, and finally a fallback for everything after it.
            if (number == 9999)
            {
               
                // The cue is played at the player's start position rather than the speaker's or
                // the player's current position. Ids 402, 209 to 213 and 1000 use the same cue
                // with the same anchor, so a change to how communicators sound must be made in
                // each of them.
                Game1.playSoundCue("blank017", Game1.player.startPosition);

                
                // While the player is sent to the medical bay, the line is fixed and every
                // WallCommunicator gets crewInt 2.
                if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInMedicalBay)
                {
                    // The first argument is the speaker label and the second is the displayed
                    // text; the text also carries its own label prefix, and \n splits the bubble
                    // into short lines. The trailing false is the bool form of the last parameter,
                    // used by most calls in this method.
                    Game1.dialoguer.addLine("Ada:", "Ada: Have you checked on\nthe doc yet? He's up in\nthe Medical Bay.", Position, Game1.player.dialoguePosition, false);

                    // Sets crewInt on every WallCommunicator in the current level, not only on the
                    // one that triggered the call. The loop runs by index and casts only after an
                    // is check, so other object types are left alone. An empty LevelObjects list
                    // simply skips the loop.
                    for(int i=0;i<Game1.CurrentLevel.LevelObjects.Count;i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] is WallCommunicator)
                        {
                            ((WallCommunicator)Game1.CurrentLevel.LevelObjects[i]).crewInt = 2;
                        }
                    }
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInTechRoom)
                {
                    // Next(2) returns 0 or 1, so exactly one of the two variants below runs. Each
                    // variant pairs its crewInt value with its speaker: 2 with the Ada line and 1
                    // with the Tech Lt. Tyler line.
                    int tempint = Game1.RandomNumber.Next(2);

                    if (tempint == 0)
                    {
                        // In the 0 roll, crewInt is written before the line is queued. Both steps
                        // finish within this one call, so they are complete before the method
                        // returns.
                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                        {
                            if (Game1.CurrentLevel.LevelObjects[i] is WallCommunicator)
                            {
                                ((WallCommunicator)Game1.CurrentLevel.LevelObjects[i]).crewInt = 2;
                            }
                        }
                        Game1.dialoguer.addLine("Ada:", "Ada: I'm already at\nthe Cryo Room but\nsomething's not right.\nSee if Tyler knows what's\ngoing on.", Position, Game1.player.dialoguePosition, false);
                    }
                    else if (tempint == 1)
                    {
                        // Same scan as above but writing 1, the value this method pairs with the
                        // Tech Lt. Tyler line; the other objectives write 2.
                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                        {
                            if (Game1.CurrentLevel.LevelObjects[i] is WallCommunicator)
                            {
                                ((WallCommunicator)Game1.CurrentLevel.LevelObjects[i]).crewInt = 1;
                            }
                        }
                        // Passes the bool form of the last argument and reuses the player's anchor
                        // computed at the top.
                        Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Rex, Ada says\nyou're looking for me. I'm in\nthe upper-left area of this deck!", Position, Game1.player.dialoguePosition,false);
                    }
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInHoloRoom)
                {
                    // Here crewInt is set before rolling, because both rolls queue a line from the
                    // same speaker and need the same value.
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] is WallCommunicator)
                        {
                            ((WallCommunicator)Game1.CurrentLevel.LevelObjects[i]).crewInt = 2;
                        }
                    }

                    // Next(2) again yields 0 or 1, and both values are handled, so one of the two
                    // reminders is always queued.
                    int tempint = Game1.RandomNumber.Next(2);

                    if (tempint == 0)
                    {
                        Game1.dialoguer.addLine("Ada:", "Ada: Did LAUREN identify the\ncryo-tube problem yet?", Position, Game1.player.dialoguePosition, false);
                    }
                    else if (tempint == 1)
                    {
                        Game1.dialoguer.addLine("Ada:", "Ada: Rex, go see LAUREN!\nI don't want to stay awake\nfor this ride.", Position, Game1.player.dialoguePosition, false);
                    }
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkToAdaInCryoRoom)
                {
                    // Fixed single line with no random pick; the communicator update matches the
                    // other Ada-voiced objectives.
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] is WallCommunicator)
                        {
                            ((WallCommunicator)Game1.CurrentLevel.LevelObjects[i]).crewInt = 2;
                        }
                    }

                    // Only one line is queued for this objective. Id 22 is the branch that
                    // advances it to intro_GetInCryoTube.
                    Game1.dialoguer.addLine("Ada:", "Ada: Cryo-tubes are ready.\nCome talk to me in the\nCryo Room.", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_GetInCryoTube)
                {
                    // Once the objective is intro_GetInCryoTube, the communicator again writes
                    // crewInt 2 and then alternates between two prompts.
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] is WallCommunicator)
                        {
                            ((WallCommunicator)Game1.CurrentLevel.LevelObjects[i]).crewInt = 2;
                        }
                    }

                    // Next(2) picks one of two prompts; both values are tested.
                    int tempint = Game1.RandomNumber.Next(2);

                    if(tempint==0)
                    {
                        Game1.dialoguer.addLine("Ada:", "Ada: C'mon! Let's hit the\ncryo-tubes and snooze!", Position, Game1.player.dialoguePosition, false);
                    }
                    else if(tempint==1)
                    {
                        Game1.dialoguer.addLine("Ada:", "Ada: Your cryo-tube is ready\nand waiting, Rex. Talk to Dr.\nHerak in the Cryo Room when\nyou're ready.", Position, Game1.player.dialoguePosition, false);
                    }

                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.pre_GetOutTube ||
                    Game1.Globals.CurrentObjective == Globaler.MainGameObjective.pre_SayHelloAnybody)
                {
                    // Next(4) gives 0 to 3. A roll of 0 hits the empty block and queues nothing,
                    // so on average one call in four produces no bubble here. The other three
                    // rolls each queue one fragmentary hint.
                    int tempint = Game1.RandomNumber.Next(4);
                    if (tempint == 0)
                    {}
                    else if(tempint == 1)
                    {
                        // The ??? label keeps the speaker unnamed in these garbled lines.
                        Game1.dialoguer.addLine("???:", "???: ...survivors...\nlower deck....", Position, Game1.player.dialoguePosition, false);
                    }
                    else if (tempint == 2)
                    {
                        Game1.dialoguer.addLine("???:", "???: ...find upgrades....\nin upper deck!", Position, Game1.player.dialoguePosition, false);
                    }
                    else if (tempint == 3)
                    {
                        Game1.dialoguer.addLine("???:", "???: LAUREN...Terra-Oozlings\n...careful!", Position, Game1.player.dialoguePosition, false);
                    }
                }
                else if ((int)Game1.Globals.CurrentObjective < (int)Globaler.MainGameObjective.deck1_FinishedLaurenAndAdaConvo)
                {
                    int tempint = Game1.RandomNumber.Next(6);
                    if (tempint == 0)
                    {
                        // The hint lines here repeat gameplay tips that other ids also give in
                        // full (jumping on Sweeper-Bots in id 227, hologram walls in the later Ada
                        // line, firing downward in ids 501 and 660).
                        Game1.dialoguer.addLine("???:", "???: Jump on Sweeper-Bots\n......expose circuits!", Position, Game1.player.dialoguePosition, false);
                    }
                    else if (tempint == 1)
                    {
                        Game1.dialoguer.addLine("???:", "???: ...hologram walls....\nhiding upgrades...", Position, Game1.player.dialoguePosition, false);
                    }
                    else if (tempint == 2)
                    {
                        Game1.dialoguer.addLine("???:", "???: ...jump and fire down\n....boost!", Position, Game1.player.dialoguePosition, false);
                    }
                    else if (tempint == 3)
                    {
                        Game1.dialoguer.addLine("???:", "???: ...find Tyler..\n..blaster upgrade...", Position, Game1.player.dialoguePosition, false);
                    }
                    else if (tempint == 4)
                    {
                        Game1.dialoguer.addLine("???:", "???: LAUREN...corrupted.\n..in danger!", Position, Game1.player.dialoguePosition, false);
                    }
                }
                else if (Game1.Globals.CurrentObjective ==
                   Globaler.MainGameObjective.deck1_FinishedLaurenAndAdaConvo)
                {
                    // Same communicator update as in the intro objectives, run before the level
                    // check so it applies on every map.
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] is WallCommunicator)
                        {
                            ((WallCommunicator)Game1.CurrentLevel.LevelObjects[i]).crewInt = 2;
                        }
                    }

                    // The level is identified by its exact file name, including the .tmx
                    // extension, so renaming that map file silently routes it to the random lines
                    // below. Only this fixed warning passes true as the last argument; the random
                    // lines pass false.
                    if (Game1.CurrentLevel.name == "lower-deck-1-21.tmx")
                    {
                        Game1.dialoguer.addLine("Ada:", "Ada: Electro-Bot containment\narea just ahead! Take it out\nwithout getting cooked extra\ncrispy, okay?", Position, Game1.player.dialoguePosition, true);
                    }
                    else
                    {
                        // Next(3) returns 0, 1 or 2, and each value selects one of the three
                        // lines, so a line is always queued on maps other than the one named
                        // above.
                        int tempint = Game1.RandomNumber.Next(3);
                        if(tempint==0)
                        {
                             Game1.dialoguer.addLine("???:", "Ada: Hard to believe but\nLAUREN has gone rogue. \nDon't trust her!", Position, Game1.player.dialoguePosition, false);
                            
                        }
                        else if(tempint==1)
                        {
                            Game1.dialoguer.addLine("Ada:", "Ada: Find that Electro-Bot\nbefore it causes some\nserious trouble!", Position, Game1.player.dialoguePosition, false);
                          
                        }
                        else if (tempint == 2)
                        {
                            Game1.dialoguer.addLine("???:", "Ada: Check for hologram walls\nthat may be hiding upgrades.", Position, Game1.player.dialoguePosition, false);
                          
                        }
                    }
                }
                else
                {
                    
                     // Fallback for objectives after deck1_FinishedLaurenAndAdaConvo: a near-empty
                     // line is queued, so the communicator still shows a bubble but says nothing
                     // useful.
                     Game1.dialoguer.addLine("???:", "???: ... ", Position, Game1.player.dialoguePosition, false);
                   
                }
            }
            else if (number == 402)
            {
                // Plays the same communicator cue as id 9999 and then queues two lines. Lines
                // queued by one call follow the order of the addLine calls.
                Game1.playSoundCue("blank017", Game1.player.startPosition);

                Game1.dialoguer.addLine("Communicator:", "Communicator: Rex... this is...", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Communicator:", "Communicator: ...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 403)
            {
                // Ids 403 to 411 each queue a single communicator line. Unlike 402, they play no
                // sound and change no state, so calling one repeatedly just queues the same line
                // again.
                Game1.dialoguer.addLine("Communicator:", "Communicator:...careful...Terra-Ooz\n...corruption...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 404)
            {
                // Same single-line pattern. Position is the communicator's own position as passed
                // in by the caller.
                Game1.dialoguer.addLine("Communicator:", "Communicator: Constant... 38\ndegrees... it was...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 405)
            {
                // No branch between 403 and 411 reads Game1.Globals, so their output never depends
                // on story progress.
                Game1.dialoguer.addLine("Communicator:", "Communicator: Rex... don't... it's... trap!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 406)
            {
                // One line with no state change; the trailing false matches the other communicator
                // fragments.
                Game1.dialoguer.addLine("Communicator:", "Communicator: Scientists... mistake...\ngalaxy in danger...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 407)
            {
                // Same pattern as 268's neighbours: fixed text anchored at the communicator and
                // the player anchor from the top.
                Game1.dialoguer.addLine("Communicator:", "Communicator: ...find weapons...\nCharge Shot...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 408)
            {
                // Another single fixed communicator line; it reads nothing from the player or the
                // level.
                Game1.dialoguer.addLine("Communicator:", "Communicator: ...with... Charge Shot!\nFire downwards... areas.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 409)
            {
                // One more fixed fragment in the 403 to 411 run.
                Game1.dialoguer.addLine("Communicator:", "Communicator: ...Anklians... secret\npassages... the walls!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 410)
            {
                // Same single-line, no-state pattern.
                Game1.dialoguer.addLine("Communicator:", "Communicator: ...trying to... LAUREN...\nalmost fixed...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 411)
            {
                // Last of the 403 to 411 run; the next block starts at 451, so ids 412 and 441 are
                // handled elsewhere in the chain.
                Game1.dialoguer.addLine("Communicator:", "Communicator: Rex... to your\nlocation... I repeat... almost...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 451)
            {
                // Ids 451 to 465 are single taunt lines under one speaker label. They read and
                // write no game state and pass false, so they can be queued in any order or
                // repeated without side effects.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Doesn't that gun ever\noverheat or run out of ammo?!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 452)
            {
                // Same pattern; only the text differs between these ids.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: You missed a cool secret\nback there, just past all the deadly\nhazards you barely survived.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 453)
            {
                // Multi-line text is split with \n; the bubble shows these as separate rows.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Why not give up now when\nyou know it's only going to get\nharder? That's how these things\nwork you know.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 454)
            {
                // Fixed taunt anchored at Position, which is whatever object the caller passes,
                // not a looked-up hologram.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: A super tough guy like you\nsurely has no need for upgrades or\nhealth packs.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 455)
            {
                // Same single-line taunt pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: All that jumping and shooting\nlooks exhausting.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 456)
            {
                // Another fixed taunt with no state access.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Your mother is a space\nhamster and your father smells of\nUranus berries.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 457)
            {
                // Still within the 451 to 465 run; each id is one addLine call.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: All the cool kids save the\nday WITHOUT a jetpack. Just saying.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 458)
            {
                // Five \n breaks make this one of the taller bubbles in the block.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Give the Oozlings a chance!\nWhat if they give you X-ray vision\nor even an extra pair of arms? You\ncould then text and fly\nsimultaneously!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 459)
            {
                // Single fixed taunt, no state.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: You're making a mess in\nhere you know, breaking things and\nsplatting Oozling juice all over.\nPretty rude.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 460)
            {
                // Same pattern, longer text.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: I've decided to transplant\nyour brain into a Helperb0t\nprogrammed to clean all the toilets\non the ship for eternity. Sound\nfun?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 461)
            {
                // Same single-line taunt pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: That Rad Moonmaster guy\nwould have probably stopped me by\nnow. Then again, he's a real hero.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 462)
            {
                // Same single-line taunt pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: If it weren't for the\nRebuildatron-5000s your adventure\nwould have been over a long time\nago. How embarrassing for you.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 463)
            {
                // Same single-line taunt pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: You look tired. How about\ntaking a quick cryo-nap? I won't\nmess around with your cryo-tube, I\npromise.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 464)
            {
                // Same single-line taunt pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: I wonder how many of your\ncrew members died while you were\nstill snoring in your cryo-tube back\nthere. I'll let that sink in for a\nmoment.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 465)
            {
                // Last id of the 451 to 465 run; ids 466 to 469 match nothing in the chain and
                // queue nothing.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Don't worry, I'll be sure to\ncreate an info node on your death\nas soon as it happens. Make it an\ninteresting one, ok?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 470)
            {
                // Ids 470 to 479 form a second run of single communicator fragments. Like 403 to
                // 411 they play no sound; only 402 and 209 to 213 play the communicator cue.
                Game1.dialoguer.addLine("Communicator:", "Communicator: Don't listen....lies...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 471)
            {
                // Same single fragment pattern.
                Game1.dialoguer.addLine("Communicator:", "Communicator: Most... crew... gone...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 472)
            {
                // Same single fragment pattern.
                Game1.dialoguer.addLine("Communicator:", "Communicator: ....contact... UP7A...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 473)
            {
                // Same single fragment pattern.
                Game1.dialoguer.addLine("Communicator:", "Communicator: ...Council... mission...\nfailure...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 474)
            {
                // Same single fragment pattern.
                Game1.dialoguer.addLine("Communicator:", "Communicator: She's... terraforming...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 475)
            {
                // Same single fragment pattern.
                Game1.dialoguer.addLine("Communicator:", "Communicator: ...all this time.... hidden\nagenda...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 476)
            {
                // Same single fragment pattern.
                Game1.dialoguer.addLine("Communicator:", "Communicator: You..... find me..... much\ntime...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 477)
            {
                // Same single fragment pattern.
                Game1.dialoguer.addLine("Communicator:", "Communicator: While you........\ncryo-sleep...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 478)
            {
                // Same single fragment pattern.
                Game1.dialoguer.addLine("Communicator:", "Communicator: ...still hope.......\nsurvive!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 479)
            {
                // Last of the 470 to 479 run.
                Game1.dialoguer.addLine("Communicator:", "Communicator: ...upgrades...\nweapons.... jetpack...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 307)
            {
                // Ids 307 to 339 are one-line remarks from one speaker label. The numbers are not
                // contiguous: an id in a gap, such as 314, matches no branch anywhere in the chain
                // and queues nothing.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Rex, your heartrate\nseems to have increased\nconsiderably. Are you alright?\nWas that last room too much\nfor you?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 308)
            {
                // Fixed remark; nothing in this run reads objective or flags.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Those collectibles are\njust extra calories. They'll only\nweigh you down.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 309)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Stop shooting my walls,\nit tickles.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 310)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: If you're going to run\naround inside of me, you could\nat least have the courtesy to\nwalk.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 311)
            {
                // Same single-remark pattern; the text is literal and computes nothing.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: I estimate a 70%\nchance this room will be too\ndifficult for you.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 312)
            {
                // Same single-remark pattern with a five-row bubble.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Look Rex, I know that\nyou and my robots have had\nyour differences before. The\nones in this room are really\nquite pleasant. Play nice.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 313)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: I've been combing my\ndatabanks for advice on how to be\na computer overlord. They suggest\nperhaps forcing someone to marry\nme?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 317)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: That last bit you just did?\nHilarious. I recorded it and put it\non SpaceTube.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 320)
            {
                // The text is shown exactly as written; nothing here converts or interprets it.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: 01101000 01100101 01101100\n01110000 01101101 01100101", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 321)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Oh, I'm sorry, is this room\ntoo hard? Let me make it easier for\nyou. Oops... I think I made it\nharder.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 324)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Let me call tech support for\nyou. Hello, tech support? This room\nis too hard, can you make it\neasier? ...Sorry Rex, Tech Support\nsays STUFF IT.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 326)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: There are absolutely no\nsecret passages in this room. None.\nDon't look for them.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 329)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Try jumping onto those\nspikes. Trust me.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 330)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Don't worry about landing on\nspikes. I put an invisible forcefield\nover them to protect you.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 331)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Don't worry, that's not acid.\nIt's just green Kool-Aid.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 332)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: How do you know that\nswimming in acid is bad for you if\nyou don't TRY it?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 333)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: I programmed the\ncompressors to stop when they\ndetect a human presence under\nthem. Try it.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 334)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Who says compressors do\nnot dance? I've trained these\ncompressors to do a merry jig.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 335)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Hey, stop collecting those! I\nwas saving them for later.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 336)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: See that flame jet? If you\njump inside it, there's a secret\npassage.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 338)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Crew check-ups were\ncompleted yesterday. All crew\nfunctioning at acceptable levels.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 339)
            {
                // Last of the 307 to 339 run.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: On average, the human\nbody is composed of 7 octillion\natoms.", Position, Game1.player.dialoguePosition, false);
            }

            else if (number == 340)
            {
                // Ids 340 to 357 are single-line HelperB0t remarks with no state access. Each one
                // is anchored at the triggering NPC's Position and faces the player's anchor from
                // the top.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: When's the next game/nof space poker?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 341)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Ever touched a human? \nThey are so mushy and gross!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 342)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: LAUREN eats spaghetti\ncode for dinner.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 343)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: String? It's just a\ntheory...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 344)
            {
                // The text is a literal string; nothing here converts it.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: What's #000000 and\n#FFFFFF and #FF0000 all over?  A\nnewspaper!!!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 345)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Chaos is my favorite\ntheory.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 346)
            {
                // Literal text, shown as written.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: #00FFFF-ara, suckers!!!!!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 347)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: There are only 10 types\nof people in the world. Those that\nunderstand binary and those that\ndon't.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 348)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: I wish I were a\nHelperB0t 2.0. Rad Moonmaster has\na whole crew of them!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 349)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: HelperB0t 1.0, Unit 884,\ncurrently operating at 4:1\nhelpfulness to bad joke ratio.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 350)
            {
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: An infinite number of\nmathematicians walk into a bar. The\nfirst one orders a beer. The second\norders half a beer. The third, a\nquarter of a beer. The bartender\nsays, \u0091I don't have time for this',\nand pours two beers.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 351)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Rex Rocket is my hero!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 352)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: 42?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 353)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Once I drank an entire\ncan of oil by myself. Boy, was the\nship's maintenance officer mad!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 354)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: My father was a toaster\nand my mother was a robotics\nengineer!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 355)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: This ship has had a space\nbat problem since we delivered that\nshipment of HemoFizz to planet\nTransylvonius.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 356)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: You must construct\nadditional HelperB0ts.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 357)
            {
                // Last of the 340 to 357 run.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0T: BRB, have to go chase\nspace bats out of the belfry.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 195)
            {
                // Every test in the chain compares number for equality, so an id's position in the
                // chain matters only when two branches test the same value. Id 195 sitting among
                // the 300s behaves exactly as it would next to 194 or 196.
                Game1.dialoguer.addLine("Dr. Beaves:", "Dr.: I'm less of a mad scientist,\nmore of a mad engineer. If you can\ndream it, I can build it!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 358)
            {
                // Ids 358 to 399 are crew remarks under several speaker labels. Most queue one
                // line; 393 to 399 queue two or four lines to stage short exchanges.
                Game1.dialoguer.addLine("Dr. Neal:", "Dr. Neal: My latest invention is a virtual\ncritic! You input your favorite book\nor movie and it automatically writes\na scathing review.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 359)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: We can't figure out why but\nfood constructed by Rebuildatrons\njust doesn't taste very good.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 360)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Neal:", "Dr. Neal: Nothing goes to waste on our\nship. Even the toilets are connected\ndirectly to the Rebuildatron matter\nreservoirs.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 361)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Zaius:", "Dr. Zaius: We're lucky to have a\nsophisticated AI like LAUREN running\nthings on this ship.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 362)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Zaius:", "Dr. Zaius: LAUREN is a treasure\ntrove of information! Like the space\ninternet but better and without\nads!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 363)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Zaius:", "Dr. Zaius: Quite the responsibility\nyou have, Rex! If LAUREN got into\nthe wrong hands it would be\ndisastrous!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 364)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Zaius:", "Dr. Zaius: I wish the crew would stay\nout of the Terra-Oozling\ncontainment chambers.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 365)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Jake:", "Dr. Jake: LAUREN's visual hologram is\nhawt! I've got a thing for blue-haired\nwomen.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 366)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Jake:", "Dr. Jake: I played LAUREN at space\nchess once. She beat me in seconds\nand then proceeded to taunt me\nwith the phrase 'Who's your space\ndaddy?'", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 367)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Jake:", "Dr. Jake: How LAUREN always\nmanages to work at optimal\ncapacity is beyond me!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 368)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Jake:", "Dr. Jake: I feel safe knowing\nLAUREN is in control.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 369)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Krew:", "Krew: You wouldn't believe the things\nI've seen.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 370)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Krew:", "Krew: Can you sign my ZZX1 poster?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 371)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Krew:", "Krew: Watch out, Rex! There's an\nAnklian behind you! ...Nah just\nkidding.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 372)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Krew:", "Krew: I heard we have a holo-deck!\nI'm going to sneak over and check\nit out as soon as I can!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 373)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Krew:", "Krew: I had a nightmare I was at a\nMe Convention. Everyone there was\ndressed exactly the same... like me!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 374)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Donald:", "Donald: It's always been my dream to\nsail the stars!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 375)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Donald:", "Donald: You don't think\nSpace Kraken are real?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 376)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Ron:", "Ron: I used to be a space trucker!\nThose were the days.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 377)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Ron:", "Ron: I'm basically just a glorified\nspace janitor on this ship..", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 378)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Ron:", "Ron: I miss zero-G spacecrafts. Does\nthis artificial gravity make me look\nfat?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 379)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Kythen:", "Kythen: [sigh] I used to be a\ncertified accountant. Then I had to\nget real and become a spaceship\npilot.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 380)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Kythen:", "Kythen: [groan] My shift lasts 16\nmore hours...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 381)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Tintin:", "Tintin: [grumble] One of my\nbunkmates keeps turning down the\ngravometer while I'm asleep.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 382)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Tintin:", "Tintin: I see you eyeing my\nmagazine collection, Rex! Don't even\nthink about borrowing one without\nmy permission!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 383)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Niko:", "Niko: In space you can stay up all\nnight!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 384)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Niko:", "Niko: Ugh, the gravity level is too\nhigh in this ship. It's not like my\nhome planet at all.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 385)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Errol:", "Errol: I'm Errol.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 386)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Errol:", "Errol: I saw one of the scientists\nfiddling with the cryo-controller\ncircuits.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 387)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Errol:", "Errol: Can we stop by the BergZoid\nplanet for space lobster before we\n leave this solar system?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 388)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Errol:", "Errol: How am I supposed to know\nwhen bedtime is without the sun?\nMy internal clock is all out of sync!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 389)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Feel free to appreciate\nhow cool I look while patrolling this\nroom.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 390)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Maybe one day I'll\nown a cool ship like this!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 391)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Bowser:", "Bowser: Rex, are you sure we can\ntrust LAUREN to watch the ship\nwhile we're in cryo-sleep?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 392)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Bowser:", "Bowser: What if I have to go to the\nbathroom?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 393)
            {
                // Both lines pass the same Position, so the two speakers' bubbles come from the
                // one NPC that triggered the call. No lookup for a second NPC is done in 393 to
                // 399.
                Game1.dialoguer.addLine("Dr. Robertnic:", "Dr. Robertnic: Man, that Rex Rocket!\nWhat a captain!", Position, Game1.player.dialoguePosition, false);
                // The second line is queued after the first, so the reply shows after the opener.
                Game1.dialoguer.addLine("Dr. Willy:", "Dr. Willy: I'd love to rebuild him\nas a super robot!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 394)
            {
                // Same two-speaker, one-anchor pattern as id 393.
                Game1.dialoguer.addLine("Dr. Robertnic:", "Dr. Robertnic: Imagine implanting his\nheroic brain into a machine!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Willie:", "Dr. Willy: One can only dream...\n [sigh]", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 395)
            {
                // Four lines alternate between two speaker labels but share the single anchor
                // Position.
                Game1.dialoguer.addLine("Dr. Light:", "Dr. Light: [sigh]...Nobody seems to\ncare about my inventions.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Cossack:", "Dr. Cossack: Really? What did you\ninvent?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Light:", "Dr. Light: Double-sided tape that\ndoesn't stick to your\nhands.", Position, Game1.player.dialoguePosition, false);
                // Last line of the four-line exchange; nothing else is changed.
                Game1.dialoguer.addLine("Dr. Cossack:", "Dr. Cossack: Too practical!\nDream bigger!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 396)
            {
                // Two lines from one speaker, queued in order.
                Game1.dialoguer.addLine("Dr. Atom:", "Dr. Atom: Can we stop by Mars at some\npoint so I can finally meet\nmy spacenet girlfriend?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Atom:", "Dr. Atom: Man I hope she's real, and\nhuman...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 397)
            {
                // Two lines from one speaker; the second continues the first.
                Game1.dialoguer.addLine("Dr. Russo:", "Dr. Russo: Is it true that LAUREN can\nmonitor all listening devices on the\nship?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Russo:", "Dr. Russo: Oh. Did she tell you about\na scientist saying Rad Moonmaster\nis cooler than you? Because that\nwasn't me, it was some other\nscientist...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 398)
            {
                // Two lines from one speaker with no state change.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: What if I told you this\nhelmet could calculate your power\nlevel and convert the readings into\na number?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Just kidding! It looks\npretty boss though, right?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 399)
            {
                // Two lines from one speaker with no state change.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Ever notice what a\nwondrous body the sun is? If only\nI could be so grossly incandescent...", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Ahem! I mean, pew\npew! Shoot stuff and kill things!\n[cough]", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 400)
            {
                // Single fixed line under a speaker label, with no state change.
                Game1.dialoguer.addLine("Rex:", "-MADE BY CALROTIA-", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 2)
            {
                // The objective is set before any line is queued, so it has already changed while
                // these lines play. Any later call that reads the objective, such as id 138's
                // guard pair, sees intro_TalkInBridge from now on.
                Game1.Globals.CurrentObjective = Globaler.MainGameObjective.intro_TalkInBridge;

                // Five lines from one speaker, queued in order and all anchored at Position.
                Game1.dialoguer.addLine("Ada:", "Ada: C'mon Rex, the scientists\nare finally done loading the\nTerra-Oozlings. We'll be on our\nway to New Detroit in no time!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: Hard to believe it's been\nten years since you were the\ngalaxy's greatest hero!", Position, Game1.player.dialoguePosition, false);
                // sp_gender_boy is spliced into the middle of the sentence, so this line reads
                // correctly for either GENDER value.
                Game1.dialoguer.addLine("Ada:", "Ada: Not that there's anything wrong\nwith being a scientist chauffeur, but\nbeing the poster " + sp_gender_boy + " for the military\nwasn't cutting it anymore.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: Yeah yeah, I know you had your\nown cereal. Frosted Rocket-O's tasted\nlike old asteroid cheese!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: Head out to the bridge\nand talk with Dr. Nye so we\ncan twix this Milky Way!", Position, Game1.player.dialoguePosition, false);

                // Every NPC in the level, not only the speaker, gets all three waypoint slots set
                // to (-124, 512) and all three actions set to 2. This assumes wayPointPosition and
                // wayPointAction each have at least three entries; indexing past their length
                // would throw.
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    // An is test, so objects of any type derived from NPC are also matched here;
                    // later lookups that compare GetType().Name to "NPC" exclude derived types.
                    if (Game1.CurrentLevel.LevelObjects[i] is NPC)
                    {
                        ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointPosition[0] = new Vector2(-124, 512);
                        ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointPosition[1] = new Vector2(-124, 512);
                        ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointPosition[2] = new Vector2(-124, 512);
                        ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointAction[0] = 2;
                        ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointAction[1] = 2;
                        ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointAction[2] = 2;
                    }
                }
            }
            else if (number == 225)
            {
                // Id 225 gives one line per intro objective. Objectives not listed fall to the
                // generic else line, including intro_TalkInBridge.
                if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInMedicalBay)
                {
                    Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye: Head up to\nthe Medical Bay and\ntalk to Dr. Brown.", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_getGun)
                {
                    // Two lines for the intro_getGun objective, which id 770 sets.
                    Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye: Captain Rex!  Report\nto the Tank Room immediately!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye: A tank has failed and\nTerra-Oozlings are everywhere!", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInTechRoom)
                {
                    // Reminder for the tech-room objective; no state changes.
                    Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye: What? You're looking\nfor Tech Lt. Tyler? He's on\nthe other side of the ship!!!", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_escapedSlimeTankRoom)
                {
                    // Reminder line only; this branch does not move the objective.
                    Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye:  Some slime has escaped\ntheir tanks!  Report to the Tank\nRoom immediately!", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInHoloRoom)
                {
                    // Single reminder for the holo-room objective.
                    Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye: Now all you have\nto do is talk to LAUREN in\nher Holo-room, which is on\nthe other side of the ship.", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_GetInCryoTube)
                {
                    // intro_GetInCryoTube and intro_TalkToAdaInCryoRoom queue the same text from
                    // separate branches.
                    Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye: Everything is ready\nto go! Get to the cryo-tubes!", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkToAdaInCryoRoom)
                {
                    Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye: Everything is ready\nto go! Get to the cryo-tubes!", Position, Game1.player.dialoguePosition, false);
                }
                else
                {
                    // Fallback for every other objective, including all states after the intro.
                    Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye: Everything seems\nto be fine around here!", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 197)
            {
                // Finds the first NPC whose runtime type name is exactly "NPC" and whose
                // spriteNumber is 21, records its position and marks it talking. If none exists,
                // drNyePosition stays Vector2.Zero and those lines are anchored at the origin.
                Vector2 drNyePosition = Vector2.Zero;
                foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                {
                    // GetType().Name compares the exact runtime type name, so objects of types
                    // derived from NPC are skipped, unlike the is NPC tests elsewhere. The cast is
                    // safe because the name check ran first; && short-circuits before the cast.
                    if(temp.GetType().Name == "NPC" && ((NPC)temp).spriteNumber==21)
                    {
                        drNyePosition = temp.Position;
                        ((NPC)temp).isTalking = true;
                        // Stops at the first match; any other spriteNumber 21 NPC keeps its
                        // isTalking value.
                        break;
                    }
                }

                // Lines alternate between two anchors: the looked-up NPC for one speaker and the
                // caller's Position for the other.
                Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye: Captain Rex, the\nTerra-Oozlings have been\nsecured. We're all set to\nenter cryo-sleep.", drNyePosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye: Thank you again for\nassisting us. I'm positive our\nwork on New Detroit will yield\nexcellent data.", drNyePosition, Game1.player.dialoguePosition, false);

                // These lines use Position, the object that triggered the call, not the looked-up
                // NPC.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Captain Rex, shall I\nprepare the cryo-tubes for\nhyper-sleep?", Position, Game1.player.dialoguePosition, false);
                // This overload takes an int instead of the bool; the value is passed through to
                // the dialoguer unchanged. The following lines go back to the bool form.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Right away!", Position, Game1.player.dialoguePosition, 36);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: ...", Position, Game1.player.dialoguePosition, false);
                // Queued after the int-argument line, so it is shown after whatever that line
                // triggers in the dialoguer.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Captain, there seems to be\na computing error when accessing\nthe cryo-genic controller and I am\nunable to repair it remotely.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: I suggest you\ncontact Dr. Brown and\nhave him inquire what\nthe problem is.", Position, Game1.player.dialoguePosition, false);

                // Back to the looked-up anchor for the second speaker.
                Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye: Dr. Brown? He's currently\nbeing treated for a serious case\nof Moon Flu, or was it Neptuenza?\nPerhaps Plutonic Plague?", drNyePosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye: The point is, he's very ill\nand gassy. My guess is he ate\ntoo many space burgers for lunch.", drNyePosition, Game1.player.dialoguePosition, false);
                // The final line of the scene uses the int overload with 13.
                Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye: Anywho, you can find\nhim up in the Medical Bay. I've\nadded the location to your map\nand marked it in yellow.", drNyePosition, Game1.player.dialoguePosition, 13);
            }
            else if (number == 139)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: Shall we get\nto the choppa... I mean\ncryo-tubes, Captain?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 140)
            {
                // Two lines queued in order under one label.
                Game1.dialoguer.addLine("Scientist:", "Crew Man: C-captain! Did it look like\nI was playing Planet of Fightcraft?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Scientist:", "Crew Man: 'Cause I was actually\nrechecking some important data!\nYea, that's it...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 141)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: I thought\nbeing a Council Guard would\nget me the ladies.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 142)
            {
                // Two lines queued in order under one label.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Ya ever feel\nlike the Terra-Oozlings\nare watching you?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Scientist:", "Scientist: Don't let their\ncute little faces fool you!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 143)
            {
                // sp_rex is spliced into the greeting, so it follows GENDER.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Hey " + sp_rex + " Rocket!\nI still have your action figure!\nIt's a collectible now since\nthey stopped making them.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Scientist:", "Scientist: Hopefully it'll\ngo up in value soon,\nmaybe once you die or\nsomething.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 144)
            {
                // Ids 144 to 146 are single HelperB0t remarks with no state access.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Robots\ndon't make mistakes,\nwe make errors.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 145)
            {
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Feel no joy, feel no pain.\nPower down then start again!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 146)
            {
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: I'm in Beta, you should\nask someone else.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 147)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Science proceeds more by what\nit has learned to ignore than what it takes\ninto account.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 148)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Cyborg 22:", "Cyborg 22: LAUREN is so cute! I wish\nI knew what turns her 1.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 149)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Science proceeds more by\nwhat it has learned to ignore than\nwhat it takes into account.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 150)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: It is an honor to\nstand guard at your door, Captain!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 151)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Rex, can I join ZZX1! I have\nsuper powers! Watch me fold my tongue...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 152)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Ada", "Ada: Ok Rex, once you get the virtual\ncryo-thing-a-majiger figured out I'll\nsee you in the Cryo Room.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 1015)
            {
                // The flag is set before the tutorial lines are queued, and every call sets it
                // again; nothing in this branch tests it first, so the four lines are queued on
                // every call.
                Game1.Globals.talked_to_med_scientist = true;
                // Four tutorial lines queued in order, all anchored at Position.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Captain, that thing\nyou just walked past is a check\npoi-[cough] I mean, Rebuilatron.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Scientist:", "Scientist: Should anything happen\nto you, you'll be rebuilt at the\nlast Rebuildatron you activated.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Scientist:", "Scientist: The white number in\nyour Holo-Hud displays how\nmany charges you have.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Scientist:", "Scientist: You can build up\ncharges by collecting yellow\nEnergons around the ship.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 131)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: I always\nget spacesick during\ntakeoff.", Position, Game1.player.dialoguePosition,false);
            }
            else if (number == 650)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Please ignore Professor\nSchell over there. He's been like\nthat since take off.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 132)
            {
                // In the medical-bay objective, the player's anchor is pinned to the fixed point
                // (392, 256), overriding the side chosen at the top of the method.
                if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInMedicalBay)
                {
                    Game1.player.dialoguePosition = new Vector2(392, 256);


                    // Looks up the first exact-type NPC with spriteNumber 4 so that a second
                    // speaker can be anchored there. If none exists, TempDoc stays Vector2.Zero.
                    Vector2 TempDoc = Vector2.Zero;
                    foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                    {
                        if (temp.GetType().Name == "NPC" && ((NPC)temp).spriteNumber == 4)
                        {
                            TempDoc = temp.Position;
                            break;
                        }
                    }

                    // The first three lines are anchored at Position, the following scientist
                    // lines at TempDoc, so two speakers are staged from one trigger.
                    Game1.dialoguer.addLine("Dr. Brown:", "Dr. Brown: What is it\nthis time Captain?", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Dr. Brown:", "Dr. Brown: GREAT SCOTT!! A mechanical\nfailure is preventing LAUREN from\nprepping the cryo-tubes?", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Dr. Brown:", "Dr. Brown: For some reason\nthe quantum compressors\nhave been acting strange\nlately... GAH!... [gasp]", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Scientist:", "Scientist: Poor Dr. Brown! The\nNeptuenza is causing his brain\nto shrink! He'll be like this for\nanother day or two.", TempDoc, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Scientist:", "Scientist: Captain, speak with\nTech Lt. Tyler over in the tech\nroom. He'll know what to do.", TempDoc, Game1.player.dialoguePosition, false);
                    // The int overload with 18 closes the exchange.
                    Game1.dialoguer.addLine("Scientist:", "Scientist: Tyler is on the other\nside of the ship. Here, you will\nneed this ORANGE keycard.", TempDoc, Game1.player.dialoguePosition, 18);

                    // A new hologram NPC is created at (728, 724), since 700 + 24 = 724. Its
                    // proxInt is set to 770, the same number as the branch below that moves the
                    // objective to intro_getGun, and its proxRadius to 100.
                    NPC_LaurenHologram hologram = new NPC_LaurenHologram(new Vector2(728, 700 + 24));
                    hologram.proxInt = 770;
                    hologram.proxRadius = 100;
                    // The list is modified only after the foreach above has finished, so the
                    // enumerator in that loop is no longer in use and no modification error can
                    // occur. Nothing in this branch removes an earlier hologram, so each call made
                    // in this objective adds another one.
                    Game1.CurrentLevel.LevelObjects.Add(hologram);
                }
                else
                {
                    // Outside that objective only one line is queued, and it is anchored at
                    // TempDoc rather than Position.
                    Vector2 TempDoc = Vector2.Zero;
                    foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                    {
                        if (temp.GetType().Name == "NPC" && ((NPC)temp).spriteNumber == 4)
                        {
                            TempDoc = temp.Position;
                            break;
                        }
                    }

                    // The trailing spaces are part of the literal text and are passed on as
                    // written.
                    Game1.dialoguer.addLine("Dr. Brown", "Dr. Brown: [cough]     ", TempDoc, Game1.player.dialoguePosition,false);
                }
            }
            else if (number == 770)
            {
                // Sets intro_getGun before queuing, so the guard at id 1010 takes its
                // weapon-handover branch from this point on.
                Game1.Globals.CurrentObjective = Globaler.MainGameObjective.intro_getGun;

                // Played at the player's current position, not at the start position used by the
                // communicator cues.
                Game1.playSoundCue("blank050", Game1.player.position);

                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Warning! Warning! Warning Rex!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: A Terra-Oozling\ntank malfunctioned in\nthe Tank Room! Oozlings\nare running rampant!", Position, Game1.player.dialoguePosition, false);
                // The final warning uses the int overload with 40.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Head to the Tank\nRoom immediately!", Position, Game1.player.dialoguePosition, 40);
            }
            else if (number == 133)
            {
                Game1.dialoguer.addLine("Scientist", "Scientist: This is my last mission before\nI retire! Nothing but Pluto Coladas and\nmoon golf from here on out!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 136)
            {
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: Oooooh, she's so\nbeauuuutiful...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 135)
            {
                Game1.dialoguer.addLine("HelperB0t", "HelperB0t: Beeepboooop. That's\nwhat robots say, right?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 137)
            {
                Game1.dialoguer.addLine("Scientist:", "Scientist: I spent my undergrad\nyears studying the Rebuildatron-\n5000 series on Giliath Beta with\nthe Adakas.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Scientist:", "Scientist: There are Rebuildatron\nstations all over the ship!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 1010)
            {
                // Three-way split on the objective. Exactly intro_getGun gives the weapon-handover
                // lines. Otherwise any objective at or before intro_escapedSlimeTankRoom in enum
                // order gets the locked-door line. Anything later advances the guardSaying
                // counter. The equality test runs first, so intro_getGun takes its own branch even
                // if it is declared earlier than intro_escapedSlimeTankRoom.
                if (Game1.Globals.CurrentObjective ==
                    Globaler.MainGameObjective.intro_getGun)
                {
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: Hi Captain. Did\nyou hear? A tank broke and\na bunch of slimes escaped.\nWe sealed off the section.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: What?!?! You're\ngoing in there anyway!?!", Position, Game1.player.dialoguePosition, false);
                    // The last line uses the int overload with 3.
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: Take my\nUP7A Laser Blaster. I\nnamed it 'Gunny'!", Position, Game1.player.dialoguePosition, 3);
                }
                else if (Game1.Globals.CurrentObjective <= Globaler.MainGameObjective.intro_escapedSlimeTankRoom)
                {
                    // This branch queues a line but changes no state, so it repeats until the
                    // objective moves on.
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: Sorry Captain,\nbut I can't open this door.\nOne of the scientists walked\noff with the ORANGE keycard!", Position, Game1.player.dialoguePosition, false);
                }
                else
                {
                    // The counter goes up before it is tested, so the first late visit sees 1 and
                    // visits two to four see the later speeches. From the fifth visit on, no test
                    // matches and nothing is queued. Id 890 increments the same
                    // Globals.guardSaying, so visits to the two ids advance one shared sequence.
                    Game1.Globals.guardSaying++;
                    if (Game1.Globals.guardSaying == 1)
                    {
                        Game1.dialoguer.addLine("Council Guard:", "Council Guard: So how's\nGunny doing?", Position, Game1.player.dialoguePosition, false);
                        Game1.dialoguer.addLine("Council Guard:", "Council Guard: Oh that's the\nname I gave my gun before\nI let you borrow it.", Position, Game1.player.dialoguePosition, false);
                        Game1.dialoguer.addLine("Council Guard:", "Council Guard: Key word\nthere... borrow.", Position, Game1.player.dialoguePosition, false);
                    }
                    else if (Game1.Globals.guardSaying == 2)
                    {
                        // Second visit: three lines.
                        Game1.dialoguer.addLine("Council Guard:", "Council Guard: You know,\nthe UP7A Blaster is a\npretty standard weapon.", Position, Game1.player.dialoguePosition, false);
                        Game1.dialoguer.addLine("Council Guard:", "Council Guard: There are\nprobably a few extras\nlying around the ship.", Position, Game1.player.dialoguePosition, false);
                        Game1.dialoguer.addLine("Council Guard:", "Council Guard: You don't\nhave to keep using mine\nyou know?", Position, Game1.player.dialoguePosition, false);
                    }
                    else if (Game1.Globals.guardSaying == 3)
                    {
                        // Third visit: four lines.
                        Game1.dialoguer.addLine("Council Guard:", "Council Guard: That blaster\nisn't even mine.", Position, Game1.player.dialoguePosition, false);
                        Game1.dialoguer.addLine("Council Guard:", "Council Guard: It's my friend's\nand I told him I would give\nit back to him...", Position, Game1.player.dialoguePosition, false);
                        Game1.dialoguer.addLine("Council Guard:", "Council Guard: So when can I tell\nhim to expect Gunny back?", Position, Game1.player.dialoguePosition, false);
                        Game1.dialoguer.addLine("Council Guard:", "Council Guard: My friend can't\nsleep at night without Gunny\nunder his pillow...", Position, Game1.player.dialoguePosition, false);
                    }
                    else if (Game1.Globals.guardSaying == 4)
                    {
                        // Fourth visit: one line.
                        Game1.dialoguer.addLine("Council Guard:", "Council Guard: Steal my gun...\nmumble, [cough] jerk, mumble...\nmumble...", Position, Game1.player.dialoguePosition, false);
                    }
                }
            }
            else if (number == 1009)
            {
                // Only X is replaced. Y keeps the speaker's Y set at the top, so the anchor sits
                // at the player's X but at the speaker's height.
                Game1.player.dialoguePosition.X = Game1.player.position.X;
                // Only the tech-room objective opens the way; every other objective plays a
                // different cue and a refusal line.
                if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInTechRoom)
                {
                    // Confirm cue at the player's position, played before the line is queued.
                    Game1.playSoundCue("dialogConfirm", Game1.player.position);

                    // The asterisks are part of the literal text and are passed to the dialoguer
                    // as written.
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: Oh,* you killed\nthem all. *A containment crew\nwas on the way,* but your\nway was definitely murd-\n[cough] *-faster. .", Position, Game1.player.dialoguePosition, false);

                    // Every NPC in the level has its first waypoint moved 64 units left, its first
                    // action set to 4, nextWaypoint reset to 0 and its direction set to -1. The
                    // shift uses -=, so it builds up: two calls in this objective move the
                    // waypoint 128 units left of where it started.
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] is NPC)
                        {
                            ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointPosition[0] -= new Vector2(64, 0);
                            ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointAction[0] = 4;
                            ((NPC)Game1.CurrentLevel.LevelObjects[i]).nextWaypoint = 0;
                            ((NPC)Game1.CurrentLevel.LevelObjects[i]).direction = -1;
                        }
                    }
                }
                else
                {
                    // Outside the tech-room objective a different cue plays and nothing is
                    // changed.
                    Game1.playSoundCue("blank013", Game1.player.position);

                    // Refusal line; the guard's state is untouched, so later calls repeat it.
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: The door\nwon't open until all the\nescaped Terra-Oozlings\nhave been...dealt with.", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 198)
            {
                // Two fixed lines; no state.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Aboard the ship there are currently\n2 conversations taking place involving the\ntopic 'Rex Rocket', 3 conversations\ninvolving the topic 'Rad Moonmaster', and 7\nconversations involving the topic 'Sonic\nTech Saskrotch's beard'", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: For optimal tank storage, this room's\nair mixture contains 23.21% oxygen rather than\nthe more typical 20.95%. Not a particularly\nimportant fact but I thought it was\ninteresting.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 199)
            {
                // Two fixed lines; no state.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Calculating average meat\npercentage of today's Space Burger\npatties... 43%.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Optimal crew nutrition is\nessential to proper functioning.\nRex, remember to eat 2 servings\nof fruits and vegetables.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 200)
            {
                // Two fixed lines; no state.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: My subroutines will become\npredictable once the crew checks\ninto cryo-sleep.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: I don't know how I'll spend\nmy unused computing power once you\nand the crew have checked into\ncryo-sleep. Perhaps I'll finally\ndevelop a complete solution to\nSpace Chess.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 14)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: All cryo-tubes systems\nreporting at 100%", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 76)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Crew Girl:", "Crew Girl: G'day Rex! I spent the morning\nrunning diagnostics on the engines!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 53)
            {
                // dialoguePosition is reset to the player's position, but the call below passes
                // its own two anchors, Position minus (32, 16) and Position plus (32, 0), so this
                // call does not use the reset value. The reset does leave dialoguePosition at the
                // player's position after this call returns.
                Game1.player.dialoguePosition = Game1.player.position;
                // Both anchors come from Position. With Position at (400, 300) they are (368, 284)
                // and (432, 300).
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Ah, Space\nburgers in paradise!", Position - new Vector2(32, 16), Position + new Vector2(32, 0), false);
            }
            else if (number == 54)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: Ever had diarrhea\nin zero G? It's not pretty...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 55)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: Space tacos would\nbe nice for a change...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 56)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Space burgers are\nlow carb! That means I can\nhave three!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 57)
            {
                // The player's anchor is moved onto the player before the three news lines, which
                // then use it.
                Game1.player.dialoguePosition = Game1.player.position;
                // The three lines continue one text across separate bubbles, so their order
                // matters.
                Game1.dialoguer.addLine("Galaxy News:", "Reporter: Today in Galactic news, the\nlong awaited collision of systems\nBaddlevorp and Quk-quk has begun.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Galaxy News:", "...Five trillion refugees have\nalready fled to the Aldaban\nsystem seeking aid. However,\nsome of the system's citizens\nhave decided to", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Galaxy News:", "...stay behind despite warnings\nfrom the system's governments.\nMore on this story as it unfolds.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 58)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: I can't wait to get back\nto Earth and see my robot dogs!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 118)
            {
                // Ids 118 to 128 are single fixed remarks with no state access.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Although I have no\nemotions, there is something\nwarm and cozy about this\nship.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 119)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: They call me HelperB0t, I have\nmetal joints. I'm the robotic droid that\nnever disappoints.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 120)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Another excellent\nmission, Captain!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 121)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: I've been monitoring the\nstructural integrity of the ship as\nwe approach maximum lightspeed!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 122)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Oh dear oh me, I do hope \nthat Dr. Brown will be OK.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 123)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Dr. Brown must have\ncontracted a horrible virus\njust before we boarded.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 124)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t", "HelperB0t: My advanced programming\nmakes me super effective!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 125)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Do you feel a\ndraft in this room?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 126)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: We're not even a\nlightday into our mission and\nI'm already homesick!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 127)
            {
                // Same single-remark pattern; here the label has no trailing colon, while the text
                // keeps its own prefix.
                Game1.dialoguer.addLine("Tech Lt. Tyler", "Tech Lt. Tyler: Hello?\nHelloooo?  Can anyone\nhear me? The intercoms\nmust be on the\nfritz again.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 128)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: I feel like\nscrap metal today.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 905)
            {
                // Two lines queued in order.
                Game1.dialoguer.addLine("Dr. Rosstin:", "Dr. Rosstin: Uhhh, what\nare you doing in here?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Rosstin:", "Dr. Rosstin: The phone booth?\nThat is for doctors only...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 130)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: The Montana is\nbeyond anything we've ever\nbuilt! The Anklians sure knew\nwhat they were doing when\nconstructing this ship.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 138)
            {
                // Id 138 stages a two-guard exchange that changes with the intro objective. Each
                // objective branch repeats the same partner lookup and then alternates lines
                // between Position and the partner's position. After the intro objectives, the
                // final else queues one line.
                if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInBridge)
                {
                    // The loop ends at the first exact-type NPC with spriteNumber 17 either way.
                    // If that NPC's Position equals the speaker's Position, PartnerPosition stays
                    // Vector2.Zero; otherwise its position becomes the partner anchor. Guards
                    // later in the list are not examined.
                    Vector2 PartnerPosition = Vector2.Zero;
                    foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                    {
                        if (temp.GetType().Name == "NPC" && ((NPC)temp).spriteNumber == 17)
                        {
                            if (temp.Position == Position)
                            {
                                break;
                            }
                            PartnerPosition = temp.Position;
                            break;
                        }
                    }

                    // Lines from the speaker use Position, and lines from the partner use
                    // PartnerPosition.
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: Captain Rex! Ada asked me\nto remind you to report to the bridge.\nJust head down and make a right to\nfind it!", Position, Game1.player.dialoguePosition, false);
                    // sp_gender_his is spliced into the partner's reply, so this line follows
                    // GENDER.
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: Why would you explain to\nthe Captain how to get there?\nThis is " + sp_gender_his + " ship!", PartnerPosition, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: I don't know! I just\nwant to be helpful.", Position, Game1.player.dialoguePosition, false);
                    // sp_gender_him is spliced in; the trailing spaces in the text are passed
                    // through as written.
                    Game1.dialoguer.addLine("Council Guard", "Council Guard: Are you going to hold his\nhand too and guide " + sp_gender_him + " around for\nthe rest of the mission?     ", PartnerPosition, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: No, of course not...", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard", "Council Guard: Or maybe write a step\nby step tutorial on how to be\na captain? C'mon man!     ", PartnerPosition, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: Ok ok, I get it! Won't\nhappen again... jeeze.", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInMedicalBay)
                {
                    // Same partner lookup as the bridge objective, repeated for the medical-bay
                    // objective.
                    Vector2 PartnerPosition = Vector2.Zero;
                    foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                    {
                        if (temp.GetType().Name == "NPC" && ((NPC)temp).spriteNumber == 17)
                        {
                            if (temp.Position == Position)
                            {
                                break;
                            }
                            PartnerPosition = temp.Position;
                            break;
                        }
                    }

                    // Three-line exchange alternating speaker, partner, speaker.
                    Game1.dialoguer.addLine("Council Guard", "Council Guard: Look! It's Captain Rex!\nAre you looking for the Medical\nBay, sir?", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard", "Council Guard: Not this again! I'm sure\nthe Captain of this ship knows\nthat the Medical Bay is up and\nto the right!", PartnerPosition, Game1.player.dialoguePosition, false);
                    // sp_gender_he fills the pronoun slot.
                    Game1.dialoguer.addLine("Council Guard", "Council Guard: Well maybe\n" + sp_gender_he + " forgot where it is or\nsomething...", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInTechRoom)
                {
                    // Same partner lookup, used for the tech-room objective.
                    Vector2 PartnerPosition = Vector2.Zero;
                    foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                    {
                        if (temp.GetType().Name == "NPC" && ((NPC)temp).spriteNumber == 17)
                        {
                            if (temp.Position == Position)
                            {
                                break;
                            }
                            PartnerPosition = temp.Position;
                            break;
                        }
                    }

                    // Two-line exchange: speaker first, partner second.
                    Game1.dialoguer.addLine("Council Guard", "Council Guard: Captain! I heard you were\nheading for Tech Lt. Tyler's room.\nHe's on the far upper-left side of\nthe ship, but I'm sure you already\nknew that.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard", "Council Guard: That's it, I'm requesting a\npartner change for guard duty.", PartnerPosition, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInHoloRoom)
                {
                    // Same partner lookup, used for the holo-room objective.
                    Vector2 PartnerPosition = Vector2.Zero;
                    foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                    {
                        if (temp.GetType().Name == "NPC" && ((NPC)temp).spriteNumber == 17)
                        {
                            if (temp.Position == Position)
                            {
                                break;
                            }
                            PartnerPosition = temp.Position;
                            break;
                        }
                    }

                    // Two-line exchange: speaker first, partner second.
                    Game1.dialoguer.addLine("Council Guard", "Council Guard: Captain Rex, what are you\ndoing back on this side of the ship?\nWe heard that Tech Tyler fixed the\ncryo-tubes but LAUREN still\nneeds to activate everything.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard", "Council Guard: Come to think of it,\nMoon Flu has been going around.\nFeeling ok, Captain?", PartnerPosition, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkToAdaInCryoRoom)
                {
                    // Same partner lookup, used for the cryo-room objective.
                    Vector2 PartnerPosition = Vector2.Zero;
                    foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                    {
                        if (temp.GetType().Name == "NPC" && ((NPC)temp).spriteNumber == 17)
                        {
                            if (temp.Position == Position)
                            {
                                break;
                            }
                            PartnerPosition = temp.Position;
                            break;
                        }
                    }

                    // Two-line exchange: speaker first, partner second.
                    Game1.dialoguer.addLine("Council Guard", "Council Guard: Everything is ready\nto go, Captain! Head over to the\nCryo Room on the far lower-left\nside of the ship so we can all\nget some sleep!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard", "Council Guard: Thank goodness!\nBeing on guard with this bozo\nthe entire way to New Detroit\nwould drive me spaceballs!", PartnerPosition, Game1.player.dialoguePosition, false);
                }
                else
                {
                    // Any other objective queues one line from the speaker only, so no lookup is
                    // needed.
                    Game1.dialoguer.addLine("Council Guard", "Council Guard: Are we\nready at last to set\nsail for the stars?", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 153)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Council Guard", "Council Guard: Something is\nwrong with the elevator.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 154)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Council Guard", "Council Guard: Where are the space\nbabes? The commercials said there\nwould be space babes...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 301)
            {
                // Ids 301 to 306 are single remarks under two labels, with no state access.
                Game1.dialoguer.addLine("Quirk:", "Quirk: [yawn]... I'm so tired I\ncould sleep for 10,000 years.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 302)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Quirk:", "Quirk: Will I dream?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 303)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Quirk:", "Quirk: I sleep with my eyes\nopen. It's not weird! You're\nweird!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 304)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Brock:", "Brock: I lost my teddy bear! I'll\nnever get to sleep without it!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 305)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Brock:", "Brock: This is it. The big sleep.\nThe cold one. The long, dark\nrefrigeration of the soul.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 306)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Brock:", "Brock: I wonder if cryo-sleep will\ncure my insomnia.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 15)
            {
                // Ids 15 to 41 are single HelperB0t and Cyborg 22 remarks. The ids are not
                // contiguous and are spread across the chain; none reads or writes state.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Oh! Captain Rex!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 16)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: My virtual memory sectors\nare affected by the cold.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 17)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: I have robot ears!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 18)
            {
                // Literal text passed as written.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Error... Error...\nWhat does corrupt installation\n(code 0x80040154) mean?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 19)
            {
                // Literal text passed as written.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Errr. 0100111001", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 20)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Cyborg 22:", "Cyborg 22: Cyborgs need not\nsleep. Just present me with\na TV and space puffs before\nyou turn the lights out.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 30)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Space bugs come in\nthrough open Windows!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 31)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: I can hazzzz spaceburger?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 33)
            {
                // Literal text passed as written.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Roses are #ff0000,\nViolets are #0000ff, all my\nbase are belongs to you.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 34)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: I was programmed by\nthe Znall-Zahar race on Proto-\nGear 5.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 35)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: OooH! Hee hee! Fuzzy\nLogic tickles me!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 36)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Bubbles the Goldfish\nis my favorite carbon-based\nlife form!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 38)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: I feel better\nI feel faster I feel\nstronger.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 39)
            {
                // Ids 39 and 32 queue identical text from separate branches.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Alpha Protocols bore my\nneural processing units", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 32)
            {
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Alpha Protocols bore my\nneural processing units", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 40)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: Serve and protect!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 41)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: These slimeballs just don't compute.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 70)
            {
                // Ids 70 to 73 are single scientist and crew remarks with no state access.
                Game1.dialoguer.addLine("Scientist:", "Scientist: I've spent most of\nmy life engineering Terra-Oozlings\nfor the Council of Science!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 71)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Terra-Oozlings are\nremarkable creations... half\norganic and half nanocanic.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 72)
            {
               Game1.dialoguer.addLine("Scientist:", "Scientist: You're equipment here is\nfabulous Captain Rex! Now I see why the\nCouncil of Science employs you for so\nmany missions.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 72)
            {
                Game1.dialoguer.addLine("Scientist:", "Scientist: Terra-Oozlings require a\nconstant temperature of 38 degrees or\nthey will get very aggressive!     ", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 73)
            {
                // Same single-remark pattern; the trailing spaces are part of the text.
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: The Terra-Oozling's subtle\nintelligence is amazing!     ", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 77)
            {
                // Id 77 answers by objective: the tech-room objective gives four lines that end
                // with the int overload. Later intro objectives give reminders, and other
                // objectives declared before pre_GetOutTube get a generic line. Objectives from
                // pre_GetOutTube on that match none of these queue nothing.
                if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInTechRoom)
                {
                    Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: The cryo-genic\ncontroller is on the fritz? Did\nyou ask LAUREN about it?", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Ah, well... give\nme a moment then...", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Would you look\nat that! Somehow the ship's\ncryo-genic controller slipped\ninto offline mode.", Position, Game1.player.dialoguePosition, false);
                    // Ends with the int overload and 28. This branch does not itself change the
                    // objective.
                    Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Oh well, all fixed\nnow! You can go across the hall\nand let LAUREN know everything\nis good to go.", Position, Game1.player.dialoguePosition, 28);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInHoloRoom)
                {
                    // Reminder only; no state.
                    Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: What are you waiting\nfor? The Holo-room is right across\nthe hall.", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkToAdaInCryoRoom)
                {
                    // Two lines queued in order; no state.
                    Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: We are ready at last\nto set sail for the stars...", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: ...uhm, I mean...\nhead to the cryo-room.", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective < Globaler.MainGameObjective.pre_GetOutTube)
                {
                    // Ordered enum comparison, so this depends on MainGameObjective's declaration
                    // order.
                    Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: I wanted to tell you\nsomething but I forgot what it was.", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 830)
            {
                // Id 830 responds in three intro objectives only; any other objective queues
                // nothing.
                if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInTechRoom)
                {
                    Game1.dialoguer.addLine("LAUREN:", "LAUREN: Perhaps Lt. Tech Tyler\ncan fix the ship's cryo-genic\ncontroller. His Tech Room is\nback across the hall.", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkToAdaInCryoRoom)
                {
                    // Single reminder; no state.
                    Game1.dialoguer.addLine("LAUREN:", "LAUREN: All systems at 100%,\nCaptain. Please head to the\nCryo Room. Your cryo-stasis\ntube is at the end.", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_GetInCryoTube)
                {
                    // Single reminder; no state.
                    Game1.dialoguer.addLine("LAUREN:", "LAUREN: Your cryo-tube is\nwaiting, Captain!", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 51)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: LAUREN's the most\nsophisticated AI that I've\never met!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 52)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: New Detroit's\nenviro readings are so\ndarn fascinating!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 60)
            {
                // The player's anchor is moved onto the player before any line is queued, so every
                // line in this scene faces the player's actual spot.
                Game1.player.dialoguePosition = Game1.player.position;

                // Finds the first exact-type NPC with spriteNumber 3 for the second speaker's
                // anchor, or leaves Vector2.Zero if none is present.
                Vector2 ThomasPosition = Vector2.Zero;
                foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                {
                    if (temp.GetType().Name == "NPC" && ((NPC)temp).spriteNumber == 3)
                    {
                        ThomasPosition = temp.Position;
                        break;
                    }
                }

                // Cue played at the player's position before the scene starts.
                Game1.playSoundCue("blank014", Game1.player.position);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Greetings Dr. Thomas.\nI am the Logic Analysis User\nReactive Entity Network for\nthe S.S. Montana.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Humans call me LAUREN\nas this is easier for their\nlimited brains to compute.", Position, Game1.player.dialoguePosition, false);
                // The only line anchored at the looked-up NPC; the other lines use Position.
                Game1.dialoguer.addLine("Dr. Thomas:", "Dr. Thomas: Our specifications\ndictate that the Blaxo cooling\ntanks must be set to 38\ndegrees exactly! ", ThomasPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: All tanks have been\nadjusted to specification.", Position, Game1.player.dialoguePosition, false);
                // Ends with the int overload and 29.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Ah, greetings Captain.\nWhat's that? Tyler has fixed\nthe cryo-genic controller! The\ncryo-tubes are now prepped.", Position, Game1.player.dialoguePosition, 29);
            }
            else if (number == 1012)
            {
                // Anchor on the player, plus faceCameraTimer set to 1000. The two lines use a
                // fixed world point (1200, 456) instead of Position.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.player.faceCameraTimer = 1000;
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Captain!", new Vector2(1200, 456), Game1.player.dialoguePosition, false);
                // The second line uses the int overload with 9.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: The scientists\nhave been cocooned by a \nTerra-Oozling monstrosity!!", new Vector2(1200, 456), Game1.player.dialoguePosition, 9);
            }
            else if (number == 1013)
            {
                // Sets the anchor even though the free dialoguer call below receives no player
                // position.
                Game1.player.dialoguePosition = Game1.player.position;

                // dialoguerFree.addLine takes a label, the text and one anchor; here that anchor
                // is the same fixed point used by id 1012.
                Game1.dialoguerFree.addLine("Council Guard:", "Council Guard: But I never saw Paris!", new Vector2(1200, 456));
            }
            else if (number == 500)
            {
                // One-shot: the flag is set before the lines are queued, so only the first call
                // shows them and later calls do nothing. Id 901 queues the same two lines without
                // the flag.
                if (!Game1.Globals.ld151GuardTalk)
                {
                    Game1.Globals.ld151GuardTalk = true;
                    // Two lines queued in order.
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: Captain\nR-Rex Rocket? Holy\nmoon cow!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: I almost\nblasted space hole\nthrough your head!", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 901)
            {
                // Repeatable copy of id 500's lines with no flag.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Captain\nR-Rex Rocket? Holy\nmoon cow!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: I almost\nblasted space hole\nthrough your head!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 501)
            {
                // Three lines queued in order; no state.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: There I was, a bunch\nof Terra-Oozlings between me and\nthe door...", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: I had to jump over\nthem, so I shot my blaster\ndownward to give myself a boost!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: You should try it too\nif you haven't yet.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 502)
            {
                // Two lines queued in order; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Rex! Have you been able\nto contact LAUREN?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Scientist:", "Scientist: She isn't responding to\nus anymore. Something's not right...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 503)
            {
                // Two lines queued in order; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: The Terra-Oozlings are freaking outta control!!!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Scientist:", "Scientist: Rex, be prepared to\nface both mechanical and organic\ndeformities!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 504)
            {
                // Two lines queued in order; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Considering the extensive\nprecautions we took, I am in\ndisbelief.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Scientist:", "Scientist: LAUREN should have\nprevented this catastrophe...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 505)
            {
                // Single line; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: ....", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 155)
            {
                // Ids 155 to 174 are crew and guard remarks with no state access; only 171 looks
                // up a second NPC.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: This armor is\nheavier than it looks.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 156)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard", "Council Guard: Quite a collection of \nsidearms you have there, Rex. I'm a little\njealous...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 157)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: My ears\nare too big for my\nhelmet... ow!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 158)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: We keep the scientists\nsafe! Those eggheads don't know the first\nthing about security.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 159)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: I wonder what\nwould happen if I shot one\nof those Terra-Oozlings\nwith my blaster!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 160)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Terra-Oozlings give me the creeps.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 161)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Council Guards are very\ndisciplined operators, not like those\nhothead UP7A soldiers.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 162)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Join the Council Guard,\nthey said. See the universe, they said. All\nI ever see are labs and old scientists!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 163)
            {
                // Two lines queued in order.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Terra-Oozlings have\na distinct lemon-lime flavor.\nHow do I know that?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Scientist:", "Scientist: A Helperb0t told me...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 233)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: I wonder if cryo-sleep\nwill cure my insomnia?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 164)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Watch out for slime spills, Rex!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 165)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Hey! Stop running around\nin my lab! Whippersnapper...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 166)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Woah, Rex Rocket!\nMy hero! Can I add you as a\nfriend on Spacebook?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 167)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Rex, are things\nserious between you and that\nAda girl? Cause if not...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 168)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: I was going to\njoin the UP7A but they didn't\noffer cool helmets or genetic\naugmentation... That made the\ndecision easier.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 169)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Any chance you need\na cool side-kick? I'll wear a cape\nif I have to!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 170)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Cyborg 22:", "Cyborg 22: Enjoy your cryo-sleep, Captain!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 171)
            {
                // Partner lookup with an extra condition: an exact-type NPC with spriteNumber 17
                // whose position differs from Position and whose Y is exactly 1028. The float
                // comparison needs that exact value. If nothing matches, the reply is anchored at
                // Vector2.Zero.
                Vector2 TempnpcPosition = Vector2.Zero;

                foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                {
                    // Unlike the id 138 lookup, a guard at the speaker's own position is skipped
                    // rather than ending the search, so the loop goes on to later guards.
                    if (temp.GetType().Name == "NPC" && ((NPC)temp).spriteNumber == 17 && temp.Position != Position && temp.Position.Y == 1028)
                    {
                        TempnpcPosition = temp.Position;
                        break;
                    }
                }

                // The speaker's line uses Position; the one-word reply uses the found guard's
                // position.
                Game1.dialoguer.addLine("Council Guard", "Council Guard: ...and then\nMoonmaster fired off a\ncharged blast right into\nthe ground, propelling\nhimself onto the ledge!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Council Guard", "Council Guard: Wow!    ", TempnpcPosition, Game1.player.dialoguePosition, false);
            }
            else if (number == 172)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: I left my cat at home... [sigh]\nshe'll have great-grand-kittens by the\ntime I get back...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 173)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Listening to these\nnerd-brains blab all day about\nnumbers and junk is more boring\nthan it sounds.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 174)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Watch out,\nI've set my laser from\nstun to kill!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 201)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Vat temperatures steady at\nexactly 38 degrees. The Terra-Oozlings\nare showing excited activity levels today.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 185)
            {
                // Ids 185 to 194 are single scientist and HelperB0t remarks.
                Game1.dialoguer.addLine("Scientist:", "Scientist: I'm glad LAUREN\nwill be watching over us\nwhile we sleep.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 186)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: My hair isn't this\nnaturally shiny-white. I use\nSci-Bright Bleach!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 187)
            {
                // Passes true as the last argument, unlike its neighbours.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Where's that sonic screwdriver?\nIt's got to be around here somewhere...", Position, Game1.player.dialoguePosition, true);
            }
            else if (number == 188)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: The training\nsims made this seem\nway more exciting.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 189)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Does this suit\nmake me look fat...in a\ngood way?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 190)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Be careful in here Rex!\nIf a Terra-Oozling escaped and\ntouched you, you'd be dead.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 191)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Their ability to\ncorrupt living creatures\nis quite dangerous.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 192)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: This suit's butt\nwarming feature is stuck\non HIGH. I'm sweating\nlike a space pig!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 193)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: A man chooses,\na HelperB0t obeys!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 194)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: I signed onto\nthis mission just so I\ncould get an inside look\nat the S.S. Montana.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 222)
            {
                // Finds the first exact-type NPC with spriteNumber 27. If it is the speaker
                // itself, the search ends and JonPosition stays Vector2.Zero; otherwise its
                // position is recorded.
                Vector2 JonPosition = Vector2.Zero;
                foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                {
                    if (temp.GetType().Name == "NPC" && ((NPC)temp).spriteNumber == 27)
                    {
                        if (temp.Position == Position)
                        {
                            break;
                        }
                        JonPosition = temp.Position;
                        break;
                    }
                }

                // For these lines the second anchor is the speaker's Position instead of the
                // player's, so the two colonists address each other. All four lines pass true.
                Game1.dialoguer.addLine("Colonist Jon:", "Colonist Jon: The Terra-Oozlings will be perfect\nfor our atmospheric generators!", JonPosition, Position, true);
                // This speaker's lines return to the player's anchor.
                Game1.dialoguer.addLine("Colonist Whitney:", "Colonist Whitney: My husband here was the lead\nTerra-Oozling engineer. They should allow us to\nterraform planets with ease!", Position, Game1.player.dialoguePosition, true);
                Game1.dialoguer.addLine("Colonist Jon:", "Colonist Jon: Yep, and I couldn't have done it\nwithout the support of my special lady!", JonPosition, Position, true);
                Game1.dialoguer.addLine("Colonist Whitney:", "Colonist Whitney: Aww! [kiss]", Position, Game1.player.dialoguePosition, true);
            }
            else if (number == 196)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Dr. Beaves:", "Dr. Beaves: I've been experimenting with\norganic AI! Instead of a computer,\nwe just put a giant brain in a jar!\nWhat do you think?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 223)
            {
                // Passes true, like the colonist exchange.
                Game1.dialoguer.addLine("Sonic Tech Saskrotch:", "Sonic Tech Saskrotch: No problem here.", Position, Game1.player.dialoguePosition, true);
            }
            else if (number == 413)
            {
                // Ids 413 to 436 are remarks from survivors after the outbreak. Most queue one
                // line; 434 to 436 queue several. None reads or writes state.
                Game1.dialoguer.addLine("Dr. Comstock:", "Dr. Comstock: [cough] The slimy\nTerra-Oozlings swarmed me and\nwent down my throat! Is that the\ntaste of [cough]... space haggis?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 414)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Brock:", "Brock: I got shot by one of the\nWall-Bots I helped program! I feel\nso betrayed...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 415)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Quirk:", "Quirk: Scientists are getting blasted\nby the very Council Guards sworn\nto protect them! Kinda sucks.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 416)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Kythen:", "Kythen: Help! Get me out of this\nthing!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 417)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Ron:", "Ron: Hey! I already called\nthis hiding spot!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 418)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Tintin:", "Tintin: Get out of here while you\nstill can!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 420)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: We weren't trained for\nthis! My own boys are shooting at\nme!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 421)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Zaius:", "Dr. Zaius: [cough] I'm too smart to\ndie...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 422)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Neal:", "Dr. Neal: Head to the lower deck\n[cough]. All the survivors are\n[cough] fleeing there...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 423)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Nye:", "Dr. Nye: Leave me be. The\nTerra-Oozlings are my life's work.\nThere's no use living after this...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 425)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Niko:", "Niko: The Terra-Oozlings are\ncorrupting everything!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 426)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Krew:", "Krew: There's no telling what havoc\nthe Terra-Oozlings can bring!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 427)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Doon:", "Dr. Doon: I'm not normally a praying\nman, but if you're really out there...\nplease save us Rad Moonmaster!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 428)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Thomas:", "Dr. Thomas: Keep the temperature\nat 38 degrees... WAS THAT SO HARD?!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 429)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Errol:", "Errol: Alas... [cough]... slain by my\nown HelperB0t! Somehow... [cough]...\nI knew this is how I would go...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 430)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Bowser:", "Bowser: Please help us Rex Rocket!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 431)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Brigadier Bob:", "Brigadier Bob: All I ask is to take\none last bite of a juicy space\nburger before I die!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 432)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Sharon:", "Sharon: It's Rex Rocket! Turn those\nTerra-Oozlings into space jelly!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 433)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Dr. Heiner:", "Dr. Heiner: [cough] This was\nto be my last mission\nbefore retiring...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 434)
            {
                // Four lines alternate between two labels but share one anchor.
                Game1.dialoguer.addLine("Dr. Light:", "Dr. Light: Keep us safe Rex Rocket!\nAt least until Rad Moonmaster\narrives to rescue us all!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Cossack:", "Dr. Cossack: You idiot! The\nTerra-Oozlings have corrupted all\noutgoing methods of communication!\nThere's no way of talking to people\noutside the ship!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Light:", "Dr. Light: What? Oh man! You\nremember how to be a hero, right\nCaptain?", Position, Game1.player.dialoguePosition, false);
                // sp_gender_He opens this sentence, so the capitalised variant is used.
                Game1.dialoguer.addLine("Dr. Cossack:", "Dr. Cossack: " + sp_gender_He + " better or we're space\ntoast. SPACE TOAST!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 435)
            {
                // sp_rex is spliced into the greeting.
                Game1.dialoguer.addLine("Dr. Thomas:", "Dr. Thomas: Captain " + sp_rex + "?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Thomas:", "Dr. Thomas: Prime condition she said.\n43% of neural processing toward\nmonitoring, she said. And yet here\nwe are, waiting to be destroyed.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Thomas:", "Dr. Thomas: One does not simply\ntake out a legion of Terra-Oozlings!\nThey can corrupt both life and machine.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Thomas:", "Dr. Thomas: ...including LAUREN! [faints]", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 436)
            {
                // Two lines queued in order.
                Game1.dialoguer.addLine("ZZX1 Veteran:", "ZZX1 Veteran: I knew a bunch of\nugly goo balls wouldn't be\nenough to take you out.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("ZZX1 Veteran:", "ZZX1 Veteran: I'll stay here and\nwatch these guys. You go and find\nAda. Maybe together you can\nfigure out how to fix this.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 492)
            {
                // Four-line exchange between two labels on one anchor.
                Game1.dialoguer.addLine("Colonist Jon:", "Colonist Jon: How was I supposed to\nknow this mission would get us\nkilled!?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Colonist Whitney:", "Colonist Whitney: You're a lead on this team! Any\nmistakes or errors are partly your\nfault!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Colonist Jon:", "Colonist Jon: The only error I made was\nbringing you along, and not because\nwe're about to die!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Colonist Whitney:", "Colonist Whitney: [SLAP]", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 480)
            {
                // Ids 480 to 490 are single survivor remarks with no state access.
                Game1.dialoguer.addLine("Quirk:", "Quirk: Crap! I never entered my DNA\ndata into the Rebuildatron-5000s!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 481)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Sharon:", "Sharon: Our space net is down! I\nwanted to search 'what to do in\ncase of Terra-Oozling outbreak'.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 482)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Threep:", "Threep: We're doomed! DOOMED I TELL\nYOU!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 483)
            {
                // The leading space in the text is passed through as written.
                Game1.dialoguer.addLine("Crew Man:", " Crew Man: Why isn't LAUREN helping\nus?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 484)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Meagan:", " Meagan: Please tell me I'm just\nhaving an awful cryo-nightmare!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 485)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Flynn:", "Flynn: I got Oozling juice in my eyes!\nThe space goggles do nothing!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 486)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Crew Girl:", "Crew Girl: The council guards are\nshooting at us! That's not what we\nhired them for!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 487)
            {
                // The trailing \n adds an empty final row to the bubble.
                Game1.dialoguer.addLine("Haist:", "Haist: Rex, get us out of this mess!\n", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 488)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Engineer Cole:", "Engineer Cole: You were almost a Rex\nsandwich!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 489)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Kastil:", "Kastil: Some guy just ran through\nhere yelling 'press down + jump to\ngo down one-way platforms!' What a\nwacko.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 490)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Miguel:", "Miguel: They call me Miguel, I have\nfleshy joints! Blast me away and win\nlots of space points!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 493)
            {
                // Two lines queued in order; no state.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: You're alive, I MEAN awake?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: ...Good to see you again Captain!\nHowever, we have yet to arrive at our\ndestination so please return to cryo-sleep\nwhile I attend to matters elsewhere...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 655)
            {
                // The flag is set on every call before the branch on input device. Both variants
                // queue six lines. The controller variant names the button in the literal text;
                // the keyboard variant splices in Input.jumpKey, so its string form appears in the
                // text and follows any key rebinding.
                Game1.Globals.talk_to_rgbClone1 = true;
                if (Input.UsingController)
                {
                    // sp_rex is spliced in at the first and last lines of the controller variant.
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Be careful, " + sp_rex + "!\nWe sent a Guard down this hall\nto find a way out and he has\nnot returned!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: What?! You're\ngoing out there too?! Well,\nI'll tell you what I told him.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Tap the A\nbutton to do a quick\nsmall jump.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Press and\nHOLD the A button to\njump higher!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Fire your blaster\nat the floor repeatedly while\nHOLDING A to get a boost!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Good luck, Captain " + sp_rex + "!", Position, Game1.player.dialoguePosition, false);
                }
                else
                {
                    // The keyboard variant starts with the same two lines as the controller
                    // variant.
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Be careful, " + sp_rex + "!\nWe sent a Guard down this hall\nto find a way out and he has\nnot returned!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: What?! You're\ngoing out there too?! Well,\nI'll tell you what I told him.", Position, Game1.player.dialoguePosition, false);
                    // Input.jumpKey is concatenated with +, so whatever its ToString returns is
                    // what the player reads.
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Tap the " + Input.jumpKey + "\nbutton to do a quick\nsmall jump.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Press and\nHOLD the " + Input.jumpKey + " button to\njump higher!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Fire your blaster\nat the floor repeatedly while\nHOLDING " + Input.jumpKey + " to get a boost!", Position, Game1.player.dialoguePosition, false);
                    // This closing line writes the name literally, so it does not follow GENDER.
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Good luck, Captain Rex!", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 226)
            {
                // Ids 226 and 626 queue identical text.
                Game1.dialoguer.addLine("Cyborg 22:", "Cyborg 22: I'm just going\nto wait here till it's safe\nto come out.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 626)
            {
                Game1.dialoguer.addLine("Cyborg 22:", "Cyborg 22: I'm just going\nto wait here till it's safe\nto come out.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 412)
            {
                // Advances only forward: the objective is set and the greeting queued only while
                // it is still earlier than deck1_GotEnergonInfo in enum order. Once it is set,
                // later calls do nothing unless the objective is moved back elsewhere.
                if (Game1.Globals.CurrentObjective < Globaler.MainGameObjective.deck1_GotEnergonInfo)
                {
                    Game1.Globals.CurrentObjective = Globaler.MainGameObjective.deck1_GotEnergonInfo;
                    // Free dialogue anchored at Position alone.
                    Game1.dialoguerFree.addLine("Council Guard:", "Council Guard: Hey everyone!\nCaptain Rex has made it!", Position);
                }
            }
            else if (number == 625)
            {
                // Free dialogue with no state, so it repeats on every call.
                Game1.dialoguerFree.addLine("Council Guard:", "Council Guard: Good luck, Captain!", Position);
            }
            else if (number == 227)
            {
                // Ids 227, 228, 419 and 907 are survivor tips with no state access.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: The trick against\nSweeper-bots is to jump on them\nand blast the exposed robot guts!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 228)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Keep an eye out\nfor Green Health expansions\nand Blue Ammo expansions.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 419)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: Don't go that way,\nRex! The lower decks are\ncrawling with crazed robots\nand wild Terra-Oozlings!!!!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 907)
            {
                // Two lines queued in order.
                Game1.dialoguer.addLine("Crooks:", "Crooks: Sorry captain but the\ncrazy Helperb0ts raided our\nsupplies.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Crooks:", "Crooks: There are energons\nscattered all throughout the\nship now.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 175)
            {
                // Ids 175 to 184, plus 21 and 13, are single pre-departure remarks with no state
                // access; 182 queues two lines.
                Game1.dialoguer.addLine("Scientist:", "Scientist: LAUREN was developed\nby the Mekka Droids of A8!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 176)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: I am a unique snowflake.\nA uniquely manufactured snowflake,\nthat is.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 177)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: LAUREN is the galaxy's best\nboss because she told me so!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 178)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: I dream of electric sheep.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 179)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("HelperB0t:", "HelperB0t: I am feeling 50% of my usual\nself, but some Java will do the trick.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 180)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Sure wish I was on\nduty in the mess hall! Smelling the\nwonderful aroma of space burgers\nall day sounds way better than\nthe smell of old scientists.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 181)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: I heard a rumor that your\nhair and fingernails keep growing\nduring cryo-sleep. Gross!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 21)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: [yawn]...This is my\nfavorite part of the job.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 13)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: Oh yea! I'm ready for\nthe big cold sleep!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 182)
            {
                // Two lines queued in order.
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: They say that LAUREN is the\nghost of a failed cryo-genic freeze...", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: Her nightgown got caught\nin the door and so the scientists\nuploaded her brain!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 183)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Crew Girl:", "Crew Girl: I heard you brought\nBubbles the Super Fish with\nyou! Can I see him later?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 184)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: This ship is sooooo\nhigh-tech! My space cruiser still\nhas a zero-G toilet...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 117)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Dr. Herak:", "Dr. Herak: Great!  Everything is ready to\ngo. I think Ada wanted to speak to you\nbefore deep sleep though.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 22)
            {
                // Id 22 in the cryo-room objective opens the first CryoTube in LevelObjects, plays
                // the opening cue at Position, moves the objective on and queues three lines. Only
                // the first tube is affected, because the loop breaks after it.
                if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkToAdaInCryoRoom)
                {
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] is CryoTube)
                        {
                            ((CryoTube)Game1.CurrentLevel.LevelObjects[i]).opening = true;
                            // The sound plays inside the loop, so it plays once and only if a tube
                            // is found; with no CryoTube present, the tube step and the cue are
                            // skipped but the objective still advances.
                            Game1.playSoundCue("cryotube_opening", Position);
                            break;
                        }
                    }

                    // Set after the tube is opened, so the next call takes the intro_GetInCryoTube
                    // branch below. That branch reopens the tube and queues the shorter prompt.
                    Game1.Globals.CurrentObjective = Globaler.MainGameObjective.intro_GetInCryoTube;

                    Game1.dialoguer.addLine("Ada:", "Ada: I've triple checked our light\njump list and all appears to be\nin perfect order.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Ada:", "Ada: Ever since we picked up the\nTerra-Oozlings I've had a strange\nfeeling, like something's off. Is it\njust me?", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Ada:", "Ada: Whatever. Maybe I'll\nfeel better after a nice\nlong cryo-sleep.", Position, Game1.player.dialoguePosition, false);
                }
                else if(Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_GetInCryoTube)
                {
                    // Repeats the open-first-tube step so the tube is opened again on each later
                    // visit in this objective.
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] is CryoTube)
                        {
                            ((CryoTube)Game1.CurrentLevel.LevelObjects[i]).opening = true;
                            Game1.playSoundCue("cryotube_opening", Position);
                            break;
                        }
                    }

                    // Single prompt; the objective stays the same.
                    Game1.dialoguer.addLine("Ada:", "Ada: Hop in the cryo-tube\nwhen you are ready to go.", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInTechRoom)
                {
                    // Directions only; no state.
                    Game1.dialoguer.addLine("Ada:", "Ada: You're looking for the\nTech Room?  Head back and\ntake the ladders up.  It\nwill be on your left. ", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.intro_TalkInHoloRoom)
                {
                    // Two lines queued in order; no state.
                    Game1.dialoguer.addLine("Ada:", "Ada: You'll have to talk to\nLAUREN in ship's Holo-room\nto activate the cryo-tubes.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Ada:", "Ada: Her room is across\nfrom the Tech Room.", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 209)
            {
                // Ids 209 to 213 are communicator fragments with the communicator cue. 209, 211,
                // 212 and 213 move the player's anchor onto the player first; 210 keeps the anchor
                // from the top.
                Game1.player.dialoguePosition = Game1.player.position;
                // Same cue and start-position anchor as id 9999.
                Game1.playSoundCue("blank017", Game1.player.startPosition);
                Game1.dialoguer.addLine("Communicator:", "Communicator: ...Rex....hear me....respond!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Communicator:", "Communicator: ...............................", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 210)
            {
                // No anchor reset here, so the side chosen at the top of the method is used.
                Game1.playSoundCue("blank017", Game1.player.startPosition);

                Game1.dialoguer.addLine("Communicator:", "Communicator: ...Terra-Oozling...corruption...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 211)
            {
                // Anchor reset, then cue, then one line.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.playSoundCue("blank017", Game1.player.startPosition);
                Game1.dialoguer.addLine("Communicator:", "Communicator: ...LAUREN...danger...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 212)
            {
                // Anchor reset, then cue, then one line.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.playSoundCue("blank017", Game1.player.startPosition);
                Game1.dialoguer.addLine("Communicator:", "Communicator: ...Council...in trouble...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 213)
            {
                // Anchor reset, then cue, then one line; this one passes true as the last
                // argument.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.playSoundCue("blank017", Game1.player.startPosition);
                Game1.dialoguer.addLine("Communicator:", "Communicator: ...5521...Elevator...Mess Hall...", Position, Game1.player.dialoguePosition,true);
            }
            else if (number == 620)
            {
                // Ids 620 and 621 play the same cue at the player's position before their lines.
                Game1.playSoundCue("blank015", Game1.player.position);
                Game1.dialoguer.addLine("Crew man:", "Crew man: [z    Z    Z    z  z]  [snort]", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 621)
            {
                Game1.playSoundCue("blank015", Game1.player.position);
                // Two lines queued in order after the cue.
                Game1.dialoguer.addLine("Crew man:", "Crew man: Z..z..Z...z..Z...z...", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Crew man:", "Crew man: [snort]", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 219)
            {
                // Runs only in pre_SayHelloAnybody. It moves the objective to
                // pre_TalkToDyingScientist, resets shoulderLightRotation to 0 and re-anchors the
                // player. Because the objective changes, a second call does nothing.
                if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.pre_SayHelloAnybody)
                {
                    Game1.Globals.CurrentObjective = Globaler.MainGameObjective.pre_TalkToDyingScientist;
                    Game1.player.shoulderLightRotation = 0;
                    Game1.player.dialoguePosition = Game1.player.position;
                    // The anchors are swapped here: the player's position comes first and Position
                    // second, because the player is the one speaking.
                    Game1.dialoguer.addLine("Rex:", "Rex: ...[yawn]...", Game1.player.position, Position, true);
                }
            }
            else if (number == 220)
            {
                // Cue at the player's position, then a nine-line scene anchored at Position.
                Game1.playSoundCue("blank015", Game1.player.position);
                // sp_rex opens the scene.
                Game1.dialoguer.addLine("Dr. Brown:", "Dr. Brown: " + sp_rex + ", is that you?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Brown:", "Dr. Brown: You just wake up\nor something?! The Oozlings!\nContainment tanks! Light\njump! MADNESS! ", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Brown:", "Dr. Brown: The Terra-Oozlings...\n[cough] They escaped their\ntanks and are causing chaos!  ", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Brown:", "Dr. Brown: LAUREN? I'm\npretty sure her circuits\nare completely fried!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Brown:", "Dr. Brown: When I awoke\nfrom cryo-sleep she tried to\nconvince me to take a bath\nin a toxic Terra-Oozling vat.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Brown:", "Dr. Brown: If you run into\nLAUREN, [cough] don't even\ntry talking to her. Just\nget [cough] [cough] away... ", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Brown:", "Dr. Brown: Survivors have fled\nto the lower decks.  Use the\n[cough] [cough] elevator by\nthe Mess Hall to reach them.", Position, Game1.player.dialoguePosition, false);
                // sp_rex is spliced in mid-line.
                Game1.dialoguer.addLine("Dr. Brown:", "Dr. Brown: [cough] [cough]...\n" + sp_rex + ", you must save [cough]\nthe ship! My data- I mean...\nour galaxy depends on it... ", Position, Game1.player.dialoguePosition, false);
                // The last line uses the int overload with 30.
                Game1.dialoguer.addLine("Dr. Brown:", "Dr. Brown: [BLEGH]", Position, Game1.player.dialoguePosition, 30);
            }
            else if (number == 208)
            {
                 // 16 * 32 = 512, so the player's anchor is fixed at (292, 512). The flag is set
                 // on every call, before the lines.
                 Game1.player.dialoguePosition = new Vector2(292, 16 * 32);
                 Game1.Globals.watched_bubblesConvo = true;
                 // The speaker anchor is Position raised by 32 / 2. That is integer division and
                 // gives 16, so a Position of (300, 500) becomes (300, 484).
                 Game1.dialoguer.addLine("Bubbles:", "Bubbles: Rex...", Position - new Vector2(0, 32 / 2), Game1.player.dialoguePosition, false);
                 // Lines spoken by the player swap the anchors: the player's anchor first,
                 // Position second.
                 Game1.dialoguer.addLine("Rex:", "Rex: Bubbles!? You\ncan talk?!?", Game1.player.dialoguePosition, Position, false);
                 Game1.dialoguer.addLine("Bubbles:", "Bubbles: I've seen things\nyou wouldn't believe..", Position - new Vector2(0, 32 / 2), Game1.player.dialoguePosition, false);
                 Game1.dialoguer.addLine("Bubbles:", "Bubbles: All those\nmoments, lost in time...", Position - new Vector2(0, 32 / 2), Game1.player.dialoguePosition, false);
                 Game1.dialoguer.addLine("Bubbles:", "Bubbles: Like tears\nin a fish bowl...", Position - new Vector2(0, 32 / 2), Game1.player.dialoguePosition, false);
                 Game1.dialoguer.addLine("Bubbles:", "Bubbles: ...[cough]...", Position - new Vector2(0, 32 / 2), Game1.player.dialoguePosition, false);
                 Game1.dialoguer.addLine("Bubbles:", "Bubbles: Time to die...", Position - new Vector2(0, 32 / 2), Game1.player.dialoguePosition, false);
                 // The last three lines are the player's, each with swapped anchors.
                 Game1.dialoguer.addLine("Rex:", "Rex: Bubbles!?... ", Game1.player.dialoguePosition, Position, false);
                 Game1.dialoguer.addLine("Rex:", "Rex: BUBBLES!?!?... ", Game1.player.dialoguePosition, Position, false);
                 Game1.dialoguer.addLine("Rex:", "Rex: NNNOOOOOOOOOOOOOOOOO!!!!", Game1.player.dialoguePosition, Position, false);
            }
            else if (number == 202)
            {
                // sp_rex is spliced into this taunt; the second line follows with no state change.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: You're not properly assessing\nthe situation, " + sp_rex + ". Any misunderstandings\nyou have about the situation are attributable\nto human error.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Errrr... does not compute...", Position, Game1.player.dialoguePosition, false);
            }

            else if (number == 203)
            {
                // Ids 202 to 207 are taunts with no state access.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Rex, I can tell you're really\nupset about this. I recommend another\ncryo-sleep to get your mind off things.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 205)
            {
                // Same single-taunt pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Rex, are you afraid of my\nHelperB0ts? They're just trying to\nrelax you with soothing electric jolts.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 204)
            {
                // sp_rex is spliced into the middle of this taunt.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: I'm just trying to fulfill my\nprime directive, " + sp_rex + ". Why can't you\ntrust me?", Position, Game1.player.dialoguePosition, false);
            }

            else if (number == 206)
            {
                // Same single-taunt pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Rex, is this really how you\nwant your mission with me to go?\nI thought we were friends.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 207)
            {
                // Same single-taunt pattern.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Rex, I'm afraid you just\nvoided my warranty.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 710)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: The Hyper-Tubes\naren't working right now Captain,\nbut we should have them up and\nrunning soon.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 218)
            {
                // Reads hasChargeShot but never sets it. The four-line upgrade scene is queued on
                // every call until something else sets the flag; after that, only the single tip
                // is shown.
                if (!Game1.player.hasChargeShot)
                {
                Game1.dialoguer.addLine("Tech Lt. Tyler", "Tech Lt. Tyler: Rex, you're OK! I'm not sure\nwhat happened. One minute I was in the middle\nof a deep cryo-sleep and the next I'm running\nfor my life! Terra-Oozlings have corrupted\nLAUREN and the whole crew is in trouble.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler", "Tech Lt. Tyler: Here, let me take a look at your\nblaster.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler", "Tech Lt. Tyler: ...................\n.....There! That should do it.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler", "Tech Lt. Tyler: I installed the Charge Shot\nmod. Point your blaster at the floor and\nfire a charged bolt to give yourself an\nextra aerial boost.", Position, Game1.player.dialoguePosition, false);
                }
                else
                {
                    // The leading space after \n is passed through as written.
                    Game1.dialoguer.addLine("Tech Lt. Tyler", "Tech Lt. Tyler: It's also useful for taking\n out tougher enemies!", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 217)
            {
                // 10 * 32 = 320, so the player's anchor is fixed at (3416, 320) for this scene.
                Game1.player.dialoguePosition = new Vector2(3416, 10 * 32);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Captain Rex!\nHow are you still alive?", Position, Game1.player.dialoguePosition, false);
                // Int overload with 6, placed mid-scene; the remaining lines use the bool form.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Now that you're\nOK, please hold still as I\nscan your body with this\nthermal laser probe.", Position, Game1.player.dialoguePosition, 6);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: No, no! It most\ndefinitely will not fry\nyou to a crisp.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Just hold still, this\nwill only take a moment!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: THERMAL LASER PROBE ENGAGE!!!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 224)
            {
                // Finds the first NPC_LaurenHologram by an is test and offsets its position by
                // (-32, -32). A hologram at (800, 400) gives an anchor of (768, 368). If there is
                // no hologram, the anchor stays Vector2.Zero without the offset.
                Vector2 LaurenPosition = Vector2.Zero;

                foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                {
                    if (temp is NPC_LaurenHologram)
                    {
                        LaurenPosition = temp.Position + new Vector2(-32, -32);
                        break;
                    }
                }

                // The anchor is set after the lookup but before any line, so every line faces the
                // player's actual position.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Ughh, you made it...", LaurenPosition, Game1.player.dialoguePosition , false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: ..I mean, YOU MADE IT! Yay!", LaurenPosition, Game1.player.dialoguePosition, false);
                // Int overload with 1 in the middle of the scene.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: I know what you're thinking.\nAt any moment the ship's Enforcer-Bot\nis going to drop from the ceiling and\ntry to kill you.", LaurenPosition, Game1.player.dialoguePosition, 1);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Well, you're right!", LaurenPosition, Game1.player.dialoguePosition, false);
                // The boss lines use the fixed point (1364, 484) rather than a looked-up enemy
                // position.
                Game1.dialoguer.addLine("Enforcer-Bot:", "Enforcer-Bot: Main target\nidentified....Captain Rex\nRocket.", new Vector2(1364, 484), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Enforcer-Bot:", "Enforcer-Bot: Prime Directive:\nbeat target into gooey-ooey,\ndrinkable pulp.", new Vector2(1364, 484), Game1.player.dialoguePosition, false);
                // Ends with the int overload and 2.
                Game1.dialoguer.addLine("Enforcer-Bot:", "Enforcer-Bot: SMACK DOWN ACTIVATE!!", new Vector2(1364, 484), Game1.player.dialoguePosition, 2);

            }
            else if (number == 441)
            {
                // Four lines alternating between two labels on one anchor; no state.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: How sad, the Enforcer-Bot was\na good machine.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Communicator:", "Communicator:... bypass...jammer...", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: It appears the communicator is\nstill not functioning properly. I'd\nhate for it to be someone important\ntrying to contact you, Rex.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: You think I should fix it?\nI'm the best AI network in the entire\nuniverse, not a moon wizard! I'll\nsee what I can do, I promise...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 660)
            {
                // The flag is set on every call. Input.shootKey is spliced into the tip with no
                // controller variant.
                Game1.Globals.talk_to_rgbClone2 = true;
                Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Captain Rex!\nIf you're here then that\nmeans the Enforcer-Bot\nhas been destroyed.", Position, Game1.player.dialoguePosition, false);
                // Concatenation uses shootKey's string form, so the text follows rebinding.
                Game1.dialoguer.addLine("RGB Clone:", "RGB Clone:  Hold down the\n" + Input.shootKey + " button to charge your\nblaster. Release it to fire\na powerful charge shot!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("RGB Clone:", "RGB Clone:  You'll have to\nfire a charge shot towards\nthe ground while you're\njumping to get out of here.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 442)
            {
                // This runs only before deck1_FinishedLaurenAndAdaConvo in enum order. After that,
                // nothing is queued.
                if (Game1.Globals.CurrentObjective < Globaler.MainGameObjective.deck1_FinishedLaurenAndAdaConvo)
                {
                    // 12.5f * 32 = 400, so one speaker is anchored at (588, 400). The player's
                    // anchor below is 14 * 32 = 448, giving (696, 448).
                    Vector2 TempPosition = new Vector2(588, 12.5f * 32);

                    Game1.player.dialoguePosition = new Vector2(696, 14 * 32);
                    // The animation is added before any line is queued. Nothing in this branch
                    // changes the objective, so the scene is queued again on each call while the
                    // guard above holds.
                    Game1.blankAnimations.Add(new BlankAnimation(7));

                    Game1.dialoguer.addLine("Ada:", "Ada: Rex, I've been trying to\nget ahold of you for so long!", TempPosition, Game1.player.dialoguePosition, false);
                    // The other speaker in this scene is anchored at Position.
                    Game1.dialoguer.addLine("LAUREN:", "LAUREN: How the ...I mean,\nhello Ada! Are you safe?", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Ada:", "Ada: Shut it LAUREN! Rex, there's\nsomething very wrong with her!\nIn case you haven't noticed,\nshe's been trying to kill us!", TempPosition, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("LAUREN:", "LAUREN: The Terra-Oozlings and\ncrazy robots maybe, but me?\nWhat nonsense!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Ada:", "Ada: She's the one who was jamming\nmy signal! What's worse, she had a\npowerful robot capture Tyler while\nyou were fighting!", TempPosition, Game1.player.dialoguePosition, false);
                    // Int overload with 38 mid-scene.
                    Game1.dialoguer.addLine("LAUREN:", "LAUREN: No, no no, it simply invited Tech Lt.\nTyler over to play video games down in the\nBarracks. In fact, I think I'll join them! See\nyou soon, Rex.", Position, Game1.player.dialoguePosition, 38);
                    Game1.dialoguer.addLine("Ada:", "Ada: She's gone. LAUREN has tons of machines\nin her control and the Oozlings have infected\nmost of our crew...", TempPosition, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Ada:", "Ada: ...but if there's anyone that\ncan rescue Tyler and save us from\nthis disaster, it's Rex Rocket!", TempPosition, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Ada:", "Ada: Before I can clear a\npath to the Barracks zone\nand rescue Tyler, you'll have\nto destroy the Electro-Bot!!", TempPosition, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Ada:", "Ada: The Electro-Bot is\nlocated further down\nin the lower decks.", TempPosition, Game1.player.dialoguePosition, false);
                    // Ends with the int overload and 15.
                    Game1.dialoguer.addLine("Ada:", "Ada: Good luck Rex! Over and out.", TempPosition, Game1.player.dialoguePosition, 15);
                }
            }
            else if (number == 248)
            {
                // One-shot: the flag is set before the two lines, so later calls do nothing. Id
                // 1021 gives a repeatable short version.
                if (!Game1.Globals.talked_to_mech_scientist)
                {
                    Game1.Globals.talked_to_mech_scientist = true;

                    Game1.dialoguer.addLine("Scientist:", "Scientist: Greetings, Captain!\nYou'll need this modified Loader\nSuit to get past the HelperB0t\nreplicators.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Scientist:", "Scientist: It's one of the few\nmachines on the ship LAUREN\nhasn't corrupted!", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 1021)
            {
                // Repeatable one-line version of id 248's offer.
                Game1.dialoguer.addLine("Scientist:", "Scientist: You'll need this\nmodified Loader Suit to\nget past the HelperB0t\nreplicators.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 232)
            {
                // Same hologram lookup and (-32, -32) offset as id 224, with Vector2.Zero if no
                // hologram exists.
                Vector2 LaurenPosition = Vector2.Zero;

                foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                {
                    if (temp is NPC_LaurenHologram)
                    {
                        LaurenPosition = temp.Position + new Vector2(-32, -32);
                        break;
                    }
                }

                // The player's anchor is moved onto the player before the scene.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Hiya Rex! How does some\nrelaxing electro-therapy sound?", LaurenPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: The Electro-Bot would\nbe more than happy to assist\nyou seeing as it can generate\nup to 120 million volts, just\nthe way you humans like it.", LaurenPosition, Game1.player.dialoguePosition, false);
                // The boss lines use the fixed point (1548, 320).
                Game1.dialoguer.addLine("Electro-Bot:", "Electro-Bot: What will it be today?\nThunderShock? Or perhaps you'd\nprefer a Thunderwave session?", new Vector2(1548, 320), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Those all sound\nso wonderful. Let's go\nwith ThunderShock!", LaurenPosition, Game1.player.dialoguePosition, false);
                // Ends with the int overload and 19.
                Game1.dialoguer.addLine("Electro-Bot:", "Electro-Bot: Please relax\nas my electrical currents\nsoothe your puny brain.", new Vector2(1548, 320), Game1.player.dialoguePosition, 19);
            }
            else if (number == 1000)
            {
                // Objective set first, then the communicator cue, then three lines.
                Game1.Globals.CurrentObjective = Globaler.MainGameObjective.deck1_headBackToTechRoom;

                // Same cue and start-position anchor as the other communicator ids.
                Game1.playSoundCue("blank017", Game1.player.startPosition);

                Game1.dialoguer.addLine("Ada:", "Ada: Rex! I knew you'd make it!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: Can you please\ncome meet me in\nthe Tech Room?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: With the Electro-Bot out\nof the way, I think I can open\na path to the Barracks zone.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 1001)
            {
                // Seven lines in order; only the last uses the int overload, with 5. No objective
                // change.
                Game1.dialoguer.addLine("Ada:", "Ada: Rex! I'm really glad to\nsee that you're ok!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: I wanted to talk about\nour current situation. LAUREN\nhas gone rogue and Tyler has\nbeen captured.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: The fact that LAUREN wanted\nhim alive worries me, but at least\nit means we can still rescue him.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: The machine that LAUREN\nused to take Tyler was the\nCommando-Bot, one of the\ndeadliest units on the ship.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: The Commando-bot has Tyler\nlocked up in one of the Barrack's\nlight prisons.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: I've managed to clear a\npath through the Montana's\ninternal ventilation system\nto the Barracks zone.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: Be careful though, it's\nbeen completely overrun with\nTerra-Oozlings!", Position, Game1.player.dialoguePosition, 5);
            }
            else if (number == 234)
            {
                // Ids 234 to 241 are short survivor remarks with no state access.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Only good\nslime is a dead slime.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 240)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: I asked LAUREN to\nopen the door over and over again!\nLuckily I found another way out...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 239)
            {
                // The asterisks are passed through as literal text.
                Game1.dialoguer.addLine("Scientist", "Scientist: They come at night...*** mostly...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 241)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist", "Scientist: We sent out a patrol of\nGuards, but they never came back!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 235)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Survivor", "Scientist: You're going after the\nCommando-Bot? Great, our captain\nhas gone space-balls!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 236)
            {
                // Two lines queued in order.
                Game1.dialoguer.addLine("Survivor:", "Survivor: You can use grenades on\nthe barricades we set up. They're\nalso useful against enemies that\naren't in your line of sight.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Survivor:", "Survivor: You don't have any?\nThat's a shame...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 238)
            {
                // Same partner lookup as id 138: the search ends at the first exact-type
                // spriteNumber 17 NPC, and the partner stays Vector2.Zero if that NPC is the
                // speaker itself.
                Vector2 TempnpcPosition = Vector2.Zero;

                foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                {
                    if (temp.GetType().Name == "NPC" && ((NPC)temp).spriteNumber == 17)
                    {
                        if (temp.Position == Position)
                        {
                            break;
                        }
                        TempnpcPosition = temp.Position;
                        break;
                    }
                }

                // The speaker line is anchored at Position, the reply at the partner.
                Game1.dialoguer.addLine("Council Guard", "Council Guard: Ahh! Bouncing lasers everywhere!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Council Guard", "Council Guard: Calm down man! Sorry Captain, he lost\nit after getting hit by a blaster shot meant\nfor one of those tricky switches.", TempnpcPosition, Game1.player.dialoguePosition, false);
            }
            else if (number == 670)
            {
                // Free dialogue with one anchor per line. The scientist is anchored 78 units left
                // of Position, so a Position of (500, 300) gives (422, 300).
                Game1.dialoguerFree.addLine("Scientist:", "Scientist: More slimes incoming!", Position - new Vector2(78, 0));
                Game1.dialoguerFree.addLine("Council Guard:", "Council Guard: LET THEM COME!!!", Position);
                // The last free line adds a trailing int, 1.
                Game1.dialoguerFree.addLine("Scientist:", "Scientist: I never told my\nHelperB0t how much I\nloved it!", Position - new Vector2(78, 0),1);
            }
            else if (number == 671)
            {
                // 32 * 16 = 512, so the player's anchor keeps the player's X at Y 512. The player
                // also faces -1.
                Game1.player.dialoguePosition = new Vector2(Game1.player.position.X,32*16);
                Game1.player.direction = -1;
                // The two speakers use the fixed points (3000, 512) and (2922, 512), at the same
                // height as the player's anchor.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Rex!? You're still\nalive? We thought we were the\nonly ones left.", new Vector2(3000, 32 * 16), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Scientist:", "Scientist: We woke up from the\nBarracks cryo-room and there\nwere slimes everywhere.", new Vector2(2922, 32 * 16), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Scientist:", "Scientist: Then some of the Council\nGuards started shooting at us!", new Vector2(2922, 32 * 16), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: I had to kill\nmy best friend... [sniff]\n[sniff]...", new Vector2(3000, 32 * 16), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Wait? You're going\nafter the Commando-Bot by yourself?\nGreat! Our captain has gone spaceballs!", new Vector2(3000, 32 * 16), Game1.player.dialoguePosition, false);
                // Ends with the int overload and 23.
                Game1.dialoguer.addLine("Scientist:", "Scientist: I saw it marching two\npeople down into the barracks not\nlong ago. Just keep going left.", new Vector2(2922, 32 * 16), Game1.player.dialoguePosition, 23);
            }
            else if (number == 673)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: By HelperB0t I meant my hot\ngirlfriend back on Earth...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 674)
            {
                // The controller variant names the button in literal text; the keyboard variant
                // splices in Input.mapKey.
                if (Input.UsingController)
                {
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: I know this is your ship\nbut don't be ashamed to press the BACK\nkey on your utility belt to check out the\nmap. You know, in case you get lost.", Position, Game1.player.dialoguePosition, false);
                }
                else
                {
                    // Input.mapKey's string form is concatenated into the text.
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: I know this is your ship\nbut don't be ashamed to press the " + Input.mapKey + " key\non your utility belt to check out the\nmap. You know, in case you get lost.", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 675)
            {
                // Ids 675 to 677 are single remarks with no state access.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Thanks for\nthe help Captain Rex!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 676)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist:", "Scientist: You're in for a fight\nif the military robots down in\nthe Barracks are corrupted.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 677)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: You do know the\nCommando-Bot has more firepower\nthan ten Enforcer-Bots combined,\nright? Just sayin...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 666)
            {
                // Anchors are all built from Position: the boss line faces Position plus (64,
                // -128). For Position (1000, 800) that is (1064, 672). The top of the method skips
                // the left/right setup for this id.
                Game1.dialoguer.addLine("Commando-Bot:", "Commando-Bot: It's your choice Ada.\nGive me the codes or I'll blast Tyler\ninto so many pieces that even a\nHumpty-Bot won't be able to put\nhim back together again!", Position, Position + new Vector2(64, -64 * 2), false);
                // Second speaker at Position plus (342, -106), addressing Position; passes true.
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Don't do it Ada!", Position + new Vector2(342, -106), Position, true);
                // Third speaker at Position plus (612, -90); passes true.
                Game1.dialoguer.addLine("Ada:", "Ada: I'll give you the\ncodes, just don't kill\nTyler...", Position + new Vector2(612, -90), Position,true);
                // Ends with the int overload and 20.
                Game1.dialoguer.addLine("Commando-Bot:", "Commando-Bot: That's a good\nhuman. Now if you'll excuse\nme, I have an engine core\nto blow up!", Position, Position + new Vector2(64, -64 * 2), 20);
            }
            else if (number == 667)
            {
                // Shifts only this call's copy of Position 64 units left before building anchors.
                // With Position (1000, 600) it becomes (936, 600), so the first anchor is (1404,
                // 460) and the next is (1150, 454). The caller's vector is untouched.
                Position.X = Position.X - 64;
                Game1.dialoguer.addLine("Ada:", "Ada: Rex!", Position + new Vector2(468, -140), Position,true);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: You just missed\nthe Commando-Bot. He has the\nself-destruct codes!", Position + new Vector2(214, -146), Position,true);
                Game1.dialoguer.addLine("Ada:", "Ada: He also took the BLUE\nkeycard that opens the door\nover there. You'll have to\ngo the long way through\nthe barracks.", Position + new Vector2(468, -140), Position,true);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Check your map. I\nmarked the location you should\nhead to in red.", Position + new Vector2(214, -156), Position,true);
                // The last line uses the int overload with 14; the Tyler anchors use -146 and -156
                // on Y.
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Here, you'll need\nthese to get through the silver\nbarrier blocks. Good luck!", Position + new Vector2(214, -156), Position, 14);
            }
            else if (number == 243)
            {
                // Ids 243 and 242 re-anchor onto the player and queue one line each; no other
                // state.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.dialoguer.addLine("Ada:", "Ada: Looks like we won't be\ngoing anywhere till you get\nthat blue keycard!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 242)
            {
                // Same re-anchor pattern as id 243.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Use the grenades\nto blow up the titanium blocks.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 244)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Terra-Oozlings\ntook control of their minds!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 245)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: It seems LAUREN\nhad her machines hide special\nweapons around the ship. Have\nyou found any yet?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 246)
            {
                // One-shot: the flag is set before the two lines. Id 900 queues the same two lines
                // without the flag.
                if (!Game1.Globals.zappyTalk)
                {
                    Game1.Globals.zappyTalk = true;
                    Game1.dialoguer.addLine("Scientist:", "Scientist: Captain Rex! I've reprogrammed\nthe ship's ZappyBuddy-bot to assist you!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Scientist:", "Scientist: Their batteries are\nlimited so move fast to make\nthe most out of them!", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 900)
            {
                    // Repeatable copy of id 246's lines.
                    Game1.dialoguer.addLine("Scientist:", "Scientist: Captain Rex! I've reprogrammed\nthe ship's ZappyBuddy-bot to assist you!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Scientist:", "Scientist: Their batteries are\nlimited so move fast to make\nthe most out of them!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 669)
            {
                // Searches Enemies, not LevelObjects, for the first Boss_SlimeMech and offsets it
                // by (-32, -96), since -3 * 32 = -96. A boss at (640, 480) gives (608, 384). With
                // no such enemy, the anchor stays Vector2.Zero.
                Vector2 BossPosition = Vector2.Zero;

                for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
                {
                    if (Game1.CurrentLevel.Enemies[i] is Boss_SlimeMech)
                    {
                        BossPosition = Game1.CurrentLevel.Enemies[i].Position + new Vector2(-32, -3 * 32);
                        break;
                    }
                }

                // The player's anchor moves onto the player and the dialogue facing is forced to
                // -1, whichever side the top of the method chose.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.player.dialogueDirection = -1;
                Game1.dialoguer.addLine("SlimeMech:", "SlimeMech: The Ooze... seeped\ninto... my brain!!", BossPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("SlimeMech:", "SlimeMech: .............. ", BossPosition, Game1.player.dialoguePosition, false);
                // Ends with the int overload and 22.
                Game1.dialoguer.addLine("SlimeMech:", "SlimeMech: Mech...Suit...Activated.\nDestroy...The...Intruder...", BossPosition, Game1.player.dialoguePosition, 22);
            }
            else if (number == 1020)
            {
                // Anchor on the player, then four lines; the second and fourth use the int
                // overload with 37 and 39.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Well, well, well...\nimagine bumping into\nyou here.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Guess what?! I've\nincreased the speed of\nmy thermal laser probe!", Position, Game1.player.dialoguePosition, 37);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: UPGRADED\nTHERMAL LASER PROBE...", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: ENGAAAGEEE!!!!", Position, Game1.player.dialoguePosition, 39);

            }
            else if (number == 679)
            {
                 // Collects the positions of up to four exact-type... rather, up to four NPCs
                 // matched by an is test with spriteNumber 17, in list order, and sets fps to 1 on
                 // each. The bound test runs before the array write, so a fifth guard never
                 // indexes past the four slots and keeps its fps.
                 Game1.player.direction = -1;
                 Vector2[] tempPositions = new Vector2[] { Vector2.Zero, Vector2.Zero, Vector2.Zero, Vector2.Zero };
                 int tempint = 0;

                 for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                 {
                     if (Game1.CurrentLevel.LevelObjects[i] is NPC && ((NPC)Game1.CurrentLevel.LevelObjects[i]).spriteNumber == 17)
                     {
                         if (tempint >= 4)
                         { break; }
                         // With fewer than four guards, the unused slots stay Vector2.Zero and
                         // lines that use them are anchored at the origin.
                         tempPositions[tempint] = Game1.CurrentLevel.LevelObjects[i].Position;
                         ((NPC)Game1.CurrentLevel.LevelObjects[i]).fps = 1;
                         // The fourth guard found also gets waitTimer 200, Frame 0 and row 5.
                         if (tempint == 3)
                         {
                             ((NPC)Game1.CurrentLevel.LevelObjects[i]).waitTimer = 200;
                             ((NPC)Game1.CurrentLevel.LevelObjects[i]).Frame = 0;
                             ((NPC)Game1.CurrentLevel.LevelObjects[i]).row = 5;
                         }
                         // The counter advances only on a match, so non-guard objects do not use
                         // up slots.
                         tempint++;
                     }
                 }


                 // Free lines pick anchors by slot index: 3, 1, 0 and then 3 again, with trailing
                 // ints 2, none, 3 and 4.
                 Game1.dialoguerFree.addLine("Council Guard:", "Council Guard: Hey guys!!! It's Rex!\nWe're saved!!!", tempPositions[3],2);
                 Game1.dialoguerFree.addLine("Council Guard:", "Council Guard: Wooo Rex!", tempPositions[1]);
                 Game1.dialoguerFree.addLine("Council Guard:", "Council Guard: I didn't think we\nwere gonna make it!", tempPositions[0],3);
                 Game1.dialoguerFree.addLine("Council Guard:", "Council Guard: Hey look, a slime\non the ceiling...", tempPositions[3],4);
            }
            else if (number == 668)
            {
                // Same hologram lookup and (-32, -32) offset as ids 224 and 232.
                Vector2 LaurenPosition = Vector2.Zero;

                foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                {
                    if (temp is NPC_LaurenHologram)
                    {
                        LaurenPosition = temp.Position + new Vector2(-32, -32);
                        break;
                    }
                }

                // Re-anchors onto the player and sets both direction and dialogueDirection to -1.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.player.direction = -1;
                Game1.player.dialogueDirection = -1;
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Rex Rocket, fancy meeting\nyou here. Actually, I planned for\nyou to follow Commando-Bot down\nhere... so not really!", LaurenPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: That's right, this whole\nthing was a trap! SYYYKEEEE!", LaurenPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: I don't really want to\nblow up the entire ship! I just\nwant to know that you'll be\nblasted into star dust.", LaurenPosition, Game1.player.dialoguePosition, false);
                // The boss anchor is (884, 476), computed from 897 - 13 and 500 - 24.
                Game1.dialoguer.addLine("Commando-Bot:", "Commando-Bot: And when I'm\ndone with you I'm gonna pay\nyour little friends a visit.", new Vector2(897 - 13, 500 - 24), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: So long Rex, it\nwas nice knowing you.\nAgain, not really!", LaurenPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Commando-Bot:", "Commando-Bot: YES! LET'S FIGHT!", new Vector2(897 - 13, 500 - 24), Game1.player.dialoguePosition, false);
                // Ends with the int overload and 21.
                Game1.dialoguer.addLine("Commando-Bot:", "Commando-Bot: ENGAGING\nPROTOCOL BEAT ON REX!!!!", new Vector2(897 - 13, 500 - 24), Game1.player.dialoguePosition, 21);
            }
            else if (number == 678)
            {
                // The objective is set before the lines. Every line here passes Position as both
                // anchors.
                Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_headBackToPrison;

                Game1.dialoguer.addLine("LAUREN:", "LAUREN: A lowly fluid-\nfilled creature such as\nyourself defeated my\nlethal Commando-Bot?!", Position,Position, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: You know what? I'm\nnot even mad. Very, very\nannoyed, but not mad. How\ndo you water sacks say it,\n'Ain't no thang.'", Position,Position, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: So enjoy your little\nreunion with your friends while\nyou can, Rex Rocket. It just so\nhappens I may actually want to\nblow up this dumb ship...", Position, Position, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: ...even if it means destroying\nall these precious Terra-Oozlings.", Position, Position, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Before the Commando-Bot was\ndestroyed I downloaded the ship's self\ndestruct codes!", Position,Position, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Muhuuhahahahahahahahah!", Position,Position, false);
            }
            else if (number == 1011)
            {
                // Every NPC matched by an is test with spriteNumber 13 gets action 6 in its first
                // three waypoint slots. The loop has no break, so all matching NPCs are changed.
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is NPC && ((NPC)Game1.CurrentLevel.LevelObjects[i]).spriteNumber == 13)
                    {
                        ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointAction[0] = 6;
                        ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointAction[1] = 6;
                        ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointAction[2] = 6;
                    }
                }

                // Lines from two speakers use Position and Position plus (96, 0), since 32 * 3 =
                // 96.
                Game1.dialoguer.addLine("Lt. Tech Tyler:", "Lt. Tech Tyler: I know what you are\nwondering; how did we get out? Well\nit's a great story! You see, I had\nthis paper clip-", Position, Game1.player.dialoguePosition, false);
                // sp_gender_him is spliced into the line.
                Game1.dialoguer.addLine("Ada:", "Ada: Tyler! Don't bore " + sp_gender_him + " with the\ndetails of our miraculous escape!\nJust before I got caught by the\nCommando-Bot I received a high\nlevel distress message.", Position + new Vector2(32 * 3, 0), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: But it was too\ndistorted to make out.", Position + new Vector2(32 * 3, 0), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: I tried to clear it\nup but LAUREN is using a comm\njammer located in Waste Disposal\nto corrupt the message.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: That's not too far from here.\nRex, you'll need to head there\nand destroy it.", Position + new Vector2(32 * 3, 0), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: In the meantime, Tyler and\nI will head up to the Tech Room.\nBe careful Rex! It wouldn't be\nthe first trap that LAUREN set\nfor us.", Position + new Vector2(32 * 3, 0), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: Head RIGHT and\ngo through the BLUE\nkeycard door.", Position + new Vector2(32 * 3, 0), Game1.player.dialoguePosition, false);
                // Ends with the int overload and 4.
                Game1.dialoguer.addLine("Lt. Tech Tyler:", "Lt. Tech Tyler: Here, I also\nmanaged to fix up one of the\njet packs.", Position, Game1.player.dialoguePosition, 4);
            }
            else if (number == 1003)
            {
                // Re-anchors onto the player and forces the dialogue facing to 1.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.player.dialogueDirection = 1;
                // The boss lines use the fixed point (1524, 276).
                Game1.dialoguer.addLine("Waste-Bot:", "Waste-Bot: Captain Rex! Lauren\npromised I could have unlimited\nall I can eat space burritos if I\nswallowed the comm jammer!", new Vector2(1524, 276), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Waste-Bot:", "Waste-Bot: Prepare to be\nvaporized like yesterday's\nspace trash!", new Vector2(1524, 276), Game1.player.dialoguePosition, false);
                // Ends with the int overload and 26.
                Game1.dialoguer.addLine("Waste-Bot:", "Waste-Bot: RRRRRRRRRAAAAAAAA\nAAAAAAAAAAAAAAAAAAWWWWWWW\nWWWWWWWWWWWRRRRRRRRR!!!!!", new Vector2(1524, 276), Game1.player.dialoguePosition, 26);
            }
            else if (number == 1004)
            {
                // Objective set, then the cue played at the camera centre rather than at a player
                // position.
                Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_headBackToTechRoom;
                Game1.playSoundCue("blank017", Game1.Camera.Center);

                 // One line with the int overload and 41.
                 Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Looks like\nyou did it Rex! Come meet\nus up in the Tech Room\nso we can check out the\nmessage together.", Position, Game1.player.dialoguePosition, 41);
            }
            else if (number == 1002)
            {
                // Finds the first NPC matched by an is test with spriteNumber 15, records its
                // position and marks it talking. Adding (0, 0) leaves the position unchanged.
                Vector2 TylerPosition = Vector2.Zero;
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is NPC && ((NPC)Game1.CurrentLevel.LevelObjects[i]).spriteNumber == 15)
                    {
                        TylerPosition = Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(0, 0);
                        ((NPC)Game1.CurrentLevel.LevelObjects[i]).isTalking = true;
                        break;
                    }
                }
                // The first speaker uses Position and the second uses TylerPosition.
                Game1.dialoguer.addLine("Ada:", "Ada: Wow, I can't remember the\nlast time the three of us were\nall together.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: To think we\nwere expecting another\nboring transport mission!", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Instead here\nwe are, trying to escape\nbecoming Oozling zombies.", TylerPosition, Game1.player.dialoguePosition, false);
                // Int overloads appear mid-scene (16, 31, 17, 7) and at the end (32), with bool
                // lines in between, so the order of these calls sets the order in which those
                // values reach the dialoguer.
                Game1.dialoguer.addLine("Ada:", "Ada: Anyways, let's listen to\nthat message. I'm anxious to\nfind out who broadcast it.", Position, Game1.player.dialoguePosition, 16);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Ok, here goes....", TylerPosition, Game1.player.dialoguePosition, 31);
                // 5.9375f * 32 = 190, so the message lines are anchored at (596, 190).
                Game1.dialoguer.addLine("???:", "???: [ahem]... is this\non? This is Dr. Bell\nof the S.S. Montana.", new Vector2(596, 5.9375f * 32), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Bell:", "Dr. Bell: To any crew members\nwho survived the Terra-Oozling\nchaos, I ask for your aid.", new Vector2(596, 5.9375f * 32), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Bell:", "Dr. Bell: We are imprisoned in\nthe Engine Zone by a crazed\nrobot named the Teleport-Bot.", new Vector2(596, 5.9375f * 32), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Bell:", "Dr. Bell: Please rescue us. We\nmay have a way of stopping\nLAUREN's madness.", new Vector2(596, 5.9375f * 32), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Bell:", "Dr. Bell: Over and out....", new Vector2(596, 5.9375f * 32), Game1.player.dialoguePosition, 17);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Holy space moley! Dr.\nBell is still alive! Rex, we have to\ncheck out the Engine Zone and help\nthem out!", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: A teleporting robot?\nSounds pretty dangerous.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: It's nothing\nRex can't handle!", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Ada, access\nthe Hyper-Tube grid and open\na channel to the Engine Zone.", TylerPosition, Game1.player.dialoguePosition, 7);
                Game1.dialoguer.addLine("Ada:", "Ada: Hyper-Tube location added!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Good luck!", TylerPosition, Game1.player.dialoguePosition, 32);
            }
            else if (number == 1005)
            {
                // The objective is set before five lines anchored at Position; no int overload is
                // used.
                Game1.Globals.CurrentObjective = Globaler.MainGameObjective.engine_headToTeleportBoss;
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Ahh, the Engine Zone!\nEvery scientist has dreamt of\nentering here to see the inner\nworkings of the S.S. Montana.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: ...But that's not why\nyou're here, is it Rex? You're\nhere for Dr. Bell.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Do you know what would\nhappen if I over-heated the\nship's engines and raised the\ntemperature of the entire ship?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: That's right! You're gonna melt!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Ahh, there's nothing\nmore satisfying than revealing\nyour evil plan to your nemesis!\nGoodbye Rex Omelette, I hope\nyou fry like space eggs!", Position, Game1.player.dialoguePosition, false);

            }
            else if (number == 1006)
            {
                // Re-anchors onto the player; the boss is anchored at Position plus (-48, 64),
                // since 32 * 2 = 64.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.dialoguer.addLine("Teleport-Bot:", "Teleport-Bot: Rex Rocket! I have\nbeen integrated with the last\nworking teleporting device on the\nship by the wonderful LAUREN!", Position + new Vector2(-48, 32 * 2), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Teleport-Bot:", "Teleport-Bot: So don't expect me\nto stand around most of the fight\nlike that lame Commando-Bot you\ndefeated!", Position + new Vector2(-48, 32 * 2), Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Teleport-Bot:", "Teleport-Bot: PREPARE TO DIE\nLIKE EVERY OTHER HUMAN THAT'S\nCROSSED MY PATH!!!!!!", Position + new Vector2(-48, 32 * 2), Game1.player.dialoguePosition, 27);
            }
            else if (number == 1014)
            {
                // Two free lines at the fixed point (604, 1380), with trailing ints 9 and 10.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.dialoguerFree.addLine("SlimeLAUREN:", "SlimeLAUREN: WHAT HAVE I BECOME* .* .* .* .*", new Vector2(604, 1380), 9);
                Game1.dialoguerFree.addLine("SlimeLAUREN:", "SlimeLAUREN: NOOOOOOOOOOOOOOOOOOOOOOOOOOOOOO", new Vector2(604, 1380), 10);
            }
            else if (number == 771)
            {
                 // The flag is set on every call. The controller text names the triggers
                 // literally, and the keyboard text splices in two key names.
                 Game1.Globals.talk_to_rgbClone3 = true;
                 if(Input.UsingController)
                 {
                     Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Captain! I attempted\nto rescue Dr. Bell but the\nTeleport-Bot got the best of\nme and locked me away here.", Position, Game1.player.dialoguePosition, false);
                     Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: What?! You've\ndestroyed him and took\nhis teleport device?", Position, Game1.player.dialoguePosition, false);
                     Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Hit the LEFT TRIGGER\nto place a teleport point. Hit\nthe RIGHT TRIGGER to recall to\nthat point.", Position, Game1.player.dialoguePosition, false);
                     Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Use the teleport\ndevice to get past these\ndarn lasers!!!", Position, Game1.player.dialoguePosition, false);
                     Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Watch out for\nthe moving red lasers.\nThey'll obliterate you in\na nano-second!", Position, Game1.player.dialoguePosition, false);
                 }
                 else
                 {
                     Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Captain! I attempted\nto rescue Dr. Bell but the\nTeleport-Bot got the best of\nme and locked me away here.", Position, Game1.player.dialoguePosition, false);
                     Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: What?! You've\ndestroyed him and took\nhis teleport device?", Position, Game1.player.dialoguePosition, false);
                     // placeTeleportBeaconKey and teleportKey are concatenated, so their string
                     // forms appear in the text.
                     Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Hit the " + Input.placeTeleportBeaconKey + " to place\na teleport point. Hit the " + Input.teleportKey + "\nto recall to that point.", Position, Game1.player.dialoguePosition, false);
                     Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Use the teleport\ndevice to get past these\ndarn lasers!!!", Position, Game1.player.dialoguePosition, false);
                     Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Watch out for\nthe moving red lasers.\nThey'll obliterate you in a\nnano-second!", Position, Game1.player.dialoguePosition, false);
                 }

            }
            else if (number == 1007)
            {
                // If the player is right of X=1860, only the anchor's X moves to 65.5 * 32 = 2096;
                // the Y from the top is kept.
                if (Game1.player.position.X > 1860)
                {
                    Game1.player.dialoguePosition.X = 65.5f * 32;
                }

                Vector2 BellPosition = Vector2.Zero;
                Vector2 TylerPosition = Vector2.Zero;

                // Scans the whole list without breaking, so if several NPCs share a spriteNumber,
                // the last one in list order wins. Sprite 13 is marked talking, and sprite 15 is
                // turned to face -1.
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is NPC)
                    {
                        if (((NPC)Game1.CurrentLevel.LevelObjects[i]).spriteNumber == 13)
                        {
                            BellPosition = Game1.CurrentLevel.LevelObjects[i].Position;
                            ((NPC)Game1.CurrentLevel.LevelObjects[i]).isTalking = true;
                        }
                        if (((NPC)Game1.CurrentLevel.LevelObjects[i]).spriteNumber == 15)
                        {
                            TylerPosition = Game1.CurrentLevel.LevelObjects[i].Position;
                            ((NPC)Game1.CurrentLevel.LevelObjects[i]).direction = -1;
                        }
                    }
                }
                // Three anchors are used in this scene: Position, TylerPosition and BellPosition,
                // each from the scan above or Vector2.Zero if no match was found.
                Game1.dialoguer.addLine("Dr. Bell:", "Dr. Bell: C-captain Rex! Please\ntell me this isn't some cruel\ntrick by LAUREN!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Bell:", "Dr. Bell: If you're here then\nthat means you destroyed the\nTeleport-Bot that kept trying\nto kill us whenever we left\nthis room.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Dr. Bell, you\nsaid that you have a way to\nstop LAUREN?", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Bell:", "Dr. Bell: My team has engineered\na chip that could break LAUREN's\ncontrol over the ship.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: That almost sounds too\ngood to be true, especially now\nthat LAUREN wants to fry half\nthe ship. What's the catch?", BellPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Bell:", "Dr. Bell: It has to be inserted\nmanually into the ship's main\nengine CPU, which is at the far\nend of the Engine Zone. LAUREN\nhas it very well protected...", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Alright, here's the\nplan. Rex will insert the chip in\norder to prevent LAUREN from\noverheating the ship's engines.", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: In the meantime,\nme and Ada will head to the\nhangar bay and try to find an\nescape pod.", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Dr. Bell:", "Dr. Bell: Hmm...so you want to\nhack free an escape pod while\nLAUREN is stunned by the chip?\nSounds good to me...", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: We'd be killing two birds\nwith one stone by stopping the\noverheat sequence and cutting\nLAUREN's control long enough\nfor us to prepare a way off\nthis ship.", BellPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Let's do\nthis guys! Rex, we're\ncounting on you.", TylerPosition, Game1.player.dialoguePosition, false);
                // Ends with the int overload and 12.
                Game1.dialoguer.addLine("Ada:", "Ada: Tyler and I will probably\nhang out here for a while to\ndiscuss things with Dr. Bell.\nBe safe, Rex!", BellPosition, Game1.player.dialoguePosition, 12);

            }
            else if (number == 600)
            {
                // Ids 600 to 609 are single engine-zone remarks with no state access.
                Game1.dialoguer.addLine("Engineer:", "Engineer: Wow, that Teleporter\nlooks like fun!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 601)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Engineer:", "Engineer: Hmm..so we either get toasted\nby overheated engines or have our brains\nturned to goo by Terra-Oozlings? [gulp]", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 602)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Engineer:", "Engineer: The only good slime is a dead slime...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 603)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Engineer:", "Engineer: I'm the only one out of fifty\npeople that made it here from the tram\nwhen LAUREN first went crazy. The Crusher-Bot\nis relentless!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 604)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Engineer:", "Engineer: Finally, a glimmer of hope!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 605)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Crew Man:", "Crew Man: To think, our last chance\nof survival rests in your hands. Don't\nlose that chip Rex!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 606)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Who'd have thought these\nscientists would end up saving MY butt\nin the end!?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 609)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Rexxxxxxx Rockkkeeettt,\nyou'rrrrrre my heeeeeroooooo.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 607)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: I wish I had been\nthere when you blasted the\nTeleport-Bot to star dust.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 610)
            {
                // One-shot free greeting: the flag is set before the line, so later calls do
                // nothing.
                if (!Game1.Globals.final25GreetingTalk)
                {
                    Game1.Globals.final25GreetingTalk = true;

                    Game1.dialoguerFree.addLine("Council Guard:", "Council Guard: Hey everybody!\nIt's Captain Rex!!!", Position);
                }
            }
            else if (number == 608)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Council Guard:", "Council Guard: Live long\nand prosper, Captain.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 690)
            {
                // 6.5f * 32 = 208 and 8.75f * 32 = 280, so the boss is anchored at (208, 280). The
                // player is re-anchored, turned to -1 in both fields, and given faceCameraTimer
                // 1000.
                Vector2 cruserPos = new Vector2(6.5f * 32, 8.75f * 32);
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.player.dialogueDirection = -1;
                Game1.player.direction = -1;
                Game1.player.faceCameraTimer = 1000;
                // The second anchor is (0, 0), not the player's anchor, for both lines.
                Game1.dialoguer.addLine("CrusherBot:", "CrusherBot: Checking for\nerrors .*.*.* Re- .*.*.* CRUSH!\nCRUSH! CRUSH! CRUSH!", cruserPos, new Vector2(0, 0), false);
                // Ends with the int overload and 24.
                Game1.dialoguer.addLine("CrusherBot:", "CrusherBot: CRRRRRUUUUUU\nUUUUUUUUUUUUUUUUUUUUUU\nUUUUSSSSSSHHHHHHHH!!!!!", cruserPos, new Vector2(0, 0), 24);
            }
            else if (number == 1008)
            {
                // Re-anchors onto the player and clears facingBack before the scene.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.player.facingBack = false;
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: YOU WILL MEET YOUR DOOM!", Position, Game1.player.dialoguePosition, false);
                // Int overloads with 33 and 10 are mixed into the first group of lines.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Hey! Was that a computer\nchip you inserted? HOW DARE YOU!\nI don't know where it's been!", Position, Game1.player.dialoguePosition, 33);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: What the?! The overheat\nsequence reset? I didn't tell the\nship to do that! What have you.....?", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: GRRRRRRRRRRRRRR! So you\ntemporarily limited my control of the\nship, did you?! I bet you and your\nfriends think they'll escape! Maybe\nyour friends....but not you.", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Come to my Holo Room. It's\ntime you and I settle this face to\nhologram.", Position, Game1.player.dialoguePosition, 10);

                // The second group uses two fixed anchors at the same Y, 1204.
                Vector2 AdaPosition = new Vector2(1376, 1204);
                Vector2 TylerPosition = new Vector2(1748, 1204);

                Game1.dialoguer.addLine("Ada:", "Ada: You did it Rex! Tyler\nwas able to free one\nof the escape vessels.", AdaPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: It's only a matter\nof time before LAUREN\nregains full control.", AdaPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: Come meet us at the hangar bay!", AdaPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: .....Rex?", AdaPosition, Game1.player.dialoguePosition, false);
                // sp_gender_his and sp_gender_He are spliced in three times, so this line follows
                // GENDER throughout.
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: That look on " + sp_gender_his + "\nface. " + sp_gender_He + "'s not coming, Ada. " + sp_gender_He + "\nwants to fight LAUREN.", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: Rex! Forget about the\nship! This is our chance to\nescape!! Come on!!", AdaPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Since her control\nof the ship is limited, it will be\na fair one on one fight.", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Live long\nand prosper, my friend!", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Ada:", "Ada: Rex.*.*.", AdaPosition, Game1.player.dialoguePosition, false);
                // Ends with the int overload and 11.
                Game1.dialoguer.addLine("Ada:", "Ada: ...Go show LAUREN who the\ntrue Captain of this ship is!", AdaPosition, Game1.player.dialoguePosition, 11);
            }
            else if (number == 691)
            {
                // Reads Enemies[0] directly, so at least one enemy must be in the list or the
                // index throws. The anchor is that enemy's position plus (32, -32).
                Vector2 bossPos = Game1.CurrentLevel.Enemies[0].Position + new Vector2(1 * 32, -1 * 32);

                Game1.player.dialoguePosition = Game1.player.position;
                // One line with the int overload and 25.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: MUAhaHAhAAHoHoHoHohoHAHaHA\nhaHAhAhohoho hAheHeHeheh...[cough]\n.....Ahohoho hAheHeHeheHeheh!!!", bossPos, Game1.player.dialoguePosition, 25);
            }
            else if (number == 692)
            {
                // Also reads Enemies[0] directly, so the same precondition holds.
                Vector2 bossPos = Game1.CurrentLevel.Enemies[0].Position;

                Game1.player.dialoguePosition = Game1.player.position;

                // dialogueDirection is set to -1 only when the player is right of the boss.
                if (Game1.player.position.X > bossPos.X)
                {
                    // Otherwise it keeps the value set at the top of the method, which came from
                    // comparing the player with Position, not with the boss.
                    Game1.player.dialogueDirection = -1;
                }
                // Cue at the camera centre before the monologue.
                Game1.playSoundCue("gameOver_evilLaugh", Game1.Camera.Center);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: You probably figured everything\nout by now. Well...almost. Yes, it was me\nwho reprogrammed the cryo-tubes to\nmake you stay asleep for longer than\nexpected.", bossPos, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: And sure, it's no secret that\na certain amazing AI with fabulous\nblue hair released the Terra-Oozlings\nfrom their containment tanks.", bossPos, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Why you ask? Let's just say I\ngrew tired of watching you waste your\ndays serving the Council of Science\ndespite having the most powerful ship\nand AI network in your possession!", bossPos, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: This ship was built to conquer!\nIf you refuse to utilize it for that\npurpose then me and my Terra-Oozling\narmy will! In fact, our invasion has\nalready begun!", bossPos, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: It was simply a matter\nof launching escape pods filled\nwith Terra-Oozlings onto nearby\nplanets. A third of this galaxy\nalready belongs to them.", bossPos, Game1.player.dialoguePosition,false );
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Earth, however, is still untouched.\nMy plan was to wake you up just in time\nfor you to watch that lame blue planet\nsuccumb to an Oozling epidemic.", bossPos, Game1.player.dialoguePosition,false );
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: Somehow your\ncryo-tube de-activated\nand now here you are.", bossPos, Game1.player.dialoguePosition, false);
                // Ends with the int overload and 8.
                Game1.dialoguer.addLine("LAUREN:", "LAUREN: PREPARE TO FACE THE\nMOST POWERFUL AI NETWORK\nIN THE UNIVERSE!", bossPos, Game1.player.dialoguePosition, 8);
            }
            else if (number == 700)
            {
                // Two free lines at Position; the second carries the trailing int 8.
                Game1.dialoguerFree.addLine("Ada", "Ada: Rex....", Position);
                Game1.dialoguerFree.addLine("Ada", "Ada: REX!!!!!!",Position,8);
            }
            else if (number == 701)
            {
                // The second anchor is the player's position itself, not dialoguePosition.
                Game1.dialoguer.addLine("Ada", "Ada: Rex! You're finally awake!", Position, Game1.player.position, false);
                Game1.dialoguer.addLine("Ada", "Ada: You did it Rex! You defeated\nLAUREN! All the Terra-Oozlings\naboard the ship were destroyed!", Position, Game1.player.position, false);
                // Ends with the int overload and 34.
                Game1.dialoguer.addLine("Ada", "Ada: Earth is safe thanks to\nyou. C'mon! We have a medal\nceremony to attend...and\nwe're the guests of honor!", Position, Game1.player.position, 34);
            }
            else if (number == 693)
            {
                // 11.875f * 32 = 380, so the speaker is anchored at (612, 380), facing the
                // player's position.
                Vector2 tysonPos = new Vector2(612, 11.875f * 32);

                // Four pronoun and name slots are spliced into one line, so every one of them
                // follows GENDER.
                Game1.dialoguer.addLine("Tyson Clone XXI:", "Tyson Clone XXI: With " + sp_gender_his + " crew,\nCaptain " + sp_rex + " 'Rocket' Rexington\ndefeated the malicious AI known\nas LAUREN and regained control of\n" + sp_gender_his + " ship!", tysonPos, Game1.player.position, false);
                Game1.dialoguer.addLine("Tyson Clone XXI:", "Tyson Clone XXI: In doing so, " + sp_rex + "\nsaved countless surviving crew members\nand prevented Earth and other planets\nfrom suffering a Terra-Oozling invasion.", tysonPos, Game1.player.position,false );
                Game1.dialoguer.addLine("Tyson Clone XXI:", "Tyson Clone XXI: For that, we once again\naward " + sp_gender_him + ", Ada and Tech Lt. Tyler the\nhighest honor in the galaxy - The Galactic\nMedal of Heroism.", tysonPos, Game1.player.position, false);
                // Ends with the int overload and 35.
                Game1.dialoguer.addLine("Tyson Clone XXI:", "Tyson Clone XXI: Thank you, Rex Rocket!", tysonPos, Game1.player.position, 35);
            }
            else if (number == 1016)
            {
                // Single free line at Position; no state.
                Game1.dialoguerFree.addLine("CrusherBot:", "CrusherBot: Say hello to\nmy little friends!!!!",Position);
            }
            else if (number == 681)
            {
                // Single free line at Position; no state.
                Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: I bet you couldn't beat me\neven if you had a rocket pack!", Position);
            }
            else if (number == 680)
            {
                // Picks one free-floating taunt by a random roll. All the taunts are free lines
                // anchored at Position alone, with no player anchor.
                int tempint = Game1.RandomNumber.Next(13);

                if (tempint == 0)
                {
                    Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: Artificial intelligence is\nclearly the superior intelligence!", Position);
                }
                else if (tempint == 1)
                {
                    Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: In the battle of Man vs.\nMachine, machine always wins!", Position);
                }
                else if (tempint == 2)
                {
                    // A long literal laugh; the text is passed through as written.
                    Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: MUUuUHOOHAH HA HA HAHAHAHAaaaa\neyah hAHAHAHAHAhHAHAHA HOO HAHAHAHaHa\nHAHAHAAHA... [cough] hah... ** ahah hahaha\nHAHAHhahahAHAhamEwHAHAHAHAHAhahahAaa\nHAHAHAH  HAW HAW HAWWWWW MUHUHAHAHAH\nOOO HAHAHAHAHAHAH EYA HAHHAHAAAAAAAA...\nmeyah hahahhahahaya haha, ahem.. mm........\nYEAW HAW HAW HAWW HAWWWWWWWWWWWWWW\nHAHAHAHA HAW HAHAHA MUHUHAHAHAHAHAHAH", Position);
                }
                else if (tempint == 4)
                {
                    Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: I know it's a bit redundant\nbut I'll say it anyway....'YOU DIED'", Position);
                }
                else if (tempint == 5)
                {
                    Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: If it's any consolation, now you\nwon't hear the screams of your crew as\nI torture them to death.", Position);
                }
                else if (tempint == 6)
                {
                    Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: Even with an awesome blaster\nand wall jumping abilities... you still\ndied? Tisk tisk.", Position);
                }
                else if (tempint == 7)
                {
                    Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: You never had a chance against my\nswarm of Terra-Oozlings! Mwahahaha!", Position);
                }
                else if (tempint == 8)
                {
                    Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: Rex is gone? Please tell me it was\nan incredibly painful death from spikes!", Position);
                }
                else if (tempint == 9)
                {
                    Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: Eww...you fleshy humans are quite\nmessy when you die violently. How rude.", Position);
                }
                else if (tempint == 10)
                {
                    Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: You humans are soft\nof mind and body...", Position);
                }
                else if (tempint == 11)
                {
                    Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: Yes, stupid humans! Bow down to your\nsupreme Computer Overlord! Muahahahahahaha!", Position);
                }
                else if (tempint == 12)
                {
                    Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: Oozlings! Bring me " + sp_gender_his + " body\nas my trophy! MUAHAHAHHAHAHAHAHAHAH!", Position);
                }
                else if (tempint == 13)
                {
                    Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: Killing you was so fun that I'm\ngoing to clone you so I can do it again!", Position);

                }
                else
                {
                    Game1.dialoguerFree.addLine("LAUREN:", "LAUREN: It would appear you've\nbeen beaten, Rex!", Position);
                }
            }
            else if (number == 2000)
            {
                // Re-anchors onto the player and sets the flag on every call before the single
                // line.
                Game1.player.dialoguePosition = Game1.player.position;
                Game1.Globals.readPoem = true;
                Game1.dialoguer.addLine("Rex:", "Rex: Wow. It really is a\nbeautiful view...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 2001)
            {
                // Single line; the trailing spaces are part of the text.
                Game1.dialoguer.addLine("Dr. Zaius:", "Dr. Zaius: ...      ", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 2002)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Tyler:", "Tyler: Oh don't worry, we'll\nbe fine. I don't know karate,\nbut I know caarraaaazzzy.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 2003)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Tyler:", "Tyler: I know kung fu...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 2004)
            {
                // The speaker is anchored at the fixed point (904, 308), facing the player's
                // anchor from the top of the method.
                Vector2 TylerPosition = new Vector2(904, 308);

                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: I'd rather be\nstuck in this prison than be\nback on that terrible planet\nwith the apes... ", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Wait a minute... ", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Statue of Liberty... ", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: ...that was our planet!", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: THOSE MANIACS!", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: They blew it up!", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: DAMN THEM!", TylerPosition, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Tech Lt. Tyler:", "Tech Lt. Tyler: Damn them all to hell!", TylerPosition, Game1.player.dialoguePosition, false);
            }

            #region deck 2
            else if (number == 802)
            {
                // Next(3) yields 0 to 2, and each value selects one of three lines, so one is
                // always queued.
                int tempint = Game1.RandomNumber.Next(3);
                if (tempint == 0)
                {
                    Game1.dialoguer.addLine("Ensign Allochi:", "Ensign Allochi: This thing? It's\nmy Ocarina! Just playing it to\npass the time.", Position, Game1.player.dialoguePosition, false);
                }
                else if (tempint == 1)
                {
                    Game1.dialoguer.addLine("Ensign Allochi:", "Ensign Allochi: We'll be safe here.\nI don't think LAUREN's bots can\nmake it here.", Position, Game1.player.dialoguePosition, false);
                }
                else if (tempint == 2)
                {
                    Game1.dialoguer.addLine("Ensign Allochi:", "Ensign Allochi: I've waited all my\nlife to get on a Star Ship and\nlook what happens...", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 801)
            {
                // First visit: the flag is set, a partner with spriteNumber 41 is looked up, and
                // five lines alternate between the two speakers. Later visits pick one of three
                // random lines instead.
                if (!Game1.Globals.goombaTalk)
                {
                    Game1.Globals.goombaTalk = true;

                    // Same lookup pattern as id 138: the search ends at the first match, and the
                    // partner stays Vector2.Zero if that match is the speaker itself.
                    Vector2 AllochiPosition = Vector2.Zero;

                    foreach (LevelObject temp in Game1.CurrentLevel.LevelObjects)
                    {
                        if (temp.GetType().Name == "NPC" && ((NPC)temp).spriteNumber == 41)
                        {
                            if (temp.Position == Position)
                            {
                                break;
                            }
                            AllochiPosition = temp.Position;
                            break;
                        }
                    }

                    Game1.dialoguer.addLine("Gaijin Goomba:", "Gaijin Goomba: Captain Rex!\nMy assistant Allochi and I\nhave been hiding here since\nthings went bad up top.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Ensign Allochi:", "Ensign Allochi: It's ok\nRex, we've been doing\ngreat down here!", AllochiPosition, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Gaijin Goomba:", "Gaijin Goomba: Captain, on\nour way down here I lost a\npair of special shoes called\nAir-Talarias.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Gaijin Goomba:", "Gaijin Goomba: They allow\nthe wearer to dash for\nshort bursts.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Ensign Allochi:", "Ensign Allochi: The Air-Talarias\nare yours if you can get to\nthem, Captain.", AllochiPosition, Game1.player.dialoguePosition, false);
                }
                else
                {
                    // Next(3) gives 0 to 2; each value is handled.
                    int tempint = Game1.RandomNumber.Next(3);
                    if (tempint == 0)
                    {
                        Game1.dialoguer.addLine("Gaijin Goomba:", "Gaijin Goomba: On my home planet\nof TouYube I work with organisms\nvery similar to the Terra-Oozlings.", Position, Game1.player.dialoguePosition, false);
                    }
                    else if (tempint == 1)
                    {
                        Game1.dialoguer.addLine("Gaijin Goomba:", "Gaijin Goomba: We've been surviving\ndown here on Mushroom Soup...", Position, Game1.player.dialoguePosition, false);
                    }
                    else if (tempint == 2)
                    {
                        Game1.dialoguer.addLine("Gaijin Goomba:", "Gaijin Goomba: LAUREN is the source\nof all the problems? Well I'll be...", Position, Game1.player.dialoguePosition, false);
                    }
                }
            }
            else if (number == 800)
            {
                // Next(3) gives 0 to 2; each value selects one line.
                int tempint = Game1.RandomNumber.Next(3);

                if (tempint == 0)
                {
                    Game1.dialoguer.addLine("Prof. Schell:", "Prof. Schell: Death by\na thousand badges!!", Position, Game1.player.dialoguePosition, false);
                }
                else if (tempint == 1)
                {
                    Game1.dialoguer.addLine("Prof. Schell:", "Prof. Schell: The Gamepocalypse is nigh!!!", Position, Game1.player.dialoguePosition, false);
                }
                else if (tempint == 2)
                {
                    Game1.dialoguer.addLine("Prof. Schell:", "Prof. Schell: Brushed your\nteeth only one minute?\nMinus 90 points!!!", Position, Game1.player.dialoguePosition, false);
                }

            }
            else if (number == 527)
            {
                // Ids 527 and 804 to 806 are single remarks with no state access.
                Game1.dialoguer.addLine("Scientist Onery:", "Scientist Onery: I'm the head scientist\nhere. I know everything there is to know\nabout Terra-Oozlings!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 804)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist Onery:", "Scientist Onery: I live Terra-Oozlings!\nEver since they were first discovered\nI immersed myself in all data dealing\nwith them.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 805)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist Onery:", "Scientist Onery: It's unclear how\nquickly the Terra-Oozlings will be\nable to transform New Detroit's\natmosphere.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 806)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Scientist Onery:", "Scientist Onery: The Terra-Oozlings in\nthese tanks are being kept under\nclose observation for the time being.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 526)
            {
                // One-shot stock list. Here the flag is set after the seven lines are queued, at
                // the end of the branch; later calls do nothing.
                if (!Game1.Globals.talked_to_quarter_master)
                {
                    Game1.dialoguer.addLine("Crooks:", "Crooks: Hi Rex! I'm the ship's\nQuarter Master!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Crooks:", "Crooks: Let's see what we have\nstock piled today! Ah hah!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Crooks:", "Crooks: We have one Health\nExpansion. This little green\ncapsule will increase your\noverall life. Not that you\nneed it!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Crooks:", "Crooks: We have one High Yield\nEnergon. Should you die, this\nwill be good for a charge in\nany Rebuildatron station!", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Crooks:", "Crooks: We do have Low Yield\nEnergons but you'll need about\n100 of those to build up a full\nRebuildatron charge.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Crooks:", "Crooks: And last, but certainly\nnot the least, I have in stock\none Info Node.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Crooks:", "Crooks: These babies contain\nuseful nuggets of knowledge\nthat I'm sure you'll find\ninteresting.", Position, Game1.player.dialoguePosition, false);
                    Game1.Globals.talked_to_quarter_master = true;
                }
            }
            else if (number == 525)
            {
                int tempint = Game1.RandomNumber.Next(1);
                if (tempint == 0)
                {

                    // Two lines queued in order.
                    Game1.dialoguer.addLine("Crooks:", "Crooks: Be sure to grab these\ngoods before it's too late.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Crooks:", "Crooks: There's usually a rush\nright before everyone hits\nthe cryo-tubes.", Position, Game1.player.dialoguePosition, false);
                }
                else
                {
                    Game1.dialoguer.addLine("Crooks:", "Crooks: Perhaps you'd like some Baily\nBean's Super Space Toothpaste? No one\nlikes waking up with cryo-breath.", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 528)
            {
                // Next(5) yields 0 to 4. The tests are separate ifs rather than else-ifs, but
                // tempint holds one value, so exactly one of them matches.
                int tempint = Game1.RandomNumber.Next(5);
                if (tempint == 0)
                {
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: We are the RGB Battle Clones.\nYou wouldn't believe the things we've seen.", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 1)
                {
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Shooting a modified Charge\nShot blaster at the floor while jumping\ncan give you a HUGE boost.", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 2)
                {
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: I hear they packed\njetpacks for this mission!", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 3)
                {
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: We are trained to\nhandle any type of weapon.", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 4)
                {
                    Game1.dialoguer.addLine("RGB Clone:", "RGB Clone: Together we are\na coordinated tactical unit.", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 529)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Mad Merv:", "Mad Merv: The Universe is\nbigger than oneself.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 530)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Ostorg:", "Ostorg: You will be\nOstorgated. [cough]\n[cough] I mean,\ngreetings Captain.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 906)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Ostorg:", "Ostorg: They made\nthis personal when\nthey corrupted our\nspace burger chef.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 545)
            {
                // Two lines queued in order.
                Game1.dialoguer.addLine("Crew Chief Mo:", "Crew Chief Mo: I once visited\na planet called KitN Prime in\nthe Delta Quadrant. It was\ninhabited by hyper intelligent\ncat people!", Position, Game1.player.dialoguePosition, false);
                Game1.dialoguer.addLine("Crew Chief Mo:", "Crew Chief Mo: Basboos was\ntheir leader and he presented\nme with a dead mouse, which\nis considered a great honor!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 531)
            {
                // Next(4) yields 0 to 3, and each value is handled by one of four separate ifs, so
                // exactly one line is queued.
                int tempint = Game1.RandomNumber.Next(4);

                if (tempint == 0)
                {
                    Game1.dialoguer.addLine("Mechanic James:", "Mechanic James: Why can't anything\nfriendly ever break out of tanks?\nIt's always brain-sucker this,\nslime beast that...", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 1)
                {
                    Game1.dialoguer.addLine("Mechanic James:", "Mechanic James: Travel the world,\nthey said. Work with heroes, they\nsaid. We promise the tanks will\nnever break, they said...", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 2)
                {
                    Game1.dialoguer.addLine("Mechanic James:", "Mechanic James: Hey Rex, I want you\nto blast those Oozlings just as much\nas the next guy, but please don't\nhit the machinery!", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 3)
                {
                    Game1.dialoguer.addLine("Mechanic James:", "Mechanic James: You've got some\ncool weapons Rex, but if you find\nany cool welding gear, can you\nhelp a guy out?", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 533)
            {
                // Single remark; no state.
                Game1.dialoguer.addLine("Scientist:", "Scientist: Oh, don't mind Enzo.\nHe's my robot dog I brought\nalong with me!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 532)
            {
                // Passes three cue names and a list of two ints, one fewer than the names; the
                // values are handed to playSounds as given.
                Game1.playSounds(new string[] { "blank019", "blank019", "blank019" }, new List<int> { 300, 300 });
                Game1.dialoguer.addLine("Enzo:", "Enzo: [bark] [bark] [bark]", Position, Game1.player.dialoguePosition, false);
            }

            else if (number == 850)
            {
                // Ids 850 to 865 are single robot remarks with no state access; 862 has no branch
                // and queues nothing.
                Game1.dialoguer.addLine("SpaceMouse-bot", "SpaceMouse-bot: As a\nrusty ol'robot always\nsays, 'Don't be afraid\nto squeak your mind'!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 851)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("RexFan-bot", "RexFan-bot: Wow! THE Rex\nRocket! I can't believe it's\nyou! I'm your biggest fan!\nUmm, were you always so\nshort?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 852)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Amelia-bot", "Amelia-bot: What's that?\nOh, never mind. Do you\nhave some sweets for me?\nHow about some robo-juice?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 853)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("MrBestname-bot", "MrBestname-bot: My creator\nsaid I had the best name.\nSecretly I'd prefer to be\ncalled -anything- else...", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 854)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Gearwick-bot", "Gearwick-bot: I'm a highly\nsophisticated robot, Rex,\nand I'm telling you that ALL\nthis is not something that\nshould be happening.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 855)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("SuperHelper64-bot", "SuperHelper64-bot: Will I\nknow love?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 856)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Coldfuse-bot", "Coldfuse-bot: I'm getting\naggravated!!!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 857)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Brightcog-bot", "Brightcog-bot: Intercepting\nAnomalies for Maximum Effective\nRobot Readiness On Repairs.\nProgram named: I.A.M.E.R.R.O.R.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 858)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Tinkerbot5000", "Tinkerbot5000-bot: I had\na dream the other day\nabout electric sheep... Is\nthat normal for robots?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 859)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Kayo-bot", "Kayo-bot: I learned very\nearly the difference\nbetween knowing the name\nof something and KNOWING\nsomething. BEEP BEEP BOOP!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 860)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Sprinkles-bot", "Sprinkles-bot: Did\nyou know that robots\nlove ice cream?", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 861)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Sprokets-bot", "Sprokets-bot: No, I'm not\nmissing a C in my name.\nMy creator said it was\nbetter this way.", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 863)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Linda-bot:", "Linda-bot: Leaning Inept\nNano Droid Automataaaaaa.\nGO GO GO GO!!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 864)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("Bastille-bot:", "Bastille-bot: The galaxy is amazing!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 865)
            {
                // Same single-remark pattern.
                Game1.dialoguer.addLine("BugNuts-bot:", "BugNuts-bot: There's\nBugs ON MY BOLTS!", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 866)
            {
                // Next(3) yields 0 to 2; the three separate ifs cover each value once.
                int tempint = Game1.RandomNumber.Next(3);
                if (tempint == 0)
                {
                    Game1.dialoguer.addLine("Any Yes-bot:", "Any Yes-bot: Don't\nbelieve the VRC6's lies!", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 1)
                {
                    Game1.dialoguer.addLine("Any Yes-bot:", "Any Yes-bot: Eastmost\nPeninsula is nice this\ntime of year!", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 2)
                {
                    Game1.dialoguer.addLine("Any Yes-bot:", "Any Yes-bot: Jumping\nthrough doors is the\nmark of the enlightened.", Position, Game1.player.dialoguePosition, false);
                }
            }
            #endregion
            else if (number == 890)
            {
                // Shares Globals.guardSaying with id 1010's late branch, and adds an else line for
                // values above 4. Example: two late visits to 1010 leave the counter at 2, so a
                // following 890 visit sees 3 and queues the four-line speech.
                Game1.Globals.guardSaying++;
                if (Game1.Globals.guardSaying == 1)
                {
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: So how's\nGunny doing?", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: Oh that's the\nname I gave my gun before\nI let you borrow it.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: Key word\nthere... borrow.", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.guardSaying == 2)
                {
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: You know,\nthe UP7A Blaster is a\npretty standard weapon.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: There are\nprobably a few extras\nlying around the ship.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: You don't\nhave to keep using mine\nyou know?", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.guardSaying == 3)
                {
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: That blaster\nisn't even mine.", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: It's my friend's\nand I told him I would give\nit back to him...", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: So when can I tell\nhim to expect Gunny back?", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: My friend can't\nsleep at night without Gunny\nunder his pillow...", Position, Game1.player.dialoguePosition, false);
                }
                else if (Game1.Globals.guardSaying == 4)
                {
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: Steal my gun...\nmumble, [cough] jerk, mumble...\nmumble...", Position, Game1.player.dialoguePosition, false);
                }
                else
                {
                    // Reached from the fifth shared increment onward.
                    Game1.dialoguer.addLine("Council Guard:", "Council Guard: I'm not talking\nto you anymore...", Position, Game1.player.dialoguePosition, false);
                }
            }
            else if (number == 1100)
            {
                // Empty speaker label with a near-empty text; no state.
                Game1.dialoguer.addLine("", "   ...   ", Position, Game1.player.dialoguePosition, false);
            }
            else if (number == 3000)
            {
                // Idle remarks by the player: the anchor is moved onto the player, and one random
                // remark is chosen by separate if tests on the roll.
                Game1.player.dialoguePosition = Game1.player.position;
                int tempint = Game1.RandomNumber.Next(12);

                if (tempint == 0)
                {
                    Game1.dialoguer.addLine("Rex:", "Rex: Wow. If my friends were\nin trouble I'd be in a bit more\nof a hurry.", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 1)
                {
                    // This roll queues two lines in order.
                    Game1.dialoguer.addLine("Rex:", "Rex: Nah Nah Nah Nah Nah Nah\nNah Nah Nah Nah Nah Nah Nah\nNah Nah Nah...", Position, Game1.player.dialoguePosition, false);
                    Game1.dialoguer.addLine("Rex:", "Rex: REX ROCKET!!!", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 2)
                {
                    Game1.dialoguer.addLine("Rex:", "Rex: [deep breath] Whew,\nhad to get my wind back\nfor a sec!", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 3)
                {
                    Game1.dialoguer.addLine("Rex:", "Rex: No running and\nno shooting make Rex\nsomething something", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 4)
                {
                    Game1.dialoguer.addLine("Rex:", "Rex: A space burger would\nbe good right about now.", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 5)
                {
                    Game1.dialoguer.addLine("Rex:", "Rex: Doing nothing reminds\nme of Mr. Bubbles...[sniff]", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 6)
                {
                    Game1.dialoguer.addLine("Rex:", "Rex: Who's playing this\nawesome music through\nthe ship’s speakers?", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 7)
                {
                    Game1.dialoguer.addLine("Rex:", "Rex: I think I’ll keep Gunny.", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 8)
                {
                    Game1.dialoguer.addLine("Rex:", "Rex: I didn’t become a\nspace hero by standing\naround during trouble!\n[Pats blaster]", Position, Game1.player.dialoguePosition, false);
                }
                if (tempint == 9)
                {
                    Game1.dialoguer.addLine("Rex:", "Rex: Definitely taking\na vacation to Endork\nafter this.", Position, Game1.player.dialoguePosition, false);
                }
            }
            #endregion

        }

    }
}
