/*
 * Base slider component that syncs once at Start; subclasses override UpdateSlider and
 * UpdateVolume, which do nothing here.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioSlider : MonoBehaviour
{
    public Slider slider;

    void Start()
    {
        UpdateSlider();
    }

    public virtual void UpdateSlider()
    {
    }

    public virtual void UpdateVolume(float sliderVal)
    {
    }
}
