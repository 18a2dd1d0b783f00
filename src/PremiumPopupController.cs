using TMPro;
using UnityEngine.UI;

/// <summary>
/// Popup offering the premium upgrade, in its web or mobile variant. The close button destroys it.
/// </summary>
public class PremiumPopupController : UIController {
    public TextMeshProUGUI TitleText;
    public Button CloseButton;

    public void ShowPopup(bool isMobile) {
        TitleText.SetText(l10n(isMobile ? "GUI_PREMIUM_MOBILE_TITLE" : "GUI_PREMIUM_WEB_TITLE"));
        CloseButton.onClick.AddListener(() => Destroy(gameObject));
    }
}
