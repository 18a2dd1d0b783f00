/*
 * Runs in edit mode too. On start it loads a fixed LWF asset, using the draw-mesh renderer inside
 * the editor, moves to the main camera's layer, sets that camera to the full viewport and fits the
 * animation to its height.
 */
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using LWF;

[ExecuteInEditMode]
public class LWFSampleObject : LWFObject
{
    void Start()
    {
        string lwfPath = "gree_logo/gree_logo";
        string lwfDir = Path.GetDirectoryName(lwfPath);
        if (lwfDir.Length > 0)
            lwfDir += "/";

        if (Application.isEditor)
            UseDrawMeshRenderer();
        
        Load(lwfPath, lwfDir, "", 0, 1, 0, null, null, true, false, null, null, null, null, null, null, "LWF");
        var maincamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        gameObject.layer = maincamera.gameObject.layer;
        maincamera.rect = new Rect(0, 0, 1, 1);
        // The int cast binds before the doubling, so an orthographicSize of 5.5 gives 10, not 11.
        var height = (int) maincamera.orthographicSize * 2;
        FitForHeight( height );
    }
}
