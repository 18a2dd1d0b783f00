using System.Xml;

public class BackgroundService : ILoaded<XmlDocument>
{
    private PlatformConfig config_;

    public BackgroundService(PlatformConfig config)
    {
        config_ = config;
    }

    public void Load(XmlDocument doc)
    {
    }
}
