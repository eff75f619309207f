/*
 * Keeps one persistent table of agents as parallel arrays indexed by agent slot, seeded with fixed
 * names, types and pay. Awake keeps the first instance across scene loads, fills the table and
 * recounts, and any later copy destroys itself. CheckAgentNumbers tallies hired and available
 * agents per type and publishes the eight totals to AC global integers, so it has to run again
 * after any change to isHired, isAvailable or type. The ITranslatable methods hand agent names to
 * AC by slot.
 */
using UnityEngine;
using AC;

public class AgentManager : MonoBehaviour, ITranslatable
{
    public static AgentManager instance;

    public enum AgentType { None, General, Witch, Hunter, Pigeon };

    public int generalsHired;
    public int generalsAvailable;

    public int witchesHired;
    public int witchesAvailable;

    public int huntersHired;
    public int huntersAvailable;

    public int pigeonsHired;
    public int pigeonsAvailable;

    public int agentCount;

    public static int MAX_AGENTS = 15;

    public string[] agentName = new string[MAX_AGENTS];
    public string[] agentDescription = new string[MAX_AGENTS];

    public bool[] isHired = new bool[MAX_AGENTS];
    public bool[] isAvailable = new bool[MAX_AGENTS];
    public int[] backIn = new int[MAX_AGENTS];

    public ActionListAsset[] holdDialogue = new ActionListAsset[MAX_AGENTS];

    public AgentType[] type = new AgentType[MAX_AGENTS];
    public int[] pay = new int[MAX_AGENTS];
    public bool[] paidForAgent = new bool[MAX_AGENTS];
    public int[] agentNameID = new int[MAX_AGENTS];

    void Awake()
    {
        //This makes the Gamemanagers data persist through all scenes in the game
        if (instance != null)
        {
            //Destroy our gameobject and exit
            Destroy(gameObject);
        }
        else
        {
            //Make this our instance
            instance = this;
            //Do Not destroy our gameObject on a scene change
            DontDestroyOnLoad(this.gameObject);
            // instance is assigned before this call because CheckAgentNumbers reads the arrays
            // through instance rather than this.
            InitAgents(true);
        }
    }

    /// <summary>
    /// Clears progress flags for every slot, then InitAgents restores the defaults, so Pigeon and
    /// Stan come back hired and available and the totals are republished. agentNameID is left
    /// unchanged.
    /// </summary>
    public void ClearAgentManager()
    {
        for (int i = 0; i < MAX_AGENTS; i++)
        {
            isHired[i] = false;
            isAvailable[i] = false;
            backIn[i] = 0;
            holdDialogue[i] = null;
            paidForAgent[i] = false;
        }

        InitAgents(true);
    }

    /// <summary>
    /// Writes 11 fixed entries into slots 0 to 10 and leaves agentCount at 11. Slots 11 to 14 keep
    /// type None and never count toward any total. Only slots 1 and 2 are marked hired and
    /// available, and no flag is cleared here, so hired flags already set on other slots survive a
    /// call. With checkAgentNumbers false, the totals and globals are left untouched.
    /// </summary>
    void InitAgents(bool checkAgentNumbers = true)
    {
        int i = 0;

        // Slot 0 is typed General but is never hired or available, so it adds nothing to the
        // totals.
        agentName[i] = "ignore";
        type[i] = AgentType.General;
        i++;

        agentName[i] = "Pigeon";
        isHired[i] = true;
        isAvailable[i] = true;
        type[i] = AgentType.Pigeon;
        i++;

        agentName[i] = "Stan";
        isHired[i] = true;
        isAvailable[i] = true;
        type[i] = AgentType.General;
        pay[i] = 9;
        paidForAgent[i] = true;
        i++;

        agentName[i] = "Rado";
        type[i] = AgentType.General;
        pay[i] = 10;

        i++;

        agentName[i] = "Bratislav";
        type[i] = AgentType.General;
        pay[i] = 12;

        i++;

        agentName[i] = "Alena";
        type[i] = AgentType.Witch;
        pay[i] = 11;

        i++;

        agentName[i] = "Sanya";
        type[i] = AgentType.Witch;
        pay[i] = 7;

        i++;

        agentName[i] = "Luba";
        type[i] = AgentType.Witch;
        pay[i] = 9;

        i++;

        agentName[i] = "Velek";
        type[i] = AgentType.Hunter;
        pay[i] = 11;

        i++;

        agentName[i] = "Goran";
        type[i] = AgentType.Hunter;
        pay[i] = 12;

        i++;

        agentName[i] = "Miro";
        type[i] = AgentType.Hunter;
        pay[i] = 14;

        i++;


        if (checkAgentNumbers)
        {
            CheckAgentNumbers();
        }

        agentCount = i;
    }

    /// <summary>
    /// Zeroes the eight totals and rebuilds them from every slot. A slot that is both hired and
    /// available counts toward both totals. With only the defaults, Stan and Pigeon give generals 1
    /// hired and 1 available, pigeons the same, and witches and hunters 0.
    /// </summary>
    public void CheckAgentNumbers()
    {
        generalsHired = 0;
        generalsAvailable = 0;

        witchesHired = 0;
        witchesAvailable = 0;

        huntersHired = 0;
        huntersAvailable = 0;

        pigeonsHired = 0;
        pigeonsAvailable = 0;


        for (int i = 0; i < MAX_AGENTS; i++)
        {
            if (instance.isHired[i])
            {
                if (instance.type[i] == AgentType.General)
                { generalsHired++; }
                else if (instance.type[i] == AgentType.Witch)
                { witchesHired++; }
                else if (instance.type[i] == AgentType.Hunter)
                { huntersHired++; }
                else if (instance.type[i] == AgentType.Pigeon)
                { pigeonsHired++; }
            }

            if (instance.isAvailable[i])
            {
                if (instance.type[i] == AgentType.General)
                { generalsAvailable++; }
                else if (instance.type[i] == AgentType.Witch)
                { witchesAvailable++; }
                else if (instance.type[i] == AgentType.Hunter)
                { huntersAvailable++; }
                else if (instance.type[i] == AgentType.Pigeon)
                { pigeonsAvailable++; }
            }
        }

        // Publishes to AC global integers 94 to 101 in the order generals, witches, hunters,
        // pigeons, with hired before available.
        GlobalVariables.SetIntegerValue(94, generalsHired);
        GlobalVariables.SetIntegerValue(95, generalsAvailable);
        GlobalVariables.SetIntegerValue(96, witchesHired);
        GlobalVariables.SetIntegerValue(97, witchesAvailable);
        GlobalVariables.SetIntegerValue(98, huntersHired);
        GlobalVariables.SetIntegerValue(99, huntersAvailable);
        GlobalVariables.SetIntegerValue(100, pigeonsHired);
        GlobalVariables.SetIntegerValue(101, pigeonsAvailable);
    }

    /// <summary>
    /// Refills the table without recounting so the name is present whenever it is asked for; this
    /// also rewrites the default flags for slots 1 and 2. Slots 11 to 14 get no name from this
    /// code, and an index of 15 or more throws IndexOutOfRangeException.
    /// </summary>
    public string GetTranslatableString(int index)
    {
        InitAgents(false);
        return agentName[index];
    }

    /// <summary>
    /// Nothing in this class writes agentNameID, so this returns the serialized value or 0.
    /// </summary>
    public int GetTranslationID(int index)
    {
        return agentNameID[index];
    }
}
