using System.Xml;
using BMG;

public class ShopService : ILoaded<XmlDocument>
{
    private TOSNetworkService network_;
    private SharedInfoProfile profile_;
    private PlatformConfig config_;
    private IServiceLogger logger_;
    private string username_;

    public ShopService(TOSNetworkService network, SharedInfoProfile profile, PlatformConfig config, IServiceLogger logger)
    {
        network_ = network;
        profile_ = profile;
        config_ = config;
        logger_ = logger;
    }

    public IStore Store => config_.Store;

    // Nothing in the game reads this file's data yet; the service keeps the document.
    private XmlDocument data_;

    public void Load(XmlDocument doc)
    {
        data_ = doc;
    }

    public void SetUsername(string username)
    {
        username_ = username;
    }
}
