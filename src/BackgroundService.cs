/// <summary>
/// An XmlDataService that keeps the platform config it is given.
/// </summary>
public class BackgroundService : XmlDataService
{
    private PlatformConfig config_;

    public BackgroundService(PlatformConfig config)
    {
        config_ = config;
    }
}
