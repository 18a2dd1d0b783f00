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
        Directory.CreateDirectory(config_.AssetCacheDirectory);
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

    /// <summary>The sound file (.mp3: PlatformConfig.AudioType is MPEG on every platform) as a clip, loaded over frames on the owner as the engine does.</summary>
    public IPromise<AudioClip> GetAudioClip(string sound, MonoBehaviour owner)
    {
        var clip = new Promise<AudioClip>();
        var file = sound + ".mp3";
        owner.StartCoroutine(Load());
        return clip;

        IEnumerator Load()
        {
            yield return null;
            GetBytes(file).Then(bytes => clip.Resolve(AudioClip.Create(sound, bytes.Length, 1, 44100, false))).Catch(clip.Reject);
        }
    }

    /// <summary>
    /// The local copy first; without one (unless LocalAssetsOnly) the cached copy, fetched from the
    /// profile's AssetURL + path when not cached yet. Any failure rejects.
    /// </summary>
    private IPromise<T> Read<T>(string path, Func<string, T> read)
    {
        try
        {
            var file = Path.Combine(config_.LocalAssetDirectory, path);
            if (!File.Exists(file) && !config_.LocalAssetsOnly)
            {
                file = Path.Combine(config_.AssetCacheDirectory, path);
                if (!File.Exists(file))
                {
                    using (var http = new System.Net.Http.HttpClient())
                    {
                        var bytes = http.GetByteArrayAsync(profile_.AssetURL + path).GetAwaiter().GetResult();
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        File.WriteAllBytes(file, bytes);
                    }
                    logger_.LogFormat("Fetched {0}", path);
                }
            }
            return Promise<T>.Resolved(read(file));
        }
        catch (Exception e)
        {
            return Promise<T>.Rejected(e);
        }
    }
}
