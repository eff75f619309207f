// Stand-in for the Unity engine (UnityEngine): maths, colour, log, input, application, screen,
// camera, box colliders and ray casts, animator, sprites and attributes, written for this project
// from the game's call sites.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float Rad2Deg = (float)(180.0 / Math.PI);

        public static float Abs(float f) => Math.Abs(f);

        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);

        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;

        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;

        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Random
    {
        private static readonly System.Random rng = new System.Random();

        // The upper bound is excluded.
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive);
    }

    [Serializable]
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>
        /// The context is ignored here; Unity uses it to mark the object in the editor when the
        /// message is selected.
        /// </summary>
        public static void Log(object message, Object context) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Input
    {
        private static readonly HashSet<string> keys = new HashSet<string>();
        private static readonly HashSet<int> buttons = new HashSet<int>();

        // Host sets the pointer position.
        public static Vector3 mousePosition { get; set; }

        public static bool anyKey => keys.Count > 0 || buttons.Count > 0;

        public static bool GetKey(string name) => keys.Contains(name);

        public static bool GetMouseButton(int button) => buttons.Contains(button);

        // Host: holds or releases a key.
        public static void SetKey(string name, bool down)
        {
            if (down) keys.Add(name); else keys.Remove(name);
        }

        // Host: holds or releases a mouse button.
        public static void SetMouseButton(int button, bool down)
        {
            if (down) buttons.Add(button); else buttons.Remove(button);
        }
    }

    public static class Application
    {
        public static readonly List<string> openedUrls = new List<string>();

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Only records and prints the address; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            openedUrls.Add(url);
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public static class Screen
    {
        // The display modes this stand-in offers; the host may replace them.
        public static Resolution[] resolutions { get; set; } =
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 144 },
        };

        public static Resolution currentResolution { get; set; } = new Resolution { width = 1920, height = 1080, refreshRate = 60 };

        public static bool fullScreen { get; set; } = true;

        /// <summary>
        /// The new size takes effect at once and the old refresh rate is kept; Unity applies a
        /// resolution switch only when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height, refreshRate = currentResolution.refreshRate };
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }

    // The plainest collider: a box of the given size around its centre, placed and turned with its
    // object.
    public class BoxCollider : Behaviour
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        // How far along the ray it enters the box (slab method, in the box's own space); null when
        // the ray misses the box or starts inside it, as the engine does not report those.
        internal float? Enter(Ray ray)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
            Vector3 d = Quaternion.Inverse(transform.rotation) * ray.direction;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            var axes = new[] { (o.x, d.x, size.x / 2), (o.y, d.y, size.y / 2), (o.z, d.z, size.z / 2) };
            foreach (var (origin, dir, half) in axes)
            {
                if (Math.Abs(dir) < 1e-6f)
                {
                    if (Math.Abs(origin) > half)
                        return null;
                    continue;
                }
                float t1 = (-half - origin) / dir, t2 = (half - origin) / dir;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near >= 0f && near <= far ? near : (float?)null;
        }
    }

    /// <summary>
    /// Only box colliders are tested, with no layer mask or distance limit, and the hit carries
    /// only its point; Unity casts against every kind of 3D collider.
    /// </summary>
    public static class Physics
    {
        // The nearest enabled box collider on an active object of the scene that the ray enters.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                float? t = box.enabled ? box.Enter(ray) : null;
                if (t < nearest)
                {
                    nearest = t.Value;
                    hitInfo.point = ray.origin + ray.direction * nearest;
                }
            }
            return nearest < float.PositiveInfinity;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.enabled && camera.gameObject.tag == "MainCamera")
                        return camera;
                }
                return null;
            }
        }

        // No projection: the screen point is taken at the camera's depth, looking forward.
        public Ray ScreenPointToRay(Vector3 pos) =>
            new Ray(new Vector3(pos.x, pos.y, transform.position.z), Vector3.forward);
    }

    public class Animator : Behaviour
    {
        public string lastState;
        public string lastTrigger;

        /// <summary>
        /// Play and SetTrigger only record the name; Unity's animator also runs its state machine
        /// with it.
        /// </summary>
        public void Play(string stateName) => lastState = stateName;

        public void SetTrigger(string name) => lastTrigger = name;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Collider2D : Behaviour
    {
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;

        public HeaderAttribute(string header) => this.header = header;
    }

    public class TooltipAttribute : PropertyAttribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip) => this.tooltip = tooltip;
    }

    public class RangeAttribute : PropertyAttribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    public sealed class SerializeField : Attribute
    {
    }
}
