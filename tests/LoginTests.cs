using System.Linq;
using UnityEngine;
using Xunit;

public class LoginTests
{
    static AccountInfoController Account => GameObject.Find("AccountInfo").GetComponent<AccountInfoController>();

    /// <summary>The start with the credentials the device holds; reports a completed login.</summary>
    static TestScene Start(string user, string password, out System.Func<bool> completed)
    {
        var scene = new TestScene(withServer: true);
        PlayerPrefs.SetString("Login.Username", user);
        PlayerPrefs.SetString("Login.Password", password);
        scene.Boot();
        var done = false;
        GlobalServiceLocator.UserService.OnLoginCompleted += () => done = true;
        completed = () => done;
        return scene;
    }

    [Fact]
    public void LoginFillsTheAccountPanel()
    {
        using var scene = Start("alice", "secret", out var completed);
        scene.Until(completed);
        Assert.Equal("alice", Account.accountNameLabel.text);
        Assert.Equal("100", Account.paidCurrencyLabel.text);
        Assert.Equal("500", Account.freeCurrencyLabel.text);
    }

    [Fact]
    public void RefusedLoginCompletesNothing()
    {
        var refused = false;
        using var scene = Start("bob", "", out var completed);
        Application.logMessageReceived += (message, trace, type) => refused |= message.Contains("Login refused");
        scene.Until(() => refused);
        scene.Frames(3);
        Assert.False(completed());
        Assert.Null(GlobalServiceLocator.UserService.UserInfo.Username);
    }

    [Fact]
    public void CurrencyUpdateChangesItsLabelAndPingFollowsResume()
    {
        using var scene = Start("carol", "secret", out var completed);
        scene.Until(completed);
        scene.Server.Broadcast("CurrencyUpdated {\"Currency\":1,\"Amount\":42}");
        scene.Until(() => Account.freeCurrencyLabel.text == "42");
        Assert.Equal("100", Account.paidCurrencyLabel.text);

        EngineLoop.SendApplicationPause(true);
        EngineLoop.SendApplicationPause(false);
        scene.Until(() => scene.Server.Received.Count(l => l.StartsWith("Ping")) == 1);
    }
}
