using System.Xml;

public class PetService : ILoaded<XmlDocument>
{
    // Nothing in the game reads this file's data yet; the service keeps the document.
    private XmlDocument data_;

    public void Load(XmlDocument doc)
    {
        data_ = doc;
    }
}
