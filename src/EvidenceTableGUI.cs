/*
 * Drives the evidence table screen for three pieces of evidence: the phial, the tooth and the
 * letter. UpdateEvidenceTable shows each evidence panel only while its inventory item is carried.
 * It also reads six Adventure Creator booleans, an agent flag and a clue flag per item, into
 * cached fields and sets locked or unlocked sprites. The three Update*Info methods use those
 * cached flags to show either a generic hint or the finding for the chosen row, translated through
 * TranslationManager. The texts are also exposed to AC's translation system through ITranslatable.
 */
using UnityEngine;
using UnityEngine.UI;

public class EvidenceTableGUI : MonoBehaviour, AC.ITranslatable
{
    public Text phialInfo;
    public Text toothInfo;
    public Text letterInfo;
    public GameObject phialGO;
    public GameObject toothGO;
    public GameObject letterGO;

    public Image phialAgentImage;
    public Image phialClueImage;
    public Image toothAgentImage;
    public Image toothClueImage;
    public Image letterAgentImage;
    public Image letterClueImage;
    public Sprite lockedClue;
    public Sprite unlockedClue;

    /// <summary>
    /// Set only by UpdateEvidenceTable. Until it runs they are all false, and the info methods show
    /// the hint texts.
    /// </summary>
    bool phialAgent;
    bool phialClue;
    bool toothAgent;
    bool toothClue;
    bool letterAgent;
    bool letterClue;



    /// <summary>
    /// Sizes both arrays for the eight texts that InitEvidenceText writes.
    /// </summary>
    static int MAX_EVIDENCE = 8;
    public string[] evidenceText = new string[MAX_EVIDENCE];
    /// <summary>
    /// This class never writes these IDs, so the values used are whatever is serialized on the
    /// component.
    /// </summary>
    public int[] evidenceTextID = new int[MAX_EVIDENCE];

    /// <summary>
    /// Layout: index 0 is the hint for a locked agent row and index 1 the hint for a locked clue
    /// row. Then come the pairs 2–3 for the phial, 4–5 for the tooth and 6–7 for the letter, agent
    /// finding first. Each call overwrites any serialized text.
    /// </summary>
    public void InitEvidenceText()
    {
        int i = 0;
        evidenceText[i] = "Seek Expert.";
        i++;
        evidenceText[i] = "Question suspects.";
        i++;
        evidenceText[i] = "The Witch tested the substance inside the Phial. She confirmed it matched the poison used to kill Talys.";
        i++;
        evidenceText[i] = "The Phial was found near Branca, the village managed by Lord Etton. Lord Lurs confirmed Talys and Etton didn't get along very well.";
        i++;
        evidenceText[i] = "The Hunter found that the Tooth came from a dragon from Caladur.";
        i++;
        evidenceText[i] = "Lady Lena mentioned that dragon's teeth are worn by soldiers, to help them in battle.";
        i++;
        evidenceText[i] = "The General found out that the Northern Lords used to decorate their letters this way.";
        i++;
        evidenceText[i] = "Lord Grego said the trees on the letter are Rowan Trees. They are used to build children's cradles to protect them from evil spirits.";
        i++;
    }

    public void UpdateEvidenceTable()
    {
        InitEvidenceText();
        // Each panel is visible only while the inventory holds the item with the matching ID.
        if(AC.KickStarter.runtimeInventory.IsCarryingItem(3))
        {
            phialGO.SetActive(true);
        }
        else
        {
            phialGO.SetActive(false);
        }
        if(AC.KickStarter.runtimeInventory.IsCarryingItem(4))
        {
            toothGO.SetActive(true);
        }
        else
        {
            toothGO.SetActive(false);
        }
        if(AC.KickStarter.runtimeInventory.IsCarryingItem(5))
        {
            letterGO.SetActive(true);
        }
        else
        {
            letterGO.SetActive(false);
        }


        // Cached here so that the text later chosen by the Update*Info methods matches the sprites
        // set below.
        phialAgent = AC.GlobalVariables.GetBooleanValue(216, true);
        phialClue = AC.GlobalVariables.GetBooleanValue(217, true);
        toothAgent = AC.GlobalVariables.GetBooleanValue(212, true);
        toothClue = AC.GlobalVariables.GetBooleanValue(213, true);
        letterAgent = AC.GlobalVariables.GetBooleanValue(214, true);
        letterClue = AC.GlobalVariables.GetBooleanValue(215, true);


        if (phialAgent)
        {
            phialAgentImage.sprite = unlockedClue;
        }
        else
        {
            phialAgentImage.sprite = lockedClue;
        }
        if (phialClue)
        {
            phialClueImage.sprite = unlockedClue;
        }
        else
        {
            phialClueImage.sprite = lockedClue;
        }
        if (toothAgent)
        {
            toothAgentImage.sprite = unlockedClue;
        }
        else
        {
            toothAgentImage.sprite = lockedClue;
        }
        if (toothClue)
        {
            toothClueImage.sprite = unlockedClue;
        }
        else
        {
            toothClueImage.sprite = lockedClue;
        }
        if (letterAgent)
        {
            letterAgentImage.sprite = unlockedClue;
        }
        else
        {
            letterAgentImage.sprite = lockedClue;
        }
        if (letterClue)
        {
            letterClueImage.sprite = unlockedClue;
        }
        else
        {
            letterClueImage.sprite = lockedClue;
        }
    }

    public enum ClueType
    {
        Agent,
        Clue
    }
    /// <summary>
    /// isItAgentButton picks the agent row or the clue row. For example, the agent button with
    /// phialAgent still false shows evidenceText[0], and with it true shows evidenceText[2].
    /// </summary>
    public void UpdatePhialInfo(bool isItAgentButton)
    {
        if(isItAgentButton)
        {
            if (!phialAgent)
            {
                phialInfo.text = TranslationManager.instance.TranslateToAll(evidenceText[0], evidenceTextID[0]);
            }
            else
            {
                phialInfo.text = TranslationManager.instance.TranslateToAll(evidenceText[2], evidenceTextID[2]);
            }
        }
        else
        {
            if (!phialClue)
            {
                phialInfo.text = TranslationManager.instance.TranslateToAll(evidenceText[1], evidenceTextID[1]);
            }
            else
            {
                phialInfo.text = TranslationManager.instance.TranslateToAll(evidenceText[3], evidenceTextID[3]);
            }
        }
    }

    public void UpdateToothInfo(bool isItAgentButton)
    {
        if (isItAgentButton)
        {
            if (!toothAgent)
            {
                toothInfo.text = TranslationManager.instance.TranslateToAll(evidenceText[0], evidenceTextID[0]);
            }
            else
            {
                toothInfo.text = TranslationManager.instance.TranslateToAll(evidenceText[4], evidenceTextID[4]);
            }
        }
        else
        {
            if (!toothClue)
            {
                toothInfo.text = TranslationManager.instance.TranslateToAll(evidenceText[1], evidenceTextID[1]);
            }
            else
            {
                toothInfo.text = TranslationManager.instance.TranslateToAll(evidenceText[5], evidenceTextID[5]);
            }
        }
    }

    public void UpdateLetterInfo(bool isItAgentButton)
    {
        if (isItAgentButton)
        {
            if (!letterAgent)
            {
                letterInfo.text = TranslationManager.instance.TranslateToAll(evidenceText[0], evidenceTextID[0]);
            }
            else
            {
                letterInfo.text = TranslationManager.instance.TranslateToAll(evidenceText[6], evidenceTextID[6]);
            }
        }
        else
        {
            if (!letterClue)
            {
                letterInfo.text = TranslationManager.instance.TranslateToAll(evidenceText[1], evidenceTextID[1]);
            }
            else
            {
                letterInfo.text = TranslationManager.instance.TranslateToAll(evidenceText[7], evidenceTextID[7]);
            }
        }
    }

    /// <summary>
    /// Fills the texts first so AC can collect them even if UpdateEvidenceTable has never run.
    /// Indexes from 0 to 7 are valid.
    /// </summary>
    public string GetTranslatableString(int index)
    {
        InitEvidenceText();
        return evidenceText[index];
    }

    public int GetTranslationID(int index)
    {
        return evidenceTextID[index];
    }
}
