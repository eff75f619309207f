/*
 * Each time this component is enabled, it pushes the configured ambience parameter value to the
 * sound system.
 */
using UnityEngine;
using AC;

public class AmbienceParameterTrigger : MonoBehaviour
{
    public AudioParameterConfig parameterConfig;
    public float parameterValue;

    void OnEnable()
    {
        SoundSystem.SetAmbienceParameter(parameterConfig, parameterValue);
    }
}
