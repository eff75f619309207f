/*
 * Acts as a static audio front end over FMOD Studio, tied to Adventure Creator's global variables.
 * The volume properties store their values in AC global variables and mirror them into global FMOD
 * parameters. Music and ambience each keep one long-lived Sound instance that is stopped before
 * its replacement starts, and lock flags block both starting and stopping them. One-shot helpers
 * play UI, item, notification and shake events by path, and SetACVariable mirrors an AC variable
 * into an FMOD parameter named after its label.
 */
using AC;
using FMOD.Studio;
using FMODUnity;
using System;
using UnityEngine;
using UnityEngine.UI;

public static class SoundSystem
{
    // Paths to the volume parameters in your FMOD project
    const string SoundVolumeParameter = "parameter:/Global/Sound_Volume";
    const string MusicVolumeParameter = "parameter:/Global/Music_Volume";
    const string VoiceVolumeParameter = "parameter:/Global/Voice_Volume";

    // Change these to match the IDs of the corresponding sound volume settings in AC's global variables.
    const int ACGlobalSoundVariableID = 385;
    const int ACGlobalMusicVariableID = 386;
    const int ACGlobalVoiceVariableID = 387;

    /// <summary>
    /// The getter reads only the AC variable. The setter pushes the value to FMOD and then stores
    /// it, so FMOD hears about a volume only when it is set.
    /// </summary>
    public static float SoundVolume
    {
        get
        {
            return GlobalVariables.GetFloatValue(ACGlobalSoundVariableID, true);
        }
        set
        {
            RuntimeManager.StudioSystem.setParameterByName(SoundVolumeParameter, value);
            GlobalVariables.SetFloatValue(ACGlobalSoundVariableID, value, true);
        }
    }

    public static float MusicVolume
    {
        get
        {
            return GlobalVariables.GetFloatValue(ACGlobalMusicVariableID, true);
        }
        set
        {
            RuntimeManager.StudioSystem.setParameterByName(MusicVolumeParameter, value);
            GlobalVariables.SetFloatValue(ACGlobalMusicVariableID, value, true);
        }
    }

    public static float VoiceVolume
    {
        get
        {
            return GlobalVariables.GetFloatValue(ACGlobalVoiceVariableID, true);
        }
        set
        {
            RuntimeManager.StudioSystem.setParameterByName(VoiceVolumeParameter, value);
            GlobalVariables.SetFloatValue(ACGlobalVoiceVariableID, value, true);
        }
    }

    /// <summary>
    /// CameraFade is a constant declared further down in this class.
    /// </summary>
    public static void SetCameraFade(float fadeAmount)
    {
        RuntimeManager.StudioSystem.setParameterByName(CameraFade, fadeAmount);
    }

    public static void SetGlobalParameter(AudioParameterValueConfig parameterValueConfig)
    {
        RuntimeManager.StudioSystem.setParameterByName(parameterValueConfig.parameterConfig.ParameterPath, parameterValueConfig.parameterValue);
    }

    const string MusicKeyParameter = "parameter:/Global/Music_Key";
    const string SpaceTypeParameter = "parameter:/Global/Space_Type";

    static Sound _ambience;
    static Sound _music;

    /// <summary>
    /// Holds the path of the music that is playing. An empty string means no music.
    /// </summary>
    static string CurrentMusic = string.Empty;

    public static FloorType currentSceneFloor;

    /// <summary>
    /// Asking for the music already playing keeps it running without a restart. A new path stops
    /// the old music, sets the global key parameter, then creates and starts the new instance with
    /// its force-fade value.
    /// </summary>
    public static void PlayMusic(MusicAudioConfig config)
    {
        if (MusicLocked)
        {
            Log("Music is locked; music request denied");
            return;
        }

        if (config.FMODPath == string.Empty)
        {
            StopMusic();
            return;
        }

        if (config.FMODPath != CurrentMusic)
        {
            StopMusic();
            RuntimeManager.StudioSystem.setParameterByName(MusicKeyParameter, (float)config.key);
            _music = new Sound(config.FMODPath);
            _music.SetParameter(ForceFadeParam, config.forceFadeIn);
            _music.Start();
        }

        CurrentMusic = config.FMODPath;
    }

    /// <summary>
    /// Also blocked by MusicLocked. Clearing CurrentMusic makes the next PlayMusic with the same
    /// path start it again.
    /// </summary>
    public static void StopMusic()
    {
        if (MusicLocked)
        {
            
            Log("Music is locked; music request denied");
            return;
        }

        if (_music != null)
        {
            _music.Stop();
        }
        CurrentMusic = string.Empty;
    }

    public static void PlayOneShot(string fmodPath)
    {
        RuntimeManager.PlayOneShot(fmodPath);
    }

    public static void PlayOneShot(SoundAudioConfig soundConfig)
    {
        PlayOneShot(soundConfig.FMODPath);
    }

    public static void PlayOneShot(SoundAudioConfig soundConfig, GameObject source)
    {
        RuntimeManager.PlayOneShotAttached(soundConfig.FMODPath, source);
    }

    const string NotificationEvent = "event:/Sound/UI/Notification";
    const string NotificationSmallEvent = "event:/Sound/UI/Notification_Small";
    const string NotificationTypeParameter = "parameter:/Type";
    const string NotificationIsPositiveParameter = "parameter:/Positive";

    const string BattleStart = "event:/Sound/UI/Battle_Commence";


    /// <summary>
    /// small picks the smaller event. Type and positive go in as parameters, so positive true sends
    /// 1 and false sends 0.
    /// </summary>
    public static void PlayNotification(int notificationType, bool positive, bool small = false)
    {
        string eventName = small ? NotificationSmallEvent : NotificationEvent;
        Sound notification = new Sound(eventName);
        notification.SetParameter(NotificationTypeParameter, notificationType);
        notification.SetParameter(NotificationIsPositiveParameter, positive ? 1 : 0);
        notification.PlayOneShot();
    }

    const string ItemAddEvent = "event:/Sound/UI/Item_Collected";
    const string ItemUseEvent = "event:/Sound/UI/Item_Used";


    public static void PlayAddItem()
    {
        PlayOneShot(ItemAddEvent);
    }

    public static void PlayUseItem()
    {
        PlayOneShot(ItemUseEvent);
    }

    /// <summary>
    /// Only the menu named "Battle GUI" has a start sound. Other names do nothing.
    /// </summary>
    public static void PlayMenuStartSound(string menuName)
    {
        if (menuName == "Battle GUI")
        {
            PlayOneShot(BattleStart);
        }
    }

    const string CameraHeightParameter = "parameter:/Camera_Height";
    const string CameraFade = "parameter:/Global/Camera_Fade";

    const string ScreenShakeEvent = "event:/Sound/Game/Shake";

    /// <summary>
    /// Unlike music, ambience always restarts, even for the same path, and the floor type is
    /// recorded for later use.
    /// </summary>
    public static void SetAmbience(AmbienceAudioConfig config)
    {
        if (AmbienceLocked)
        {
            Log("Ambience is locked; ambience request denied");
            return;
        }

        StopAmbience();
        _ambience = new Sound(config.FMODPath);
        _ambience.Start();
        RuntimeManager.StudioSystem.setParameterByName(SpaceTypeParameter, (float)config.Space);
        currentSceneFloor = config.Floor;
    }

    public static void SetAmbienceParameter(AudioParameterValueConfig parameterValueConfig)
    {
        SetAmbienceParameter(parameterValueConfig.parameterConfig, parameterValueConfig.parameterValue);
    }

    /// <summary>
    /// Acts on the current ambience instance, so SetAmbience must have run first.
    /// </summary>
    public static void SetAmbienceParameter(AudioParameterConfig parameterConfig, float parameterValue)
    {
        _ambience.SetParameter(parameterConfig.ParameterPath, parameterValue);
    }

    public static void SetCameraHeight(float height)
    {
        _ambience.SetParameter(CameraHeightParameter, height);
    }

    public static void StopAmbience()
    {
        if (AmbienceLocked)
        {
            Log("Ambience is locked; ambience request denied");
            return;
        }

        if (_ambience != null)
        {
            _ambience.Stop();
        }
    }

    public static void ScreenShake()
    {
        PlayOneShot(ScreenShakeEvent);
    }

    /// <summary>
    /// An AC variable's label is appended to this prefix. For example, a label Danger targets
    /// "parameter:/AC/Danger".
    /// </summary>
    private static readonly string GlobalParamParentPath = "parameter:/AC/";
    private static readonly string ForceFadeParam = "Force_Fade";

    /// <summary>
    /// While set, both the start and the stop requests for that channel are refused.
    /// </summary>
    public static bool MusicLocked;
    public static bool AmbienceLocked;

    /// <summary>
    /// Integer, popup and boolean variables send their integer value, and float variables send
    /// floatVal. Any other type is skipped without touching FMOD.
    /// </summary>
    public static void SetACVariable(AC.GVar gVar)
    {
        var value = 0.0f;
        switch(gVar.type)
        {
            case VariableType.Integer:
            case VariableType.PopUp:
            case VariableType.Boolean:
                value = gVar.val;
                break;
            case VariableType.Float:
                value = gVar.floatVal;
                break;
            default:
                return;
        }

        RuntimeManager.StudioSystem.setParameterByName(GlobalParamParentPath + gVar.label, value);
    }

    public static void Log(string message)
    {
    }
}
