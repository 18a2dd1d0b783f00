// Stands in for the LWF renderer: a movie's frame, transform and bounds (nothing is drawn).
using System;

namespace LWF
{
    public class Bounds
    {
        public float xMin, xMax, yMin, yMax;
    }

    public class Movie
    {
        readonly Bounds bounds_;
        bool entered_;

        public int currentFrame { get; private set; }
        public int totalFrames { get; private set; }
        public bool playing { get; private set; }
        public float x, y, scaleX = 1, scaleY = 1;

        public Movie(int totalFrames, Bounds bounds)
        {
            this.totalFrames = Math.Max(1, totalFrames);
            bounds_ = bounds;
            currentFrame = 1;
        }

        // Frames count from 1 to totalFrames; the frame jumped to is entered on the next advance.
        public void GotoAndPlay(int frame) { GotoAndStop(frame); playing = true; }
        internal void GotoAndStop(int frame)
        {
            currentFrame = Math.Clamp(frame, 1, totalFrames);
            playing = false;
            entered_ = false;
        }
        public void Stop() { playing = false; }
        public void Exec(int tick, int rate) { }

        public Bounds GetBounds()
        {
            return new Bounds { xMin = x + bounds_.xMin * scaleX, xMax = x + bounds_.xMax * scaleX,
                yMin = y + bounds_.yMin * scaleY, yMax = y + bounds_.yMax * scaleY };
        }

        public void RequestCalculateBounds(Action<Movie> callback) { callback(this); }

        // One frame: a playing movie moves on, wrapping from the last frame to the first.
        internal void Advance()
        {
            if (!entered_)
                entered_ = true;
            else if (playing)
                currentFrame = currentFrame % totalFrames + 1;
        }
    }
}
