/*
 * Sends a pigeon invitation to the lord whose name equals the parent button's GameObject name, and
 * reports the result in a translated info panel. The lord is looked up by name in the LordManager
 * arrays. On success the first available pigeon agent is claimed, global string 84 gets the
 * message and a notification is shown. Afterwards the agent counts and the parent button's icons
 * are refreshed, whether or not a lord matched.
 */
using UnityEngine;
using UnityEngine.UI;
using AC;

public class InviteButton : MonoBehaviour
{
    public GameObject parentButton;
    public GameObject infoPanel;
    public Text infoText;

    /// <summary>
    /// Reset at every call and set only when a pigeon was claimed; it decides whether the
    /// no-pigeons message is shown.
    /// </summary>
    private bool hasPigeons;
    private string currentLord;

    public void InviteLord()
    {
        hasPigeons = false;
        // The lord is found by the parent button's GameObject name, so that name must equal an
        // entry of lordName.
        currentLord = parentButton.name;

            for (int i = 0; i < LordManager.MAX_LORDS; i++)
        {

            if (currentLord == LordManager.instance.lordName[i])
            {
                // Computed before the branches because both the success message and the
                // already-invited message start with it.
                string lordTranslated = TranslationManager.instance.TranslateToAll(LordManager.instance.lordName[i], LordManager.instance.lordNameID[i]);

                // Away is checked first, so a lord who is away and also dead or already invited
                // gets the away message.
                if (LordManager.instance.isAway[i])
                {
                    Debug.Log("Lord is currently away.");
                    infoText.text = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[6], LocationManager.instance.maptTextID[6]);
                    infoPanel.SetActive(true);
                }
                else if (LordManager.instance.isDead[i])
                {
                    Debug.Log("Lord is unavailable.");
                    infoText.text = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[17], LocationManager.instance.maptTextID[17]);
                    infoPanel.SetActive(true);
                }
                else if (!LordManager.instance.isInvited[i])
                {
                    // Takes the first pigeon, in slot order, that is available; the break makes
                    // one invitation use one pigeon. Example: with pigeons in slots 2 and 5 and
                    // only slot 5 available, slot 5 is claimed.
                    for (int j = 0; j < AgentManager.MAX_AGENTS; j++)
                    {
                        if (AgentManager.instance.type[j] == AgentManager.AgentType.Pigeon)
                        {
                            if (AgentManager.instance.isAvailable[j])
                            {
                                LordManager.instance.isInvited[i] = true;
                                GlobalVariables.SetStringValue(84, lordTranslated + " " + TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[7], LocationManager.instance.maptTextID[7]));
                                AgentManager.instance.isAvailable[j] = false;
                                hasPigeons = true;
                                if (LordManager.instance.lordName[i] == "Banker")
                                    GlobalVariables.SetBooleanValue(383, true);
                                // The panel is found by object name on each send, so a scene
                                // object named NotificationPanelCode carrying NotificationPanel
                                // must exist.
                                GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification(NotificationPanel.NotificationType.PigeonSend, false);
                                break;
                            }
                        }

                    }

                    // Also reached when pigeons exist but none is available.
                    if(!hasPigeons)
                    {
                        Debug.Log("No pigeons available");
                        infoText.text = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[8], LocationManager.instance.maptTextID[8]);
                        infoPanel.SetActive(true);
                    }
                }
                else
                {
                    Debug.Log(currentLord + " is already invited!");
                    infoText.text = lordTranslated + " " + TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[9], LocationManager.instance.maptTextID[9]);
                    infoPanel.SetActive(true);
                }
            }
        }

        // Runs even when no lord matched, so the counts and this button's invite marker reflect
        // any change made above.
        AgentManager.instance.CheckAgentNumbers();
        parentButton.GetComponent<LordButtonIcons>().UpdateLordIcons();
    }
}
