using TMPro;
using UnityEngine;

/// <summary>
/// Shows one line of text in its label.
/// </summary>
public class DisplayManagerController : MonoBehaviour {
    public TextMeshProUGUI label;

    public void DisplayMessage(string message) {
        label.SetText(message);
    }
}
