/*
 * Asset holding one FMOD event path for a sound effect.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New_Sound_Config", menuName = "Audio/Sound Config")]
public class SoundAudioConfig : ScriptableObject
{
    [FMODUnity.EventRef]
    public string FMODPath;
}
