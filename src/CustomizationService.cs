using System.Xml;
using Services;

public class CustomizationService : ILoaded<XmlDocument>
{
    public void Load(XmlDocument doc)
    {
    }

    public LobbyIcon GetLobbyIconData(int id)
    {
        return null;
    }
}
