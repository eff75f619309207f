/*
 * Passes calculate and add requests on to MonthlyIncomeManager and copies its five monthly figures
 * into labels every frame. Because Update rewrites the labels all the time, they show the
 * manager's values as soon as either method changes them. The close handler disables the UI of the
 * Monthly Income menu.
 */
using UnityEngine;
using UnityEngine.UI;
using AC;

public class MonthlyIncome_GUI : MonoBehaviour
{
    public Text monthlyGoldIncome;
    public Text monthlySuppliesIncome;
    public Text monthlyAgentCost;
    public Text monthlyGoldTotal;
    public Text monthlySuppliesTotal;

    public void CalculateMonthlyIncome()
    {
        MonthlyIncomeManager.instance.CalculateMonthlyIncome();
    }

    public void AddMonthlyIncome()
    {
        MonthlyIncomeManager.instance.AddMonthlyIncome();
    }

    // Update is called once per frame
    void Update()
    {
        // Each label is a fixed English prefix followed by the manager's number; none of them is
        // translated.
        monthlyGoldIncome.text = "Gold from Lords: " + MonthlyIncomeManager.instance.monthlyGoldIncome.ToString();
        monthlySuppliesIncome.text = "Supplies from Lords: " + MonthlyIncomeManager.instance.monthlySuppliesIncome.ToString();
        monthlyAgentCost.text = "Agent Cost: " + MonthlyIncomeManager.instance.monthlyAgentCost.ToString();
        monthlyGoldTotal.text = "Total Gold: " + MonthlyIncomeManager.instance.monthlyGoldTotal.ToString();
        monthlySuppliesTotal.text = "Total Supplies: " + MonthlyIncomeManager.instance.monthlySuppliesTotal.ToString();
    }

    public void CloseMonthlyIncomePanel()
    {
        AC.PlayerMenus.GetMenuWithName("Monthly Income").DisableUI();
    }
}
