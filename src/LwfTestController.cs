using UnityEngine;

public class LwfTestController : LWFLoader
{
    public string path;
    // Start is called before the first frame update
    void Start()
    {
        // The Start call uses the inspector path with the normal mesh renderer and no stencil
        // shader.
        Load(path, global::LWF.LWFObject.RendererType.NormalMesh, false);
    }
}
