/*
 * Loads a promotion XML once services are ready, localizes and deserializes it, and gives the
 * assets to the XmlAssetLoader on the same object. When the last asset loads, HandleOnLoad fills
 * the time and price tokens with fixed sample values, shows everything and arms a 99-second
 * countdown that Update ticks each frame.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using RSG;
using UnityEngine;

[RequireComponent(typeof(XmlAssetLoader))]
public class PromoTestLoader : UIController
{
    protected PromoXmlTemplate promoTemplate;

    private XmlAssetLoader xmlAssetLoader;

    public string testFilePath;
    /// <summary>
    /// Seconds left on that countdown; zero keeps Update idle.
    /// </summary>
    private float totalCountdownTime = 0.0f;

	// Use this for initialization
	private IEnumerator Start ()
	{
        yield return new WaitForServiceInitialization();

        xmlAssetLoader = GetComponent<XmlAssetLoader>();

        GetText(testFilePath).Then(str => HandleXmlLoaded(str));
	}

    private void HandleOnLoad(XmlAssetLoader.XmlAssetEventData loadEventData)
    {
        Debug.LogFormat("Loaded {0} of {1} assets", xmlAssetLoader.LoadedCount, xmlAssetLoader.TotalCount);

        // Only the event that completes the set, e.g. the third of three, fills the tokens and
        // shows the assets.
        if (xmlAssetLoader.LoadedCount == xmlAssetLoader.TotalCount) {
            xmlAssetLoader.UpdateTextToken("{TIME_SHORT}", TimeUtils.ConvertToHMS(99), false);
            xmlAssetLoader.UpdateTextToken("{PRICE}", "$9.99", false);
            xmlAssetLoader.UpdateTextToken("{FULL_PRICE}", "$99.99", false);
            xmlAssetLoader.UpdateTextToken("{DISCOUNT_PERCENT}", "99%", false);
            totalCountdownTime = 99f;
            xmlAssetLoader.ShowAllAssets();
        }
    }

	// Update is called once per frame
	private void Update ()
	{
        // The null check covers frames that run before Start has finished its wait and fetched the
        // loader.
        if (totalCountdownTime > 0f && xmlAssetLoader != null && xmlAssetLoader.LoadedCount == xmlAssetLoader.TotalCount) {
            int     prevTotalSeconds    = (int) (totalCountdownTime);
            totalCountdownTime -= Time.deltaTime;
            int     totalSeconds        = (int) (totalCountdownTime);

            // The token is rewritten only when the whole second changes: 99 minus a 0.016 frame
            // gives 98.984, cast to 98, so one update, then nothing until 97. Once under 1 second
            // the expired text replaces the time and the timer is zeroed, which stops the
            // countdown.
            if (totalSeconds < 1) {
                totalCountdownTime = 0;
                xmlAssetLoader.UpdateTextToken("{TIME_SHORT}", l10n("GUI_OFFER_EXPIRED"), false);
            } else if (prevTotalSeconds != totalSeconds) {
                xmlAssetLoader.UpdateTextToken("{TIME_SHORT}", TimeUtils.ConvertToHMS(totalSeconds), false);
            }
        }
	}

    private void HandleXmlAssetActivation(XmlAssetLoader.XmlAssetEventData eventData)
    {
        Debug.LogFormat("Activated Asset {0}, action: {1}", eventData.asset.name, eventData.assetEvent.action);
    }

    private void HandleXmlLoaded(string str)
    {
        Debug.LogFormat("[Init] - {0} - Completed", testFilePath);

        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver the parser fetches no external resources, such as DTDs, while reading
        // the string.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(str);

        GlobalServiceLocator.LocalizationService.LocalizeXML(xmlDoc);

         promoTemplate = xmlDoc.Deserialize<PromoXmlTemplate>();
         XmlAsset.AssetList assets = promoTemplate;
         
         xmlAssetLoader.OnLoad.AddListener(this.HandleOnLoad);
         xmlAssetLoader.OnActivate.AddListener(HandleXmlAssetActivation);
         	 
		xmlAssetLoader.Load(assets);

    }

    [XmlRoot("Promotion")]
    public class PromoXmlTemplate : XmlAsset.AssetList
    {
    }
}
