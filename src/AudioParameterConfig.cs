/*
 * Asset naming one audio parameter by its path string.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New_Parameter_Config", menuName = "Audio/Parameter Config")]
public class AudioParameterConfig : ScriptableObject
{
    public string ParameterPath;
}
