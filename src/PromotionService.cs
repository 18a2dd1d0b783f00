using System.Xml;

public class PromotionService : ILoaded<XmlDocument>
{
    private TOSNetworkService network_;

    public PromotionService(TOSNetworkService network)
    {
        network_ = network;
    }

    // Nothing in the game reads this file's data yet; the service keeps the document.
    private XmlDocument data_;

    public void Load(XmlDocument doc)
    {
        data_ = doc;
    }
}
