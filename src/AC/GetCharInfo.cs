/*
 * Picks the dialogue for the character passed in as a parameter and updates manager state
 * according to that object's tag. Run stores the character's constant ID in global 14, which
 * GetParameter later reads back. It then branches on Agent, Quest, Lord, Advisor or Main tags,
 * each setting holdDialogue and related globals. In the throne room, unless a branch suppresses
 * it, the character's queue slot is freed and the queue is updated. Finally, the chosen dialogue
 * runs from its first action unless dontRunDialogue is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace AC
{
	[System.Serializable]
	public class GetCharInfo : Action
	{
		
		/// <summary>
		/// Together with constantID, resolves petitioner through AssignFile in AssignValues.
		/// </summary>
		public int parameterID = -1;
		public GameObject petitioner;
		public int constantID = 0;
		/// <summary>
		/// The costs are filled from agent pay or lord values and mirrored into globals 8, 9 and
		/// 10.
		/// </summary>
		public int goldCost = 0;
		public int suppliesCost = 0;
		public int armyCost = 0;
		public int contentCost = 0;
		/// <summary>
		/// Written to global 13 when a quest matches; QuestManager does not supply it.
		/// </summary>
		public int turnsToComplete = 0;
		public int charToPassID;
		public ActionListAsset holdDialogue = null;
		public bool dontRunDialogue = false;
		/// <summary>
		/// Set by some branches during Run and reset after the queue step, so it never carries over
		/// into the next Run.
		/// </summary>
		private bool dontUpdateQueue = false; //Included as an ingame bug (Queue deletes a number of characters, meaning it places a next up with no data and throws out of reference errors). 
		// Some character therefore must NOT update the queue!!!!!!!
		private Vector3 marker = new Vector3 (-0.637f, -0.135f, 0f);
		
		public GetCharInfo ()
		{
		this.isDisplayed = true;
		category = ActionCategory.Character;
		title = "Get Char Info"; 
		description = "Grab character's quest/agent/lord info.";
		}
		

		override public void AssignValues (List<ActionParameter> parameters)
		{
			petitioner = AssignFile (parameters, parameterID, constantID, petitioner);
		}
		
		
		override public float Run () 
		{
		// The petitioner must carry a ConstantID component.
		charToPassID = petitioner.GetComponent<ConstantID>().constantID;
		GlobalVariables.SetIntegerValue(14, charToPassID);
		// Cleared on every Run, so a branch that finds no match leaves it null.
		holdDialogue = null;
		
		if (petitioner.tag == "Agent")
			{
				
			for (int i = 0; i < AgentManager.MAX_AGENTS; i++)
				{
				// Only spawned instances match here, since the test requires the "(Clone)" suffix;
				// a bare-named scene object does not.
				if (petitioner.name == AgentManager.instance.agentName[i] + "(Clone)")
					{
					GetActiveScene.GetScene();
						// Three cases: not hired shows the pay in global 8 and plays the hire
						// dialogue; hired, away and in ThroneRoom handles the return; anything
						// else plays the default dialogue.
						if (!AgentManager.instance.isHired[i])
							{
							goldCost = AgentManager.instance.pay[i];
							GlobalVariables.SetIntegerValue(8, goldCost);
							holdDialogue = petitioner.GetComponent<CharacterDialogues>().agentDialogue[0];
							}
						else if (AgentManager.instance.isHired[i] && !AgentManager.instance.isAvailable[i] && GetActiveScene.scene.name == "ThroneRoom")
							{
							// Plays the dialogue that AgentSend stored on the slot; the slot's
							// backIn is then set to -1 and its dialogue cleared.
							holdDialogue = AgentManager.instance.holdDialogue[i];
							
							// A paid agent becomes available again and the paid flag is cleared.
							if (AgentManager.instance.paidForAgent[i])
							{
							AgentManager.instance.isAvailable[i] = true;
							AgentManager.instance.paidForAgent[i] = false;
							}
							
							// While global 0 is below 9, the agent becomes available and the paid
							// flag is set, even if the block above just cleared it. Once global 0
							// reaches 9, an unpaid returning agent stays unavailable.
							if (GlobalVariables.GetIntegerValue(0) < 9) //First month he won't pay!
							{
							AgentManager.instance.isAvailable[i] = true;
							AgentManager.instance.paidForAgent[i] = true;
							}
							
							AgentManager.instance.backIn[i] = -1;
							AgentManager.instance.holdDialogue[i] = null;
							
							if (AgentManager.instance.type[i] == AgentManager.AgentType.General)
								{
								GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.GeneralReturn, false);
								}
							else if (AgentManager.instance.type[i] == AgentManager.AgentType.Witch)
								{
								GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.WitchReturn, false);
								}
							else if (AgentManager.instance.type[i] == AgentManager.AgentType.Hunter)
								{
								GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.HunterReturn, false);
								}
							}
							else
							{
							holdDialogue = petitioner.GetComponent<CharacterDialogues>().characterDialogue[0];
							}
							break;
					}
				}
			}
		else if (petitioner.tag == "Quest")
			{
				
			for (int i = 0; i < QuestManager.MAX_QUESTS; i++)
				{
				if (petitioner.name == QuestManager.instance.questTitle[i] + "(Clone)")
					{
						 
						// Global 13 takes this action's turnsToComplete field.
						GlobalVariables.SetIntegerValue(13, turnsToComplete);
						// A negative track (-1 for a levy, -50 once it was played) indexes no
						// dialogue, so it plays the levy dialogue and is set to -50.
						if (QuestManager.instance.dialogueTrack[i] >= 0)
							{
							holdDialogue = petitioner.GetComponent<CharacterDialogues>().characterDialogue[QuestManager.instance.dialogueTrack[i]];
							}
						else
							{
							holdDialogue = petitioner.GetComponent<CharacterDialogues>().levyDialogue;
							QuestManager.instance.dialogueTrack[i] = -50;
							}
					break;
					}
				}
			
			// Null here means no quest title matched, or the matched dialogue entry was null.
			if (holdDialogue == null)
				{
				Debug.LogError (petitioner.name + " has a Quest Tag, but no quest of this name was found in QuestManager. Have you forgot to add the quest, or pispelled it?");
				}
		}
		else if (petitioner.tag == "Lord")
		{
		
		// Set before the loop, so a lord without a LordManager entry still gets the default
		// dialogue.
		holdDialogue = petitioner.GetComponent<CharacterDialogues>().characterDialogue[0];	
			
		for (int i = 0; i < LordManager.MAX_LORDS; i++)
			{	
				// Accepts both the spawned "(Clone)" name and the bare scene name.
				if (petitioner.name == LordManager.instance.lordName[i] + "(Clone)" || petitioner.name == LordManager.instance.lordName[i])
				{
				// Meeting a lord marks them heard of and met and clears news and away. Their gold,
				// supplies and army go to globals 8, 9 and 10.
				LordManager.instance.hasHeardOf[i] = true;
				LordManager.instance.isMet[i] = true;
				LordManager.instance.hasNews[i] = false;
				LordManager.instance.isAway[i] = false;
				goldCost = LordManager.instance.lordGold[i];
				GlobalVariables.SetIntegerValue(8, goldCost);
				suppliesCost = LordManager.instance.lordSupplies[i];
				GlobalVariables.SetIntegerValue(9, suppliesCost);
				armyCost = LordManager.instance.lordArmy[i];
				GlobalVariables.SetIntegerValue(10, armyCost);
				
				//OTHER BITS	
				if (LordManager.instance.lordName[i] == "King Talys")
					{
					// Overrides the isAway = false set a few lines above.
					LordManager.instance.isAway[i] = true;
					}
					
				// While global 0 is below 9, the Banker stays not heard of.
				if (LordManager.instance.lordName[i] == "Banker" && GlobalVariables.GetIntegerValue(0) < 9)
					{
					LordManager.instance.hasHeardOf[i] = false;
					}
					
				if (GlobalVariables.GetIntegerValue(0) == 10)
					{
					if (petitioner.name == "Lord Etton(Clone)" || petitioner.name == "Lord Etton")
						dontUpdateQueue = true;
					}
					
				// An invited lord's arrival frees every unavailable pigeon, with one notification
				// per pigeon freed.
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
			}
		}
		else if (petitioner.tag == "Advisor")
		{
			// With boolean 21 false, the default dialogue plays, and the queue is left alone
			// unless global 0 is 0.
			if (!GlobalVariables.GetBooleanValue(21))
			{
			holdDialogue = petitioner.GetComponent<CharacterDialogues>().characterDialogue[0];
			if (GlobalVariables.GetIntegerValue(0) != 0)
			dontUpdateQueue = true;
			}
			else if (GlobalVariables.GetBooleanValue(21))
			{
			// With boolean 21 true, the flag is cleared, the advisor's tip graphic is hidden,
			// agentDialogue[0] plays, and the queue is not updated.
			GlobalVariables.SetBooleanValue(21, false);
			GameObject.FindGameObjectWithTag ("Advisor").GetComponentInChildren<AdvisorTipGraphic> ().tipGraphic.SetActive (false);
            holdDialogue = petitioner.GetComponent<CharacterDialogues>().agentDialogue[0];
			dontUpdateQueue = true;
			}
		}
		else if (petitioner.tag == "Main")
		{
		holdDialogue = petitioner.GetComponent<CharacterDialogues>().characterDialogue[0];
		}
		else
		{
        Debug.LogError("Didn't find matching character parameter, Your Grace.");
		}
		
		if (!dontUpdateQueue)
			{
			GetActiveScene.GetScene();
			// Slots whose instance name equals the petitioner's are freed. queueUpdater then drops
			// by one, whether or not a match was found, before QueueUpdate runs.
			if (GetActiveScene.scene.name == "ThroneRoom")
				{
					for (int i = 0; i < QueueManager.instance.queueUpdater; i++)
						{
					
							if (petitioner.name == QueueManager.instance.queueCharacterInstance [i].name)
							{
							
							QueueManager.instance.queueSlot[i] = false;
							
							}
						}
					
					QueueManager.instance.queueUpdater--;
					QueueManager.instance.QueueUpdate();
				}
			}	
		dontUpdateQueue = false;
		
		//IF (NOT dontRunDialogue)
			if (!dontRunDialogue)
			{
			// A null dialogue, such as after a failed match, simply skips playback.
			if (holdDialogue != null)
				{
				holdDialogue.RunFromIndex(0);
				}
		}
			
		AgentManager.instance.CheckAgentNumbers();
		return 0f;
		}
		
		override public void Skip ()
		{
			Run ();
		}

		
	}

}
