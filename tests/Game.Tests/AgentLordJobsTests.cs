/*
 * Tests the agent and lord actions and the agents and allies screens against a scene built by
 * ThroneRoom.Build. xUnit creates a new instance for each test, so the constructor rebuilds the
 * scene, calls ClearAllManagers and looks up the agent indices again before any test body runs.
 * Actions run through Host.Run, with a petitioner object first when one is needed. Screens are
 * assembled from Go and Ui objects and driven with Pointer.Click. Results are read back from the
 * manager arrays, global variables, KickStarter.dialog.lines and the notification queue through
 * Notes.
 */
using System.Linq;
using AC;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class AgentLordJobsTests
{
    readonly AgentManager agents;
    readonly LordManager lords;
    /// <summary>
    /// Indices into the agent arrays (isHired, isAvailable, backIn, holdDialogue), found by name,
    /// so they follow the scene's order rather than fixed numbers.
    /// </summary>
    readonly int stan, alena, velek, pigeon;

    public AgentLordJobsTests()
    {
        ThroneRoom.Build();
        ObjectReferences.instance.ClearAllManagers();
        (agents, lords) = (AgentManager.instance, LordManager.instance);
        stan = Host.Index(agents.agentName, "Stan");
        alena = Host.Index(agents.agentName, "Alena");
        velek = Host.Index(agents.agentName, "Velek");
        pigeon = Host.Index(agents.agentName, "Pigeon");
    }

    /// <summary>
    /// Same lookup for the lord arrays, keyed by the lord's full title.
    /// </summary>
    int Lord(string name) => Host.Index(lords.lordName, name);

    static GameObject Go(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        // Passing false keeps the child's local placement as set, not its world placement.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// Each UI piece gets its own object, so Pointer.Click on it reaches only that component and
    /// whatever else the test adds to the same object.
    /// </summary>
    static T Ui<T>(string name, GameObject parent = null) where T : Component => Go(name, parent).AddComponent<T>();

    /// <summary>Runs frames until n queued notifications have shown; their labels, oldest first.</summary>
    static string[] Notes(int n)
    {
        // The notification objects sit under Notifications newest first, so reversing the children
        // gives oldest first. Each label is the Text on the second child of a notification's first
        // child.
        StandIn.Frames(n, 1.1f);
        return GameObject.Find("Notifications").transform.Cast<Transform>().Reverse()
            .Select(t => t.GetChild(0).GetChild(1).GetComponent<Text>().text).ToArray();
    }

    static LordButtonIcons LordButton(string name)
    {
        // Fills every reference the lords panel touches. Gold, supplies and army are Text so their
        // counts can be read back, and the three colours differ so the name colour shows which one
        // was chosen.
        LordButtonIcons b = Ui<LordButtonIcons>(name);
        GameObject go = b.gameObject;
        b.characterName = Ui<Text>("Name", go);
        b.characterSprite = new Sprite { name = name };
        b.characterGO = Ui<Image>("Portrait", go).gameObject;
        b.hasNewsIcon = Go("News", go);
        b.inviteImg = Go("Invited", go);
        b.awayImg = Go("Away", go);
        b.deadImg = Go("Dead", go);
        b.goldIcon = Ui<Text>("Gold", go).gameObject;
        b.suppliesIcon = Ui<Text>("Supplies", go).gameObject;
        b.armyIcon = Ui<Text>("Army", go).gameObject;
        b.specialIcon = Go("Special", go);
        b.alliedColour = new Color(0, 1, 0);
        b.neutralColour = new Color(1, 1, 1);
        b.notAvailableColour = new Color(1, 0, 0);
        return b;
    }

    [Fact]
    public void AgentHireHiresThePetitionerFromTheQueue()
    {
        int rado = Host.Index(agents.agentName, "Rado");
        // Rado is given as the petitioner object and the action names no agent, so the hire must
        // take Rado from that object.
        Host.Run(Object.Instantiate(Host.Prefab("Rado")), new AgentHire { parameterID = 0 });

        Assert.True(agents.isHired[rado] && agents.isAvailable[rado]);
        Assert.Equal(2, GlobalVariables.GetIntegerValue(94));
        Assert.Equal(2, GlobalVariables.GetIntegerValue(95));
        Assert.Equal(new[] { "General Hired" }, Notes(1));
    }

    [Fact]
    public void AgentSendSendsOneAgentOfEachTypeAndGoesOn()
    {
        // Alena is hired by hand so a General (Stan) and a Witch (Alena) are both free;
        // CheckAgentNumbers then recounts from the arrays.
        agents.isHired[alena] = agents.isAvailable[alena] = true;
        agents.CheckAgentNumbers();
        ActionListAsset hold = ThroneRoom.Dialogue("Hold");
        // With numberOfAgents 2 the first two slots are sent: the General (Stan) for 3 weeks with
        // the hold dialogue, and the Witch (Alena) for 2 weeks with none.
        AgentSend send = new AgentSend
        {
            numberOfAgents = 2,
            type = new[] { AgentManager.AgentType.General, AgentManager.AgentType.Witch, AgentManager.AgentType.None },
            backIn = new[] { 3, 2, 0 },
            holdDialogue = new[] { hold, null, null },
        };

        // The hire queued after the send happens here, so Velek is hired and his note comes third;
        // in the next test a refused send stops it.
        Host.Run(send, new AgentHire { petitioner = Host.Prefab("Velek") });

        Assert.True(GlobalVariables.GetBooleanValue(7));
        Assert.False(agents.isAvailable[stan] || agents.isAvailable[alena]);
        Assert.Equal((3, 2), (agents.backIn[stan], agents.backIn[alena]));
        Assert.Same(hold, agents.holdDialogue[stan]);
        Assert.Equal(0, GlobalVariables.GetIntegerValue(95) + GlobalVariables.GetIntegerValue(97));
        Assert.True(agents.isHired[velek]);
        // Global 13 holds the last send's weeks by the time the queue shows them.
        Assert.Equal(new[] { "General Sent (2W)", "Witch Sent (2W)", "Hunter Hired" }, Notes(3));
    }

    [Fact]
    public void AgentSendRefusesTheWholeSendWhenOneTypeHasNobodyFree()
    {
        // Builds a new action for each run, each asking for one General and one Witch.
        AgentSend Send() => new AgentSend
        {
            numberOfAgents = 2,
            type = new[] { AgentManager.AgentType.General, AgentManager.AgentType.Witch, AgentManager.AgentType.None },
            backIn = new[] { 3, 2, 0 },
        };

        // Only Stan is hired, so no Witch is free. The send is refused as a whole, Stan keeps 0
        // weeks, and the AgentHire queued after it never hires Velek.
        Host.Run(Send(), new AgentHire { petitioner = Host.Prefab("Velek") });
        GlobalVariables.SetBooleanValue(53, true);
        Host.Run(Send());

        Assert.False(GlobalVariables.GetBooleanValue(7));
        Assert.True(agents.isAvailable[stan]);
        Assert.Equal(0, agents.backIn[stan]);
        Assert.False(agents.isHired[velek]);
        Assert.Equal(new[] { "Advisor: We don't have enough witches available, Your Grace!",
            "Player: I don't think there's enough witches..." }, KickStarter.dialog.lines);
        // A refused send queues no notification, even after a frame runs.
        Assert.Empty(Notes(1));

        // Two generals asked for while one is free.
        Host.Run(new AgentSend { numberOfAgents = 2, type = new[] { AgentManager.AgentType.General, AgentManager.AgentType.General, AgentManager.AgentType.None } });
        // Refused as well: Stan stays home and the dialogue grows by one line, from 2 to 3.
        Assert.False(GlobalVariables.GetBooleanValue(7));
        Assert.True(agents.isAvailable[stan]);
        Assert.Equal(3, KickStarter.dialog.lines.Count);
    }

    [Fact]
    public void AgentRoomPlacesAvailableAgentsAtTheMarker()
    {
        GameObject marker = Go("Marker");
        marker.transform.position = new Vector3(2, 3, 0);

        // AgentRoom is handed the prefab and places an instance, found by Unity's "(Clone)"
        // suffix. Rado is not available in a fresh scene, so no Rado clone appears.
        Host.Run(Host.Prefab("Stan"), new AgentRoom { parameterID = 0, marker = marker });
        Host.Run(Host.Prefab("Rado"), new AgentRoom { parameterID = 0, marker = marker });

        Assert.Equal(marker.transform.position, GameObject.Find("Stan(Clone)").transform.position);
        Assert.Null(GameObject.Find("Rado(Clone)"));
    }

    [Fact]
    public void AgentsScreenShowsTheClickedAgentAndTheIcons()
    {
        AgentPanel panel = Ui<AgentPanel>("AgentPanel");
        panel.characterName = Ui<Text>("Name");
        panel.agentDescription = Ui<Text>("Description");
        panel.agentCost = Ui<Text>("Cost");
        panel.totalAgentCost = Ui<Text>("Total");
        panel.awayText = Ui<Text>("AwayText");
        panel.isAwayGO = Go("IsAway");
        Sprite cover = new Sprite { name = "cover" };
        // Each slot is a Toggle, on by default, whose change calls ViewAgent. A click flips it,
        // which shows that slot's agent; the icons keep a shared cover sprite for a slot with no
        // agent.
        AgentButtonIcons Slot(string name)
        {
            Toggle toggle = Ui<Toggle>(name);
            toggle.onValueChanged.AddListener(_ => panel.ViewAgent(toggle));
            AgentButtonIcons icons = toggle.gameObject.AddComponent<AgentButtonIcons>();
            icons.defaultAgentCover = cover;
            icons.characterSprite = new Sprite { name = name };
            icons.characterGO = Ui<Image>("Portrait", toggle.gameObject).gameObject;
            icons.awayImg = Go("AwayImg", toggle.gameObject);
            return icons;
        }
        AgentButtonIcons stanSlot = Slot("Stan"), radoSlot = Slot("Rado");
        Button open = Ui<Button>("Agents");
        open.onClick.AddListener(panel.FirstAgentClick);

        // The open button reaches FirstAgentClick through onClick. Stan is shown with cost and
        // total both 9 and no away marker.
        Pointer.Click(open.gameObject);
        Assert.Equal(("Stan", "9", "9"), (panel.characterName.text, panel.agentCost.text, panel.totalAgentCost.text));
        Assert.False(panel.isAwayGO.activeSelf);

        // Stan is sent away by hand. The click flips his toggle from on to off, which still fires
        // ViewAgent, and the away text reads the 2 weeks from backIn.
        agents.isAvailable[stan] = false;
        agents.backIn[stan] = 2;
        Pointer.Click(stanSlot.gameObject);
        Assert.Equal("Away 2 Weeks", panel.awayText.text);
        Assert.True(panel.isAwayGO.activeSelf);

        // Rado is not hired in this fresh scene, so his slot shows the empty-slot text with no
        // cost and hides the away marker.
        Pointer.Click(radoSlot.gameObject);
        Assert.Equal(("Agent Slot Available", "", false), (panel.characterName.text, panel.agentCost.text, panel.isAwayGO.activeSelf));

        // One frame runs before the slot icons are checked: Stan's own portrait with his away
        // image, and the shared cover in Rado's slot.
        StandIn.Frame();
        Assert.Same(stanSlot.characterSprite, stanSlot.characterGO.GetComponent<Image>().sprite);
        Assert.True(stanSlot.awayImg.activeSelf);
        Assert.Same(cover, radoSlot.characterGO.GetComponent<Image>().sprite);
        Assert.False(radoSlot.awayImg.activeSelf);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void LordAllianceAlliesTheLordWithTransferArmyAndNews()
    {
        int etton = Lord("Lord Etton");
        // Global 0 is set below the 30 that the next test uses as its limit. Global 3 starts at
        // 1000, so Etton's 230 shows as 1000 + 230 = 1230.
        GlobalVariables.SetIntegerValue(0, 10);
        GlobalVariables.SetIntegerValue(3, 1000);

        // Becoming an ally adds Etton's 230 to globals 3 and 10. It also records a weekly transfer
        // of 6 gold, which becomes the monthly income, and queues one "+230" note.
        Host.Run(Object.Instantiate(Host.Prefab("Lord Etton")), new LordAlliance
        { parameterID = 0, becomesAlly = true, hasNews = true, updateSpecial = true, newSpecial = "Horses" });

        Assert.True(lords.isAllied[etton] && lords.hasNews[etton]);
        Assert.Equal("Horses", lords.lordSpecial[etton]);
        Assert.Equal((1230, 230), (GlobalVariables.GetIntegerValue(3), GlobalVariables.GetIntegerValue(10)));
        Assert.Equal(("Lord Etton", 6), (WeeklyIncomeManager.instance.transferTitle[0], WeeklyIncomeManager.instance.transferGold[0]));
        Assert.Equal(6, MonthlyIncomeManager.instance.monthlyGoldIncome);
        Assert.Equal(5, GlobalVariables.GetIntegerValue(367));
        Assert.Equal(new[] { "+230" }, Notes(1));
    }

    [Fact]
    public void LordAllianceChangesTheArmyOnlyBeforeDay30AndNeverTwice()
    {
        GameObject etton = Object.Instantiate(Host.Prefab("Lord Etton"));
        WeeklyIncomeManager weekly = WeeklyIncomeManager.instance;
        // At 30 the army is left alone, so global 3 stays 1000. Allying twice adds no second
        // transfer, so slot 1 stays empty.
        GlobalVariables.SetIntegerValue(0, 30);
        GlobalVariables.SetIntegerValue(3, 1000);

        Host.Run(etton, new LordAlliance { parameterID = 0, becomesAlly = true });
        Host.Run(etton, new LordAlliance { parameterID = 0, becomesAlly = true });
        Assert.Equal(("Lord Etton", ""), (weekly.transferTitle[0], weekly.transferTitle[1]));
        Assert.Equal(1000, GlobalVariables.GetIntegerValue(3));

        // Cancelling clears Etton's transfer entry and takes back no army.
        Host.Run(etton, new LordAlliance { parameterID = 0, cancelsAlliance = true });
        Assert.False(lords.isAllied[Lord("Lord Etton")]);
        Assert.Equal("", weekly.transferTitle[0]);
        Assert.Equal(1000, GlobalVariables.GetIntegerValue(3));

        // At 29 Friderick's alliance adds 80 (1000 to 1080). His death then clears the transfer
        // entry but keeps the 80, and only the one "+80" note comes out of two frames.
        GlobalVariables.SetIntegerValue(0, 29);
        GameObject friderick = Object.Instantiate(Host.Prefab("Sir Friderick"));
        Host.Run(friderick, new LordAlliance { parameterID = 0, becomesAlly = true });
        Host.Run(friderick, new LordAlliance { parameterID = 0, dies = true });
        Assert.Equal(1080, GlobalVariables.GetIntegerValue(3));
        Assert.Equal("", weekly.transferTitle[0]);
        Assert.Equal(3, GlobalVariables.GetIntegerValue(367));
        Assert.Equal(new[] { "+80" }, Notes(2));
    }

    [Fact]
    public void LordAllianceDeathOrAbsenceBringsTheInvitationPigeonBack()
    {
        int etton = Lord("Lord Etton"), lena = Lord("Lady Lena");
        // An invited lord holds the pigeon, so removing him through death or absence must hand it
        // back.
        lords.isInvited[etton] = true;
        agents.isAvailable[pigeon] = false;
        Host.Run(Object.Instantiate(Host.Prefab("Lord Etton")), new LordAlliance { parameterID = 0, dies = true });
        Assert.True(lords.isDead[etton]);
        Assert.False(lords.isInvited[etton]);
        Assert.True(agents.isAvailable[pigeon]);
        Assert.Equal(0, GlobalVariables.GetIntegerValue(367));

        lords.isInvited[lena] = true;
        agents.isAvailable[pigeon] = false;
        // No petitioner object: the lord is found by constant ID.
        int lenaID = Host.Prefab("Lady Lena").GetComponent<ConstantID>().constantID;
        Host.Run(new LordAlliance { constantID = lenaID, isAway = true });
        Assert.True(lords.isAway[lena] && agents.isAvailable[pigeon]);
        Assert.False(lords.isInvited[lena]);
        Assert.Equal(4, GlobalVariables.GetIntegerValue(367));
        // isBack only clears the away flag. The two "Pigeon Available" notes come from the death
        // and the absence.
        Host.Run(new LordAlliance { constantID = lenaID, isBack = true });
        Assert.False(lords.isAway[lena]);
        Assert.Equal(new[] { "Pigeon Available", "Pigeon Available" }, Notes(2));
    }

    [Fact]
    public void AlliesScreenShowsKnownLordsAndInvitesOne()
    {
        int etton = Lord("Lord Etton");
        // Etton is heard of, met, allied and has news, so his button shows in the allied colour.
        // Lurs is left unknown, so his button is hidden.
        lords.hasHeardOf[etton] = lords.isMet[etton] = lords.isAllied[etton] = lords.hasNews[etton] = true;
        LordButtonIcons ettonButton = LordButton("Lord Etton"), lursButton = LordButton("Lord Lurs");
        LordsPanel panel = Ui<LordsPanel>("LordsPanel");
        (panel.lordGO[0], panel.lordGO[1]) = (ettonButton.gameObject, lursButton.gameObject);

        // Fills each button from the managers: Etton's gold, supplies and army read 6, 0 and 230.
        panel.UpadateLords();
        Assert.True(ettonButton.gameObject.activeSelf);
        Assert.False(lursButton.gameObject.activeSelf);
        Assert.Equal(ettonButton.alliedColour, ettonButton.characterName.color);
        Assert.Same(ettonButton.characterSprite, ettonButton.characterGO.GetComponent<Image>().sprite);
        Assert.Equal(new[] { "6", "0", "230" }, new[] { ettonButton.goldIcon, ettonButton.suppliesIcon, ettonButton.armyIcon }
            .Select(g => g.GetComponent<Text>().text));
        Assert.True(ettonButton.hasNewsIcon.activeSelf);
        Assert.False(ettonButton.inviteImg.activeSelf || ettonButton.awayImg.activeSelf || ettonButton.deadImg.activeSelf || ettonButton.specialIcon.activeSelf);

        Toggle toggle = ettonButton.gameObject.AddComponent<Toggle>();
        // Turned off before the listener is added, so this change calls nothing. The click below
        // then turns it on and calls ViewLord, which opens the quest popup.
        toggle.isOn = false;
        ettonButton.questName = "Monsters";
        ettonButton.questPopup = Go("QuestPopup");
        ettonButton.lordDescription = Ui<Text>("LordDescription");
        toggle.onValueChanged.AddListener(_ => ettonButton.ViewLord(toggle));
        Pointer.Click(ettonButton.gameObject);
        Assert.True(ettonButton.questPopup.activeSelf);
        Assert.Equal(QuestManager.instance.questDescription[0], ettonButton.lordDescription.text);

        // parentButton ties the invite to Etton's button, whose invite image must show once he is
        // invited.
        InviteButton invite = Ui<InviteButton>("Invite", ettonButton.gameObject);
        invite.parentButton = ettonButton.gameObject;
        invite.gameObject.AddComponent<Button>().onClick.AddListener(invite.InviteLord);
        // Inviting takes the pigeon, writes the message to global string 84 and queues one
        // "Invitation Sent" note.
        Pointer.Click(invite.gameObject);
        Assert.True(lords.isInvited[etton]);
        Assert.False(agents.isAvailable[pigeon]);
        Assert.Equal("Lord Etton was invited!", GlobalVariables.GetStringValue(84));
        Assert.True(ettonButton.inviteImg.activeSelf);
        Assert.Equal(new[] { "Invitation Sent" }, Notes(1));
    }

    [Fact]
    public void AlliesScreenAfterDay30ListsTheLordsTheStoryLeavesKnown()
    {
        // Lord indices whose buttons fill lordGO in this order; Visible maps the active buttons
        // back to these indices.
        int[] shown = { 2, 7, 16, 17, 18, 24, 25 };
        LordsPanel panel = Ui<LordsPanel>("LordsPanel");
        for (int k = 0; k < shown.Length; k++) panel.lordGO[k] = LordButton(lords.lordName[shown[k]]).gameObject;
        int[] Visible()
        {
            panel.UpadateLords();
            return shown.Where((_, k) => panel.lordGO[k].activeSelf).ToArray();
        }
        // After day 30 the list follows popups 172 and 173 and lord 18's death. With 172 at 1, 173
        // at 2 and lord 18 dead, lords 2 and 18 are hidden.
        GlobalVariables.SetIntegerValue(0, 31);
        GlobalVariables.SetPopupValue(172, 1);
        GlobalVariables.SetPopupValue(173, 2);
        lords.isDead[18] = true;
        Assert.Equal(new[] { 7, 16, 17, 24, 25 }, Visible());

        // With 172 at 0, 173 at 1 and lord 18 alive, lord 16 is hidden and lord 18 shows; lord 2
        // stays hidden.
        GlobalVariables.SetPopupValue(172, 0);
        GlobalVariables.SetPopupValue(173, 1);
        lords.isDead[18] = false;
        Assert.Equal(new[] { 7, 17, 18, 24, 25 }, Visible());

        // Setting 173 to 0 hides lord 17 as well.
        GlobalVariables.SetPopupValue(173, 0);
        Assert.Equal(new[] { 7, 18, 24, 25 }, Visible());
    }

    [Fact]
    public void InviteButtonTellsWhyALordCannotBeInvited()
    {
        GameObject info = Go("Info");
        Text infoText = Ui<Text>("InfoText");
        // Each call builds a fresh lord button with an invite child that shares one info panel and
        // text. It resets them, clicks, and returns the info text, or null when the panel stays
        // hidden because the invite went through.
        string Invite(string lord)
        {
            InviteButton invite = Ui<InviteButton>("Invite", LordButton(lord).gameObject);
            (invite.parentButton, invite.infoPanel, invite.infoText) = (invite.transform.parent.gameObject, info, infoText);
            invite.gameObject.AddComponent<Button>().onClick.AddListener(invite.InviteLord);
            infoText.text = "";
            info.SetActive(false);
            Pointer.Click(invite.gameObject);
            return info.activeSelf ? infoText.text : null;
        }
        lords.isDead[Lord("Lord Etton")] = true;

        Assert.Equal("Lord is currently away.", Invite("King Ivo"));
        Assert.Equal("Lord is unavailable.", Invite("Lord Etton"));
        // Lurs's first invite succeeds and takes the pigeon. His second invite is refused as
        // already invited, and Banker then finds no pigeon.
        Assert.Null(Invite("Lord Lurs"));
        Assert.Equal("Lord Lurs is already invited!", Invite("Lord Lurs"));
        Assert.Equal("No Pigeons Available!", Invite("Banker"));
        // A refused invite changes nothing: Banker stays uninvited, global 383 stays false and
        // global 101 stays 0.
        Assert.False(lords.isInvited[Lord("Banker")] || GlobalVariables.GetBooleanValue(383));
        Assert.Equal(0, GlobalVariables.GetIntegerValue(101));

        // Freeing the pigeon by hand lets the same Banker invite go through and set global 383.
        agents.isAvailable[pigeon] = true;
        Assert.Null(Invite("Banker"));
        Assert.True(GlobalVariables.GetBooleanValue(383));
        Assert.Empty(StandIn.exceptions);
    }
}
