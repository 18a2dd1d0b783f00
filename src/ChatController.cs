using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A chat log with an input; typed text is raised through OnChatInput.
/// </summary>
public class ChatController : MonoBehaviour {
    public TMP_InputField inputField;
    public Button sendButton;
    public TextMeshProUGUI log;

    public event Action<string> OnChatInput;

    void Start() {
        inputField.onSubmit.AddListener(Submit);
        sendButton.onClick.AddListener(() => Submit(inputField.text));
    }

    private void Submit(string text) {
        inputField.text = "";
        OnChatInput?.Invoke(text);
    }

    // Each line is wrapped in the rich-text style tag named by its style, e.g. <style="server">…</style>.
    public void AddMessage(string text, string style) {
        log.text += "<style=\"" + style + "\">" + text + "</style>\n";
    }

    public void AddUserMessage(string name, string text, string style) {
        AddMessage("<b>" + name + ":</b> " + text, style);
    }
}
