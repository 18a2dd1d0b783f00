using TMPro;
using UnityEngine.UI;

/// <summary>
/// Popup offering the premium upgrade, in its web or mobile variant. Buying asks the platform's store; a refusal
/// shows in the status label. The close button destroys it.
/// </summary>
public class PremiumPopupController : UIController {
    public TextMeshProUGUI TitleText;
    public TextMeshProUGUI StatusText;
    public Button BuyButton;
    public Button CloseButton;

    public void ShowPopup(bool isMobile) {
        TitleText.SetText(l10n(isMobile ? "GUI_PREMIUM_MOBILE_TITLE" : "GUI_PREMIUM_WEB_TITLE"));
        BuyButton.onClick.AddListener(() => {
            if (!GlobalServiceLocator.ShopService.Store.Purchase("premium")) {
                StatusText.SetText(l10n("GUI_PREMIUM_PURCHASE_REFUSED"));
            }
        });
        CloseButton.onClick.AddListener(() => Destroy(gameObject));
    }
}
