using TMPro;
using UnityEngine;

/// <summary>
/// A count badge shown on a menu entry.
/// </summary>
public class NotificationBubble : MonoBehaviour {
    public TextMeshProUGUI label;

    public int Amount {
        set { label.SetText(value.ToString()); }
    }
}
