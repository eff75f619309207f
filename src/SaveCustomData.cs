// Saving and Loading for custom scripts
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using AC;

/// <summary>
/// Copies the state of the game's manager singletons into Adventure Creator global variables just
/// before a save, and copies it back just after a load. Each Save method joins a manager's arrays
/// into delimited strings, one string per global variable ID. The matching Load method splits the
/// same IDs and writes the values back element by element, so every ID, delimiter and loop bound
/// must match across each Save/Load pair.
/// </summary>
public class SaveCustomData : MonoBehaviour
{
    //============================
    // Subscribe to Events

    void OnEnable()
    {
        // BeforeSave runs before Adventure Creator writes its save, so the strings stored here are
        // already in the global variables it saves; AfterLoad runs once loading has finished and
        // the global variables hold the loaded values.
        EventManager.OnBeforeSaving += BeforeSave;
        EventManager.OnFinishLoading += AfterLoad;
    }

    //============================
    // Unsubscribe when object is disabled or destroyed

    void OnDisable()
    {
        // Removing the same handlers stops them running for an inactive or destroyed object, and
        // keeps a later OnEnable from adding a second copy of each.
        EventManager.OnBeforeSaving -= BeforeSave;
        EventManager.OnFinishLoading -= AfterLoad;
    }


    //============================
    // Before Save! Save values to variables

    void BeforeSave(int saveID)
    {
        // Each Save method reads one manager and writes its own set of variable IDs, with no ID
        // shared between methods, so the order of these calls does not change what is stored.
        SaveQueue();
        SaveQuests();
        SavePendingQuests();
        SaveLords();
        SaveAgents();
        SaveLocations();
        SaveDungeon();
        SaveQuestLog();
        SaveTasksList();
        SaveWeeklyIncome();
    }


    //============================
    // After Load! Load values from variables

    void AfterLoad()
    {
        // Every list is restored before anything derived from it is touched: income and level
        // values are recalculated, and the quest-log toggles switched, only after all Load methods
        // have written their managers.
        LoadQueue();
        LoadQuests();
        LoadPendingQuests();
        LoadLords();
        LoadAgents();
        LoadLocations();
        LoadDungeon();
        LoadQuestLog();
        LoadTasksList();
        LoadWeeklyIncome();
        MonthlyIncomeManager.instance.CalculateMonthlyIncome();
        ObjectReferences.instance.SetLevelValues();
        // Switches on the first Toggle found in each quest-log section's hierarchy once
        // LoadQuestLog has rebuilt the entries; a section with no Toggle makes
        // GetComponentInChildren return null and the assignment throw NullReferenceException.
        QuestLogSections.mainQuestParent.GetComponentInChildren<Toggle>().isOn = true;
        QuestLogSections.sideQuestParent.GetComponentInChildren<Toggle>().isOn = true;
        QuestLogSections.completeQuestParent.GetComponentInChildren<Toggle>().isOn = true;
        QuestLogSections.familyQuestParent.GetComponentInChildren<Toggle>().isOn = true;
    }
    



    //============================
    // Save data
    void SaveQueue()
    {
        // Builds three parallel lists with one entry per queue slot, each entry followed by a
        // comma, so slots [True, False] become "True,False,".
        StringBuilder queueSlot = new StringBuilder();
        StringBuilder queueCharacter = new StringBuilder();
        StringBuilder dontInstantiate = new StringBuilder();

        for (int i = 0; i < QueueManager.MAX_QUEUE_SLOTS; i++)
        {
            // queueSlot and dontInstantiate hold bools, and bool.ToString writes exactly "True" or
            // "False", the only two texts LoadQueue recognises.
            queueSlot.Append(QueueManager.instance.queueSlot[i].ToString() + ",");

            // An empty character slot is written as the literal text "null", otherwise the
            // object's name is written. A name that is itself "null", or that contains a comma,
            // would load as an empty slot or shift every later entry.
            if (QueueManager.instance.queueCharacter[i] == null)
            {
                queueCharacter.Append("null" + ",");
            }
            else if (QueueManager.instance.queueCharacter[i] != null)
            {
                queueCharacter.Append(QueueManager.instance.queueCharacter[i].name + ",");
            }

            dontInstantiate.Append(QueueManager.instance.dontInstantiate[i].ToString() + ",");
        }

        // The two counters are single values, so they go to integer variables rather than into the
        // comma lists.
        int queueCount = QueueManager.instance.queueCount;
        int queueUpdater = QueueManager.instance.queueUpdater;

        GlobalVariables.SetStringValue(36, queueSlot.ToString());
        GlobalVariables.SetStringValue(37, queueCharacter.ToString());
        GlobalVariables.SetStringValue(87, dontInstantiate.ToString());
        GlobalVariables.SetIntegerValue(183, queueCount);
        GlobalVariables.SetIntegerValue(38, queueUpdater);
    }

    

    // Load data

    void LoadQueue()
    {
        // Every entry ends with a comma, so a split list has one more element than it has slots:
        // "True,False," gives ["True","False",""]. The loop reads only the first MAX_QUEUE_SLOTS
        // elements, so the trailing empty string is ignored. A stored string with fewer entries
        // makes the indexing throw IndexOutOfRangeException.
        string[] queueSlot = GlobalVariables.GetStringValue(36).Split(',');
        string[] queueCharacter = GlobalVariables.GetStringValue(37).Split(',');
        string[] dontInstantiate = GlobalVariables.GetStringValue(87).Split(',');

        for (int i = 0; i < QueueManager.MAX_QUEUE_SLOTS; i++)
        {
            // Any text other than "True" or "False", such as an empty field, matches neither
            // branch and leaves the slot's current value in place.
            if (queueSlot[i] == "False")
            {
                QueueManager.instance.queueSlot[i] = false;
            }
            else if (queueSlot[i] == "True")
            {
                QueueManager.instance.queueSlot[i] = true;
            }

            if (queueCharacter[i] == "null")
            {
                QueueManager.instance.queueCharacter[i] = null;
            }
            else if (queueCharacter[i] != "null")
            {
                // Restores the character by looking up the name SaveQueue wrote, so the character
                // must be in allCharacters under that same name.
                QueueManager.instance.queueCharacter[i] = ObjectReferences.instance.allCharacters[queueCharacter[i]];
            }

            if (dontInstantiate[i] == "False")
            {
                QueueManager.instance.dontInstantiate[i] = false;
            }
            else if (dontInstantiate[i] == "True")
            {
                QueueManager.instance.dontInstantiate[i] = true;
            }
        }

        // Read back from the same integer IDs that SaveQueue wrote.
        QueueManager.instance.queueCount = GlobalVariables.GetIntegerValue(183);
        QueueManager.instance.queueUpdater = GlobalVariables.GetIntegerValue(38);
    }




    // Save data

    void SaveQuests()
    {
        // Number and flag lists use commas, while every description text uses "¬", so commas
        // inside a description do not split it.
        StringBuilder qDTrack = new StringBuilder();
        StringBuilder qADTrack = new StringBuilder();
        StringBuilder qIsComplete = new StringBuilder();
        StringBuilder qDescription = new StringBuilder();
        StringBuilder qDTrans1 = new StringBuilder();
        StringBuilder qDTrans2 = new StringBuilder();
        StringBuilder qDTrans3 = new StringBuilder();
        StringBuilder qDTrans4 = new StringBuilder();
        StringBuilder qDTrans5 = new StringBuilder();
        StringBuilder qDTrans6 = new StringBuilder();
        StringBuilder qDTrans7 = new StringBuilder();
        StringBuilder qDTrans8 = new StringBuilder();
        StringBuilder qDTrans9 = new StringBuilder();

        // Only the first questCount quests are written, and LoadQuests uses the same bound, so a
        // save and a load must see the same questCount for entries to line up with quests.
        for (int i = 0; i < QuestManager.instance.questCount; i++)
        {
            qDTrack.Append(QuestManager.instance.dialogueTrack[i].ToString() + ",");
            qADTrack.Append(QuestManager.instance.agentDialogueTrack[i].ToString() + ",");
            qIsComplete.Append(QuestManager.instance.isCompleted[i].ToString() + ",");
            // A description containing "¬" would split into two entries on load and shift the text
            // of every later quest.
            qDescription.Append(QuestManager.instance.questDescription[i] + "¬");
            qDTrans1.Append(QuestManager.instance.descriptionTranslation1[i] + "¬");
            qDTrans2.Append(QuestManager.instance.descriptionTranslation2[i] + "¬");
            qDTrans3.Append(QuestManager.instance.descriptionTranslation3[i] + "¬");
            qDTrans4.Append(QuestManager.instance.descriptionTranslation4[i] + "¬");
            qDTrans5.Append(QuestManager.instance.descriptionTranslation5[i] + "¬");
            qDTrans6.Append(QuestManager.instance.descriptionTranslation6[i] + "¬");
            qDTrans7.Append(QuestManager.instance.descriptionTranslation7[i] + "¬");
            qDTrans8.Append(QuestManager.instance.descriptionTranslation8[i] + "¬");
            qDTrans9.Append(QuestManager.instance.descriptionTranslation9[i] + "¬");
        }

        

        GlobalVariables.SetStringValue(39, qDTrack.ToString());
        GlobalVariables.SetStringValue(40, qADTrack.ToString());
        GlobalVariables.SetStringValue(41, qIsComplete.ToString());
        GlobalVariables.SetStringValue(182, qDescription.ToString());
        GlobalVariables.SetStringValue(308, qDTrans1.ToString());
        GlobalVariables.SetStringValue(309, qDTrans2.ToString());
        GlobalVariables.SetStringValue(310, qDTrans3.ToString());
        GlobalVariables.SetStringValue(388, qDTrans4.ToString());
        GlobalVariables.SetStringValue(389, qDTrans5.ToString());
        GlobalVariables.SetStringValue(399, qDTrans6.ToString());
        GlobalVariables.SetStringValue(400, qDTrans7.ToString());
        GlobalVariables.SetStringValue(401, qDTrans8.ToString());
        GlobalVariables.SetStringValue(402, qDTrans9.ToString());
    }


    // Load data

    void LoadQuests()
    {
        // Each split array has questCount + 1 elements, the last one empty, because every entry
        // ends in its delimiter.
        string[] qDTrack = GlobalVariables.GetStringValue(39).Split(',');
        string[] qADTrack = GlobalVariables.GetStringValue(40).Split(',');
        string[] qIsComplete = GlobalVariables.GetStringValue(41).Split(',');
        string[] qDescription = GlobalVariables.GetStringValue(182).Split('¬');
        string[] qDTrans1 = GlobalVariables.GetStringValue(308).Split('¬');
        string[] qDTrans2 = GlobalVariables.GetStringValue(309).Split('¬');
        string[] qDTrans3 = GlobalVariables.GetStringValue(310).Split('¬');
        string[] qDTrans4 = GlobalVariables.GetStringValue(388).Split('¬');
        string[] qDTrans5 = GlobalVariables.GetStringValue(389).Split('¬');
        string[] qDTrans6 = GlobalVariables.GetStringValue(399).Split('¬');
        string[] qDTrans7 = GlobalVariables.GetStringValue(400).Split('¬');
        string[] qDTrans8 = GlobalVariables.GetStringValue(401).Split('¬');
        string[] qDTrans9 = GlobalVariables.GetStringValue(402).Split('¬');

        for (int i = 0; i < QuestManager.instance.questCount; i++)
        {
            // int.Parse throws FormatException for any entry that is not a whole number, for
            // example an empty field.
            QuestManager.instance.dialogueTrack[i] = int.Parse(qDTrack[i]);
            QuestManager.instance.agentDialogueTrack[i] = int.Parse(qADTrack[i]);

            if (qIsComplete[i] == "False")
            {
                QuestManager.instance.isCompleted[i] = false;
            }
            else if (qIsComplete[i] == "True")
            {
                QuestManager.instance.isCompleted[i] = true;
            }

            QuestManager.instance.questDescription[i] = qDescription[i];

            // Translations 1 to 3 are read without a check, so their stored strings must hold at
            // least questCount entries.
            QuestManager.instance.descriptionTranslation1[i] = qDTrans1[i];
            QuestManager.instance.descriptionTranslation2[i] = qDTrans2[i];
            QuestManager.instance.descriptionTranslation3[i] = qDTrans3[i];

            // An empty stored string splits into a single empty element, so with more than one
            // quest, reading qDTrans4[1] would be out of range. When the variable is empty, the
            // current translation is kept instead: with questCount 3 and an empty string,
            // descriptionTranslation4 keeps all three of its current values.
            if (GlobalVariables.GetStringValue(388) != string.Empty)
            {
                QuestManager.instance.descriptionTranslation4[i] = qDTrans4[i];
            }

            if (GlobalVariables.GetStringValue(389) != string.Empty)
            {
                QuestManager.instance.descriptionTranslation5[i] = qDTrans5[i];
            }

            if (GlobalVariables.GetStringValue(399) != string.Empty)
            {
                QuestManager.instance.descriptionTranslation6[i] = qDTrans6[i];
            }

            if (GlobalVariables.GetStringValue(400) != string.Empty)
            {
                QuestManager.instance.descriptionTranslation7[i] = qDTrans7[i];
            }

            if (GlobalVariables.GetStringValue(401) != string.Empty)
            {
                QuestManager.instance.descriptionTranslation8[i] = qDTrans8[i];
            }

            if (GlobalVariables.GetStringValue(402) != string.Empty)
            {
                QuestManager.instance.descriptionTranslation9[i] = qDTrans9[i];
            }
            
        }
    }

    // Save data

    void SavePendingQuests()
    {
        // Stores each pending slot's character name, or "null" for an empty slot, and its back-in
        // count, comma-separated in slot order.
        StringBuilder character = new StringBuilder();
        StringBuilder backIn = new StringBuilder();

        for (int i = 0; i < PendingQuestsManager.MAX_PENDING_QUESTS; i++)
        {
            if (PendingQuestsManager.instance.characterSlot[i] == null)
            {
                character.Append("null" + ",");
            }
            else if (PendingQuestsManager.instance.characterSlot[i] != null)
            {
                character.Append(PendingQuestsManager.instance.characterSlot[i].name + ",");
            }

            backIn.Append(PendingQuestsManager.instance.characterBackIn[i].ToString() + ",");
        }

        GlobalVariables.SetStringValue(42, character.ToString());
        GlobalVariables.SetStringValue(43, backIn.ToString());
    }



    // Load data
    void LoadPendingQuests()
    {
        string[] character = GlobalVariables.GetStringValue(42).Split(',');
        string[] backIn = GlobalVariables.GetStringValue(43).Split(',');

        for (int i = 0; i < PendingQuestsManager.MAX_PENDING_QUESTS; i++)
        {
            // Empty slots come back as null; any other entry is looked up by name in
            // allCharacters, as in LoadQueue.
            if (character[i] == "null")
            {
                PendingQuestsManager.instance.characterSlot[i] = null;
            }
            else if (character[i] != "null")
            {
                PendingQuestsManager.instance.characterSlot[i] = ObjectReferences.instance.allCharacters[character[i]];
            }

            // backIn entries must parse as integers; an empty or non-numeric entry throws
            // FormatException.
            PendingQuestsManager.instance.characterBackIn[i] = int.Parse(backIn[i]);
        }
    }

    

    // Save data

    void SaveLords()
    {
        StringBuilder lordNames = new StringBuilder();
        StringBuilder isDead = new StringBuilder();
        StringBuilder isAllied = new StringBuilder();
        StringBuilder isInvited = new StringBuilder();
        StringBuilder isAway = new StringBuilder();
        StringBuilder lordSpecial = new StringBuilder();
        StringBuilder isUpset = new StringBuilder();
        StringBuilder hasNews = new StringBuilder();
        StringBuilder lordDescription = new StringBuilder();
        StringBuilder hasHeardOf = new StringBuilder();
        StringBuilder isMet = new StringBuilder();

        // Every lord list covers the first lordCount lords, comma-separated, and LoadLords reads
        // back with the same bound.
        for (int i = 0; i < LordManager.instance.lordCount; i++)
        {
            // lordDescription and lordSpecial are text but use the comma delimiter, so a comma
            // inside either would shift the entries of every later lord on load. ToString on a
            // null entry throws NullReferenceException.
            lordDescription.Append(LordManager.instance.lordDescription[i].ToString() + ",");
            hasHeardOf.Append(LordManager.instance.hasHeardOf[i].ToString() + ",");
            isMet.Append(LordManager.instance.isMet[i].ToString() + ",");
            isDead.Append(LordManager.instance.isDead[i].ToString() + ",");
            isAllied.Append(LordManager.instance.isAllied[i].ToString() + ",");
            isInvited.Append(LordManager.instance.isInvited[i].ToString() + ",");
            isAway.Append(LordManager.instance.isAway[i].ToString() + ",");
            lordSpecial.Append(LordManager.instance.lordSpecial[i].ToString() + ",");
            isUpset.Append(LordManager.instance.isUpset[i].ToString() + ",");
            hasNews.Append(LordManager.instance.hasNews[i].ToString() + ",");
        }

        GlobalVariables.SetStringValue(26, lordNames.ToString());
        GlobalVariables.SetStringValue(177, lordDescription.ToString());
        GlobalVariables.SetStringValue(178, hasHeardOf.ToString());
        GlobalVariables.SetStringValue(179, isMet.ToString());
        GlobalVariables.SetStringValue(27, isDead.ToString());
        GlobalVariables.SetStringValue(28, isAllied.ToString());
        GlobalVariables.SetStringValue(29, isInvited.ToString());
        GlobalVariables.SetStringValue(180, isAway.ToString());
        GlobalVariables.SetStringValue(181, lordSpecial.ToString());
        GlobalVariables.SetStringValue(276, isUpset.ToString());
        GlobalVariables.SetStringValue(277, hasNews.ToString());

    }


    // Load data

    void LoadLords()
    {
        string[] lordNames = GlobalVariables.GetStringValue(26).Split(',');
        string[] isDead = GlobalVariables.GetStringValue(27).Split(',');
        string[] isAllied = GlobalVariables.GetStringValue(28).Split(',');
        string[] isInvited = GlobalVariables.GetStringValue(29).Split(',');
        string[] isAway = GlobalVariables.GetStringValue(180).Split(',');
        string[] lordSpecial = GlobalVariables.GetStringValue(181).Split(',');
        string[] isUpset = GlobalVariables.GetStringValue(276).Split(',');
        string[] hasNews = GlobalVariables.GetStringValue(277).Split(',');
        string[] lordDescription = GlobalVariables.GetStringValue(177).Split(',');
        string[] hasHeardOf = GlobalVariables.GetStringValue(178).Split(',');
        string[] isMet = GlobalVariables.GetStringValue(179).Split(',');

        for (int i = 0; i < LordManager.instance.lordCount; i++)
        {
            // Text fields are copied back as stored. Each flag uses the same exact "True"/"False"
            // match as elsewhere, so a lord's flag stays unchanged when its entry is anything
            // else.
            LordManager.instance.lordDescription[i] = lordDescription[i];

            if (hasHeardOf[i] == "False")
            {
                LordManager.instance.hasHeardOf[i] = false;
            }
            else if (hasHeardOf[i] == "True")
            {
                LordManager.instance.hasHeardOf[i] = true;
            }

            if (isMet[i] == "False")
            {
                LordManager.instance.isMet[i] = false;
            }
            else if (isMet[i] == "True")
            {
                LordManager.instance.isMet[i] = true;
            }

            if (isDead[i] == "False")
            {
                LordManager.instance.isDead[i] = false;
            }
            else if (isDead[i] == "True")
            {
                LordManager.instance.isDead[i] = true;
            }

            if (isAllied[i] == "False")
            {
                LordManager.instance.isAllied[i] = false;
            }
            else if (isAllied[i] == "True")
            {
                LordManager.instance.isAllied[i] = true;
            }

            if (isInvited[i] == "False")
            {
                LordManager.instance.isInvited[i] = false;
            }
            else if (isInvited[i] == "True")
            {
                LordManager.instance.isInvited[i] = true;
            }

            if (isAway[i] == "False")
            {
                LordManager.instance.isAway[i] = false;
            }
            else if (isAway[i] == "True")
            {
                LordManager.instance.isAway[i] = true;
            }

            LordManager.instance.lordSpecial[i] = lordSpecial[i];

            if (isUpset[i] == "False")
            {
                LordManager.instance.isUpset[i] = false;
            }
            else if (isUpset[i] == "True")
            {
                LordManager.instance.isUpset[i] = true;
            }

            if (hasNews[i] == "False")
            {
                LordManager.instance.hasNews[i] = false;
            }
            else if (hasNews[i] == "True")
            {
                LordManager.instance.hasNews[i] = true;
            }
        }
    }



    // Save data

    void SaveAgents()
    {
        StringBuilder isHired = new StringBuilder();
        StringBuilder isAvailable = new StringBuilder();
        StringBuilder backIn = new StringBuilder();
        StringBuilder holdDialogue = new StringBuilder();
        StringBuilder agentPaidFor = new StringBuilder();

        // Walks the first agentCount agents, writing two flags, a back-in integer, a dialogue
        // reference and a paid flag for each.
        for (int i = 0; i < AgentManager.instance.agentCount; i++)
        {
            isHired.Append(AgentManager.instance.isHired[i].ToString() + ",");
            isAvailable.Append(AgentManager.instance.isAvailable[i].ToString() + ",");
            backIn.Append(AgentManager.instance.backIn[i].ToString() + ",");

            // holdDialogue entries are objects, saved by name with "null" for none; LoadAgents
            // turns the name back into an object through allActionLists.
            if (AgentManager.instance.holdDialogue[i] == null)
            {
                holdDialogue.Append("null" + ",");
            }
            else if (AgentManager.instance.holdDialogue[i] != null)
            {
                holdDialogue.Append(AgentManager.instance.holdDialogue[i].name + ",");
            }

            agentPaidFor.Append(AgentManager.instance.paidForAgent[i].ToString() + ",");
        }

        GlobalVariables.SetStringValue(30, isHired.ToString());
        GlobalVariables.SetStringValue(31, isAvailable.ToString());
        GlobalVariables.SetStringValue(32, backIn.ToString());
        GlobalVariables.SetStringValue(33, holdDialogue.ToString());
        GlobalVariables.SetStringValue(299, agentPaidFor.ToString());
    }



    // Load data

    void LoadAgents()
    {
        string[] isHired = GlobalVariables.GetStringValue(30).Split(',');
        string[] isAvailable = GlobalVariables.GetStringValue(31).Split(',');
        string[] backIn = GlobalVariables.GetStringValue(32).Split(',');
        string[] holdDialogue = GlobalVariables.GetStringValue(33).Split(',');
        string[] agentPaidFor = GlobalVariables.GetStringValue(299).Split(',');

        for (int i = 0; i < AgentManager.instance.agentCount; i++)
        {
            if (isHired[i] == "False")
            {
                AgentManager.instance.isHired[i] = false;
            }
            else if (isHired[i] == "True")
            {
                AgentManager.instance.isHired[i] = true;
            }

            if (isAvailable[i] == "False")
            {
                AgentManager.instance.isAvailable[i] = false;
            }
            else if (isAvailable[i] == "True")
            {
                AgentManager.instance.isAvailable[i] = true;
            }

            // backIn must be a whole number or int.Parse throws FormatException.
            AgentManager.instance.backIn[i] = int.Parse(backIn[i]);

            if (holdDialogue[i] == "null")
            {
                AgentManager.instance.holdDialogue[i] = null;
            }
            else if (holdDialogue[i] != "null")
            {
                // The action list must be in allActionLists under the same name it had when saved.
                AgentManager.instance.holdDialogue[i] = ObjectReferences.instance.allActionLists[holdDialogue[i]];
            }

            if (agentPaidFor[i] == "False")
            {
                AgentManager.instance.paidForAgent[i] = false;
            }
            else if (agentPaidFor[i] == "True")
            {
                AgentManager.instance.paidForAgent[i] = true;
            }
        }

        // CheckAgentNumbers runs only after every agent array holds its loaded values.
        AgentManager.instance.CheckAgentNumbers();
    }


    // Save data

    void SaveLocations()
    {
        StringBuilder dialogueTracker = new StringBuilder();
        StringBuilder locationsIsExplored = new StringBuilder();

        // Both lists use locationCount as their bound, so a save and a load must see the same
        // count for entries to line up with locations.
        for (int i = 0; i < LocationManager.instance.locationCount; i++)
        {
            dialogueTracker.Append(LocationManager.instance.dialogTracker[i].ToString() + ",");
            locationsIsExplored.Append(LocationManager.instance.isExplored[i].ToString() + ",");
        }

        GlobalVariables.SetStringValue(34, dialogueTracker.ToString());
        GlobalVariables.SetStringValue(35, locationsIsExplored.ToString());
    }


    // Load data

    void LoadLocations()
    {
        string[] dialogueTracker = GlobalVariables.GetStringValue(34).Split(',');
        string[] locationsIsExplored = GlobalVariables.GetStringValue(35).Split(',');

        for (int i = 0; i < LocationManager.instance.locationCount; i++)
        {
            // dialogTracker entries must parse as integers; isExplored keeps its current value for
            // any text other than "True" or "False".
            LocationManager.instance.dialogTracker[i] = int.Parse(dialogueTracker[i]);

            if (locationsIsExplored[i] == "False")
            {
                LocationManager.instance.isExplored[i] = false;
            }
            else if (locationsIsExplored[i] == "True")
            {
                LocationManager.instance.isExplored[i] = true;
            }
        }
    }


    // Save data

    void SaveDungeon()
    {
        StringBuilder prisoner = new StringBuilder();

        // Every prisoner slot up to MAX_PRISONERS is written, empty or not, and an empty slot
        // becomes an empty field, so ["x", "", "y"] is stored as "x,,y,". A null entry is not
        // equal to string.Empty, so it takes the second branch, where null + "," is also just ",",
        // and it loads back as an empty string.
        for (int i = 0; i < DungeonManager.MAX_PRISONERS; i++)
        {
            if (DungeonManager.instance.prisoner[i] == string.Empty)
            {
                prisoner.Append("" + ",");
            }
            else if (DungeonManager.instance.prisoner[i] != string.Empty)
            {
                prisoner.Append(DungeonManager.instance.prisoner[i] + ",");
            }
        }

        GlobalVariables.SetStringValue(44, prisoner.ToString());
    }


    // Load data

    void LoadDungeon()
    {
        string[] prisoner = GlobalVariables.GetStringValue(44).Split(',');

        for (int i = 0; i < DungeonManager.MAX_PRISONERS; i++)
        {
            // Entries are copied raw, so an empty field restores string.Empty rather than null; a
            // prisoner text containing a comma would shift every later slot.
            DungeonManager.instance.prisoner[i] = prisoner[i];
        }
    }

    

    // Save data

    void SaveQuestLog()
    {
        StringBuilder questRef = new StringBuilder();
        StringBuilder checkRead = new StringBuilder();

        // One bound, QuestManager.MAX_QUESTS, covers both QuestLogManager.questRef and
        // QuestManager.isRead, so both arrays need at least that many elements.
        for (int i = 0; i < QuestManager.MAX_QUESTS; i++)
        {
            // An empty reference becomes an empty field; a null reference takes the second branch
            // and is also written as an empty field.
            if (QuestLogManager.instance.questRef[i] == string.Empty)
            {
                questRef.Append("" + ",");
            }
            else if (QuestLogManager.instance.questRef[i] != string.Empty)
            {
                questRef.Append(QuestLogManager.instance.questRef[i] + ",");
            }

            checkRead.Append(QuestManager.instance.isRead[i].ToString() + ",");
        }

        GlobalVariables.SetStringValue(46, questRef.ToString());
        GlobalVariables.SetStringValue(376, checkRead.ToString());
    }

    

    // Load data

    void LoadQuestLog()
    {
        // Get data
        string[] questRef = GlobalVariables.GetStringValue(46).Split(',');
        // Both lists end with a comma, so each array has MAX_QUESTS + 1 elements, the last one
        // empty.
        string[] checkRead = GlobalVariables.GetStringValue(376).Split(',');

        // Clear current data
        for (int i = 0; i < QuestManager.MAX_QUESTS; i++)
        {
            // RemoveEntry is given the slot's current reference, so this loop must finish before
            // the load loop below overwrites questRef with the saved values.
            if (QuestLogManager.instance.questRef[i] != string.Empty)
            {
                QuestLogManager.instance.RemoveEntry(QuestLogManager.instance.questRef[i]);
            }
        }

        for (int i = 0; i < QuestManager.MAX_QUESTS; i++)
        {
            // isRead is restored for every quest before any AddEntry call in the next loop.
            if (checkRead[i] == "False")
            {
                QuestManager.instance.isRead[i] = false;
            }
            else if (checkRead[i] == "True")
            {
                QuestManager.instance.isRead[i] = true;
            }
        }

        // Load new data
        for (int i = 0; i < QuestManager.MAX_QUESTS; i++)
        {
            if (questRef[i] == string.Empty)
            {
                // An empty saved slot clears both the reference and its tempQuestRef without
                // calling AddEntry.
                QuestLogManager.instance.questRef[i] = string.Empty;
                QuestLogManager.instance.tempQuestRef[i] = null;
            }
            else if (questRef[i] != string.Empty)
            {
                // The reference is stored in questRef before AddEntry is called with the same
                // text.
                QuestLogManager.instance.questRef[i] = questRef[i];
                QuestLogManager.instance.AddEntry(questRef[i]);
            }
        }
    }

    


    // Save data

    void SaveTasksList()
    {
        StringBuilder task = new StringBuilder();

        // Every task slot is written, including empty ones, each followed by "¬"; a null task
        // becomes an empty field, since null + "¬" is just "¬".
        for (int i = 0; i < TasksManager.MAX_TASKS; i++)
        {
            task.Append(TasksManager.instance.task[i] + "¬");
        }

        GlobalVariables.SetStringValue(188, task.ToString());
    }

    void LoadTasksList()
    {
        // Get data
        string[] task = GlobalVariables.GetStringValue(188).Split('¬');
        
        // Clear current data
        for (int i = 0; i < TasksManager.MAX_TASKS; i++)
        {
            // Each slot's GameObject is destroyed and its text and reference are cleared before
            // anything is added again, so the rebuild starts from empty arrays.
            Destroy(TasksManager.instance.taskGORef[i]);
            TasksManager.instance.task[i] = string.Empty;
            TasksManager.instance.taskGORef[i] = null;
        }
        // taskCount is reset along with the arrays, before AddTask runs for any saved task.
        TasksManager.instance.taskCount = 0;

        // Load new data
        for (int i = 0; i < TasksManager.MAX_TASKS; i++)
        {
            // Empty fields, including the one after the final "¬", are skipped, so only tasks that
            // were saved are added again.
            if (task[i] != string.Empty)
            {
                // GameObject.Find returns null when no active object has this name, and
                // GetComponent on null then throws NullReferenceException; the lookup is repeated
                // for each non-empty task.
                GameObject.Find("TasksManagerPanelCode").GetComponent<TasksPanel>().AddTask(task[i]);
            }
        }
    }


    // Save data

    void SaveWeeklyIncome()
    {
        StringBuilder transferTitle = new StringBuilder();
        StringBuilder transferGold = new StringBuilder();
        StringBuilder transferSupplies = new StringBuilder();
        StringBuilder transferArmy = new StringBuilder();
        StringBuilder transferContent = new StringBuilder();
        StringBuilder isTemporary = new StringBuilder();

        StringBuilder isUpgradeBought = new StringBuilder();
        StringBuilder isUnlocked = new StringBuilder();

        // Transfers and upgrades have separate bounds, MAX_TRANSFERS and MAX_UPGRADES, and every
        // list here uses "¬". Joining a bool or int to "¬" calls its ToString, so flags are stored
        // as "True"/"False", as in the comma lists.
        for (int i = 0; i < WeeklyIncomeManager.MAX_TRANSFERS ; i++)
        {
            // A title containing "¬" would split on load and shift every later transfer's title.
            transferTitle.Append(WeeklyIncomeManager.instance.transferTitle[i] + "¬");
            transferGold.Append(WeeklyIncomeManager.instance.transferGold[i] + "¬");
            transferSupplies.Append(WeeklyIncomeManager.instance.transferSupplies[i] + "¬");
            transferArmy.Append(WeeklyIncomeManager.instance.transferArmy[i] + "¬");
            transferContent.Append(WeeklyIncomeManager.instance.transferContent[i] + "¬");
            isTemporary.Append(WeeklyIncomeManager.instance.isTemporary[i] + "¬");
        }

        for (int i = 0; i < WeeklyIncomeManager.MAX_UPGRADES; i++)
        {
            isUpgradeBought.Append(WeeklyIncomeManager.instance.isUpgradeBought[i] + "¬");
            isUnlocked.Append(WeeklyIncomeManager.instance.isUnlocked[i] + "¬");
        }

        GlobalVariables.SetStringValue(226, transferTitle.ToString());
        GlobalVariables.SetStringValue(227, transferGold.ToString());
        GlobalVariables.SetStringValue(228, transferSupplies.ToString());
        GlobalVariables.SetStringValue(229, transferArmy.ToString());
        GlobalVariables.SetStringValue(230, transferContent.ToString());
        GlobalVariables.SetStringValue(231, isTemporary.ToString());
        GlobalVariables.SetStringValue(232, isUpgradeBought.ToString());
        GlobalVariables.SetStringValue(239, isUnlocked.ToString());
    }


    // Load data

    void LoadWeeklyIncome()
    {
        // Each list ends with "¬", which gives one trailing empty element past its bound.
        string[] transferTitle = GlobalVariables.GetStringValue(226).Split('¬');
        string[] transferGold = GlobalVariables.GetStringValue(227).Split('¬');
        string[] transferSupplies = GlobalVariables.GetStringValue(228).Split('¬');
        string[] transferArmy = GlobalVariables.GetStringValue(229).Split('¬');
        string[] transferContent = GlobalVariables.GetStringValue(230).Split('¬');
        string[] isTemporary = GlobalVariables.GetStringValue(231).Split('¬');
        string[] isUpgradeBought = GlobalVariables.GetStringValue(232).Split('¬');
        string[] isUnlocked = GlobalVariables.GetStringValue(239).Split('¬');

        for (int i = 0; i < WeeklyIncomeManager.MAX_TRANSFERS; i++)
        {
            WeeklyIncomeManager.instance.transferTitle[i] = transferTitle[i];
            // Gold, supplies, army and content must each parse as integers; an empty or
            // non-numeric entry throws FormatException.
            WeeklyIncomeManager.instance.transferGold[i] = int.Parse(transferGold[i]);
            WeeklyIncomeManager.instance.transferSupplies[i] = int.Parse(transferSupplies[i]);
            WeeklyIncomeManager.instance.transferArmy[i] = int.Parse(transferArmy[i]);
            WeeklyIncomeManager.instance.transferContent[i] = int.Parse(transferContent[i]);

            if (isTemporary[i] == "False")
            {
                WeeklyIncomeManager.instance.isTemporary[i] = false;
            }
            else if (isTemporary[i] == "True")
            {
                WeeklyIncomeManager.instance.isTemporary[i] = true;
            }
        }

        // Upgrade flags keep their current value for any entry other than "True" or "False".
        for (int i = 0; i < WeeklyIncomeManager.MAX_UPGRADES; i++)
        {
            if (isUpgradeBought[i] == "False")
            {
                WeeklyIncomeManager.instance.isUpgradeBought[i] = false;
            }
            else if (isUpgradeBought[i] == "True")
            {
                WeeklyIncomeManager.instance.isUpgradeBought[i] = true;
            }

            if (isUnlocked[i] == "False")
            {
                WeeklyIncomeManager.instance.isUnlocked[i] = false;
            }
            else if (isUnlocked[i] == "True")
            {
                WeeklyIncomeManager.instance.isUnlocked[i] = true;
            }
        }

        // UpdateWeeklyTotal runs only after both loops have restored the transfers and upgrades.
        WeeklyIncomeManager.instance.UpdateWeeklyTotal();
    }
}
