using System;
using RSG;
using Salem.Loading;
using UnityEngine;

/// <summary>
/// Base of the game's UI components: asset reads, sounds, localized strings, prefabs and dialogs.
/// </summary>
public class UIController : MonoBehaviour {
    protected IPromise<string> GetText(string file) {
        return GlobalServiceLocator.AssetService.GetText(file);
    }

    protected IPromise<byte[]> GetBytes(string file) {
        return GlobalServiceLocator.AssetService.GetBytes(file);
    }

    protected IPromise<Sprite> CreateSprite(string file) {
        return GlobalServiceLocator.AssetService.GetSprite(file);
    }

    // Issue 10 reads the animation data and texture; until then every request rejects.
    protected IPromise<LWFData> GetLWFData(string name) {
        return Promise<LWFData>.Rejected(new Exception("No LWF loader yet: " + name));
    }

    protected void PlaySound(string sound) {
        FindObjectOfType<AudioController>().PlaySoundEffect(sound);
    }

    protected void PreloadSounds(string sound) {
        FindObjectOfType<AudioController>().CacheSound(sound);
    }

    protected string l10n(string key) {
        return GlobalServiceLocator.LocalizationService.GetLocalizedString(key);
    }

    protected T CreatePrefab<T>(T prefab, Transform parent) where T : Component {
        return Instantiate(prefab, parent);
    }

    protected DialogController ShowDialog(string title, string message, DialogDetails.IconType iconType, DialogDetails.Preset preset) {
        return ShowDialog(title, message, null, iconType, preset);
    }

    protected DialogController ShowDialog(string title, string message, DialogDetails.Preset preset) {
        return ShowDialog(title, message, null, null, preset);
    }

    protected DialogController ShowDialog(string message, DialogDetails.Preset preset) {
        return ShowDialog(string.Empty, message, null, null, preset);
    }

    protected DialogController ShowDialog(string title, string message, Sprite icon, DialogDetails.Preset preset) {
        return ShowDialog(title, message, icon, null, preset);
    }

    protected DialogController ShowDialog(string message, DialogDetails.IconType iconType, DialogDetails.Preset preset) {
        return ShowDialog(string.Empty, message, null, iconType, preset);
    }

    // A clone of the preset, shown by a copy of the scene's DialogProvider.Prefab under the scene's Canvas.
    private DialogController ShowDialog(string title, string message, Sprite icon, DialogDetails.IconType? iconType, DialogDetails.Preset preset) {
        var details = DialogDetails.Presets[preset].Clone();
        details.title = title;
        details.message = message;
        details.iconImage = icon;
        if (iconType.HasValue) details.iconType = iconType.Value;
        var dialog = Instantiate(FindObjectOfType<DialogProvider>().Prefab, FindObjectOfType<Canvas>().transform);
        dialog.Show(details);
        return dialog;
    }
}
