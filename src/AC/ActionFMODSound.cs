/*
 * Action that plays its SoundAudioConfig once through SoundSystem.PlayOneShot and does nothing
 * when no config is assigned.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class ActionFMODSound : Action
	{
		public SoundAudioConfig soundConfig;

		public ActionFMODSound()
		{
			this.isDisplayed = true;
			category = ActionCategory.Sound;
			title = "FMOD: Sound";
			description = "Play sound via FMOD";
		}


		public override float Run()
		{
			if (soundConfig != null)
			{
				SoundSystem.PlayOneShot (soundConfig);
			}

			return 0f;
		}
	}

}
