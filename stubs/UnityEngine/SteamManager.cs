// Stand-in for Steamworks.NET's SteamManager: Steam is absent, so it is never initialized.
using UnityEngine;

public class SteamManager : MonoBehaviour {
    public static bool Initialized { get { return false; } }
}
