/*
 * Parses the id attribute of each /Achievements/Achievement element into a list. GetAchievements
 * returns that same list object, so a later Load also changes what earlier callers hold.
 */
using System.Collections.Generic;
using System.Xml;
using Achievements;

public class AchievementService : ILoaded<XmlDocument>
{
    private List<Achievement> achievements_ = new List<Achievement>();

    /// <summary>&lt;Achievements&gt;&lt;Achievement id="1"/&gt;...; a reload replaces the list.</summary>
    public void Load(XmlDocument doc)
    {
        achievements_.Clear();
        foreach (XmlElement e in doc.SelectNodes("/Achievements/Achievement"))
        {
            achievements_.Add(new Achievement { id = int.Parse(e.GetAttribute("id")) });
        }
    }

    public List<Achievement> GetAchievements()
    {
        return achievements_;
    }
}
