/*
 * Asset tying a flavour ID to an optional speech config that overrides the usual speech sound.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SFC_", menuName = "Audio/Flavour Config")]
public class SpeechFlavourConfig : ScriptableObject
{
    public int flavourID;

    [Tooltip("Select a specific speech config if you want a specific sound at this point")]
    public SpeechAudioConfig speechOverride;
}
