using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;


/// <summary>
/// Handles toggleable boolean ojects, such as the option checkboxes
/// </summary>
[RequireComponent(typeof(Toggle))]
public class ToggleAudio : MonoBehaviour, IPointerEnterHandler
{
    /// <summary>
    /// Shared fallback config loaded once from Resources for toggles with none assigned.
    /// </summary>
    private static ToggleAudioConfig defaultToggleAudio;
    private static ToggleAudioConfig DefaultToggleAudio
    {
        get
        {
            if(defaultToggleAudio == null)
            {
                defaultToggleAudio = Resources.Load<ToggleAudioConfig>("Audio/Default_Toggle_Config");
            }
            return defaultToggleAudio;
        }
    }


    public ToggleAudioConfig config;

    /// <summary>
    /// Runs on awake
    /// </summary>
    void Awake()
    {
        // Fallback must be set here, before any listener or hover can read config.
        if(config == null)
        {
            config = DefaultToggleAudio;
        }

        //assign toggle audio to the attached toggle
        this.GetComponent<Toggle>().onValueChanged.AddListener(PlayToggleSound);
    }

    /// <summary>
    /// Hovering a toggle plays its select sound.
    /// </summary>
    public void OnPointerEnter(PointerEventData data)
    {
        SoundSystem.PlayOneShot(config.GetSelect());
    }

    /// <summary>
    /// The config supplies a separate sound for switching on and off.
    /// </summary>
    private void PlayToggleSound(bool on)
    {
        SoundSystem.PlayOneShot(config.GetToggle(on));
    }
}
