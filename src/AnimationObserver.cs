/*
 * Forwards sound and audio-signal requests to the sound system, passing this game object as their
 * source.
 */
using UnityEngine;

public class AnimationObserver : MonoBehaviour
{
    public void PlaySound(SoundAudioConfig soundConfig)
    {
        SoundSystem.PlayOneShot(soundConfig, gameObject);
    }

    public void SendAudioSignal(AudioSignalConfig audioSignalConfig)
    {
        audioSignalConfig.Activate(gameObject);
    }
}
