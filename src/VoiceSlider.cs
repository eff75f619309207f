/*
 * Binds an audio slider to voice volume and plays a random test voice line as feedback, at most
 * once every 0.4 seconds.
 */
using UnityEngine;

public class VoiceSlider : AudioSlider
{
    public CharAudioConfig[] testVoices;

    float timeOfLastSound;

    bool playedOnce = false;

    public override void UpdateSlider()
    {
        slider.value = SoundSystem.VoiceVolume;
    }

    public override void UpdateVolume(float sliderVal)
    {

        // The first call is ignored entirely: it neither stores the volume nor plays a sample.
        if(!playedOnce)
        {
            playedOnce = true;
            return;
        }

        SoundSystem.VoiceVolume = sliderVal;
        if (Time.time - timeOfLastSound > .4f)
        {
            // Any entry in testVoices can be picked, and flavour 0 is used.
            new SpeechSound(testVoices[Random.Range(0, testVoices.Length)], 0, "Message of this length");
            timeOfLastSound = Time.time;
        }

    }
}
