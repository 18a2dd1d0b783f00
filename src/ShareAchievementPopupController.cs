using TMPro;
using UnityEngine.UI;

/// <summary>
/// Popup offering to share an achievement: its title and description; the close button destroys it.
/// </summary>
public class ShareAchievementPopupController : UIController {
    public TextMeshProUGUI TitleText;
    public TextMeshProUGUI DescriptionText;
    public Button CloseButton;

    public void Load(int achievement) {
        TitleText.SetText(l10n("GUI_ACHIEVEMENT_TITLE" + achievement));
        DescriptionText.SetText(l10n("GUI_ACHIEVEMENT_DESC" + achievement));
        CloseButton.onClick.AddListener(() => Destroy(gameObject));
    }
}
