/// <summary>
/// Popup offering to share a win of a winning group.
/// </summary>
public class ShareWinPopupController : UIController {
    public void Load(int winningGroup) {
    }
}
