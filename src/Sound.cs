/// <summary>
/// Thin wrapper over one FMOD Studio event instance created at construction and optionally attached
/// to a transform. It exposes start, stop with fade-out, release, and parameter access by name.
/// </summary>
public class Sound
{
    FMOD.Studio.EventInstance _fmodEvent;

    public Sound(string eventString)
    {
        CreateInstance(eventString);
    }

    public Sound(string eventString, UnityEngine.Transform source)
    {
        CreateInstance(eventString);
        Attach(source);
    }

    void CreateInstance(string eventString)
    {
        _fmodEvent = FMODUnity.RuntimeManager.CreateInstance(eventString);
    }

    void Attach(UnityEngine.Transform source)
    {
        FMODUnity.RuntimeManager.AttachInstanceToGameObject(_fmodEvent, source);
    }

    /// <summary>
    /// Starts the event and then releases it at once; FMOD frees the instance once it stops, so
    /// this object should not be used afterwards.
    /// </summary>
    public void PlayOneShot()
    {
        Start();
        Release();
    }

    public void Start()
    {
        _fmodEvent.start();
    }

    public void SetParameter(string name, float value)
    {
        _fmodEvent.setParameterByName(name, value);
    }

    public float GetParameterValue(string name)
    {
        float value;
        _fmodEvent.getParameterByName(name, out value);

        return value;
    }

    public void Stop()
    {
        // Allows the event to fade out rather than cutting it off; the instance stays alive until
        // Release is called.
        _fmodEvent.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
    }

	public void Release()
    {
        _fmodEvent.release();
    }
}
