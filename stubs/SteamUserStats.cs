// Stand-in for the Steamworks achievements service (not served on any registry; a sign-in /
// achievements service is not rebuilt). It only keeps, in memory, the flags the game sets, so
// the game's own achievement code runs; nothing is sent anywhere.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamUserStats
    {
        static readonly HashSet<string> achieved = new HashSet<string>();

        public static bool GetAchievement(string name, out bool pbAchieved)
        {
            pbAchieved = achieved.Contains(name);
            return true;
        }

        public static bool SetAchievement(string name)
        {
            achieved.Add(name);
            return true;
        }

        public static bool StoreStats()
        {
            return true;
        }
    }
}
