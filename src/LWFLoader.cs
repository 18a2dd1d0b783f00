using LWF;
using Salem.Loading;
using UnityEngine;

/// <summary>
/// Replaces any earlier SalemLWF on this object with a new one and feeds it data from GetLWFData.
/// The promise from GetPromise resolves after LoadLWF has been called and rejects if fetching the
/// data fails.
/// </summary>
public class LWFLoader : UIController
{
    [HideInInspector]
    public SalemLWF LWF;
    private RSG.Promise promise_;

    public RSG.Promise GetPromise()
    {
        return promise_;
    }

    public void Load(string lwfname, LWFObject.RendererType rendererType = LWFObject.RendererType.NormalMesh, bool useStencilShader = false, bool isRaycastTarget = true, bool autoPlay = true)
    {
        StopAllCoroutines();

        // Each call replaces the promise, so callers should call GetPromise after Load.
        promise_ = new RSG.Promise();

        if (LWF != null)
            Destroy(LWF);

        LWF = gameObject.AddComponent<SalemLWF>();

        LWF.rendererType = rendererType;

        GetLWFData(lwfname).Then(lwfData =>
        {
            LWF.LoadLWF(lwfname, lwfData, useStencilShader, isRaycastTarget, autoPlay);
            promise_.Resolve();
        }).Catch(ex =>
        {
            promise_.Reject(ex);
        });
    }
}
