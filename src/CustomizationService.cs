/*
 * Holds the lobby icons read from a customization XML document, keyed by id, and returns one by
 * id; each Load replaces the whole set.
 */
using System.Collections.Generic;
using System.Xml;
using Services;

public class CustomizationService : ILoaded<XmlDocument>
{
    private Dictionary<int, LobbyIcon> lobbyIcons_ = new Dictionary<int, LobbyIcon>();

    /// <summary>Lobby icons from &lt;Customization&gt;&lt;LobbyIcons&gt;&lt;LobbyIcon id="0" TileFile="..."/&gt;.</summary>
    public void Load(XmlDocument doc)
    {
        // Clearing first means a reload drops icons absent from the new document.
        lobbyIcons_.Clear();
        foreach (XmlElement e in doc.SelectNodes("/Customization/LobbyIcons/LobbyIcon"))
        {
            // An element without a numeric id makes int.Parse throw, ending the load part way with
            // earlier icons kept.
            var icon = new LobbyIcon { Id = int.Parse(e.GetAttribute("id")), TileFile = e.GetAttribute("TileFile") };
            // A duplicate id keeps the later element rather than throwing.
            lobbyIcons_[icon.Id] = icon;
        }
    }

    // Throws KeyNotFoundException for an id that was not loaded.
    public LobbyIcon GetLobbyIconData(int id)
    {
        return lobbyIcons_[id];
    }
}
