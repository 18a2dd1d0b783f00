/*
 * Once services are ready, logs in using the username and password stored in PlayerPrefs, with the
 * mobile login type.
 */
using UnityEngine;
using System.Collections;

public class DesignModeLoginController : MonoBehaviour {
    public IEnumerator Start()
    {
        yield return new WaitForServiceInitialization();
        // GetString returns an empty string for a missing key, so Login is still called with empty
        // values.
        var username = PlayerPrefs.GetString("Login.Username");
        var password = PlayerPrefs.GetString("Login.Password");
        var loginType = Client.LoginType.Mobile;

        GlobalServiceLocator.UserService.Login(username, password, loginType, 1, 9999);
    }
}
