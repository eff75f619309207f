/*
 * Slider that shows the sound system's music volume at Start and writes slider changes back to it.
 */
using UnityEngine;

public class MusicSlider : AudioSlider
{
    public override void UpdateSlider()
    {
        slider.value = SoundSystem.MusicVolume;
    }

    public override void UpdateVolume(float sliderVal)
    {
        SoundSystem.MusicVolume = sliderVal;
    }    
}
