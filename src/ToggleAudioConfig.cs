/*
 * Asset holding select, toggle-on and toggle-off FMOD event paths. Each path falls back to a fixed
 * default event when it is an empty string.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New_Toggle_Config", menuName = "Audio/Toggle Config")]
public class ToggleAudioConfig : ScriptableObject
{
    const string DefaultSelect = "event:/Sound/UI/Menu/Button/Select";
    const string DefaultToggleOn = "event:/Sound/UI/Menu/Button/Confirm";
    const string DefaultToggleOff = "event:/Sound/UI/Menu/Button/Confirm";

    [FMODUnity.EventRef]
    public string Select;
    [FMODUnity.EventRef]
    public string ToggleOn;
    [FMODUnity.EventRef]
    public string ToggleOff;

    public string GetSelect()
    {
        return GetString(Select, DefaultSelect);
    }

    /// <summary>
    /// Picks the on or off path from the new state; both defaults name the same confirm event.
    /// </summary>
    public string GetToggle(bool on)
    {
        if (on)
            return GetString(ToggleOn, DefaultToggleOn);

        return GetString(ToggleOff, DefaultToggleOff);
    }

    private string GetString(string uniqueSound, string defaultSound)
    {
        // A null path is not equal to string.Empty, so it is returned as null rather than replaced
        // by the default.
        if (uniqueSound == string.Empty)
            return defaultSound;

        return uniqueSound;
    }
}
