using UnityEngine;
using AC;

public class AmbienceAudioPlayer : MonoBehaviour
{
    public AmbienceAudioConfig ambienceConfig;

    /// <summary>
    /// The ambience starts when this object is enabled and stops when it is disabled.
    /// </summary>
    void OnEnable()
    {
        if (ambienceConfig != null)
            SoundSystem.SetAmbience(ambienceConfig);
    }

	/// <summary>
	/// Start runs after OnEnable, so every character gets the floor that the ambience has just set.
	/// </summary>
	void Start()
    {
        // At Start() each scene bit has a chance to update its floor

        Char[] allChars = FindObjectsOfType<Char>();
        foreach (Char sceneChar in allChars)
            sceneChar.SetFloor(SoundSystem.currentSceneFloor);
    }

    void OnDisable()
    {
        SoundSystem.StopAmbience();
    }
}
