/*
 * Sets a tax rate from the integer in global 4 and, if requested, adds it to gold and supplies.
 * The rate is written to both global 65 and global 66. Each enabled resource is then raised by
 * that rate, its change is mirrored into global 8 or 9, and a notification is shown.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class CalculateTax : Action
	{
		
		public bool calculateGold;
		public bool calculateSupplies;
		
		
		public CalculateTax ()
		{
		this.isDisplayed = true;
		category = ActionCategory.Variable;
		title = "Calculate Tax"; 
		description = "Calcualte Tax based on content.";
		}
	
		override public float Run ()
	
		{
		
		int currentContent = GlobalVariables.GetIntegerValue(4);
		// The brackets cover every integer: below 10 gives 1 (negatives included), 10 to 24 gives
		// 3, and 25 and above gives 5. For example, 12 yields 3.
		if (currentContent < 10)
			{
			GlobalVariables.SetIntegerValue(65, 1);
			GlobalVariables.SetIntegerValue(66, 1);
			}
		else if (currentContent >= 10 && currentContent < 25)
			{

			GlobalVariables.SetIntegerValue(65, 3);
			GlobalVariables.SetIntegerValue(66, 3);
			}
		else if (currentContent >= 25)
			{
			GlobalVariables.SetIntegerValue(65, 5);
			GlobalVariables.SetIntegerValue(66, 5);
			}
			
	//NOTIFICATION PANEL	
	//GOLD
	if (calculateGold)
		{
		// Example: with global 1 at 40 and a rate of 3, global 1 becomes 43 and global 8 receives
		// 3 for the notification.
		int newValue = GlobalVariables.GetIntegerValue(1) + GlobalVariables.GetIntegerValue(65);
		GlobalVariables.SetIntegerValue(1, newValue);
		GlobalVariables.SetIntegerValue(8, GlobalVariables.GetIntegerValue(65));
		
		GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.Gold, true);
		}
		
    //SUPPLIES
	if (calculateSupplies)
		{
		// Same step for supplies: global 2 is raised and global 9 holds the amount added.
		int newValue = GlobalVariables.GetIntegerValue(2) + GlobalVariables.GetIntegerValue(66);
		GlobalVariables.SetIntegerValue(2, newValue);
		GlobalVariables.SetIntegerValue(9, GlobalVariables.GetIntegerValue(66));
		
		GameObject.Find("NotificationPanelCode").GetComponent<NotificationPanel>().ShowNotification (NotificationPanel.NotificationType.Supplies, true);
		}
		
		return 0f;
		}
		
		override public void Skip ()
		{
			Run ();
		}
	}
}
