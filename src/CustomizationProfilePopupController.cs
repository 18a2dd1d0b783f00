/// <summary>
/// The player's profile popup, opened from the burger menu's account icon.
/// </summary>
public class CustomizationProfilePopupController : UIController {
    public void ShowPopup() {
        gameObject.SetActive(true);
    }
}
