/*
 * Test scene for DialogController, with one public method per combination of preset, icon and
 * title. Each method shows a dialog through ShowDialog and keeps it in controller_. The no-button
 * tests close their dialog after five seconds. The others replace OnButtonActivated with a handler
 * that writes the clicked button to the display manager and closes the dialog held in controller_
 * at that time.
 */
using UnityEngine;
using System.Collections;

public class TestGenericPopupController : UIController {
    public Sprite icon;
    public DisplayManagerController displayManager;
    /// <summary>
    /// Holds only the latest dialog; WaitSecondsAndClose is handed the dialog it closes.
    /// </summary>
    private DialogController controller_;

    protected void Start() {
        StartCoroutine(SetupScene());
    }

    private IEnumerator SetupScene() {
        yield return new WaitForServiceInitialization();
        Debug.Log("Creating Test Generic Popup Display Manager");
    }

    /// <summary>
    /// The coroutine gets the dialog directly, so opening another test within five seconds does not
    /// change which dialog it closes.
    /// </summary>
    public void TestNB() {
        controller_ = ShowDialog("Testing No Buttons!", "This popup should show no buttons, with a Information icon.\n\nThis dialog will self-destruct in 5 seconds.", DialogDetails.Preset.NO_BUTTONS);
        StartCoroutine(WaitSecondsAndClose(controller_));
    }

    public void TestNBNT() {
        // This overload gets no title, so the dialog's title area stays hidden.
        controller_ = ShowDialog("This popup should show no buttons, with no title, with a Information icon.\n\nThis dialog will self-destruct in 5 seconds.", DialogDetails.Preset.NO_BUTTONS);
        StartCoroutine(WaitSecondsAndClose(controller_));
    }

    /// <summary>
    /// The five-second wait matches the text shown in the no-button dialogs.
    /// </summary>
    private IEnumerator WaitSecondsAndClose(DialogController controller) {
        yield return new WaitForSeconds(5);
        controller.Close();
    }

    public void TestYNC() {
        controller_ = ShowDialog("Testing Yes/No/Cancel!", "This popup should show Yes/No/Cancel, with a Question icon.\nIs it correct?", DialogDetails.Preset.YES_NO_CANCEL);
        // Assigning replaces the default no-op handler. The clicked id therefore reaches only
        // HandleOnButtonActivated.
        controller_.OnButtonActivated = HandleOnButtonActivated;
    }

    public void TestYNCI() {
        // A custom sprite overrides the preset's icon type in DialogController.Show.
        controller_ = ShowDialog("Testing Yes/No/Cancel/Custom Icon!", "This popup should show Yes/No/Cancel, with a custom icon.\nIs it correct?", icon, DialogDetails.Preset.YES_NO_CANCEL);
        controller_.OnButtonActivated = HandleOnButtonActivated;
    }

    public void TestYN() {
        controller_ = ShowDialog("Testing Yes/No", "This popup should show Yes/No, with a Information icon.\nThis is a really, really, really long text to see what happens when we have a really long text. I mean, a really, really, REALLY long text like this really long text. I mean a hugely long text unlike what you'd see in a real dialog box (hopefully).", DialogDetails.IconType.INFORMATION, DialogDetails.Preset.YES_NO);
        controller_.OnButtonActivated = HandleOnButtonActivated;
    }

    public void TestYNI() {
        controller_ = ShowDialog("Testing Yes/No with a Custom Icon!", "This popup should show Yes/No, with a custom icon.\nIs it correct?", icon, DialogDetails.Preset.YES_NO);
        controller_.OnButtonActivated = HandleOnButtonActivated;
    }

    public void TestOC() {
        // The icon type given here replaces the preset's INFORMATION icon, so the dialog shows the
        // error sprite.
        controller_ = ShowDialog("Testing Okay/Cancel!", "This popup should show OK/Cancel, with a Error icon.\nIs it correct?", DialogDetails.IconType.ERROR, DialogDetails.Preset.OK_CANCEL);
        controller_.OnButtonActivated = HandleOnButtonActivated;
    }

    public void TestOCI() {
        controller_ = ShowDialog("Testing OK/Cancel!", "This popup should show OK/Cancel, with a custom icon.\nIs it correct?", icon, DialogDetails.Preset.OK_CANCEL);
        controller_.OnButtonActivated = HandleOnButtonActivated;
    }

    public void TestOK() {
        controller_ = ShowDialog("Testing OK Only!", "This popup should show OK only, with a default icon.\nIs it correct?", DialogDetails.Preset.OK);
        controller_.OnButtonActivated = HandleOnButtonActivated;
    }

    public void TestOKI() {
        controller_ = ShowDialog("Testing OK Only with Custom Icon!", "This popup should show OK only, with a custom icon.\nIs it correct?", icon, DialogDetails.Preset.OK);
        controller_.OnButtonActivated = HandleOnButtonActivated;
    }

    public void TestOKNT() {
        controller_ = ShowDialog("This popup should show OK only with NO title, with a Warning icon. This is a really, really, really long text to see what happens when we have a really long text. I mean, a really, really, REALLY long text like this really long text. I mean a hugely long text unlike what you'd see in a real dialog box (hopefully). I mean, this text is ridiculously long. Guess we could be telling a story in our dialog box. Once upon a time in the Town of Salem.", DialogDetails.IconType.WARNING, DialogDetails.Preset.OK);
        controller_.OnButtonActivated = HandleOnButtonActivated;
    }

    /// <summary>
    /// Maps OK, CANCEL, YES and NO to a label. Any other id leaves the label empty, giving "You
    /// clicked the  button."
    /// </summary>
    private void HandleOnButtonActivated(int button) {
        Debug.LogFormat("Button {0} Activated", button);
        var message = "You clicked the {0} button.";
        var buttonLabel = string.Empty;
        switch(button) {
            case DialogDetails.Button.OK: buttonLabel = "OK"; break;
            case DialogDetails.Button.CANCEL: buttonLabel = "CANCEL"; break;
            case DialogDetails.Button.YES: buttonLabel = "YES"; break;
            case DialogDetails.Button.NO: buttonLabel = "NO"; break;
        }
        message = string.Format(message, buttonLabel);
        displayManager.DisplayMessage(message);
        // Closes the dialog most recently stored in controller_, which is the one clicked unless a
        // newer test dialog was opened in the meantime.
        controller_.Close();
    }
}
