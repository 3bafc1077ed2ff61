// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events), not the real ones:
// the widgets hold their state, say it in one line for the screen, and fire their listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (var call in listeners.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
        public override string ToString() { return "Text " + name + ": " + text.Replace("\n", " / ") + (color.r < 1 ? " (grey)" : ""); }
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1);
        /// <summary>
        /// A plain field with no clamp here, while Unity's Image clamps fillAmount to 0..1.
        /// </summary>
        public float fillAmount = 1f;
        public Sprite sprite;
        public override string ToString() { return "Image " + name + ": " + (sprite == null ? "" : sprite.name + ", ") + "fill " + fillAmount.ToString("F2"); }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
        /// <summary>
        /// Gives only the flag here, while Unity's Selectable also returns false when a parent
        /// CanvasGroup blocks interaction.
        /// </summary>
        public bool IsInteractable() { return interactable; }

        // A player's tap: only an enabled, interactable button that is on screen answers.
        public void Tap()
        {
            if (enabled && interactable && gameObject.activeInHierarchy) onClick.Invoke();
        }

        public override string ToString() { return "Button " + name + (enabled && interactable ? "" : " (disabled)"); }
    }

    public class Slider : Behaviour
    {
        public float minValue;
        public float maxValue = 1f;
        float _value;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get { return _value; }
            set
            {
                float clamped = Math.Clamp(value, minValue, maxValue);
                if (clamped == _value) return;
                _value = clamped;
                onValueChanged.Invoke(clamped);
            }
        }

        public override string ToString() { return "Slider " + name + ": " + value.ToString("0.##") + " of " + maxValue.ToString("0.##"); }
    }

    public class Toggle : Behaviour
    {
        bool _isOn = true;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (value == _isOn) return;
                _isOn = value;
                onValueChanged.Invoke(value);
            }
        }

        public override string ToString() { return "Toggle " + name + ": " + (isOn ? "on" : "off"); }
    }
}
