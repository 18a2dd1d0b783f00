using UnityEngine;

/// <summary>
/// The settings panel of the burger menu.
/// </summary>
public class SettingsController : MonoBehaviour {
    public void InitializeDropdowns() {
    }
}
