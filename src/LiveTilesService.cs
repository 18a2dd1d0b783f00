using System.Xml;

public class LiveTilesService : ILoaded<XmlDocument>
{
    public void Load(XmlDocument doc)
    {
    }
}
