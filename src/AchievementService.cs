using System.Collections.Generic;
using System.Xml;
using Achievements;

public class AchievementService : ILoaded<XmlDocument>
{
    private List<Achievement> achievements_ = new List<Achievement>();

    public void Load(XmlDocument doc)
    {
    }

    public List<Achievement> GetAchievements()
    {
        return achievements_;
    }
}
