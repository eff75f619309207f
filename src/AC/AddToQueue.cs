/*
 * Action that puts the petitioner's character into the first empty PendingQuestsManager slot with
 * a backIn count, and updates quest dialogue tracks and lord state on the way. If no slot is
 * empty, Run changes nothing. Skip runs the same code.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace AC
{
	
	[System.Serializable]
	public class AddToQueue : Action
	{
		public GameObject petitioner;
		public int constantID;
		public int parameterID = -1;
		public int backIn;
		GameObject character;
		public bool dontUpdateDialogue;
		public int dialogueNumber;
		
		public AddToQueue()
		{
			this.isDisplayed = true;
			category = ActionCategory.Character;
			title = "Add To Queue";
			description = "This will add the character to the queue to return on another day.";
		}
		
		
		override public void AssignValues (List<ActionParameter> parameters)
		{
			petitioner = AssignFile (parameters, parameterID, constantID, petitioner);
		}
		
		
		override public float Run()
		{
			for(int i = 0; i < PendingQuestsManager.MAX_PENDING_QUESTS; i++)
			{
				if(PendingQuestsManager.instance.characterSlot[i] == null)
				{

					string name;
					
					// Spawned copies carry "(Clone)" in their name, so GetRealName supplies the
					// key used to look the character up in allCharacters.
					if (petitioner.name.Contains ("(Clone)"))
					{
						name = ObjectReferences.instance.GetRealName (petitioner.name);
					}
					else
					{
						name = petitioner.name;
					}


					character = ObjectReferences.instance.allCharacters[name];
					if(!dontUpdateDialogue)
					{
					// Each quest whose title equals the character name advances one step, for
					// example dialogueTrack 2 becomes 3.
					for(int j = 0; j < QuestManager.MAX_QUESTS; j++)
					{
					if(character.name == QuestManager.instance.questTitle[j])
					  QuestManager.instance.dialogueTrack[j] += 1;
					}
					}
					// Every lord with this name is marked away. If that lord was invited, the
					// invite is cleared and every unavailable Pigeon agent is made available, each
					// with its own notification.
					if(petitioner.tag == "Lord")
					{
						for(int j = 0; j < LordManager.MAX_LORDS; j++)
						{
						    if(name == LordManager.instance.lordName[j])
							{
							LordManager.instance.isAway[j] = true;
							if(LordManager.instance.isInvited[j])
							{
							LordManager.instance.isInvited[j] = false;
							for(int k = 0; k < AgentManager.MAX_AGENTS; k++)
							{
							if(AgentManager.instance.type[k] == AgentManager.AgentType.Pigeon && AgentManager.instance.isAvailable[k] == false)
							{
							AgentManager.instance.isAvailable[k] = true;
							GameObject.Find ("NotificationPanelCode").GetComponent <NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.PigeonReturn, false);
							}
							}
							}
							}
						}
					}
					PendingQuestsManager.instance.characterSlot[i] = character;
					PendingQuestsManager.instance.characterBackIn[i] = backIn;
					// This runs after the increment, so with dialogueNumber 5 a track of 3 becomes
					// 5; a dialogueNumber of zero keeps the incremented value.
					if(dialogueNumber != 0)
					{
						for(int j = 0; j < QuestManager.MAX_QUESTS; j++)
						{
					     if(character.name == QuestManager.instance.questTitle[j])
						   QuestManager.instance.dialogueTrack[j] = dialogueNumber;
					    }
					}
					// Stops after filling one slot.
					break;
				}
			}
			
			return 0f;
		}


		public override void Skip ()
		{
			Run ();
		}
	}

}
