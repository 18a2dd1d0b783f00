using System.Xml;

/// <summary>
/// A data service whose file nothing in the game reads yet: it keeps the loaded document.
/// </summary>
public class XmlDataService : ILoaded<XmlDocument>
{
    protected XmlDocument data_;

    public void Load(XmlDocument doc)
    {
        data_ = doc;
    }
}
