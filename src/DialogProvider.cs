/*
 * Component that exposes a DialogController prefab through its Prefab field.
 */
using UnityEngine;

public class DialogProvider : MonoBehaviour {
    public DialogController Prefab;
}
