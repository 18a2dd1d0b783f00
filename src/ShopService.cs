/*
 * Shop service that keeps the network service, profile, platform config and logger it is
 * constructed with, plus a username supplied later.
 */
using BMG;

public class ShopService : XmlDataService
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

    /// <summary>
    /// Overwrites any earlier username, and a null is stored as it is.
    /// </summary>
    public void SetUsername(string username)
    {
        username_ = username;
    }
}
