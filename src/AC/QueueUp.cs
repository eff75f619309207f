/*
 * Adds the character to the throne room queue through QueueManager and, for five specific names,
 * sets a global boolean true. AssignValues resolves petitioner from constantID alone. Nothing here
 * clears those booleans.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace AC
{
	[System.Serializable]
	public class QueueUp : Action
	{
		
		public GameObject petitioner;
		public int constantID = 0;
		public bool dontInstantiate;
		
		public QueueUp ()
		{
		this.isDisplayed = true;
		category = ActionCategory.Character;
		title = "Queue Up";
		description = "This person will queue up in the Throne Room.";
		}
		
		override public void AssignValues ()
		{
		petitioner = AssignFile (constantID, petitioner);
		}
		
		override public float Run () 
		{
		// dontInstantiate is passed through unchanged to QueueManager.QueueUp.
		QueueManager.instance.QueueUp(petitioner, dontInstantiate); //Instantiate
		
		//For serf dialogue
		if (petitioner.name == "Aurelea")
			{
			GlobalVariables.SetBooleanValue(356, true);
			}
		else if (petitioner.name == "Lorsulia")
			{
			GlobalVariables.SetBooleanValue(357, true);
			}
		else if (petitioner.name == "Asalia")
			{
			GlobalVariables.SetBooleanValue(358, true);
			}
		else if (petitioner.name == "Cedani")
			{
			GlobalVariables.SetBooleanValue(359, true);
			}
		else if (petitioner.name == "Lord Jovan" || petitioner.name == "Lord Jovan(Clone)")
			{
			GlobalVariables.SetBooleanValue(397, true);
			}
		
		
		return 0f;
		}
		
		override public void Skip ()
		{
			Run ();
		}
	}
}
