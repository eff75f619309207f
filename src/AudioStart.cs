/*
 * At Start, reads three float global variables, chosen by serialized IDs, into the sound system's
 * sound, music and voice volumes, so saved volume settings apply when the scene begins.
 */
using UnityEngine;
using AC;

public class AudioStart : MonoBehaviour
{
    [SerializeField] private int ACGlobalSoundVariableID;
    [SerializeField] private int ACGlobalMusicVariableID;
    [SerializeField] private int ACGlobalVoiceVariableID;

    void Start()
    {
        SoundSystem.SoundVolume = GlobalVariables.GetFloatValue(ACGlobalSoundVariableID);
        SoundSystem.MusicVolume = GlobalVariables.GetFloatValue(ACGlobalMusicVariableID);
        SoundSystem.VoiceVolume = GlobalVariables.GetFloatValue(ACGlobalVoiceVariableID);
    }
}
