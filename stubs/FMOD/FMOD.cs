// Stand-in for the FMOD audio engine (FMOD, FMOD.Studio, FMODUnity): no sound; it keeps what was asked of it
// so a run can be read back. Written for this project from the game's call sites.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FMOD
{
    public enum RESULT
    {
        OK,
        ERR_INVALID_HANDLE,
        ERR_EVENT_NOTFOUND
    }
}

namespace FMOD.Studio
{
    public enum STOP_MODE
    {
        ALLOWFADEOUT,
        IMMEDIATE
    }

    /// <summary>What an event instance was asked to do.</summary>
    public class EventData
    {
        public string path;
        public Dictionary<string, float> parameters = new Dictionary<string, float>();
        public bool started, stopped, released;
        public STOP_MODE stopMode;
    }

    /// <summary>A handle, as in the real API: copies refer to the same instance; a default one is invalid.</summary>
    public struct EventInstance
    {
        public readonly EventData data;

        public EventInstance(EventData data)
        {
            this.data = data;
        }

        public RESULT start()
        {
            if (data == null) return RESULT.ERR_INVALID_HANDLE;
            data.started = true;
            return RESULT.OK;
        }

        public RESULT stop(STOP_MODE mode)
        {
            if (data == null) return RESULT.ERR_INVALID_HANDLE;
            data.stopped = true;
            data.stopMode = mode;
            return RESULT.OK;
        }

        public RESULT release()
        {
            if (data == null) return RESULT.ERR_INVALID_HANDLE;
            data.released = true;
            return RESULT.OK;
        }

        public RESULT setParameterByName(string name, float value)
        {
            if (data == null) return RESULT.ERR_INVALID_HANDLE;
            data.parameters[name] = value;
            return RESULT.OK;
        }

        public RESULT getParameterByName(string name, out float value)
        {
            value = 0f;
            if (data == null) return RESULT.ERR_INVALID_HANDLE;
            return data.parameters.TryGetValue(name, out value) ? RESULT.OK : RESULT.ERR_EVENT_NOTFOUND;
        }
    }

    /// <summary>The studio system: global parameters by name.</summary>
    public struct System
    {
        public readonly Dictionary<string, float> parameters;

        public System(Dictionary<string, float> parameters)
        {
            this.parameters = parameters;
        }

        public RESULT setParameterByName(string name, float value)
        {
            parameters[name] = value;
            return RESULT.OK;
        }

        public RESULT getParameterByName(string name, out float value)
        {
            return parameters.TryGetValue(name, out value) ? RESULT.OK : RESULT.ERR_EVENT_NOTFOUND;
        }
    }
}

namespace FMODUnity
{
    /// <summary>Marks a string field as an event path; no behaviour.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EventRefAttribute : Attribute
    {
    }

    public static class RuntimeManager
    {
        public static readonly List<FMOD.Studio.EventInstance> Created = new List<FMOD.Studio.EventInstance>();
        public static readonly List<string> OneShots = new List<string>();
        public static readonly List<(string path, GameObject target)> OneShotsAttached = new List<(string, GameObject)>();
        public static readonly List<(FMOD.Studio.EventInstance instance, Transform target)> Attached = new List<(FMOD.Studio.EventInstance, Transform)>();

        public static FMOD.Studio.System StudioSystem { get; } = new FMOD.Studio.System(new Dictionary<string, float>());

        /// <summary>
        /// Any path gives a working instance in this stub, whereas FMOD's RuntimeManager throws
        /// EventNotFoundException when no event has that path, so a wrong path goes unnoticed here.
        /// </summary>
        public static FMOD.Studio.EventInstance CreateInstance(string path)
        {
            var instance = new FMOD.Studio.EventInstance(new FMOD.Studio.EventData { path = path });
            Created.Add(instance);
            return instance;
        }

        /// <summary>
        /// Only the path is recorded: no instance is made, so the call never adds to Created.
        /// FMOD's RuntimeManager makes an instance, starts it and releases it.
        /// </summary>
        public static void PlayOneShot(string path)
        {
            OneShots.Add(path);
        }

        public static void PlayOneShotAttached(string path, GameObject gameObject)
        {
            OneShotsAttached.Add((path, gameObject));
        }

        public static void AttachInstanceToGameObject(FMOD.Studio.EventInstance instance, Transform transform)
        {
            Attached.Add((instance, transform));
        }
    }
}
