/*
 * Base for text elements that show a localized string by key; subclasses supply SetText. After
 * services initialize it fills the text and refreshes it on every UI language change; SetKey swaps
 * the key and refreshes at once.
 */
using UnityEngine;
using System.Collections;
using Services;

public abstract class BaseLocalizedTextController : UIController {
    public string LocalizationKey;

    public abstract void SetText(string text);

    IEnumerator Start() {
        yield return new WaitForServiceInitialization();

        GlobalServiceLocator.LocalizationService.OnUILanguageChanged += HandleLanguageChanged;

        if (!string.IsNullOrEmpty(LocalizationKey)) {
            RefreshLocalizedText();
        }
    }

    void RefreshLocalizedText() {
        SetText(l10n(LocalizationKey));
    }

    void OnDestroy() {
        GlobalServiceLocator.LocalizationService.OnUILanguageChanged -= HandleLanguageChanged;
    }

    void HandleLanguageChanged() {
        RefreshLocalizedText();
    }

    public void SetKey(string key) {
        LocalizationKey = key;
        RefreshLocalizedText();
    }
}
