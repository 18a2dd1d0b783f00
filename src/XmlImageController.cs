/*
 * Makes an Image act as a button whose sprite follows pointer state, and reports clicks on the
 * attached ImageAsset. Start registers pointer handlers on the EventTrigger; enter, exit, down and
 * up set flags and call ValidateImage to pick the sprite. A click plays an error sound when
 * disabled, otherwise fires OnActivate with the asset's first on-click event, disabling the button
 * afterward if it is one-click-only.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Image))]
[RequireComponent(typeof(EventTrigger))]
public class XmlImageController : UIController
{
    public Sprite UpImage;
	public Sprite OverImage;
    public Sprite DownImage;
    public Sprite DisabledImage;

    public UnityAction<XmlAsset.Asset, XmlAsset.Event> OnActivate = (a, b) => {};

    public XmlAsset.ImageAsset ImageAsset;
    
	Image image_;
    EventTrigger eventTrigger_;

	bool bOver = false;
	bool bDown = false;
    bool bDisabled = false;

    void Start()
    {
        image_ = GetComponent<Image>();
        eventTrigger_ = GetComponent<EventTrigger>();

        // Set defaults
        UpImage = UpImage ?? image_.sprite;

        AddEventTrigger(EventTriggerType.PointerEnter, HandlePointerEnter);
        AddEventTrigger(EventTriggerType.PointerExit, HandlePointerExit);
        AddEventTrigger(EventTriggerType.PointerDown, HandlePointerDown);
        AddEventTrigger(EventTriggerType.PointerUp, HandlePointerUp);
        AddEventTrigger(EventTriggerType.PointerClick, HandlePointerClick);
    }

    private void AddEventTrigger(EventTriggerType triggerType, UnityAction<BaseEventData> callback) {
        var enterEntry = new EventTrigger.Entry { eventID = triggerType };
        enterEntry.callback.AddListener(callback);
        eventTrigger_.triggers.Add(enterEntry);
    }

    /// <summary>
    /// Priority is disabled, then down, then over, then up, and a state with no sprite falls
    /// through: pressed while hovered with no DownImage shows OverImage.
    /// </summary>
    void ValidateImage()
    {
        if (bDisabled && DisabledImage != null) {
            image_.sprite = DisabledImage;
        } else if (bDown && DownImage != null) {
            image_.sprite = DownImage;
        } else if (bOver && OverImage != null) {
            image_.sprite = OverImage;
        } else {
            image_.sprite = UpImage;
        }
    }
    
    public void HandlePointerClick(BaseEventData a)
    {
        if (bDisabled) {
            PlaySound("Sound/Common/Error");
            return;
        }

        // The button disables itself but still fires this click; later clicks only play the error
        // sound.
        if (ImageAsset.oneClickOnly) {
            if (DisabledImage != null)
                image_.sprite = DisabledImage;
            bDisabled = true;
        }
        
        var e = ImageAsset.events.Find(_ => _.on == XmlAsset.Event.kOnClick);
        if (e != null)
            OnActivate(ImageAsset, e);
    }

    public void HandlePointerDown(BaseEventData a)
    {
        bDown = true;
        ValidateImage();
    }

    public void HandlePointerUp(BaseEventData a)
    {
        bDown = false;
        ValidateImage();
    }

    public void HandlePointerEnter(BaseEventData a)
    {
        bOver = true;
        ValidateImage();
    }

    public void HandlePointerExit(BaseEventData a)
    {
		bOver = false;
        ValidateImage();
    }
}
