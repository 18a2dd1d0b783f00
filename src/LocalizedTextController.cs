using TMPro;

/// <summary>
/// A TextMeshProUGUI label on the same object showing LocalizationKey's string in the UI language.
/// </summary>
public class LocalizedTextController : BaseLocalizedTextController {
    public override void SetText(string text) {
        GetComponent<TextMeshProUGUI>().SetText(text);
    }
}
