using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Builds the assets of an XmlAsset.AssetList under this object and reports their loading and clicks.
/// </summary>
public class XmlAssetLoader : MonoBehaviour {
    public class XmlAssetEventData {
        public XmlAsset.Asset asset;
        public XmlAsset.Event assetEvent;
    }

    public class AssetEvent : UnityEvent<XmlAssetEventData> { }

    public AssetEvent OnLoad = new AssetEvent();
    public AssetEvent OnFail = new AssetEvent();
    public AssetEvent OnActivate = new AssetEvent();

    public int LoadedCount { get; private set; }
    public int FailedCount { get; private set; }
    public int TotalCount { get; private set; }

    // Issue 9 makes these real.
    public void Load(XmlAsset.AssetList assetList) {
    }

    public void UpdateTextToken(string token, string value, bool keep) {
    }

    public void ShowAllAssets() {
    }

    public void ScaleAndPositionElements(float scale) {
    }
}
