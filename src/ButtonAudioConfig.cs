/*
 * Asset holding select and confirm FMOD event paths for UI sounds, with fixed default events used
 * in place of empty paths.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New_Button_Config", menuName = "Audio/Button Config")]
public class ButtonAudioConfig : ScriptableObject
{
    const string DefaultSelect = "event:/Sound/UI/Menu/Button/Select";
    const string DefaultConfirm = "event:/Sound/UI/Menu/Button/Confirm";

    [FMODUnity.EventRef]
    public string Select;
    [FMODUnity.EventRef]
    public string Confirm;

    public string GetSelect()
    {
        return GetString(Select, DefaultSelect);
    }

    public string GetConfirm()
    {
        return GetString(Confirm, DefaultConfirm);
    }

    private string GetString(string uniqueSound, string defaultSound)
    {
        // Only an exact empty string falls back to the default; a null path is not equal to
        // string.Empty, so it is returned as null.
        if (uniqueSound == string.Empty)
            return defaultSound;

        return uniqueSound;
    }
}
