/*
 * Tracks which of 41 Steam achievements the game has unlocked and sends each unlock to Steam.
 * Gameplay code calls CheckAchievment with an achievement's 1-based number. Each branch tests a
 * condition on Game1.Globals or Game1.player, sometimes after bumping a shared counter, and on
 * success sets the matching UnlockState entry and calls AchieveAchievement. AchieveAchievement
 * sets the named achievement on Steam unless Steam already reports it, then stores stats.
 * CheckAchievementActivation re-sends every locally flagged unlock in one pass, so UnlockState is
 * the local record that Steam is brought in line with.
 */
using System;
using System.Linq;
using Steamworks;

namespace SYSAZA
{
    /// <summary>
    /// All unlock state lives in UnlockState; the counters and thresholds it tests live on
    /// Game1.Globals and Game1.player.
    /// </summary>
    public class Achievements_Steam
    {
        /// <summary>
        /// Member order matters. Member i's ToString is the Steam API name for UnlockState[i], so
        /// a01 is at index 0 and achievement number n is at index n-1. Inserting or reordering
        /// members would make CheckAchievementActivation set the wrong achievements.
        /// </summary>
        public enum Achievement_Names
        {
            a01_Energons_5000,
            a02_Inv_18Records,
            a03_Inv_3Books,
            a04_ChargeJumps_200,
            a05_TalkNPCs_100,
            a06_Die_Pounder,
            a07_Kills_Ooz_1000,
            a08_Kills_Ooz_5000,
            a09_Kills_Bots_1000,
            a10_Kills_Bots_5000,
            a11_Deaths_25,
            a12_Die_Acid,
            a13_Die_Spikes,
            a14_InfoNodes_50,
            a15_InfoNodes_100,
            a16_Challange_NoDamageBoss,
            a17_FinishGame,
            a18_FinishGame_NoGameOvers,
            a19_FinishGame_ThreeHourGame,
            a20_FinishGame_Less10Deaths,
            a21_Inv_Weapons_All,
            a22_GrenadeLauncher,
            a23_TrackingGun,
            a24_BOOMerang,
            a25_Inv_AirTalarias,
            a26_Inv_JetPack,
            a27_Inv_Grenades,
            a28_Exp_Health_25,
            a29_Exp_Health_50,
            a30_Exp_Ammo_25,
            a31_Exp_Ammo_50,
            a32_Exp_Grenade_10,
            a33_Boss_Slime,
            a34_Boss_Enforcer,
            a35_Boss_Electro,
            a36_Boss_SlimeMech,
            a37_Boss_Commando,
            a38_Boss_Waste,
            a39_Boss_Teleport,
            a40_Boss_Crusher,
            a41_Boss_Lauren
        }

        /// <summary>
        /// One flag for each of the 41 Achievement_Names members, indexed by number minus one. A
        /// true entry turns every later check for that number into a no-op. This also freezes
        /// counters such as a_ChargeJumps, which are only incremented while their achievement is
        /// locked.
        /// </summary>
        public bool[] UnlockState = new bool[41];

        public Achievements_Steam()
        {
        }

        /// <summary>
        /// Call with an achievement number from 1 to 41 when its event happens. Numbers 8, 10 and
        /// 16 have no branch of their own: 8 and 10 are reached through the second stage of 7 and
        /// 9, and 16 through the boss block at the end. Any other number without a branch,
        /// including 0 or values above 41, changes nothing. Counting branches increment their
        /// counter on every call, so calling one outside its event inflates that counter.
        /// </summary>
        public void CheckAchievment(int number)
        {
            if (number == 1) //STEAM 1 Collect 5000 energons banked at fuel pods
            {
                // Reads the running a_Energons total instead of counting calls, so repeated calls
                // below 5000 are harmless. The flag is checked first so that an unlocked entry is
                // never sent again.
                if (!UnlockState[number-1] && Game1.Globals.a_Energons > 4999)
                {
                    UnlockState[number-1] = true;
                    AchieveAchievement("a01_Energons_5000");
                }
            }

            if (number == 2)
            {
                if (!UnlockState[number-1])
                {
                    // All 18 item IDs from 40 through 57 must be held at once. With 17 of them the
                    // achievement stays locked, and it is tested again on the next call.
                    if (
                        Game1.Globals.inventory.Contains(40) &&
                        Game1.Globals.inventory.Contains(41) &&
                        Game1.Globals.inventory.Contains(42) &&
                        Game1.Globals.inventory.Contains(43) &&                       
                        Game1.Globals.inventory.Contains(44) &&
                        Game1.Globals.inventory.Contains(45) &&
                        Game1.Globals.inventory.Contains(46) &&
                        Game1.Globals.inventory.Contains(47) &&
                        Game1.Globals.inventory.Contains(48) &&
                        Game1.Globals.inventory.Contains(49) &&
                        Game1.Globals.inventory.Contains(50) &&
                        Game1.Globals.inventory.Contains(51) &&
                        Game1.Globals.inventory.Contains(52) &&
                        Game1.Globals.inventory.Contains(53) &&
                        Game1.Globals.inventory.Contains(54) &&
                        Game1.Globals.inventory.Contains(55) &&
                        Game1.Globals.inventory.Contains(56) &&
                        Game1.Globals.inventory.Contains(57)
                        )
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a02_Inv_18Records");
                    }
                }
            }

            if (number == 3)
            {
                if (!UnlockState[number-1])
                {
                    // Items 30, 31 and 32 must all be held.
                    if (
                        Game1.Globals.inventory.Contains(30) &&
                        Game1.Globals.inventory.Contains(31) &&
                        Game1.Globals.inventory.Contains(32)
                        )
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a03_Inv_3Books");
                    }
                }
            }

            if (number == 4)
            {
                if (!UnlockState[number-1])
                {
                    // One count per call, and only while locked. Starting from 0, the 200th call
                    // takes a_ChargeJumps from 199 to 200, passes the > 199 test and unlocks index
                    // 3. After that the counter stops growing.
                    Game1.Globals.a_ChargeJumps++;
                    if (Game1.Globals.a_ChargeJumps > 199)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a04_ChargeJumps_200");
                    }
                }
            }

            if (number == 5)
            {
                if (!UnlockState[number-1])
                {
                    // Same counting pattern as the charge-jump branch: a_TalkNPCs unlocks on
                    // reaching 100.
                    Game1.Globals.a_TalkNPCs++;
                    if (Game1.Globals.a_TalkNPCs > 99)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a05_TalkNPCs_100");
                    }
                }
            }

            // Unconditional branches like this one (6, 12, 13, 17, 33 to 41) treat the caller's
            // event as the whole condition, so only their first call has any effect.
            if (number == 6)
            {
                if (!UnlockState[number-1])
                {
                    UnlockState[number-1] = true;
                    AchieveAchievement("a06_Die_Pounder");
                }
            }

            if (number == 7)
            {
                if (!UnlockState[number-1])
                {
                    // Two-stage counter. While index 6 is locked, calls count toward 1000. Once it
                    // unlocks, the else branch keeps counting the same a_OozKills toward 5000 for
                    // index 7 (number 8). The 1000th call unlocks stage one, and the next call
                    // enters the else branch with the counter at 1000. Once both are unlocked,
                    // neither branch increments.
                    Game1.Globals.a_OozKills++;
                    if (Game1.Globals.a_OozKills > 999)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a07_Kills_Ooz_1000");
                    }
                }
                else
                {
                    // UnlockState[number] is index 7, the next enum member, not index number-1.
                    if (!UnlockState[number])
                    {
                        Game1.Globals.a_OozKills++;
                        if (Game1.Globals.a_OozKills > 4999)
                        {
                            UnlockState[number] = true;
                            AchieveAchievement("a08_Kills_Ooz_5000");
                        }
                    }
                }

            }

            if (number == 9)
            {
                if (!UnlockState[number-1])
                {
                    // Same two-stage pattern as the Ooz branch: a_BotKills is shared between index
                    // 8 and index 9 (number 10).
                    Game1.Globals.a_BotKills++;
                    if (Game1.Globals.a_BotKills > 999)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a09_Kills_Bots_1000");
                    }
                }
                else
                {
                    if (!UnlockState[number])
                    {
                        Game1.Globals.a_BotKills++;
                        if (Game1.Globals.a_BotKills > 4999)
                        {
                            UnlockState[number] = true;
                            AchieveAchievement("a10_Kills_Bots_5000");
                        }
                    }
                }
            }

            if (number == 11)
            {
                if (!UnlockState[number-1])
                {
                    // a_PlayerDeaths is incremented here only while index 10 is locked. Number 20
                    // later reads the same counter.
                    Game1.Globals.a_PlayerDeaths++;
                    if (Game1.Globals.a_PlayerDeaths > 29)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a11_Deaths_25");
                    }
                }
            }

            if (number == 12)
            {
                if (!UnlockState[number-1])
                {
                    UnlockState[number-1] = true;
                    AchieveAchievement("a12_Die_Acid");
                }
            }

            if (number == 13)
            {
                if (!UnlockState[number-1])
                {
                    UnlockState[number-1] = true;
                    AchieveAchievement("a13_Die_Spikes");
                }
            }

            if (number == 14)
            {
                if (!UnlockState[number-1])
                {
                    // Reads the current size of infoNodes, so calling after any pickup is enough.
                    // Numbers 14 and 15 each test only their own threshold, so both must be
                    // called.
                    if (Game1.Globals.infoNodes.Count > 39)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a14_InfoNodes_50");
                    }
                }
            }

            if (number == 15)
            {
                if (!UnlockState[number-1])
                {
                    if (Game1.Globals.infoNodes.Count > 79)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a15_InfoNodes_100");
                    }
                }
            }

            if (number == 17)
            {
                // Numbers 17 to 20 test their condition only at the moment of the call, so they
                // belong at the end of the game. A condition that fails then stays locked until a
                // later call passes.
                if (!UnlockState[number-1])
                {
                    UnlockState[number-1] = true;
                    AchieveAchievement("a17_FinishGame");
                }
            }

            if (number == 18)
            {
                if (!UnlockState[number-1])
                {
                    // Requires a_GameOvers to be exactly 0 when called.
                    if (Game1.Globals.a_GameOvers == 0)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a18_FinishGame_NoGameOvers");
                    }
                }
            }

            if (number == 19)
            {
                if (!UnlockState[number-1])
                {
                    if (Game1.Globals.TotalTimePlayed_Hours < 3)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a19_FinishGame_ThreeHourGame");
                    }
                }
            }

            if (number == 20)
            {
                if (!UnlockState[number-1])
                {
                    if (Game1.Globals.a_PlayerDeaths < 10)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a20_FinishGame_Less10Deaths");
                    }
                }
            }

            if (number == 21)
            {
                if (!UnlockState[number-1])
                {
                    // Every listed ID must be present at once. CheckAchievementActivation also
                    // calls this branch, so the check runs again whenever unlocks are re-sent.
                    if (
                        Game1.Globals.inventory.Contains(0) &&
                        Game1.Globals.inventory.Contains(1) &&
                        Game1.Globals.inventory.Contains(2) &&
                        Game1.Globals.inventory.Contains(3) &&
                        Game1.Globals.inventory.Contains(4) &&
                        Game1.Globals.inventory.Contains(5) &&
                        Game1.Globals.inventory.Contains(6) &&
                        Game1.Globals.inventory.Contains(7) &&
                        Game1.Globals.inventory.Contains(9)
                        )
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a21_Inv_Weapons_All");
                    }
                }
            }

            if (number == 22)
            {
                if (!UnlockState[number-1])
                {
                    // Numbers 22 to 27 each unlock on a single inventory ID. IDs 6, 7 and 9 here
                    // also belong to the set required by number 21.
                    if (Game1.Globals.inventory.Contains(6))
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a22_GrenadeLauncher");
                    }
                }
            }

            if (number == 23)
            {
                if (!UnlockState[number-1])
                {
                    if (Game1.Globals.inventory.Contains(7))
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a23_TrackingGun");
                    }
                }
            }

            if (number == 24)
            {
                if (!UnlockState[number-1])
                {
                    if (Game1.Globals.inventory.Contains(9))
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a24_BOOMerang");
                    }
                }
            }

            if (number == 25)
            {
                if (!UnlockState[number-1])
                {
                    if (Game1.Globals.inventory.Contains(10))
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a25_Inv_AirTalarias");
                    }
                }
            }

            if (number == 26)
            {
                if (!UnlockState[number-1])
                {
                    if (Game1.Globals.inventory.Contains(13))
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a26_Inv_JetPack");
                    }
                }
            }

            if (number == 27)
            {
                if (!UnlockState[number-1])
                {
                    if (Game1.Globals.inventory.Contains(19))
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a27_Inv_Grenades");
                    }
                }
            }

            if (number == 28)
            {
                if (!UnlockState[number-1])
                {
                    // Numbers 28 to 32 compare the player's current maximums, so calling after
                    // each expansion pickup is enough. For example, MaxHealth of 25 passes the >
                    // 24 test.
                    if (Game1.player.MaxHealth > 24)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a28_Exp_Health_25");
                    }
                }
            }

            if (number == 29)
            {
                if (!UnlockState[number-1])
                {
                    if (Game1.player.MaxHealth > 49)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a29_Exp_Health_50");
                    }
                }
            }

            if (number == 30)
            {
                if (!UnlockState[number-1])
                {
                    if (Game1.player.MaxAmmo > 24)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a30_Exp_Ammo_25");
                    }
                }
            }

            if (number == 31)
            {
                if (!UnlockState[number-1])
                {
                    if (Game1.player.MaxAmmo > 49)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a31_Exp_Ammo_50");
                    }
                }
            }

            if (number == 32)
            {
                if (!UnlockState[number-1])
                {
                    if (Game1.player.MaxBombs > 9)
                    {
                        UnlockState[number-1] = true;
                        AchieveAchievement("a32_Exp_Grenade_10");
                    }
                }
            }

            if (number == 33)
            {
                if (!UnlockState[number-1])
                {
                    UnlockState[number-1] = true;
                    AchieveAchievement("a33_Boss_Slime");
                }
            }

            if (number == 34)
            {
                if (!UnlockState[number-1])
                {
                    UnlockState[number-1] = true;
                    AchieveAchievement("a34_Boss_Enforcer");
                }
            }

            if (number == 35)
            {
                if (!UnlockState[number-1])
                {
                    UnlockState[number-1] = true;
                    AchieveAchievement("a35_Boss_Electro");
                }
            }

            if (number == 36)
            {
                if (!UnlockState[number-1])
                {
                    UnlockState[number-1] = true;
                    AchieveAchievement("a36_Boss_SlimeMech");
                }
            }

            if (number == 37)
            {
                if (!UnlockState[number-1])
                {
                    UnlockState[number-1] = true;
                    AchieveAchievement("a37_Boss_Commando");
                }
            }

            if (number == 38)
            {
                if (!UnlockState[number-1])
                {
                    UnlockState[number-1] = true;
                    AchieveAchievement("a38_Boss_Waste");
                }
            }

            if (number == 39)
            {
                if (!UnlockState[number-1])
                {
                    UnlockState[number-1] = true;
                    AchieveAchievement("a39_Boss_Teleport");
                }
            }

            if (number == 40)
            {
                if (!UnlockState[number-1])
                {
                    UnlockState[number-1] = true;
                    AchieveAchievement("a40_Boss_Crusher");
                }
            }

            if (number == 41)
            {
                if (!UnlockState[number-1])
                {
                    UnlockState[number-1] = true;
                    AchieveAchievement("a41_Boss_Lauren");
                }
            }

            // Runs for every boss number, even when that boss's own flag was already set, so any
            // later boss call can still earn it. Unlocks index 15 (number 16) when Health is at
            // least a_PlayerBeforeHealth, which this class only reads. For example, with a
            // before-value of 40, a current Health of 40 passes and 39 fails.
            if (number >= 33 && number <= 41)
                if (!UnlockState[15] && Game1.player.Health >= Game1.Globals.a_PlayerBeforeHealth)
                {
                    UnlockState[15] = true;
                    AchieveAchievement("a16_Challange_NoDamageBoss");
                }
                    
        }

        /// <summary>
        /// Re-tests number 21 against the current inventory first. Then, for each true flag, it
        /// asks Steam for that achievement's state and sets it if Steam lacks it, and finally
        /// stores once. False flags are never cleared on Steam.
        /// </summary>
        public void CheckAchievementActivation()
        {
            CheckAchievment(21);
            for (int i = 0; i < 41; i++)
            {
                if (UnlockState[i] == true)
                {
                    bool state = new bool();
                    // The cast relies on Achievement_Names order matching UnlockState indices.
                    SteamUserStats.GetAchievement(((Achievement_Names)i).ToString(), out state);
                    if (!state)
                        SteamUserStats.SetAchievement(((Achievement_Names)i).ToString());
                }
            }
            // A single StoreStats after the loop covers all SetAchievement calls made above.
            SteamUserStats.StoreStats();
        }

        /// <summary>
        /// Takes the Steam API name string; CheckAchievment passes literals that match
        /// Achievement_Names members. SetAchievement is skipped when Steam already reports the
        /// achievement, but StoreStats runs on every call.
        /// </summary>
        public void AchieveAchievement(string nname)
        {
            bool state = new bool();
            SteamUserStats.GetAchievement(nname, out state);
            if (!state)
                SteamUserStats.SetAchievement(nname);
            SteamUserStats.StoreStats();
        }
    }

}
