/*
 * Works out the player's net monthly gold and supplies from allied lords' donations minus hired
 * agents' pay, then adds them to the Adventure Creator integer global variables 1 and 2.
 * CalculateMonthlyIncome must run before AddMonthlyIncome, which only applies the stored totals.
 */
using UnityEngine;
using AC;

public class MonthlyIncomeManager : MonoBehaviour {

	public static MonthlyIncomeManager instance = null;

	public int monthlyGoldIncome;
	public int monthlySuppliesIncome;

	public int monthlyAgentCost;

	public int monthlyGoldTotal;
	public int monthlySuppliesTotal;

	public int currentGold;
	public int currentSupplies;

	void Awake () {
		if (instance != null) {
			Destroy (gameObject);
		}
		else{
			instance = this;
			DontDestroyOnLoad (gameObject);
		}


	}

	public void CalculateMonthlyIncome(){

		monthlyGoldTotal = 0;
		monthlySuppliesTotal = 0;
		monthlyGoldIncome = 0;
		monthlySuppliesIncome = 0;
		monthlyAgentCost = 0;


		for (int i = 0; i < LordManager.MAX_LORDS; i++) {
			if (LordManager.instance.isAllied[i]) {
				monthlyGoldIncome += LordManager.instance.lordGold[i];
				monthlySuppliesIncome += LordManager.instance.lordSupplies[i];
			}
		}

		for (int i = 0; i < AgentManager.MAX_AGENTS; i++) {
			if (AgentManager.instance.isHired[i]) {
				monthlyAgentCost += AgentManager.instance.pay[i];
			}
		}

		// Agent pay comes only out of gold, and the result can go negative: two allies giving 150
		// each and one agent paid 400 gives 300 - 400 = -100.
		monthlyGoldTotal += monthlyGoldIncome;
		monthlyGoldTotal -= monthlyAgentCost;

		monthlySuppliesTotal = monthlySuppliesIncome;

	}

	public void AddMonthlyIncome()
	{
		currentGold = GlobalVariables.GetIntegerValue (1, true);
		currentSupplies = GlobalVariables.GetIntegerValue (2, true);

		GlobalVariables.SetIntegerValue (1, currentGold + monthlyGoldTotal, true);
		GlobalVariables.SetIntegerValue (2, currentSupplies + monthlySuppliesTotal, true);
	}
}
