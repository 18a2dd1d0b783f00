// Stand-in for the TextMesh Pro package (TMPro): text components that hold their text.
using UnityEngine;
using UnityEngine.Events;

namespace TMPro {
    public class TMP_Text : Behaviour {
        public string text { get; set; } = "";
        public void SetText(string text) { this.text = text; }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Behaviour {
        public class SubmitEvent : UnityEvent<string> { }

        public string text { get; set; } = "";
        public SubmitEvent onSubmit { get; set; } = new SubmitEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
    }
}
