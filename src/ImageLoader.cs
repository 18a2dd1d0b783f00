using LWF;
using Salem.Loading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows an image file in a UI Image, adding that component when none was assigned. Load only
/// records the file, replaces the promise and hides the image with a clear color. On the next frame
/// Update starts CreateSprite. On success it shows the sprite in white and resolves the promise
/// from GetPromise; on failure it rejects that promise.
/// </summary>
public class ImageLoader : UIController
{
    RSG.Promise promise_;
    string imageFile_;
    private bool isLoading;
    public Image LoadedImage;

    Image img 
    {
        get {
            //If the Image hasn't been set in the editor, add a component
            if (LoadedImage == null)
            {
                LoadedImage = this.gameObject.AddComponent<Image>();
            }
            return LoadedImage;
        }
    }    

    public RSG.Promise GetPromise()
    {
        return promise_;
    }

    public void Load(string imageFile)
    {
        imageFile_ = imageFile;
        promise_ = new RSG.Promise();
        isLoading = false;
        StopAllCoroutines();
        img.color = Color.clear;
    }

    public void Update()
    {
        // isLoading is raised before the request so later frames skip it. Only Load lowers it
        // again.
        if (!isLoading && !string.IsNullOrEmpty(imageFile_))
        {
            isLoading = true;
            CreateSprite(imageFile_).Then(sprite =>
            {
                img.sprite = sprite;
                img.color = Color.white;
                promise_.Resolve();
            }).Catch(ex =>
            {
                promise_.Reject(ex);
            });
        }
    }
}
