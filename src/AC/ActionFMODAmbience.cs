/*
 * Action that forwards its configs to SoundSystem: it sets the ambience if ambienceConfig is
 * assigned, then applies the preset parameterValueConfig, then sets parameterConfig to the literal
 * parameterValue. Each step is skipped when its config is null, and all three can run in one call.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class ActionFMODAmbience : Action
	{
		public AmbienceAudioConfig ambienceConfig;
		public AudioParameterConfig parameterConfig;
		public float parameterValue;
		public AudioParameterValueConfig parameterValueConfig;

		public ActionFMODAmbience ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Sound;
			title = "FMOD: Ambience";
			description = "Play ambience and/or set ambience parameters via FMOD";
		}


		public override float Run ()
		{
			if (ambienceConfig != null)
			{
				SoundSystem.SetAmbience (ambienceConfig);
			}

			if (parameterValueConfig != null)
			{
				SoundSystem.SetAmbienceParameter (parameterValueConfig);
			}

			if (parameterConfig != null)
			{
				SoundSystem.SetAmbienceParameter (parameterConfig, parameterValue);
			}

			return 0f;
		}
	}

}
