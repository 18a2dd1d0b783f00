/*
 * Drives XML-described UI in a booted TestScene: a popup that stays hidden until all of its assets
 * have loaded or failed and then reports button clicks, a promotion countdown, reading and showing
 * test XML files, and hours-minutes-seconds formatting. Each scene is disposed by using at the end
 * of its test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class XmlAssetTests
{
    /// <summary>
    /// Finds a direct child by name; Single throws when there is no match or more than one.
    /// </summary>
    static GameObject Child(Component c, string name) =>
        Enumerable.Range(0, c.transform.childCount).Select(i => c.transform.GetChild(i).gameObject).Single(g => g.name == name);

    static string Text(Component c, string name) => Child(c, name).GetComponent<TMP_Text>().text;

    [Fact]
    public void PopupShowsOnceAllSettledAndReportsClickActions()
    {
        using var scene = new TestScene().Boot();
        var popup = new GameObject("popup").AddComponent<XmlAssetPopup>();
        popup.preloadBar = new GameObject("bar").AddComponent<PreloadBar>();
        var loader = popup.GetComponent<XmlAssetLoader>();
        var shownEarly = new List<bool>();
        // Runs on each load or failure and records whether the popup had already shown itself:
        // preload bar hidden, or any child active.
        UnityAction<XmlAssetLoader.XmlAssetEventData> settle = e =>
            shownEarly.Add(!popup.preloadBar.gameObject.activeSelf || Enumerable.Range(0, popup.transform.childCount).Any(i => popup.transform.GetChild(i).gameObject.activeSelf));
        loader.OnLoad.AddListener(settle);
        loader.OnFail.AddListener(settle);
        var actions = new List<string>();
        popup.OnXmlAssetAction = (action, data) => actions.Add(action + ":" + data);

        popup.ShowPopup("XMLData/PopupTest.xml", new List<Tuple<string, string>> { Tuple.Create("NAME", "Ann") },
            new List<Tuple<string, string>> { Tuple.Create("BANNER", "Images/Popup/Missing.png") });

        // Three settle events and all false: nothing is shown until all three assets have settled,
        // the failed one included.
        Assert.Equal(new[] { false, false, false }, shownEarly);
        // The missing banner image is the one failure out of three assets.
        Assert.Equal((2, 1, 3), (loader.LoadedCount, loader.FailedCount, loader.TotalCount));
        Assert.False(popup.preloadBar.gameObject.activeSelf);
        var ok = Child(popup, "ok");
        Assert.True(ok.activeSelf && Child(popup, "banner").activeSelf && Child(popup, "message").activeSelf);
        // The failed banner is still shown, just without a sprite.
        Assert.Null(Child(popup, "banner").GetComponent<Image>().sprite);
        // The NAME replacement fills in "Ann".
        Assert.Equal("Welcome back, Ann!", Text(popup, "message"));
        var rect = (RectTransform)ok.transform;
        Assert.Equal(-108f, rect.anchoredPosition.y, 3);
        Assert.Equal(180f, rect.sizeDelta.x, 3);

        scene.Frames(1);
        var trigger = ok.GetComponent<EventTrigger>();
        var controller = ok.GetComponent<XmlImageController>();
        trigger.OnPointerDown(new PointerEventData());
        Assert.Same(controller.DownImage, ok.GetComponent<Image>().sprite);
        trigger.OnPointerUp(new PointerEventData());
        Assert.Same(controller.UpImage, ok.GetComponent<Image>().sprite);
        trigger.OnPointerClick(new PointerEventData());
        trigger.OnPointerClick(new PointerEventData());
        // Two clicks give one action, so the popup reports only the first click.
        Assert.Equal(new[] { "close:ok" }, actions);

        // Shown again, the popup reports a click once.
        popup.ShowPopup("XMLData/PopupTest.xml");
        scene.Frames(1);
        // After re-showing, one click on the last child adds exactly one more "close:ok".
        popup.transform.GetChild(popup.transform.childCount - 1).GetComponent<EventTrigger>().OnPointerClick(new PointerEventData());
        Assert.Equal(new[] { "close:ok", "close:ok" }, actions);
    }

    [Fact]
    public void PromotionCountsDownOnceASecondToTheExpiredText()
    {
        using var scene = new TestScene().Boot();
        var go = new GameObject("promo");
        go.AddComponent<PromoTestLoader>().testFilePath = "XMLData/PromoTest.xml";
        var loader = go.GetComponent<XmlAssetLoader>();
        // TotalCount becomes positive once the loader has counted the promotion's assets.
        scene.Until(() => loader.TotalCount > 0);
        Assert.True(Child(loader, "buy").activeSelf);
        Assert.Equal("$9.99 instead of $99.99", Text(loader, "price"));
        // The load frame's Update already took 0.1 s off the 99 s: 98.9 s shows as 1:38.
        Assert.Equal("1:38", Text(loader, "time"));
        // 98.9 - 3 × 0.25 = 98.15 s, still 98 whole seconds, so the text stays 1:38.
        scene.Frames(3, 0.25f);
        Assert.Equal("1:38", Text(loader, "time"));
        // 98.15 - 0.25 = 97.9 s, which drops to 97 whole seconds and shows 1:37.
        scene.Frames(1, 0.25f);
        Assert.Equal("1:37", Text(loader, "time"));
        // 97.9 - 96 = 1.9 s, shown as 0:01.
        scene.Frames(96, 1f);
        Assert.Equal("0:01", Text(loader, "time"));
        // 0.9 s is left, less than a whole second, and the expired text replaces the time.
        scene.Frames(1, 1f);
        Assert.Equal(GlobalServiceLocator.LocalizationService.GetLocalizedString("GUI_OFFER_EXPIRED"), Text(loader, "time"));
    }

    [Fact]
    public void TestFilesAreReadAndShownOnceLoaded()
    {
        using var scene = new TestScene().Boot();
        var reader = new GameObject("reader").AddComponent<XmlAssetTest>();
        var shower = new GameObject("shower").AddComponent<TestXmlAsssetLoader>();
        shower.testFilePath = "XMLData/XMLAssetTest1.xml";
        var loader = shower.GetComponent<XmlAssetLoader>();
        // Waits for both the reader's second file and the shower's loaded assets.
        scene.Until(() => reader.anotherTest != null && loader.TotalCount > 0);
        Assert.Equal((1, "First", 2), (reader.test.id, reader.test.Name, reader.test.assets.Count));
        Assert.Equal((2, "junk"), (reader.anotherTest.id, reader.anotherTest.thingy.junk));
        // The thingy's only nested asset is read as a TextItem.
        Assert.Equal("Inside a Thingy", ((XmlAsset.TextItem)Assert.Single(reader.anotherTest.thingy.assets)).text);
        Assert.True(Child(loader, "background").activeSelf && Child(loader, "title").activeSelf);
    }

    [Theory]
    [InlineData(99, "1:39")]
    [InlineData(3600, "1:00:00")]
    public void ConvertToHMSSwitchesToHoursAtOneHour(int seconds, string text)
    {
        // 99 s stays in minutes form as 1:39; 3600 s, exactly one hour, switches to the hours form
        // 1:00:00.
        Assert.Equal(text, TimeUtils.ConvertToHMS(seconds));
    }
}
