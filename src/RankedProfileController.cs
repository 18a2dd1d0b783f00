using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The burger menu's ranked profile panel: the player's name; its close button asks the menu to close.
/// </summary>
public class RankedProfileController : MonoBehaviour {
    public TextMeshProUGUI nameLabel;
    public Button closeButton;

    public event Action OnRequestCloseBurgerMenu;

    void Start() {
        closeButton.onClick.AddListener(() => OnRequestCloseBurgerMenu?.Invoke());
    }

    public void Initialize() {
        nameLabel.SetText(GlobalServiceLocator.UserService.UserInfo.Username);
    }
}
