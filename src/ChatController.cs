using System;
using UnityEngine;

/// <summary>
/// A chat log with an input; typed text is raised through OnChatInput.
/// </summary>
public class ChatController : MonoBehaviour {
    public event Action<string> OnChatInput;

    public void AddMessage(string text, string style) {
    }

    public void AddUserMessage(string name, string text, string style) {
    }
}
