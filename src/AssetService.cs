using System;
using System.Collections;
using System.IO;
using BMG;
using RSG;
using UnityEngine;

public class AssetService
{
    private SharedInfoProfile profile_;
    private PlatformConfig config_;
    private IServiceLogger logger_;

    public AssetService(SharedInfoProfile profile, PlatformConfig config, IServiceLogger logger)
    {
        profile_ = profile;
        config_ = config;
        logger_ = logger;
    }

    public IEnumerator Initialize()
    {
        yield break;
    }

    public IPromise<string> GetText(string path)
    {
        return Read(path, File.ReadAllText);
    }

    public IPromise<byte[]> GetBytes(string path)
    {
        return Read(path, File.ReadAllBytes);
    }

    /// <summary>An image file read into a Texture2D and a Sprite the size of the image.</summary>
    public IPromise<Sprite> GetSprite(string path)
    {
        return GetBytes(path).Then(bytes => {
            var texture = new Texture2D(2, 2);
            texture.LoadImage(bytes);
            return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        });
    }

    /// <summary>The sound file (the platform's audio extension) as a clip, loaded over frames on the owner as the engine does.</summary>
    public IPromise<AudioClip> GetAudioClip(string sound, MonoBehaviour owner)
    {
        var clip = new Promise<AudioClip>();
        var file = sound + (config_.AudioType == AudioType.MPEG ? ".mp3" : config_.AudioType == AudioType.WAV ? ".wav" : ".ogg");
        owner.StartCoroutine(Load());
        return clip;

        IEnumerator Load()
        {
            yield return null;
            GetBytes(file).Then(bytes => clip.Resolve(AudioClip.Create(sound, bytes.Length, 1, 44100, false))).Catch(clip.Reject);
        }
    }

    private IPromise<T> Read<T>(string path, Func<string, T> read)
    {
        var file = Path.Combine(config_.LocalAssetDirectory, path);
        if (!File.Exists(file))
        {
            return Promise<T>.Rejected(new FileNotFoundException("Asset not found: " + path, file));
        }
        return Promise<T>.Resolved(read(file));
    }
}
