/*
 * Fills the resolution dropdown from Screen.resolutions at start, selecting the entry whose size
 * matches the current resolution, and applies the starting states of the fullscreen and vsync
 * toggles. SetResolution takes a dropdown index and reads the same cached array, so the dropdown
 * options and the array must stay in the same order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOptions : MonoBehaviour
{
    Resolution[] resolutions;
    public Dropdown resolutionDropdown;
    public Toggle fullscreenToggle;
    public Toggle vSyncToggle;
    // Start is called before the first frame update

    void Start()
    {
        resolutions = Screen.resolutions;

      
        resolutionDropdown.ClearOptions();

        List<string> options = new List<string>();

        int currentResIndex = 0;
        for (int i = 0; i < resolutions.Length; i++)
        {

            string option = resolutions[i].width + " x " + resolutions[i].height + " @ " + resolutions[i].refreshRate.ToString() + "Hz";
            options.Add(option);

            // Refresh rate is ignored here, so when one size appears at several rates the last
            // matching index is selected.
            if (resolutions[i].width == Screen.currentResolution.width &&
                resolutions[i].height == Screen.currentResolution.height)
            {
                currentResIndex = i;
            }
        }

        resolutionDropdown.AddOptions(options);
        resolutionDropdown.value = currentResIndex;
        resolutionDropdown.RefreshShownValue();

        SetFullscreen(fullscreenToggle.isOn);
        SetVSync(vSyncToggle.isOn);
    }

    public void SetResolution(int resolutionIndex)
    {
        Resolution resolution = resolutions[resolutionIndex];
        // Keeps the current fullscreen mode and changes only the size.
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
    }

    public void SetFullscreen(bool isFullscreen)
    {
        Screen.fullScreen = isFullscreen;
    }

    public void SetVSync(bool isVsyncOn)
    {
        if (isVsyncOn)
        {
            // A vSyncCount of 1 waits for each vertical blank, and 0 turns vsync off.
            QualitySettings.vSyncCount = 1;
        }
        else
        {
            QualitySettings.vSyncCount = 0;
        }
    }
}
