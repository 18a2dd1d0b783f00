/*
 * Builds a GameRules object from one XML document: roles with their tag sets, winning groups and
 * game modes. The stored rules are replaced only after everything parses, so a throw keeps the
 * previous rules. GetGameRules is null before the first successful Load.
 */
using System;
using System.Xml;

public class GameRulesService : ILoaded<XmlDocument>
{
    private GameRules gameRules_;

    public void Load(XmlDocument doc)
    {
        var rules = new GameRules();
        foreach (XmlElement e in doc.SelectNodes("/GameRules/Roles/Role"))
        {
            var role = new Role { Id = int.Parse(e.GetAttribute("id")), Name = e.GetAttribute("name"), Faction = int.Parse(e.GetAttribute("faction")) };
            // A missing tags attribute reads as empty and adds no tags; an unknown tag name makes
            // Enum.Parse throw.
            foreach (var tag in e.GetAttribute("tags").Split(' ', StringSplitOptions.RemoveEmptyEntries))
                role.Tags.Set(Enum.Parse<RoleTag>(tag));
            // A repeated id overwrites the earlier entry, here and for game modes.
            rules.Roles[role.Id] = role;
        }
        foreach (XmlElement e in doc.SelectNodes("/GameRules/WinningGroups/WinningGroup"))
            rules.WinningGroups.Add(new WinningGroup { Id = int.Parse(e.GetAttribute("id")), IsDraw = e.GetAttribute("isDraw") == "true" });
        foreach (XmlElement e in doc.SelectNodes("/GameRules/GameModes/GameMode"))
        {
            var mode = new GameMode { Id = int.Parse(e.GetAttribute("id")), Name = e.GetAttribute("name") };
            rules.GameModes[mode.Id] = mode;
        }
        gameRules_ = rules;
    }

    public GameRules GetGameRules()
    {
        return gameRules_;
    }
}
