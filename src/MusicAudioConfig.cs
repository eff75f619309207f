/*
 * Asset for a music track: an FMOD event path, a MusicKey, and a forced fade-in between 0 and 10.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New_Music_Config", menuName = "Audio/Music Config")]
public class MusicAudioConfig : ScriptableObject
{
    [FMODUnity.EventRef]
    public string FMODPath;
    public MusicKey key;
    [Range(0.0f, 10.0f)]
    public float forceFadeIn;
}
