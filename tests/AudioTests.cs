/*
 * Checks the booted scene's audio controller, running frames with TestScene.Until: an effect is
 * fetched once and reused, music stopped while loading stays silent, music follows later settings,
 * and a failed load can be requested again.
 */
using UnityEngine;
using Xunit;

public class AudioTests
{
    [Fact]
    public void EffectsPlayOnceLoadedAndMusicFollowsLaterSettings()
    {
        using var scene = new TestScene().Boot();
        const string click = "Sound/Common/ClickSound", chat = "Sound/Common/ChatboxSound";
        var audio = UnityEngine.Object.FindObjectOfType<AudioController>();
        var effects = audio.GetComponent<AudioSource>();
        Assert.NotNull(audio.CacheSound(click));
        // A second request for a path already asked for gives null, so the clip is fetched only
        // once.
        Assert.Null(audio.CacheSound(click));
        audio.PlaySoundEffect(click);
        // The effect waits for its clip, so nothing plays until frames have run.
        Assert.Empty(effects.oneShots);
        scene.Until(() => effects.oneShots.Count == 1);
        audio.PlaySoundEffect(click);
        Assert.Same(effects.oneShots[0], effects.oneShots[1]);
        Assert.Equal(click, effects.oneShots[0].name);

        // A track stopped while its clip downloads stays silent.
        audio.PlayMusic(chat);
        var stopped = audio.GetComponents<AudioSource>()[^1];
        audio.StopMusic();
        audio.PlayMusic(chat);
        var track = audio.GetComponents<AudioSource>()[^1];
        scene.Until(() => audio.IsMusicPlaying(chat));
        Assert.False(stopped.isPlaying);
        Assert.Equal((chat, true), (track.clip.name, track.loop));
        var settings = GlobalServiceLocator.UserService.Settings;
        settings.MusicVolume = 0.25f;
        settings.MusicMuted = true;
        // Re-applying the current UI language is what pushes the changed settings here; only the
        // music source takes the mute, and the effects source stays unmuted.
        GlobalServiceLocator.UserService.SetUILanguage(settings.UILanguage);
        Assert.Equal((0.25f, true, false), (track.volume, track.mute, effects.mute));

        // A failed download is not pending for good: the next request fetches again.
        var failed = audio.CacheSound("Sound/Common/Missing");
        var rejected = false;
        failed.Catch(e => rejected = true);
        scene.Until(() => rejected);
        // Unlike the repeated click request, this one gives a new load instead of null.
        Assert.NotNull(audio.CacheSound("Sound/Common/Missing"));
    }
}
