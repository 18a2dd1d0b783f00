// Stands in for the LWF renderer (a customised fork): loads movie data, plays movies and raises their events; nothing is drawn.
// Data format: UTF-8 text, one movie a line, "name totalFrames xMin yMin xMax yMax" (e.g. "idle 30 -50 -100 50 100").
// A movie not in the data has 1 frame and zero bounds. Without getData, the data is the file
// Application.streamingAssetsPath/res/<path>.bytes. All movies play at once; frames count from 1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using LWF.UIVertexRenderer;

namespace LWF
{
    public class LWFObject : MonoBehaviour
    {
        public enum RendererType { NormalMesh, UIVertex }

        class Handler
        {
            public Movie movie;
            public Action<Movie> load, postLoad, unload, enterFrame, update, render, postRender;
            public bool loaded;
        }

        public RendererType rendererType;
        readonly Dictionary<string, Movie> movies_ = new Dictionary<string, Movie>();
        readonly List<Handler> handlers_ = new List<Handler>();
        Action<LWFObject> loadCallbacks_ = o => { };
        GameObject renderer_;
        Movie current_;
        bool isLoaded_;

        public void Load(string path, string dataPath, string prefix, float transparency, float scale, int fps,
            Camera rendererCamera, Camera boundsDefCamera, bool autoPlay, bool loadTextureSynchronously,
            object dataSelector, Action<LWFObject> onLoad, Action<string> onError,
            Func<string, byte[]> getData, Func<string, Texture2D> getTexture, Action<Texture2D> onTextureLoad, string shader)
        {
            if (getData == null)
                getData = p =>
                {
                    var file = Path.Combine(Application.streamingAssetsPath, "res", p + ".bytes");
                    return File.Exists(file) ? File.ReadAllBytes(file) : null;
                };
            var data = getData(path);
            if (data == null)
            {
                if (onError != null)
                    onError(path);
                return;
            }
            if (getTexture != null && onTextureLoad != null)
                onTextureLoad(getTexture(path));

            foreach (var line in Encoding.UTF8.GetString(data).Split('\n'))
            {
                var t = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (t.Length == 0)
                    continue;
                Func<int, float> f = i => float.Parse(t[i], CultureInfo.InvariantCulture);
                var movie = new Movie(int.Parse(t[1]), new Bounds { xMin = f(2), yMin = f(3), xMax = f(4), yMax = f(5) });
                if (autoPlay)
                    movie.GotoAndPlay(1);
                movies_[t[0]] = movie;
                if (current_ == null)
                    current_ = movie;
            }

            renderer_ = new GameObject(path);
            renderer_.transform.SetParent(transform);
            if (rendererType == RendererType.UIVertex)
                renderer_.AddComponent<UIVertexComponent>();
            else
                renderer_.AddComponent<MeshRenderer>();

            isLoaded_ = true;
            if (onLoad != null)
                onLoad(this);
            loadCallbacks_(this);
        }

        public void AddLoadCallback(Action<LWFObject> callback)
        {
            if (isLoaded_)
                callback(this);
            else
                loadCallbacks_ += callback;
        }

        // A movie's load and postLoad run once, at the start of the next frame; the others every frame after.
        public void AddMovieEventHandler(string movieName, Action<Movie> load = null, Action<Movie> postLoad = null,
            Action<Movie> unload = null, Action<Movie> enterFrame = null, Action<Movie> update = null,
            Action<Movie> render = null, Action<Movie> postRender = null)
        {
            handlers_.Add(new Handler { movie = GetMovie(movieName), load = load, postLoad = postLoad, unload = unload,
                enterFrame = enterFrame, update = update, render = render, postRender = postRender });
        }

        public void GotoAndPlayMovie(string movieName, int frame) { (current_ = GetMovie(movieName)).GotoAndPlay(frame); }
        public void GotoAndStopMovie(string movieName, int frame) { (current_ = GetMovie(movieName)).GotoAndStop(frame); }
        public void UseDrawMeshRenderer() { rendererType = RendererType.NormalMesh; }

        // Scales the current movie (the one last named, else the data's first) so its bounds are h high.
        public void FitForHeight(int h)
        {
            if (current_ == null)
                return;
            var b = current_.GetBounds();
            var s = h / (b.yMax - b.yMin) * current_.scaleY;
            current_.scaleX = current_.scaleY = s;
        }

        Movie GetMovie(string movieName)
        {
            Movie movie;
            if (!movies_.TryGetValue(movieName, out movie))
                movies_[movieName] = movie = new Movie(1, new Bounds());
            return movie;
        }

        protected void Update()
        {
            foreach (var h in handlers_.ToArray())
                if (!h.loaded)
                {
                    h.loaded = true;
                    h.load?.Invoke(h.movie);
                    h.postLoad?.Invoke(h.movie);
                }
            foreach (var movie in movies_.Values)
                movie.Advance();
            foreach (var h in handlers_.ToArray())
            {
                h.enterFrame?.Invoke(h.movie);
                h.update?.Invoke(h.movie);
                h.render?.Invoke(h.movie);
                h.postRender?.Invoke(h.movie);
            }
        }

        protected void OnDestroy()
        {
            foreach (var h in handlers_)
                h.unload?.Invoke(h.movie);
            if (renderer_ != null)
                Destroy(renderer_);
        }
    }
}
