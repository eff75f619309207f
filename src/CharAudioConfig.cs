/*
 * Asset grouping a character's movement and speech sound configs with a morph value from -1 to 1.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New_Char_Audio_Config", menuName = "Audio/Char Config")]
public class CharAudioConfig : ScriptableObject
{
    [Header("MOVEMENT")]
    public MoveAudioConfig moveConfig;

    [Header("SPEECH")]
    public SpeechAudioConfig speechConfig;

    [Tooltip("If true, morph does nothing")]
    public bool useSeed;
    [Range(-1.0f, 1.0f)]
    public float morph;
}
