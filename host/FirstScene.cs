using System.IO;
using TMPro;
using TypeReferences;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The first scene, built in code as the engine would load it. The tests build the same scene.
/// </summary>
public static class FirstScene
{
    public static string StreamingAssets(string from)
    {
        var dir = new DirectoryInfo(from);
        while (!Directory.Exists(Path.Combine(dir.FullName, "StreamingAssets"))) dir = dir.Parent;
        return Path.Combine(dir.FullName, "StreamingAssets");
    }

    /// <summary>A development profile: the server and the asset URL on this machine, no signed XML.</summary>
    public static SharedInfoProfile DevelopmentProfile(int serverPort)
    {
        return new SharedInfoProfile {
            ServerHost = "127.0.0.1",
            ServerPort = serverPort,
            AssetURL = "http://127.0.0.1:" + (serverPort + 1) + "/",
            Environment = "development",
        };
    }

    public static GameObject Build(SharedInfoProfile profile)
    {
        var app = new GameObject("ApplicationController");
        app.SetActive(false);
        var controller = app.AddComponent<ApplicationController>();
        controller.ServiceLocator = new ClassTypeReference(typeof(StandardServiceLocator));
        controller.Profile = profile;
        controller.versionInfoFile = new TextAsset(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "res", "VersionInfo.json")));
        app.AddComponent<AudioController>();
        app.SetActive(true);

        var login = new GameObject("DesignModeLogin");
        login.AddComponent<DesignModeLoginController>();
        login.AddComponent<AutoPartyController>();

        var account = new GameObject("AccountInfo");
        account.SetActive(false);
        var info = account.AddComponent<AccountInfoController>();
        info.accountNameLabel = Child<TextMeshProUGUI>(account, "AccountName");
        info.paidCurrencyLabel = Child<TextMeshProUGUI>(account, "PaidCurrency");
        info.freeCurrencyLabel = Child<TextMeshProUGUI>(account, "FreeCurrency");
        info.lobbyIconButton = Child<Button>(account, "LobbyIcon");
        var icon = info.lobbyIconButton.gameObject.AddComponent<AccountInfoButtonController>();
        icon.ItemImage = icon.gameObject.AddComponent<Image>();
        account.SetActive(true);
        return app;
    }

    /// <summary>A child object of the parent carrying a T.</summary>
    public static T Child<T>(GameObject parent, string name) where T : Component
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child.AddComponent<T>();
    }
}
