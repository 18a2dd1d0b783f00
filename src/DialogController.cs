/*
 * Generic popup that Show fills from a DialogDetails. Show first hides the title, icon and every
 * button and clears all click listeners. It then turns on only the parts the details provide.
 * Every button click plays a sound and reports the button's id through OnButtonActivated, and
 * AutoClose adds a handler that destroys the dialog after any click. Close clears listeners and
 * destroys the GameObject.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DialogController : UIController {
    public TextMeshProUGUI title;
    public TextMeshProUGUI message;
    public Image iconImage;
    public Sprite iconError;
    public Sprite iconInfo;
    public Sprite iconQuestion;
    public Sprite iconWarning;
    public Sprite iconTick;
    public Sprite iconDefault;
    public Button button1;
    public Button button2;
    public Button button3;
    public Button buttonClose;
    public TextMeshProUGUI button1Text;
    public TextMeshProUGUI button2Text;
    public TextMeshProUGUI button3Text;

    /// <summary>
    /// Starts as an empty lambda, so invoking it with no other handler does nothing. Assigning to
    /// it replaces this default and any handler AutoClose added, while += adds to them.
    /// </summary>
    public Action<int> OnButtonActivated = (a) => { return; };

    void Start() {
        PreloadSounds("Sound/Common/ClickSound");
    }

    public void Show(DialogDetails details) {
        gameObject.SetActive(true);

        //Reset
        RemoveListeners();
        if(iconImage != null) iconImage.gameObject.SetActive(false);
        if(title != null) title.transform.parent.gameObject.SetActive(false);
        if(button1 != null) button1.gameObject.SetActive(false);
        if(button2 != null) button2.gameObject.SetActive(false);
        if(button3 != null) button3.gameObject.SetActive(false);
        if(buttonClose != null) buttonClose.gameObject.SetActive(false);

        // An empty title keeps the title's parent object hidden.
        if(!string.IsNullOrEmpty(details.title) && title != null) {
            title.transform.parent.gameObject.SetActive(true);
            title.text = details.title;
        }
        message.text = details.message;

        //Set Icon
        if(details.iconImage)
        {
            if(iconImage != null)
            {
                iconImage.gameObject.SetActive(true);
                iconImage.sprite = details.iconImage;
            }
        } 
        else if(iconImage != null && details.iconType != DialogDetails.IconType.NONE && details.iconType != DialogDetails.IconType.CUSTOM) 
        {
            iconImage.gameObject.SetActive(true);
            switch(details.iconType) {
                case DialogDetails.IconType.ERROR: iconImage.sprite = iconError; break;
                case DialogDetails.IconType.INFORMATION: iconImage.sprite = iconInfo; break;
                case DialogDetails.IconType.QUESTION: iconImage.sprite = iconQuestion; break;
                case DialogDetails.IconType.WARNING: iconImage.sprite = iconWarning; break;
                case DialogDetails.IconType.TICK: iconImage.sprite = iconTick; break;
                default: iconImage.sprite = iconDefault; break;
            }
        }

        //Set buttons
        if(details.button1Details != null && button1 != null) {
            // A localization key wins over the plain label, and the label is used only when the
            // key is null or empty.
            if(!string.IsNullOrEmpty(details.button1Details.localizationKey))
                button1Text.text = GlobalServiceLocator.LocalizationService.GetLocalizedString(details.button1Details.localizationKey);
            else
                button1Text.text = details.button1Details.label;
            button1.gameObject.SetActive(true);
            // The lambda reads details.button1Details.id only when clicked, not when Show runs.
            button1.onClick.AddListener(() => HandleButtonClicked(details.button1Details.id));
        }
        if(details.button2Details != null && button2 != null) {
            if(!string.IsNullOrEmpty(details.button2Details.localizationKey))
                button2Text.text = GlobalServiceLocator.LocalizationService.GetLocalizedString(details.button2Details.localizationKey);
            else
                button2Text.text = details.button2Details.label;
            button2.gameObject.SetActive(true);
            button2.onClick.AddListener(() => HandleButtonClicked(details.button2Details.id));
        }
        if(details.button3Details != null && button3 != null) {
            if(!string.IsNullOrEmpty(details.button3Details.localizationKey))
                button3Text.text = GlobalServiceLocator.LocalizationService.GetLocalizedString(details.button3Details.localizationKey);
            else
                button3Text.text = details.button3Details.label;
            button3.gameObject.SetActive(true);
            button3.onClick.AddListener(() => HandleButtonClicked(details.button3Details.id));
        }
        if(buttonClose != null) {
            buttonClose.gameObject.SetActive(true);
            // The close button always reports CANCEL (2), the same id as a Cancel button.
            buttonClose.onClick.AddListener(() => HandleButtonClicked(DialogDetails.Button.CANCEL));
        }
    }

    private void HandleButtonClicked(int buttonId) {
        PlaySound("Sound/Common/ClickSound");
        OnButtonActivated(buttonId);
    }

    private void RemoveListeners() {
        if(button1 != null) button1.onClick.RemoveAllListeners();
        if(button2 != null) button2.onClick.RemoveAllListeners();
        if(button3 != null) button3.onClick.RemoveAllListeners();
        if(buttonClose != null) buttonClose.onClick.RemoveAllListeners();
    }

    public DialogController AutoClose() {
        // Adds to the handler rather than replacing it, so existing handlers still run before the
        // dialog is closed.
        OnButtonActivated += id => Close();
        return this;
    }

    public void Close() {
        RemoveListeners();
        Destroy(gameObject);
    }
}
