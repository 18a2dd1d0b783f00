using System;
using UnityEngine;
using UnityEngine.Events;

public class KeyboardController : MonoBehaviour
{
    [Serializable]
    public class KeyboardOpenEvent : UnityEvent<Rect> { }

    public Canvas mainCanvas;
    public KeyboardOpenEvent OnKeyboardOpened;
    public UnityEvent OnKeyboardClosed;
    /// <summary>
    /// Static, so the computed height is shared by every instance and worked out only once per run.
    /// </summary>
    private static float height = 0; //caches the evaluated height -- useful for the android touch additional bar
    private bool isOpen = false;

    void CacheKeyboardHeight()
    {
        //hideaway logic for getting the proper 'divider' used by the keyboard (since the canvas automatically resizes -- iOS only?)
        float canvasHeight = mainCanvas.GetComponent<RectTransform>().sizeDelta.y; //gets the real logical resolution of the mainCanvas
        // Converts screen pixels to canvas units, e.g. a 1334-unit canvas on a 2668-pixel screen
        // gives 0.5.
        float canvasDivisor = canvasHeight / Screen.height ; //divides by the screen height so we know how much the 66% keyboard should be increased by
        // With a 2000-pixel screen and a divisor of 0.5 the cached height is 2000 × 0.66 × 0.5 =
        // 660 canvas units.
        height = Screen.height * 0.66f; //0.66f is the 66% of the screen threshold
        height *=  canvasDivisor; // multiplies the factor we found earlier
    }

    // Update is called once per frame
    void LateUpdate()
    {
        bool opened = false;
        bool closed = false;
        // Events fire only on a change in visibility, so each open or close is reported once.
        if (TouchScreenKeyboard.isSupported && isOpen != TouchScreenKeyboard.visible)
        {
            isOpen = TouchScreenKeyboard.visible;
            opened = isOpen;
            closed = !isOpen;
        }

        if (opened)
        {
            // Zero marks the height as not yet cached.
            if (Math.Abs(height) < float.Epsilon)
            {
                CacheKeyboardHeight();
            }
            OnKeyboardOpened.Invoke(new Rect(0, 0, 0, height));
            opened = false;
        }

        if (closed)
        {
            OnKeyboardClosed.Invoke();
            closed = false;
        }
    }
}
