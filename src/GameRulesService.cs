using System.Xml;

public class GameRulesService : ILoaded<XmlDocument>
{
    private GameRules gameRules_;

    public void Load(XmlDocument doc)
    {
    }

    public GameRules GetGameRules()
    {
        return gameRules_;
    }
}
