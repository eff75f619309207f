/*
 * Fills the agent detail panel when a roster toggle is chosen. ViewAgent finds the agent whose
 * name equals the toggle's GameObject name. For a hired agent it shows the name, description and
 * pay, an away notice with the weeks remaining, and the monthly agent total after
 * MonthlyIncomeManager recalculates it. FirstAgentClick runs the value-changed listeners of the
 * scene toggle named Stan as if it had been switched on.
 */
using UnityEngine;
using UnityEngine.UI;

public class AgentPanel : MonoBehaviour
{
    public Text characterName;
    public Text agentDescription;

    public Text agentCost;

    public Text totalAgentCost;

    public GameObject isAwayGO;
    public Text awayText;

    public void FirstAgentClick()
    {
        Toggle stanToggle = GameObject.Find("Stan").GetComponent<Toggle>();
        // Invoking the event runs its listeners but does not change the toggle's isOn state.
        stanToggle.onValueChanged.Invoke(true);
    }

    public void ViewAgent(Toggle button)
    {
        for (int x = 0; x < AgentManager.MAX_AGENTS; x++)
        {
            if(button.name == AgentManager.instance.agentName[x])
            {
                if(AgentManager.instance.isHired[x])
                {
                    characterName.text = AgentManager.instance.agentName[x];
                    agentDescription.text = AgentManager.instance.agentDescription[x];
                    agentCost.text = AgentManager.instance.pay[x].ToString();
                    if(!AgentManager.instance.isAvailable[x])
                    {
                        isAwayGO.SetActive(true);
                        
                        // For example, a backIn of 3 reads "Away 3 Weeks".
                        awayText.text = "Away " + AgentManager.instance.backIn[x] + " Weeks";



                    }
                    else
                    {
                        isAwayGO.SetActive(false);
                    }
                    // The recalculation must come before monthlyAgentCost is read, so that the
                    // total includes the current pay values.
                    MonthlyIncomeManager.instance.CalculateMonthlyIncome();
                    totalAgentCost.text = MonthlyIncomeManager.instance.monthlyAgentCost.ToString();
                }
                else
                {
                    // An empty slot hides the away marker and leaves the total untouched.
                    isAwayGO.SetActive(false);
                    characterName.text = "Agent Slot Available";
                    agentDescription.text = "";
                    agentCost.text = "";
                }
            }
        }
    }
}
