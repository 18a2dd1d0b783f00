/*
 * Each new UserSettings reads all five values from PlayerPrefs in its field initializers. Save
 * writes all five back and calls PlayerPrefs.Save to store them.
 */
using UnityEngine;

/// <summary>
/// The player's settings, read from PlayerPrefs with these defaults until Save stores them.
/// </summary>
public class UserSettings
{
    public int UILanguage = PlayerPrefs.GetInt("Settings.UILanguage", 0);
    public float MusicVolume = PlayerPrefs.GetFloat("Settings.MusicVolume", 1f);
    public float SoundEffectsVolume = PlayerPrefs.GetFloat("Settings.SoundEffectsVolume", 1f);
    /// <summary>
    /// Mute flags are stored as 1 or 0, and any other stored value, or none, reads as false.
    /// </summary>
    public bool MusicMuted = PlayerPrefs.GetInt("Settings.MusicMuted") == 1;
    public bool SoundEffectsMuted = PlayerPrefs.GetInt("Settings.SoundEffectsMuted") == 1;

    public void Save()
    {
        PlayerPrefs.SetInt("Settings.UILanguage", UILanguage);
        PlayerPrefs.SetFloat("Settings.MusicVolume", MusicVolume);
        PlayerPrefs.SetFloat("Settings.SoundEffectsVolume", SoundEffectsVolume);
        PlayerPrefs.SetInt("Settings.MusicMuted", MusicMuted ? 1 : 0);
        PlayerPrefs.SetInt("Settings.SoundEffectsMuted", SoundEffectsMuted ? 1 : 0);
        PlayerPrefs.Save();
    }
}
