// The host's part of the game: what the engine's scenes and the framework's persistent objects would
// hold. No art and no scene files: plain objects with the components the game's code reads, found by
// the names and tags the code looks them up by.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AC;

public static class ThroneRoom
{
    static readonly Sprite blank = new Sprite { name = "blank" };

    /// <summary>
    /// From an empty world: the managers kept across scenes, the character prefabs, then the
    /// "ThroneRoom" scene, and one frame so that every Start has run.
    /// </summary>
    public static void Build()
    {
        StandIn.Reset();
        KickStarter.Reset();

        SceneManager.LoadScene("MainMenu");
        Manager<AgentManager>();
        Manager<LordManager>();
        Manager<QuestManager>();
        Manager<QueueManager>();
        Manager<PendingQuestsManager>();
        Manager<DungeonManager>();
        Manager<LocationManager>();
        Manager<LetterManager>();
        Manager<WeeklyIncomeManager>();
        Manager<MonthlyIncomeManager>();
        Manager<QuestLogManager>();
        Manager<TasksManager>();
        Manager<TranslationManager>();
        // The map lines the scene saves with the LocationManager.
        LocationManager.instance.InitMapText();
        Manager<SteamAchievements>();
        // Kept with the framework's persistent engine object, so saving works in every scene.
        Object.DontDestroyOnLoad(Manager<SaveCustomData>());

        ObjectReferences references = Manager<ObjectReferences>();
        int id = 1000;
        var names = AgentManager.instance.agentName.Skip(1).Select(n => (n, "Agent"))
            .Concat(LordManager.instance.lordName.Skip(1).Select(n => (n, "Lord")))
            .Concat(QuestManager.instance.questTitle.Select(n => (n, "Quest")))
            .Where(c => !string.IsNullOrEmpty(c.n)).GroupBy(c => c.n).Select(g => g.First());
        foreach (var (name, tag) in names)
            references.characterValues.Add(Character(name, tag, id++));
        references.characterValues.Add(Character("Queen", "Main", id++));
        references.characterValues.Find(c => c.name == "Pigeon").AddComponent<Animator>();

        SceneManager.LoadScene("ThroneRoom");
        GameObject notifications = new GameObject("NotificationPanelCode");
        NotificationPanel panel = notifications.AddComponent<NotificationPanel>();
        panel.notificationParentPanel = new GameObject("Notifications");
        panel.notificationPrefab = StandIn.Prefab("Notification");
        GameObject content = Child(panel.notificationPrefab, "Content");
        Child(content, "Icon").AddComponent<Image>();
        Child(content, "Label").AddComponent<Text>();

        GameObject advisor = new GameObject("Advisor") { tag = "Advisor" };
        advisor.AddComponent<ConstantID>().constantID = id++;
        advisor.AddComponent<Char>();
        Dialogues(advisor);
        Child(advisor, "Hotspot").AddComponent<Hotspot>();
        AdvisorTipGraphic tip = Child(advisor, "Tip").AddComponent<AdvisorTipGraphic>();
        tip.tipGraphic = Child(tip.gameObject, "TipGraphic");
        tip.tipGraphic.SetActive(false);

        new GameObject("Player") { tag = "Player" }.AddComponent<Player>();
        new GameObject("PigeonStand").AddComponent<Animator>();
        GameObject noQueue = new GameObject("NoQueueTriggerHolder");
        noQueue.AddComponent<NoQueueTriggerHolder>().noQueueTriggerActionList = noQueue.AddComponent<ActionList>();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        StandIn.Frame();
    }

    /// <summary>
    /// A manager as a loaded scene gives it: its saved fields are read before Awake, and saved
    /// strings are never null.
    /// </summary>
    static T Manager<T>() where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        T manager = go.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(string[])))
        {
            string[] values = (string[])field.GetValue(manager);
            for (int i = 0; i < values.Length; i++)
                values[i] = values[i] ?? "";
        }
        go.SetActive(true);
        return manager;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    /// <summary>A character prefab: constant ID, character, dialogues, a child hotspot and a sprite.</summary>
    static GameObject Character(string name, string tag, int constantID)
    {
        GameObject character = StandIn.Prefab(name);
        character.tag = tag;
        character.AddComponent<ConstantID>().constantID = constantID;
        character.AddComponent<Char>();
        character.AddComponent<SpriteRenderer>().sprite = blank;
        Dialogues(character);
        Child(character, "Hotspot").AddComponent<Hotspot>();
        return character;
    }

    /// <summary>
    /// Four dialogues per character, an agent and a levy dialogue, each handing the character to its
    /// first parameter; all registered by name, as the scene's list of every action list has them.
    /// </summary>
    static void Dialogues(GameObject character)
    {
        CharacterDialogues dialogues = character.AddComponent<CharacterDialogues>();
        dialogues.characterDialogue = Enumerable.Range(0, 4).Select(i => Dialogue(character.name + " " + i)).ToArray();
        dialogues.agentDialogue = new[] { Dialogue(character.name + " agent") };
        dialogues.levyDialogue = Dialogue(character.name + " levy");
        ObjectReferences.instance.actionListValues.AddRange(dialogues.characterDialogue.Concat(dialogues.agentDialogue).Append(dialogues.levyDialogue));
    }

    public static ActionListAsset Dialogue(string name, params Action[] actions)
    {
        ActionListAsset asset = ScriptableObject.CreateInstance<ActionListAsset>();
        asset.name = name;
        asset.parameters.Add(new ActionParameter { ID = 0, parameterType = ParameterType.GameObject });
        asset.actions.Add(new GetParameter());
        asset.actions.AddRange(actions);
        return asset;
    }
}
