using System.Xml;

public class HouseService : ILoaded<XmlDocument>
{
    public void Load(XmlDocument doc)
    {
    }
}
