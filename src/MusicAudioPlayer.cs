/*
 * Asks the sound system to play its music config each time it is enabled.
 */
using UnityEngine;

public class MusicAudioPlayer : MonoBehaviour
{
    public MusicAudioConfig musicConfig;

    void OnEnable()
    {
        if (musicConfig != null)
            SoundSystem.PlayMusic(musicConfig);
    }
}
