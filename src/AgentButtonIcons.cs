/*
 * Keeps a roster button's portrait and away marker in step with the agent roster, refreshing every
 * frame from Update. The button's GameObject name is matched against AgentManager's agent names. A
 * hired agent shows its portrait, with the away marker following its availability, while an
 * unhired slot shows the default cover and no marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class AgentButtonIcons : MonoBehaviour
{
    public Sprite defaultAgentCover;
    public Sprite characterSprite;
    public GameObject characterGO;
    public GameObject awayImg;

    // Update is called once per frame
    void Update()
    {
        UpdateAgentIcons();
    }

    public void UpdateAgentIcons()
    {
        for (int x = 0; x < AgentManager.MAX_AGENTS; x++)
        {
            // A button whose name matches no agent is left as it is.
            if (AgentManager.instance.agentName[x] == this.name)
            {
                if(AgentManager.instance.isHired[x])
                {
                    characterGO.GetComponent<Image>().sprite = characterSprite;
                    characterGO.GetComponent<Image>().SetNativeSize();
                    if(!AgentManager.instance.isAvailable[x])
                    {
                        awayImg.SetActive(true);
                    }
                    else
                    {
                        awayImg.SetActive(false);
                    }
                }
                else
                {
                    characterGO.GetComponent<Image>().sprite = defaultAgentCover;
                    characterGO.GetComponent<Image>().SetNativeSize();
                    awayImg.SetActive(false);
                }
            }
        }
    }
}
