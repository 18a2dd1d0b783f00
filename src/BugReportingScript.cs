using UnityEngine;

/// <summary>
/// Writes bug reports (issue 8).
/// </summary>
public class BugReportingScript : MonoBehaviour {
    public void CreateBugReport() {
    }
}
