/// <summary>
/// Popup for changing the account name.
/// </summary>
public class NameChangePopupController : UIController {
    public void ShowPopup(bool nameIsValid, bool forced) {
    }
}
