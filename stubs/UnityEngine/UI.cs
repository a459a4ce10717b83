// Stand-in for the engine's UI, events and pointer input (not the engine): canvases, texts, images and
// controls that keep the state scripts set; a control's setter fires its onValueChanged, as in the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        /// <summary>A listener's exception is logged and the others still run.</summary>
        public void Invoke()
        {
            foreach (var l in listeners.ToArray())
            {
                try { l(); } catch (Exception e) { Engine.Log(e); }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => GetComponent<RectTransform>();
    }
    public class Text : Graphic
    {
        public string text = "";
    }
    public class Image : Graphic { }
    public class RawImage : Graphic { }

    /// <summary>The value stays within minValue..maxValue.</summary>
    public class Slider : Behaviour
    {
        float _value, _max = 1;
        /// <summary>
        /// Setting minValue does not re-clamp the current value here, unlike the engine, whose
        /// setter clamps it as maxValue's does in this stub.
        /// </summary>
        public float minValue;
        public UnityEvent onValueChanged = new UnityEvent();
        public float maxValue { get => _max; set { _max = value; this.value = _value; } }
        public float value
        {
            get => _value;
            set
            {
                float v = Mathf.Clamp(value, minValue, _max);
                if (v == _value) return;
                _value = v;
                onValueChanged.Invoke();
            }
        }
    }

    public class Toggle : Behaviour
    {
        bool _isOn;
        /// <summary>
        /// Listeners get no argument here, unlike the engine, whose Toggle, Slider and Dropdown
        /// events pass the new value as a bool, a float or an int.
        /// </summary>
        public UnityEvent onValueChanged = new UnityEvent();
        public bool isOn { get => _isOn; set { if (_isOn == value) return; _isOn = value; onValueChanged.Invoke(); } }
    }

    public class Dropdown : Behaviour
    {
        public class OptionData { public string text; }
        int _value;
        public List<OptionData> options = new List<OptionData>();
        public UnityEvent onValueChanged = new UnityEvent();
        public void AddOptions(List<string> names) => options.AddRange(names.Select(n => new OptionData { text = n }));
        /// <summary>Kept within the options.</summary>
        public int value
        {
            get => _value;
            set
            {
                int v = Math.Max(0, Math.Min(value, options.Count - 1));
                if (v == _value) return;
                _value = v;
                onValueChanged.Invoke();
            }
        }
        internal override void OnCloned() => options = new List<OptionData>(options);
    }
}
