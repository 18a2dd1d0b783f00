using System;
using System.Xml;

public class LocalizationService
{
    private int uiLanguageId_;

    public event Action OnUILanguageChanged;

    public void LoadGameLanguages(byte[] data)
    {
    }

    public void SetUILanguageId(int id)
    {
        uiLanguageId_ = id;
    }

    public string GetStringTableFilename()
    {
        return string.Empty;
    }

    public void Load(byte[] data)
    {
    }

    public void LocalizeXML(XmlDocument doc)
    {
    }

    public string GetLocalizedString(string key)
    {
        return key;
    }
}

namespace Localization
{
}
