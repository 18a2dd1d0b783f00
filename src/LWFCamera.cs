using UnityEngine;

/// <summary>
/// When the component starts, it sets the attached Camera to sort transparent objects
/// orthographically.
/// </summary>
public class LWFCamera : MonoBehaviour
{
    void Start()
    {
        var cam = gameObject.GetComponent<Camera>();
        cam.transparencySortMode = TransparencySortMode.Orthographic;
    }
}
