/*
 * Drives BurgerMenuController against a booted TestScene. Wire fills the menu's unset public
 * fields by reflection, and Menu builds a wired menu and lets two frames run. Each test then
 * changes service state, such as the current scene, the friend lists or the user name, before
 * calling the menu's methods. Shown reads back which GameObject fields are active. Confirm answers
 * whatever DialogController is open, so a test that raises a confirmation must call Confirm before
 * it checks the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Services;
using UnityEngine;
using Xunit;

public class BurgerMenuTests
{
    // Behind each public field: a hidden object, or a child carrying the component (wired in turn).
    static Component Wire(Component c, int depth = 2)
    {
        // depth limits the recursion. At 2, the menu's component fields and their own component
        // fields get wired; at 0 only GameObject fields are filled. Fields that are already set
        // are skipped, so anything the component assigned itself is kept.
        foreach (var f in c.GetType().GetFields().Where(f => f.GetValue(c) == null && (f.FieldType == typeof(GameObject) || depth > 0 && f.FieldType.IsSubclassOf(typeof(Component))))) {
            var g = FirstScene.Child<Transform>(c.gameObject, f.Name).gameObject;
            // GameObject fields start inactive, so Shown reports only what SetupForScene turns on.
            // Component children stay active.
            g.SetActive(f.FieldType != typeof(GameObject));
            f.SetValue(c, f.FieldType == typeof(GameObject) ? g : Wire(g.AddComponent(f.FieldType), depth - 1));
        }
        return c;
    }

    static BurgerMenuController Menu(TestScene scene)
    {
        var menu = (BurgerMenuController)Wire(new GameObject("Menu").AddComponent<BurgerMenuController>());
        scene.Frames(2);
        return menu;
    }

    /// <summary>
    /// Names come out in the order GetFields returns the menu's fields, and the expected strings
    /// below depend on that order. Null and inactive GameObjects are dropped.
    /// </summary>
    static string Shown(BurgerMenuController m) => string.Join(",", typeof(BurgerMenuController).GetFields()
        .Select(f => f.GetValue(m) as GameObject).Where(g => g != null && g.activeSelf).Select(g => g.name));

    static void Confirm(int button) => UnityEngine.Object.FindObjectOfType<DialogController>().OnButtonActivated(button);

    [Fact]
    public void SetupForSceneShowsEachScenesItemsAndTheNoticeCount()
    {
        using var scene = new TestScene().Boot();
        var menu = Menu(scene);
        Assert.Equal("1.0.0 (1)", menu.VersionLabel.text);
        var friends = GlobalServiceLocator.FriendService;
        friends.FriendRequests.Add(new FriendRequest());
        friends.PartyInvites.Add(new PartyInvite());
        friends.KickedNotifications.Add(new KickedFromPartyNotificationListData());
        var app = GlobalServiceLocator.ApplicationService;
        app.CurrentScene = Scene.Home;
        menu.SetupForScene();
        // On Home the friend and notification entries appear. The bubble reads 3 from one friend
        // request, one party invite and one kick notice (1 + 1 + 1), and the friend bubble stays
        // hidden.
        Assert.Equal("AccountPanelGO,QuitGO,FriendsGO,NotificationsGO,RankedProfileGO,SettingsGO", Shown(menu));
        Assert.Equal(("3", true, false), (menu.NotificationsNotificationBubble.label.text,
            menu.NotificationsNotificationBubble.gameObject.activeSelf, menu.FriendNotificationBubble.gameObject.activeSelf));
        app.CurrentScene = Scene.Lobby;
        menu.SetupForScene();
        Assert.Equal("AccountPanelGO,QuitGO,LeaveLobbyGO,SettingsGO", Shown(menu));
        app.CurrentScene = Scene.Game;
        menu.SetupForScene();
        Assert.Equal("QuitGO,LeaveGameGO,SettingsGO", Shown(menu));
    }

    [Fact]
    public void RankedProfileClosesTheMenuAndQuitAsksFirst()
    {
        using var scene = new TestScene().Boot();
        var menu = Menu(scene);
        GlobalServiceLocator.UserService.UserInfo.Username = "alice";
        menu.HandleClickBurgerButton();
        menu.HandleClickRankedProfileButton();
        Assert.Equal("alice", menu.rankedProfileController.nameLabel.text);
        menu.rankedProfileController.closeButton.onClick.Invoke();
        // Closing the ranked profile hides both drawers, not just the profile one.
        Assert.False(menu.MainPanelDrawer.IsShown || menu.RankedProfilePanelDrawer.IsShown);

        menu.HandleClickQuitButton();
        // NO destroys the dialog without requesting quit. Only the second prompt, answered YES,
        // sets Application.quitRequested.
        Confirm(DialogDetails.Button.NO);
        Assert.Null(UnityEngine.Object.FindObjectOfType<DialogController>());
        Assert.False(Application.quitRequested);
        menu.HandleClickQuitButton();
        Confirm(DialogDetails.Button.YES);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void InAPartyTheMenuLeavesTheLobbyAndResetsTheParty()
    {
        using var scene = new TestScene(withServer: true);
        PlayerPrefs.SetString("Login.Username", "alice");
        PlayerPrefs.SetString("Login.Password", "secret");
        scene.Boot();
        var friends = GlobalServiceLocator.FriendService;
        scene.Until(() => friends.InParty);
        var menu = Menu(scene);
        // The completed login has opened the home scene.
        menu.SetupForScene();
        // While in a party on Home, the leave-party entry is active.
        Assert.True(menu.LeavePartyGO.activeSelf);
        GlobalServiceLocator.ApplicationService.CurrentScene = Scene.Lobby;
        menu.HandleClickBurgerButton();
        var status = new List<bool>();
        // Subscribing just before leaving means only the leave's status change is recorded:
        // exactly one false.
        friends.OnPartyStatusChanged += status.Add;
        menu.HandleClickLeaveLobbyButton();
        Confirm(DialogDetails.Button.YES);
        Assert.Equal(new[] { false }, status);
        Assert.False(friends.InParty || menu.MainPanelDrawer.IsShown);
        // The LeaveLobby line reaches the server asynchronously, so the test waits for it rather
        // than asserting at once.
        scene.Until(() => scene.Server.Received.Contains("LeaveLobby {}"));
    }
}
