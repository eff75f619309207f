/*
 * Holds a fixed table of quests in parallel arrays indexed by slot, keeps one persistent instance,
 * and feeds quest text to the AC translation system. Awake keeps the first instance and fills
 * titles, descriptions and types through InitQuests. It then caches each description's translation
 * for language indices 1 to 9. ClearQuestManager resets progress values and rebuilds the same data
 * in that same order. Through ITranslatable, indices below MAX_QUESTS address titles and indices
 * from MAX_QUESTS up address descriptions, so slot i means the same quest in every array.
 */
using AC;
using UnityEngine;

/// <summary>
/// Runs as a Unity component and implements AC's ITranslatable, whose two methods at the end read
/// quest text and its IDs through one combined index.
/// </summary>
public class QuestManager : MonoBehaviour, ITranslatable
{
    /// <summary>
    /// Each member has an explicit value, so reordering names in the source does not change the
    /// integer a member stands for. None is 0, the default of an unset field.
    /// </summary>
    public enum ResourceType
    {
        None = 0,
        Gold = 1,
        Supplies = 2,
        Army = 3,
        Content = 4,
    }

    /// <summary>
    /// QuestType values are stored per slot in the public questType array, and Unity serializes
    /// enums by their integer value, so renumbering a member changes what stored values mean. None
    /// (0) is what a slot holds before InitQuests assigns it.
    /// </summary>
    public enum QuestType
    {
        None = 0,
        MainQuest = 1,
        SideQuest = 2,
        FamilyQuest = 3,
    }

    /// <summary>
    /// Singleton reference set by the first Awake to run. This class never resets it, and the
    /// object it points at survives scene loads, so later managers see it as already taken.
    /// </summary>
    public static QuestManager instance;

    /// <summary>
    /// Length of every per-quest array and the bound of every loop over them. The arrays take their
    /// length from this value when the component is constructed, so it must not change afterwards
    /// or the loops would run past the array ends. It is also the split point of the ITranslatable
    /// index: with 100, indices 0 to 99 are titles and 100 to 199 are descriptions.
    /// </summary>
    public static int MAX_QUESTS = 100;
    /// <summary>
    /// Number of slots InitQuests filled, assigned at its end, so it is 0 until InitQuests first
    /// runs. Slots from questCount to MAX_QUESTS - 1 are not filled by InitQuests.
    /// </summary>
    public int questCount;

    /// <summary>
    /// Title and description text per slot. Both are rewritten from the literals in InitQuests each
    /// time it runs, so values set elsewhere for the filled slots are replaced by Awake,
    /// ClearQuestManager and GetTranslatableString.
    /// </summary>
    public string[] questTitle = new string[MAX_QUESTS];
    public string[] questDescription = new string[MAX_QUESTS];
    /// <summary>
    /// Translation IDs for each slot's title and description, handed to GetTranslation and returned
    /// by GetTranslationID. This class only reads them, and each must stay paired with the text in
    /// the same slot.
    /// </summary>
    public int[] questTitleID = new int[MAX_QUESTS];
    public int[] questDescriptionID = new int[MAX_QUESTS];

    /// <summary>
    /// Per-slot category, written together with the title and description in InitQuests.
    /// </summary>
    public QuestType[] questType = new QuestType[MAX_QUESTS];

    /// <summary>
    /// Per-slot progress values. ClearQuestManager is the only method here that writes them,
    /// setting both tracks to 0 and both flags to false across all MAX_QUESTS slots.
    /// </summary>
    public int[] dialogueTrack = new int[MAX_QUESTS];
    public int[] agentDialogueTrack = new int[MAX_QUESTS];
    public bool[] isCompleted = new bool[MAX_QUESTS];
    public bool[] isRead = new bool[MAX_QUESTS];

    /// <summary>
    /// Cached description translations, one array per language index 1 through 9, so array N holds
    /// language N. They are filled after InitQuests in both Awake and ClearQuestManager. They
    /// therefore match the description text as of the last of those calls and are not refreshed if
    /// a description changes in between. No array holds language index 0.
    /// </summary>
    public string[] descriptionTranslation1 = new string[MAX_QUESTS];
    public string[] descriptionTranslation2 = new string[MAX_QUESTS];
    public string[] descriptionTranslation3 = new string[MAX_QUESTS];
    public string[] descriptionTranslation4 = new string[MAX_QUESTS];
    public string[] descriptionTranslation5 = new string[MAX_QUESTS];
    public string[] descriptionTranslation6 = new string[MAX_QUESTS];
    public string[] descriptionTranslation7 = new string[MAX_QUESTS];
    public string[] descriptionTranslation8 = new string[MAX_QUESTS];
    public string[] descriptionTranslation9 = new string[MAX_QUESTS];

    /// <summary>
    /// Runs once per component when it loads. A duplicate finds instance already set and removes
    /// itself. The first one registers, survives scene loads, builds the quest table and then
    /// caches translations. The cache must be built after InitQuests because the lookups read
    /// questDescription.
    /// </summary>
    void Awake()
    {
        // True when a second manager loads while the persistent one still exists.
        if (instance != null)
        {
            // Destroys the whole GameObject, not just this component, so anything else on the
            // duplicate's object goes with it. The duplicate skips InitQuests and the translation
            // cache entirely.
            Destroy(gameObject);
        }
        else
        {
            // Assigned before InitQuests and the lookups, so instance is already non-null while
            // this object finishes initialising.
            instance = this;
            // Keeps the object alive when scenes change, which is what keeps the static instance
            // pointing at a live object across loads.
            DontDestroyOnLoad(gameObject);

            InitQuests();
            
            // Walks all MAX_QUESTS slots, not just questCount. Slots InitQuests did not fill are
            // looked up with whatever text and ID they hold. Each slot costs nine GetTranslation
            // calls, so with MAX_QUESTS at 100 this loop makes 900 calls.
            for (int i = 0; i < MAX_QUESTS; i++)
            {
                // Each call passes the slot's description text, its description ID and a language
                // index. Slot 0, for instance, is looked up with the Monsters description and
                // questDescriptionID[0], once for each of languages 1 through 9.
                descriptionTranslation1[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 1);
                descriptionTranslation2[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 2);
                descriptionTranslation3[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 3);
                descriptionTranslation4[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 4);
                descriptionTranslation5[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 5);
                descriptionTranslation6[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 6);
                descriptionTranslation7[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 7);
                descriptionTranslation8[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 8);
                descriptionTranslation9[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 9);
            }
        }
    }

    /// <summary>
    /// Resets quest progress to its starting state. Only descriptions, both dialogue tracks,
    /// completion and read marks are cleared. Titles, types and IDs keep their current values.
    /// </summary>
    public void ClearQuestManager()
    {
        // This first pass covers every slot, including those past questCount. Those slots
        // therefore end with empty descriptions, whatever they held before.
        for (int i = 0; i < MAX_QUESTS; i++)
        {
            questDescription[i] = string.Empty;
            dialogueTrack[i] = 0;
            agentDialogueTrack[i] = 0;
            isCompleted[i] = false;
            isRead[i] = false;
        }

        // Refills titles, descriptions and types of the filled slots from the literals, which
        // restores the descriptions the first pass just emptied.
        InitQuests();
        
        // Rebuilds the translation cache only after InitQuests, so each cached entry matches the
        // restored description. Running it before InitQuests would look up the cleared text
        // instead.
        for (int i = 0; i < MAX_QUESTS; i++)
        {
            descriptionTranslation1[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 1);
            descriptionTranslation2[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 2);
            descriptionTranslation3[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 3);
            descriptionTranslation4[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 4);
            descriptionTranslation5[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 5);
            descriptionTranslation6[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 6);
            descriptionTranslation7[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 7);
            descriptionTranslation8[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 8);
            descriptionTranslation9[i] = KickStarter.runtimeLanguages.GetTranslation(questDescription[i], questDescriptionID[i], 9);
        }
    }

    /// <summary>
    /// Writes the hard-coded quest table. Each entry sets title, description and type at slot num
    /// and then advances num, so an entry's slot is its position in this list. Inserting or
    /// removing an entry shifts every later quest to a different slot, away from the IDs, progress
    /// values and cached translations stored under its old slot. The method writes only these three
    /// arrays and questCount, so repeated calls leave progress untouched.
    /// </summary>
    void InitQuests()
    {
        // num is both the next free slot and, at the end, the quest count. It must stay below
        // MAX_QUESTS: writing at num equal to 100 throws IndexOutOfRangeException. The list
        // already fills most of the 100 slots, so only a few more entries fit.
        int num = 0;

        // Slot 0. The first three entries are MainQuest and take slots 0 to 2.
        questTitle[num] = "Monsters";
        questDescription[num] = "Monsters attacked a village. We have sent a General to see if he can find anything.";
        questType[num] = QuestType.MainQuest;
        num++;
        
        questTitle[num] = "The Promise";
        questDescription[num] = "The King sought guidance from his most trusted advisor - Queen Aurelea, his wife.";
        questType[num] = QuestType.MainQuest;
        num++;

        questTitle[num] = "Radovian Bite";
        questDescription[num] = "When a Radovian man showed up at Davern's castle, Eryk immediately knew it was about the promise he and his wife made thirteen years ago.";
        questType[num] = QuestType.MainQuest;
        num++;

        // Lorsulia
        questTitle[num] = "Lorsulia";
        // Slots 3 to 6 hold the four FamilyQuest entries. Type is set per entry, so categories can
        // be interleaved in any order.
        questDescription[num] = "The oldest of Eryk's daughters, Lorsulia is smart, polite and learns quickly from her mistakes. She is thirteen.";
        questType[num] = QuestType.FamilyQuest;
        num++;

        // Asalia
        questTitle[num] = "Asalia";
        questDescription[num] = "Eryk's middle daughter. Asalia is adventurous and playful, and doesn't care what others think about her.";
        questType[num] = QuestType.FamilyQuest;
        num++;

        // Aurelea
        questTitle[num] = "Aurelea";
        questDescription[num] = "The Queen of Davern, Eryk's wife and mother of their three daughters. She's always happy to advise the King on important matters.";
        questType[num] = QuestType.FamilyQuest;
        num++;

        // Cedani
        questTitle[num] = "Cedani";
        questDescription[num] = "Eryk's youngest daughter. She observes her sisters and learns quickly, often mimicking their actions.";
        questType[num] = QuestType.FamilyQuest;
        num++;

        // Ritual
        questTitle[num] = "The Ritual";
        questDescription[num] = "Eryk and Aurelea have decided to perform a ritual with a local witch, in order to increase their chances of having a boy.";
        questType[num] = QuestType.MainQuest;
        num++;

        // Talys
        questTitle[num] = "Investigation";
        questDescription[num] = "After Talys' death, it was in King Eryk's interest to find out who was responsible for the murder, in order to receive help from Ivo.";
        questType[num] = QuestType.MainQuest;
        num++;

        // Wedding
        questTitle[num] = "The Wedding";
        questDescription[num] = "The wedding of Lorsulia and Ivo. A day on which the Kings of Davern and Atana would sign a treaty and become allies.";
        questType[num] = QuestType.MainQuest;
        num++;

        // War with Atana
        questTitle[num] = "Battle with Atana";
        questDescription[num] = "After the battle with Radovia, Ivo, the King of Atana announced a war with Davern. He believed King Eryk killed his father and Davern is involved with magical practices.";
        questType[num] = QuestType.MainQuest;
        num++;

        //Ivo
        questTitle[num] = "Ivo";
        questDescription[num] = "Ivo is the son of Talys, the Royal Prince of Atana. He is the future husband of Eryk's daughter, Lorsulia.";
        questType[num] = QuestType.MainQuest;
        num++;

        // Angry Peasants, at slot 12, is the first SideQuest, and MainQuest entries resume after
        // it. Type, not position, tells the categories apart.
        questTitle[num] = "Angry Peasants";
        questDescription[num] = "The peasants are very angry. The King is failing to meet the needs of the kingdom.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Etton Spices
        questTitle[num] = "Spices";
        questDescription[num] = "Lord Etton's spice supply was discontinued. The lord is asking for help renewing the deliveries, in exchange for military aid.";
        questType[num] = QuestType.MainQuest;
        num++;

        // Ada & Friderick
        questTitle[num] = "A Thief in Disguise";
        questDescription[num] = "Lady Ada visited the Throne Room, warning of a thief who pretends to be a merchant.";
        questType[num] = QuestType.MainQuest;
        num++;

        // Jovan
        questTitle[num] = "The Upper Hand";
        questDescription[num] = "Lord Jovan offered his alliance if we ally with Lord Friderick first.";
        questType[num] = QuestType.MainQuest;
        num++;

        // Noakseys
        questTitle[num] = "The Hero Everyone Needs";
        questDescription[num] = "Noaksey The Dragon Slayer visited our halls. He was honored to help us during the upcoming battle.";
        questType[num] = QuestType.MainQuest;
        num++;

        // Lena      
        questTitle[num] = "Allies for Life";
        questDescription[num] = "Lady Lena offered her full support during the battle, but she asked a great reward for doing so - Asalia's hand for her son.";
        questType[num] = QuestType.MainQuest;
        num++;

        // Via Lyt
        questTitle[num] = "A Lingering Resentment";
        questDescription[num] = "Via Lyt's past clearly informs her decisions. Her resentment of Radovians means she will only aid us in battle if we do everything we can to show them they are not welcome here.";
        questType[num] = QuestType.MainQuest;
        num++;

        // Grego
        questTitle[num] = "Business is Business";
        questDescription[num] = "Lord Grego is a fine art collector.";
        questType[num] = QuestType.MainQuest;
        num++;

        // From Bandit Attack at slot 20 onward, every entry in the list is a SideQuest.
        questTitle[num] = "Bandit Attack";
        questDescription[num] = "Bandits have attacked a village.";
        questType[num] = QuestType.SideQuest;
        num++;

        questTitle[num] = "Flooded Village";
        questDescription[num] = "Recent rainfall has flooded nearby villages.";
        questType[num] = QuestType.SideQuest;
        num++;

        questTitle[num] = "Village on Fire";
        questDescription[num] = "Men, under a banner with a monster on it, set a village on fire.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Find my son
        questTitle[num] = "Lost Beloved Son";
        questDescription[num] = "A father came asking for help to find his son.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Find my other son
        questTitle[num] = "Lost Loafer Son";
        // Lost Loafer Son reuses the exact description text of the entry before it. The two slots
        // still differ by title and by each slot's own description ID.
        questDescription[num] = "A father came asking for help to find his son.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Sick father
        questTitle[num] = "Sick Father";
        questDescription[num] = "A peasant asked us to help her sick father.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Radovian raid
        questTitle[num] = "Radovia Raided a Village";
        questDescription[num] = "A village was attacked by Radovians.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Gold and supplies for a wedding
        questTitle[num] = "Help with a Wedding";
        questDescription[num] = "A peasant asked for gold and supplies to fund his daughter's wedding.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Gold for a new inn
        questTitle[num] = "New Inn for the Village";
        questDescription[num] = "A peasant asked for gold to build a new inn for their village.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Poverty
        questTitle[num] = "Poverty in the Village";
        questDescription[num] = "Villagers reported men dressed in black stealing their stock.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Fever in a village
        questTitle[num] = "Fever in the Village";
        questDescription[num] = "A mysterious illness has spread through a village.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Radovia stole Cattle
        questTitle[num] = "Radovia Stole Cattle";
        questDescription[num] = "Radovian forces have stolen cattle from a nearby village.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Robbed merchant
        questTitle[num] = "Robbed Merchant";
        questDescription[num] = "Radovia has found another victim - a travelling merchant. They stole his goods and supplies, leaving him with nothing.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Kidnapped girl - ransom
        questTitle[num] = "Ransom";
        questDescription[num] = "Lord Etton has visited our halls with a serious matter. His daughter was kidnapped by bandits.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Radovian survivors
        questTitle[num] = "Radovian Survivors";
        questDescription[num] = "Following the battle, a few of the Radovian soldiers have been lurking around the village.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Radovian refugees
        questTitle[num] = "Radovian Refugees";
        questDescription[num] = "Following the battle, a group of Radovian peasants seeked help from the King.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Stabbed peasant
        questTitle[num] = "Stabbed Peasant";
        questDescription[num] = "A peasant visited the Throne Room, wanting to report another bulgar, but on his way he sat on THE STABBER";
        questType[num] = QuestType.SideQuest;
        num++;

        //Attacked Village
        questTitle[num] = "Attacked Village";
        questDescription[num] = "Bandits have attacked a nearby village.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Wounded husband
        questTitle[num] = "Wounded Husband";
        questDescription[num] = "A woman sought help for her wounded husband, who was attacked by a deer.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Wolf attack
        questTitle[num] = "Wolf Attack";
        questDescription[num] = "Wolves attacked a barn in the village.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Holy shrine
        questTitle[num] = "Holy Shrine";
        questDescription[num] = "A worshipper sought the King's help to build a new shrine.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Jaross in the village
        questTitle[num] = "Jaros in the Village";
        questDescription[num] = "A Jaros appears to be stealing food from nearby villages.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Imp
        questTitle[num] = "Vexing Imp";
        questDescription[num] = "A woman visited the castle, seeking help with an imp that keeps rampaging around her kitchen.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Vodyanoy
        questTitle[num] = "Monster in the Well";
        questDescription[num] = "A peasant complaining about Vodyanoy in a well visited the Throne Room.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Aithwar
        questTitle[num] = "Aitwar in the Neighbourhood";
        questDescription[num] = "An Aitwar in a village keeps stealing potatoes from the peasants.";
        questType[num] = QuestType.SideQuest;
        num++;

        //Fog
        questTitle[num] = "Fog in the Forest";
        questDescription[num] = "There appears to be a dense fog in the forests nearby. A peasant who visited the Throne Room claimed that people disappear once they go in there.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Muddy
        questTitle[num] = "Muddy";
        questDescription[num] = "A Muddy appeared in the village, milking one of the cows.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Bandits threaten a village
        questTitle[num] = "Bandits Threaten a Village";
        questDescription[num] = "Bandits in a nearby village have dominated the villagers, taking their things by force.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Gale
        questTitle[num] = "Gale";
        questDescription[num] = "An unusually strong gale has descended on one of our villages and ruined their homes.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Radovia attack
        questTitle[num] = "Radovia Attack in Pendle";
        questDescription[num] = "Radovians have started attacking nearby villages again.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Mud Bugs
        questTitle[num] = "Mud Bugs";
        questDescription[num] = "A peasant sought help from the King to find his lost son, who went looking for a treasure in the woods.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Expensive Dress
        questTitle[num] = "An Expense You Can Afford";
        questDescription[num] = "A peasant started asking for too much gold after hearing how expensive Lorsulia’s dress was.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Oracle Dust
        questTitle[num] = "Oracle Treats";
        questDescription[num] = "An old lady visited the Throne Room, seeking help for her grandson. Oracle Dust has made him very ill.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Side Business
        questTitle[num] = "Side Business";
        questDescription[num] = "A merchant from the market visited the castle. He told the King that bandits threatened to take his daughter if he doesn’t bring them Oracle Dust.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Ingredients
        questTitle[num] = "Sorcerer's Ingredients";
        questDescription[num] = "A sorcerer from the market has visited the King. He asked for some support with buying more ingredients so he can help heal people in Davern.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Love problems
        questTitle[num] = "Love Problems";
        questDescription[num] = "A peasant sought advice from the King about his wife. She threw him out after he sold their barn.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Worshiping Oak
        questTitle[num] = "The Cult of Trees";
        questDescription[num] = "A woman named Olivia visited the Throne Room with an unusual request. She said the Worshiping Oak in a nearby forest was flooded and her people have nowhere to pray.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Baba Yaga
        questTitle[num] = "Babushka";
        questDescription[num] = "A peasant from the village reported that an old witch from the forest was scaring the villagers with strange writing on their doors, saying “Turn your back to the forest, your front to me”. She is also leaving chicken legs on their doorsteps.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Fortune teller
        questTitle[num] = "Fortune Teller";
        questDescription[num] = "A fortune teller visited the Throne Room today and offered a reading for the King.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Rats
        questTitle[num] = "Rats";
        questDescription[num] = "A peasant visited the Throne room today complaining that his barn is filled with rats.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Flooded fields
        questTitle[num] = "Crop Problems";
        questDescription[num] = "This season's rains have been tough on everyone. Villagers are complaining that their fields are constantly flooded and that nothing will grow on them. Desperate, they came to ask the King for help. ";
        questType[num] = QuestType.SideQuest;
        num++;

        // Bolties
        questTitle[num] = "Bolties";
        questDescription[num] = "One of the fieldsmen visited the Throne Room today and complained about Bolties disorienting him on his way home from the tavern.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Painter
        questTitle[num] = "Famous Painter";
        questDescription[num] = "A famous painter visited the Throne Room today with a painting to sell.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Rabbits
        questTitle[num] = "Rabbits";
        questDescription[num] = "A lettuce farmer plagued by rabbits visited the Throne Room.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Whose baby
        questTitle[num] = "Whose Baby";
        questDescription[num] = "Two women came to the Throne Room, each claiming to be the mother of the same baby, and that the other wished to harm the infant.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Granary Landslide
        questTitle[num] = "Mud Slide";
        questDescription[num] = "A peasant came to the Throne Room to request help after a mudslide destroyed their village's granary.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Itching Sickness
        questTitle[num] = "Itching Sickness";
        questDescription[num] = "A peasant, believing the King's touch has healing powers, asked Eryk to cure his Itching Sickness.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Bad blood
        questTitle[num] = "Bad Blood";
        questDescription[num] = "A peasant visited the Throne Room seeking help for the horse keeper’s boy. She said he has bad blood because he acts very strangely.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Sweet Deal
        questTitle[num] = "Sweet Deal";
        questDescription[num] = "A merchant selling sugar visited the Throne Room.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Taxes problem
        questTitle[num] = "Double Tax";
        questDescription[num] = "A peasant from a nearby village came to the King, complaining of being forced to pay tax to two Lords.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Marzanna Doll
        questTitle[num] = "Burning of Marzanna";
        questDescription[num] = "Peasants visited King Eryk asking for help with their hay dolls called Marzanna.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Robbed family
        questTitle[num] = "Difficult Beginning";
        questDescription[num] = "A family moving to our town from a nearby village was robbed by bandits. The poor people have nothing left and have been begging for days.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Building a Kolovrat
        questTitle[num] = "Building a Kolovrat";
        questDescription[num] = "The pastor visited the Throne Room seeking help from the King to build a new Kolovrat in the market.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Butcher stench
        questTitle[num] = "Butcher Stench";
        questDescription[num] = "A lady from a nearby village visited the Throne Room, complaining about her neighbor, a butcher, throwing leftovers in the street and making a horrible stench.";
        questType[num] = QuestType.SideQuest;
        num++;

        // The Butcher
        questTitle[num] = "The Butcher";
        questDescription[num] = "Following complains of another villager, the butcher came to the Throne Room, complaining that he has nowhere to throw his waste, because his cart broke.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Epidemic
        questTitle[num] = "Epidemic";
        questDescription[num] = "An epidemic started spreading in one of the villages. Most people are sick and it has been reported that the disease is contagious.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Twisted back
        questTitle[num] = "Twisted Back";
        questDescription[num] = "A builder visited the Throne Room, explaining that he can’t work anymore due to problems with his back.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Pastor's sickness
        questTitle[num] = "Sick Pastor";
        questDescription[num] = "A peasant from the local village requested help for the local Pastor. He caught fever and couldn’t hold the mass. ";
        questType[num] = QuestType.SideQuest;
        num++;

        // Goat problems
        questTitle[num] = "Goat Problem";
        questDescription[num] = "Crops don’t want to grow on our soggy lands. Peasants visit the Throne Room complaining they have nothing to eat.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Tax collector
        questTitle[num] = "Tax Collector";
        questDescription[num] = "Our Tax Collector brings us taxes from our people.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Flood damages
        questTitle[num] = "Flood Damages";
        questDescription[num] = "The recent rainy weather damaged our Pantry roof and Dungeon. We should repair the damages when possible.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Divine intervention
        questTitle[num] = "Divine Intervention";
        questDescription[num] = "A peasant imprisoned in our Dungeons was nearly killed by the collapsing cells. Divine Intervention?";
        questType[num] = QuestType.SideQuest;
        num++;

        // Tavern business
        questTitle[num] = "Tavern Business";
        questDescription[num] = "A merchant has offered King Eryk a share in his tavern business, in exchange for an initial investment.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Paranoid lord
        questTitle[num] = "Paranoid Lord";
        questDescription[num] = "A lord visited the castle. He mentioned something about fearing for his life, but he never gave any details. He left in a hurry.";
        questType[num] = QuestType.SideQuest;
        num++;

        questTitle[num] = "Lost Casket";
        questDescription[num] = "A peasant sought help from the King. His casket was recently stolen.";
        questType[num] = QuestType.SideQuest;
        num++;

        questTitle[num] = "Magical Anomalies";
        questDescription[num] = "Strange things were happening in the woodlands nearby.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Water Sprite
        questTitle[num] = "Water Sprite";
        questDescription[num] = "A nearby village was flooded and peasants came asking for help. They mentioned something about a monster living in their river.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Looking for Someone
        questTitle[num] = "Looking for Jonas";
        questDescription[num] = "Baroness Masha sought help from the King today. She wanted to borrow gold to pay her guards. She claimed that some 'Jonas', in red gloves, borrowed money from her and never paid it back.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Poet
        questTitle[num] = "Torlando the Wonderful";
        questDescription[num] = "A famous poet visited the Throne Room today, asking for the King himself to hear the poems he's been writing.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Gold for Boots
        questTitle[num] = "Gold for Boots";
        questDescription[num] = "A drunk citizen visited, asking for some gold for... boots.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Stefan
        questTitle[num] = "Stefan";
        questDescription[num] = "";
        questType[num] = QuestType.SideQuest;
        num++;

        // Stomach ache
        questTitle[num] = "Stomach Ache";
        questDescription[num] = "A peasant with a stomach ache sought help from the King...";
        questType[num] = QuestType.SideQuest;
        num++;

        // Lost Pig
        questTitle[num] = "Lost Pig";
        questDescription[num] = "A peasant visited the Throne Room asking for compensation for his lost pig.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Lost Wares
        questTitle[num] = "Merchant's Lost Wares";
        questDescription[num] = "A merchant who was robbed asked the King for help to get his wares back.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Medicine Creator
        questTitle[num] = "Merchant - Medicine";
        questDescription[num] = "A travelling merchant was selling a 'cure all' medicine.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Mighty Cock
        questTitle[num] = "Merchant - Cock";
        questDescription[num] = "A travelling merchant was selling a magical cock.";
        questType[num] = QuestType.SideQuest;
        num++;

        // Mercenaries for Sell
        questTitle[num] = "Merchant - Mercenaries";
        // Last entry. The num++ after it leaves num equal to the number of entries, which the
        // following assignment stores in questCount.
        questDescription[num] = "A travelling merchant was offering mercenaries for a small fee.";
        questType[num] = QuestType.SideQuest;
        num++;


        // Last:
        questCount = num;
    }

    #region ITranslatable

    /// <summary>
    /// Returns the text for a combined index. Indices 0 to MAX_QUESTS - 1 select a title, and
    /// MAX_QUESTS to 2 * MAX_QUESTS - 1 select the description of slot index - MAX_QUESTS. With
    /// MAX_QUESTS at 100, index 7 returns questTitle[7] and index 107 returns questDescription[7].
    /// </summary>
    public string GetTranslatableString(int index)
    {
        // Rebuilds the table first, so the text is present even on an instance whose Awake never
        // ran. The result matches the literals rather than any value assigned since.
        InitQuests();

        // Negative indices fall into the title branch and indices of 2 * MAX_QUESTS or more into
        // the description branch. Both are out of range there and throw IndexOutOfRangeException.
        // Slots past questCount return whatever those slots hold.
        bool isDescription = (index >= MAX_QUESTS);

        if (isDescription)
        {
            // Subtracting MAX_QUESTS maps 100 to 199 back onto slots 0 to 99 of the description
            // array.
            return questDescription[index - MAX_QUESTS];
        }

        return questTitle[index];
    }


    /// <summary>
    /// Uses the same index split as GetTranslatableString, so index i and the string at i refer to
    /// the same slot: 7 gives questTitleID[7] and 107 gives questDescriptionID[7]. It does not call
    /// InitQuests, which never writes the ID arrays anyway.
    /// </summary>
    public int GetTranslationID(int index)
    {
        bool isDescription = (index >= MAX_QUESTS);

        if (isDescription)
        {
            // Same offset as for the description text, so the ID returned here belongs to the
            // string GetTranslatableString returns for this index.
            return questDescriptionID[index - MAX_QUESTS];
        }

        return questTitleID[index];
    }

    #endregion
}
