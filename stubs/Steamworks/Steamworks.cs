// Stand-in for the Steamworks store client (SteamManager, Steamworks.SteamUserStats): achievements kept in memory.
// Written for this project from the game's call sites.
using System.Collections.Generic;

public class SteamManager
{
    // The stand-in plays a signed-in client.
    public static bool Initialized => true;
}

namespace Steamworks
{
    public static class SteamUserStats
    {
        public static readonly HashSet<string> Achievements = new HashSet<string>();
        public static int StoreCount;

        public static bool SetAchievement(string pchName)
        {
            Achievements.Add(pchName);
            return true;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = Achievements.Contains(pchName);
            return true;
        }

        public static bool ClearAchievement(string pchName)
        {
            Achievements.Remove(pchName);
            return true;
        }

        public static bool StoreStats()
        {
            StoreCount++;
            return true;
        }
    }
}
