/// <summary>
/// Popup granting a refer-a-friend reward.
/// </summary>
public class ReferAFriendPopupController : UIController {
    public void Load(int type, int amount) {
    }
}
