/*
 * Asset bundling a set of sound-system changes that Activate applies in a fixed order: global
 * parameters, ambience parameters, one-shot sounds, music, stops, then lock flags.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New_Signal_Config", menuName = "Audio/Signal Config")]
public class AudioSignalConfig : ScriptableObject
{
    public AudioParameterValueConfig[] globalParameters;
    public AudioParameterValueConfig[] sceneParameters;

    public SoundAudioConfig[] soundsToPlay;

    public MusicAudioConfig musicToPlay;

    public bool stopAmbience;
    public bool stopMusic;

    public bool lockMusic;
    public bool unlockMusic;
    public bool lockAmbience;
    public bool unlockAmbience;

    public void Activate(GameObject source = null)
    {
        // Each array is checked for null, so any list may be left unset.
        if (globalParameters != null)
            foreach (var globalParameter in globalParameters)
                SoundSystem.SetGlobalParameter(globalParameter);

        if (sceneParameters != null)
            foreach (var sceneParameter in sceneParameters)
                SoundSystem.SetAmbienceParameter(sceneParameter);

        if (soundsToPlay != null)
            foreach (var sound in soundsToPlay)
            {
                // With a source, each one-shot plays from that object; without one, the
                // source-less overload is used.
                if (source == null)
                    SoundSystem.PlayOneShot(sound);
                else
                    SoundSystem.PlayOneShot(sound, source);
            }

        if (musicToPlay != null)
            SoundSystem.PlayMusic(musicToPlay);

        // The stops are called after PlayMusic, so when musicToPlay and stopMusic are both set,
        // the stop request comes last.
        if (stopAmbience)
            SoundSystem.StopAmbience();

        if (stopMusic)
            SoundSystem.StopMusic();

        if (lockMusic)
            SoundSystem.MusicLocked = true;

        // Unlock is assigned after lock, so if both flags are set the music ends up unlocked;
        // ambience follows the same rule.
        if (unlockMusic)
            SoundSystem.MusicLocked = false;

        if (lockAmbience)
            SoundSystem.AmbienceLocked = true;

        if (unlockAmbience)
            SoundSystem.AmbienceLocked = false;
    }
}
