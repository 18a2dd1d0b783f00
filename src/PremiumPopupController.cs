/// <summary>
/// Popup offering the premium upgrade, in its web or mobile variant.
/// </summary>
public class PremiumPopupController : UIController {
    public void ShowPopup(bool isMobile) {
    }
}
