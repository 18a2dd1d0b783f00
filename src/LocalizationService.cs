/*
 * Holds the language list and the active string table. LoadGameLanguages fills Languages, and
 * SetUILanguageId picks one language, whose StringTable file GetStringTableFilename names for the
 * caller to fetch and pass to Load. Load builds a fresh dictionary and swaps it in with one
 * assignment, then raises OnUILanguageChanged. GetLocalizedString and LocalizeXML read the current
 * table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// The game's languages (GameLanguage.xml) and the UI language's string table,
/// &lt;StringTable&gt;&lt;Entry key="KEY"&gt;text&lt;/Entry&gt;&lt;/StringTable&gt;.
/// </summary>
public class LocalizationService
{
    public class Language
    {
        public int Id;
        public string Name;
        public string StringTable;
    }

    private int uiLanguageId_;
    private Dictionary<string, string> strings_ = new Dictionary<string, string>();

    public List<Language> Languages { get; } = new List<Language>();

    public event Action OnUILanguageChanged;

    public void LoadGameLanguages(byte[] data)
    {
        Languages.Clear();
        foreach (XmlElement e in Parse(data).SelectNodes("/GameLanguages/Language"))
        {
            // A missing or non-numeric id makes int.Parse throw, which leaves Languages with only
            // the entries added before it.
            Languages.Add(new Language { Id = int.Parse(e.GetAttribute("id")), Name = e.GetAttribute("name"), StringTable = e.GetAttribute("stringTable") });
        }
    }

    public void SetUILanguageId(int id)
    {
        uiLanguageId_ = id;
    }

    public string GetStringTableFilename()
    {
        // An id that matches no language gives an empty string.
        return Languages.Find(l => l.Id == uiLanguageId_)?.StringTable ?? string.Empty;
    }

    public void Load(byte[] data)
    {
        var strings = new Dictionary<string, string>();
        foreach (XmlElement e in Parse(data).SelectNodes("/StringTable/Entry"))
        {
            // When a key repeats, the last entry's text is kept.
            strings[e.GetAttribute("key")] = e.InnerText;
        }
        // If parsing throws, this assignment is never reached, so the old table stays and no event
        // is raised.
        strings_ = strings;
        OnUILanguageChanged?.Invoke();
    }

    /// <summary>A text node or attribute value that is exactly a string-table key becomes its string.</summary>
    public void LocalizeXML(XmlDocument doc)
    {
        foreach (XmlNode node in doc.SelectNodes("//text() | //@*"))
        {
            if (strings_.TryGetValue(node.Value, out var text)) node.Value = text;
        }
    }

    public string GetLocalizedString(string key)
    {
        return strings_.TryGetValue(key, out var text) ? text : key;
    }

    private static XmlDocument Parse(byte[] data)
    {
        var doc = new XmlDocument();
        doc.Load(new MemoryStream(data));
        return doc;
    }
}

namespace Localization
{
}
