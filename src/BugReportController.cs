using UnityEngine;


/// <summary>
/// Starts a bug report when three two-finger touches begin within the window.
/// </summary>
public class BugReportController : MonoBehaviour
{
    public BugReportingScript BugReporting;

    public float tripleTapWindow = 1.0f; // window in seconds
    private int tapCount = 0;
    private float timeRemaining = 0.0f;
    private bool twoFingersDown = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        bool twoFingers = Input.multiTouchEnabled == true && Input.touchCount == 2;
        // A touch counts once, on the frame that it begins.
        if (twoFingers && !twoFingersDown)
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
        twoFingersDown = twoFingers;

        if (timeRemaining > 0) {
            timeRemaining -= Time.deltaTime;
            // Once the window runs out, the next touch opens a new one.
            if (timeRemaining <= 0) tapCount = 0;
        }

    }
}
