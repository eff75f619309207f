/*
 * Keeps a single persistent instance that unlocks or clears Steam achievements by ID, and
 * deactivates itself when Steam is not initialized. Each call first reads the achievement's
 * current state, so an achievement that is already unlocked is not set again.
 */
using UnityEngine.UI;
using UnityEngine;
using Steamworks;

public class SteamAchievements : MonoBehaviour
{
    public static SteamAchievements instance;

    bool unlockTest;
    const int maxAchievements = 50;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        if (!SteamManager.Initialized)
        {
            gameObject.SetActive(false);
        }
    }

    public void UnlockSteamAchievement(string ID)
    {
        TestSteamAchievement(ID);

        if (!unlockTest)
        {
            SteamUserStats.SetAchievement(ID);
            SteamUserStats.StoreStats();
        }
    }

    public void DEBUG_LockSteamAchievement(string ID)
    {
        TestSteamAchievement(ID);

        if (unlockTest)
        {
            SteamUserStats.ClearAchievement(ID);
        }
    }
    
    void TestSteamAchievement(string ID)
    {
        // The out value goes into unlockTest, which both public methods read right after this
        // call.
        SteamUserStats.GetAchievement(ID, out unlockTest);
    }
}
