using System;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: does the engine's part and no more. Sets the asset paths, builds the first scene and
/// runs frames until Application.Quit. Usage: host [--port N] [--user NAME --password PASSWORD]
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int port = 7777;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--port": port = int.Parse(args[i + 1]); break;
                case "--user": PlayerPrefs.SetString("Login.Username", args[i + 1]); break;
                case "--password": PlayerPrefs.SetString("Login.Password", args[i + 1]); break;
            }
        }
        Application.streamingAssetsPath = FirstScene.StreamingAssets(Directory.GetCurrentDirectory());
        Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GameClient");
        FirstScene.Build(FirstScene.DevelopmentProfile(port));
        const float frame = 1f / 30;
        while (!Application.quitRequested)
        {
            EngineLoop.RunFrame(frame);
            Thread.Sleep((int)(frame * 1000));
        }
    }
}
