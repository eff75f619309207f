/*
 * Builds a throne-room scene, clears its managers, arranges a returning agent, an invited lord and
 * two pending characters, runs QueueWaiting, then checks the queue order and how the pending slots
 * change.
 */
using System.Linq;
using AC;
using UnityEngine;
using Xunit;

public class ThroneRoomTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test starts from a freshly built scene
    /// with empty managers.
    /// </summary>
    public ThroneRoomTests()
    {
        ThroneRoom.Build();
        ObjectReferences.instance.ClearAllManagers();
    }

    [Fact]
    public void QueueWaitingQueuesReturningAgentInvitedLordAndDuePendingCharacter()
    {
        int stan = Host.Index(AgentManager.instance.agentName, "Stan");
        AgentManager.instance.isAvailable[stan] = false;
        AgentManager.instance.backIn[stan] = 1;
        LordManager.instance.isInvited[Host.Index(LordManager.instance.lordName, "Lord Etton")] = true;
        PendingQuestsManager.instance.characterSlot[0] = Host.Prefab("Monsters");
        PendingQuestsManager.instance.characterBackIn[0] = 1;
        PendingQuestsManager.instance.characterSlot[1] = Host.Prefab("Rats");
        PendingQuestsManager.instance.characterBackIn[1] = 2;
        GlobalVariables.SetBooleanValue(6, true);

        Host.Run(new QueueWaiting());

        Assert.Equal(new[] { "Stan(Clone)", "Lord Etton(Clone)", "Monsters(Clone)" },
            QueueManager.instance.queueCharacterInstance.Take(3).Select(c => c.name));
        Assert.Equal(3, GlobalVariables.GetIntegerValue(5));
        // Rats started at 2, so one run only counts it down to 1 and it is not queued, while
        // Monsters started at 1, so it is queued and its slot is cleared.
        Assert.Equal(1, PendingQuestsManager.instance.characterBackIn[1]);
        Assert.Null(PendingQuestsManager.instance.characterSlot[0]);
    }
}
