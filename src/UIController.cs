/*
 * Protected helpers for UI subclasses. Asset reads go through GlobalServiceLocator.AssetService,
 * so the locator must be set up first. Sounds and dialogs look up the AudioController,
 * DialogProvider and Canvas with FindObjectOfType on each call, so those objects must be in the
 * scene or the call throws. The five public ShowDialog overloads all end in the private one,
 * passing null for any icon or icon type they omit.
 */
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

    // An animation is "<name>.bytes" (its data) and "<name>.png" (its texture) under the asset folder.
    protected IPromise<LWFData> GetLWFData(string name) {
        var assets = GlobalServiceLocator.AssetService;
        // The two reads run in turn, and the png is read only after the bytes arrive; if either
        // read is rejected, the returned promise is rejected.
        return assets.GetBytes(name + ".bytes").Then(data => assets.GetSprite(name + ".png")
            .Then(sprite => new LWFData { Data = data, Texture = sprite.texture }));
    }

    protected void PlaySound(string sound) {
        FindObjectOfType<AudioController>().PlaySoundEffect(sound);
    }

    protected void PreloadSounds(string sound) {
        FindObjectOfType<AudioController>().CacheSound(sound);
    }

    /// <summary>
    /// Falls back to the key itself when the string table has no entry for it.
    /// </summary>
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

    /// <summary>
    /// Overloads without a title pass an empty string as the title.
    /// </summary>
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
        // The fields are written to what Clone returns, not to the entry held in Presets.
        var details = DialogDetails.Presets[preset].Clone();
        details.title = title;
        details.message = message;
        details.iconImage = icon;
        // Without an icon type, the preset's own type stays; the icon image is always replaced,
        // and it is set to null when none was passed.
        if (iconType.HasValue) details.iconType = iconType.Value;
        var dialog = Instantiate(FindObjectOfType<DialogProvider>().Prefab, FindObjectOfType<Canvas>().transform);
        dialog.Show(details);
        return dialog;
    }
}
