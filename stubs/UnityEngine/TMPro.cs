// Stand-in for the TextMesh Pro package (TMPro): text components that hold their text.
using UnityEngine;
using UnityEngine.Events;

namespace TMPro {
    public class TMP_Text : Behaviour {
        string text_ = "";

        // Nothing is drawn, so a change to a shown text is printed instead.
        public string text {
            get { return text_; }
            set {
                if (value != text_ && gameObject.activeInHierarchy) Debug.Log(gameObject.name + ": " + value);
                text_ = value;
            }
        }
        public void SetText(string text) { this.text = text; }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Behaviour {
        public class SubmitEvent : UnityEvent<string> { }

        public string text { get; set; } = "";
        public SubmitEvent onSubmit { get; } = new SubmitEvent();
    }
}
