/*
 * Asset holding the FMOD event path used by movement sounds.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New_Move_Config", menuName = "Audio/Move Config")]
public class MoveAudioConfig : ScriptableObject
{
    [FMODUnity.EventRef]
    public string FMODPath;
}
