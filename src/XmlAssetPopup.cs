/*
 * Shows a popup described by an XML file: ShowPopup turns on a preload bar and stores optional
 * tokens, then the fetched text gets its image tokens substituted, is parsed, localized,
 * deserialized and handed to the XmlAssetLoader. Each load or failure event advances the bar, and
 * once every asset has loaded or failed, text tokens are applied, the assets are shown and scaled,
 * and the bar is hidden. Activations are forwarded to OnXmlAssetAction as an action and data pair.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using RSG;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[RequireComponent(typeof(XmlAssetLoader))]
public class XmlAssetPopup : UIController
{
    public PreloadBar preloadBar;

    /// <summary>
    /// Starts as a no-op so activations can be forwarded when nobody has subscribed.
    /// </summary>
    public Action<string, string> OnXmlAssetAction = (a, b) => {};

    protected PopupXml popupXml;

    protected List<Tuple<string, string> > textReplacementTokens_;
    protected List<Tuple<string, string> > imageReplacementTokens_;

    private XmlAssetLoader xmlAssetLoader_;
	/// <summary>
	/// Fetched on first use and cached; RequireComponent keeps a loader on the same object.
	/// </summary>
	protected XmlAssetLoader xmlAssetLoader {
		get {
		    if (xmlAssetLoader_ == null)
                xmlAssetLoader_ = GetComponent<XmlAssetLoader>();
			return xmlAssetLoader_;
		}
	}


    public void ShowPopup(string path, List<Tuple<string, string>> textReplacementTokens = null, List<Tuple<string, string>> imageReplacementTokens = null)
    {
        preloadBar.gameObject.SetActive(true);
        // Starts the bar at 0 of 1 until the real asset total is known.
        preloadBar.SetProgress(0, 1, false);

        textReplacementTokens_ = textReplacementTokens;
        imageReplacementTokens_ = imageReplacementTokens;

        GetText(path).Then(str => HandleXmlLoaded(str));
    }

    private void HandleOnLoad(XmlAssetLoader.XmlAssetEventData loadEventData)
    {
        HandleAssetProgress();
    }

    private void HandleOnFail(XmlAssetLoader.XmlAssetEventData loadEventData)
    {
        HandleAssetProgress();
    }

    private void HandleAssetProgress()
    {
        Debug.LogFormat("Loaded {0} of {1} assets ({2} Failed)", xmlAssetLoader.LoadedCount, xmlAssetLoader.TotalCount, xmlAssetLoader.FailedCount);
        // Failed assets count toward completion, so the popup still opens with some missing: 5
        // assets with 3 loaded and 2 failed gives 5 and shows it. Text token keys are wrapped in
        // braces, so ("PRICE", "$1") fills {PRICE}.
        if (xmlAssetLoader.LoadedCount + xmlAssetLoader.FailedCount == xmlAssetLoader.TotalCount) {
            if (textReplacementTokens_ != null)
                foreach (var tuple in textReplacementTokens_)
                    xmlAssetLoader.UpdateTextToken("{" + tuple.Item1 + "}", tuple.Item2, false);
            xmlAssetLoader.ShowAllAssets();
            preloadBar.gameObject.SetActive(false);

            xmlAssetLoader.ScaleAndPositionElements(0.9f);
        }
		preloadBar.SetProgress(xmlAssetLoader.LoadedCount, xmlAssetLoader.TotalCount, true);
	}
	
	private void Update()
    {
	
	}

    private void HandleXmlAssetActivation(XmlAssetLoader.XmlAssetEventData eventData)
    {
		string action = eventData.assetEvent.action;
		string data = eventData.assetEvent.data;
        OnXmlAssetAction(action, data);
    }

    private void HandleXmlLoaded(string str)
    {
        Debug.LogFormat("XMLAssetPopup XML loaded.");

        // Image tokens are replaced in the raw XML text before parsing, so they can sit anywhere
        // in the markup: ("ICON", "a.png") turns every {ICON} into a.png.
        if (imageReplacementTokens_ != null)
            foreach (var tuple in imageReplacementTokens_)
                str = str.Replace("{" + tuple.Item1 + "}", tuple.Item2);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(str);

        GlobalServiceLocator.LocalizationService.LocalizeXML(xmlDoc);

        this.popupXml = xmlDoc.Deserialize<PopupXml>();

        // Listeners are attached before Load so that events raised during loading reach them, and
        // once only, however often the popup is shown.
        xmlAssetLoader.OnLoad.RemoveListener(this.HandleOnLoad);
        xmlAssetLoader.OnFail.RemoveListener(this.HandleOnFail);
        xmlAssetLoader.OnActivate.RemoveListener(HandleXmlAssetActivation);
        xmlAssetLoader.OnLoad.AddListener(this.HandleOnLoad);
        xmlAssetLoader.OnFail.AddListener(this.HandleOnFail);
        xmlAssetLoader.OnActivate.AddListener(HandleXmlAssetActivation);

        xmlAssetLoader.Load(popupXml);
	}

    [XmlRoot("UI")]
    public class PopupXml : XmlAsset.AssetList
    {
    }
}
