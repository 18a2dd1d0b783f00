/*
 * Runs each test dialog of TestGenericPopupController and checks what the DialogController shows
 * and what clicking reports. Shown flattens a dialog to title|icon|labels. Each row of the case
 * table opens a dialog, compares it, and clicks one button. It then expects the popup's label to
 * name that button and the dialog to be destroyed. The last dialog has no buttons and is checked
 * for closing by itself over frames.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialogTests
{
    // Title ("-" when its bar is hidden), icon, the shown buttons' labels.
    static string Shown(DialogController d) => string.Join("|", d.title.transform.parent.gameObject.activeSelf ? d.title.text : "-",
        d.iconImage.sprite.name, string.Join(",", new[] { d.button1Text, d.button2Text, d.button3Text }.Where(t => t.transform.parent.gameObject.activeSelf).Select(t => t.text)));

    [Fact]
    public void EachShapeShowsItsPresetAndAClickReportsItsButton()
    {
        using var scene = new TestScene().Boot();
        var go = new GameObject("Popup");
        var popup = go.AddComponent<TestGenericPopupController>();
        popup.icon = new Sprite { name = "custom" };
        popup.displayManager = FirstScene.Child<DisplayManagerController>(go, "Display");
        popup.displayManager.label = FirstScene.Child<TextMeshProUGUI>(go, "Label");
        Func<string, string> l = GlobalServiceLocator.LocalizationService.GetLocalizedString;
        string yes = l("GUI_YES"), no = l("GUI_NO"), ok = l("GUI_OKAY"), cancel = l("GUI_CANCEL");
        var cases = new (Action show, string shown, string message, Func<DialogController, Button> click, string reported)[] {
            (popup.TestYNC, $"Testing Yes/No/Cancel!|iconQuestion|{yes},{no},{cancel}", "Yes/No/Cancel, with a Q", d => d.buttonClose, "CANCEL"),
            (popup.TestYNCI, $"Testing Yes/No/Cancel/Custom Icon!|custom|{yes},{no},{cancel}", "a custom icon", d => d.button1, "YES"),
            (popup.TestYN, $"Testing Yes/No|iconInfo|{yes},{no}", "really long", d => d.button2, "NO"),
            (popup.TestOKNT, $"-|iconWarning|{ok}", "NO title", d => d.button1, "OK"),
        };
        foreach (var c in cases) {
            c.show();
            var dialog = UnityEngine.Object.FindObjectOfType<DialogController>();
            // A button counts as shown when the parent of its label is active.
            Assert.Equal(c.shown, Shown(dialog));
            Assert.Contains(c.message, dialog.message.text);
            // In the first case, buttonClose reports CANCEL, the same as the cancel choice.
            c.click(dialog).onClick.Invoke();
            Assert.Equal($"You clicked the {c.reported} button.", popup.displayManager.label.text);
            // Unity's overloaded == makes a destroyed dialog compare equal to null.
            Assert.True(dialog == null);
        }

        popup.TestNBNT();
        var timed = UnityEngine.Object.FindObjectOfType<DialogController>();
        Assert.Equal("-|iconInfo|", Shown(timed));
        // The button-less dialog is still present after 48 frames and gone 3 frames later.
        scene.Frames(48);
        Assert.True(timed != null);
        scene.Frames(3);
        Assert.True(timed == null);
    }
}
