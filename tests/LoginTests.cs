/*
 * Checks the automatic login at boot against the test server. Start stores the device credentials
 * in PlayerPrefs and boots, and Completed takes a CreateParty line on the server as the sign that
 * login finished. The tests then read the AccountInfo panel, the user service and the current
 * scene.
 */
using System.Linq;
using Services;
using UnityEngine;
using Xunit;

public class LoginTests
{
    static AccountInfoController Account => GameObject.Find("AccountInfo").GetComponent<AccountInfoController>();

    /// <summary>The start with the credentials the device holds.</summary>
    static TestScene Start(string user, string password)
    {
        var scene = new TestScene(withServer: true);
        PlayerPrefs.SetString("Login.Username", user);
        PlayerPrefs.SetString("Login.Password", password);
        return scene.Boot();
    }

    /// <summary>AutoPartyController asks for a party on each completed login.</summary>
    static bool Completed(TestScene scene) => scene.Server.Received.Any(l => l.StartsWith("CreateParty"));

    [Fact]
    public void LoginFillsTheAccountPanel()
    {
        using var scene = Start("alice", "secret");
        scene.Until(() => Completed(scene));
        Assert.Equal("alice", Account.accountNameLabel.text);
        // After login the paid label shows 100 and the free label 500.
        Assert.Equal("100", Account.paidCurrencyLabel.text);
        Assert.Equal("500", Account.freeCurrencyLabel.text);
        Assert.Equal(1, GlobalServiceLocator.UserService.Selections.lobbyIcon);
        Assert.True(GlobalServiceLocator.UserService.Inventory.OwnsItem(UserItemType.AccountItem, 0));
        // Icon 1 is Star.png (2x1), icon 0 Default.png (1x1).
        Assert.Equal(2, Account.lobbyIconButton.GetComponent<AccountInfoButtonController>().ItemImage.sprite.texture.width);
        Assert.Equal(Scene.Home, GlobalServiceLocator.ApplicationService.CurrentScene);
    }

    [Fact]
    public void RefusedLoginCompletesNothing()
    {
        var refused = false;
        using var scene = new TestScene(withServer: true);
        // Only a username is stored for bob, and a log line containing "Login refused" marks the
        // failure.
        Application.logMessageReceived += (message, trace, type) => refused |= message.Contains("Login refused");
        PlayerPrefs.SetString("Login.Username", "bob");
        scene.Boot();
        scene.Until(() => refused);
        // A few extra frames give any late completion the chance to appear before asserting that
        // none did.
        scene.Frames(3);
        Assert.False(Completed(scene));
        Assert.Null(GlobalServiceLocator.UserService.UserInfo.Username);
        Assert.Null(GameObject.Find("AccountInfo"));
        Assert.Equal(Scene.Login, GlobalServiceLocator.ApplicationService.CurrentScene);
    }

    [Fact]
    public void CurrencyUpdateChangesItsLabelAndPingFollowsResume()
    {
        using var scene = Start("carol", "secret");
        scene.Until(() => Completed(scene));
        // Currency 1 updates the free label to 42, while the paid label keeps its 100.
        scene.Server.Broadcast("CurrencyUpdated {\"Currency\":1,\"Amount\":42}");
        scene.Until(() => Account.freeCurrencyLabel.text == "42");
        Assert.Equal("100", Account.paidCurrencyLabel.text);

        int Pings() => scene.Server.Received.Count(l => l.StartsWith("Ping"));
        // While paused, no Ping is sent, even after frames and a short sleep. Resuming sends
        // exactly one.
        EngineLoop.SendApplicationPause(true);
        scene.Frames(3);
        System.Threading.Thread.Sleep(50);
        Assert.Equal(0, Pings());
        EngineLoop.SendApplicationPause(false);
        scene.Until(() => Pings() > 0);
        scene.Frames(3);
        Assert.Equal(1, Pings());
    }
}
