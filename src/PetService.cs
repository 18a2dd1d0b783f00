using System.Xml;

public class PetService : ILoaded<XmlDocument>
{
    public void Load(XmlDocument doc)
    {
    }
}
