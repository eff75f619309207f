/*
 * Drives the map screen: choosing a location fills a shared detail panel, and the panel's actions
 * invite a lord or send an agent to explore. ShowLocationPanel stores the chosen button, location,
 * lord, levy character and action list in the MapReferences component. InviteLord, AgentToExplore
 * and ExploreLocation read the selection back from there rather than from arguments.
 * AgentToExplore must run before ExploreLocation, because it sets the agent type and label that
 * ExploreLocation uses. Results go to global string 84, and agent counts are rechecked after each
 * invite or exploration attempt.
 */
using UnityEngine;
using UnityEngine.UI;
using AC;

public class MapButtons : MonoBehaviour
{
    /// <summary>
    /// Used to size allLocations and levyLocation when the component is created; changing it later
    /// does not resize arrays that already exist.
    /// </summary>
    public static int MAX_ALL_LOCATIONS = 65;
    public static int MAX_LEVY_LOCATIONS = 40;

    public Image characterSprite;
    public Text characterNameText;
    public Text characterAllianceText;
    public Text lordConfirm;
    public Text turnsToComplete;

    public Text confirmTypeLocation;
    public Text confirmTurnsToComplete;
    public GameObject exploreBtn;
    public GameObject inviteBtn;

    private string currentLord;
    private string currentLocation;
    private GameObject locationObject;
    public GameObject mapReferences;

    public GameObject[] allLocations = new GameObject[MAX_ALL_LOCATIONS];
    public GameObject[] levyLocation = new GameObject[MAX_LEVY_LOCATIONS];

    public ActionListAsset openInvite;
    public ActionListAsset openExplore;

    public Sprite explorationIcon;

    public Sprite unExploredBG;
    public Sprite exploredBG;

    /// <summary>
    /// Reset at each InviteLord call and set only once a pigeon was claimed.
    /// </summary>
    private bool hasPigeons;

    /// <summary>
    /// Set by AgentToExplore and read by ExploreLocation; before any choice it holds the enum's
    /// default value.
    /// </summary>
    private AgentManager.AgentType agentToExplore;
    private string agentToExploreText;

    public GameObject confirmationPanel;

    /// <summary>
    /// Reset at each ExploreLocation call and set when an agent is dispatched; it decides whether
    /// the no-agents message is written.
    /// </summary>
    private bool isAnyAgentAvailable;

    public void ShowLocationPanel(Toggle button)
    {
        // Saved into MapReferences so that later panel actions, which receive no button, can read
        // the selection.
        locationObject = button.gameObject;
        mapReferences.GetComponent<MapReferences>().locationObject = locationObject;

        currentLocation = button.name;
        mapReferences.GetComponent<MapReferences>().currentLocation = currentLocation;

        // Stays false only when the location has neither a lord nor a LevyCharacter; that case
        // selects the unexplored-location layout at the end.
        bool hasBeenSet = false;
        // Cleared on every selection, so a levy from a location chosen earlier cannot carry over
        // into ExploreLocation.
        mapReferences.GetComponent<MapReferences>().levyCharacter = null;

        LocationManager.instance.InitMapText();

        // Every lord whose lordLocation equals the button name is applied in turn, so if several
        // lords share a location the last one's portrait and text remain.
        for (int i = 0; i < LordManager.MAX_LORDS; i++)
        {
            if (button.name == LordManager.instance.lordLocation[i]) {

                // Grevno shows the player's own sprite and hides both the explore and invite
                // buttons.
                if (button.name == "Grevno") {
                    characterSprite.sprite = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<SpriteRenderer>().sprite;
                    characterSprite.GetComponent<Image>().preserveAspect = true;
                    characterSprite.GetComponent<Image>().SetNativeSize();
                    characterSprite.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 20);

                    characterNameText.text = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[0], LocationManager.instance.maptTextID[0]);
                    characterAllianceText.text = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[1], LocationManager.instance.maptTextID[1]);
                    exploreBtn.SetActive(false);
                    inviteBtn.SetActive(false);
                    hasBeenSet = true;
                }
                else {
                    string lordName = LordManager.instance.lordName[i];
                    // The portrait comes from the character registry, looked up by the lord's
                    // name.
                    characterSprite.sprite = ObjectReferences.instance.allCharacters[lordName].GetComponentInChildren<SpriteRenderer>().sprite;
                    characterSprite.GetComponent<Image>().preserveAspect = true;
                    characterSprite.GetComponent<Image>().SetNativeSize();
                    characterSprite.GetComponent<RectTransform>().anchoredPosition = new Vector3(-13, 28.5f);

                    // The name is shown untranslated, unlike the alliance label below.
                    characterNameText.text = LordManager.instance.lordName[i];
                    if (LordManager.instance.isAllied[i])
                    {
                        characterAllianceText.text = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[2], LocationManager.instance.maptTextID[2]); //"Ally";
                    }
                    else
                    {
                        characterAllianceText.text = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[3], LocationManager.instance.maptTextID[3]); //"Neutral";
                    }
                    exploreBtn.SetActive(false);
                    inviteBtn.SetActive(true);
                    hasBeenSet = true;

                    // Only this branch updates currentLord, so choosing Grevno or an empty
                    // location leaves the previous lord in MapReferences.
                    currentLord = LordManager.instance.lordName[i];
                    mapReferences.GetComponent<MapReferences>().currentLord = currentLord;

                    string inviteTranslated = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[4], LocationManager.instance.maptTextID[4]);
                    lordConfirm.text = inviteTranslated + " " + currentLord + "?";
                }
            }
        }

        //Check if it's a levy
        if (button.GetComponent<LevyCharacter>())
        {
            hasBeenSet = true;

            GameObject charLevy = button.GetComponent<LevyCharacter>().levyCharacter;
            characterSprite.sprite = ObjectReferences.instance.allCharacters[charLevy.name].GetComponentInChildren<SpriteRenderer>().sprite;
            characterSprite.GetComponent<Image>().preserveAspect = true;
            characterSprite.GetComponent<Image>().SetNativeSize();
            characterSprite.GetComponent<RectTransform>().anchoredPosition = new Vector3(-13, 28.5f);

            string levyTranslatedFrom = string.Empty;

            // The label is the translated title of the quest named like the levy object; with no
            // match it stays empty, and with several matches the last one wins.
            for (int i = 0; i < QuestManager.MAX_QUESTS; i++)
            {
                if (charLevy.name == QuestManager.instance.questTitle[i])
                {
                    levyTranslatedFrom = TranslationManager.instance.TranslateToAll(QuestManager.instance.questTitle[i], QuestManager.instance.questTitleID[i]);
                }
            }

            characterNameText.text = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[16], LocationManager.instance.maptTextID[16]);
            characterAllianceText.text = levyTranslatedFrom;
            exploreBtn.SetActive(true);
            inviteBtn.SetActive(false);

            mapReferences.GetComponent<MapReferences>().levyCharacter = charLevy;
            // Takes the location's first dialogue, so the location button must carry a
            // CharacterDialogues component with at least one entry.
            mapReferences.GetComponent<MapReferences>().currentActionList = locationObject.GetComponent<CharacterDialogues>().characterDialogue[0];

            for (int i = 0; i < LocationManager.MAX_LOCATIONS; i++)
            {
                if (button.name == LocationManager.instance.locationName[i])
                {
                    // Levy tasks always show one turn, whatever the location's timeToExplore; this
                    // matches the one-turn pending slot that ExploreLocation creates.
                    turnsToComplete.text = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[5], LocationManager.instance.maptTextID[5]) + " 1";
                    confirmTurnsToComplete.text = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[5], LocationManager.instance.maptTextID[5]) + " 1";

                }
            }
        }

        // An unknown location gets a placeholder icon and "???" as its name, and uses the explore
        // action.
        if (!hasBeenSet)
        {
            characterSprite.sprite = explorationIcon;
            characterSprite.GetComponent<Image>().preserveAspect = true;
            characterSprite.GetComponent<Image>().SetNativeSize();

            characterNameText.text = "???";
            characterAllianceText.text = string.Empty;
            exploreBtn.SetActive(true);
            inviteBtn.SetActive(false);
            mapReferences.GetComponent<MapReferences>().currentActionList = locationObject.GetComponent<CharacterDialogues>().characterDialogue[0];

            for (int i = 0; i < LocationManager.MAX_LOCATIONS; i++)
            {
                if (button.name == LocationManager.instance.locationName[i])
                {
                    // The turns come from the matching location's timeToExplore; for example, a
                    // value of 3 gives the translated prefix followed by " 3". A location not
                    // listed in LocationManager leaves both labels unchanged.
                    turnsToComplete.text = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[5], LocationManager.instance.maptTextID[5]) + " " + LocationManager.instance.timeToExplore[i];
                    confirmTurnsToComplete.text = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[5], LocationManager.instance.maptTextID[5]) + " " + LocationManager.instance.timeToExplore[i];
                }
            }
        }
    }

    /// <summary>
    /// Same invite flow as InviteButton, but the result goes only to global string 84.
    /// </summary>
    public void InviteLord()
    {
        hasPigeons = false;
        // Reads the lord saved by ShowLocationPanel, not a button; the messages below use the
        // lord's untranslated name.
        currentLord = mapReferences.GetComponent<MapReferences>().currentLord;

        for (int i = 0; i < LordManager.MAX_LORDS; i++)
        {
            if (currentLord == LordManager.instance.lordName[i])
            {
                // The order of checks matches InviteButton: away, then dead, then a new invite,
                // then already invited.
                if (LordManager.instance.isAway[i])
                {
                    Debug.Log("Lord is currently away.");
                    GlobalVariables.SetStringValue(84, TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[6], LocationManager.instance.maptTextID[6]));
                }
                else if (LordManager.instance.isDead[i])
                {
                    Debug.Log("Lord is unavailable.");
                    GlobalVariables.SetStringValue(84, TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[17], LocationManager.instance.maptTextID[17]));
                }
                else if (!LordManager.instance.isInvited[i])
                {
                    // Claims the first available pigeon in slot order; unlike
                    // InviteButton.InviteLord, it sets no other flag and shows no notification.
                    for (int j = 0; j < AgentManager.MAX_AGENTS; j++)
                    {
                        if(AgentManager.instance.type[j] == AgentManager.AgentType.Pigeon)
                        {
                            if (AgentManager.instance.isAvailable[j])
                            {
                                LordManager.instance.isInvited[i] = true;
                                Debug.Log(currentLord + " was invited!");
                                GlobalVariables.SetStringValue(84, currentLord + " " + TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[7], LocationManager.instance.maptTextID[7]));
                                AgentManager.instance.isAvailable[j] = false;
                                hasPigeons = true;
                                break;
                            }
                        }

                    }

                    if (!hasPigeons)
                    {
                        Debug.Log("No pigeons available");
                        GlobalVariables.SetStringValue(84, TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[8], LocationManager.instance.maptTextID[8]));
                    }
                }
                else
                {
                    Debug.Log(currentLord + " is already invited!");
                    GlobalVariables.SetStringValue(84, currentLord + " " + TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[9], LocationManager.instance.maptTextID[9]));
                }
            }
        }

        // Runs even when no lord matched, including when currentLord is left over from an earlier
        // selection.
        AgentManager.instance.CheckAgentNumbers();
    }

    public void AgentToExplore()
    {
        currentLocation = mapReferences.GetComponent<MapReferences>().currentLocation;

        // The agent type comes from popup global 83: the two named values select General or Witch,
        // and any other value falls back to Hunter.
        if (GlobalVariables.GetPopupValue(83, 0) == "General")
        {
            agentToExplore = AgentManager.AgentType.General;
            agentToExploreText = TranslationManager.instance.TranslateToAll(TranslationManager.instance.typeGeneral, TranslationManager.instance.typeGeneralID);
        }
        else if (GlobalVariables.GetPopupValue(83, 0) == "Witch")
        {
            agentToExplore = AgentManager.AgentType.Witch;
            agentToExploreText = TranslationManager.instance.TranslateToAll(TranslationManager.instance.typeWitch, TranslationManager.instance.typeWitchID);
        }
        else
        {
            agentToExplore = AgentManager.AgentType.Hunter;
            agentToExploreText = TranslationManager.instance.TranslateToAll(TranslationManager.instance.typeHunter, TranslationManager.instance.typeHunterID);
        }

        string sendTranslated = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[10], LocationManager.instance.maptTextID[10]);
        // The confirmation line is the translated send text, the agent label and a second
        // translated phrase, joined by single spaces.
        confirmTypeLocation.text = sendTranslated + " " + agentToExploreText + " " + TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[11], LocationManager.instance.maptTextID[11]);
    }

    public void ExploreLocation()
    {
        // Reset so that a success in an earlier call cannot suppress the no-agents message.
        isAnyAgentAvailable = false;
        currentLocation = mapReferences.GetComponent<MapReferences>().currentLocation;

        for (int i = 0; i < LocationManager.MAX_LOCATIONS; i++)
        {
            // Checked inside the loop, so for Grevno it stops on the first pass and none of the
            // exploration logic runs.
            if(currentLocation == "Grevno")
            {
                Debug.Log("You can't explore your own castle!");
                GlobalVariables.SetStringValue(84, TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[12], LocationManager.instance.maptTextID[12]));
                break;
            }

            // Only the location entry with a matching name is processed; a name with no entry
            // leaves global 84 unchanged.
            if (currentLocation == LocationManager.instance.locationName[i])
            {
                if (!LocationManager.instance.isExplored[i])
                {
                    // Takes the first available agent of the chosen type. That agent's return time
                    // is set to the location's timeToExplore and it holds the saved action list.
                    // For example, timeToExplore 2 sets both backIn and global integer 13 to 2.
                    for (int j = 0; j < AgentManager.MAX_AGENTS; j++)
                    {
                        if(agentToExplore == AgentManager.instance.type[j])
                        {
                            if (AgentManager.instance.isAvailable[j])
                            {
                                AgentManager.instance.isAvailable[j] = false;
                                AgentManager.instance.backIn[j] = LocationManager.instance.timeToExplore[i];
                                AgentManager.instance.holdDialogue[j] = mapReferences.GetComponent<MapReferences>().currentActionList;
                                Debug.Log("AGENTS SENT!");
                                GlobalVariables.SetIntegerValue(13, AgentManager.instance.backIn[j]);

                                GlobalVariables.SetStringValue(84, agentToExploreText + " " + TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[13], LocationManager.instance.maptTextID[13]));
                                FindObjectOfType<NotificationPanel>().ShowAgentSendNotification(agentToExplore);
                                // The location is marked explored when the agent is sent, so a
                                // second attempt reaches the already-explored branch even while
                                // the agent is still out.
                                LocationManager.instance.isExplored[i] = true;

                                //Hunter tracking for quest 
                                if (currentLocation == "Radovian Post North" || currentLocation == "Radovian Post East" || currentLocation == "Radovian Post West")
                                {
                                    // Adds one to global integer 93 for each successful dispatch
                                    // to any of the three posts.
                                    int huntersRadovia = GlobalVariables.GetIntegerValue(93);
                                    GlobalVariables.SetIntegerValue(93, huntersRadovia + 1);
                                }

                                isAnyAgentAvailable = true;

                                // For a levy location, the levy character goes into the first
                                // empty pending-quest slot and returns after one turn; if every
                                // slot is full, nothing is stored.
                                if(mapReferences.GetComponent<MapReferences>().levyCharacter != null)
                                {
                                    //Find empty slot in pending quests
                                    for(int k = 0; k < PendingQuestsManager.MAX_PENDING_QUESTS; k++)
                                    {
                                        if(PendingQuestsManager.instance.characterSlot[k] == null)
                                        {
                                            PendingQuestsManager.instance.characterSlot[k] = mapReferences.GetComponent<MapReferences>().levyCharacter;
                                            PendingQuestsManager.instance.characterBackIn[k] = 1;
                                            break;
                                        }

                                    }

                                    for (int k = 0; k < QuestManager.MAX_QUESTS; k++)
                                    {
                                        if(mapReferences.GetComponent<MapReferences>().levyCharacter.name == QuestManager.instance.questTitle[k])
                                        {
                                            // Sets the dialogue track to -1 only for the first
                                            // quest titled like the levy object.
                                            QuestManager.instance.dialogueTrack[k] = -1;
                                            break;
                                        }
                                    }
                                }

                                // The location button switches to the explored background as soon
                                // as the agent is sent.
                                mapReferences.GetComponent<MapReferences>().locationObject.GetComponent<Image>().sprite = exploredBG;

                                // Leaves the agent search once one agent has been sent.
                                break;
                            }
                        }
                    }

                    if (!isAnyAgentAvailable)
                    {
                        Debug.Log("No agents available");
                        GlobalVariables.SetStringValue(84, TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[14], LocationManager.instance.maptTextID[14]));
                    }
                }
                else
                {
                    Debug.Log(currentLocation + " has already been explored!");
                    // The already-explored message uses the location button's visible label, read
                    // from a Text under its third child, so the button hierarchy must keep that
                    // child order.
                    string locationFullText = mapReferences.GetComponent<MapReferences>().locationObject.gameObject.transform.GetChild(2).GetComponentInChildren<Text>().text;
                    GlobalVariables.SetStringValue(84, locationFullText + " " + TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[15], LocationManager.instance.maptTextID[15]));
                }
            }
        }

        // Runs after every attempt, including the Grevno refusal.
        AgentManager.instance.CheckAgentNumbers();
    }

    public void OpenExplorePanel()
    {
        // Runs the assigned action list starting from its first action.
        openExplore.RunFromIndex(0);
    }

    public void OpenInvitePanel()
    {
        openInvite.RunFromIndex(0);
    }

    public void TurnOffMapTutorial()
    {
        // The menu named Tutorial Box is turned off only when it is currently visible.
        if(PlayerMenus.GetMenuWithName("Tutorial Box").IsVisible())
        {
            PlayerMenus.GetMenuWithName("Tutorial Box").TurnOff(true);

        }
    }
}
