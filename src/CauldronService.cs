/// <summary>
/// An XmlDataService that keeps the network service it is given.
/// </summary>
public class CauldronService : XmlDataService
{
    private TOSNetworkService network_;

    public CauldronService(TOSNetworkService network)
    {
        network_ = network;
    }
}
