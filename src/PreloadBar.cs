using UnityEngine;

/// <summary>
/// Progress bar shown while a popup's assets load.
/// </summary>
public class PreloadBar : MonoBehaviour {
    public void SetProgress(int loaded, int total, bool animate) {
    }
}
