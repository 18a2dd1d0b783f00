using System.Xml;

public class BackgroundService : ILoaded<XmlDocument>
{
    private PlatformConfig config_;

    public BackgroundService(PlatformConfig config)
    {
        config_ = config;
    }

    // Nothing in the game reads this file's data yet; the service keeps the document.
    private XmlDocument data_;

    public void Load(XmlDocument doc)
    {
        data_ = doc;
    }
}
