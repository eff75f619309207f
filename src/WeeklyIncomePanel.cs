/*
 * Builds and refreshes a weekly income report screen: one row per pending resource transfer, a
 * section of agent wage toggles, an army upkeep choice with fill bars, a supply saving bar and a
 * set of upgrade toggles, with projected totals for gold, supplies, army and content.
 * RefreshTransferPanel drives each refresh. It reads the current dialogue step from the global
 * variables to choose which sections and countdown to show, recomputes the tax transfer, rebuilds
 * a row per stored transfer, syncs the upgrade toggles and then updates the other sections and the
 * totals. Transfer data and row references live on the shared WeeklyIncomeManager instance, whose
 * arrays share indices with this panel's rows and upgrade objects. ConfirmWeeklyIncome commits the
 * weekly totals into the global variables before clearing, while TurnOffWeeklyPanel only clears.
 */
using UnityEngine;
using UnityEngine.UI;


public class WeeklyIncomePanel : MonoBehaviour
{
	[Header("Google Analytics Event Testing")]
	public GoogleAnalyticsV4 googleAnalytics;
	
	//transfer panel prefab
	[Header("")]
	public GameObject transferPrefab;
	/// <summary>
	/// Rows are instantiated under this panel, and each new row is moved to first sibling, so the
	/// most recently added row appears at the top.
	/// </summary>
	public GameObject transferParentPanel;
	/// <summary>
	/// Handles into the row most recently created by AddTransferInstance; each new row overwrites
	/// them, so they only ever point at the latest row.
	/// </summary>
	private Text transferTitle;
	private GameObject transferGold;
	private Text transferGoldValue;
	private GameObject transferSupplies;
	private Text transferSuppliesValue;
	private GameObject transferArmy;
	private Text transferArmyValue;
	private GameObject transferContent;
	private Text transferContentValue;
	/// <summary>
	/// Written by UpdateLabelTotal as the stored global value plus the week's net change, so they
	/// show the projected amounts rather than the current ones.
	/// </summary>
	public Text goldTotalLabel;
	public Text suppliesTotalLabel;
	public Text armyTotalLabel;
	public Text contentTotalLabel;
	public Text remainingTime;
	public GameObject remainingTimeGO;
	/// <summary>
	/// The row colour applies to single transfer values below zero, while the total colour applies
	/// to totals at or below zero; positive totals get the neutral colour and positive row values
	/// get the positive colour.
	/// </summary>
	public Color negativeValueColour;
	public Color negativeTotalValueColour;
	public Color positiveValueColour;
	public Color neutralValueColour;
	public Sprite normalGraphic;
	public Sprite selectedGraphic;
	
	
	//agent payment prefabs
	public GameObject agentPaymentPrefab;
	/// <summary>
	/// Visibility is set by dialogue step in RefreshTransferPanel; the parent holds one
	/// instantiated row per paid agent, and ClearAgentPayments destroys every child under it.
	/// </summary>
	public GameObject agentsSection;
	public Transform agentPaymentParent;


	//army upkeep panel
	public GameObject armyUpkeepSection;
	/// <summary>
	/// Read by UpdateArmyUpkeep: on keeps the army at a supply cost, off dismisses part of it as a
	/// penalty.
	/// </summary>
	public Toggle armyToggle;
	public Text armyCostLabel;
	public Text armyGoalLabel;
	public Image armyMax;
	public Image armyCurrent;

	/// <summary>
	/// Recomputed from the army global on each UpdateArmyUpkeep call; between calls they hold the
	/// values last shown.
	/// </summary>
	private int armyCost;
	private int armyPenalty;
	private int armyGoal;
	private int currentArmy;

	
	//resource saving section
	public GameObject resourcesSavingSection;
	/// <summary>
	/// Label and bars for the saved supply reserve, filled by UpdateResourceSaving.
	/// </summary>
	public Text supplyCostLabel;
	public Image supplyBarMax;
	public Image supplyBarCurrent;
	/// <summary>
	/// Set at the end of each refresh to the same saved reserve global that UpdateResourceSaving
	/// reads.
	/// </summary>
	public int openingSavedSupplies;
	public int supplySaveCost = 10;

	/// <summary>
	/// Denominator for the saving bar: a reserve of 150 against the default 300 fills it to 0.5.
	/// </summary>
	public int suppliesGoal = 300;

	//upgrades
	public GameObject[] upgrades = new GameObject[WeeklyIncomeManager.MAX_UPGRADES];



	//refresh panel
	public void RefreshTransferPanel()
	{
		//find out dialogue step
		int currentDialogueStep = AC.GlobalVariables.GetIntegerValue (0);

		// Step 10 or more shows both agents and army sections, except at steps 28 and 29, where
		// agents are hidden. Step 9 shows agents and leaves the army section as it was. Step 8 or
		// below hides both.
		if(currentDialogueStep >= 10)
		{
			agentsSection.SetActive (true);
		
			armyUpkeepSection.SetActive (true);

			if(currentDialogueStep == 28 || currentDialogueStep == 29)
			{
				agentsSection.SetActive (false);
			}
		}
		else if (currentDialogueStep > 8)
		{
			agentsSection.SetActive (true);
		}
		else
		{
			agentsSection.SetActive (false);
			armyUpkeepSection.SetActive (false);
		}

		// The saving section appears only from step 31 onward.
		if(currentDialogueStep > 30)
		{
			resourcesSavingSection.SetActive (true);
		}
		else
		{
			resourcesSavingSection.SetActive (false);
		}


		// Turned on first and hidden again in the final else, so the countdown is absent at steps
		// 0 to 3, 9 to 14 and exactly 30.
		remainingTimeGO.SetActive (true);
		
		//calculate time remaining until wedding. battle, or siege
		if (currentDialogueStep >= 4 && currentDialogueStep <= 8) 
		{
			// Weeks until step 8: at step 5 this gives 3. The text is the translated prefix, a
			// space, the number and the translated week suffix with no space before it.
			int timeLeft = 8 - currentDialogueStep;

			string weddingWeek = TranslationManager.instance.TranslateToAll(TranslationManager.instance.weddingTime,TranslationManager.instance.weddingTimeID);
			string weeks = TranslationManager.instance.TranslateToAll(TranslationManager.instance.W,TranslationManager.instance.WID);
			remainingTime.text = weddingWeek + " " + timeLeft + weeks;
		}
		else if (currentDialogueStep >= 15 && currentDialogueStep < 30) 
		{
			// Weeks until step 29: at step 20 this gives 9.
			int timeLeft = 29 - currentDialogueStep;
			
			string battleWeek = TranslationManager.instance.TranslateToAll(TranslationManager.instance.battleTime,TranslationManager.instance.battleTimeID);
			string weeks = TranslationManager.instance.TranslateToAll(TranslationManager.instance.W,TranslationManager.instance.WID);
			remainingTime.text = battleWeek + " " + timeLeft + weeks;
		}
		else if (currentDialogueStep > 30) 
		{
			// Weeks until step 50: at step 40 this gives 10.
			int timeLeft = 50 - currentDialogueStep;

			string siegeWeek = TranslationManager.instance.TranslateToAll(TranslationManager.instance.siegeTime,TranslationManager.instance.siegeTimeID);
			string weeks = TranslationManager.instance.TranslateToAll(TranslationManager.instance.W,TranslationManager.instance.WID);
			remainingTime.text = siegeWeek + " " + timeLeft + weeks;
		}
		else
		{
			remainingTimeGO.SetActive (false);
		}
		
		//update Lord Taxes
		CalculateTax();

		//refresh transfer panel
		for (int i = 0; i < WeeklyIncomeManager.MAX_TRANSFERS; i++) 
		{
			// CalculateTax has just run, so any row titled "Taxes" shows this week's tax. Every
			// non-empty slot gets a row appended with all flags false, so only visuals are built
			// and the manager's data is not added again. Old rows are only removed and
			// transferGOCount reset by ClearTransferPanel.
			if(WeeklyIncomeManager.instance.transferTitle[i] != string.Empty)
			{
				AddTransferInstance(WeeklyIncomeManager.instance.transferTitle[i],
					WeeklyIncomeManager.instance.transferGold[i],
					WeeklyIncomeManager.instance.transferSupplies[i],
					WeeklyIncomeManager.instance.transferArmy[i],
					WeeklyIncomeManager.instance.transferContent[i],
					false, false, false);
			}
		}


		//refresh upgrade panel
		for (int i = 0; i < WeeklyIncomeManager.MAX_UPGRADES; i++) 
		{
			// upgrades[i] shares its index with the manager's isUnlocked[i] and
			// isUpgradeBought[i]; null entries are skipped, and each non-null entry needs a Toggle
			// component.
			if (upgrades[i] != null) 
			{
				if (WeeklyIncomeManager.instance.isUnlocked [i] == true) 
				{
					//unlocked
					upgrades[i].SetActive(true);
				} 
				else 
				{
					//locked
					upgrades[i].SetActive(false);
				}
			}
		}

        //refesh upgrades bought
        for (int i = 0; i < WeeklyIncomeManager.MAX_UPGRADES; i++)
        {
            if (upgrades[i] != null)
            {
                // Bought upgrades end locked in the on state; unbought ones end off but clickable.
                if (WeeklyIncomeManager.instance.isUpgradeBought[i] == true)
                {
                    upgrades[i].GetComponent<Toggle>().interactable = false;
                    upgrades[i].GetComponent<Toggle>().isOn = true;
                }
                else
                {
                    upgrades[i].GetComponent<Toggle>().interactable = false;
                    upgrades[i].GetComponent<Toggle>().isOn = false;
                    upgrades[i].GetComponent<Toggle>().interactable = true;
                }
            }
        }
		

		// Runs after the loops above, so it overrides their visibility for this refresh. Bought
		// upgrades 0 to 2 and upgrades 3 to 5, bought or not, lose their unlocked flag on the
		// manager, which keeps them hidden on later refreshes too.
		if (currentDialogueStep == 9)
		{
			if(WeeklyIncomeManager.instance.isUpgradeBought [0] == true)
			{
			WeeklyIncomeManager.instance.isUnlocked[0] = false;
			upgrades[0].SetActive (false);
			}

            if (WeeklyIncomeManager.instance.isUpgradeBought[1] == true)
            {
                WeeklyIncomeManager.instance.isUnlocked[1] = false;
                upgrades[1].SetActive(false);
            }

            if (WeeklyIncomeManager.instance.isUpgradeBought[2] == true)
            {
                WeeklyIncomeManager.instance.isUnlocked[2] = false;
                upgrades[2].SetActive(false);
            }

			//lock shops
			WeeklyIncomeManager.instance.isUnlocked[3] = false;
			upgrades[3].SetActive (false);
			
			WeeklyIncomeManager.instance.isUnlocked[4] = false;
			upgrades[4].SetActive (false);
			
			WeeklyIncomeManager.instance.isUnlocked[5] = false;
			upgrades[5].SetActive (false);
		}
		else if(currentDialogueStep == 30)
		{
			//lock all upgrades
			for (int i = 0; i < WeeklyIncomeManager.MAX_UPGRADES; i++) 
			{
				// Every bought upgrade is locked and hidden at step 30.
				if(WeeklyIncomeManager.instance.isUpgradeBought [i] == true)
				{
				WeeklyIncomeManager.instance.isUnlocked[i] = false;
				upgrades[i].SetActive (false);
				}
			}

			//lock shop upgrades b/c there's no money to come in
			WeeklyIncomeManager.instance.isUnlocked[9] = false;
			// For slots 9 to 11, both the unlocked and bought flags are cleared and the toggles
			// reset, so an earlier purchase of these is undone rather than just hidden.
			WeeklyIncomeManager.instance.isUpgradeBought[9] = false;
			upgrades[9].SetActive (false);
			upgrades[9].GetComponent<Toggle>().isOn = false;
			upgrades[9].GetComponent<Toggle>().interactable = false;


			WeeklyIncomeManager.instance.isUnlocked[10] = false;
			WeeklyIncomeManager.instance.isUpgradeBought[10] = false;
			upgrades[10].SetActive (false);
			upgrades[10].GetComponent<Toggle>().isOn = false;
			upgrades[10].GetComponent<Toggle>().interactable = false;

			WeeklyIncomeManager.instance.isUnlocked[11] = false;
			WeeklyIncomeManager.instance.isUpgradeBought[11] = false;
			upgrades[11].SetActive (false);
			upgrades[11].GetComponent<Toggle>().isOn = false;
			upgrades[11].GetComponent<Toggle>().interactable = false;
			
		}





		
		//refresh agent payment section
		//skip if Gabriel has complimented Roland for keeping the hunters
		if (currentDialogueStep > 8) {
			// Skipped at steps 28 and 29, matching the hidden agents section above. Rows are
			// appended under agentPaymentParent, so earlier rows must have been cleared by
			// ClearAgentPayments.
			if(currentDialogueStep != 28 && currentDialogueStep != 29)
			{
				UpdateAgentPayments ();
			}
		}

		
		//refresh army upkeep section
		if (currentDialogueStep > 9)
		{
			//force the toggle to keep army on first run
			if(armyToggle.isOn == false)
			{
				// When the toggle is off, this call only switches it on; UpdateArmyUpkeep is
				// called directly here only when the toggle was already on.
				armyToggle.isOn = true;
			}
			else
			{
				UpdateArmyUpkeep();
			}
		}

		
		//refresh resource saving section
		UpdateResourceSaving();

		// Read after UpdateResourceSaving, from the same reserve global it displays.
		openingSavedSupplies = AC.GlobalVariables.GetIntegerValue(294);
		
		//update totals
		UpdateLabelTotal();
	}


	//workout Lord Regan's tax for this week
	public void CalculateTax()
	{
		// Gold and supply tax come from a fixed table keyed by the content global and rising in
		// small steps. Content 0 or below gives no tax, 60 or above gives 23 gold and 18 supplies,
		// and 12 gives 9 and 6.
		int taxGold = 0;
		int taxSupplies = 0;

		int currentContent = AC.GlobalVariables.GetIntegerValue (4);

		// Negative content falls into this branch as well.
		if (currentContent <= 0) 
		{
			taxGold = 0;
			taxSupplies = 0;
		}
		else if (currentContent == 1) 
		{
			taxGold = 5;
			taxSupplies = 1;
		}
		else if (currentContent == 2) 
		{
			taxGold = 5;
			taxSupplies = 1;
		}
		else if (currentContent == 3) 
		{
			taxGold = 6;
			taxSupplies = 1;
		}
		else if (currentContent == 4) 
		{
			taxGold = 6;
			taxSupplies = 2;
		}
		else if (currentContent == 5) 
		{
			taxGold = 7;
			taxSupplies = 2;
		}
		else if (currentContent == 6) 
		{
			taxGold = 7;
			taxSupplies = 3;
		}
		else if (currentContent == 7) 
		{
			taxGold = 7;
			taxSupplies = 3;
		}
		else if (currentContent == 8) 
		{
			taxGold = 8;
			taxSupplies = 4;
		}
		else if (currentContent == 9) 
		{
			taxGold = 8;
			taxSupplies = 4;
		}
		else if (currentContent == 10) 
		{
			taxGold = 8;
			taxSupplies = 5;
		}
		else if (currentContent == 11) 
		{
			taxGold = 9;
			taxSupplies = 5;
		}
		else if (currentContent == 12) 
		{
			taxGold = 9;
			taxSupplies = 6;
		}
		else if (currentContent == 13) 
		{
			taxGold = 9;
			taxSupplies = 6;
		}
		else if (currentContent == 14) 
		{
			taxGold = 10;
			taxSupplies = 7;
		}
		else if (currentContent == 15) 
		{
			taxGold = 10;
			taxSupplies = 7;
		}
		else if (currentContent == 16) 
		{
			taxGold = 10;
			taxSupplies = 7;
		}
		else if (currentContent == 17) 
		{
			taxGold = 11;
			taxSupplies = 8;
		}
		else if (currentContent == 18) 
		{
			taxGold = 11;
			taxSupplies = 8;
		}
		else if (currentContent == 19) 
		{
			taxGold = 11;
			taxSupplies = 8;
		}
		else if (currentContent == 20) 
		{
			taxGold = 11;
			taxSupplies = 9;
		}
		else if (currentContent == 21) 
		{
			taxGold = 11;
			taxSupplies = 9;
		}
		else if (currentContent == 22) 
		{
			taxGold = 12;
			taxSupplies = 9;
		}
		else if (currentContent == 23) 
		{
			taxGold = 12;
			taxSupplies = 9;
		}
		else if (currentContent == 24) 
		{
			taxGold = 12;
			taxSupplies = 9;
		}
		else if (currentContent == 25) 
		{
			taxGold = 12;
			taxSupplies = 9;
		}
		else if (currentContent == 26) 
		{
			taxGold = 12;
			taxSupplies = 9;
		}
		else if (currentContent == 27) 
		{
			taxGold = 13;
			taxSupplies = 9;
		}
		else if (currentContent == 28) 
		{
			taxGold = 13;
			taxSupplies = 9;
		}
		else if (currentContent == 29) 
		{
			taxGold = 13;
			taxSupplies = 9;
		}
		else if (currentContent == 30) 
		{
			taxGold = 14;
			taxSupplies = 11;
		}
		else if (currentContent == 31) 
		{
			taxGold = 14;
			taxSupplies = 11;
		}
		else if (currentContent == 32) 
		{
			taxGold = 14;
			taxSupplies = 11;
		}
		else if (currentContent == 33) 
		{
			taxGold = 14;
			taxSupplies = 11;
		}
		else if (currentContent == 34) 
		{
			taxGold = 14;
			taxSupplies = 11;
		}
		else if (currentContent == 35) 
		{
			taxGold = 14;
			taxSupplies = 12;
		}
		else if (currentContent == 36) 
		{
			taxGold = 14;
			taxSupplies = 12;
		}
		else if (currentContent == 37) 
		{
			taxGold = 14;
			taxSupplies = 12;
		}
		else if (currentContent == 38) 
		{
			taxGold = 15;
			taxSupplies = 12;
		}
		else if (currentContent == 39) 
		{
			taxGold = 15;
			taxSupplies = 13;
		}
		else if (currentContent == 40) 
		{
			taxGold = 15;
			taxSupplies = 13;
		}
		else if (currentContent == 41) 
		{
			taxGold = 16;
			taxSupplies = 13;
		}
		else if (currentContent == 42) 
		{
			taxGold = 16;
			taxSupplies = 13;
		}
		else if (currentContent == 43) 
		{
			taxGold = 16;
			taxSupplies = 14;
		}
		else if (currentContent == 44) 
		{
			taxGold = 17;
			taxSupplies = 14;
		}
		else if (currentContent == 45) 
		{
			taxGold = 17;
			taxSupplies = 14;
		}
		else if (currentContent == 46) 
		{
			taxGold = 17;
			taxSupplies = 14;
		}
		else if (currentContent == 47) 
		{
			taxGold = 18;
			taxSupplies = 15;
		}
		else if (currentContent == 48) 
		{
			taxGold = 18;
			taxSupplies = 15;
		}
		else if (currentContent == 49) 
		{
			taxGold = 18;
			taxSupplies = 15;
		}
		else if (currentContent == 50) 
		{
			taxGold = 19;
			taxSupplies = 15;
		}
		else if (currentContent == 51) 
		{
			taxGold = 19;
			taxSupplies = 16;
		}
		else if (currentContent == 52) 
		{
			taxGold = 19;
			taxSupplies = 16;
		}
		else if (currentContent == 53) 
		{
			taxGold = 20;
			taxSupplies = 16;
		}
		else if (currentContent == 54) 
		{
			taxGold = 20;
			taxSupplies = 16;
		}
		else if (currentContent == 55) 
		{
			taxGold = 20;
			taxSupplies = 17;
		}
		else if (currentContent == 56) 
		{
			taxGold = 21;
			taxSupplies = 17;
		}
		else if (currentContent == 57) 
		{
			taxGold = 21;
			taxSupplies = 17;
		}
		else if (currentContent == 58) 
		{
			taxGold = 21;
			taxSupplies = 17;
		}
		else if (currentContent == 59) 
		{
			taxGold = 22;
			taxSupplies = 18;
		}
		else 
		{
			// Reached for any content of 60 or more.
			taxGold = 23;
			taxSupplies = 18;
		}

		//assign taxes to weekly income manager here
		for (int i = 0; i < WeeklyIncomeManager.MAX_TRANSFERS; i++) 
		{
			// Every slot titled exactly "Taxes" (the untranslated title) is overwritten with the
			// positive amounts; if no such slot exists, nothing changes.
			if(WeeklyIncomeManager.instance.transferTitle[i] == "Taxes")
			{
				WeeklyIncomeManager.instance.transferGold[i] = taxGold;
				WeeklyIncomeManager.instance.transferSupplies[i] = taxSupplies;
			}
		}
	}

	
	//clear panel
	public void ClearTransferPanel()
	{
		for (int i = 0; i < WeeklyIncomeManager.MAX_TRANSFERS; i++) 
		{
			// References are nulled after Destroy so the slots read as empty before
			// AddTransferInstance refills them.
			Destroy(WeeklyIncomeManager.instance.transferGORef[i]);
			//remove background reference
			WeeklyIncomeManager.instance.transferGORef[i] = null;
		}

		// Temporary transfers are counted first, and the loop below removes each one by title
		// through the manager until the count reaches zero.
		int temporaryTransferCount = 0;

		for (int i = 0; i < WeeklyIncomeManager.MAX_TRANSFERS; i++) 
		{
			if(WeeklyIncomeManager.instance.isTemporary [i])
			{
				temporaryTransferCount++;
			}
		}

		while(temporaryTransferCount != 0)
		{
			for (int i = 0; i < WeeklyIncomeManager.MAX_TRANSFERS; i++) 
			{
				if(WeeklyIncomeManager.instance.isTemporary [i])
				{
				WeeklyIncomeManager.instance.RemoveTransfer(WeeklyIncomeManager.instance.transferTitle[i]);
					temporaryTransferCount--;
				}
			}
		}
		
		// Resetting the count makes the next AddTransferInstance store its row at slot 0.
		WeeklyIncomeManager.instance.transferGOCount = 0;
	}
	
	
	//add new transfer to list
	public void AddTransferInstance(string title, int goldValue = 0, int suppliesValue = 0, int armyValue = 0, int contentValue = 0, bool addToManager = false, bool isTemporary = false, bool dontTranslate = false)
	{
		//create new transfer
		GameObject newTransfer = Instantiate(transferPrefab, transferParentPanel.transform);
		// Moving the row to first sibling puts the newest row at the top of the list.
		newTransfer.transform.SetAsFirstSibling ();

		//keep track of it
		WeeklyIncomeManager.instance.transferGORef[WeeklyIncomeManager.instance.transferGOCount] = newTransfer;
		// The row is stored at the current count, so slots fill in creation order; more than
		// MAX_TRANSFERS rows between clears would index past the array.
		WeeklyIncomeManager.instance.transferGOCount++;
		
		//assign variable
		transferTitle = newTransfer.gameObject.transform.GetChild (0).GetComponent<Text>();
		// The prefab's first five children must be in this order: title, gold, supplies, army and
		// content, each with a Text component.
		transferGold = newTransfer.gameObject.transform.GetChild (1).gameObject;
		transferGoldValue = newTransfer.gameObject.transform.GetChild (1).GetComponent<Text>();
		transferSupplies = newTransfer.gameObject.transform.GetChild (2).gameObject;
		transferSuppliesValue = newTransfer.gameObject.transform.GetChild (2).GetComponent<Text>();
		transferArmy = newTransfer.gameObject.transform.GetChild (3).gameObject;
		transferArmyValue = newTransfer.gameObject.transform.GetChild (3).GetComponent<Text>();
		transferContent = newTransfer.gameObject.transform.GetChild (4).gameObject;
		transferContentValue = newTransfer.gameObject.transform.GetChild (4).GetComponent<Text>();
		
		

		//identify if Lord
		bool isLord = false;
		string lordToTranslate = string.Empty;
		
		// A title matching a lord name forces dontTranslate and is translated with that lord's own
		// ID instead of a transfer name ID.
		for (int i = 0; i < LordManager.MAX_LORDS; i++) 
		{
			if(title == LordManager.instance.lordName[i])
			{
				dontTranslate = true;
				isLord = true;
				lordToTranslate = TranslationManager.instance.TranslateToAll(LordManager.instance.lordName[i],LordManager.instance.lordNameID[i]);
				break;
			}
		}
		
		// Titles that are not lords are shown as passed when dontTranslate is true.
		if(dontTranslate == true)
		{
			//assign transfer title without translating - used for lords for when weekly income manager resets and the title needs to be updated
			if(isLord == true)
			{
				transferTitle.text = lordToTranslate;
			}
			else
			{
				transferTitle.text = title;
			}
		}
		else
		{
			// The title is matched against the manager's untranslated transfer names and
			// translated with the matching ID. If the last index also fails, an error is logged
			// and the prefab's default title stays.
			for (int i = 0; i < WeeklyIncomeManager.MAX_TRANSFERS; i++) 
			{
				if(title == WeeklyIncomeManager.instance.transferName[i])
				{
					transferTitle.text = TranslationManager.instance.TranslateToAll(title, WeeklyIncomeManager.instance.transferNameID[i]);
					break;
				}
				else 
				{
					if(i == WeeklyIncomeManager.MAX_TRANSFERS-1)
					{
						Debug.LogError("No Translation Found for " + title + " - Check if transfer name needs adding to WeeklyIncomeManager");
					}
				}
			}
		}
		
		//set transfer colours as negative or positive
		if (goldValue < 0) 
		{
			// Zero values keep the prefab colour, since their column is hidden below anyway.
			transferGoldValue.color = negativeValueColour;
		} 
		else if(goldValue > 0)
		{
			transferGoldValue.color = positiveValueColour;
		}
		
		if (suppliesValue < 0) 
		{
			transferSuppliesValue.color = negativeValueColour;
		} 
		else if(suppliesValue > 0)
		{
			transferSuppliesValue.color = positiveValueColour;
		}
		
		if(armyValue < 0)
		{
			transferArmyValue.color = negativeValueColour;
		}
		else if (armyValue > 0)
		{
			transferArmyValue.color = positiveValueColour;
		}
		
		if(contentValue < 0)
		{
			transferContentValue.color = negativeValueColour;
		}
		else if (contentValue > 0)
		{
			transferContentValue.color = positiveValueColour;
		}
		
		//deactivate if 0
		if(goldValue == 0)
		{
			// A zero value hides its whole column, so a supplies-only transfer shows just one
			// figure.
			transferGold.SetActive(false);
		}
		else
		{
			transferGoldValue.text = goldValue.ToString();
		}
		
		if(suppliesValue == 0)
		{
			transferSupplies.SetActive(false);
		}
		else
		{
			transferSuppliesValue.text = suppliesValue.ToString();
		}
		
		if(armyValue == 0)
		{
			transferArmy.SetActive(false);
		}
		else
		{
			transferArmyValue.text = armyValue.ToString();
		}
		
		if(contentValue == 0)
		{
			transferContent.SetActive(false);
		}
		else
		{
			transferContentValue.text = contentValue.ToString();
		}
		
		
		// addToManager records the transfer as regular, and isTemporary records it as temporary;
		// either path then refreshes the totals. Rebuilds from RefreshTransferPanel pass both
		// false.
		if (addToManager) 
		{
			WeeklyIncomeManager.instance.AddTransfer(title,goldValue,suppliesValue,armyValue,contentValue, false);
			UpdateLabelTotal();
		}
		
		if (isTemporary == true) 
		{
			WeeklyIncomeManager.instance.AddTransfer(title,goldValue,suppliesValue,armyValue,contentValue, true);
			UpdateLabelTotal();
		}
	}
	
	
	public void RemoveTransferInstance(string title)
	{
		// The matching manager slot's index is used to destroy the row at that index, which relies
		// on transferGORef staying aligned with transferTitle.
		for (int i = 0; i < WeeklyIncomeManager.MAX_TRANSFERS; i++) 
		{
			if(WeeklyIncomeManager.instance.transferTitle[i] == title)
			{
				//remove from report		
				Destroy (WeeklyIncomeManager.instance.transferGORef[i]);
				WeeklyIncomeManager.instance.transferGOCount--;

				//move down each remaining instance
				for (int n = i; n < WeeklyIncomeManager.MAX_TRANSFERS; n++) 
				{
					// Shifts later references down by one and nulls the last; removing slot 2
					// moves 3 into 2, 4 into 3, and so on.
					if(n != (WeeklyIncomeManager.MAX_TRANSFERS - 1))
					{
						WeeklyIncomeManager.instance.transferGORef[n] = WeeklyIncomeManager.instance.transferGORef[n+1];
					}
					else
					{
						WeeklyIncomeManager.instance.transferGORef[n] = null;
					}
				}
			}
		}
		
		// The manager then removes the transfer data itself, and the labels are refreshed from the
		// new weekly totals.
		WeeklyIncomeManager.instance.RemoveTransfer(title);
		UpdateLabelTotal();
	}
	
	
	
	public void UpdateLabelTotal()
	{
		//update weekly income manager
		WeeklyIncomeManager.instance.UpdateWeeklyTotal();
		
		// Projected total is the stored global plus the weekly net: gold 20 with weekly −25 shows
		// −5 in the negative total colour.
		int updateTotalGold = AC.GlobalVariables.GetIntegerValue(1) + WeeklyIncomeManager.instance.weeklyGoldTotal;
		int updateTotalSupplies = AC.GlobalVariables.GetIntegerValue(2) + WeeklyIncomeManager.instance.weeklySuppliesTotal;
		int updateTotalArmy = AC.GlobalVariables.GetIntegerValue(3) + WeeklyIncomeManager.instance.weeklyArmyTotal;
		int updateTotalContent = AC.GlobalVariables.GetIntegerValue(4) + WeeklyIncomeManager.instance.weeklyContentTotal;
		
		goldTotalLabel.text = updateTotalGold.ToString();
		suppliesTotalLabel.text = updateTotalSupplies.ToString();
		armyTotalLabel.text = updateTotalArmy.ToString();
		contentTotalLabel.text = updateTotalContent.ToString();
		
		// A total of exactly zero also counts as negative.
		if (updateTotalGold <= 0) 
		{
			goldTotalLabel.color = negativeTotalValueColour;
		} 
		else if (updateTotalGold > 0) 
		{
			goldTotalLabel.color = neutralValueColour;
		}
		
		if (updateTotalSupplies <= 0) 
		{
			suppliesTotalLabel.color = negativeTotalValueColour;
		} 
		else if (updateTotalSupplies > 0) 
		{
			suppliesTotalLabel.color = neutralValueColour;
		}
		
		if (updateTotalArmy <= 0) 
		{
			armyTotalLabel.color = negativeTotalValueColour;
		} 
		else if (updateTotalArmy > 0) 
		{
			armyTotalLabel.color = neutralValueColour;
		}
		
		if (updateTotalContent <= 0) 
		{
			contentTotalLabel.color = negativeTotalValueColour;
		} 
		else if (updateTotalContent > 0) 
		{
			contentTotalLabel.color = neutralValueColour;
		}
	}
	
	
	public void TurnOffWeeklyPanel()
	{
		//return all to starting position
		ClearTransferPanel ();

		// Agent rows live outside the transfer arrays, so they are cleared separately.
		ClearAgentPayments ();
	}
	
	public void ConfirmWeeklyIncome()
	{
		// Commits the same sums the total labels show. This happens before clearing, since
		// ClearTransferPanel removes temporary transfers through the manager.
		AC.GlobalVariables.SetIntegerValue(1, AC.GlobalVariables.GetIntegerValue(1) + WeeklyIncomeManager.instance.weeklyGoldTotal);
		AC.GlobalVariables.SetIntegerValue(2, AC.GlobalVariables.GetIntegerValue(2) + WeeklyIncomeManager.instance.weeklySuppliesTotal);
		AC.GlobalVariables.SetIntegerValue(3, AC.GlobalVariables.GetIntegerValue(3) + WeeklyIncomeManager.instance.weeklyArmyTotal);
		AC.GlobalVariables.SetIntegerValue(4, AC.GlobalVariables.GetIntegerValue(4) + WeeklyIncomeManager.instance.weeklyContentTotal);
		
		//clear whole panel
		ClearTransferPanel ();

		ClearAgentPayments ();
		
	}


	//update agent wages
	public void UpdateAgentPayments()
	{
		//create agent payment for each hired and active agent. drone not required to have payment UI.
		for (int i = 0; i < AgentManager.MAX_AGENTS; i++) 
		{
			// One row per hired agent of any type other than Pigeon.
			if(AgentManager.instance.isHired [i] == true && AgentManager.instance.type[i] != AgentManager.AgentType.Pigeon)
			{
				GameObject newAgentPayment = Instantiate(agentPaymentPrefab,agentPaymentParent);

				//set name of agent
				string agentType;

				if(AgentManager.instance.type[i] == AgentManager.AgentType.General)
				{
					agentType = TranslationManager.instance.TranslateToAll (TranslationManager.instance.typeGeneral,TranslationManager.instance.typeGeneralID);
				}
				else if (AgentManager.instance.type[i] == AgentManager.AgentType.Witch)
				{
				agentType = TranslationManager.instance.TranslateToAll (TranslationManager.instance.typeWitch,TranslationManager.instance.typeWitchID);
				}
				else
				{
					// Any type other than General or Witch is labelled as a hunter.
					agentType = TranslationManager.instance.TranslateToAll (TranslationManager.instance.typeHunter,TranslationManager.instance.typeHunterID);
				}

				string agentName = TranslationManager.instance.TranslateToAll (AgentManager.instance.agentName[i],AgentManager.instance.agentNameID[i]);
				newAgentPayment.GetComponent<AgentPaymentGUI>().agentName.text = agentName + " - " + agentType;
				// agentNameRef keeps the untranslated name, while the label shows the translated
				// "name - type".
				newAgentPayment.GetComponent<AgentPaymentGUI>().agentNameRef = AgentManager.instance.agentName[i];


				//payment toggle is on if return time is 1 or lower (1 is current, 0 is returning)
				if(AgentManager.instance.backIn[i] <= 1)
				{
					// backIn of 1 or below enables the toggle, turns it on and shows the pay with
					// the gold icon. Otherwise the toggle is disabled and off, and the label shows
					// the weeks until return, e.g. backIn 3 gives "3" plus the week suffix, with a
					// type-specific icon.
					newAgentPayment.GetComponent<Toggle>().interactable = true;
					newAgentPayment.GetComponent<Toggle>().isOn = true;

					//set pay
					newAgentPayment.GetComponent<AgentPaymentGUI>().agentCost.text = AgentManager.instance.pay[i].ToString();
					newAgentPayment.GetComponent<AgentPaymentGUI>().agentIcon.sprite = newAgentPayment.GetComponent<AgentPaymentGUI>().goldIcon;
				}
				else
				{
					newAgentPayment.GetComponent<Toggle>().interactable = false;
					newAgentPayment.GetComponent<Toggle>().isOn = false;

					//show week return instead
					string week = TranslationManager.instance.TranslateToAll (TranslationManager.instance.W,TranslationManager.instance.WID);
					newAgentPayment.GetComponent<AgentPaymentGUI>().agentCost.text = AgentManager.instance.backIn[i].ToString() + week;
					

					//set agent inactive graphic
					if(AgentManager.instance.type[i] == AgentManager.AgentType.General)
					{
						newAgentPayment.GetComponent<AgentPaymentGUI>().agentIcon.sprite = newAgentPayment.GetComponent<AgentPaymentGUI>().generalIcon;
					}
					else if (AgentManager.instance.type[i] == AgentManager.AgentType.Witch)
					{
						newAgentPayment.GetComponent<AgentPaymentGUI>().agentIcon.sprite = newAgentPayment.GetComponent<AgentPaymentGUI>().witchIcon;
					}
					else if (AgentManager.instance.type[i] == AgentManager.AgentType.Hunter)
					{
						newAgentPayment.GetComponent<AgentPaymentGUI>().agentIcon.sprite = newAgentPayment.GetComponent<AgentPaymentGUI>().hunterIcon;
					}
				}



				//maintain images ratio
				newAgentPayment.GetComponent<AgentPaymentGUI>().agentIcon.preserveAspect = true;
				// preserveAspect is set before SetNativeSize so the sprite keeps its proportions
				// at native size.
				newAgentPayment.GetComponent<AgentPaymentGUI>().agentIcon.SetNativeSize();
			}
		}
	}

	public void ClearAgentPayments()
	{
		//clear agent wages
		foreach(Transform child in agentPaymentParent.transform)
		{
			// Unity's Destroy takes effect at the end of the frame, so these children still exist
			// for the rest of the current frame.
			Destroy(child.gameObject);
		}
	}


	public void UpdateArmyUpkeep()
	{
		// Cost is 3% and penalty 2.5% of the army, floored: 250 gives 7 and 6, while 30 gives 0
		// for both.
		currentArmy = AC.GlobalVariables.GetIntegerValue (3);
		armyGoal = AC.GlobalVariables.GetIntegerValue(293);
		
		armyCost = Mathf.FloorToInt(currentArmy*0.03f);
		armyPenalty = Mathf.FloorToInt(currentArmy *0.025f);
		

		// The on state adds a temporary supply-cost transfer (transferName[23]) and removes the
		// penalty transfer (transferName[24]); the off state does the reverse. Being temporary,
		// both are removed by ClearTransferPanel.
		if(armyToggle.isOn)
		{
			//add cost for keeping army
			AddTransferInstance(WeeklyIncomeManager.instance.transferName[23],0,-armyCost, 0,0,false,true);
			RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[24]);
			SoundSystem.PlayNotification((int)NotificationPanel.NotificationType.Supplies, false, true);
		}
		else if(armyToggle.isOn == false)
		{
			//add penalty to dismiss army
			AddTransferInstance(WeeklyIncomeManager.instance.transferName[24],0,0,-armyPenalty,0,false,true);

			RemoveTransferInstance(WeeklyIncomeManager.instance.transferName[23]);
			// Only the local value is reduced, for the bar; the army global is not changed here.
			currentArmy = currentArmy - armyPenalty;
			SoundSystem.PlayNotification((int)NotificationPanel.NotificationType.Supplies, true, true);
		}


		//refresh bar
		armyGoalLabel.text = armyGoal.ToString();
		armyCostLabel.text = armyCost.ToString();

		//calculate new current filled part of bar
		float a = currentArmy;
		float armyTotal = armyGoal;

		// The current bar shows the army after any penalty and the max bar shows the stored army:
		// 250 against a goal of 500, with the toggle off, gives 244/500 = 0.488 and 0.5.
		armyCurrent.fillAmount = a / armyTotal;

		// Re-reading the global restores currentArmy after the penalty was subtracted for the bar.
		currentArmy = AC.GlobalVariables.GetIntegerValue(3);
		a = currentArmy;
		armyMax.fillAmount = a / armyTotal;
	}


	//show the supplies saved so far against the saving goal
	public void UpdateResourceSaving()
	{
		//saved so far
		float currentReserve = AC.GlobalVariables.GetIntegerValue(294);

		// The reserve is read into a float so the fill below uses float division.
		supplyCostLabel.text = currentReserve.ToString();
		supplyBarCurrent.fillAmount = currentReserve / suppliesGoal;

		// The max bar is emptied on each refresh, so only the current reserve shows.
		supplyBarMax.fillAmount = 0f;
	}
}
