/*
 * Action that marks one upgrade as unlocked in the weekly income manager; Skip does the same.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class UnlockUpgrade : Action
	{
		// Declare variables below
		public int upgradeToUnlock;

		public UnlockUpgrade ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Document;
			title = "Unlock Upgrade";
			description = "Unlocks upgrade based on the array number in Weekly Income Manager";
		}


		override public float Run () {

            // upgradeToUnlock must be a valid index into isUnlocked, or this access throws.
            WeeklyIncomeManager.instance.isUnlocked[upgradeToUnlock] = true;

			return 0f;
		}
		
		override public void Skip ()
		{
			Run();
		}

	}

}
