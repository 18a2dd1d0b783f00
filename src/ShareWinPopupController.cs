using TMPro;
using UnityEngine.UI;

/// <summary>
/// Popup offering to share a win of a winning group (its id); the close button destroys it.
/// </summary>
public class ShareWinPopupController : UIController {
    public TextMeshProUGUI TitleText;
    public Button CloseButton;

    public void Load(int winningGroup) {
        TitleText.SetText(l10n("GUI_SHARE_WIN_TITLE" + winningGroup));
        CloseButton.onClick.AddListener(() => Destroy(gameObject));
    }
}
