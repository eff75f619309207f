/*
 * Deletes save slots 0 through 54 by calling SaveSystem.DeleteSave on each index in turn.
 */
using UnityEngine;


namespace AC
{
	[System.Serializable]
	public class DeleteAllSaves : Action {
	
	
		public DeleteAllSaves ()
		{
		this.isDisplayed = true;
		category = ActionCategory.Custom;
		title = "Delete All Saves";
		description = "Deletes all player save data.";
		}
		

		override public float Run ()
		{
		int saveNumbers = SaveSystem.GetNumSlots();
			
			for (int i = 0; i < 55; i++)
			{
				 SaveSystem.DeleteSave(i);
			}
		return 0f;
		}
		
		override public void Skip ()
		{
		Run ();
		}

	}
}
