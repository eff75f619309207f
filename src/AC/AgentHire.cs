/*
 * Action that hires the agent whose name matches the petitioner, marks it hired and available, and
 * shows a hire notification for its type. AgentManager then rechecks its agent numbers. Skip runs
 * the same code.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AC
{
	[System.Serializable]
	public class AgentHire : Action
	{
		
		public GameObject petitioner;
		public int constantID;
		public int parameterID = -1;
		public int payRef;
		public int currentGold;
		
		public AgentHire()
		{
			this.isDisplayed = true;
			category = ActionCategory.Character;
			title = "Agent Hire";
			description = "This allows you to hire selected agent.";
		}
		
		
		override public void AssignValues (List<ActionParameter> parameters)
		{
			petitioner = AssignFile (parameters, parameterID, constantID, petitioner);
		}
		
		override public float Run()
		{
			currentGold = GlobalVariables.GetIntegerValue(1);
			
			Char tempChar = GameObject.FindGameObjectWithTag("Advisor").GetComponent<Char>();
			for(int i = 0; i < AgentManager.MAX_AGENTS; i++)
			{
				// A name matches with or without the "(Clone)" suffix, so "X(Clone)" matches
				// agentName "X". Only the first match is hired.
				if(petitioner.name == AgentManager.instance.agentName[i] + "(Clone)" || petitioner.name == AgentManager.instance.agentName[i])
				{
					AgentManager.instance.isHired[i] = true;
					AgentManager.instance.isAvailable[i] = true;
					// General, Witch and Hunter each have their own notification; an agent of any
					// other type is hired with none.
					if(AgentManager.instance.type[i] == AgentManager.AgentType.General)
					{
						GameObject.Find ("NotificationPanelCode").GetComponent <NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.GeneralHire, false);
					}
					else if(AgentManager.instance.type[i] == AgentManager.AgentType.Witch)
					{
						GameObject.Find ("NotificationPanelCode").GetComponent <NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.WitchHire, false);
					}
					else if(AgentManager.instance.type[i] == AgentManager.AgentType.Hunter)
					{
						GameObject.Find ("NotificationPanelCode").GetComponent <NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.HunterHire, false);
					}
					break;
				}
			}
			// This also runs when no agent matched.
			AgentManager.instance.CheckAgentNumbers();
			
			return 0f;
		}


		public override void Skip ()
		{
			Run ();
		}
	}

}
