/*
 * Plays sound effects and music tracks whose clips are fetched on demand through the asset service
 * and cached by name. One shared source plays effects as one-shots; each PlayMusic call adds its
 * own source keyed by sound name and tagged with a channel, so the volume and mute properties can
 * update every source on that channel. Concurrent requests for the same clip share one pending
 * promise. User settings are applied once services are ready and again on every settings change.
 */
using System.Collections;
using System.Collections.Generic;
using RSG;
using Services;
using UnityEngine;

public class AudioController : MonoBehaviour {
    public enum AudioChannel {
        Effect,
        Music
    }

    AudioSource EffectsSource;

    private class AudioTrack {
        public AudioSource source;
        public AudioChannel channel;
    }

    /// <summary>
    /// Tracks by sound name; one entry per name, since PlayMusic stops any existing track of that
    /// name before adding.
    /// </summary>
    private Dictionary<string, AudioTrack> MusicTracks = new Dictionary<string, AudioTrack>();
    private Dictionary<string, AudioClip> audioClipCache = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Downloads in flight by name, so repeated requests attach to the same promise instead of
    /// fetching twice; entries leave on success or failure.
    /// </summary>
    private Dictionary<string, IPromise<AudioClip>> pendingDownloads = new Dictionary<string, IPromise<AudioClip>>();

    public float MusicVolume {
        get { return musicVolume_; }
        set {
            musicVolume_ = value;

            foreach (var item in MusicTracks) {
                if (item.Value.channel == AudioChannel.Music) {
                    item.Value.source.volume = musicVolume_;
                }
            }
        }
    }
    private float musicVolume_;

    public bool MusicMuted {
        get { return musicMuted_; }
        set {
            musicMuted_ = value;

            foreach (var item in MusicTracks) {
                if (item.Value.channel == AudioChannel.Music) {
                    item.Value.source.mute = musicMuted_;
                }
            }
        }
    }
    private bool musicMuted_;

    public float EffectsVolume {
        get { return effectsVolume_; }
        set {
            effectsVolume_ = value;

            // Effect-channel tracks started through PlayMusic follow the effects settings too,
            // along with the one-shot source.
            foreach (var item in MusicTracks) {
                if (item.Value.channel == AudioChannel.Effect) {
                    item.Value.source.volume = effectsVolume_;
                }
            }

            EffectsSource.volume = effectsVolume_;
        }
    }
    private float effectsVolume_;

    public bool EffectsMuted {
        get { return effectsMuted_; }
        set {
            effectsMuted_ = value;

            foreach (var item in MusicTracks) {
                if (item.Value.channel == AudioChannel.Effect) {
                    item.Value.source.mute = effectsMuted_;
                }
            }

            EffectsSource.mute = effectsMuted_;
        }
    }
    private bool effectsMuted_;

    public void Awake() {
        EffectsSource = gameObject.AddComponent<AudioSource>();
    }

    IEnumerator Start() {
        yield return new WaitForServiceInitialization();

        GlobalServiceLocator.UserService.OnUserSettingsChanged += ApplyUserSettings;

        ApplyUserSettings();
    }

    public void OnDestroy() {
        GlobalServiceLocator.UserService.OnUserSettingsChanged -= ApplyUserSettings;
    }

    public void ApplyUserSettings() {
        MusicVolume = GlobalServiceLocator.UserService.Settings.MusicVolume;
        EffectsVolume = GlobalServiceLocator.UserService.Settings.SoundEffectsVolume;

        MusicMuted = GlobalServiceLocator.UserService.Settings.MusicMuted;
        EffectsMuted = GlobalServiceLocator.UserService.Settings.SoundEffectsMuted;
    }

    /// <summary>
    /// Returns null when the clip is already cached or pending, so callers check both dictionaries
    /// first, as PlaySoundEffect and PlayMusic do.
    /// </summary>
    public IPromise<AudioClip> CacheSound(string sound) {
        IPromise<AudioClip> audioClipPromise = null;

        if (!audioClipCache.ContainsKey(sound) && !pendingDownloads.ContainsKey(sound)) {
            audioClipPromise = GlobalServiceLocator.AssetService.GetAudioClip(sound, this).Then(ac => {
                // Handle success
                audioClipCache.Add(sound, ac);
                pendingDownloads.Remove(sound);
            });

            // Errors are logged here while the caller still receives the original promise; a failed
            // download is no longer pending, so the next request fetches the clip again.
            audioClipPromise.Catch(ex => {
                // Handle errors
                Debug.LogException(ex);
                pendingDownloads.Remove(sound);
            });

            pendingDownloads.Add(sound, audioClipPromise);
        }

        return audioClipPromise;
    }

    public void PlaySoundEffect(string sound) {
        // A cached clip plays now; otherwise it plays when the pending or newly started download
        // completes.
        if (audioClipCache.ContainsKey(sound)) {
            EffectsSource.PlayOneShot(audioClipCache[sound]);
        } else {
            IPromise<AudioClip> promise;

            if (pendingDownloads.ContainsKey(sound)) {
                promise = pendingDownloads[sound];
            } else {
                promise = CacheSound(sound);
            }

            promise.Then(c => {
                EffectsSource.PlayOneShot(c);
            });
        }
    }

    public void StopEffects() {
        EffectsSource.Stop();
    }

    /// <summary>
    /// Null or empty stops and removes every track; otherwise only that name's track goes, and
    /// unknown names are ignored.
    /// </summary>
    public void StopMusic(string sound = null) {
        if (string.IsNullOrEmpty(sound)) { // Stop all sounds
            foreach (var item in MusicTracks) {
                item.Value.source.Stop();
                // Each track owns its AudioSource component, so clearing the entries also destroys
                // the sources instead of leaving them on the object.
                Destroy(item.Value.source);
            }

            MusicTracks.Clear();
        } else if (MusicTracks.ContainsKey(sound)) {
            MusicTracks[sound].source.Stop();
            // Kill Source, needed for looping sounds
            // Needed for looping sounds to stop
            Destroy(MusicTracks[sound].source);

            MusicTracks.Remove(sound);
        }
    }

    public bool IsMusicPlaying(string sound) {
        bool retval = false;

        // False for null or empty names, unknown names, and tracks whose clip has not started yet
        // or has finished.
        if (!string.IsNullOrEmpty(sound) && MusicTracks.ContainsKey(sound) && MusicTracks[sound].source.isPlaying) {
            retval = true;
        }

        return retval;
    }

    public void PlayMusic(string sound, bool loop = true, AudioChannel channel = AudioChannel.Music) {
        // Stop Song.
        StopMusic(sound);

        // Each track gets a new AudioSource on this object, set from its channel's current volume
        // and mute so it matches the tracks already playing.
        AudioTrack track = new AudioTrack();
        track.source = gameObject.AddComponent<AudioSource>();
        track.channel = channel;
        MusicTracks.Add(sound, track);

        track.source.loop = loop;
        // E.g. channel Effect with EffectsVolume 0.5 starts at 0.5 whatever MusicVolume is.
        track.source.volume = channel == AudioChannel.Music ? MusicVolume : EffectsVolume;
        track.source.mute = channel == AudioChannel.Music ? MusicMuted : EffectsMuted;

        if (audioClipCache.ContainsKey(sound)) {
            track.source.clip = audioClipCache[sound];
            track.source.Play();
        } else {
            IPromise<AudioClip> promise;

            if (pendingDownloads.ContainsKey(sound)) {
                promise = pendingDownloads[sound];
            } else {
                promise = CacheSound(sound);
            }

            // A track stopped or replaced while its clip downloads stays silent.
            promise.Then(c => {
                if (MusicTracks.ContainsKey(sound) && MusicTracks[sound] == track) {
                    track.source.clip = c;
                    track.source.Play();
                }
            });
        }
    }
}
