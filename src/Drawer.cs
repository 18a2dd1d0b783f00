using UnityEngine;

/// <summary>
/// A panel that slides in and out; here it is shown or hidden.
/// </summary>
public class Drawer : MonoBehaviour {
    public GameObject panel;

    public bool IsShown {
        get { return panel.activeSelf; }
    }

    public void Toggle() {
        panel.SetActive(!panel.activeSelf);
    }
}
