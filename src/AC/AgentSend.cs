/*
 * Checks that enough free agents exist for each requested type, then marks matching agent slots as
 * sent out and reports the result through the check's two sockets. Run first sets boolean 7 true
 * and copies the free counts from global integers. A first loop subtracts one per request; on a
 * shortage it clears boolean 7, has the advisor or player speak a translated line, and returns.
 * Only after a full first pass does the second loop claim the first available AgentManager slot of
 * each requested type. CheckCondition then reads boolean 7, so Run must come before it.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class AgentSend : ActionCheck
	{
		
		/// <summary>
		/// How many leading entries of type, backIn and holdDialogue are used; those arrays hold
		/// three entries.
		/// </summary>
		public int numberOfAgents;
		/// <summary>
		/// Working counters that are refilled from global integers at the start of every Run and
		/// then decremented per request in the first loop.
		/// </summary>
		public int availableGenerals;
		public int availableWitches;
		public int availableHunters;
		public int availablePigeons;
		
		/// <summary>
		/// Parallel per-request arrays: the type to send, the delay copied to the agent slot and to
		/// global 13, and the dialogue stored on the slot.
		/// </summary>
		public AgentManager.AgentType[] type = new AgentManager.AgentType[3];
		public int[] backIn = new int[3];
		public ActionListAsset[] holdDialogue = new ActionListAsset[3];
		
		public AgentSend ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Character;
			title = "Agent Send";
			description = "Sends appriopriate agent automatically.";
			// Two sockets give the check separate outputs for the true and false results of
			// CheckCondition.
			numSockets = 2;
		}
		
		
		override public float Run ()
		{
		// Set true before the loops so that only a shortage branch can clear it; the send loop and
		// CheckCondition both read this same flag.
		GlobalVariables.SetBooleanValue(7, true);
		availableGenerals = GlobalVariables.GetIntegerValue(95);
		availableWitches = GlobalVariables.GetIntegerValue(97);
		availableHunters = GlobalVariables.GetIntegerValue(99);
		availablePigeons = GlobalVariables.GetIntegerValue(101);
		
		// Refreshes GetActiveScene.scene, which the shortage branches compare with "ThroneRoom".
		GetActiveScene.GetScene();
		
		for (int a = 0; a < numberOfAgents; a++)
		{
		// A None entry only logs an error and consumes no count, so the loop moves on to the next
		// request.
		if (type[a] == AgentManager.AgentType.None)
			Debug.LogError("Agent Type sent to NONE, make sure and agent type is selected!");
		else if (type[a] == AgentManager.AgentType.General)
			{
			// Each request takes one from the free count. With no general left, one line is
			// spoken and the method returns before the send loop, so no agent of any type is sent.
			if (availableGenerals-- < 1)
				{
				GlobalVariables.SetBooleanValue(7, false);
				// The advisor speaks only in ThroneRoom while booleans 53 and 104 are both false;
				// otherwise the player speaks. Generals use text entries 20 and 21. For example,
				// with one free general and two requested, the first check sees 1 and leaves 0,
				// and the second sees 0 and takes this branch.
				if (!GlobalVariables.GetBooleanValue(53) && !GlobalVariables.GetBooleanValue(104) && GetActiveScene.scene.name == "ThroneRoom")
					{
					Char ch = GameObject.FindGameObjectWithTag("Advisor").GetComponent<Char> ();
                    string myLine = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[20], LocationManager.instance.maptTextID[20]);
                    KickStarter.dialog.StartDialog (ch, myLine);
					
					}else
						{
						Char ch = GameObject.FindGameObjectWithTag ("Player").GetComponent<Char> ();
                        string myLine = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[21], LocationManager.instance.maptTextID[21]);
                        KickStarter.dialog.StartDialog (ch, myLine);
						} 


				 // Ends the action here with boolean 7 false, so CheckCondition returns false and
				 // CheckAgentNumbers is not reached.
				 return 0f;
				}
			}
			else if (type[a] == AgentManager.AgentType.Witch)
			{
			// Same shortage rule for witches, using text entries 22 and 23.
			if (availableWitches-- < 1)
				{
				GlobalVariables.SetBooleanValue(7, false);
				if (!GlobalVariables.GetBooleanValue(53) && !GlobalVariables.GetBooleanValue(104) && GetActiveScene.scene.name == "ThroneRoom")
					{
					Char ch = GameObject.FindGameObjectWithTag("Advisor").GetComponent<Char> ();
                    string myLine = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[22], LocationManager.instance.maptTextID[22]);
                    KickStarter.dialog.StartDialog (ch, myLine);
					
					}else
						{
						Char ch = GameObject.FindGameObjectWithTag("Player").GetComponent<Char> ();
                        string myLine = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[23], LocationManager.instance.maptTextID[23]);
                        KickStarter.dialog.StartDialog (ch, myLine);
						}
				 return 0f;
				}
			}
			else if (type[a] == AgentManager.AgentType.Hunter)
			{
			// Same shortage rule for hunters, using text entries 24 and 25.
			if (availableHunters-- < 1)
				{
				GlobalVariables.SetBooleanValue(7, false);
				if (!GlobalVariables.GetBooleanValue(53) && !GlobalVariables.GetBooleanValue(104) && GetActiveScene.scene.name == "ThroneRoom")
					{
					Char ch = GameObject.FindGameObjectWithTag("Advisor").GetComponent<Char> ();
                    string myLine = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[24], LocationManager.instance.maptTextID[24]);
                    KickStarter.dialog.StartDialog(ch, myLine);
					
					}else
						{
						Char ch = GameObject.FindGameObjectWithTag("Player").GetComponent<Char> ();
                        string myLine = TranslationManager.instance.TranslateToAll(LocationManager.instance.mapText[25], LocationManager.instance.maptTextID[25]);
                        KickStarter.dialog.StartDialog(ch, myLine);
						}
				 return 0f;
				}
			}
		}
		
		// Every branch that clears the flag also returns, so this is true whenever the first loop
		// finishes.
		if (GlobalVariables.GetBooleanValue(7) == true)
		{
		for (int a = 0; a < numberOfAgents; a++)
		{
			if (type[a] == AgentManager.AgentType.General)
			{
				// Scans the slots in order and claims the first available general; the break
				// limits each request to one slot. If no slot matches, nothing is sent and no
				// notification appears.
				for (int i = 0; i < AgentManager.MAX_AGENTS; i++)
				{
				if (AgentManager.instance.type[i] == AgentManager.AgentType.General && AgentManager.instance.isAvailable[i] == true)
				{
					AgentManager.instance.isAvailable[i] = false;
					AgentManager.instance.backIn[i] = backIn[a];
					AgentManager.instance.holdDialogue[i] = holdDialogue[a];
					// Global 13 ends up holding the backIn of the last agent sent in this Run.
					GlobalVariables.SetIntegerValue(13, backIn[a]);
					
					GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.GeneralSend, false);
					
					break;
				}
				}
			}
			else if (type[a] == AgentManager.AgentType.Witch)
                {
                // Same first-free-slot claim for witches.
                for (int i = 0; i < AgentManager.MAX_AGENTS; i++)
                {
				if (AgentManager.instance.type[i] == AgentManager.AgentType.Witch && AgentManager.instance.isAvailable[i] == true)
				{
					AgentManager.instance.isAvailable[i] = false;
					AgentManager.instance.backIn[i] = backIn[a];
					AgentManager.instance.holdDialogue[i] = holdDialogue[a];
					GlobalVariables.SetIntegerValue(13, backIn[a]);
					
					GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.WitchSend, false);
					
					break;
				}
				}
			}
			else if (type[a] == AgentManager.AgentType.Hunter)
			{
                // Same first-free-slot claim for hunters.
                for (int i = 0; i < AgentManager.MAX_AGENTS; i++)
                {
				if (AgentManager.instance.type[i] == AgentManager.AgentType.Hunter && AgentManager.instance.isAvailable[i] == true)
				{
					AgentManager.instance.isAvailable[i] = false;
					AgentManager.instance.backIn[i] = backIn[a];
					AgentManager.instance.holdDialogue[i] = holdDialogue[a];
					GlobalVariables.SetIntegerValue(13, backIn[a]);
					
					GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.HunterSend, false);
					
					break;
				}
				}
			}
		}
		}
		// Runs after all sends on the success path only.
		AgentManager.instance.CheckAgentNumbers();
			
		return 0f;
		}
		
		override public bool CheckCondition ()
		{
		
		// Returns boolean 7 exactly as Run left it.
		if (GlobalVariables.GetBooleanValue(7) == false)
			{
			return false;
			}
			return true;
		}
		
		override public void Skip ()
		{
			// Skipping still performs the full Run, including slot changes and shortage dialogue.
			Run ();
		}

		
	}

}
