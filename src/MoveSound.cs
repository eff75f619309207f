/*
 * Wraps one FMOD movement event that starts as soon as it is constructed and is attached to a
 * transform. It is driven by the State, Speed and Floor parameters, and Dispose stops it.
 */
using UnityEngine;

public class MoveSound
{
    /// <summary>
    /// Used by the constructor that takes no config.
    /// </summary>
    const string DefaultPath = "event:/Sound/Move/Lady";

    const string StateParameter = "State";
    const string SpeedParameter = "Speed";
    const string FloorParameter = "Floor";

    const float MaxSpeed = 0.5f;

    const int StateParameterIdle = 0;
    const int StateParameterWalk = 1;
    const int StateParameterRun = 2;

    Sound _move;

    public MoveSound(MoveAudioConfig config, Transform source)
    {
        _move = new Sound(config.FMODPath, source);
        _move.Start();
    }

    public MoveSound(Transform source)
    {
        _move = new Sound(DefaultPath, source);
        _move.Start();
    }

    public void Idle()
    {
        _move.SetParameter(StateParameter, StateParameterIdle);
    }

    public void Walk()
    {
        _move.SetParameter(StateParameter, StateParameterWalk);
    }

    public void Run()
    {
        _move.SetParameter(StateParameter, StateParameterRun);
    }

    public void SetSpeed(float speed)
    {
        // Speed is divided by MaxSpeed, so 0.25 sends 0.5 and 0.5 sends 1; larger speeds go above
        // 1, since nothing clamps the value.
        _move.SetParameter(SpeedParameter, speed / MaxSpeed);
    }

    public void SetFloor(FloorType floorType)
    {
        _move.SetParameter(FloorParameter, (int)floorType);
    }

    public FloorType GetFloor()
    {
        // Reads the Floor parameter back and casts it to the enum, undoing SetFloor's int cast.
        return (FloorType)(int)_move.GetParameterValue(FloorParameter);
    }

    public void Dispose()
    {
        // Stops with fade-out but does not release the instance.
        _move.Stop();
    }
}
