using System.Xml;

public class CauldronService : ILoaded<XmlDocument>
{
    private TOSNetworkService network_;

    public CauldronService(TOSNetworkService network)
    {
        network_ = network;
    }

    public void Load(XmlDocument doc)
    {
    }
}
