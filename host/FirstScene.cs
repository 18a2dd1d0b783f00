using System.IO;
using TypeReferences;
using UnityEngine;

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
        app.SetActive(true);
        return app;
    }
}
