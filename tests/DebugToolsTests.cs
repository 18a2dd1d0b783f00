/*
 * Exercises the debug tester panel, the input test button, the bug reporter, the keyboard watcher
 * and the image loader inside a TestScene. Panel builds a Canvas with a
 * DebugPanelTestersController child and fills its component fields recursively with Fill. Popups
 * that the panel opens are found as direct children of that canvas by Shown<T>. Reports lists the
 * bug-report files in persistentDataPath, so report counts reflect the files written during the
 * test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DebugToolsTests
{
    /// <summary>
    /// Expected texts come from the same localization service, so assertions compare against
    /// localized strings rather than literals.
    /// </summary>
    static string L(string key) => GlobalServiceLocator.LocalizationService.GetLocalizedString(key);

    // Each unset component field (label, button, popup prefab) gets a child carrying it, filled the same way.
    static void Fill(Component c)
    {
        foreach (var f in c.GetType().GetFields())
            if (typeof(Component).IsAssignableFrom(f.FieldType) && f.GetValue(c) == null) {
                var k = new GameObject(f.Name).AddComponent(f.FieldType);
                k.transform.SetParent(c.transform);
                f.SetValue(c, k);
                Fill(k);
            }
    }

    static DebugPanelTestersController Panel(TestScene scene, out GameObject canvas)
    {
        canvas = new GameObject("Canvas");
        canvas.AddComponent<RectTransform>();
        canvas.AddComponent<Canvas>();
        var panel = FirstScene.Child<DebugPanelTestersController>(canvas, "Testers");
        Fill(panel);
        scene.Frames(2);
        return panel;
    }

    /// <summary>
    /// Only direct children of the canvas are scanned, in child order.
    /// </summary>
    static T[] Shown<T>(GameObject canvas) => Enumerable.Range(0, canvas.transform.childCount)
        .Select(i => canvas.transform.GetChild(i).GetComponent<T>()).Where(p => p != null).ToArray();

    static string[] Reports() => Directory.GetFiles(Application.persistentDataPath, "BugReport-*.txt");

    [Fact]
    public void NameChangeGrantsAccountItemZeroOnceHoweverOftenClicked()
    {
        using var scene = new TestScene().Boot();
        var panel = Panel(scene, out var canvas);
        // The surrounding spaces are trimmed: the popup later shows "Zed".
        panel.RequestedNameInput.text = " Zed ";
        panel.HandleClickTestNameChangePopup();
        panel.HandleClickTestNameChangePopup();
        // Two clicks still leave exactly one AccountItem 0, so the grant does not stack.
        Assert.Equal(1, GlobalServiceLocator.UserService.Inventory.GetOwnedCountOfItem(UserItemType.AccountItem, 0));
        // Two popups are open, and index 1 is the later one in child order; closing it leaves one.
        var popup = Shown<NameChangePopupController>(canvas)[1];
        Assert.Equal(("Zed", L("GUI_NAME_CHANGE_VALID")), (popup.NameText.text, popup.MessageText.text));
        popup.CloseButton.onClick.Invoke();
        Assert.Single(Shown<NameChangePopupController>(canvas));
    }

    [Fact]
    public void PopupsRefuseBadChoicesFillTheirLabelsAndBuyNothing()
    {
        using var scene = new TestScene().Boot();
        var panel = Panel(scene, out var canvas);
        // RAF types 0 and 9 open no popup, so the later Assert.Single sees only the type 3 one,
        // titled with GUI_RAF_REWARD_TITLE3 and showing 100.
        foreach (var type in new[] { "0", "9" }) {
            panel.RAFType.text = type;
            panel.HandleClickTestRAFGrantPopup();
        }
        panel.RAFType.text = "3";
        panel.HandleClickTestRAFGrantPopup();
        var popup = Assert.Single(Shown<ReferAFriendPopupController>(canvas));
        Assert.Equal((L("GUI_RAF_REWARD_TITLE3"), "100"), (popup.TitleText.text, popup.AmountText.text));

        Assert.Equal(20, panel.WinningGroupsDropdown.options.Count);
        // With the dropdown at its default value, the first click opens nothing. Only value 19,
        // the last of the 20 options, opens the "Lovers won!" popup.
        panel.HandleClickTestShareWinPopup();
        panel.WinningGroupsDropdown.value = 19;
        panel.HandleClickTestShareWinPopup();
        Assert.Equal("Lovers won!", Assert.Single(Shown<ShareWinPopupController>(canvas)).TitleText.text);

        // Selecting achievement 2 fills the description label directly.
        panel.OnAchievementValueChanged(2);
        Assert.Equal("Survive until the end of a game.", panel.AchievementDescText.text);
        panel.HandleClickTestWebPremiumPopup();
        panel.HandleClickTestMobilePremiumPopup();
        var premium = Shown<PremiumPopupController>(canvas);
        // Premium popups appear in click order: web, then mobile.
        Assert.Equal(new[] { L("GUI_PREMIUM_WEB_TITLE"), L("GUI_PREMIUM_MOBILE_TITLE") }, premium.Select(p => p.TitleText.text));
    }

    [Fact]
    public void InputTextTestButtonLogsOnceAndIsDisabled()
    {
        // No Boot here: the button test runs with only the frame loop.
        using var scene = new TestScene();
        var logs = new List<string>();
        Application.logMessageReceived += (message, trace, type) => logs.Add(message);
        var test = new GameObject("InputTextTest").AddComponent<InputTextTest>();
        test.submitClickButton = FirstScene.Child<UnityEngine.UI.Button>(test.gameObject, "Submit");
        scene.Frames(1);
        test.submitClickButton.onClick.Invoke();
        Assert.Equal(new[] { "IT ACTUALLY WORKED" }, logs);
        Assert.False(test.submitClickButton.enabled);
    }

    [Fact]
    public void TripleTwoFingerTapInsideTheWindowWritesOneReport()
    {
        using var scene = new TestScene().Boot();
        var bugs = FirstScene.Child<BugReportController>(scene.App, "BugReport");
        bugs.BugReporting = bugs.gameObject.AddComponent<BugReportingScript>();
        Debug.Log("before the report");
        // Each Tap holds two touches for one frame, then releases for one. Three Taps in a row
        // write one report.
        void Tap() { Input.touchCount = 2; scene.Frames(1); Input.touchCount = 0; scene.Frames(1); }
        Tap(); Tap(); Tap();
        var text = File.ReadAllText(Assert.Single(Reports()));
        // The report starts with the version and platform lines and includes log output written
        // before it.
        Assert.Contains("Version: 1.0.0.1\nPlatform: Android\n", text);
        Assert.Contains("[Log] before the report", text);

        // An incomplete attempt lets its window run out; one long touch counts once.
        Tap(); Tap(); scene.Frames(10); Tap(); Tap(); Tap();
        Assert.Equal(2, Reports().Length);
        // Holding two touches across five frames counts as one tap, so no report is added.
        Input.touchCount = 2; scene.Frames(5); Input.touchCount = 0; scene.Frames(1);
        Assert.Equal(2, Reports().Length);

        // Logged exceptions write no report until AutoBugReportEnabled is set to true.
        Debug.LogException(new Exception("quiet"));
        Assert.Equal(2, Reports().Length);
        GlobalServiceLocator.ApplicationService.AutoBugReportEnabled = true;
        Debug.LogException(new Exception("boom"));
        // Max picks the report file whose name sorts last.
        Assert.Contains("[Exception] Exception: boom", File.ReadAllText(Reports().Max()));
    }

    [Fact]
    public void KeyboardRaisesOpenWithTheCachedHeightAndCloseOncePerChange()
    {
        using var scene = new TestScene();
        var canvas = new GameObject("Canvas").AddComponent<RectTransform>();
        canvas.sizeDelta = new Vector2(0, 1000);
        Screen.height = 2000;
        var keyboard = FirstScene.Child<KeyboardController>(canvas.gameObject, "Keyboard");
        keyboard.mainCanvas = canvas.gameObject.AddComponent<Canvas>();
        var opened = new List<float>();
        var closed = 0;
        keyboard.OnKeyboardOpened.AddListener(r => opened.Add(r.height));
        keyboard.OnKeyboardClosed.AddListener(() => closed++);
        scene.Frames(2);
        TouchScreenKeyboard.visible = true;
        scene.Frames(3);
        TouchScreenKeyboard.visible = false;
        scene.Frames(3);
        // One open event with a height of 660 (to two decimals) and one close event, although
        // visibility held for three frames each time.
        Assert.Equal(660f, Assert.Single(opened), 2);
        Assert.Equal(1, closed);
    }

    [Fact]
    public void ImageLoaderResolvesOnAnImageAndRejectsOnAMissingOne()
    {
        using var scene = new TestScene().Boot();
        var loader = new GameObject("Image").AddComponent<ImageLoader>();
        // Loading completes asynchronously, so the test waits on the promise before reading the
        // sprite.
        loader.Load("Images/Test.png");
        var shown = false;
        loader.GetPromise().Then(() => shown = true);
        scene.Until(() => shown);
        // The test image is one pixel wide, and the image turns white once loaded.
        Assert.Equal((1, Color.white), (loader.LoadedImage.sprite.texture.width, loader.LoadedImage.color));

        loader.Load("Images/Missing.png");
        Exception error = null;
        loader.GetPromise().Catch(e => error = e);
        scene.Until(() => error != null);
        // A missing file rejects the promise and leaves the image color clear.
        Assert.Equal(Color.clear, loader.LoadedImage.color);
    }
}
