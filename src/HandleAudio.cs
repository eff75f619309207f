/*
 * Plays the config's select sound when the pointer enters this object, falling back to a shared
 * default config loaded from Resources on first use.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HandleAudio : MonoBehaviour, IPointerEnterHandler
{
    private static ButtonAudioConfig defaultButtonAudio;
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
        // Skipped while a drag is in progress, so passing over the object during a drag stays
        // silent.
        if (!data.dragging)
            SoundSystem.PlayOneShot(config.GetSelect());
    }
}
