using System.Collections;
using Services;
using UnityEngine;

/// <summary>
/// Plays the scene change: the login scene once the services are ready, the home scene (its objects
/// activated) on each completed login.
/// </summary>
public class HomeSceneLoader : MonoBehaviour
{
    public GameObject Home;

    IEnumerator Start()
    {
        yield return new WaitForServiceInitialization();
        GlobalServiceLocator.ApplicationService.CurrentScene = Scene.Login;
        GlobalServiceLocator.UserService.OnLoginCompleted += HandleOnLoginCompleted;
    }

    void HandleOnLoginCompleted()
    {
        GlobalServiceLocator.ApplicationService.CurrentScene = Scene.Home;
        Home.SetActive(true);
    }
}
