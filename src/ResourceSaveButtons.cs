/*
 * Moves supplies between global integer 2 and a saved pool in global integer 294, one
 * panelRef.supplySaveCost step per click. It refreshes the WeeklyIncomePanel and plays the
 * supplies sound when a move happens.
 */
using UnityEngine;
using AC;

public class ResourceSaveButtons : MonoBehaviour
{
	public WeeklyIncomePanel panelRef;
	private int currentSupplies;
	private int currentSavedSupplies;
	private int currentAvailableSupplies;

	public void SaveSupplyAdd ()
	{
		currentSupplies = GlobalVariables.GetIntegerValue (2);
		// Affordability counts this week's income, so a step can take supplies below zero.
		// Example: supplies 3, weekly income 5, cost 6 gives 8 available, so supplies become -3.
		currentAvailableSupplies = GlobalVariables.GetIntegerValue (2) + WeeklyIncomeManager.instance.weeklySuppliesTotal;
		currentSavedSupplies = GlobalVariables.GetIntegerValue (294);

		// Adding stops once the saved value equals the goal. With saved 0, goal 10 and cost 5, two
		// clicks reach 10 and a third does nothing.
		if (currentAvailableSupplies >= panelRef.supplySaveCost && currentSavedSupplies != panelRef.suppliesGoal) {
			currentSavedSupplies = currentSavedSupplies + panelRef.supplySaveCost;
			GlobalVariables.SetIntegerValue (294, currentSavedSupplies);
			GlobalVariables.SetIntegerValue (2, currentSupplies - panelRef.supplySaveCost);
			panelRef.UpdateLabelTotal ();
			SoundSystem.PlayNotification ((int)NotificationPanel.NotificationType.Supplies, false, true);
		}
        panelRef.UpdateResourceSaving();
	}

	public void SaveSuppliesMinus ()
	{
		currentSupplies = GlobalVariables.GetIntegerValue (2);
		currentSavedSupplies = GlobalVariables.GetIntegerValue (294);

		// Only amounts saved after the panel's opening value can be withdrawn.
		if (currentSavedSupplies > panelRef.openingSavedSupplies) {
			GlobalVariables.SetIntegerValue (294, currentSavedSupplies - panelRef.supplySaveCost);
			GlobalVariables.SetIntegerValue (2, currentSupplies + panelRef.supplySaveCost);
			SoundSystem.PlayNotification ((int)NotificationPanel.NotificationType.Supplies, true, true);
		}

		panelRef.UpdateLabelTotal ();
        panelRef.UpdateResourceSaving();
	}
}
