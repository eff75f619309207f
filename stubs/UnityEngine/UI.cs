// Stand-in for the Unity engine's UI, events and pointer events (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems), written for this project from the game's call sites.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    // A listener as the editor wires it: a public method of an object, given a fixed object, the
    // event's argument, or nothing, as the method takes. Its target and object are plain fields, so
    // Instantiate points them at the copy's counterparts as it does any other reference.
    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
        public Object argument;

        public void Invoke(object eventArgument)
        {
            MethodInfo method = target.GetType().GetMethod(methodName);
            object given = (object)argument ?? eventArgument;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { given };
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField] private List<PersistentCall> persistentCalls = new List<PersistentCall>();

        // Host: wires a listener as the editor does, e.g. on a prefab; it is called before those
        // added with AddListener.
        public void AddPersistentListener(Object target, string methodName, Object argument = null)
        {
            persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
        }

        protected void InvokePersistent(object eventArgument)
        {
            foreach (PersistentCall call in persistentCalls.ToArray())
                call.Invoke(eventArgument);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void RemoveListener(UnityAction call) => listeners.Remove(call);

        public void Invoke()
        {
            InvokePersistent(null);
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);

        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public bool dragging { get; set; }
    }

    // Host: delivers a pointer event to every active handler on an active object.
    public static class Pointer
    {
        public static void Enter(GameObject go, bool dragging = false)
        {
            PointerEventData data = new PointerEventData { dragging = dragging };
            foreach (Component c in Receivers(go))
                if (c is IPointerEnterHandler handler)
                    handler.OnPointerEnter(data);
        }

        public static void Click(GameObject go)
        {
            PointerEventData data = new PointerEventData();
            foreach (Component c in Receivers(go))
                if (c is IPointerClickHandler handler)
                    handler.OnPointerClick(data);
        }

        private static List<Component> Receivers(GameObject go)
        {
            List<Component> found = new List<Component>();
            if (go == null || !go.activeInHierarchy)
                return found;
            foreach (Component c in go.GetComponents<Component>())
                if (!(c is Behaviour b) || b.enabled)
                    found.Add(c);
            return found;
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    static class Changes
    {
        // Stores a different value and tells the listeners; setting the same value does nothing.
        public static void Set<T>(ref T field, T value, UnityEvent<T> changed)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            changed.Invoke(value);
        }
    }

    public class Graphic : MonoBehaviour
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public bool preserveAspect;
        public float fillAmount = 1f;

        // Sprites carry no size here, so there is nothing to resize to.
        public void SetNativeSize()
        {
        }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            // Any pointer click counts here; Unity's Button ignores clicks that are not made with
            // the left button, a field this PointerEventData lacks.
            if (interactable)
                onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();

        [SerializeField] private bool on = true;

        public bool isOn
        {
            get => on;
            set => Changes.Set(ref on, value, onValueChanged);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable)
                isOn = !isOn;
        }
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        public SliderEvent onValueChanged = new SliderEvent();

        [SerializeField] private float current;

        public float value
        {
            get => current;
            // Stored as given; Unity's Slider first clamps the value to its minimum and maximum (0
            // to 1 by default) and rounds it when wholeNumbers is set.
            set => Changes.Set(ref current, value, onValueChanged);
        }
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text;

            public OptionData()
            {
            }

            public OptionData(string text) => this.text = text;
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        public Text captionText;

        [SerializeField] private int current;

        public int value
        {
            get => current;
            // Neither clamped nor shown here: Unity's Dropdown clamps the value to the option
            // range and refreshes the caption itself, while this stub changes the caption only
            // through RefreshShownValue.
            set => Changes.Set(ref current, value, onValueChanged);
        }

        public void ClearOptions()
        {
            options.Clear();
            current = 0;
        }

        public void AddOptions(List<string> options)
        {
            foreach (string text in options)
                this.options.Add(new OptionData(text));
        }

        // Shows the chosen option's text in the caption, when there is one.
        public void RefreshShownValue()
        {
            if (captionText != null && current >= 0 && current < options.Count)
                captionText.text = options[current].text;
        }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }
}
