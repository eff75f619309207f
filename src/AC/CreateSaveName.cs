/*
 * Builds a save label from a global integer and the local time, then logs it and stores it in
 * global string 361.
 */
using UnityEngine;


namespace AC
{
	[System.Serializable]
	public class CreateSaveName : Action {
	
	
		public CreateSaveName ()
		{
		this.isDisplayed = true;
		category = ActionCategory.Custom;
		title = "Create Save Name";
		description = "Will create a name for save system.";
		}
		

		override public float Run ()
		{
		// The format gives year/month/day, three spaces, then 24-hour hours:minutes; in .NET
		// format strings, "/" becomes the culture's date separator.
		string time = System.DateTime.UtcNow.ToLocalTime().ToString("yyyy/MM/dd   HH:mm");
		string day = GlobalVariables.GetIntegerValue(0).ToString();
		// The label is "#", the value named day, three spaces, then the time text.
		string saveName = "#" + day + "   " + time;
		
		Debug.Log (saveName);
		GlobalVariables.SetStringValue(361, saveName);
		
		return 0f;
		}
		
		override public void Skip ()
		{
		Run ();
		}

	}
}
