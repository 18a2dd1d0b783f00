/*
 * Plays the gree_logo placeholder through LWFLoader and SalemLWF. Load asserts that the promise
 * has already resolved when Load returns, so loading completes synchronously here. Frames records
 * the currentFrame of every OnMovieFrame raised during a given number of frames. The tests cover
 * end frame and looping, play settings made with autoPlay off, fitting into a RectTransform, and a
 * missing file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LWF;
using UnityEngine;
using Xunit;

public class LwfTests
{
    // Shipped placeholder: movie "gree_logo", 30 frames, bounds (0, 0)-(200, 100).
    static LWFLoader Loader(string name, bool autoPlay = true)
    {
        var loader = new GameObject("lwf").AddComponent<LWFLoader>();
        loader.Load(name, autoPlay: autoPlay);
        return loader;
    }

    static SalemLWF Load(bool autoPlay = true)
    {
        var loader = Loader("gree_logo/gree_logo", autoPlay);
        var resolved = false;
        loader.GetPromise().Then(() => resolved = true);
        Assert.True(resolved);
        return loader.LWF;
    }

    static List<int> Frames(TestScene scene, SalemLWF lwf, int count)
    {
        var frames = new List<int>();
        lwf.OnMovieFrame += m => frames.Add(m.currentFrame);
        scene.Frames(count);
        return frames;
    }

    /// <summary>
    /// With EndFrame 5, LoopTo 2 and looping, frames run 1 to 5, then 2 to 5 again. EndFrame -25
    /// counts back from the 30-frame length to frame 5, and without looping the movie holds there.
    /// </summary>
    [Theory]
    [InlineData(5, true, new[] { 1, 2, 3, 4, 5, 2, 3, 4, 5, 2 })]
    [InlineData(-25, false, new[] { 1, 2, 3, 4, 5, 5, 5, 5, 5, 5 })]
    public void PlaysToEndFrameThenLoopsBackOrStops(int endFrame, bool looping, int[] expected)
    {
        using var scene = new TestScene().Boot();
        var lwf = Load();
        lwf.EndFrame = endFrame;
        lwf.LoopTo = 2;
        lwf.Looping = looping;
        Assert.Equal(expected, Frames(scene, lwf, 10));
        Assert.Equal(expected[9], lwf.CurrentFrame);
    }

    [Fact]
    public void PlayBeforeLoadTakesEffectOnceLoaded()
    {
        using var scene = new TestScene().Boot();
        var played = Load(autoPlay: false);
        // Play(3, 5, 4, true) starts at 3, ends at 5 and loops back to 4. The second movie is only
        // given StartFrame 7 and stays on 7.
        played.Play(3, 5, 4, true);
        var stopped = Load(autoPlay: false);
        stopped.StartFrame = 7;
        var stoppedFrames = new List<int>();
        stopped.OnMovieFrame += m => stoppedFrames.Add(m.currentFrame);
        Assert.Equal(new[] { 3, 4, 5, 4, 5 }, Frames(scene, played, 5));
        Assert.Equal(new[] { 7, 7, 7, 7, 7 }, stoppedFrames);
    }

    /// <summary>
    /// The movie's 200x100 bounds meet a 100x100 rect. Fit scales by the smaller ratio, 0.5, to
    /// 100x50, and Fill by the larger, 1. x and y are minus half the scaled size, giving (-50, -25)
    /// and (-100, -50), which centres the movie.
    /// </summary>
    [Theory]
    [InlineData("Fit", 0.5f, -50f, -25f)]
    [InlineData("Fill", 1f, -100f, -50f)]
    public void FitsAndCentresMovieInRectTransform(string behavior, float scale, float x, float y)
    {
        using var scene = new TestScene().Boot();
        var rect = new GameObject("rect").AddComponent<RectTransform>();
        rect.sizeDelta = new Vector2(100, 100);
        var target = rect.gameObject.AddComponent<SalemLWFAutoFitTarget>();
        target.fitBehavior = Enum.Parse<SalemLWFAutoFitTarget.FitBehavior>(behavior);
        scene.Frames(1);
        var fitted = Load();
        fitted.FitToTransform = rect;
        fitted.FitToTransformBehavior = Enum.Parse<SalemLWF.FitBehavior>(behavior);
        var auto = Load();
        auto.AddLwfMovieLoadedAction(target.OnMovieLoad);
        var movies = new List<Movie>();
        fitted.AddLwfMovieLoadedAction(movies.Add);
        auto.AddLwfMovieLoadedAction(movies.Add);
        var renderer = fitted.transform.GetChild(0).GetComponent<MeshRenderer>();

        // On the first frame the renderer is still off while both movies already carry the fit; it
        // turns on one frame later.
        scene.Frames(1);
        Assert.False(renderer.enabled);
        Assert.Equal(2, movies.Count);
        foreach (var m in movies)
            Assert.Equal(new[] { scale, scale, x, y }, new[] { m.scaleX, m.scaleY, m.x, m.y });
        scene.Frames(1);
        Assert.True(renderer.enabled);
    }

    [Fact]
    public void LoaderRejectsMissingAnimation()
    {
        using var scene = new TestScene().Boot();
        Exception error = null;
        // The missing movie rejects before the next line runs, with no frames needed.
        Loader("gree_logo/missing").GetPromise().Catch(e => error = e);
        Assert.NotNull(error);
    }
}
