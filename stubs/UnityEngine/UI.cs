// Stand-in for the Unity engine: events and the UI components that the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke() => listeners.ToList().ForEach(call => call());

        /// <summary>A copy whose listeners that call a mapped object call its copy instead.</summary>
        internal UnityEvent Remap(IDictionary<object, object> map)
        {
            var copy = new UnityEvent();
            foreach (var call in listeners)
            {
                copy.AddListener(call.Target != null && map.TryGetValue(call.Target, out var target)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method)
                    : call);
            }
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : Component
    {
        float current;
        public float maxValue = 1;

        public float value
        {
            get => current;
            // Clamps to the range 0 to maxValue and raises no event, whereas Unity's Slider also
            // has minValue, wholeNumbers and onValueChanged.
            set => current = Math.Clamp(value, 0, maxValue);
        }
    }

    public class Image : Component
    {
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class ScrollRect : Component
    {
        public RectTransform content;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.UIElements
{
}
