/*
 * Fits a loaded LWF movie into this object's RectTransform. OnMovieLoad asks the movie to compute
 * its bounds. The callback stores the movie and runs OnValidate, which scales by fitBehavior and
 * centres the bounds on the rect's origin. OnValidate does nothing until both the movie and the
 * RectTransform from Start exist. As a Unity editor callback, it also reapplies the fit when
 * inspector values change.
 */
using UnityEngine;
using LWF;

public class SalemLWFAutoFitTarget : MonoBehaviour
{
    public enum FitBehavior
    {
        Fit,
        FitX,
        FitY,
        Fill,
        Stretch
    }
    public FitBehavior fitBehavior;

    Movie movie_;
    RectTransform rectTransform_;

    void Start()
    {
        rectTransform_ = GetComponent<RectTransform>();
    }

    public void OnMovieLoad(Movie movie)
    {
        movie.RequestCalculateBounds(OnCalculatedBounds);
    }

    void OnCalculatedBounds(Movie movie)
    {
        movie_ = movie;
        OnValidate();
    }

    void OnValidate()
    {
        if (null == movie_ || rectTransform_ == null)
            return;

        var bounds = movie_.GetBounds();
        var width = bounds.xMax - bounds.xMin;
        var height = bounds.yMax - bounds.yMin;
        var cx = bounds.xMin + width * 0.5f;
        var cy = bounds.yMin + height * 0.5f;
        // Stretch takes the default branch and keeps separate axis scales: a 200 by 100 movie in a
        // 100 by 100 rect gets 0.5 by 1.
        var scaleX = rectTransform_.rect.width / width;
        var scaleY = rectTransform_.rect.height / height;

        switch (fitBehavior)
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
            default:
                break;
        }

        movie_.x = scaleX * -cx;
        movie_.y = scaleY * -cy;
        movie_.scaleX = scaleX;
        movie_.scaleY = scaleY;
    }
}
