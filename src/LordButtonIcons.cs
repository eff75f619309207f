/*
 * Keeps one lord's roster button in step with LordManager, and shows a quest description when the
 * button is toggled. UpdateLordIcons finds the lord whose name equals this GameObject's name. From
 * that lord's flags it sets the portrait, name colour, status markers and resource counts.
 * ViewLord opens or closes the quest popup from the toggle state and picks the description for the
 * current language. It then blanks the description if the lord on that button has not been met.
 */
using UnityEngine;
using UnityEngine.UI;

public class LordButtonIcons : MonoBehaviour
{
	/// <summary>
	/// Compared with QuestManager.questTitle in ViewLord; the value used there is read from the
	/// toggled button's component, not necessarily this one.
	/// </summary>
	public string questName;

    public Text characterName;
    /// <summary>
    /// Applied only once the lord is met; before that the Image keeps whatever sprite it already
    /// had.
    /// </summary>
    public Sprite characterSprite;
    public GameObject characterGO;
    public GameObject hasNewsIcon;

    public GameObject inviteImg;
    public GameObject awayImg;
    public GameObject deadImg;

    public GameObject goldIcon;
    public GameObject suppliesIcon;
    public GameObject armyIcon;
    public GameObject specialIcon;

    /// <summary>
    /// The name colour follows this priority: allied, then upset, then dead, then neutral; upset
    /// and dead share this colour.
    /// </summary>
    public Color notAvailableColour;
    public Color alliedColour;
    public Color neutralColour;

    public Text lordDescription;
    public GameObject questPopup;

    // Update is called once per frame
    void Update ()
    {

    }

    public void UpdateLordIcons()
    {
        for (int i = 0; i < LordManager.MAX_LORDS; i++)
        {

            // Matched by this GameObject's name; if no lord matches, every element is left
            // untouched.
            if (LordManager.instance.lordName[i] == name)
            {
                if (LordManager.instance.isMet[i])
                {
                    characterGO.GetComponent<Image>().sprite = characterSprite;
                    characterGO.GetComponent<Image>().SetNativeSize();
                }

                // Allied wins over the other states, so an allied lord who is dead shows the
                // allied colour while the dead marker is still switched on below.
                if (LordManager.instance.isAllied[i])
                {
                    characterName.color = alliedColour;
                }
                else if(LordManager.instance.isUpset[i])
                {
                    characterName.color = notAvailableColour;
                }
                else if (LordManager.instance.isDead[i])
                {
                    characterName.color = notAvailableColour;
                }
                else
                {
                    characterName.color = neutralColour;
                }

                if (LordManager.instance.isInvited[i])
                {
                    inviteImg.SetActive(true);
                }
                else
                {
                    inviteImg.SetActive(false);
                }
                

                if (LordManager.instance.isAway[i])
                {
                    awayImg.SetActive(true);
                }
                else
                {
                    awayImg.SetActive(false);
                }

                if (LordManager.instance.isDead[i])
                {
                    deadImg.SetActive(true);
                }
                else
                {
                    deadImg.SetActive(false);
                }

                if (LordManager.instance.hasNews[i])
                {
                    hasNewsIcon.SetActive(true);
                }
                else
                {
                    hasNewsIcon.SetActive(false);
                }

                // The counts are written whether or not the lord is met; each icon object must
                // carry a Text component.
                goldIcon.GetComponent<Text>().text = LordManager.instance.lordGold[i].ToString();
                suppliesIcon.GetComponent<Text>().text = LordManager.instance.lordSupplies[i].ToString();
                armyIcon.GetComponent<Text>().text = LordManager.instance.lordArmy[i].ToString();
                // The special icon shows for any lordSpecial value other than an empty string,
                // including null.
                if (LordManager.instance.lordSpecial[i] != string.Empty)
                {
                    specialIcon.SetActive(true);
                }
                else
                {
                    specialIcon.SetActive(false);
                }
            }
        }
    }

    public void ViewLord(Toggle button)
    {
        // The popup follows the toggle even when no quest title matches; in that case the
        // description keeps its previous text unless it is cleared below.
        if (button.isOn)
        {
            questPopup.SetActive(true);
        }
        else
        {
            questPopup.SetActive(false);
        }

        //Check if quest
        for (int i = 0; i < QuestManager.MAX_QUESTS; i++)
        {
            if (button.GetComponent<LordButtonIcons>().questName == QuestManager.instance.questTitle[i])
            {
                // The base description is set first and stays for language 0 or any value outside
                // 1 to 9. Languages 1 to 9 overwrite it from the matching translation array; for
                // example, language 3 shows descriptionTranslation3[i].
                lordDescription.text = QuestManager.instance.questDescription[i];
                if (AC.Options.GetLanguage() == 1)
                {
                    lordDescription.text = QuestManager.instance.descriptionTranslation1[i];
                }
                else if (AC.Options.GetLanguage() == 2)
                {
                    lordDescription.text = QuestManager.instance.descriptionTranslation2[i];
                }
                else if (AC.Options.GetLanguage() == 3)
                {
                    lordDescription.text = QuestManager.instance.descriptionTranslation3[i];
                }
                else if (AC.Options.GetLanguage() == 4)
                {
                    lordDescription.text = QuestManager.instance.descriptionTranslation4[i];
                }
                else if (AC.Options.GetLanguage() == 5)
                {
                    lordDescription.text = QuestManager.instance.descriptionTranslation5[i];
                }
                else if (AC.Options.GetLanguage() == 6)
                {
                    lordDescription.text = QuestManager.instance.descriptionTranslation6[i];
                }
                else if (AC.Options.GetLanguage() == 7)
                {
                    lordDescription.text = QuestManager.instance.descriptionTranslation7[i];
                }
                else if (AC.Options.GetLanguage() == 8)
                {
                    lordDescription.text = QuestManager.instance.descriptionTranslation8[i];
                }
                else if (AC.Options.GetLanguage() == 9)
                {
                    lordDescription.text = QuestManager.instance.descriptionTranslation9[i];
                }
                // Only the first quest with a matching title is used.
                break;
            }
        }

        //Check if lord not met, if so, set to blank
        for (int i = 0; i < LordManager.MAX_LORDS; i++)
        {
            // Runs after the quest lookup, so an unmet lord's description is cleared in every
            // language; a met lord, or a button name with no lord, keeps the quest text.
            if (button.name == LordManager.instance.lordName[i] && !LordManager.instance.isMet[i])
            {
                lordDescription.text = string.Empty;
            }
        }
    }
}
