/*
 * Asset pairing an audio parameter with the value to set it to.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New_Parameter_Value_Config", menuName = "Audio/Parameter Value Config")]
public class AudioParameterValueConfig : ScriptableObject
{
    public AudioParameterConfig parameterConfig;
    public float parameterValue;
}
