/*
 * Once services are ready, reads the XML at testFilePath, localizes it, deserializes it as a
 * Test-rooted asset list and gives it to the XmlAssetLoader on the same object. Its handlers only
 * log, apart from showing all assets when the loaded count reaches the total.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using RSG;

using UnityEngine;

[RequireComponent(typeof(XmlAssetLoader))]
public class TestXmlAsssetLoader : UIController {

    protected TestFileTemplate template;

    public string testFilePath;

    // Use this for initialization
    IEnumerator Start ()
    {
        yield return new WaitForServiceInitialization();

        GetText(testFilePath).Then(str => HandleXmlLoaded(str));
    }

    private void HandleXmlLoaded(string str) {
        Debug.LogFormat("[Init] - {0} - Completed", testFilePath);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(str);

        GlobalServiceLocator.LocalizationService.LocalizeXML(xmlDoc);

        var loader = GetComponent<XmlAssetLoader>();

        // Handlers are attached before Load so no loading event is missed; the count check makes
        // ShowAllAssets run only on the final load event.
        loader.OnLoad.AddListener((XmlAssetLoader.XmlAssetEventData e) => {
            Debug.LogFormat("Loaded {0} of {1} assets", loader.LoadedCount, loader.TotalCount);
            if (loader.LoadedCount == loader.TotalCount) {
                loader.ShowAllAssets();
            }
        });

        loader.OnActivate.AddListener((XmlAssetLoader.XmlAssetEventData e) => {
            Debug.LogFormat("Selected Asset {0}", e.asset.name);
        });

        this.template = xmlDoc.Deserialize<TestFileTemplate>();
        XmlAsset.AssetList assets = this.template;
		loader.Load(assets);
        // Logged as soon as Load returns; showing the assets is left to the OnLoad handler.
        Debug.Log("test done");
    }

    [XmlRoot("Test")]
    public class TestFileTemplate : XmlAsset.AssetList
    {
    }

}
