/*
 * Builds one hidden UI child per asset of an AssetList and fetches image sprites through
 * AssetService. Each asset settles once, as loaded or failed, which bumps the matching counter and
 * raises OnLoad or OnFail, while clicks come out through OnActivate. Text labels keep template
 * strings so UpdateTextToken can fill {TOKENS} again later. ShowAllAssets makes the children
 * visible, and ScaleAndPositionElements lays them out. Load may be called more than once, and the
 * counts and objects add up across calls.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the assets of an XmlAsset.AssetList under this object and reports their loading and clicks.
/// </summary>
public class XmlAssetLoader : MonoBehaviour {
    /// <summary>
    /// For load and failure events assetEvent stays null; only OnActivate sets it.
    /// </summary>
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

    readonly Dictionary<XmlAsset.Asset, RectTransform> objects_ = new Dictionary<XmlAsset.Asset, RectTransform>();
    /// <summary>
    /// Each label's template text with its unkept tokens still in place.
    /// </summary>
    readonly Dictionary<TMP_Text, string> texts_ = new Dictionary<TMP_Text, string>();
    /// <summary>
    /// Current values of the tokens not kept, applied to every label on each update.
    /// </summary>
    readonly Dictionary<string, string> tokens_ = new Dictionary<string, string>();

    /// <summary>One hidden child per asset; an image settles once all its sprites have loaded or one failed, a text at once.</summary>
    public void Load(XmlAsset.AssetList assetList) {
        // LoadedCount plus FailedCount reaches this total as assets settle.
        TotalCount += assetList.assets.Count;
        foreach (var asset in assetList.assets) {
            var go = new GameObject(asset.name);
            var rect = go.AddComponent<RectTransform>();
            go.SetActive(false);
            rect.SetParent(transform, false);
            objects_[asset] = rect;
            var data = new XmlAssetEventData { asset = asset };
            if (asset is XmlAsset.ImageAsset image) {
                LoadImage(image, go, data);
            } else {
                var label = go.AddComponent<TextMeshProUGUI>();
                texts_[label] = label.text = ((XmlAsset.TextItem)asset).text;
                // A text asset needs nothing fetched, so it counts as loaded at once.
                Settle(data, true);
            }
        }
    }

    void LoadImage(XmlAsset.ImageAsset asset, GameObject go, XmlAssetEventData data) {
        var c = go.AddComponent<XmlImageController>();
        var image = go.GetComponent<Image>();
        c.ImageAsset = asset;
        c.OnActivate = (a, e) => OnActivate.Invoke(new XmlAssetEventData { asset = a, assetEvent = e });
        var paths = new[] { asset.up, asset.over, asset.down, asset.disabled };
        var sets = new Action<Sprite>[] { s => c.UpImage = image.sprite = s, s => c.OverImage = s, s => c.DownImage = s, s => c.DisabledImage = s };
        // Starting at 1 keeps callbacks that run during the loop from reaching zero before every
        // request is issued; the done() after the loop removes it. With up and over set, pending
        // is 3, the two sprites bring it to 1, and the final call settles once.
        int pending = 1;
        bool failed = false;
        Action done = () => { if (--pending == 0) Settle(data, !failed); };
        for (int i = 0; i < paths.Length; i++) {
            if (string.IsNullOrEmpty(paths[i])) continue;
            pending++;
            // Copied per pass because the callbacks may run after i has moved on.
            var set = sets[i];
            // One failure marks the image failed, but it still settles only when the rest finish.
            GlobalServiceLocator.AssetService.GetSprite(paths[i]).Then(s => { set(s); done(); }).Catch(e => { failed = true; done(); });
        }
        done();
    }

    void Settle(XmlAssetEventData data, bool loaded) {
        if (loaded) {
            LoadedCount++;
            OnLoad.Invoke(data);
        } else {
            FailedCount++;
            OnFail.Invoke(data);
        }
    }

    /// <summary>keep bakes the value into the text for good; otherwise the token stays and a later call replaces its value.</summary>
    public void UpdateTextToken(string token, string value, bool keep) {
        if (!keep) tokens_[token] = value;
        // The keys are copied first because the loop writes to texts_.
        foreach (var label in new List<TMP_Text>(texts_.Keys)) {
            // Keeping rewrites the template itself, so the token is gone for later calls.
            if (keep) texts_[label] = texts_[label].Replace(token, value);
            var text = texts_[label];
            foreach (var t in tokens_) text = text.Replace(t.Key, t.Value);
            label.text = text;
        }
    }

    public void ShowAllAssets() {
        foreach (var rect in objects_.Values) rect.gameObject.SetActive(true);
    }

    /// <summary>Each asset's XML x, y (its centre from the parent's centre, y up) and width, height, times scale.</summary>
    public void ScaleAndPositionElements(float scale) {
        foreach (var o in objects_) {
            // With x 10, y -20 and scale 2, the centre sits at (20, -40).
            o.Value.anchoredPosition = new Vector2(o.Key.x, o.Key.y) * scale;
            o.Value.sizeDelta = new Vector2(o.Key.width, o.Key.height) * scale;
        }
    }
}
