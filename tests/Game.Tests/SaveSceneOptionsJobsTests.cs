/*
 * Exercises the save and load round trip, the new-game reset, conversation state carried across a
 * scene change, action-list parameter handoff, the options panel and translation lookup, all
 * against a throne room built by NewWorld. Each test gets its own temporary save folder from the
 * constructor, and Dispose removes it. State() turns every public field of the managers into a
 * string, so a test can compare the whole game state before and after a round trip or a reset with
 * one dictionary comparison. Save tests call SaveGame, rebuild with NewWorld, then LoadGame, so
 * loaded values are checked against a world whose managers were cleared in between.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AC;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SaveSceneOptionsJobsTests : IDisposable
{
    /// <summary>
    /// Reassigned by every NewWorld call, so after a rebuild it points at the new panel and not at
    /// the one that was saved.
    /// </summary>
    TasksPanel tasks;

    public SaveSceneOptionsJobsTests()
    {
        // xUnit creates a new class instance per test, so each test writes into a fresh GUID-named
        // folder and slot numbers never collide between tests.
        SaveSystem.SaveFolder = Path.Combine(Path.GetTempPath(), "C1_" + Guid.NewGuid().ToString("N"));
        NewWorld();
    }

    /// <summary>The throne room with the quest log sections and the tasks panel the loading code looks up.</summary>
    void NewWorld()
    {
        ThroneRoom.Build();
        // Managers are cleared before the UI is rebuilt, so calling NewWorld between SaveGame and
        // LoadGame starts the load from empty manager state.
        ObjectReferences.instance.ClearAllManagers();
        foreach (string section in new[] { "MainQuests", "SideQuests", "CompletedQuests", "FamilyQuests" })
            Host.Child(new GameObject(section), "Toggle").AddComponent<Toggle>();
        new GameObject("QuestLog").AddComponent<QuestLogSections>();
        GameObject entry = StandIn.Prefab("QuestEntry");
        entry.AddComponent<Text>();
        entry.AddComponent<QuestEntry_GUI>();
        QuestLogManager.instance.questPrefab = entry;
        tasks = new GameObject("TasksManagerPanelCode").AddComponent<TasksPanel>();
        tasks.taskParent = new GameObject("Tasks");
        Host.Child(tasks.taskParent, "Header");
        tasks.taskPrefab = StandIn.Prefab("Task");
        Host.Child(tasks.taskPrefab, "Delete");
        Host.Child(tasks.taskPrefab, "Input").AddComponent<InputField>();
    }

    public void Dispose()
    {
        if (Directory.Exists(SaveSystem.SaveFolder))
            Directory.Delete(SaveSystem.SaveFolder, true);
    }

    /// <summary>Every public array and number the managers keep, by "Manager.field".</summary>
    static Dictionary<string, string> State()
    {
        var state = new Dictionary<string, string>();
        foreach (object manager in new object[] { QueueManager.instance, QuestManager.instance, PendingQuestsManager.instance,
            LordManager.instance, AgentManager.instance, LocationManager.instance, DungeonManager.instance,
            QuestLogManager.instance, TasksManager.instance, WeeklyIncomeManager.instance })
            foreach (var field in manager.GetType().GetFields())
            {
                object value = field.GetValue(manager);
                // Collections are joined with "|" and Unity objects are replaced by their name, or
                // "null" when destroyed, so two different instances with the same name compare
                // equal. Strings are excluded because a string is itself IEnumerable and would
                // otherwise be split into characters. For example, a bool array {true, false}
                // becomes "True|False".
                state[manager.GetType().Name + "." + field.Name] = value is IEnumerable list && !(value is string)
                    ? string.Join("|", list.Cast<object>().Select(v => v is UnityEngine.Object o ? (o ? o.name : "null") : v))
                    : value?.ToString();
            }
        return state;
    }

    [Fact]
    public void SavedGameLoadsEveryManagerBackInANewWorldAndDeleteAllSavesEmptiesTheFolder()
    {
        GlobalVariables.SetIntegerValue(0, 12);
        QueueManager.instance.QueueUp(Host.Prefab("Stan"), false);
        QueueManager.instance.queueSlot[1] = QueueManager.instance.dontInstantiate[1] = true;
        QueueManager.instance.queueCharacter[1] = Host.Prefab("Rats");
        QuestManager quests = QuestManager.instance;
        (quests.dialogueTrack[3], quests.agentDialogueTrack[3], quests.isCompleted[2], quests.isRead[3]) = (2, 1, true, true);
        quests.questDescription[3] = "Rats, everywhere";
        quests.descriptionTranslation4[3] = "Krysy, vsude";
        PendingQuestsManager.instance.characterSlot[1] = Host.Prefab("Rats");
        PendingQuestsManager.instance.characterBackIn[1] = 4;
        LordManager lords = LordManager.instance;
        (lords.isDead[5], lords.isAllied[11], lords.isInvited[12], lords.isUpset[13], lords.hasNews[14]) = (true, true, true, true, true);
        (lords.lordSpecial[11], lords.lordDescription[11]) = ("dustLord", "Brunl's friend");
        AgentManager agents = AgentManager.instance;
        (agents.isHired[3], agents.isAvailable[4], agents.backIn[3], agents.paidForAgent[3]) = (true, true, 2, true);
        agents.holdDialogue[3] = ObjectReferences.instance.actionListValues[2];
        agents.CheckAgentNumbers();
        (LocationManager.instance.isExplored[4], LocationManager.instance.dialogTracker[5]) = (true, 3);
        DungeonManager.instance.Imprison("Rats");
        QuestLogManager.instance.AddEntry(quests.questTitle[3]);
        tasks.AddTask("Buy bread, salt");
        WeeklyIncomeManager.instance.AddTransfer("Taxes", 10, -2, 3, 1, true);
        WeeklyIncomeManager.instance.isUpgradeBought[5] = true;
        var saved = State();

        Host.Run(new CreateSaveName());
        SaveSystem.SaveGame(1);
        NewWorld();
        SaveSystem.LoadGame(1);

        var loaded = State();
        // After the round trip, queueCharacterInstance is the only field whose string is expected
        // to differ from the snapshot taken before saving.
        Assert.Equal(new[] { "QueueManager.queueCharacterInstance" }, saved.Keys.Where(k => saved[k] != loaded[k]));
        // Variable 361 is filled by CreateSaveName: "#" plus the value 12 set in variable 0, three
        // spaces, a four-digit group and two two-digit groups with single non-digit separators,
        // three spaces, then two two-digit groups.
        Assert.Matches(@"^#12   \d{4}\D\d\d\D\d\d   \d\d\D\d\d$", GlobalVariables.GetStringValue(361));
        Assert.Equal(1, SaveSystem.GetNumSlots());
        Host.Run(new DeleteAllSaves());
        Assert.Equal(0, SaveSystem.GetNumSlots());
    }

    [Fact]
    public void AnAgentHoldingItsAgentDialogueIsSavedAndLoaded()
    {
        AgentManager agents = AgentManager.instance;
        int stan = Host.Index(agents.agentName, "Stan");
        (agents.isAvailable[stan], agents.backIn[stan]) = (false, 2);
        agents.holdDialogue[stan] = Host.Prefab("Stan").GetComponent<CharacterDialogues>().agentDialogue[0];

        SaveSystem.SaveGame(1);
        NewWorld();
        SaveSystem.LoadGame(1);

        // Assert.Same requires the loaded reference to be the prefab's own dialogue object,
        // resolved back from the save rather than rebuilt.
        Assert.Same(Host.Prefab("Stan").GetComponent<CharacterDialogues>().agentDialogue[0], AgentManager.instance.holdDialogue[stan]);
        Assert.Equal((false, 2), (AgentManager.instance.isAvailable[stan], AgentManager.instance.backIn[stan]));
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void NewGameClearsTheManagersAndFindsCharactersByConstantID()
    {
        var fresh = State();
        GameObject rats = UnityEngine.Object.Instantiate(Host.Prefab("Rats"));
        int ratsID = rats.GetComponent<ConstantID>().constantID;
        Assert.Same(rats, FindObject.FindObjectByConstantID(ratsID));
        Assert.Same(Host.Prefab("Rats"), FindObject.FindCharacterByConstantID(ratsID));
        // -5 matches no ConstantID, so the lookup is expected to return null rather than throw.
        Assert.Null(FindObject.FindObjectByConstantID(-5));
        Host.Run(rats, new Imprison { parameterID = 0 });
        // Running Imprison with the instance as parameter 0 fills index 1, because index 0 of
        // prisoner already holds an entry, as the last assertion of the hotspot test shows.
        Assert.Equal("Rats", DungeonManager.instance.prisoner[1]);
        AgentManager.instance.isHired[4] = true;
        LordManager.instance.isAllied[11] = true;
        QuestManager.instance.isCompleted[2] = true;
        QuestManager.instance.isRead[2] = true;
        LocationManager.instance.dialogTracker[1] = 3;
        PendingQuestsManager.instance.characterSlot[0] = Host.Prefab("Monsters");
        QueueManager.instance.QueueUp(Host.Prefab("Stan"));
        WeeklyIncomeManager.instance.AddTransfer("Taxes", 10);
        GlobalVariables.SetIntegerValue(193, 0);

        ObjectReferences.instance.ClearAllManagers();
        // Variable 193 was set to 0 above; after the clear and SetLevelValues it is expected back
        // at 12, while variable 5 is expected at 0.
        ObjectReferences.instance.SetLevelValues();

        var cleared = State();
        // Every field that was changed above must return to its fresh value; no key may differ
        // between the two snapshots.
        Assert.DoesNotContain(fresh.Keys, k => fresh[k] != cleared[k]);
        Assert.Equal(0, GlobalVariables.GetIntegerValue(5));
        Assert.Equal(12, GlobalVariables.GetIntegerValue(193));
        // GetRealName is expected to strip the "(Clone)" suffix that Instantiate adds.
        Assert.Equal("Stan", ObjectReferences.instance.GetRealName("Stan(Clone)"));
    }

    /// <summary>
    /// Built inactive so constantID and state are set before the components' Awake runs. A kept
    /// object is moved by DontDestroyOnLoad and so survives the scene change.
    /// </summary>
    static GameObject Conversation(int constantID, string state, bool kept)
    {
        GameObject go = new GameObject("Conversation");
        go.SetActive(false);
        RememberConversation remember = go.AddComponent<RememberConversation>();
        remember.constantID = constantID;
        remember.state = state;
        go.AddComponent<SyncConversations>();
        if (kept)
            UnityEngine.Object.DontDestroyOnLoad(go);
        go.SetActive(true);
        return go;
    }

    [Fact]
    public void ConversationTakesTheStateLeftInThePreviousSceneButNotOnALoad()
    {
        Conversation(7, "gold:off", false);
        var carried = Conversation(7, "", true).GetComponent<RememberConversation>();
        var unnumbered = Conversation(0, "", true).GetComponent<RememberConversation>();

        // The unkept ID-7 conversation is unloaded by the change; the kept one with the same ID
        // takes its "gold:off", while the kept ID-0 one has no partner and stays empty.
        KickStarter.sceneChanger.ChangeScene("Map");

        Assert.Equal("gold:off", carried.state);
        Assert.Equal("", unnumbered.state);
        carried.state = "gold:on";
        // Both load cases are raised after the state was changed by hand, and neither may
        // overwrite it with the earlier scene's value.
        EventManager.RaiseAfterChangeScene(LoadingGame.InNewScene);
        EventManager.RaiseAfterChangeScene(LoadingGame.InSameScene);
        Assert.Equal("gold:on", carried.state);
    }

    [Fact]
    public void SetParamParentHandsTheClickedHotspotsCharacterToItsOwnActionListOnly()
    {
        // Each asset has one GameObject parameter with ID 0 and an Imprison action that reads it,
        // so the two assets differ only in which one the setter is bound to.
        ActionListAsset Asset()
        {
            ActionListAsset asset = ScriptableObject.CreateInstance<ActionListAsset>();
            asset.parameters.Add(new ActionParameter { ID = 0, parameterType = ParameterType.GameObject });
            asset.actions.Add(new Imprison { parameterID = 0 });
            return asset;
        }
        ActionListAsset imprison = Asset(), other = Asset();
        SetParamParent setter = new GameObject("SetParamParent").AddComponent<SetParamParent>();
        setter.actionListAsset = imprison;
        GameObject rats = UnityEngine.Object.Instantiate(Host.Prefab("Rats"));
        GameObject hotspot = rats.GetComponentInChildren<Hotspot>().gameObject;
        imprison.parameters[0].gameObject = other.parameters[0].gameObject = hotspot;

        imprison.RunFromIndex(0);
        // The runtime list is captured before the second asset runs, so it is the copy created for
        // the bound asset.
        ActionParameter passed = UnityEngine.Object.FindObjectOfType<RuntimeActionList>().GetParameter(0);
        other.RunFromIndex(0);

        Assert.Same(rats, passed.gameObject);
        Assert.Equal(rats.GetComponent<ConstantID>().constantID, passed.intValue);
        Assert.Same(hotspot, imprison.parameters[0].gameObject);
        // Index 0 already holds "Divine Intervention"; the bound asset imprisons the hotspot's
        // character "Rats", while the unbound asset passes the hotspot itself and imprisons
        // "Hotspot".
        Assert.Equal(new[] { "Divine Intervention", "Rats", "Hotspot" }, DungeonManager.instance.prisoner.Take(3));
    }

    [Fact]
    public void OptionsApplyResolutionFullscreenVSyncInputMethodAmbientLightAndActivation()
    {
        Screen.currentResolution = Screen.resolutions[1];
        Screen.fullScreen = true;
        GameObject panel = new GameObject("Options");
        panel.SetActive(false);
        GameOptions options = panel.AddComponent<GameOptions>();
        options.resolutionDropdown = Host.Child(panel, "Resolution").AddComponent<Dropdown>();
        options.fullscreenToggle = Host.Child(panel, "Fullscreen").AddComponent<Toggle>();
        options.vSyncToggle = Host.Child(panel, "VSync").AddComponent<Toggle>();
        options.fullscreenToggle.isOn = false;
        options.resolutionDropdown.onValueChanged.AddListener(options.SetResolution);
        options.fullscreenToggle.onValueChanged.AddListener(options.SetFullscreen);
        options.vSyncToggle.onValueChanged.AddListener(options.SetVSync);
        // Listeners are attached while the panel is inactive, so the values GameOptions sets when
        // enabled also run through SetResolution, SetFullscreen and SetVSync.
        panel.SetActive(true);
        StandIn.Frame();

        Assert.Equal(new[] { "1280 x 720 @ 60Hz", "1920 x 1080 @ 60Hz", "1920 x 1080 @ 144Hz" },
            options.resolutionDropdown.options.Select(o => o.text));
        Assert.Equal(2, options.resolutionDropdown.value);
        Assert.False(Screen.fullScreen);
        Assert.Equal(1, QualitySettings.vSyncCount);
        // Each change goes through the listener at once: dropdown index 0 selects 1280 x 720, and
        // turning the toggle off sets vSyncCount to 0.
        options.resolutionDropdown.value = 0;
        options.vSyncToggle.isOn = false;
        Assert.Equal(1280, Screen.currentResolution.width);
        Assert.Equal(0, QualitySettings.vSyncCount);

        GameObject stand = GameObject.Find("PigeonStand");
        Host.Run(new ChangeInputMethod { selectedInput = ChangeInputMethod.SelectedInput.Controller },
            new ChangeAmbientLight { ambientColor = new Color(0.2f, 0.1f, 0.3f) }, new EnableGameObject { gameObject = stand });
        Assert.Equal(InputMethod.KeyboardOrController, KickStarter.settingsManager.inputMethod);
        Assert.Equal(new Color(0.2f, 0.1f, 0.3f), RenderSettings.ambientLight);
        // EnableGameObject without activate deactivates the object; GameObject.Find skips inactive
        // objects, so the kept reference is used to switch it back on.
        Assert.Null(GameObject.Find("PigeonStand"));
        Host.Run(new EnableGameObject { gameObject = stand, activate = true });
        Assert.True(stand.activeInHierarchy);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void TranslatedLabelFollowsTheChosenLanguage()
    {
        Text label = new GameObject("GoldLabel").AddComponent<Text>();
        label.text = "Gold";
        GUITranslate translate = label.gameObject.AddComponent<GUITranslate>();
        translate.GUILabel = label;
        translate.labelID = 40;
        Assert.Equal(("Gold", 40), (translate.GetTranslatableString(0), translate.GetTranslationID(0)));
        KickStarter.runtimeLanguages.AddTranslation(40, 2, "Zlato");

        Options.SetLanguage(2);
        // The label is expected to show the new language only after two frames; later switches
        // show up after a single frame.
        StandIn.Frames(2);
        Assert.Equal("Zlato", label.text);
        Options.SetLanguage(3);
        StandIn.Frame();
        // Language 3 has no line for ID 40 yet, so the original "Gold" is shown; adding the line
        // later is picked up on the next frame without switching language again.
        Assert.Equal("Gold", label.text);
        KickStarter.runtimeLanguages.AddTranslation(40, 3, "Arany");
        StandIn.Frame();
        Assert.Equal("Arany", label.text);
        Options.SetLanguage(0);
        StandIn.Frame();
        Assert.Equal("Gold", label.text);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void TranslateToAllFallsBackToTheTextWithoutALineOrPastLanguageNine()
    {
        TranslationManager manager = TranslationManager.instance;
        manager.typeWitchID = 12;
        foreach (int language in new[] { 0, 3, 9, 10 })
            KickStarter.runtimeLanguages.AddTranslation(12, language, "Witch" + language);

        var shown = Enumerable.Range(0, 12).Select(language =>
        {
            Options.SetLanguage(language);
            return manager.TranslateToAll(manager.GetTranslatableString(7), manager.GetTranslationID(7));
        });

        // Lines exist for languages 0, 3, 9 and 10, but only 3 and 9 show theirs: language 0 shows
        // the untranslated text, and language 10 falls back to it even though a line was added.
        Assert.Equal(new[] { "Witch", "Witch", "Witch", "Witch3", "Witch", "Witch", "Witch", "Witch", "Witch", "Witch9", "Witch", "Witch" }, shown);
    }

    [Fact]
    public void EachManagersTranslatableStringPairsWithItsOwnLineID()
    {
        AgentManager.instance.agentNameID[2] = 501;
        LordManager.instance.lordNameID[11] = 502;
        QuestManager.instance.questDescriptionID[3] = 503;
        LocationManager.instance.maptTextID[4] = 504;
        WeeklyIncomeManager.instance.transferNameID[25] = 505;
        LetterManager.instance.letterTextID[0] = 506;
        // For QuestManager the index MAX_QUESTS + 3 is expected to pair questDescription[3] with
        // questDescriptionID[3].
        var translatables = new (ITranslatable manager, int index)[] { (AgentManager.instance, 2), (LordManager.instance, 11),
            (QuestManager.instance, QuestManager.MAX_QUESTS + 3), (LocationManager.instance, 4), (WeeklyIncomeManager.instance, 25), (LetterManager.instance, 0) };
        var expected = new[] { "Stan", "Castimir", QuestManager.instance.questDescription[3], "Send Pigeon to invite", "Taxes", LetterManager.instance.letterText[0] };
        for (int i = 0; i < expected.Length; i++)
            KickStarter.runtimeLanguages.AddTranslation(501 + i, 5, "~" + expected[i]);
        Options.SetLanguage(5);

        Assert.Equal(expected.Select(e => "~" + e), translatables.Select(t =>
            TranslationManager.instance.TranslateToAll(t.manager.GetTranslatableString(t.index), t.manager.GetTranslationID(t.index))));
    }
}
