/*
 * Persistent singleton that keeps the map's location table and its UI phrases. Each location slot
 * pairs a name with an exploration time, a dialogue counter and an explored flag. Map buttons are
 * tied to slots only by matching their GameObject names against locationName, and levy buttons are
 * tied to QuestManager entries by matching quest titles. UpdateLocationGraphic and
 * UnlockLevyLocations both look up the scene object MapButtonsCode, so they only work while it
 * exists. Only InitMapText writes mapText, and Awake does not call it.
 */
using UnityEngine;
using AC;

public class LocationManager : MonoBehaviour, ITranslatable
{
    public static LocationManager instance;

    /// <summary>
    /// The location arrays are sized from this value at creation. InitLocations fills 72 of the 80
    /// slots.
    /// </summary>
    public static int MAX_LOCATIONS = 80;

    /// <summary>
    /// InitMapText fills 26 of these 30 lines.
    /// </summary>
    public static int MAX_MAP_LINES = 30;

    public int locationCount;

    public string[] locationName = new string[MAX_LOCATIONS];

    /// <summary>
    /// Only some locations get a value in InitLocations; the others keep 0 or their serialized
    /// value.
    /// </summary>
    public int[] timeToExplore = new int[MAX_LOCATIONS];

    public int[] dialogTracker = new int[MAX_LOCATIONS];

    public bool[] isExplored = new bool[MAX_LOCATIONS];

    public string[] mapText = new string[MAX_MAP_LINES];
    /// <summary>
    /// Nothing in this class writes maptTextID, so GetTranslationID returns serialized values or 0.
    /// </summary>
    public int[] maptTextID = new int[MAX_MAP_LINES];

    /// <summary>
    /// Phrase indices are fixed by order. Entries 0 and 1 name the home castle, 2 and 3 give
    /// alliance state, and 18 to 25 come in pairs for resources, generals, witches and hunters in
    /// turn. In each pair the first phrase addresses the player directly and the second is more
    /// tentative. Inserting a line shifts every later index.
    /// </summary>
    public void InitMapText()
    {
        int i = 0;

        mapText[i] = "Home of";
        i++;

        mapText[i] = "King Eryk";
        i++;

        mapText[i] = "Is Allied";
        i++;

        mapText[i] = "Not Allied";
        i++;

        mapText[i] = "Send Pigeon to invite";
        i++;

        mapText[i] = "Turns to Complete:";
        i++;

        mapText[i] = "Lord is currently away.";
        i++;

        mapText[i] = "was invited!";
        i++;

        mapText[i] = "No Pigeons Available!";
        i++;

        mapText[i] = "is already invited!";
        i++;

        mapText[i] = "Send";
        i++;

        mapText[i] = "to explore?";
        i++;

        mapText[i] = "You can't explore your own castle!";
        i++;

        mapText[i] = "Sent!";
        i++;

        mapText[i] = "No agents available!";
        i++;

        mapText[i] = "has already been explored!";
        i++;

        mapText[i] = "Hearing:";
        i++;

        mapText[i] = "Lord is unavailable.";
        i++;

        mapText[i] = "We don't have enough resources, Your Grace!";
        i++;

        mapText[i] = "I don't think there's enough resources...";
        i++;

        mapText[i] = "We don't have enough generals available, Your Grace!";
        i++;

        mapText[i] = "I don't think there's enough generals...";
        i++;

        mapText[i] = "We don't have enough witches available, Your Grace!";
        i++;

        mapText[i] = "I don't think there's enough witches...";
        i++;

        mapText[i] = "We don't have enough hunters available, Your Grace!";
        i++;

        mapText[i] = "I don't think there's enough hunters...";
        i++;
    }

    void Awake()
    {
        //This makes the Gamemanagers data persist through all scenes in the game
        if (instance != null)
        {
            //Destroy our gameobject and exit
            Destroy(gameObject);
        }
        else
        {
            //Make this our instance
            instance = this;
            //Do Not destroy our gameObject on a scene change
            DontDestroyOnLoad(this.gameObject);
            InitLocations();
        }
    }

    /// <summary>
    /// Resets only progress; names and exploration times stay as InitLocations set them.
    /// </summary>
    public void ClearLocationManager()
    {
        for (int i = 0; i < MAX_LOCATIONS; i++)
        {
            dialogTracker[i] = 0;
            isExplored[i] = false;
        }
    }

    /// <summary>
    /// mapType is passed as the AC menu name and locationName as the element name. The element is
    /// made visible, then the pair is logged.
    /// </summary>
    public void EnableLocation(string mapType, string locationName)
    {
        AC.PlayerMenus.GetElementWithName(mapType, locationName).IsVisible = true;
        Debug.Log("GUI Name: " + mapType + " Location Name: " + locationName);
    }

    /// <summary>
    /// Writes 72 names in order and leaves locationCount at 72. Names must equal the map button
    /// GameObject names exactly, spelling included, so Crops Problem (slot 32) and Crop Problems
    /// (slot 49) are separate slots.
    /// </summary>
    void InitLocations()
    {
        int i = 0;

        locationName[i] = "Grevno";
        timeToExplore[i] = 3;
        i++;

        locationName[i] = "Hagos";
        timeToExplore[i] = 48;
        i++;

        locationName[i] = "Yeles";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Brunl";
        i++;

        locationName[i] = "Turma";
        i++;

        locationName[i] = "Lewno";
        i++;

        locationName[i] = "Smusk";
        i++;

        locationName[i] = "Oborka";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Denvor";
        i++;

        locationName[i] = "Branca";
        i++;

        locationName[i] = "Pendle";
        i++;

        locationName[i] = "Broina";
        i++;

        locationName[i] = "Hyton";
        i++;

        locationName[i] = "Wietrew";
        i++;

        locationName[i] = "Nada";
        i++;

        locationName[i] = "Radovian Post North";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Radovian Post East";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Radovian Post West";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Beltoise";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Kaski";
        timeToExplore[i] = 1;
        i++;

        //start of ruins locations, here assigned a new day for exploration, to prevent player come back before explored everything
        locationName[i] = "Rue Location 1";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Rue Location 2";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Rue Location 3";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Hidden Hut";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Jablonka";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Belka";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Dark Forest";
        timeToExplore[i] = 1;
        i++;
        //end of ruins locations

        locationName[i] = "Abandoned Wagon";
        timeToExplore[i] = 1;
        i++;
        //first generals end

        locationName[i] = "Drought";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Bandit Camp";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Stolen Goods";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Missing Delivery";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Crops Problem";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Lost Child";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Hounted House";
        timeToExplore[i] = 1;
        i++;

        locationName[i] = "Sounds in the Forest";
        timeToExplore[i] = 1;
        i++;
        //second generals end

        locationName[i] = "Village on Fire";
        i++;

        locationName[i] = "Gold for Boots";
        i++;

        locationName[i] = "Stefan";
        i++;
        //first witches end

        locationName[i] = "Butcher Stench";
        i++;

        locationName[i] = "Stomach Ache";
        i++;

        locationName[i] = "Aitwar in the Neighbourhood";
        i++;

        locationName[i] = "Attacked Village";
        i++;

        locationName[i] = "Babushka";
        i++;

        locationName[i] = "Bad Blood";
        i++;

        locationName[i] = "Double Tax";
        i++;

        locationName[i] = "Bolties";
        i++;

        locationName[i] = "Building a Kolovrat";
        i++;

        locationName[i] = "The Butcher";
        i++;

        locationName[i] = "Crop Problems";
        i++;

        locationName[i] = "Difficult Beginning";
        i++;

        locationName[i] = "Fever in the Village";
        i++;
        //second witches end

        locationName[i] = "Flooded Village";
        i++;

        locationName[i] = "Wounded Husband";
        i++;

        locationName[i] = "Itching Sickness";
        i++;

        locationName[i] = "Jaros in the Village";
        i++;

        locationName[i] = "Lost Beloved Son";
        i++;

        locationName[i] = "Love Problems";
        i++;

        locationName[i] = "Torlando the Wonderful";
        i++;
        //third witches end

        locationName[i] = "Tavern Business";
        i++;
        //first hunters end

        locationName[i] = "Lost Casket";
        i++;

        locationName[i] = "Water Sprite";
        i++;

        locationName[i] = "The Cult of Trees";
        i++;

        locationName[i] = "Sorcerer's Ingedients";
        i++;

        locationName[i] = "Side Business";
        i++;

        locationName[i] = "Twisted Back";
        i++;

        locationName[i] = "Poverty in the Village";
        i++;

        locationName[i] = "New Inn for the Village";
        i++;

        locationName[i] = "Mud Slide";
        i++;

        locationName[i] = "Whose Baby";
        i++;

        locationName[i] = "Sick Pastor";
        i++;

        locationName[i] = "Monster in the Well";
        i++;
        //second hunters end

        locationCount = i;
    }

    /// <summary>
    /// For every non-null button in mapButtons.allLocations, searches the 80 slots for a name equal
    /// to the button's GameObject name. It then shows exploredBG or unExploredBG according to
    /// isExplored. A button with no matching name keeps its current sprite, and unfilled slots
    /// never match. A Grevno button always shows exploredBG, even while its isExplored flag is
    /// false.
    /// </summary>
    public void UpdateLocationGraphic()
    {
        MapButtons mapButtons = GameObject.Find("MapButtonsCode").GetComponent<MapButtons>();
        for (int j = 0; j < mapButtons.allLocations.Length; j++)
        {
            if (mapButtons.allLocations[j] != null)
            {
                for (int i = 0; i < MAX_LOCATIONS; i++)
                {
                    if (mapButtons.allLocations[j].name == locationName[i]) //Here is where you put the logic control for the Unexplored and Explored BG change
                    {
                        if (isExplored[i])
                        {
                            mapButtons.allLocations[j].GetComponent<UnityEngine.UI.Image>().sprite = mapButtons.exploredBG;
                        }
                        else
                        {
                            mapButtons.allLocations[j].GetComponent<UnityEngine.UI.Image>().sprite = mapButtons.unExploredBG;
                        }

                        //set start location as explored
                        if (mapButtons.allLocations[j].name == "Grevno")
                        {
                            mapButtons.allLocations[j].GetComponent<UnityEngine.UI.Image>().sprite = mapButtons.exploredBG;
                        }

                        // Stops at the first matching slot, so a duplicated name only ever reads
                        // the earlier slot's flag.
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each non-null levy button whose name equals a quest title is shown only when that quest is
    /// completed and its dialogueTrack is not -50. A button with no matching title is left as it
    /// was. The blocks after the loop run last, so they decide buttons 1 and 35 whatever their
    /// quests say.
    /// </summary>
    public void UnlockLevyLocations()
    {
        MapButtons mapButtons = GameObject.Find("MapButtonsCode").GetComponent<MapButtons>();
        for (int j = 0; j < mapButtons.levyLocation.Length; j++)
        {
            if (mapButtons.levyLocation[j] != null)
            {
                for (int i = 0; i < QuestManager.MAX_QUESTS; i++)
                {
                    if (QuestManager.instance.questTitle[i] == mapButtons.levyLocation[j].name)
                    {
                        if (QuestManager.instance.isCompleted[i] && QuestManager.instance.dialogueTrack[i] != -50)
                        {
                            mapButtons.levyLocation[j].SetActive(true);
                        }
                        else
                        {
                            mapButtons.levyLocation[j].SetActive(false);
                        }
                        break;
                    }
                }
            }
        }

        // Global bool 311 picks which of levy buttons 1 and 35 is shown, leaving exactly one
        // active. Both indices are used without a null or length check, so levyLocation needs at
        // least 36 non-null entries there.
        if (GlobalVariables.GetBooleanValue(311))
        {
            mapButtons.levyLocation[1].SetActive(false);
            mapButtons.levyLocation[35].SetActive(true);
        }
        else
        {
            mapButtons.levyLocation[1].SetActive(true);
            mapButtons.levyLocation[35].SetActive(false);
        }

        //disble up taxation levy for last two witch quests; immunity quest and defeat enemy soldiers quest
        if (QuestManager.instance.dialogueTrack[89] == -50 || QuestManager.instance.dialogueTrack[90] == -50)
        {
            mapButtons.levyLocation[1].SetActive(false);
            mapButtons.levyLocation[35].SetActive(false);
        }
    }

    /// <summary>
    /// Fills mapText on every call, since Awake never does. An index from 26 to 29 yields no text
    /// from this code, and 30 or more throws IndexOutOfRangeException.
    /// </summary>
    public string GetTranslatableString(int index)
    {
        InitMapText();
        return mapText[index];
    }

    public int GetTranslationID(int index)
    {
        return maptTextID[index];
    }
}
