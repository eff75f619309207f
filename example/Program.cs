// Plays one day in the throne room the way the engine and the adventure framework would: a new game,
// the day's queue, then each petitioner received and sent away, with frames run in between.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using AC;

public static class Program
{
    public static void Main()
    {
        ThroneRoom.Build();
        ObjectReferences.instance.ClearAllManagers();
        GlobalVariables.SetIntegerValue(1, 100);
        GlobalVariables.SetIntegerValue(2, 50);
        GlobalVariables.SetIntegerValue(3, 20);
        GlobalVariables.SetIntegerValue(4, 60);

        // Where earlier days left the kingdom: Stan was sent out and comes back today, Lord Etton
        // was invited, and the Monsters petitioner said he would return in a day.
        int stan = Array.IndexOf(AgentManager.instance.agentName, "Stan");
        AgentManager.instance.isAvailable[stan] = false;
        AgentManager.instance.backIn[stan] = 1;
        LordManager.instance.isInvited[Array.IndexOf(LordManager.instance.lordName, "Lord Etton")] = true;
        PendingQuestsManager.instance.characterSlot[0] = ObjectReferences.instance.allCharacters["Monsters"];
        PendingQuestsManager.instance.characterBackIn[0] = 1;

        GlobalVariables.SetBooleanValue(6, true);
        Run(new QueueWaiting());
        Console.WriteLine("Queued: " + string.Join(", ", QueueManager.instance.queueCharacterInstance.Where(c => c != null).Select(c => c.name)));

        var seen = new HashSet<GameObject>();
        while (QueueManager.instance.queueCount > 0)
        {
            GameObject petitioner = QueueManager.instance.queueCharacterInstance[0];
            Console.WriteLine("Received: " + petitioner.name);
            Run(new GetCharInfo { parameterID = 0 }, new WalkAway { parameterID = 0 }, petitioner);
            StandIn.Frames(90);
            foreach (Transform shown in GameObject.Find("Notifications").transform)
                if (seen.Add(shown.gameObject))
                    Console.WriteLine("  notification: " + shown.GetChild(0).GetChild(1).GetComponent<Text>().text);
        }

        StandIn.Frames(300);
        Console.WriteLine("Queue left: " + QueueManager.instance.queueCount + " (global 5 = " + GlobalVariables.GetIntegerValue(5) + ")");
        Console.WriteLine("Gold " + GlobalVariables.GetIntegerValue(1) + ", supplies " + GlobalVariables.GetIntegerValue(2)
            + ", army " + GlobalVariables.GetIntegerValue(3) + ", contentment " + GlobalVariables.GetIntegerValue(4));
        AgentManager agents = AgentManager.instance;
        Console.WriteLine("Generals " + agents.generalsAvailable + "/" + agents.generalsHired + ", witches " + agents.witchesAvailable + "/" + agents.witchesHired
            + ", hunters " + agents.huntersAvailable + "/" + agents.huntersHired + ", pigeons " + agents.pigeonsAvailable + "/" + agents.pigeonsHired);
    }

    /// <summary>Runs actions as one action list, as the framework does, with the petitioner as its parameter 0.</summary>
    static void Run(AC.Action first, AC.Action second = null, GameObject petitioner = null)
    {
        ActionList list = new GameObject("ActionList").AddComponent<ActionList>();
        list.parameters.Add(new ActionParameter { ID = 0, parameterType = ParameterType.GameObject, gameObject = petitioner });
        list.actions.Add(first);
        if (second != null) list.actions.Add(second);
        list.RunFromIndex(0);
    }
}
