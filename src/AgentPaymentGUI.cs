/*
 * Handles the weekly payment toggle for one agent. Switching it on books the agent's pay as an
 * outgoing transfer on the weekly income panel, and switching it off removes that transfer. Agent
 * data is found by matching agentNameRef against AgentManager's names, which also gives the agent
 * type that picks the hire or fire notification sound. Each change also sets paidForAgent and, for
 * agents that are not away, their availability, so roster views read the paid state from
 * AgentManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class AgentPaymentGUI : MonoBehaviour
{
    /// <summary>
    /// Looked up by scene name on every PayAgentToggle call, so a GameObject named WeeklyIncomeCode
    /// with a WeeklyIncomePanel must exist whenever the toggle changes.
    /// </summary>
    WeeklyIncomePanel panelRef;
    public Toggle agentToggle;
    public Text agentName;
    public Text agentCost;
    public Image agentIcon;
    public Sprite goldIcon;
    public Sprite generalIcon;
    public Sprite witchIcon;
    public Sprite hunterIcon;
    public string agentNameRef;
    
    /// <summary>
    /// Holds the pay of the last matched agent, and keeps its earlier value when no name matches.
    /// </summary>
    int agentPay;

    public void PayAgentToggle()
    {
        panelRef = GameObject.Find("WeeklyIncomeCode").GetComponent<WeeklyIncomePanel>();


        string agentType = "Agent";

        // Stays General when agentNameRef matches no agent, so the General sounds play in that
        // case.
        AgentManager.AgentType typeRef = AgentManager.AgentType.General;
        
        // If several slots share the name, the last one sets both the pay and the type.
        for (int x = 0; x < AgentManager.MAX_AGENTS; x++)
        {
            if(agentNameRef == AgentManager.instance.agentName[x])
            {
                agentPay = AgentManager.instance.pay[x];

                if (AgentManager.instance.type[x] == AgentManager.AgentType.General)
                {
                    agentType = TranslationManager.instance.TranslateToAll(TranslationManager.instance.typeGeneral, TranslationManager.instance.typeGeneralID);
                }
                else if (AgentManager.instance.type[x] == AgentManager.AgentType.Witch)
                {
                    agentType = TranslationManager.instance.TranslateToAll(TranslationManager.instance.typeWitch, TranslationManager.instance.typeWitchID);
                }
                else
                {
                    agentType = TranslationManager.instance.TranslateToAll(TranslationManager.instance.typeHunter, TranslationManager.instance.typeHunterID);
                }

                typeRef = AgentManager.instance.type[x];
            }
        }
        // Checks the Toggle on this GameObject, which may be a different object from agentToggle.
        // A toggle that is not interactable changes nothing.
        if (GetComponent<Toggle>().interactable) 
        { 
            if(agentToggle.isOn == true) 
            {
                // The pay is passed negated so the panel records it as money going out. The same
                // displayed name is later passed to RemoveTransferInstance, so agentName.text must
                // stay the same while the agent is paid.
                panelRef.AddTransferInstance(agentName.text, -agentPay, 0, 0, 0, false, true, true);
                switch (typeRef)
                {
                    case AgentManager.AgentType.General:
                        // Each agent type has its own pair of notification variants, one for
                        // paying and one for cancelling, followed by the gold variant.
                        SoundSystem.PlayNotification((int)NotificationPanel.NotificationType.GeneralHire,false,true);
                        break;
                    case AgentManager.AgentType.Hunter:
                        SoundSystem.PlayNotification((int)NotificationPanel.NotificationType.HunterHire, false, true);
                        break;
                    case AgentManager.AgentType.Witch:
                        SoundSystem.PlayNotification((int)NotificationPanel.NotificationType.WitchHire, false, true);
                        break;
                }

                // The gold notification is played with positive false when paying and with
                // positive true when cancelling.
                SoundSystem.PlayNotification((int)NotificationPanel.NotificationType.Gold, false, true);

                for (int x = 0; x < AgentManager.MAX_AGENTS; x++)
                {
                    if (agentNameRef == AgentManager.instance.agentName[x])
                    {
                        AgentManager.instance.paidForAgent[x] = true;
                        // A backIn of -1 lets availability follow payment. Any other value leaves
                        // isAvailable as it is, so an agent who is away stays away.
                        if (AgentManager.instance.backIn[x] == -1)
                        {
                            AgentManager.instance.isAvailable[x] = true;
                        }
                    }

                }
            }
            else if(agentToggle.isOn == false)
            {
                panelRef.RemoveTransferInstance(agentName.text);
                switch (typeRef)
                {
                    case AgentManager.AgentType.General:
                        SoundSystem.PlayNotification((int)NotificationPanel.NotificationType.GeneralFire,false,true);
                        break;
                    case AgentManager.AgentType.Hunter:
                        SoundSystem.PlayNotification((int)NotificationPanel.NotificationType.HunterFire, false, true);
                        break;
                    case AgentManager.AgentType.Witch:
                        SoundSystem.PlayNotification((int)NotificationPanel.NotificationType.WitchFire, false, true);
                        break;
                }

                SoundSystem.PlayNotification((int)NotificationPanel.NotificationType.Gold, true, true);

                for (int x = 0; x < AgentManager.MAX_AGENTS; x++)
                {
                    if(agentNameRef == AgentManager.instance.agentName[x])
                    {
                        AgentManager.instance.paidForAgent[x] = false;
                        if(AgentManager.instance.backIn[x] == -1)
                        {
                            AgentManager.instance.isAvailable[x] = false;
                        }
                    }

                }

            }
        }
    }
}
