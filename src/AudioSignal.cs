/*
 * Fires one signal config when this component is enabled and another when it is disabled; either
 * may be left empty.
 */
using UnityEngine;

public class AudioSignal : MonoBehaviour
{
    public AudioSignalConfig onEnable;
    public AudioSignalConfig onDisable;

    private void OnEnable()
    {
        if (onEnable != null)
            onEnable.Activate();
    }

    private void OnDisable()
    {
        if (onDisable != null)
            onDisable.Activate();
    }
}
