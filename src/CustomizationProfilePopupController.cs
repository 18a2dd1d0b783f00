using TMPro;
using UnityEngine.UI;

/// <summary>
/// The player's profile popup, opened from the burger menu's account icon: name and lobby icon.
/// </summary>
public class CustomizationProfilePopupController : UIController {
    public TextMeshProUGUI nameLabel;
    public Image lobbyIconImage;

    public void ShowPopup() {
        gameObject.SetActive(true);
        var user = GlobalServiceLocator.UserService;
        nameLabel.SetText(user.UserInfo.Username);
        CreateSprite(GlobalServiceLocator.CustomizationService.GetLobbyIconData(user.Selections.lobbyIcon).TileFile).Then(sprite => { lobbyIconImage.sprite = sprite; });
    }
}
