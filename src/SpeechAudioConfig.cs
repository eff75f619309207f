/*
 * Asset giving a speech sound path, either a fixed one or one picked from a set by a seed string.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New_Speech_Config", menuName = "Audio/Speech Config")]
public class SpeechAudioConfig : ScriptableObject
{
    public bool useRandomSet;

    [FMODUnity.EventRef]
    public string FMODPath;

    [FMODUnity.EventRef]
    public string[] RandomSet;

    public string GetPath(string seedString = "")
    {
        if (!useRandomSet)
            return FMODPath;

        // The seed's ASCII byte sum goes through sine, and its absolute value gives a fraction
        // from 0 to 1, so the same string always picks the same entry.
        float seedFraction = Mathf.Abs(AudioUtil.StringToFraction(seedString));

        // The clamp keeps a fraction of exactly 1 inside the array; an empty RandomSet clamps to
        // -1 and the access throws.
        int setIndex = Mathf.Clamp(Mathf.FloorToInt(RandomSet.Length * seedFraction), 0, RandomSet.Length - 1);

        return RandomSet[setIndex];
    }
}
