/*
 * Builds the startup scene in code. The controller object is configured while inactive and then
 * activated. A canvas gets a dialog provider with an inactive template, a login object carries
 * HomeSceneLoader, and an inactive account panel waits for login. Build reads VersionInfo.json
 * from Application.streamingAssetsPath, so that path must be set first; Program sets it from
 * StreamingAssets.
 */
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
        // Starts with the given directory itself and climbs one parent at a time until a directory
        // holds a StreamingAssets folder, so the nearest such ancestor wins.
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
        // The object stays inactive while its components are configured, so Unity runs their Awake
        // and OnEnable only at SetActive(true), after the locator type, profile and version file
        // are in place.
        app.SetActive(false);
        var controller = app.AddComponent<ApplicationController>();
        controller.ServiceLocator = new ClassTypeReference(typeof(StandardServiceLocator));
        controller.Profile = profile;
        controller.versionInfoFile = new TextAsset(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "res", "VersionInfo.json")));
        app.AddComponent<AudioController>();
        app.SetActive(true);

        var canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<DialogProvider>().Prefab = DialogTemplate();

        var login = new GameObject("DesignModeLogin");
        login.AddComponent<DesignModeLoginController>();
        login.AddComponent<AutoPartyController>();

        // The home scene's account panel, opened by the login.
        var account = new GameObject("AccountInfo");
        // Stays inactive until the HomeSceneLoader on the login object activates it when a login
        // completes.
        account.SetActive(false);
        login.AddComponent<HomeSceneLoader>().Home = account;
        var info = account.AddComponent<AccountInfoController>();
        info.accountNameLabel = Child<TextMeshProUGUI>(account, "AccountName");
        info.paidCurrencyLabel = Child<TextMeshProUGUI>(account, "PaidCurrency");
        info.freeCurrencyLabel = Child<TextMeshProUGUI>(account, "FreeCurrency");
        info.lobbyIconButton = Child<Button>(account, "LobbyIcon");
        // The button controller and its Image both sit on the LobbyIcon button's own object.
        var icon = info.lobbyIconButton.gameObject.AddComponent<AccountInfoButtonController>();
        icon.ItemImage = icon.gameObject.AddComponent<Image>();
        return app;
    }

    /// <summary>The dialog prefab: an inactive template (icons are sprites named after their fields).</summary>
    static DialogController DialogTemplate()
    {
        var go = new GameObject("Dialog");
        go.SetActive(false);
        var d = go.AddComponent<DialogController>();
        d.title = Child<TextMeshProUGUI>(Child<Image>(go, "TitleBar").gameObject, "Title");
        d.message = Child<TextMeshProUGUI>(go, "Message");
        d.iconImage = Child<Image>(go, "Icon");
        // Every public Sprite field of DialogController gets a new Sprite named after that field,
        // so the icons can be told apart by name.
        foreach (var f in typeof(DialogController).GetFields())
            if (f.FieldType == typeof(Sprite)) f.SetValue(d, new Sprite { name = f.Name });
        // The assignment inside the call stores the button first, and then the button's Label
        // child becomes its text.
        d.button1Text = Child<TextMeshProUGUI>((d.button1 = Child<Button>(go, "Button1")).gameObject, "Label");
        d.button2Text = Child<TextMeshProUGUI>((d.button2 = Child<Button>(go, "Button2")).gameObject, "Label");
        d.button3Text = Child<TextMeshProUGUI>((d.button3 = Child<Button>(go, "Button3")).gameObject, "Label");
        d.buttonClose = Child<Button>(go, "Close");
        return d;
    }

    /// <summary>A child object of the parent carrying a T.</summary>
    public static T Child<T>(GameObject parent, string name) where T : Component
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child.AddComponent<T>();
    }
}
