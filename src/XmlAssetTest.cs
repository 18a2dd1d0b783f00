/*
 * Fetches two XML files from the XMLData folder, neither waiting for the other, and deserializes
 * each with XmlSerializer into its own type, storing the results in the public test and
 * anotherTest fields. Unlike the other loaders it skips localization and hands nothing to an
 * XmlAssetLoader.
 */
using System.Xml;
using System.Xml.Serialization;
using RSG;
using UnityEngine;

public class XmlAssetTest : UIController
{
    public Test test;
    public AnotherTest anotherTest;

    private const string FILEPATH_TO_XMLDATA_ASSETS = "XMLData/";

    private void Start ()
    {
        GetText(FILEPATH_TO_XMLDATA_ASSETS + "XMLAssetTest1.xml").Then(str =>
        {
            Debug.Log("[Init] -- XMLAssetTest1.xml - Completed");
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(str);
            this.test = DeserializeTest(xmlDoc);
            Debug.Log("test done");

        });
            
        GetText(FILEPATH_TO_XMLDATA_ASSETS + "XMLAssetTest2.xml").Then(str =>
        {
            Debug.Log("[Init] -- XMLAssetTest2.xml - Completed");

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(str);
            this.anotherTest = DeserializeTest2(xmlDoc);    
            Debug.Log("test2 done");
        });
       
    }

    /// <summary>
    /// Reads through an XmlNodeReader over the already parsed document; the as cast yields null
    /// instead of throwing if the result is not a Test.
    /// </summary>
    private Test DeserializeTest(XmlDocument doc) {
        var serializer = new XmlSerializer(typeof(Test));
        using (var reader = new XmlNodeReader (doc)) {
            return serializer.Deserialize(reader) as Test;
        }
    }

    private AnotherTest DeserializeTest2(XmlDocument doc) {
        var serializer = new XmlSerializer(typeof(AnotherTest));
        using (var reader = new XmlNodeReader (doc)) {
            return serializer.Deserialize(reader) as AnotherTest;
        }
    }

    [XmlRoot("Test")]
    public class Test : XmlAsset.AssetList
    {
        [XmlElement("id")]
        public int id { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// Shares the root name Test with the class above, so either can read a document rooted at
    /// Test; this class is not an AssetList itself, only its Thingy child is.
    /// </summary>
    [XmlRoot("Test")]
    public class AnotherTest
    {
        [XmlElement("id")]
        public int id { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("Thingy")]
        public Thingy thingy { get; set; }

    }

    public class Thingy : XmlAsset.AssetList
    {
        [XmlElement("Junk")]
        public string junk { get; set; }
    }
}
