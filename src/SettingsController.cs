using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The settings panel of the burger menu.
/// </summary>
public class SettingsController : MonoBehaviour {
    public Dropdown LanguageDropdown;

    /// <summary>Lists the loaded languages with the current one selected; a choice changes the UI language.</summary>
    public void InitializeDropdowns() {
        var languages = GlobalServiceLocator.LocalizationService.Languages;
        LanguageDropdown.onValueChanged.RemoveAllListeners();
        LanguageDropdown.ClearOptions();
        LanguageDropdown.AddOptions(languages.ConvertAll(l => l.Name));
        LanguageDropdown.value = languages.FindIndex(l => l.Id == GlobalServiceLocator.UserService.Settings.UILanguage);
        LanguageDropdown.onValueChanged.AddListener(index => GlobalServiceLocator.UserService.SetUILanguage(languages[index].Id));
    }
}
