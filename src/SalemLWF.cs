/*
 * Wraps LWFObject so that one movie inside an LWF asset loads from data fetched earlier, plays
 * over a frame range with optional looping, can be hidden, and can be scaled to a RectTransform.
 * LoadLWF hands the single texture and data blob to the base loader and registers OnLwfLoaded,
 * which hooks the load, frame and render handlers for the movie. Play or Stop called before
 * loading sets shouldPlay_, and OnLwfMovieLoaded acts on it. With a fit mode set, the renderers
 * stay hidden until bounds are fitted, and a later render shows them again.
 */
using UnityEngine;
using LWF;
using System;
using RSG;
using LWF.UIVertexRenderer;
using UnityEngine.Events;
using Salem.Loading;

public class SalemLWF : LWFObject
{
    /// <summary>
    /// Invoked from OnLwfMovieLoaded after renderers, scale and position are set but before
    /// isLoaded_ and playback. It stays null until assigned or created by AddLwfMovieLoadedAction.
    /// </summary>
    [SerializeField]
    public LWFMovieEvent onLwfMovieLoaded;

    [System.Serializable]
    public class LWFMovieEvent : UnityEvent<Movie> { }
    /// <summary>
    /// Raised on every frame callback before the range-end check. The empty initial handler allows
    /// invoking it without a null check.
    /// </summary>
    public event Action<Movie> OnMovieFrame = (Movie a) => { };

    public UnityEvent<int> LwfLoadedCallback;

    /// <summary>
    /// EndFrame of zero or below counts back from the movie's total frames: with 120 frames, 0 ends
    /// at 120 and -10 at 110.
    /// </summary>
    public int StartFrame;
    public int EndFrame;
    /// <summary>
    /// Frame that looping playback jumps to when the range end is reached.
    /// </summary>
    public int LoopTo;
    public bool Looping = true;
    
    /// <summary>
    /// Sets how OnCalculatedBounds scales into FitToTransform. None skips fitting, Fit takes the
    /// smaller axis scale and Fill the larger. FitX and FitY copy one axis to the other, Stretch
    /// keeps the axes apart, and Center keeps the current scale and only recentres.
    /// </summary>
    public enum FitBehavior
    {
        None,
        Fit,
        FitX,
        FitY,
        Fill,
        Stretch,
        Center
    }
    public FitBehavior FitToTransformBehavior;
    public RectTransform FitToTransform;
    
    [ReadOnly]
    public int CurrentFrame;
    
    /// <summary>
    /// Set when the movie loads. OnCalculatedBounds reads bounds from this field, not from its own
    /// argument.
    /// </summary>
    Movie movie_;
    string LwfName_;
    public string LwfName { get { return LwfName_; } }
    string movieName_;
    public string MovieName { get { return movieName_; } }
    /// <summary>
    /// Set once OnLwfMovieLoaded runs. Until then Play and Stop only record shouldPlay_.
    /// </summary>
    private bool isLoaded_;
    private bool shouldPlay_;
    /// <summary>
    /// When false, the loaded movie is parked at StartFrame, because the base loader is always told
    /// to autoplay.
    /// </summary>
    private bool autoPlay_;
    /// <summary>
    /// Raised by OnCalculatedBounds and consumed by the next render after the first.
    /// </summary>
    private bool didRecalculateBounds_;
    /// <summary>
    /// Both are found on the first child at movie load and stay null before then, so
    /// EnableRenderers does nothing earlier.
    /// </summary>
    MeshRenderer meshRenderer_;
    UIVertexComponent vertexRenderer_;
    private bool isVisible_ = true;
    private bool isRaycastTarget_ = true;

    /// <summary>
    /// Setting it applies to existing renderers at once. Otherwise the value is applied when the
    /// movie loads, or after fitting when a fit mode is set.
    /// </summary>
    public bool Visible
    {
        get { return isVisible_; }
        set
        {
            isVisible_ = value;
            EnableRenderers( isVisible_ );
        }
    }

    /// <summary>
    /// Movie name is the last '/' segment of InstanceName, e.g. "ui/menu/intro" gives "intro". Both
    /// lookups ignore the requested filename, so every texture request gets lwfData's one texture.
    /// </summary>
    public void LoadLWF(string InstanceName, LWFData lwfData, bool useStencilShader = false, bool isRaycastTarget = true, bool autoPlay = true)
    {
        LwfName_ = InstanceName;
        autoPlay_ = autoPlay;

        var lwfPathTokens = LwfName_.Split('/');
        movieName_ = lwfPathTokens[lwfPathTokens.Length - 1];

        Func<string, Texture2D> getTexture = (filename) =>
        {
            return lwfData.Texture;
        };

        Func<string, byte[]> getData = filename =>
        {
            return lwfData.Data;
        };

        var onTextureLoad = new Action<Texture2D>(texture =>
        {

        });

        AddLoadCallback(OnLwfLoaded);

        var shader = useStencilShader ? "UI/Default" : "LWF";
        // Stored now and applied to the vertex renderer each time EnableRenderers runs.
        isRaycastTarget_ = isRaycastTarget;
        base.Load(InstanceName, dataPath: null, prefix: string.Empty, transparency: 0.0f, scale: 1f, fps: 0,
            rendererCamera: null, boundsDefCamera: null,
            autoPlay: true, loadTextureSynchronously: false, dataSelector: null, onLoad: null, onError: null,
            getData: getData, getTexture: getTexture,
            onTextureLoad: onTextureLoad, shader: shader);
    }

    /// <summary>
    /// The stored range and loop flag also govern OnLwfMovieFrame, so they keep applying after this
    /// call.
    /// </summary>
    public void Play(int startFrame, int endFrame, int loopFrame, bool looping)
    {
        StartFrame = startFrame;
        EndFrame = endFrame;
        LoopTo = loopFrame;
        Looping = looping;
        Play();
    }

    /// <summary>
    /// Before load, only records the request. OnLwfMovieLoaded then jumps to StartFrame and plays.
    /// </summary>
    public void Play()
    {
        if (isLoaded_)
            GotoAndPlayMovie(movieName_, StartFrame);
        else
            shouldPlay_ = true;
    }

    /// <summary>
    /// Once loaded, it rewinds to StartFrame instead of pausing in place. Before load, it cancels a
    /// pending Play.
    /// </summary>
    public void Stop()
    {
        if (isLoaded_)
            GotoAndStopMovie(movieName_, StartFrame);
        else
            shouldPlay_ = false;
    }

    /// <summary>
    /// Either renderer may be missing. The raycast flag is reapplied on every call.
    /// </summary>
    public void EnableRenderers(bool enabled)
    {
        if (null != meshRenderer_)
            meshRenderer_.enabled = enabled;
        if (null != vertexRenderer_)
        {
            vertexRenderer_.enabled = enabled;
            vertexRenderer_.raycastTarget = isRaycastTarget_;
        }
    }

    /// <summary>
    /// Attaches OnLwfMovieLoaded, OnLwfMovieFrame and OnLwfMovieRender to the movie named
    /// movieName_.
    /// </summary>
    void OnLwfLoaded(LWFObject lwfObject)
    {
        lwfObject.AddMovieEventHandler(movieName_, OnLwfMovieLoaded, null, null, OnLwfMovieFrame, null, OnLwfMovieRender, null);
    }

    private bool isFirstFrame = true;
    /// <summary>
    /// The first render is skipped. A later render after OnCalculatedBounds runs Exec(0, 0) once
    /// and shows the renderers again according to Visible.
    /// </summary>
    void OnLwfMovieRender(Movie movieClip)
    {
        if (didRecalculateBounds_ && !isFirstFrame)
        {
            didRecalculateBounds_ = false;
            movieClip.Exec(0, 0);
            EnableRenderers(Visible);
        }
        else if (isFirstFrame)
        {
            isFirstFrame = false;
        }
    }

    /// <summary>
    /// Target end examples with 120 frames: EndFrame 0 gives 120, -10 gives 110, 30 gives 30. The
    /// match is exact equality. On it, looping jumps to LoopTo; otherwise the movie stops.
    /// </summary>
    void OnLwfMovieFrame(Movie movieClip)
    {
        CurrentFrame = movieClip.currentFrame;

        var targetEnd = (EndFrame <= 0) ? movieClip.totalFrames + EndFrame : EndFrame;
        OnMovieFrame(movieClip);
        if (movieClip.currentFrame == targetEnd)
        {
            if (Looping)
            {
                movieClip.GotoAndPlay(LoopTo);
            }
            else
            {
                movieClip.Stop();
            }
        }
    }

    /// <summary>
    /// Scale and position are reset to 1 and the origin before listeners run. isLoaded_ is set only
    /// after them, so a Play from a listener lands in shouldPlay_ and runs just below.
    /// </summary>
    void OnLwfMovieLoaded(Movie m)
    {
        movie_ = m;
        // Requires the base loader to have created a child object holding the renderer.
        meshRenderer_ = this.gameObject.transform.GetChild(0).GetComponent<MeshRenderer>();
        vertexRenderer_ = this.gameObject.transform.GetChild(0).GetComponent<UIVertexComponent>();
        if (FitToTransformBehavior != FitBehavior.None)
            EnableRenderers(false);
        else
            EnableRenderers(isVisible_);

        m.scaleX = 1;
        m.scaleY = 1;
        m.x = 0;
        m.y = 0;

        if (onLwfMovieLoaded != null)
            onLwfMovieLoaded.Invoke(m);

        isLoaded_ = true;
        // A pending Play wins. Otherwise a non-autoplay load is parked at StartFrame, and an
        // autoplay one keeps playing.
        if (shouldPlay_)
            GotoAndPlayMovie(movieName_, StartFrame);
        else if (!autoPlay_)
            GotoAndStopMovie(movieName_, StartFrame);

        if (FitToTransformBehavior != FitBehavior.None)
        {
            m.RequestCalculateBounds(OnCalculatedBounds);
        }
    }

    /// <summary>
    /// Example: bounds 0..200 by 0..100 in a 100 by 100 rect give scaleX 0.5 and scaleY 1. Fit uses
    /// 0.5 for both, and the centre (100, 50) becomes x -50, y -25. didRecalculateBounds_ is set
    /// even with no FitToTransform, so the hidden renderers still return.
    /// </summary>
    void OnCalculatedBounds(Movie m)
    {
        if (FitToTransform != null)
        {
            var bounds = movie_.GetBounds();
            var width = bounds.xMax - bounds.xMin;
            var height = bounds.yMax - bounds.yMin;
            var cx = bounds.xMin + width * 0.5f;
            var cy = bounds.yMin + height * 0.5f;
            var scaleX = FitToTransform.rect.width / width;
            var scaleY = FitToTransform.rect.height / height;

            switch (FitToTransformBehavior)
            {
                case FitBehavior.Fit:
                    scaleX = scaleY = Mathf.Min(scaleX, scaleY);
                    break;
                case FitBehavior.Fill:
                    scaleX = scaleY = Mathf.Max(scaleX, scaleY);
                    break;
                case FitBehavior.FitX:
                    scaleY = scaleX;
                    break;
                case FitBehavior.FitY:
                    scaleX = scaleY;
                    break;
                case FitBehavior.Center:
                    // Just use native scale to prevent scaling down higher quality assets
                    scaleX = movie_.scaleX;
                    scaleY = movie_.scaleY;
                    break;
                default:
                    break;
            }

            movie_.x = scaleX * -cx;
            movie_.y = scaleY * -cy;
            movie_.scaleX = scaleX;
            movie_.scaleY = scaleY;
        }
        else
        {
            Debug.LogWarning("FitToTransformBehavior set, but FitToTransform is null. FitToTransformBehavior Ignored");
        }

        didRecalculateBounds_ = true;
    }

    /// <summary>
    /// Creates the event on first use, so listeners can be added from code when none was
    /// serialized.
    /// </summary>
    public void AddLwfMovieLoadedAction(UnityAction<Movie> action)
    {
        if (onLwfMovieLoaded == null)
            onLwfMovieLoaded = new LWFMovieEvent();
        onLwfMovieLoaded.AddListener(action);
    }
}
