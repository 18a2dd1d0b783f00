using System.Xml;

public class PromotionService : ILoaded<XmlDocument>
{
    private TOSNetworkService network_;

    public PromotionService(TOSNetworkService network)
    {
        network_ = network;
    }

    public void Load(XmlDocument doc)
    {
    }
}
