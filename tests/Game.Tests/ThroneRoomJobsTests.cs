/*
 * Exercises the throne-room queue and petitioner actions against a scene built once per test by
 * the constructor. Each test queues petitioner prefabs through the shared QueueManager, runs one
 * or more actions through Host.Run, and then checks the queue arrays, manager flags, global
 * variables, menus and on-screen notifications. The private helpers queue a prefab and find its
 * clone, read the newest notification, route a handler through a real UI click, and build a
 * component whose public Text fields are filled in. Cached agent and lord indices let tests index
 * the manager arrays by name.
 */
using System.Linq;
using AC;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ThroneRoomJobsTests
{
    /// <summary>
    /// Shared across all helpers and tests, so queue state set up in one step is what later actions
    /// read.
    /// </summary>
    readonly QueueManager queue;
    /// <summary>
    /// Positions of the named agents and lord in the manager name arrays, so that per-agent and
    /// per-lord flags like isAvailable[stan] can be set and checked.
    /// </summary>
    readonly int stan, pigeon, etton;
    /// <summary>
    /// The advisor's tip graphic; its active state is how the tests observe whether a tip is
    /// showing.
    /// </summary>
    readonly GameObject tip;

    public ThroneRoomJobsTests()
    {
        // The scene is built first and the managers are then cleared, so every test starts from
        // the same empty manager state.
        ThroneRoom.Build();
        ObjectReferences.instance.ClearAllManagers();
        queue = QueueManager.instance;
        stan = Host.Index(AgentManager.instance.agentName, "Stan");
        pigeon = Host.Index(AgentManager.instance.agentName, "Pigeon");
        etton = Host.Index(LordManager.instance.lordName, "Lord Etton");
        tip = GameObject.Find("Advisor").GetComponentInChildren<AdvisorTipGraphic>().tipGraphic;
    }

    /// <summary>
    /// Queues the named prefab and returns the instance that QueueUp made, found by Unity's
    /// "(Clone)" suffix on instantiated copies.
    /// </summary>
    GameObject Queue(string name)
    {
        queue.QueueUp(Host.Prefab(name));
        return GameObject.Find(name + "(Clone)");
    }

    /// <summary>
    /// Advances time so the notification appears, then reads the text of the first notification
    /// under the panel. The GetChild(0).GetChild(1) path depends on the notification prefab's
    /// hierarchy.
    /// </summary>
    static string Shown()
    {
        StandIn.Frame(2f);
        Transform shown = Object.FindObjectOfType<NotificationPanel>().notificationParentPanel.transform.GetChild(0);
        return shown.GetChild(0).GetChild(1).GetComponent<Text>().text;
    }

    /// <summary>
    /// Wraps the handler in a throwaway Button and clicks it through the pointer, so the handler
    /// runs from a UI click event rather than from a direct call.
    /// </summary>
    static void Click(UnityAction handler)
    {
        Button button = new GameObject("Button").AddComponent<Button>();
        button.onClick.AddListener(handler);
        Pointer.Click(button.gameObject);
    }

    /// <summary>
    /// Adds the component and fills each of its public Text-typed fields with a fresh Text named
    /// after the field. Label-writing code then has targets and the test can read the text back.
    /// </summary>
    static T Labelled<T>(string name) where T : Component
    {
        T component = new GameObject(name).AddComponent<T>();
        foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(Text)))
            field.SetValue(component, new GameObject(field.Name).AddComponent<Text>());
        return component;
    }

    [Fact]
    public void QueueWaitingRebuildsQueueTipAndPigeonOnReturn()
    {
        // The Stan instance is kept so the test can later prove that a new instance replaced it.
        GameObject left = Queue("Stan");
        Object.Destroy(left);
        Object.Destroy(Queue("Monsters"));
        // Destroy is deferred until the end of the frame, so a frame must pass before QueueWaiting
        // sees the destroyed slots as empty.
        StandIn.Frame();
        GlobalVariables.SetBooleanValue(21, true);
        GlobalVariables.SetBooleanValue(18, true);

        // QueueWaiting has to re-instantiate both petitioners in their original order, place the
        // head at x = -0.95 facing the camera's right, and set integer 5 to 2 for the two
        // petitioners. With booleans 21 and 18 set, it also has to show the tip and place the
        // pigeon in its idle state.
        Host.Run(new QueueWaiting());

        GameObject back = queue.queueCharacterInstance[0];
        Assert.True(back != null && back != left);
        Assert.Equal(new[] { "Stan(Clone)", "Monsters(Clone)" }, queue.queueCharacterInstance.Take(2).Select(c => c.name));
        Assert.Equal(-0.95f, back.transform.position.x, 3);
        Assert.Equal(Camera.main.transform.right, back.GetComponent<Char>().lookDirection);
        Assert.Equal(2, GlobalVariables.GetIntegerValue(5));
        Assert.True(tip.activeSelf);
        GameObject bird = GameObject.Find("Pigeon(Clone)");
        Assert.Equal(new Vector3(-0.72f, 0.46f, 0), bird.transform.position);
        Assert.Equal("Pigeon_Idle", bird.GetComponent<Animator>().lastState);
    }

    [Fact]
    public void GetCharInfoReceivesReturningAgentAndHandsHimToHisDialogue()
    {
        GlobalVariables.SetIntegerValue(0, 12);
        AgentManager.instance.isAvailable[stan] = false;
        ActionListAsset report = AgentManager.instance.holdDialogue[stan] = ThroneRoom.Dialogue("Stan report");
        GameObject agent = Queue("Stan"), lord = Queue("Lord Etton");

        // Stan arrives as an unavailable agent with a held report dialogue. Receiving him has to
        // pass him into that dialogue and reset his availability, payment, backIn (-1) and held
        // dialogue. Lord Etton then moves up to the head at x = -0.95, and the "General Returned"
        // notice is shown.
        Host.Run(agent, new GetCharInfo { parameterID = 0 });

        Assert.Equal(agent.GetComponent<ConstantID>().constantID, GlobalVariables.GetIntegerValue(14));
        Assert.Same(agent, report.parameters[0].gameObject);
        Assert.True(AgentManager.instance.isAvailable[stan]);
        Assert.False(AgentManager.instance.paidForAgent[stan]);
        Assert.Equal(-1, AgentManager.instance.backIn[stan]);
        Assert.Null(AgentManager.instance.holdDialogue[stan]);
        Assert.Same(lord, queue.queueCharacterInstance[0]);
        Assert.Equal(-0.95f, lord.transform.position.x, 3);
        Assert.Equal(1, queue.queueUpdater);
        Assert.Equal("General Returned", Shown());
    }

    [Fact]
    public void GetCharInfoPicksDialogueByTagForQuestLordAdvisorAndQueen()
    {
        int monsters = Host.Index(QuestManager.instance.questTitle, "Monsters");
        QuestManager.instance.dialogueTrack[monsters] = -1;
        LordManager.instance.isInvited[etton] = true;
        AgentManager.instance.isAvailable[pigeon] = false;
        GlobalVariables.SetBooleanValue(21, true);
        tip.SetActive(true);
        GameObject quest = Queue("Monsters"), lord = Queue("Lord Etton");
        GameObject advisor = GameObject.Find("Advisor"), queen = Object.Instantiate(Host.Prefab("Queen"));

        // Each petitioner type takes a different dialogue path, so the same action is run on all
        // four. For the quest, the levy dialogue is used and dialogue track -1 becomes -50. For
        // the lord, invited becomes met. For the advisor, boolean 21 and the tip are cleared.
        // Along the way the pigeon is freed, with a notice.
        foreach (GameObject petitioner in new[] { quest, lord, advisor, queen })
            Host.Run(petitioner, new GetCharInfo { parameterID = 0 });

        Assert.Same(quest, quest.GetComponent<CharacterDialogues>().levyDialogue.parameters[0].gameObject);
        Assert.Equal(-50, QuestManager.instance.dialogueTrack[monsters]);
        Assert.Same(lord, lord.GetComponent<CharacterDialogues>().characterDialogue[0].parameters[0].gameObject);
        Assert.True(LordManager.instance.isMet[etton]);
        Assert.False(LordManager.instance.isInvited[etton]);
        Assert.True(AgentManager.instance.isAvailable[pigeon]);
        Assert.Equal(6, GlobalVariables.GetIntegerValue(8));
        Assert.Same(advisor, advisor.GetComponent<CharacterDialogues>().agentDialogue[0].parameters[0].gameObject);
        Assert.False(GlobalVariables.GetBooleanValue(21));
        Assert.False(tip.activeSelf);
        Assert.Same(queen, queen.GetComponent<CharacterDialogues>().characterDialogue[0].parameters[0].gameObject);
        Assert.Equal("Pigeon Available", Shown());

        // Met again after the levy, the quest petitioner still gets the levy dialogue.
        GameObject again = Queue("Monsters");
        Host.Run(again, new GetCharInfo { parameterID = 0 });
        Assert.Same(again, again.GetComponent<CharacterDialogues>().levyDialogue.parameters[0].gameObject);
    }

    [Fact]
    public void WalkAwayAndUpdateQueueSendPetitionerOffAndMoveQueueUp()
    {
        GameObject agent = Queue("Stan"), lord = Queue("Lord Etton"), quest = Queue("Monsters");

        // WalkAway moves the agent to queueWalkAway and turns off his hotspot. UpdateQueue then
        // shifts the remaining petitioners down a slot: the lord takes index 0, the quest takes
        // index 1 at x = -1.3, slot 2 is freed, and queueUpdater ends at 2.
        Host.Run(agent, new WalkAway { parameterID = 0 }, new UpdateQueue { parameterID = 0 });

        Assert.Equal(queue.queueWalkAway, agent.transform.position);
        Assert.False(agent.GetComponentInChildren<Hotspot>().IsOn());
        Assert.Equal(2, GlobalVariables.GetIntegerValue(5));
        Assert.Equal(new[] { lord, quest, null }, queue.queueCharacterInstance.Take(3));
        Assert.Equal(new[] { true, true, false }, queue.queueSlot.Take(3));
        Assert.Equal(-1.3f, quest.transform.position.x, 3);
        Assert.Equal(2, queue.queueUpdater);
    }

    [Fact]
    public void UpdateQueueMovesAFullQueueUpWhenItsHeadIsDismissed()
    {
        // Fills every queue slot, one distinct character per slot.
        GameObject[] queued = ObjectReferences.instance.characterValues.Take(QueueManager.MAX_QUEUE_SLOTS)
            .Select(c => Queue(c.name)).ToArray();

        // Dismissing the head of a full queue shifts all others down one: 19 slots stay occupied,
        // the last one empties, and queueUpdater records 19.
        Host.Run(queued[0], new UpdateQueue { parameterID = 0 });

        Assert.Equal(queued.Skip(1).Append(null), queue.queueCharacterInstance);
        Assert.Equal(Enumerable.Repeat(true, 19).Append(false), queue.queueSlot);
        Assert.Equal(19, queue.queueUpdater);

        // Two more than the slots hold: the queue is rebuilt, then two heads are dismissed.
        foreach (GameObject c in ObjectReferences.instance.characterValues.Skip(QueueManager.MAX_QUEUE_SLOTS).Take(2))
            Queue(c.name);
        Host.Run(new QueueWaiting());
        // Even with more characters queued than there are slots, integer 5 reaches only 20.
        Assert.Equal(20, GlobalVariables.GetIntegerValue(5));
        Host.Run(queue.queueCharacterInstance[0], new UpdateQueue { parameterID = 0 });
        Host.Run(queue.queueCharacterInstance[0], new UpdateQueue { parameterID = 0 });
        // Two dismissals leave 18 occupied slots, so index 18 holds no instance.
        Assert.Equal(Enumerable.Repeat(true, 18).Concat(new[] { false, false }), queue.queueSlot);
        Assert.Null(queue.queueCharacterInstance[18]);
    }

    [Fact]
    public void AddToQueueSendsQuestAndInvitedLordAwayToComeBack()
    {
        int monsters = Host.Index(QuestManager.instance.questTitle, "Monsters");
        LordManager.instance.isInvited[etton] = true;
        AgentManager.instance.isAvailable[pigeon] = false;

        // With free pending slots, each petitioner is stored by prefab in the next slot, with its
        // own backIn value (2 and 3). The quest's dialogue track moves to 1, the invited lord
        // becomes away, and the pigeon is freed.
        Host.Run(Queue("Monsters"), new AddToQueue { parameterID = 0, backIn = 2 });
        Host.Run(Queue("Lord Etton"), new AddToQueue { parameterID = 0, backIn = 3 });

        Assert.Equal(new[] { Host.Prefab("Monsters"), Host.Prefab("Lord Etton") }, PendingQuestsManager.instance.characterSlot.Take(2));
        Assert.Equal(new[] { 2, 3 }, PendingQuestsManager.instance.characterBackIn.Take(2));
        Assert.Equal(1, QuestManager.instance.dialogueTrack[monsters]);
        Assert.True(LordManager.instance.isAway[etton]);
        Assert.False(LordManager.instance.isInvited[etton]);
        Assert.True(AgentManager.instance.isAvailable[pigeon]);
        Assert.Equal("Pigeon Available", Shown());
    }

    [Fact]
    public void AdvisorTipShowsTipUnlessSuppressed()
    {
        // A tip sets boolean 21, records its number in integer 22 and shows the graphic.
        Host.Run(new AdvisorTip { tipNumber = 4 });
        Assert.True(GlobalVariables.GetBooleanValue(21));
        Assert.Equal(4, GlobalVariables.GetIntegerValue(22));
        Assert.True(tip.activeSelf);

        tip.SetActive(false);
        GlobalVariables.SetBooleanValue(21, false);
        GlobalVariables.SetBooleanValue(104, true);
        // With boolean 104 set, tip 5 leaves integer 22 at 4 and the graphic hidden.
        Host.Run(new AdvisorTip { tipNumber = 5 });
        Assert.False(GlobalVariables.GetBooleanValue(21));
        Assert.Equal(4, GlobalVariables.GetIntegerValue(22));
        Assert.False(tip.activeSelf);
    }

    [Fact]
    public void TextPromptShowsTranslatedTextAndWaitsForTheMenu()
    {
        Options.SetLanguage(1);
        KickStarter.runtimeLanguages.AddTranslation(31, 1, "Nommez votre fils");

        TextPrompt prompt = new TextPrompt { text = "Name your son", textID = 31 };
        // The AdvisorTip follows the prompt in the same list, so it must not run until the prompt
        // finishes. Boolean 21 is therefore still false after the first frame.
        Host.Run(prompt, new AdvisorTip { tipNumber = 6 });
        StandIn.Frame(1f);

        Assert.Equal("Nommez votre fils", GlobalVariables.GetStringValue(20));
        Assert.True(PlayerMenus.GetMenuWithName("Text Prompt").IsOn());
        Assert.Equal(1, GlobalVariables.GetIntegerValue(48));
        Assert.False(GlobalVariables.GetBooleanValue(21));

        // Setting integer 48 to 2 lets the prompt finish. Integer 48 returns to 0 and the queued
        // tip 6 then runs.
        GlobalVariables.SetIntegerValue(48, 2);
        StandIn.Frame(1f);
        Assert.Equal(0, GlobalVariables.GetIntegerValue(48));
        Assert.Equal(6, GlobalVariables.GetIntegerValue(22));
        Assert.Empty(StandIn.exceptions);

        Options.SetLanguage(0);
        // Back in language 0, the untranslated text is stored.
        Host.Run(prompt);
        Assert.Equal("Name your son", GlobalVariables.GetStringValue(20));
    }

    [Fact]
    public void MonthlyIncomeIsCalculatedOnTurnAdvanceShownAndAdded()
    {
        LordManager.instance.isAllied[etton] = true;
        LordManager.instance.isAllied[Host.Index(LordManager.instance.lordName, "Lord Lurs")] = true;
        // Worked example with two allied lords: gold 100 and supplies 50. Lord income is 6 gold
        // and 6 supplies, and agent cost is 9. Total gold is therefore 6 - 9 = -3, and total
        // supplies are 6. Adding the income gives gold 97 and supplies 56.
        GlobalVariables.SetIntegerValue(1, 100);
        GlobalVariables.SetIntegerValue(2, 50);
        PlayerMenus.GetMenuWithName("Monthly Income").TurnOn();
        MonthlyIncome_GUI gui = Labelled<MonthlyIncome_GUI>("Monthly Income");
        gui.gameObject.AddComponent<TurnAdvance>();

        // A frame must pass so that TurnAdvance and the GUI fill their labels before the buttons
        // are clicked.
        StandIn.Frame();
        Click(gui.AddMonthlyIncome);
        Click(gui.CloseMonthlyIncomePanel);

        Assert.Equal("Gold from Lords: 6", gui.monthlyGoldIncome.text);
        Assert.Equal("Supplies from Lords: 6", gui.monthlySuppliesIncome.text);
        Assert.Equal("Agent Cost: 9", gui.monthlyAgentCost.text);
        Assert.Equal("Total Gold: -3", gui.monthlyGoldTotal.text);
        Assert.Equal("Total Supplies: 6", gui.monthlySuppliesTotal.text);
        Assert.Equal(97, GlobalVariables.GetIntegerValue(1));
        Assert.Equal(56, GlobalVariables.GetIntegerValue(2));
        Assert.False(PlayerMenus.GetMenuWithName("Monthly Income").IsVisible());
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void ResourceBarShowsResourcesAndNextTurnOnlyWithEmptyQueue()
    {
        ResourcePanelLabels labels = Labelled<ResourcePanelLabels>("Resource Panel");
        labels.gameObject.AddComponent<TurnAdvanceBtn>();
        // Integers 1 to 4 take the values 10 to 40, and these must show in the gold, supplies,
        // army and content labels in that order.
        for (int id = 1; id <= 4; id++)
            GlobalVariables.SetIntegerValue(id, id * 10);
        int witch = System.Array.IndexOf(AgentManager.instance.type, AgentManager.AgentType.Witch);
        AgentManager.instance.isHired[witch] = AgentManager.instance.isAvailable[witch] = true;
        // After one witch is hired, CheckAgentNumbers must recount, so that the witch label reads
        // 1 on the next frame.
        AgentManager.instance.CheckAgentNumbers();
        MenuElement next = PlayerMenus.GetElementWithName("Resource Panel", "Next Turn");
        MenuElement inactive = PlayerMenus.GetElementWithName("Resource Panel", "Next Turn Inactive");

        StandIn.Frame();
        Assert.Equal(new[] { "10", "20", "30", "40", "1", "1", "", "1" },
            new[] { labels.goldText, labels.suppliesText, labels.armyText, labels.contentText, labels.generalsText,
                labels.witchesText, labels.huntersText, labels.pigeonsText }.Select(t => t.text));
        // With nothing queued, Next Turn is visible and its inactive twin is hidden. Queuing Stan
        // must swap them.
        Assert.True(next.IsVisible && !inactive.IsVisible);

        Queue("Stan");
        StandIn.Frame();
        Assert.True(!next.IsVisible && inactive.IsVisible);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void ResourcePanelCloseTurnsTogglesAndPreferencesOffAndOn()
    {
        ResourcePanelClose close = new GameObject("Close").AddComponent<ResourcePanelClose>();
        MenuToggle Toggle(string name) => (MenuToggle)PlayerMenus.GetElementWithName("Resource Panel", name);
        string[] names = { "Archives", "Map", "Allies", "Agents" };
        foreach (string name in names)
            Toggle(name).isOn = true;
        Menu panel = PlayerMenus.GetMenuWithName("Resource Panel"), preferences = PlayerMenus.GetMenuWithName("Preferences");

        // Each TurnOff handler unsets its matching toggle.
        foreach (UnityAction handler in new UnityAction[] { close.TurnOffArchives, close.TurnOffMap, close.TurnOffAllies, close.TurnOffAgents })
            Click(handler);
        Assert.All(names, name => Assert.False(Toggle(name).isOn));

        // With the panel on, the options button switches the Options toggle only. With the panel
        // off, it opens the Preferences menu instead.
        panel.TurnOn();
        Click(close.TurnOnOptions);
        Assert.True(Toggle("Options").isOn && !preferences.IsOn());
        Click(close.TurnOffOptions);
        Assert.False(Toggle("Options").isOn);

        panel.TurnOff();
        Click(close.TurnOnOptions);
        Assert.True(preferences.IsOn());
        Click(close.TurnOffOptions);
        Assert.False(preferences.IsOn());
    }

    [Fact]
    public void WalkAwayAtZeroRunsNoQueueListAndCountOnlyLeavesPetitionerStanding()
    {
        // Appending tip 9 to the no-queue action list makes its run observable through integer 22.
        Object.FindObjectOfType<NoQueueTriggerHolder>().noQueueTriggerActionList.actions.Add(new AdvisorTip { tipNumber = 9 });
        Host.Run(new QueueUp { petitioner = Host.Prefab("Lord Jovan") });
        GameObject lord = GameObject.Find("Lord Jovan(Clone)");
        Vector3 standing = lord.transform.position;
        Assert.True(GlobalVariables.GetBooleanValue(397));

        // Counting the only petitioner out brings integer 5 to 0. That runs the no-queue list and
        // clears boolean 397, while the lord keeps his position and his hotspot stays on.
        Host.Run(lord, new WalkAway { parameterID = 0, removeFromQueueCountOnly = true });

        Assert.Equal(0, GlobalVariables.GetIntegerValue(5));
        Assert.Equal(9, GlobalVariables.GetIntegerValue(22));
        Assert.False(GlobalVariables.GetBooleanValue(397));
        Assert.Equal(standing, lord.transform.position);
        Assert.True(lord.GetComponentInChildren<Hotspot>().IsOn());

        // A WalkAway without a target still brings the count back to 0 after one QueueUp.
        Host.Run(new QueueUp { petitioner = Host.Prefab("Stan") }, new WalkAway { removeFromQueueCountOnly = true });
        Assert.Equal(0, GlobalVariables.GetIntegerValue(5));
    }

    [Fact]
    public void QueueMovesKeptSerfUpWithHerFlagAndPutsHerBackOnReturn()
    {
        GameObject serf = Object.Instantiate(Host.Prefab("Aurelea"));
        serf.name = "Aurelea";
        GameObject agent = Queue("Stan");
        // dontInstantiate makes QueueUp use the given instance itself. Her name was set without
        // "(Clone)", so later checks compare against "Aurelea".
        Host.Run(new QueueUp { petitioner = serf, dontInstantiate = true });
        GameObject quest = Queue("Monsters");

        // As the queue moves up, her dontInstantiate flag has to travel to index 0 with her, and
        // queueCharacter keeps her prefab. Boolean 356 also ends up set.
        Host.Run(agent, new UpdateQueue { parameterID = 0 });

        Assert.Equal(new[] { serf, quest }, queue.queueCharacterInstance.Take(2));
        Assert.Same(Host.Prefab("Aurelea"), queue.queueCharacter[0]);
        Assert.Equal(new[] { true, false, false }, queue.dontInstantiate.Take(3));
        Assert.Equal(-0.95f, serf.transform.position.x, 3);
        Assert.True(GlobalVariables.GetBooleanValue(356));

        // Moving her away before QueueWaiting proves that the rebuild puts her back at x = -0.95
        // instead of cloning her again.
        serf.transform.position = Vector3.zero;
        Object.Destroy(quest);
        StandIn.Frame();
        Host.Run(new QueueWaiting());
        Assert.Equal(-0.95f, serf.transform.position.x, 3);
        Assert.Equal(new[] { "Aurelea", "Monsters(Clone)" }, queue.queueCharacterInstance.Take(2).Select(c => c.name));
    }

    [Fact]
    public void AddToQueueWithEveryPendingSlotFullChangesNothing()
    {
        int monsters = Host.Index(QuestManager.instance.questTitle, "Monsters");
        for (int i = 0; i < PendingQuestsManager.MAX_PENDING_QUESTS; i++)
            PendingQuestsManager.instance.characterSlot[i] = Host.Prefab("Rats");
        LordManager.instance.isInvited[etton] = true;

        // Every pending slot already holds Rats, so neither call can store its petitioner. The
        // quest's dialogue track stays 0 and the lord stays invited rather than away.
        Host.Run(Queue("Monsters"), new AddToQueue { parameterID = 0, dialogueNumber = 3 });
        Host.Run(Queue("Lord Etton"), new AddToQueue { parameterID = 0 });

        Assert.All(PendingQuestsManager.instance.characterSlot, c => Assert.Same(Host.Prefab("Rats"), c));
        Assert.Equal(0, QuestManager.instance.dialogueTrack[monsters]);
        Assert.False(LordManager.instance.isAway[etton]);
        Assert.True(LordManager.instance.isInvited[etton]);
    }
}
