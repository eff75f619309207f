/*
 * Action that plays or stops FMOD music through SoundSystem depending on musicAction. Play needs a
 * musicConfig and does nothing without one, Stop needs none, and any other value does nothing.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class ActionFMODMusic : Action
	{
		public FMODMusicAction musicAction;
		public MusicAudioConfig musicConfig;

		public ActionFMODMusic ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Sound;
			title = "FMOD: Music";
			description = "Play music via FMOD";
		}


		public override float Run ()
		{
			switch (musicAction)
			{
				case FMODMusicAction.Play:
					if (musicConfig != null)
					{
						SoundSystem.PlayMusic (musicConfig);
					}
					break;

				case FMODMusicAction.Stop:
					SoundSystem.StopMusic ();
					break;

				default:
					break;
			}

			return 0f;
		}
	}

}
