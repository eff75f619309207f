/*
 * Gives a UI Dropdown a select sound on hover and a confirm sound on click. It uses its own config
 * or a default loaded once from Resources and cached statically.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Dropdown))]
public class DropdownAudio : MonoBehaviour, IPointerEnterHandler, IPointerClickHandler
{
    private static ButtonAudioConfig defaultButtonAudio; // non-unique buttons fall back on this
    public ButtonAudioConfig config;

    private static ButtonAudioConfig DefaultButtonAudio
    {
        get
        {
            if (defaultButtonAudio == null)
                defaultButtonAudio = Resources.Load<ButtonAudioConfig>("Audio/Default_Button_Config");

            return defaultButtonAudio;
        }
    }

    void Awake()
    {
        if (config == null)
            config = DefaultButtonAudio;
    }

    public void OnPointerEnter(PointerEventData data)
    {
        SoundSystem.PlayOneShot(config.GetSelect());
    }

    /// <summary>
    /// Confirm plays on any pointer click on the dropdown, not only when its selected value
    /// changes.
    /// </summary>
    public void OnPointerClick(PointerEventData data)
    {
        SoundSystem.PlayOneShot(config.GetConfirm());
    }
}
