using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AC
{

	[System.Serializable]
	public class QueueWaiting : Action
	{
		
		// Declare variables below
		public GameObject petitioner;

		GameObject pigeon;

		public QueueWaiting ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Character;
			title = "Queue Waiting";
			description = "Checks through characters to see who is awaiting to queue up.";
		}


		override public float Run ()
		{

			// Flag 6 chooses between two paths: when unset, an existing queue is only rebuilt;
			// when set, the queue is cleared and refilled from the agent, lord and pending-quest
			// managers.
			if(!GlobalVariables.GetBooleanValue(6)) // If queue manager hasn't just been instantiated
			{

				QueueManager.instance.QueueReInstantiate();

				if(GlobalVariables.GetBooleanValue(21)) // If the advisor needs to continue to provide a tip (e.g. player has inserted a letter)
				{
					
					GameObject.FindGameObjectWithTag("Advisor").GetComponentInChildren<AdvisorTipGraphic>().tipGraphic.SetActive(true); // display the advice message again.

				}

				// A pigeon is placed back at its fixed spot when flag 18 is set and flag 16 is
				// not.
				if(GlobalVariables.GetBooleanValue(18) && !GlobalVariables.GetBooleanValue(16))
				{

					pigeon = ObjectReferences.instance.allCharacters["Pigeon"]; // get the relevant character from the character bank
				
					Quaternion rotation = new Quaternion();
					Vector3 position = new Vector3(-0.72f, 0.46f, 0);
					var pigeonInstance = GameObject.Instantiate(pigeon, position, rotation); // instantiate a pigeon back on the spot in its idle pose.
					pigeonInstance.GetComponentInChildren<Animator>().Play("Pigeon_Idle");	
					
				}
			}

			else if(GlobalVariables.GetBooleanValue(6)) // If the queue manager has just been instantiated, checks through for people who could join the queue.
			{

				// Clear queue manager
				for(int i=0; i<QueueManager.MAX_QUEUE_SLOTS; i++)
				{
					// Every slot is reset before any QueueUp call, so the managers below refill an
					// empty queue.
					QueueManager.instance.queueSlot[i] = false;
					QueueManager.instance.queueCharacter[i] = null;
					QueueManager.instance.queueCharacterInstance[i] = null;
					QueueManager.instance.dontInstantiate[i] = false;

					// The count, global integer 5 and the updater are reset on every pass; the net
					// result is zero.
					QueueManager.instance.queueCount = 0;
					GlobalVariables.SetIntegerValue(5, QueueManager.instance.queueCount);

					QueueManager.instance.queueUpdater = 0;

				}

				GameObject.FindGameObjectWithTag("Advisor").GetComponentInChildren<AdvisorTipGraphic>().tipGraphic.SetActive(false); // deactivate the advisor's message
				GlobalVariables.SetBooleanValue(21, false);  // store that the advisor is no longer needed to provide a tip

				// First we check the Agent Manager

				for(int j=0; j<AgentManager.MAX_AGENTS; j++)
				{
					// First we process the backIn
					if(AgentManager.instance.backIn[j] > 0)
					{
						// backIn counts down once per run, so a value of 3 brings an agent back on
						// the third run.
						AgentManager.instance.backIn[j]--;
					}
					// An agent queues only when hired, not available, not a pigeon and with backIn
					// at zero.
					if(AgentManager.instance.isHired[j] && !AgentManager.instance.isAvailable[j] && AgentManager.instance.backIn[j] == 0 && AgentManager.instance.type[j] != AgentManager.AgentType.Pigeon) // Pigeons aren't instatiated as petitioner; there's a poll Hire Yourself where one appears.
					{
						string petitionerName = AgentManager.instance.agentName[j];
						GameObject petitionerObject = ObjectReferences.instance.allCharacters[petitionerName];
						QueueManager.instance.QueueUp(petitionerObject, false);
					}
				}


				// Then, Lord Manager

				for(int k=0; k<LordManager.MAX_LORDS; k++)
				{

					if(LordManager.instance.isInvited[k])
					{
						string lordName = LordManager.instance.lordName[k];
						GameObject lordObject = ObjectReferences.instance.allCharacters[lordName];
						QueueManager.instance.QueueUp(lordObject, false);

						// Flag 397 is set for Lord Jovan here and cleared again in WalkAway.
						if(lordName == "Lord Jovan")
						{
							
							GlobalVariables.SetBooleanValue(397, true);
						}
					}

				}

				// Finally, Pending Quests Manager

				for(int l=0; l<PendingQuestsManager.MAX_PENDING_QUESTS; l++)
				{

					if(PendingQuestsManager.instance.characterSlot[l] != null)
					{

						// First we process the backIn
						if(PendingQuestsManager.instance.characterBackIn[l] > 0)
						{
							PendingQuestsManager.instance.characterBackIn[l]--;
						}

						// The slot is freed once its character queues, so each pending character
						// queues only once.
						if(PendingQuestsManager.instance.characterSlot[l] != null && PendingQuestsManager.instance.characterBackIn[l] == 0)
						{	
							GameObject petitionerObject = PendingQuestsManager.instance.characterSlot[l];
							QueueManager.instance.QueueUp(petitionerObject, false);
							PendingQuestsManager.instance.characterSlot[l] = null;
							PendingQuestsManager.instance.characterBackIn[l] = 0;
						}

					}

				}



			}

			return 0f;
		}
		
		override public void Skip ()
		{
			Run ();
		}

	}

}
