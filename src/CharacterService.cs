using System.Xml;

public class CharacterService : ILoaded<XmlDocument>
{
    public void Load(XmlDocument doc)
    {
    }
}
