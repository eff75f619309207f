/*
 * Changes the state of the lord that matches the parameter object, according to the flags set on
 * the action. Run finds the first LordManager entry whose name equals the object's name, with or
 * without "(Clone)". It applies each set flag in a fixed order: ally, cancel, remove transaction,
 * dies, heard of, special, upset, news, away, back. It then recalculates monthly income and stops.
 * Later steps see the effects of earlier ones; for example, dies after cancelsAlliance finds the
 * lord already unallied and skips its army change.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AC
{
	[System.Serializable]
	public class LordAlliance : Action
	{
		
		public int parameterID = -1;
		public GameObject petitioner;
		public int constantID = 0;
		
		public bool becomesAlly;
		public bool cancelsAlliance;
		public bool dies;
		public bool hasHeardOf;
		public bool isUpset;
		public bool hasNews;
		public bool updateSpecial;
		public string newSpecial;
		public bool isAway;
		public bool isBack;
		public bool removeTransactionOnly;
		/// <summary>
		/// Scratch space for the new army total written to global 3.
		/// </summary>
		int armyAffected;
		
		public LordAlliance ()
		{
		this.isDisplayed = true;
		category = ActionCategory.Character;
		title = "Lord Alliance"; 
		description = "Affect this lords stats.";
		}
		

		override public void AssignValues (List<ActionParameter> parameters)
		{
			petitioner = AssignFile (parameters, parameterID, constantID, petitioner);
		}
		
		
		override public float Run () 
		{
		
		if (petitioner == null) //At times petioner slips out of reference, so we get him again...
		petitioner = FindObject.FindCharacterByConstantID(constantID);
		
			for (int i = 0; i < LordManager.MAX_LORDS; i++)
			{
			if (petitioner.name == LordManager.instance.lordName[i] + "(Clone)" || petitioner.name == LordManager.instance.lordName[i])
				{
				
				// Runs only for a lord who is not yet allied, so repeating it never adds the army
				// twice. For example, army 100 plus lordArmy 20 gives 120 in global 3 and 20 in
				// global 10, but only while global 0 is below 30.
				if (becomesAlly && !LordManager.instance.isAllied[i])
				{
				LordManager.instance.isAllied[i] = true;
				//Add weekly transfer
				WeeklyIncomeManager.instance.AddTransfer(LordManager.instance.lordName[i], LordManager.instance.lordGold[i], LordManager.instance.lordSupplies[i], 0, 0, false);
				
				if (GlobalVariables.GetIntegerValue(0) < 30)
				{
                 armyAffected = GlobalVariables.GetIntegerValue(3) + LordManager.instance.lordArmy[i];
					GlobalVariables.SetIntegerValue(3, armyAffected);
					GlobalVariables.SetIntegerValue(10, LordManager.instance.lordArmy[i]);
					
					GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.Army, true);
				}
                
                // for popup that shows gold/supply/army diff
				GlobalVariables.SetPopupValue(367, 2);
				}
				// Mirrors the alliance step: the lord's army is subtracted and the weekly transfer
				// removed, again gated on global 0 below 30.
				if (cancelsAlliance && LordManager.instance.isAllied[i])
				{
				LordManager.instance.isAllied[i] = false;
				
				if (GlobalVariables.GetIntegerValue(0) < 30)
				{
				armyAffected = GlobalVariables.GetIntegerValue(3) - LordManager.instance.lordArmy[i];
				GlobalVariables.SetIntegerValue(3, armyAffected);
				GlobalVariables.SetIntegerValue(10, LordManager.instance.lordArmy[i]);
				
				GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.Army, false);
				}
				
				//Remove weekly transfer
				WeeklyIncomeManager.instance.RemoveTransfer(LordManager.instance.lordName[i]);
				}
				
				// Clears the alliance and transfer without changing the army or popup.
				if (removeTransactionOnly)
				{
					LordManager.instance.isAllied[i] = false;
					WeeklyIncomeManager.instance.RemoveTransfer(LordManager.instance.lordName[i]);
				}
				
				if (dies)
				{
					// The transfer removal, the army loss and popup 3 apply only to an allied
					// lord. The army is not changed for "Sir Friderick" or once global 0 reaches
					// 30.
					if (LordManager.instance.isAllied[i] == true)
						{
						//Remove weekly transfer
						WeeklyIncomeManager.instance.RemoveTransfer(LordManager.instance.lordName[i]);

						//Also this only if allied!
						if (LordManager.instance.lordName[i] != "Sir Friderick" && GlobalVariables.GetIntegerValue(0) < 30)
						{
						armyAffected = GlobalVariables.GetIntegerValue(3) - LordManager.instance.lordArmy[i];
						GlobalVariables.SetIntegerValue(3, armyAffected);
						GlobalVariables.SetIntegerValue(10, LordManager.instance.lordArmy[i]);
				
						GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.Army, false);
						}
						
						//message allied lord died using subg army in global variable 367
						GlobalVariables.SetPopupValue(367, 3);
						}
						
						// A dead lord always ends unallied, not away, and dead.
						LordManager.instance.isAllied[i] = false;
						LordManager.instance.isAway[i] = false;
						LordManager.instance.isDead[i] = true;
						
						// Frees every unavailable pigeon, as GetCharInfo does when an invited lord
						// arrives.
						if (LordManager.instance.isInvited[i])
						{
						LordManager.instance.isInvited[i] = false;
						
						for (int j = 0; j < AgentManager.MAX_AGENTS; j++)
							{
							if (AgentManager.instance.type[j] == AgentManager.AgentType.Pigeon && AgentManager.instance.isAvailable[j] == false)
								{
								AgentManager.instance.isAvailable[j] = true;
							
								GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.PigeonReturn, false);
								}
							}
						}
				}
				
				
				if (hasHeardOf)
					{
						LordManager.instance.hasHeardOf[i] = true;
					}
					
				if (updateSpecial)
					{
						LordManager.instance.lordSpecial[i] = newSpecial;

						// Popup 367 is written by several steps, so the last one run wins; for
						// example, dies plus isAway leaves 4.
						GlobalVariables.SetPopupValue(367, 5);
					}
					
					if (isUpset)
					{
						LordManager.instance.isUpset[i] = true;
					}
					
					if (hasNews)
					{
					LordManager.instance.hasNews[i] = true;
					}
					
				if (isAway)
					{
					LordManager.instance.isAway[i] = true;

					//message lord went hunting using subg army in global variable 367
					GlobalVariables.SetPopupValue(367, 4);

					// A lord who goes away while invited frees every unavailable pigeon.
					if (LordManager.instance.isInvited[i])
						{
						LordManager.instance.isInvited[i] = false;
						for (int j = 0; j < AgentManager.MAX_AGENTS; j++)
							{
							if (AgentManager.instance.type[j] == AgentManager.AgentType.Pigeon && AgentManager.instance.isAvailable[j] == false)
								{
								AgentManager.instance.isAvailable[j] = true;
							
								GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.PigeonReturn, false);
								}
							}
						}
					}
			
				// Applied after isAway, so setting both leaves the lord not away while popup 4
				// remains.
				if (isBack)
					{
					LordManager.instance.isAway[i] = false;
					}
					
				// Reached only when a lord matched; with no match, Run changes nothing.
				MonthlyIncomeManager.instance.CalculateMonthlyIncome();
			break;
			}
			}
		return 0f;
		}
		
		//If we decide to skip, we will still want to alter certain global variables
	
		override public void Skip ()
		{
			Run ();
		}

		
	}

}
