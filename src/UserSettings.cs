public class UserSettings
{
    public int UILanguage;
    public float MusicVolume = 1f;
    public float SoundEffectsVolume = 1f;
    public bool MusicMuted;
    public bool SoundEffectsMuted;
}
