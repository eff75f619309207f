/*
 * Asset pairing an FMOD ambience event path with a space type and a floor type.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New_Ambience_Config", menuName = "Audio/Ambience Config")]
public class AmbienceAudioConfig : ScriptableObject
{
    [FMODUnity.EventRef]
    public string FMODPath;

    public AmbienceType Space;
    public FloorType Floor;
}
