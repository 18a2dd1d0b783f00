using TMPro;
using UnityEngine.UI;

/// <summary>
/// Popup granting a refer-a-friend reward: the reward type's title and the amount; the close button destroys it.
/// </summary>
public class ReferAFriendPopupController : UIController {
    public TextMeshProUGUI TitleText;
    public TextMeshProUGUI AmountText;
    public Button CloseButton;

    public void Load(int type, int amount) {
        TitleText.SetText(l10n("GUI_RAF_REWARD_TITLE" + type));
        AmountText.SetText(amount.ToString());
        CloseButton.onClick.AddListener(() => Destroy(gameObject));
    }
}
