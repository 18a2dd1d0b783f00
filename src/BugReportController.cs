using UnityEngine;


/// <summary>
/// Starts a bug report when a two-finger touch is seen on three frames within the window.
/// </summary>
public class BugReportController : MonoBehaviour
{
    public BugReportingScript BugReporting;

    public float tripleTapWindow = 1.0f; // window in seconds
    private int tapCount = 0;
    private float timeRemaining = 0.0f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.multiTouchEnabled == true && Input.touchCount == 2)
        {
            // The first contact opens the window; more counts only land while time remains.
            if (tapCount == 0) {
                timeRemaining = tripleTapWindow;
                tapCount = 1;
            } else if (timeRemaining > 0) {
                tapCount++;
                if (tapCount == 3) {
                    tapCount = 0;
                    Debug.Log("Stating Bug Report");
                    BugReporting.CreateBugReport();
                }
            }
        }

        // The count is not reset when the window runs out, so a stale count stops later taps from
        // reopening the window.
        if (timeRemaining > 0) {
            timeRemaining -= Time.deltaTime;
        }

    }
}
