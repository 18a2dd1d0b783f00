/*
 * Holds per-platform settings: a store, asset directories and a local-only flag, texture
 * extension, audio type and platform. It has no behavior.
 */
using UnityEngine;

public class PlatformConfig
{
    public IStore Store;
    public bool LocalAssetsOnly;
    public string AssetCacheDirectory;
    public string LocalAssetDirectory;
    public string NativeTextureExtension;
    public AudioType AudioType;
    public Client.Platform Platform;
}
