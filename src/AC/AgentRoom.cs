/*
 * Action that spawns a copy of the petitioner at the marker's position for each available agent
 * entry whose name equals the petitioner's name. Skip runs the same code.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AC
{
	[System.Serializable]
	public class AgentRoom : Action
	{
		
		public GameObject petitioner;
		public int constantID;
		public int parameterID = -1;
		public GameObject marker;
		
		public AgentRoom()
		{
			this.isDisplayed = true;
			category = ActionCategory.Character;
			title = "Agent Room";
			description = "Instantiates available agents in a room.";
		}
		
		
		override public void AssignValues (List<ActionParameter> parameters)
		{
			petitioner = AssignFile (parameters, parameterID, constantID, petitioner);
		}
		
		
		
		override public float Run()
		{

			for(int i = 0; i < AgentManager.MAX_AGENTS; i++)
			{ 
				// The name must match exactly, so a petitioner named with "(Clone)" matches
				// nothing, and several matching entries give several copies.
				if(petitioner.name == AgentManager.instance.agentName[i] && AgentManager.instance.isAvailable[i] == true)
				{
					GameObject agent;
					Vector3 pos = new Vector3(marker.transform.position.x, marker.transform.position.y, marker.transform.position.z);
					agent = GameObject.Instantiate(petitioner, pos, new Quaternion());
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
