// Stand-in for the Unity engine: UnityEngine.UI (Image, Button, Dropdown); they hold state and fire events, nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI {
    public class Image : Behaviour {
        public enum Type { Simple }

        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public Type type { get; set; }
        public bool preserveAspect { get; set; }
    }

    public class Button : Behaviour {
        public class ButtonClickedEvent : UnityEvent { }

        /// <summary>
        /// Nothing clicks this button, so onClick fires only on a direct Invoke and interactable
        /// blocks nothing, unlike Unity's Button.
        /// </summary>
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
        public bool interactable { get; set; } = true;
    }

    public class Dropdown : Behaviour {
        public class OptionData {
            public OptionData(string text) { this.text = text; }
            public string text { get; }
        }

        public class DropdownEvent : UnityEvent<int> { }

        int value_;

        public List<OptionData> options { get; } = new List<OptionData>();
        public DropdownEvent onValueChanged { get; } = new DropdownEvent();

        public int value {
            get { return value_; }
            set {
                if (options.Count == 0) return;
                value = Mathf.Clamp(value, 0, options.Count - 1);
                if (value == value_) return;
                value_ = value;
                RefreshShownValue();
                onValueChanged.Invoke(value);
            }
        }

        public void AddOptions(List<string> options) {
            foreach (var o in options) this.options.Add(new OptionData(o));
            RefreshShownValue();
        }

        public void ClearOptions() {
            options.Clear();
            value_ = 0;
            RefreshShownValue();
        }

        /// <summary>
        /// Empty here, as there is no caption; Unity's writes the chosen option's text into it.
        /// </summary>
        public void RefreshShownValue() { }
    }
}
