/*
 * Keeps one persistent ObjectReferences across scene loads, which other scripts reach through
 * instance. Awake claims the instance and writes level values into Adventure Creator global
 * variables. Start then turns the inspector lists of action list assets and character objects into
 * dictionaries keyed by object name. The class can also reset every manager singleton in one call
 * and trim a fixed seven-character suffix from a name.
 */
using System.Collections.Generic;
using UnityEngine;
using AC;


/// <summary>
/// Stores and gets references to GameObjects and playables 
/// in the project that are required at different times.
/// </summary>
public class ObjectReferences : MonoBehaviour
{
    public static ObjectReferences instance;

    public Dictionary<string, ActionListAsset> allActionLists = new Dictionary<string, ActionListAsset>();
    public List<ActionListAsset> actionListValues = new List<ActionListAsset>();

    public Dictionary<string, GameObject> allCharacters = new Dictionary<string, GameObject>();
    public List<GameObject> characterValues = new List<GameObject>();

    /// <summary>
    /// Each list entry is added under its object name. Two entries with the same name make
    /// Dictionary.Add throw, and the rest of Start, including the frame-rate cap, is then skipped.
    /// </summary>
    void Start()
    {
        foreach (ActionListAsset act in actionListValues)
        {
            allActionLists.Add(act.name, act);
        }

        Debug.Log("Found " + allActionLists.Count + " action lists");

        foreach(GameObject character in characterValues)
        {
            allCharacters.Add(character.name, character);
        }

        Debug.Log("Found " + allCharacters.Count + " characters");

        // Caps the frame rate at 300; Unity ignores this cap while vSync is on.
        Application.targetFrameRate = 300;
    }

    void Awake()
    {
        if (instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
            SetLevelValues();
        }
    }

    /// <summary>
    /// Drops the last seven characters, the length of the "(Clone)" suffix Unity adds to
    /// instantiated objects, so "Guard(Clone)" becomes "Guard". A name shorter than seven
    /// characters makes Remove throw.
    /// </summary>
    public string GetRealName(string character)
    {
        character = character.Remove(character.Length - 7);
        return character;
    }

    /// <summary>
    /// Calls the clear method of each manager singleton in turn. Every one of them must already
    /// have its instance set; otherwise the call that reaches a missing one throws and the managers
    /// after it stay uncleared.
    /// </summary>
    public void ClearAllManagers()
    {
        AgentManager.instance.ClearAgentManager();
        DungeonManager.instance.ClearDungeonManager();
        LocationManager.instance.ClearLocationManager();
        LordManager.instance.ClearLordManager();
        PendingQuestsManager.instance.ClearPendingQuestManager();
        QuestManager.instance.ClearQuestManager();
        QueueManager.instance.ClearQueueManager();
        WeeklyIncomeManager.instance.ClearWeeklyIncomeManager();
    }

    /// <summary>
    /// Writes fixed integers into Adventure Creator global integer variables by ID, replacing
    /// whatever those variables held. It runs from Awake of the surviving instance, so the values
    /// are set before its Start.
    /// </summary>
    public void SetLevelValues()
    {
        GlobalVariables.SetIntegerValue(191, 5);
        GlobalVariables.SetIntegerValue(192, 7);
        GlobalVariables.SetIntegerValue(193, 12);
        GlobalVariables.SetIntegerValue(194, 14);
        GlobalVariables.SetIntegerValue(195, 16);
        GlobalVariables.SetIntegerValue(243, 18);
        GlobalVariables.SetIntegerValue(244, 20);
        GlobalVariables.SetIntegerValue(245, 23);
        GlobalVariables.SetIntegerValue(246, 25);
        GlobalVariables.SetIntegerValue(247, 28);
        GlobalVariables.SetIntegerValue(196, 1);
        GlobalVariables.SetIntegerValue(197, 2);
        GlobalVariables.SetIntegerValue(198, 4);
        GlobalVariables.SetIntegerValue(199, 7);
        GlobalVariables.SetIntegerValue(200, 9);
        GlobalVariables.SetIntegerValue(248, 11);
        GlobalVariables.SetIntegerValue(249, 14);
        GlobalVariables.SetIntegerValue(250, 16);
        GlobalVariables.SetIntegerValue(251, 18);
        GlobalVariables.SetIntegerValue(252, 22);
        GlobalVariables.SetIntegerValue(201, 1);
        GlobalVariables.SetIntegerValue(202, 1);
        GlobalVariables.SetIntegerValue(203, 2);
        GlobalVariables.SetIntegerValue(204, 2);
        GlobalVariables.SetIntegerValue(205, 2);
        GlobalVariables.SetIntegerValue(253, 3);
        GlobalVariables.SetIntegerValue(254, 3);
        GlobalVariables.SetIntegerValue(255, 4);
        GlobalVariables.SetIntegerValue(256, 4);
        GlobalVariables.SetIntegerValue(257, 5);
        GlobalVariables.SetIntegerValue(258, 1);
        GlobalVariables.SetIntegerValue(259, 1);
        GlobalVariables.SetIntegerValue(260, 2);
        GlobalVariables.SetIntegerValue(261, 2);
        GlobalVariables.SetIntegerValue(262, 2);
        GlobalVariables.SetIntegerValue(263, 3);
        GlobalVariables.SetIntegerValue(264, 3);
        GlobalVariables.SetIntegerValue(265, 4);
        GlobalVariables.SetIntegerValue(266, 4);
        GlobalVariables.SetIntegerValue(267, 5);
        GlobalVariables.SetIntegerValue(206, 1);
        GlobalVariables.SetIntegerValue(207, 50);
        GlobalVariables.SetIntegerValue(208, 200);
        GlobalVariables.SetIntegerValue(209, 6);
        GlobalVariables.SetIntegerValue(210, 3000);
    }
}
