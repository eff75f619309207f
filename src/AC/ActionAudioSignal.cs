/*
 * Action that calls Activate with a null argument on its AudioSignalConfig, does nothing when no
 * config is assigned, and returns 0.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class ActionAudioSignal : Action
	{
		public AudioSignalConfig config;

		public ActionAudioSignal ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Sound;
			title = "Audio Signal";
			description = "Send a message to the sound system";
		}


		public override float Run ()
		{
			if (config != null)
			{
				config.Activate (null);
			}

			return 0f;
		}
	}

}
