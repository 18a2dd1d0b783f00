using TMPro;
using UnityEngine.UI;

/// <summary>
/// Popup for changing the account name: the requested name and whether it is valid; the close button destroys it.
/// </summary>
public class NameChangePopupController : UIController {
    public TextMeshProUGUI NameText;
    public TextMeshProUGUI MessageText;
    public Button CloseButton;

    public void ShowPopup(bool nameIsValid, bool forced) {
        NameText.SetText(GlobalServiceLocator.UserService.RequestedNewAccountName);
        MessageText.SetText(l10n(nameIsValid ? "GUI_NAME_CHANGE_VALID" : "GUI_NAME_CHANGE_INVALID"));
        CloseButton.onClick.AddListener(() => Destroy(gameObject));
    }
}
