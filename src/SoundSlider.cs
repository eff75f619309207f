/*
 * Binds an audio slider to the sound effects volume, reading and writing SoundSystem.SoundVolume.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundSlider : AudioSlider
{
    public override void UpdateSlider()
    {
        slider.value = SoundSystem.SoundVolume;
    }

    public override void UpdateVolume(float sliderVal)
    {
       SoundSystem.SoundVolume = sliderVal;
    }
}
