/*
 * Action that unlocks a numbered achievement through the Steam achievements singleton, but only
 * when an active object named SteamAchievements is found.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class UnlockAchievement : Action
	{

		public int achievementID;

		public UnlockAchievement ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Custom;
			title = "Unlock Achievement";
			description = "Unlocks achievement.";
		}


		override public float Run () {

			// Unlocks achievements within the Steam scene

			GameObject steamAchievements = GameObject.Find ("SteamAchievements");

			if (steamAchievements != null && SteamAchievements.instance.gameObject.activeSelf == true) {
				// The ID is padded to two digits, so 7 becomes achievement_07 and 12 becomes
				// achievement_12.
				SteamAchievements.instance.UnlockSteamAchievement ("achievement_" + (achievementID < 10 ? "0" : "") +
																	achievementID.ToString ());
			}
			return 0f;
		}
		
		override public void Skip ()
		{
			Run ();
		}

	}

}
