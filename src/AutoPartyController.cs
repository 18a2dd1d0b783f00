/*
 * Waits for services to initialize, then subscribes to login completion so that a party is created
 * after each completed login.
 */
using UnityEngine;
using System.Collections;

public class AutoPartyController : MonoBehaviour
{
    IEnumerator Start()
    {
        yield return new WaitForServiceInitialization();
        GlobalServiceLocator.UserService.OnLoginCompleted += HandleServerOnLoginCompleted;
    }

    void HandleServerOnLoginCompleted() {
        GlobalServiceLocator.FriendService.CreateParty();
    }
}
