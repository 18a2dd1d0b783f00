using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The XML shape of a popup or promotion: a root element (named by the AssetList subclass) holding
/// &lt;Image&gt; and &lt;Text&gt; elements in drawing order.
/// </summary>
public static class XmlAsset {
    public class AssetList {
        [XmlElement("Image", typeof(ImageAsset))]
        [XmlElement("Text", typeof(TextItem))]
        public List<Asset> assets = new List<Asset>();
    }

    /// <summary>
    /// x, y: the centre from the popup's centre (y up); width, height; all in design units, scaled by ScaleAndPositionElements.
    /// </summary>
    public class Asset {
        [XmlAttribute] public string name;
        [XmlAttribute] public float x;
        [XmlAttribute] public float y;
        [XmlAttribute] public float width;
        [XmlAttribute] public float height;
    }

    /// <summary>
    /// &lt;Image name="buy" up="a.png" over="b.png" down="c.png" disabled="d.png" oneClickOnly="true"&gt;
    /// with &lt;Event on="click" action="..." data="..."/&gt; children.
    /// </summary>
    public class ImageAsset : Asset {
        [XmlAttribute] public string up;
        [XmlAttribute] public string over;
        [XmlAttribute] public string down;
        [XmlAttribute] public string disabled;
        [XmlAttribute] public bool oneClickOnly;
        [XmlElement("Event")] public List<Event> events = new List<Event>();
    }

    /// <summary>
    /// &lt;Text name="price"&gt;Only {PRICE}&lt;/Text&gt;: {TOKENS} are filled by XmlAssetLoader.UpdateTextToken.
    /// </summary>
    public class TextItem : Asset {
        [XmlText] public string text;
    }

    public class Event {
        public const string kOnClick = "click";

        [XmlAttribute] public string on;
        [XmlAttribute] public string action;
        [XmlAttribute] public string data;
    }
}
