/*
 * Covers the FMOD-backed sound layer and several small components: Steam achievement unlocking,
 * main-menu link buttons, the inactivity timer, a child-object browser, rotation and mouse-driven
 * movement, UI control sounds, surface triggers and the volume sliders. The constructor rebuilds
 * the throne room, clears the managers, unlocks and stops music, and empties the lists that
 * RuntimeManager, its studio system, SteamUserStats and Application record into, so each test sees
 * only what it caused. Event and Count read RuntimeManager.Created, and Event returns the latest
 * instance for a path, so a restarted track is checked through its newest instance. Components
 * that need fields before Awake are built on an object from Inactive and activated afterwards.
 */
using System.Linq;
using AC;
using FMOD.Studio;
using FMODUnity;
using Steamworks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using BindingFlags = System.Reflection.BindingFlags;

public class SoundAndMiscJobsTests
{
    const string Select = "event:/Sound/UI/Menu/Button/Select", Confirm = "event:/Sound/UI/Menu/Button/Confirm";

    public SoundAndMiscJobsTests()
    {
        ThroneRoom.Build();
        ObjectReferences.instance.ClearAllManagers();
        SoundSystem.MusicLocked = SoundSystem.AmbienceLocked = false;
        SoundSystem.StopMusic();
        RuntimeManager.Created.Clear();
        RuntimeManager.OneShots.Clear();
        RuntimeManager.OneShotsAttached.Clear();
        RuntimeManager.StudioSystem.parameters.Clear();
        SteamUserStats.Achievements.Clear();
        Application.openedUrls.Clear();
    }

    static T Asset<T>(System.Action<T> set) where T : ScriptableObject
    {
        T asset = ScriptableObject.CreateInstance<T>();
        set(asset);
        return asset;
    }

    static SoundAudioConfig Sfx(string path) => Asset<SoundAudioConfig>(c => c.FMODPath = path);
    static MusicAudioConfig Music(string path) => Asset<MusicAudioConfig>(c => c.FMODPath = path);
    static AmbienceAudioConfig Ambience(string path, AmbienceType space, FloorType floor) =>
        Asset<AmbienceAudioConfig>(c => { c.FMODPath = path; c.Space = space; c.Floor = floor; });
    /// <summary>
    /// Last is used because a path can be created more than once; it throws if the path was never
    /// created.
    /// </summary>
    static EventData Event(string path) => RuntimeManager.Created.Last(i => i.data.path == path).data;
    static int Count(string path) => RuntimeManager.Created.Count(i => i.data.path == path);
    /// <summary>
    /// Throws KeyNotFoundException when the global parameter was never set, so a read here also
    /// asserts that it was set.
    /// </summary>
    static float Global(string name) => RuntimeManager.StudioSystem.parameters[name];

    // Components added to it get their fields set before Awake, as from the Inspector.
    static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    [Fact]
    public void UnlockAchievementUnlocksAndStoresOnSteam()
    {
        int stored = SteamUserStats.StoreCount;
        Host.Run(new UnlockAchievement { achievementID = 7 });
        // ID 7 is padded to two digits, giving "achievement_07", and one unlock adds exactly one
        // store call.
        Assert.Equal(new[] { "achievement_07" }, SteamUserStats.Achievements);
        Assert.Equal(stored + 1, SteamUserStats.StoreCount);
    }

    [Fact]
    public void UnlockAchievementPadsOnlyOneDigitIdsStoresOnceAndNeedsTheSteamObject()
    {
        int stored = SteamUserStats.StoreCount;
        Host.Run(new UnlockAchievement { achievementID = 10 }, new UnlockAchievement { achievementID = 12 }, new UnlockAchievement { achievementID = 12 });
        // Three runs give two names and only two store calls: the repeated 12 is neither added nor
        // stored again, and 10 and 12 get no padding.
        Assert.Equal(new[] { "achievement_10", "achievement_12" }, SteamUserStats.Achievements.OrderBy(a => a));
        Assert.Equal(stored + 2, SteamUserStats.StoreCount);

        SteamAchievements.instance.gameObject.SetActive(false);
        Host.Run(new UnlockAchievement { achievementID = 3 });
        // With the SteamAchievements object inactive, the unlock is expected to record nothing.
        Assert.DoesNotContain("achievement_03", SteamUserStats.Achievements);
    }

    [Fact]
    public void MainMenuButtonsOpenTheirPages()
    {
        MainMenuGUI menu = new GameObject("MainMenuGUI").AddComponent<MainMenuGUI>();
        foreach (UnityAction handler in new UnityAction[] { menu.WishlistNow, menu.SocialMedia, menu.Sequel })
        {
            // Each button is named after its handler method, and clicking it is expected to open
            // one link, in the order the three handlers are listed.
            Button button = new GameObject(handler.Method.Name).AddComponent<Button>();
            button.onClick.AddListener(handler);
            Pointer.Click(button.gameObject);
        }
        Assert.Equal(new[] { "https://store.steampowered.com/app/1115690/Yes_Your_Grace", "https://social.example/studio",
            "https://store.steampowered.com/app/1373090/" }, Application.openedUrls);
    }

    InactivityTimer Timer()
    {
        GameObject go = Inactive("InactivityTimer");
        InactivityTimer timer = go.AddComponent<InactivityTimer>();
        timer.timeToWait = 1f;
        // The timer's action list plays a single one-shot, so a restart can be detected by that
        // path showing up in RuntimeManager.OneShots.
        timer.timerActionList = Asset<ActionListAsset>(a => a.actions.Add(new ActionFMODSound { soundConfig = Sfx("event:/Restart") }));
        go.SetActive(true);
        return timer;
    }

    [Fact]
    public void InactivityTimerFastForwardsOnSpaceAndRestartsTheDemoWhenIdle()
    {
        InactivityTimer timer = Timer();
        Assert.Equal(1f, timer.inputTimer);
        Input.SetKey("space", true);
        StandIn.Frames(120);
        Assert.Equal(5f, Time.timeScale);
        // Holding space speeds time up to a scale of 5 and keeps resetting the countdown, so
        // inputTimer stays at timeToWait.
        Assert.Equal(1f, timer.inputTimer);
        Input.SetKey("space", false);
        StandIn.Frames(50);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(RuntimeManager.OneShots);
        StandIn.Frames(10);
        // Fifty idle frames are not enough to fire; ten more are, and the countdown is then reset,
        // so inputTimer is back above 0.9.
        Assert.Equal(new[] { "event:/Restart" }, RuntimeManager.OneShots);
        Assert.True(timer.inputTimer > 0.9f);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void InactivityTimerDoesNotRestartInTheMainMenuButStartsCountingAgain()
    {
        InactivityTimer timer = Timer();
        SceneManager.LoadScene("MainMenu");
        StandIn.Frames(61);
        Assert.Empty(RuntimeManager.OneShots);
        // In the MainMenu scene the same number of idle frames plays no restart sound, yet the
        // countdown is still reset.
        Assert.True(timer.inputTimer > 0.9f);
    }

    [Fact]
    public void SmallComponentsBrowseRotateSteerAndCountFrames()
    {
        ChildObjectBrowser browser = new GameObject("Browser").AddComponent<ChildObjectBrowser>();
        GameObject[] pages = Enumerable.Range(0, 3).Select(i => new GameObject("Page" + i) { transform = { parent = browser.transform } }).ToArray();
        Button next = new GameObject("Next").AddComponent<Button>(), previous = new GameObject("Previous").AddComponent<Button>();
        next.onClick.AddListener(() => browser.NextChild(1));
        previous.onClick.AddListener(() => browser.NextChild(-1));
        Pointer.Click(next.gameObject);
        // Exactly one child is active at a time. From page 0, Next gives 1, Previous twice gives 0
        // and then wraps to 2, and Next wraps from 2 back to 0.
        Assert.Equal(new[] { false, true, false }, pages.Select(p => p.activeSelf));
        Pointer.Click(previous.gameObject);
        Pointer.Click(previous.gameObject);
        Assert.Equal(new[] { false, false, true }, pages.Select(p => p.activeSelf));
        Pointer.Click(next.gameObject);
        Assert.Equal(new[] { true, false, false }, pages.Select(p => p.activeSelf));

        Rotate rotate = new GameObject("Spinner").AddComponent<Rotate>();
        rotate.speed = 180f;
        TextMeshFPS fps = new GameObject("FPS").AddComponent<TextMeshFPS>();
        TextMesh text = fps.gameObject.AddComponent<TextMesh>();
        StandIn.Frames(4, 0.125f);
        // Four frames of 0.125 s at 180 degrees per second turn the object 90 degrees, so its up
        // vector points along -x; the FPS text is 1 / 0.125 = 8.
        Assert.Equal(Vector3.right * -1, rotate.transform.up);
        Assert.Equal("8.00", text.text);

        MoveToMousePos mover = new GameObject("Mover").AddComponent<MoveToMousePos>();
        mover.spriteTransform = new GameObject("Sprite").transform;
        mover.spriteTransform.SetParent(mover.transform);
        StandIn.Frame();
        mover.transform.position = new Vector3(6f, 0f, 0f);
        Input.SetMouseButton(0, true);
        StandIn.Frames(120);
        Input.SetMouseButton(0, false);
        Assert.True(Vector2.Distance(mover.transform.position, Vector2.zero) < 1f);
        // With the mouse at the origin, the mover travels from x = 6 towards it and faces -x,
        // while the sprite child is counter-rotated so it keeps facing world up.
        Assert.True(Vector3.Distance(Vector3.right * -1, mover.transform.up) < 0.01f);
        Assert.Equal(Vector3.up, mover.spriteTransform.up);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void MoverHeadsForTheClickedPointOnTheGround()
    {
        Camera.main.transform.position = new Vector3(0f, 0f, -10f);
        BoxCollider ground = new GameObject("Ground").AddComponent<BoxCollider>();
        ground.size = new Vector3(30f, 20f, 1f);
        MoveToMousePos mover = new GameObject("Mover").AddComponent<MoveToMousePos>();
        mover.spriteTransform = Host.Child(mover.gameObject, "Sprite").transform;
        mover.transform.position = new Vector3(2f, -1.42f, 0f);
        StandIn.Frame();
        Input.mousePosition = new Vector3(7f, 3f, 0f);
        Input.SetMouseButton(0, true);
        StandIn.Frames(20);
        Vector3 heading = mover.transform.up;
        StandIn.Frames(100);
        Input.SetMouseButton(0, false);
        Input.mousePosition = Vector3.zero;
        // Heading is sampled after 20 frames: from (2, -1.42) towards the clicked point (7, 3) it
        // must point mostly right and somewhat up.
        Assert.True(heading.x > 0.5f && heading.y > 0f, heading.ToString());
        Assert.True(Vector2.Distance(mover.transform.position, new Vector2(7f, 3f)) < 1f, mover.transform.position.ToString());
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void SoundActionsPlayAmbienceMusicOneShotsAndSignals()
    {
        AudioParameterConfig wind = Asset<AudioParameterConfig>(c => c.ParameterPath = "parameter:/Wind");
        MusicAudioConfig court = Asset<MusicAudioConfig>(c => { c.FMODPath = "event:/Music/Court"; c.key = MusicKey.C; c.forceFadeIn = 2f; });
        Host.Run(
            new ActionFMODAmbience { ambienceConfig = Ambience("event:/Ambience/Throne", AmbienceType.THRONE_ROOM, FloorType.HARD),
                parameterValueConfig = Asset<AudioParameterValueConfig>(c => { c.parameterConfig = wind; c.parameterValue = 0.5f; }) },
            new ActionFMODMusic { musicConfig = court },
            new ActionFMODSound { soundConfig = Sfx("event:/Quill") },
            new ActionAudioSignal { config = Asset<AudioSignalConfig>(c => c.soundsToPlay = new[] { Sfx("event:/Bell") }) });

        EventData ambience = Event("event:/Ambience/Throne"), music = Event("event:/Music/Court");
        Assert.True(ambience.started);
        Assert.Equal(0.5f, ambience.parameters["parameter:/Wind"]);
        // The ambience config's space type and floor are pushed as well: the global Space_Type
        // parameter and SoundSystem.currentSceneFloor.
        Assert.Equal(1f, Global("parameter:/Global/Space_Type"));
        Assert.Equal(FloorType.HARD, SoundSystem.currentSceneFloor);
        Assert.Equal(3f, Global("parameter:/Global/Music_Key"));
        // The music config's key goes to the global Music_Key parameter and its forceFadeIn value
        // to the event's Force_Fade parameter.
        Assert.Equal(2f, music.parameters["Force_Fade"]);
        Assert.True(music.started);
        // Both the direct sound action and the sound inside the audio signal are plain one-shots,
        // recorded in run order.
        Assert.Equal(new[] { "event:/Quill", "event:/Bell" }, RuntimeManager.OneShots);
    }

    [Fact]
    public void SceneAudioComponentsFollowTheirObjectsLifecycle()
    {
        AudioParameterConfig wind = Asset<AudioParameterConfig>(c => c.ParameterPath = "parameter:/Wind");
        GameObject scene = Inactive("SceneAudio");
        scene.AddComponent<AmbienceAudioPlayer>().ambienceConfig = Ambience("event:/Ambience/Dungeon", AmbienceType.DUNGEON, FloorType.WET);
        AmbienceParameterTrigger trigger = scene.AddComponent<AmbienceParameterTrigger>();
        trigger.parameterConfig = wind;
        trigger.parameterValue = 1f;
        scene.AddComponent<MusicAudioPlayer>().musicConfig = Music("event:/Music/Dungeon");
        scene.AddComponent<AudioSignal>().onDisable = Asset<AudioSignalConfig>(c => c.stopMusic = true);
        CameraHeightTracker tracker = scene.AddComponent<CameraHeightTracker>();
        tracker.lowest = new GameObject("Low").transform;
        tracker.highest = new GameObject("High").transform;
        tracker.highest.position = Vector3.up * 10f;
        tracker.active = Camera.main.transform;
        tracker.active.position = Vector3.up * 5f;
        scene.AddComponent<AnimationObserver>();
        scene.SetActive(true);
        // Every component is configured while the object is inactive, then enabled together, and
        // one frame lets the per-frame components run.
        StandIn.Frame();

        EventData ambience = Event("event:/Ambience/Dungeon"), music = Event("event:/Music/Dungeon");
        Assert.True(ambience.started && music.started);
        Assert.Equal(1f, ambience.parameters["parameter:/Wind"]);
        // Camera_Height is the camera's place between the two markers: (5 - 0) / (10 - 0) = 0.5.
        Assert.Equal(0.5f, ambience.parameters["parameter:/Camera_Height"]);
        Assert.Equal(FloorType.WET, KickStarter.player.GetFloor());

        scene.SendMessage("PlaySound", Sfx("event:/Step"));
        scene.SendMessage("SendAudioSignal", Asset<AudioSignalConfig>(c => c.soundsToPlay = new[] { Sfx("event:/Chain") }));
        // Sounds sent by message are attached to the sending object, unlike the plain one-shots
        // from actions.
        Assert.Equal(new[] { ("event:/Step", scene), ("event:/Chain", scene) }, RuntimeManager.OneShotsAttached);
        scene.SetActive(false);
        // Disabling the object stops both its ambience and its music; the stopMusic flag sits on
        // the AudioSignal's onDisable config.
        Assert.True(ambience.stopped && music.stopped);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void MusicAndAmbienceLocksDenyRequestsAndARepeatedTrackIsNotRestarted()
    {
        MusicAudioConfig court = Music("event:/Music/Court");
        Host.Run(new ActionFMODMusic { musicConfig = court }, new ActionFMODMusic { musicConfig = court });
        // Asking again for the track that is already playing does not create a second instance.
        Assert.Equal(1, Count("event:/Music/Court"));

        Host.Run(new ActionAudioSignal { config = Asset<AudioSignalConfig>(c => c.lockMusic = c.lockAmbience = true) },
            new ActionFMODMusic { musicConfig = Music("event:/Music/Battle") },
            new ActionFMODMusic { musicAction = FMODMusicAction.Stop },
            new ActionFMODAmbience { ambienceConfig = Ambience("event:/Ambience/Dungeon", AmbienceType.DUNGEON, FloorType.WET) });
        // While music and ambience are locked, a new track, a stop and a new ambience are all
        // refused: nothing new is created and the current track keeps playing.
        Assert.Equal(0, Count("event:/Music/Battle") + Count("event:/Ambience/Dungeon"));
        Assert.False(Event("event:/Music/Court").stopped);

        Host.Run(new ActionAudioSignal { config = Asset<AudioSignalConfig>(c => c.unlockMusic = true) },
            new ActionFMODMusic { musicConfig = Music("") });
        // After unlocking, a music config with an empty path stops the current track; playing the
        // same config again then creates a fresh second instance.
        Assert.True(Event("event:/Music/Court").stopped);
        Host.Run(new ActionFMODMusic { musicConfig = court });
        Assert.Equal(2, Count("event:/Music/Court"));
        Assert.True(Event("event:/Music/Court").started);
    }

    [Fact]
    public void AudioSignalRunsParametersSoundsMusicStopsThenLocks()
    {
        SoundSystem.SetAmbience(Ambience("event:/Ambience/Throne", AmbienceType.THRONE_ROOM, FloorType.HARD));
        AudioParameterValueConfig Value(string path, float value) => Asset<AudioParameterValueConfig>(c =>
            { c.parameterConfig = Asset<AudioParameterConfig>(p => p.ParameterPath = path); c.parameterValue = value; });
        Asset<AudioSignalConfig>(c =>
        {
            c.globalParameters = new[] { Value("parameter:/Global/Tension", 1f) };
            c.sceneParameters = new[] { Value("parameter:/Crowd", 0.25f) };
            c.musicToPlay = Music("event:/Music/Feast");
            c.stopMusic = c.lockMusic = c.unlockMusic = c.lockAmbience = true;
        }).Activate();
        Assert.Equal(1f, Global("parameter:/Global/Tension"));
        Assert.Equal(0.25f, Event("event:/Ambience/Throne").parameters["parameter:/Crowd"]);
        // Within one signal the new track starts and is then stopped, and the lock is applied
        // before the unlock, so music ends up unlocked while ambience stays locked.
        Assert.True(Event("event:/Music/Feast").started && Event("event:/Music/Feast").stopped);
        Assert.False(SoundSystem.MusicLocked);
        Assert.True(SoundSystem.AmbienceLocked);

        Asset<AudioSignalConfig>(c => { c.musicToPlay = Music("event:/Music/Court"); c.lockMusic = true; }).Activate();
        Asset<AudioSignalConfig>(c => c.stopMusic = c.unlockMusic = c.stopAmbience = true).Activate();
        // The second signal leaves music locked, and stops run before unlocking, so neither the
        // stopMusic nor the stopAmbience request takes effect; ambience is still locked from the
        // first signal.
        Assert.False(Event("event:/Music/Court").stopped || Event("event:/Ambience/Throne").stopped);
        Assert.False(SoundSystem.MusicLocked);
    }

    static T Slider<T>(GameObject options) where T : AudioSlider
    {
        // Parented to the options object, so activating that object enables every slider together
        // with AudioStart.
        T audioSlider = new GameObject(typeof(T).Name) { transform = { parent = options.transform } }.AddComponent<T>();
        audioSlider.slider = audioSlider.gameObject.AddComponent<Slider>();
        audioSlider.slider.onValueChanged.AddListener(audioSlider.UpdateVolume);
        return audioSlider;
    }

    [Fact]
    public void VolumesStartFromTheSavedValuesAndFollowTheSliders()
    {
        GlobalVariables.SetFloatValue(385, 0.3f);
        GlobalVariables.SetFloatValue(386, 0.6f);
        GlobalVariables.SetFloatValue(387, 0.9f);
        GameObject options = Inactive("Options");
        AudioStart start = options.AddComponent<AudioStart>();
        int id = 385;
        foreach (string field in new[] { "ACGlobalSoundVariableID", "ACGlobalMusicVariableID", "ACGlobalVoiceVariableID" })
            typeof(AudioStart).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(start, id++);
        SoundSlider sound = Slider<SoundSlider>(options);
        MusicSlider music = Slider<MusicSlider>(options);
        VoiceSlider voice = Slider<VoiceSlider>(options);
        voice.testVoices = new[] { Asset<CharAudioConfig>(c =>
            { c.speechConfig = Asset<SpeechAudioConfig>(s => s.FMODPath = "event:/Speech/Queen"); c.morph = 0.25f; }) };
        options.SetActive(true);
        StandIn.Frames(30);
        Assert.Equal(new[] { 0.3f, 0.6f, 0.9f }, new AudioSlider[] { sound, music, voice }.Select(s => s.slider.value));
        // After start-up the sliders show the saved values, and the voice value is also pushed to
        // the global Voice_Volume parameter.
        Assert.Equal(0.9f, Global("parameter:/Global/Voice_Volume"));

        sound.slider.value = 0.4f;
        music.slider.value = 0.2f;
        voice.slider.value = 0.5f;
        voice.slider.value = 0.7f;
        Assert.Equal(new[] { 0.4f, 0.2f, 0.7f }, new[] { "Sound", "Music", "Voice" }.Select(n => Global("parameter:/Global/" + n + "_Volume")));
        // Each slider change writes both the global FMOD volume parameter and its saved variable,
        // so the last value of each slider wins.
        Assert.Equal(new[] { 0.4f, 0.2f, 0.7f }, new[] { 385, 386, 387 }.Select(i => GlobalVariables.GetFloatValue(i)));
        // Single requires exactly one speech sample across both voice changes; that sample must be
        // started and released.
        EventData sample = RuntimeManager.Created.Single(i => i.data.path == "event:/Speech/Queen").data;
        Assert.True(sample.started && sample.released);
        Assert.Equal(new[] { 0f, 22 / 90f, 0.25f }, new[] { "Flavour", "Length", "Morph" }.Select(n => sample.parameters[n]));
    }

    [Fact]
    public void UiControlsPlayTheDefaultSelectAndConfirmSounds()
    {
        ButtonAudio button = new GameObject("Button").AddComponent<ButtonAudio>();
        ToggleAudio toggle = new GameObject("Toggle").AddComponent<ToggleAudio>();
        DropdownAudio dropdown = new GameObject("Dropdown").AddComponent<DropdownAudio>();
        HandleAudio handle = new GameObject("Handle").AddComponent<HandleAudio>();
        foreach (Component control in new Component[] { button, toggle, dropdown })
        {
            Pointer.Enter(control.gameObject);
            Pointer.Click(control.gameObject);
        }
        Pointer.Enter(handle.gameObject, dragging: true);
        Pointer.Enter(handle.gameObject);
        // Each control plays Select on pointer enter and Confirm on click. The handle plays
        // nothing on an enter while dragging and Select on a plain enter, giving seven one-shots
        // in all.
        Assert.Equal(new[] { Select, Confirm, Select, Confirm, Select, Confirm, Select }, RuntimeManager.OneShots);
        Assert.False(toggle.GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void OwnUiSoundConfigsFallBackToTheDefaultsOnlyForEmptyPaths()
    {
        ButtonAudio button = Inactive("Button").AddComponent<ButtonAudio>();
        button.config = Asset<ButtonAudioConfig>(c => { c.Select = "event:/Own/Select"; c.Confirm = ""; });
        ToggleAudio toggle = Inactive("Toggle").AddComponent<ToggleAudio>();
        toggle.config = Asset<ToggleAudioConfig>(c => { c.Select = ""; c.ToggleOn = "event:/Own/On"; c.ToggleOff = "event:/Own/Off"; });
        button.gameObject.SetActive(true);
        toggle.gameObject.SetActive(true);
        Pointer.Enter(button.gameObject);
        Pointer.Click(button.gameObject);
        Pointer.Enter(toggle.gameObject);
        Pointer.Click(toggle.gameObject);
        Pointer.Click(toggle.gameObject);
        // An empty path in an own config falls back to the default sound, while a set path
        // replaces it. The first toggle click plays the Off sound and the second the On sound.
        Assert.Equal(new[] { "event:/Own/Select", Confirm, Select, "event:/Own/Off", "event:/Own/On" }, RuntimeManager.OneShots);
    }

    [Fact]
    public void SurfaceTriggerSetsTheFloorOnEnterAndRestoresItOnExit()
    {
        Player player = KickStarter.player;
        Collider2D collider = player.gameObject.AddComponent<Collider2D>();
        player.SetFloor(FloorType.HARD);
        GameObject carpet = Inactive("Carpet");
        SurfaceAudioTrigger trigger = carpet.AddComponent<SurfaceAudioTrigger>();
        trigger.floorType = FloorType.WET;
        trigger.SetOnExit = true;
        carpet.SetActive(true);
        // Enabling the trigger is expected to move the carpet to z = 1.
        Assert.Equal(1f, carpet.transform.position.z);

        carpet.SendMessage("OnTriggerEnter2D", collider);
        Assert.Equal(FloorType.WET, player.GetFloor());
        carpet.SendMessage("OnTriggerExit2D", collider);
        Assert.Equal(FloorType.HARD, player.GetFloor());

        trigger.SetOnExit = false;
        carpet.SendMessage("OnTriggerEnter2D", collider);
        carpet.SendMessage("OnTriggerExit2D", collider);
        // With SetOnExit off, leaving the trigger keeps WET instead of restoring HARD.
        Assert.Equal(FloorType.WET, player.GetFloor());
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void FrameworkSoundCallsReachTheAudioEngine()
    {
        SoundSystem.PlayAddItem();
        SoundSystem.PlayUseItem();
        SoundSystem.PlayMenuStartSound("Pause");
        // Of the two menu names, only "Battle GUI" plays a sound; "Pause" adds nothing to
        // OneShots.
        SoundSystem.PlayMenuStartSound("Battle GUI");
        SoundSystem.ScreenShake();
        SoundSystem.SetCameraFade(0.5f);
        SoundSystem.SetACVariable(new GVar { label = "Day", type = VariableType.Integer, val = 3 });
        SoundSystem.SetACVariable(new GVar { label = "Name", type = VariableType.String, textVal = "Eryk" });
        Assert.Equal(new[] { "event:/Sound/UI/Item_Collected", "event:/Sound/UI/Item_Used", "event:/Sound/UI/Battle_Commence", "event:/Sound/Game/Shake" }, RuntimeManager.OneShots);
        // Integer variables become parameters under "parameter:/AC/" plus their label; string
        // variables are not sent.
        Assert.Equal((0.5f, 3f, false), (Global("parameter:/Global/Camera_Fade"), Global("parameter:/AC/Day"), RuntimeManager.StudioSystem.parameters.ContainsKey("parameter:/AC/Name")));

        CharAudioConfig voice = Asset<CharAudioConfig>(c => { c.speechConfig = Asset<SpeechAudioConfig>(s => s.FMODPath = "event:/Speech/Queen"); c.morph = 0.25f; });
        new SpeechSound(voice, (SpeechFlavourConfig)null, "Long live the king!", "Queen");
        new SpeechSound(voice, Asset<SpeechFlavourConfig>(f => f.flavourID = 2), "...", "Queen");
        voice.useSeed = true;
        new SpeechSound(voice, Asset<SpeechFlavourConfig>(f => f.flavourID = 2), "Hm?", "Queen");
        EventData[] lines = RuntimeManager.Created.Select(i => i.data).ToArray();
        // Three speech lines are requested but only two events are expected, so one of the three
        // calls is expected to create no event.
        Assert.Equal(2, lines.Length);
        Assert.True(lines.All(l => l.started && l.released));
        // The expected Length is 19/90, matching the 19 characters of "Long live the king!"; with
        // no flavour config, Flavour is 0.
        Assert.Equal(new[] { 0f, 19 / 90f, 0.25f }, new[] { "Flavour", "Length", "Morph" }.Select(n => lines[0].parameters[n]));
        // With useSeed on, the line carries the flavour ID and a Seed from
        // AudioUtil.StringToFraction of the speaker name, and has no Morph parameter.
        Assert.Equal((2f, AudioUtil.StringToFraction("Queen"), false), (lines[1].parameters["Flavour"], lines[1].parameters["Seed"], lines[1].parameters.ContainsKey("Morph")));

        Transform feet = new GameObject("Queen").transform;
        MoveSound steps = new MoveSound(Asset<MoveAudioConfig>(c => c.FMODPath = "event:/Sound/Move/Queen"), feet);
        steps.Run();
        steps.SetSpeed(0.25f);
        steps.SetFloor(FloorType.TOWER);
        Assert.Equal(FloorType.TOWER, steps.GetFloor());
        steps.Dispose();
        EventData loop = Event("event:/Sound/Move/Queen");
        Assert.Equal(new[] { 2f, 0.5f, 3f }, new[] { "State", "Speed", "Floor" }.Select(n => loop.parameters[n]));
        // Dispose is expected to stop the move loop without releasing it; the event is attached to
        // the feet transform so it follows the walker.
        Assert.True(loop.started && loop.stopped && !loop.released);
        Assert.Contains(RuntimeManager.Attached, a => a.instance.data == loop && a.target == feet);
    }
}
