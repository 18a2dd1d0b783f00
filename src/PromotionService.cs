/// <summary>
/// An XmlDataService subclass that keeps the network service it is constructed with.
/// </summary>
public class PromotionService : XmlDataService
{
    private TOSNetworkService network_;

    public PromotionService(TOSNetworkService network)
    {
        network_ = network;
    }
}
