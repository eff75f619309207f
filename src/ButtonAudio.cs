/*
 * Gives a UI Button its sounds: hovering plays the select event and clicking plays the confirm
 * event. Both come from the button's own config or from a shared default.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Button))]
public class ButtonAudio : MonoBehaviour, IPointerEnterHandler
{
    private static ButtonAudioConfig defaultButtonAudio; // non-unique buttons fall back on this
    public ButtonAudioConfig config;

    private static ButtonAudioConfig DefaultButtonAudio
    {
        get
        {
            // The default is loaded from Resources on first use and cached in the static field, so
            // every button without its own config shares it.
            if (defaultButtonAudio == null)
                defaultButtonAudio = Resources.Load<ButtonAudioConfig>("Audio/Default_Button_Config");

            return defaultButtonAudio;
        }
    }

    void Awake()
    {
        if (config == null)
            config = DefaultButtonAudio;

        // Add click listener
        GetComponent<Button>().onClick.AddListener(PlaySound);
    }

    public void OnPointerEnter(PointerEventData data)
    {
        SoundSystem.PlayOneShot(config.GetSelect());
    }

    private void PlaySound()
    {
        SoundSystem.PlayOneShot(config.GetConfirm());
    }
}
