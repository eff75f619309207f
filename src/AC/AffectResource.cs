/*
 * Action check that changes gold, supplies, army and content by amounts taken from global
 * integers, then reports through global boolean 7 whether all gold and supplies costs could be
 * paid. Run first resolves each entry's amount from its resource group, direction and level, then
 * compares every Gold or Supplies removal with the stock read at the start. If all removals fit,
 * gold and supplies entries are applied in array order, followed by army and content entries. If
 * not, nothing changes and a refusal line is spoken. CheckCondition returns the flag that Run
 * left.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AC
{
	[System.Serializable]
	public class AffectResource : ActionCheck
	{
		
		/// <summary>
		/// Number of entries used from the arrays. With 0, no entry runs, the flag ends true and
		/// CheckCondition passes.
		/// </summary>
		public int toAffect;

		/// <summary>
		/// For each group and direction, Level1–5 and Level6–10 map to two separate runs of global
		/// IDs, while Unique1–5 read globals 206–210 in every branch.
		/// </summary>
		public enum Level
		{
			Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, Level10,
			Unique1, Unique2, Unique3, Unique4, Unique5
		}

		/// <summary>
		/// Remove is the first member, so a new entry defaults to Remove.
		/// </summary>
		public enum AddRemove
		{
			Remove, Add
		}
		
		/// <summary>
		/// All four arrays are parallel and must be at least toAffect long, or the loops
		/// throw.
		/// </summary>
		public QuestManager.ResourceType[] resourceType = new QuestManager.ResourceType[4];
		public Level[] selectLevel = new Level[4];
		/// <summary>
		/// During Run this is overwritten for Gold, Supplies, Army and Content entries by the
		/// looked-up global, so a value typed in here is not what gets applied for those types.
		/// </summary>
		public int[] levelValue = new int[4];
		public AddRemove[] addRemove = new AddRemove[4];
		
		/// <summary>
		/// Running totals: they are read from global integers 1 to 4 at the start of Run and
		/// changed in place as entries are applied, so each write includes the earlier changes.
		/// </summary>
		public int currentGold;
		public int currentSupplies;
		public int currentArmy;
		public int currentContent;
		
		/// <summary>
		/// Cleared when any Gold removal is larger than currentGold as read at the start;
		/// enoughSupplies works the same way for Supplies.
		/// </summary>
		public bool enoughGold;
		public bool enoughSupplies;


		public AffectResource()
		{
			this.isDisplayed = true;
			category = ActionCategory.Variable;
			title = "Affect Resource";
			description = "This node will look at the quest giver and affect resources based on his Quest Component.";
			// CheckCondition chooses between the two sockets.
			numSockets = 2;
		}
		
		
		/// <summary>
		/// Three passes run in this order: amount lookup, stock check, then applying the changes.
		/// The check needs every levelValue resolved first, and applying needs the check's verdict.
		/// </summary>
		override public float Run()
		{
		// The flag is set again from the stock check below, so the value that later code reads
		// comes from that check.
		GlobalVariables.SetBooleanValue(7, true);
		currentGold = GlobalVariables.GetIntegerValue(1);
		currentSupplies = GlobalVariables.GetIntegerValue(2);
		currentArmy = GlobalVariables.GetIntegerValue(3);
		currentContent = GlobalVariables.GetIntegerValue(4);
		
		// Only the first toAffect entries are read and applied; later array slots are unused.
		for(int i = 0; i < toAffect; i++)
		{
					// Gold, Supplies and Army share one table of global IDs; Content uses its own.
					if (resourceType[i] == QuestManager.ResourceType.Gold || resourceType[i] == QuestManager.ResourceType.Supplies || resourceType[i] == QuestManager.ResourceType.Army)
					{
						if(addRemove[i] == AddRemove.Remove)
						{
							// Removal for these three types: Level1–5 read 191–195 and Level6–10
							// read 243–247.
							if(selectLevel[i] == Level.Level1)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(191);
							}
							else if(selectLevel[i] == Level.Level2)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(192);
							}
							else if(selectLevel[i] == Level.Level3)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(193);
							}
							else if(selectLevel[i] == Level.Level4)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(194);
							}
							else if(selectLevel[i] == Level.Level5)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(195);
							}
							else if(selectLevel[i] == Level.Level6)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(243);
							}
							else if(selectLevel[i] == Level.Level7)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(244);
							}
							else if(selectLevel[i] == Level.Level8)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(245);
							}
							else if(selectLevel[i] == Level.Level9)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(246);
							}
							else if(selectLevel[i] == Level.Level10)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(247);
							}
							else if(selectLevel[i] == Level.Unique1)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(206);
							}
							else if(selectLevel[i] == Level.Unique2)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(207);
							}
							else if(selectLevel[i] == Level.Unique3)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(208);
							}
							else if(selectLevel[i] == Level.Unique4)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(209);
							}
							else if(selectLevel[i] == Level.Unique5)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(210);
							}
						}
						if(addRemove[i] == AddRemove.Add)
						{
							// Adding for these three types: Level1–5 read 196–200 and Level6–10
							// read 248–252, so Supplies with Add and Level7 reads global 249.
							if(selectLevel[i] == Level.Level1)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(196);
							}
							else if(selectLevel[i] == Level.Level2)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(197);
							}
							else if(selectLevel[i] == Level.Level3)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(198);
							}
							else if(selectLevel[i] == Level.Level4)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(199);
							}
							else if(selectLevel[i] == Level.Level5)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(200);
							}
							else if(selectLevel[i] == Level.Level6)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(248);
							}
							else if(selectLevel[i] == Level.Level7)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(249);
							}
							else if(selectLevel[i] == Level.Level8)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(250);
							}
							else if(selectLevel[i] == Level.Level9)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(251);
							}
							else if(selectLevel[i] == Level.Level10)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(252);
							}
							else if(selectLevel[i] == Level.Unique1)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(206);
							}
							else if(selectLevel[i] == Level.Unique2)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(207);
							}
							else if(selectLevel[i] == Level.Unique3)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(208);
							}
							else if(selectLevel[i] == Level.Unique4)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(209);
							}
							else if(selectLevel[i] == Level.Unique5)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(210);
							}
						}
					}
					else if(resourceType[i] == QuestManager.ResourceType.Content)
					{
						if(addRemove[i] == AddRemove.Remove)
						{
							// Content removal: Level1–5 read 201–205 and Level6–10 read 253–257.
							if(selectLevel[i] == Level.Level1)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(201);
							}
							else if(selectLevel[i] == Level.Level2)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(202);
							}
							else if(selectLevel[i] == Level.Level3)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(203);
							}
							else if(selectLevel[i] == Level.Level4)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(204);
							}
							else if(selectLevel[i] == Level.Level5)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(205);
							}
							else if(selectLevel[i] == Level.Level6)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(253);
							}
							else if(selectLevel[i] == Level.Level7)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(254);
							}
							else if(selectLevel[i] == Level.Level8)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(255);
							}
							else if(selectLevel[i] == Level.Level9)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(256);
							}
							else if(selectLevel[i] == Level.Level10)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(257);
							}
							else if(selectLevel[i] == Level.Unique1)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(206);
							}
							else if(selectLevel[i] == Level.Unique2)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(207);
							}
							else if(selectLevel[i] == Level.Unique3)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(208);
							}
							else if(selectLevel[i] == Level.Unique4)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(209);
							}
							else if(selectLevel[i] == Level.Unique5)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(210);
							}
						}
						if(addRemove[i] == AddRemove.Add)
						{
							// Content adding: Level1–10 read 258–267 in one run.
							if(selectLevel[i] == Level.Level1)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(258);
							}
							else if(selectLevel[i] == Level.Level2)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(259);
							}
							else if(selectLevel[i] == Level.Level3)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(260);
							}
							else if(selectLevel[i] == Level.Level4)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(261);
							}
							else if(selectLevel[i] == Level.Level5)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(262);
							}
							else if(selectLevel[i] == Level.Level6)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(263);
							}
							else if(selectLevel[i] == Level.Level7)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(264);
							}
							else if(selectLevel[i] == Level.Level8)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(265);
							}
							else if(selectLevel[i] == Level.Level9)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(266);
							}
							else if(selectLevel[i] == Level.Level10)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(267);
							}
							else if(selectLevel[i] == Level.Unique1)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(206);
							}
							else if(selectLevel[i] == Level.Unique2)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(207);
							}
							else if(selectLevel[i] == Level.Unique3)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(208);
							}
							else if(selectLevel[i] == Level.Unique4)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(209);
							}
							else if(selectLevel[i] == Level.Unique5)
							{
								levelValue[i] = GlobalVariables.GetIntegerValue(210);
							}
						}
					}
		}
		// Any Gold or Supplies removal larger than the stock read above makes the whole set
		// unaffordable, whatever the other entries do.
		enoughGold = true;
		enoughSupplies = true;
		for(int i = 0; i < toAffect; i++)
		{
			// Only Remove entries are compared, so Add entries and Army or Content entries cannot
			// make the check fail. For example, gold 40 with a Gold Remove of 50 clears
			// enoughGold.
			if(resourceType[i] == QuestManager.ResourceType.Gold)
			{
				if (addRemove[i] == AddRemove.Remove)
				{
					if (currentGold < levelValue[i])
					{
						enoughGold = false;
					}
				}
			}
			else if(resourceType[i] == QuestManager.ResourceType.Supplies)
			{
				if (addRemove[i] == AddRemove.Remove)
				{
					if (currentSupplies < levelValue[i])
					{
						enoughSupplies = false;
					}
				}
			}
		}
		// The verdict goes into global boolean 7, which the next two passes and CheckCondition
		// read.
		if(enoughGold && enoughSupplies)
		{
			 GlobalVariables.SetBooleanValue(7, true);
		}
		else
		{
		 GlobalVariables.SetBooleanValue(7, false);
		}
		
			// When the resources are short, the first Gold or Supplies entry starts the refusal
			// dialog once and ends the loop.
			for(int i = 0; i < toAffect; i++)
			{
				// Army and Content entries are skipped here and applied in the pass after this
				// one.
				if(resourceType[i] == QuestManager.ResourceType.Gold || resourceType[i] == QuestManager.ResourceType.Supplies)
				{
					// This loop does not write the flag itself. So either every Gold and Supplies
					// entry is applied, or the refusal branch runs at the first such entry.
					if(GlobalVariables.GetBooleanValue(7))
					{
						if(resourceType[i] == QuestManager.ResourceType.Gold)
						{
							if(addRemove[i] == AddRemove.Remove)
							{
								// Each change carries on from the previous one, so 100 gold minus
								// 20 and then minus 30 gives 50.
								GlobalVariables.SetIntegerValue(1, currentGold -= levelValue[i]);
								// Global 8 holds the amount of the latest gold change, so with
								// several gold entries only the last amount remains; globals 9, 10
								// and 11 do the same for supplies, army and content.
								GlobalVariables.SetIntegerValue(8, levelValue[i]);
								// The notification's second argument is false for a removal and
								// true for an addition, here and in the other branches.
								GameObject.Find ("NotificationPanelCode").GetComponent <NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.Gold, false);
							}
							else if(addRemove[i] == AddRemove.Add)
							{
								GlobalVariables.SetIntegerValue(1, currentGold += levelValue[i]);
								GlobalVariables.SetIntegerValue(8, levelValue[i]);
								GameObject.Find ("NotificationPanelCode").GetComponent <NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.Gold, true);
							}
						}
						else if(resourceType[i] == QuestManager.ResourceType.Supplies)
						{
							if(addRemove[i] == AddRemove.Remove)
							{
								GlobalVariables.SetIntegerValue(2, currentSupplies -= levelValue[i]);
								GlobalVariables.SetIntegerValue(9, levelValue[i]);
								GameObject.Find ("NotificationPanelCode").GetComponent <NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.Supplies, false);
							}
							else if(addRemove[i] == AddRemove.Add)
							{
								GlobalVariables.SetIntegerValue(2, currentSupplies += levelValue[i]);
								GlobalVariables.SetIntegerValue(9, levelValue[i]);
								GameObject.Find ("NotificationPanelCode").GetComponent <NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.Supplies, true);
							}
						}
					}
					else if(!GlobalVariables.GetBooleanValue(7))
					{
						// The advisor speaks map text 18 only when global booleans 53 and 104 are
						// both false; otherwise the player speaks map text 19.
						if(GlobalVariables.GetBooleanValue(53) == false && GlobalVariables.GetBooleanValue(104) == false)
						{
							Char tempChar = GameObject.FindGameObjectWithTag("Advisor").GetComponent<Char>();
							// The line is built from mapText and maptTextID at the same index,
							// passed to TranslationManager.TranslateToAll.
							string speech = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[18],LocationManager.instance.maptTextID[18]);
							KickStarter.dialog.StartDialog(tempChar, speech, null, true);
						}
						else
						{
							Char tempChar = GameObject.FindGameObjectWithTag("Player").GetComponent<Char>();
							string speech = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[19],LocationManager.instance.maptTextID[19]);
							KickStarter.dialog.StartDialog(tempChar, speech, null, true);
						}
						break;
					}    
				}
			}
			// Army and Content changes apply only after a passed check, so a shortfall in gold or
			// supplies blocks them too.
			if(GlobalVariables.GetBooleanValue(7))
			{
			// Entries are applied in array order: army 10 with Remove 4 and then Add 6 is written
			// as 6, then 12.
			for(int i = 0; i < toAffect; i++)
			{
				if(resourceType[i] == QuestManager.ResourceType.Army)
				{
					if(addRemove[i] == AddRemove.Remove)
					{
						GlobalVariables.SetIntegerValue(3, currentArmy -= levelValue[i]);
						GlobalVariables.SetIntegerValue(10, levelValue[i]);
						GameObject.Find ("NotificationPanelCode").GetComponent <NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.Army, false);
					}
					else if(addRemove[i] == AddRemove.Add)
					{
						GlobalVariables.SetIntegerValue(3, currentArmy += levelValue[i]);
						GlobalVariables.SetIntegerValue(10, levelValue[i]);
						GameObject.Find ("NotificationPanelCode").GetComponent <NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.Army, true);
					}
				}
				else if(resourceType[i] == QuestManager.ResourceType.Content)
				{
					if(addRemove[i] == AddRemove.Remove)
					{
						GlobalVariables.SetIntegerValue(4, currentContent -= levelValue[i]);
						GlobalVariables.SetIntegerValue(11, levelValue[i]);
						GameObject.Find ("NotificationPanelCode").GetComponent <NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.Content, false);
					}
					else if(addRemove[i] == AddRemove.Add)
					{
						GlobalVariables.SetIntegerValue(4, currentContent += levelValue[i]);
						GlobalVariables.SetIntegerValue(11, levelValue[i]);
						GameObject.Find ("NotificationPanelCode").GetComponent <NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.Content, true);
					}
				}
			}
			}
			return 0f;
		}



		/// <summary>
		/// Returns global boolean 7 as it stands when called; the check is not recomputed here.
		/// </summary>
		public override bool CheckCondition ()
		{
			if(GlobalVariables.GetBooleanValue(7))
			{
				 return true;
			}
			
			return false;
		}


		/// <summary>
		/// Skipping runs all of Run, so the resource changes, notifications and any refusal line
		/// still happen.
		/// </summary>
		public override void Skip ()
		{
			Run ();
		}

	}

}
