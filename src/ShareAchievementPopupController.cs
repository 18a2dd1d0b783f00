/// <summary>
/// Popup offering to share an achievement.
/// </summary>
public class ShareAchievementPopupController : UIController {
    public void Load(int achievement) {
    }
}
