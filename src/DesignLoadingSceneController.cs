/*
 * Loading-scene component whose coroutine, started from Start, only waits for services to
 * initialize and then ends.
 */
using System.Collections;
using UnityEngine;

public class DesignLoadingSceneController : UIController {
    public string BundleName;
    public string PrefabPath;

    public void Start() {
        StartCoroutine(Preload());
    }

    private IEnumerator Preload() {
        yield return new WaitForServiceInitialization();
    }
}
