using System;
using UnityEngine;

/// <summary>
/// The burger menu's ranked profile panel; asks the menu to close through OnRequestCloseBurgerMenu.
/// </summary>
public class RankedProfileController : MonoBehaviour {
    public event Action OnRequestCloseBurgerMenu;

    public void Initialize() {
    }
}
