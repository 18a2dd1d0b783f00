using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The one shared test helper: a fresh engine, the start's scene and, when asked, the game server
/// stand-in on a free loopback port.
/// </summary>
public sealed class TestScene : IDisposable
{
    public readonly Server Server;
    public readonly SharedInfoProfile Profile;
    public GameObject App;

    public TestScene(bool withServer = false)
    {
        EngineLoop.Reset();
        GlobalServiceLocator.Init(null);
        Application.streamingAssetsPath = FirstScene.StreamingAssets(Path.GetDirectoryName(SourceFile()));
        Application.persistentDataPath = Directory.CreateTempSubdirectory("game-test").FullName;
        if (withServer) {
            Server = new Server();
            Server.Start(0);
        }
        Profile = FirstScene.DevelopmentProfile(Server?.Port ?? 9);
    }

    /// <summary>Builds the start's scene and runs frames until every service is initialized.</summary>
    public TestScene Boot()
    {
        App = FirstScene.Build(Profile);
        Until(() => GlobalServiceLocator.IsReady);
        return this;
    }

    /// <summary>Runs frames (a tenth of a second each) until the condition holds; fails after 5 s of real time.</summary>
    public void Until(Func<bool> condition)
    {
        var end = DateTime.UtcNow.AddSeconds(5);
        while (!condition()) {
            if (DateTime.UtcNow > end) throw new TimeoutException("condition not reached");
            EngineLoop.RunFrame(0.1f);
            Thread.Sleep(2);
        }
    }

    public void Frames(int count, float deltaTime = 0.1f)
    {
        for (var i = 0; i < count; i++) EngineLoop.RunFrame(deltaTime);
    }

    private static string SourceFile([CallerFilePath] string path = "") => path;

    public void Dispose()
    {
        EngineLoop.Reset();
        GlobalServiceLocator.Init(null);
        Server?.Stop();
    }
}
