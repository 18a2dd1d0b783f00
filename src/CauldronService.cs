using System.Xml;

public class CauldronService : ILoaded<XmlDocument>
{
    private TOSNetworkService network_;

    public CauldronService(TOSNetworkService network)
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
