/*
 * Drives the map, letter, quest log, dungeon, notification, evidence table and task panel code
 * through the calls the UI would make, then checks manager arrays, global variables and on-screen
 * text. The constructor rebuilds the scene, resets the managers and wires a MapButtons component
 * to freshly made UI objects. Helpers make buttons, toggles and location entries whose listeners
 * call into that component, and Click sends a pointer click so those listeners run. Action lists
 * run through Host.Run, and StandIn.Frame advances time so that queued notifications and deferred
 * removals have happened before the assertions read them.
 */
using System.Linq;
using AC;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MapLetterDungeonJobsTests
{
    readonly MapButtons map;
    readonly NotificationPanel notes;
    /// <summary>
    /// Three distinct sprites, compared by reference. A location's Image ends up with explored or
    /// unexplored, and icon is both the portrait shown for an unknown location and the gold
    /// notification icon.
    /// </summary>
    readonly Sprite explored = new Sprite(), unexplored = new Sprite(), icon = new Sprite();

    /// <summary>
    /// Runs before every test. It gives MapButtons every text, image, button and sprite field its
    /// methods write to, so the assertions can read back what those methods set.
    /// </summary>
    public MapLetterDungeonJobsTests()
    {
        ThroneRoom.Build();
        ObjectReferences.instance.ClearAllManagers();
        notes = GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>();
        map = new GameObject("MapButtonsCode").AddComponent<MapButtons>();
        map.mapReferences = new GameObject("MapReferences");
        map.mapReferences.AddComponent<MapReferences>();
        map.characterSprite = Ui<Image>("CharacterSprite");
        map.characterSprite.gameObject.AddComponent<RectTransform>();
        map.characterNameText = Ui<Text>("Name");
        map.characterAllianceText = Ui<Text>("Alliance");
        map.lordConfirm = Ui<Text>("LordConfirm");
        map.turnsToComplete = Ui<Text>("Turns");
        map.confirmTypeLocation = Ui<Text>("ConfirmType");
        map.confirmTurnsToComplete = Ui<Text>("ConfirmTurns");
        map.exploreBtn = new GameObject("ExploreBtn");
        map.inviteBtn = new GameObject("InviteBtn");
        map.exploredBG = explored;
        map.unExploredBG = unexplored;
        map.explorationIcon = icon;
    }

    /// <summary>
    /// Makes a new root GameObject named after the control and adds component T to it; nothing is
    /// parented.
    /// </summary>
    static T Ui<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Makes a Button whose click runs handler, so a MapButtons or panel method is called the way a
    /// real UI button would call it.
    /// </summary>
    static Button Button(UnityEngine.Events.UnityAction handler)
    {
        Button button = Ui<Button>("Button");
        button.onClick.AddListener(handler);
        return button;
    }

    /// <summary>
    /// Clicks through Pointer so the control's own listeners (a toggle's value change, a button's
    /// onClick) fire as they would for a real click.
    /// </summary>
    static void Click(Component control)
    {
        Pointer.Click(control.gameObject);
    }

    /// <summary>
    /// Builds one map location: a Toggle with an Image whose sprite exploring and
    /// UpdateLocationGraphic swap, a CharacterDialogues holding a dialogue named "&lt;name&gt;
    /// explored", and Icon, Marker and Label children, with the label reading "&lt;name&gt;
    /// Village". Toggling it calls ShowLocationPanel, and the toggle is stored at the given slot of
    /// allLocations.
    /// </summary>
    Toggle Location(string name, int slot)
    {
        Toggle toggle = Ui<Toggle>(name);
        toggle.gameObject.AddComponent<Image>();
        toggle.gameObject.AddComponent<CharacterDialogues>().characterDialogue = new[] { ThroneRoom.Dialogue(name + " explored") };
        Host.Child(toggle.gameObject, "Icon");
        Host.Child(toggle.gameObject, "Marker");
        Host.Child(toggle.gameObject, "Label").AddComponent<Text>().text = name + " Village";
        toggle.onValueChanged.AddListener(_ => map.ShowLocationPanel(toggle));
        map.allLocations[slot] = toggle.gameObject;
        return toggle;
    }

    /// <summary>
    /// Returns the text of the index-th child under Notifications, or null when there are fewer
    /// children. Index 0 holds the newest entry, as the notification tests assert.
    /// </summary>
    static string Note(int index = 0)
    {
        Transform parent = GameObject.Find("Notifications").transform;
        return parent.childCount > index ? parent.GetChild(index).GetComponentInChildren<Text>().text : null;
    }

    /// <summary>
    /// Picking an unexplored location shows "???", the exploration icon and 1 turn, with only the
    /// explore button active. With popup 83 at 0 the confirmation names the General. Confirming
    /// sends Stan away for 1 turn holding that location's dialogue and marks Oborka explored.
    /// </summary>
    [Fact]
    public void MapSendsGeneralToExploreUnknownLocation()
    {
        Toggle oborka = Location("Oborka", 0);
        Location("Hidden Hut", 1);
        Location("Grevno", 2);
        Click(oborka);
        Assert.Equal(("???", icon, "Turns to Complete: 1"), (map.characterNameText.text, map.characterSprite.sprite, map.turnsToComplete.text));
        Assert.Equal((true, false), (map.exploreBtn.activeSelf, map.inviteBtn.activeSelf));

        GlobalVariables.SetPopupValue(83, 0);
        Click(Button(map.AgentToExplore));
        Assert.Equal("Send General to explore?", map.confirmTypeLocation.text);
        Click(Button(map.ExploreLocation));

        int stan = Host.Index(AgentManager.instance.agentName, "Stan");
        Assert.False(AgentManager.instance.isAvailable[stan]);
        Assert.Equal(1, AgentManager.instance.backIn[stan]);
        Assert.Equal("Oborka explored", AgentManager.instance.holdDialogue[stan].name);
        Assert.Equal("General Sent!", GlobalVariables.GetStringValue(84));
        Assert.True(LocationManager.instance.isExplored[Host.Index(LocationManager.instance.locationName, "Oborka")]);

        // Only Oborka was explored by the test, yet Grevno in slot 2 also comes out explored from
        // the starting data, so the sprites read explored, unexplored, explored.
        LocationManager.instance.UpdateLocationGraphic();
        Assert.Equal(new[] { explored, unexplored, explored }, map.allLocations.Take(3).Select(l => l.GetComponent<Image>().sprite));
        // The send notification is queued rather than shown, so one 1.1 s frame passes before it
        // is read; "(1W)" matches the one turn away.
        StandIn.Frame(1.1f);
        Assert.Equal("General Sent (1W)", Note());
    }

    /// <summary>
    /// Castimir, lord of Turma, is not allied, so the panel offers the pigeon invite and hides
    /// explore. While he is dead the invite is refused and the single pigeon is kept. Once he is
    /// alive he is invited and the pigeon count drops to 0, and a third click reports that he is
    /// already invited.
    /// </summary>
    [Fact]
    public void MapInvitesLordOpensPanelsAndUnlocksLocations()
    {
        Click(Location("Turma", 0));
        Assert.Equal(("Castimir", "Not Allied", "Send Pigeon to invite Castimir?"), (map.characterNameText.text, map.characterAllianceText.text, map.lordConfirm.text));
        Assert.Equal((false, true), (map.exploreBtn.activeSelf, map.inviteBtn.activeSelf));

        Button invite = Button(map.InviteLord);
        int castimir = Host.Index(LordManager.instance.lordName, "Castimir");
        LordManager.instance.isDead[castimir] = true;
        Click(invite);
        Assert.Equal(("Lord is unavailable.", false, 1), (GlobalVariables.GetStringValue(84), LordManager.instance.isInvited[castimir], AgentManager.instance.pigeonsAvailable));
        LordManager.instance.isDead[castimir] = false;
        Click(invite);
        Assert.True(LordManager.instance.isInvited[castimir]);
        Assert.Equal("Castimir was invited!", GlobalVariables.GetStringValue(84));
        Assert.Equal(0, AgentManager.instance.pigeonsAvailable);
        Click(invite);
        Assert.Equal("Castimir is already invited!", GlobalVariables.GetStringValue(84));

        // Both menu elements start hidden. OpenInvitePanel runs openInvite, whose CastleLocations
        // action shows Armory in Castle Map. Turma stays hidden until OpenExplorePanel runs the
        // other asset.
        PlayerMenus.GetElementWithName("Castle Map", "Armory").IsVisible = false;
        PlayerMenus.GetElementWithName("Map", "Turma").IsVisible = false;
        map.openInvite = ScriptableObject.CreateInstance<ActionListAsset>();
        map.openInvite.actions.Add(new CastleLocations { locationName = "Armory", isCastleLocation = true });
        map.openExplore = ScriptableObject.CreateInstance<ActionListAsset>();
        map.openExplore.actions.Add(new CastleLocations { locationName = "Turma" });
        Click(Button(map.OpenInvitePanel));
        Assert.True(PlayerMenus.GetElementWithName("Castle Map", "Armory").IsVisible);
        Assert.False(PlayerMenus.GetElementWithName("Map", "Turma").IsVisible);
        Click(Button(map.OpenExplorePanel));
        Assert.True(PlayerMenus.GetElementWithName("Map", "Turma").IsVisible);

        PlayerMenus.GetMenuWithName("Tutorial Box").TurnOn();
        Click(Button(map.TurnOffMapTutorial));
        Assert.False(PlayerMenus.GetMenuWithName("Tutorial Box").IsOn());
    }

    /// <summary>
    /// An already explored location is refused with its label's text, and the general count stays
    /// at 1. Grevno, shown as home of King Eryk once the Player has a SpriteRenderer, hides both
    /// buttons and is refused as the player's own castle.
    /// </summary>
    [Fact]
    public void ExploreRefusesExploredLocationAndOwnCastleAndSendsLevyToPendingQuests()
    {
        GlobalVariables.SetPopupValue(83, 0);
        Click(Button(map.AgentToExplore));
        // The explore button is created before any location is chosen; each click acts on
        // whichever location was clicked last.
        Button explore = Button(map.ExploreLocation);
        Toggle oborka = Location("Oborka", 0);
        LocationManager.instance.isExplored[Host.Index(LocationManager.instance.locationName, "Oborka")] = true;
        Click(oborka);
        Click(explore);
        Assert.Equal("Oborka Village has already been explored!", GlobalVariables.GetStringValue(84));
        Assert.Equal(1, AgentManager.instance.generalsAvailable);

        GameObject.FindGameObjectWithTag("Player").AddComponent<SpriteRenderer>();
        Click(Location("Grevno", 1));
        Assert.Equal(("Home of", "King Eryk"), (map.characterNameText.text, map.characterAllianceText.text));
        Assert.False(map.exploreBtn.activeSelf || map.inviteBtn.activeSelf);
        Click(explore);
        Assert.Equal("You can't explore your own castle!", GlobalVariables.GetStringValue(84));

        // Once the Flooded Village quest is completed, unlocking shows levy slots 0 and 1 but not
        // slot 35.
        int quest = Host.Index(QuestManager.instance.questTitle, "Flooded Village");
        Toggle levy = Location("Flooded Village", 2);
        levy.gameObject.AddComponent<LevyCharacter>().levyCharacter = Host.Prefab("Flooded Village");
        map.levyLocation[0] = levy.gameObject;
        map.levyLocation[1] = new GameObject("Levy 1");
        map.levyLocation[35] = new GameObject("Levy 35");
        QuestManager.instance.isCompleted[quest] = true;
        LocationManager.instance.UnlockLevyLocations();
        Assert.Equal(new[] { true, true, false }, new[] { 0, 1, 35 }.Select(i => map.levyLocation[i].activeSelf));

        // Exploring a levy location puts its levy character in the first pending-quest slot for 1
        // turn, sets the quest's dialogue track to -1 and gives the toggle the explored sprite.
        // The next explore, at Hidden Hut, is refused with "No agents available!".
        Click(levy);
        Assert.Equal(("Hearing:", "Flooded Village", "Turns to Complete: 1"), (map.characterNameText.text, map.characterAllianceText.text, map.turnsToComplete.text));
        Click(explore);
        Assert.Equal(Host.Prefab("Flooded Village"), PendingQuestsManager.instance.characterSlot[0]);
        Assert.Equal((1, -1), (PendingQuestsManager.instance.characterBackIn[0], QuestManager.instance.dialogueTrack[quest]));
        Assert.Equal(explored, levy.GetComponent<Image>().sprite);
        Click(Location("Hidden Hut", 3));
        Click(explore);
        Assert.Equal("No agents available!", GlobalVariables.GetStringValue(84));

        // With the dialogue track at -50 and boolean 311 set, the same unlock hides slots 0 and 1
        // and shows slot 35.
        QuestManager.instance.dialogueTrack[quest] = -50;
        GlobalVariables.SetBooleanValue(311, true);
        LocationManager.instance.UnlockLevyLocations();
        Assert.Equal(new[] { false, false, true }, new[] { 0, 1, 35 }.Select(i => map.levyLocation[i].activeSelf));
    }

    /// <summary>
    /// Closing the castle map hides it and the tutorial, and puts the player 1.2 units left of the
    /// King Eryk object at the same height: x 3 gives 1.8.
    /// </summary>
    [Fact]
    public void CloseCastleMapWalksPlayerBesideKing()
    {
        new GameObject("King Eryk").transform.position = new Vector3(3f, -0.5f, 0f);
        Menu castle = PlayerMenus.GetMenuWithName("Castle Map"), tutorial = PlayerMenus.GetMenuWithName("Tutorial Box");
        castle.TurnOn();
        tutorial.TurnOn();
        Click(Button(Ui<CastleMap>("CastleMap").CloseCastleMap));
        Assert.Equal((false, false), (castle.IsVisible(), tutorial.IsOn()));
        Assert.Equal(new Vector3(1.8f, -0.5f, 0f), KickStarter.player.transform.position);
    }

    /// <summary>
    /// SendLetter with letter 3 sets boolean 16 false, boolean 18 true and integer 17 to 3, spawns
    /// the pigeon at (-0.72, 0.46) and fires pigeonFlyIn on PigeonStand. UpdateLetter, sent as a
    /// message, then fills letterText, and ClearLetterText empties it.
    /// </summary>
    [Fact]
    public void LetterArrivesByPigeonAndIsShownThenCleared()
    {
        Host.Run(new SendLetter { letterNumber = 3 });
        Assert.Equal((false, true, 3), (GlobalVariables.GetBooleanValue(16), GlobalVariables.GetBooleanValue(18), GlobalVariables.GetIntegerValue(17)));
        Assert.Equal(new Vector3(-0.72f, 0.46f, 0f), GameObject.Find("Pigeon(Clone)").transform.position);
        Assert.Equal("pigeonFlyIn", GameObject.Find("PigeonStand").GetComponent<Animator>().lastTrigger);

        Letter_GUI letter = Ui<Letter_GUI>("Letter");
        letter.letterText = Ui<Text>("LetterText");
        letter.SendMessage("UpdateLetter");
        Assert.StartsWith("Dear Father,\n\nKing Ivo greatly mourns", letter.letterText.text);
        Click(Button(letter.ClearLetterText));
        Assert.Equal("", letter.letterText.text);
    }

    /// <summary>
    /// Builds a quest log with four sections, each holding a Header toggle, and lets
    /// QuestLogSections provide the static section parents. The entry prefab's button calls
    /// SelectEntry. New entries are coloured red (r 1) and read ones black (r 0). The side-quest
    /// section is returned.
    /// </summary>
    static Transform QuestLog()
    {
        GameObject log = new GameObject("QuestLog");
        foreach (string name in new[] { "MainQuests", "SideQuests", "CompletedQuests", "FamilyQuests" })
        {
            Toggle header = Host.Child(Host.Child(log, name), "Header").AddComponent<Toggle>();
            // The CloseQuestLogSection component is looked up only when the toggle changes, so
            // adding it on the next line still works.
            header.onValueChanged.AddListener(_ => header.GetComponent<CloseQuestLogSection>().CloseSection());
            header.gameObject.AddComponent<CloseQuestLogSection>();
        }
        log.AddComponent<QuestLogSections>();
        // A selected entry's description is read back from this object by name.
        Ui<Text>("QuestDescription");
        GameObject entry = StandIn.Prefab("QuestEntry");
        entry.AddComponent<Button>().onClick.AddPersistentListener(entry.AddComponent<QuestEntry_GUI>(), nameof(QuestEntry_GUI.SelectEntry));
        Host.Child(entry, "Label").AddComponent<Text>();
        QuestLogManager.instance.questPrefab = entry;
        QuestLogManager.instance.newQuestColor = new Color(1f, 0f, 0f);
        QuestLogManager.instance.oldQuestColor = new Color(0f, 0f, 0f);
        return QuestLogSections.sideQuestParent;
    }

    /// <summary>
    /// Adding an entry places it after the Header as child 1, red because it is new. Selecting it
    /// shows the quest's description, marks the quest read and turns the entry black. Clicking the
    /// header hides and then reshows the entry, and "New Entry" appears after a 1.1 s frame.
    /// </summary>
    [Fact]
    public void ArchivesAddEntryThatIsReadAndSectionCollapses()
    {
        Transform section = QuestLog();
        Host.Run(new UpdateArchives { questName = "Angry Peasants", addEntry = true });
        Assert.Equal(2, section.childCount);
        GameObject entry = section.GetChild(1).gameObject;
        Assert.Equal(("Angry Peasants", 1f), (entry.GetComponentInChildren<Text>().text, entry.GetComponentInChildren<Text>().color.r));

        Click(entry.GetComponent<Button>());
        int quest = Host.Index(QuestManager.instance.questTitle, "Angry Peasants");
        Assert.Equal(QuestManager.instance.questDescription[quest], GameObject.Find("QuestDescription").GetComponent<Text>().text);
        Assert.True(QuestManager.instance.isRead[quest]);
        Assert.Equal(0f, entry.GetComponentInChildren<Text>().color.r);

        Toggle header = section.GetChild(0).GetComponent<Toggle>();
        Click(header);
        Assert.False(entry.activeSelf);
        Click(header);
        Assert.True(entry.activeSelf);
        StandIn.Frame(1.1f);
        Assert.Equal("New Entry", Note());
    }

    /// <summary>
    /// The entry is added without a notification, then updated and completed in one action. After a
    /// frame it has left the side section, where only the Header remains, for the completed
    /// section, and one temp reference is held. The text is appended after a blank line, the quest
    /// is completed and unread, and exactly one "Entry Completed" notification shows.
    /// </summary>
    [Fact]
    public void CompletingQuestMovesEntryToCompletedSectionWithOneNotification()
    {
        Transform section = QuestLog();
        int quest = Host.Index(QuestManager.instance.questTitle, "Angry Peasants");
        string before = QuestManager.instance.questDescription[quest];
        Host.Run(new UpdateArchives { questName = "Angry Peasants", addEntry = true, dontShowNotification = true });
        Host.Run(new UpdateArchives { questName = "Angry Peasants", updateEntry = true, completeEntry = true, addDescription = "They went home." });
        StandIn.Frame(1.1f);
        Assert.Equal(1, section.childCount);
        Transform completed = QuestLogSections.completeQuestParent;
        Assert.Equal(2, completed.childCount);
        Assert.Equal("Angry Peasants", completed.GetChild(1).GetComponent<QuestEntry_GUI>().originalText);
        Assert.Equal(1, QuestLogManager.instance.tempQuestRef.Count(r => r != null));
        Assert.Equal(before + "\n\nThey went home.", QuestManager.instance.questDescription[quest]);
        Assert.Equal((true, false), (QuestManager.instance.isCompleted[quest], QuestManager.instance.isRead[quest]));
        StandIn.Frame(1.1f);
        Assert.Equal(("Entry Completed", 1), (Note(), GameObject.Find("Notifications").transform.childCount));
    }

    /// <summary>
    /// Title ID 600 is translated to "Zorn" in language 4, and the appended text ID 601 only in
    /// language 3. The collapsed, already read entry is relabelled "Zorn" and turned red again.
    /// Language 3's description gets the translation, and language 4's gets the English source
    /// text. GetComponentInChildren(true) is needed because the collapsed entry is inactive.
    /// Completing on its own then moves the entry after one frame.
    /// </summary>
    [Fact]
    public void TranslatedCollapsedEntryIsUpdatedFromTheSourceTextAndCompleted()
    {
        Transform section = QuestLog();
        int quest = Host.Index(QuestManager.instance.questTitle, "Angry Peasants");
        QuestManager.instance.questTitleID[quest] = 600;
        KickStarter.runtimeLanguages.AddTranslation(600, 4, "Zorn");
        KickStarter.runtimeLanguages.AddTranslation(601, 3, "Sie gingen.");
        Options.SetLanguage(4);
        Host.Run(new UpdateArchives { questName = "Angry Peasants", addEntry = true, dontShowNotification = true });
        GameObject entry = section.GetChild(1).gameObject;
        entry.GetComponent<QuestEntry_GUI>().SelectEntry();
        Click(section.GetChild(0).GetComponent<Toggle>());

        Host.Run(new UpdateArchives { questName = "Angry Peasants", updateEntry = true, addDescription = "They went home.", addDescriptionID = 601 });
        Assert.Equal(("Zorn", 1f), (entry.GetComponentInChildren<Text>(true).text, entry.GetComponentInChildren<Text>(true).color.r));
        Assert.EndsWith("\n\nSie gingen.", QuestManager.instance.descriptionTranslation3[quest]);
        Assert.EndsWith("\n\nThey went home.", QuestManager.instance.descriptionTranslation4[quest]);
        Host.Run(new UpdateArchives { questName = "Angry Peasants", completeEntry = true });
        StandIn.Frame();
        Assert.Equal((1, 2), (section.childCount, QuestLogSections.completeQuestParent.childCount));
    }

    /// <summary>
    /// Imprisoning the Rats object passed as parameter 0 records "Rats" in prisoner slot 1 and sets
    /// boolean 238. Loading the cells places a copy at (-1.5, 0.075) facing sideways and spawns a
    /// Divine Intervention object. Releasing clears the slot, leaves integer 364 at 0 and raises no
    /// exceptions.
    /// </summary>
    [Fact]
    public void ImprisonedPetitionerAppearsInCellAndIsReleased()
    {
        GameObject rats = Object.Instantiate(Host.Prefab("Rats"));
        Host.Run(rats, new Imprison { parameterID = 0 });
        Assert.Equal(("Rats", true), (DungeonManager.instance.prisoner[1], GlobalVariables.GetBooleanValue(238)));

        Ui<LoadPrisoners>("Dungeon").SendMessage("LoadDungeonCells");
        // Both the instantiated object and the one loading spawns are named "Rats(Clone)", so the
        // test takes the last match.
        Transform cell = Object.FindObjectsOfType<Char>().Last(c => c.gameObject.name == "Rats(Clone)").transform;
        Assert.Equal(new Vector3(-1.5f, 0.075f, 0f), cell.position);
        Assert.Equal(1f, Mathf.Abs(cell.GetComponent<Char>().lookDirection.x));
        Assert.NotNull(GameObject.Find("Divine Intervention(Clone)"));

        Host.Run(rats, new Imprison { parameterID = 0, release = true });
        Assert.Equal(("", 0), (DungeonManager.instance.prisoner[1], GlobalVariables.GetIntegerValue(364)));
        Assert.Empty(StandIn.exceptions);
    }

    /// <summary>
    /// Seven petitioners are imprisoned in order. Releasing Goran, Velek, Alena and Bratislav
    /// leaves 2, 1, 1 and 0 in integer 364, and releasing Miro, who isn't held, keeps a preset 5.
    /// Miro and Goran, imprisoned next, fill slots 2 and 3, and loading the cells puts them at x
    /// -1.1 and -0.62 while Luba stays at 0.18.
    /// </summary>
    [Fact]
    public void ReleasingRecordsCellGroupAndFreedCellIsReusedAtItsPlace()
    {
        string[] names = { "Rado", "Bratislav", "Alena", "Sanya", "Luba", "Velek", "Goran" };
        foreach (string name in names)
            Host.Run(new Imprison { petitioner = Host.Prefab(name) });
        // Local helper: releases a petitioner and returns integer 364 as the release left it.
        int Release(string name)
        {
            Host.Run(new Imprison { petitioner = Host.Prefab(name), release = true });
            return GlobalVariables.GetIntegerValue(364);
        }
        Assert.Equal(new[] { 2, 1, 1, 0 }, new[] { Release("Goran"), Release("Velek"), Release("Alena"), Release("Bratislav") });
        GlobalVariables.SetIntegerValue(364, 5);
        Assert.Equal(5, Release("Miro"));

        Host.Run(new Imprison { petitioner = Host.Prefab("Miro") });
        Host.Run(new Imprison { petitioner = Host.Prefab("Goran") });
        Assert.Equal(("Miro", "Goran"), (DungeonManager.instance.prisoner[2], DungeonManager.instance.prisoner[3]));
        Ui<LoadPrisoners>("Dungeon").SendMessage("LoadDungeonCells");
        Assert.Equal(-1.1f, GameObject.Find("Miro(Clone)").transform.position.x, 4);
        Assert.Equal(-0.62f, GameObject.Find("Goran(Clone)").transform.position.x, 4);
        Assert.Equal(0.18f, GameObject.Find("Luba(Clone)").transform.position.x, 4);
    }

    /// <summary>
    /// Shown-now notifications skip the queue. The gold one, shown second with the flag true, sits
    /// on top with the gold icon and "+50" from integer 8. Below it is "Hunter Sent (2W)", whose 2
    /// comes from integer 13. Both remain at 7.9 s and are gone after 8.1 s.
    /// </summary>
    [Fact]
    public void NotificationShownNowNewestFirstAndGoneAfterEightSeconds()
    {
        GlobalVariables.SetIntegerValue(13, 2);
        GlobalVariables.SetIntegerValue(8, 50);
        notes.gold = icon;
        notes.ShowNotificationNow(NotificationPanel.NotificationType.HunterSend);
        notes.ShowNotificationNow(NotificationPanel.NotificationType.Gold, true);
        Assert.Equal(("+50", "Hunter Sent (2W)"), (Note(0), Note(1)));
        Assert.Equal(icon, GameObject.Find("Notifications").transform.GetChild(0).GetComponentInChildren<Image>().sprite);
        StandIn.Frame(7.9f);
        Assert.NotNull(Note());
        StandIn.Frame(0.2f);
        Assert.Null(Note());
    }

    /// <summary>
    /// Queued notifications appear one per second. At cumulative 0.5, 1.1, 1.6, 2.2 and 3.3 s there
    /// are 0, 1, 1, 2 and 2 shown, and the quest notice ends above the pigeon's "Invitation Sent".
    /// </summary>
    [Fact]
    public void QueuedNotificationsAppearOneASecond()
    {
        notes.ShowAgentSendNotification(AgentManager.AgentType.Pigeon);
        notes.ShowAgentSendNotification(AgentManager.AgentType.None);
        notes.ShowNotification(NotificationPanel.NotificationType.QuestNew);
        Transform shown = GameObject.Find("Notifications").transform;
        int[] counts = new[] { 0.5f, 0.6f, 0.5f, 0.6f, 1.1f }.Select(dt => { StandIn.Frame(dt); return shown.childCount; }).ToArray();
        Assert.Equal(new[] { 0, 1, 1, 2, 2 }, counts);
        Assert.Equal(("New Entry", "Invitation Sent"), (Note(0), Note(1)));
    }

    /// <summary>
    /// Inventory items 3 and 5 with booleans 216 and 215 show the phial and the letter but not the
    /// tooth. They unlock only the phial agent image and the letter clue image. The info buttons
    /// then write each choice's text.
    /// </summary>
    [Fact]
    public void EvidenceTableShowsCarriedItemsAndFoundClues()
    {
        EvidenceTableGUI table = Ui<EvidenceTableGUI>("EvidenceTable");
        (table.phialInfo, table.toothInfo, table.letterInfo) = (Ui<Text>("PhialInfo"), Ui<Text>("ToothInfo"), Ui<Text>("LetterInfo"));
        (table.phialGO, table.toothGO, table.letterGO) = (new GameObject("Phial"), new GameObject("Tooth"), new GameObject("Letter"));
        Image[] images = Enumerable.Range(0, 6).Select(i => Ui<Image>("Clue" + i)).ToArray();
        (table.phialAgentImage, table.phialClueImage, table.toothAgentImage, table.toothClueImage, table.letterAgentImage, table.letterClueImage)
            = (images[0], images[1], images[2], images[3], images[4], images[5]);
        (table.lockedClue, table.unlockedClue) = (unexplored, explored);
        KickStarter.runtimeInventory.Add(3);
        KickStarter.runtimeInventory.Add(5);
        GlobalVariables.SetBooleanValue(216, true);
        GlobalVariables.SetBooleanValue(215, true);

        table.UpdateEvidenceTable();
        Assert.Equal(new[] { true, false, true }, new[] { table.phialGO, table.toothGO, table.letterGO }.Select(g => g.activeSelf));
        Assert.Equal(new[] { explored, unexplored, unexplored, unexplored, unexplored, explored }, images.Select(i => i.sprite));

        Click(Button(() => table.UpdatePhialInfo(true)));
        Assert.StartsWith("The Witch tested", table.phialInfo.text);
        Click(Button(() => table.UpdatePhialInfo(false)));
        Assert.Equal("Question suspects.", table.phialInfo.text);
        Click(Button(() => table.UpdateToothInfo(true)));
        Assert.Equal("Seek Expert.", table.toothInfo.text);
        Click(Button(() => table.UpdateLetterInfo(false)));
        Assert.StartsWith("Lord Grego said", table.letterInfo.text);
    }

    /// <summary>
    /// The button adds empty task 1 and AddTask(text) adds task 2, and the UpdateTask action leaves
    /// the count at 2. Editing task 1 and calling CopyTaskToManager stores the new text. Deleting
    /// it shifts "Find the spy" to slot 1 and clears slot 2 after a frame, and that row sits at
    /// sibling index 1, after the Header. The toggle alternates the animator between On and Off.
    /// </summary>
    [Fact]
    public void TasksAreAddedEditedDeletedAndPanelSlides()
    {
        TasksPanel panel = Ui<TasksPanel>("TasksManagerPanelCode");
        panel.taskParent = new GameObject("Tasks");
        panel.taskParent.AddComponent<Animator>();
        Host.Child(panel.taskParent, "Header");
        // Each task row carries its own TasksPanel whose inputField is the Text under InputField,
        // and its Delete button calls DeleteTask with the row itself.
        GameObject row = panel.taskPrefab = StandIn.Prefab("Task");
        Host.Child(row, "Delete").AddComponent<Button>();
        GameObject field = Host.Child(row, "InputField");
        field.AddComponent<InputField>();
        row.AddComponent<TasksPanel>().inputField = Host.Child(field, "Text");
        row.GetComponent<TasksPanel>().inputField.AddComponent<Text>();
        row.GetComponentInChildren<Button>().onClick.AddPersistentListener(row.GetComponent<TasksPanel>(), nameof(TasksPanel.DeleteTask), row);

        Click(Button(() => panel.AddTask()));
        panel.AddTask("Find the spy");
        Host.Run(new UpdateTask { taskText = "ignored" });
        TasksManager tasks = TasksManager.instance;
        Assert.Equal((2, "", "Find the spy"), (tasks.taskCount, tasks.task[1], tasks.task[2]));
        Assert.Equal("Find the spy", tasks.taskGORef[2].GetComponentInChildren<InputField>().text);

        GameObject first = tasks.taskGORef[1];
        first.GetComponentInChildren<Text>().text = "Pay the army";
        first.GetComponent<TasksPanel>().CopyTaskToManager();
        Assert.Equal("Pay the army", tasks.task[1]);

        Button delete = first.GetComponentInChildren<Button>();
        Click(delete);
        StandIn.Frame();
        Assert.Equal((1, "Find the spy", ""), (tasks.taskCount, tasks.task[1], tasks.task[2]));
        Assert.Equal(1, tasks.taskGORef[1].transform.GetSiblingIndex());

        Toggle slide = Ui<Toggle>("TasksToggle");
        slide.onValueChanged.AddListener(_ => panel.OnOffAnimation());
        Click(slide);
        Assert.Equal("On", panel.taskParent.GetComponent<Animator>().lastState);
        Click(slide);
        Assert.Equal("Off", panel.taskParent.GetComponent<Animator>().lastState);
    }
}
