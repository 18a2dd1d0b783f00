using UnityEngine;

/// <summary>
/// Progress bar shown while a popup's assets load; Fill is the part loaded, from 0 to 1 (nothing is drawn, so animate changes nothing).
/// </summary>
public class PreloadBar : MonoBehaviour {
    public float Fill { get; private set; }

    public void SetProgress(int loaded, int total, bool animate) {
        Fill = total > 0 ? (float)loaded / total : 0f;
    }
}
