/*
 * Describes a dialog's title, message, icon and up to three buttons for DialogController.Show.
 * Presets holds one shared instance per Preset, built once in the static constructor and without a
 * title or message. Clone makes an independent copy, including new button objects, so a caller can
 * set the text on the copy without changing the shared preset.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialogDetails {
    public enum Preset { NO_BUTTONS, OK, YES_NO, YES_NO_CANCEL, OK_CANCEL }

    /// <summary>
    /// Ids reported by DialogController.OnButtonActivated. The close button reports CANCEL.
    /// </summary>
    public static class Button {
        public const int OK = 1;
        public const int CANCEL = 2;
        public const int YES = 3;
        public const int NO = 4;

        public const int QUIT = 5;
        public const int ACCEPT = 7;
        public const int DECLINE = 8;
    }

    /// <summary>
    /// When no sprite is given, DialogController hides the icon for NONE and CUSTOM, and maps each
    /// other value to a sprite.
    /// </summary>
    public enum IconType { DEFAULT, ERROR, WARNING, INFORMATION, QUESTION, CUSTOM, TICK, NONE }


    public class ButtonDetails {
        public int id;
        public string label;
        public string localizationKey;

        public ButtonDetails Clone() {
            return new ButtonDetails() {
                id = id,
                label = label,
                localizationKey = localizationKey
            };
        }
    }

    public string title;
    public string message;
    public Sprite iconImage;
    public IconType iconType;
    public ButtonDetails button1Details;
    public ButtonDetails button2Details;
    public ButtonDetails button3Details;

    /// <summary>
    /// Holds one shared instance per preset. A change to an entry is seen by every later reader
    /// that does not clone it.
    /// </summary>
    public static Dictionary<Preset, DialogDetails> Presets;

    static DialogDetails()
    {
        Presets = new Dictionary<Preset, DialogDetails>();

        // No Buttons
        var noButtonsDetails = new DialogDetails {
            iconType = IconType.INFORMATION
        };
        Presets.Add(Preset.NO_BUTTONS, noButtonsDetails);

        // OK
        var okDetails = new DialogDetails {
            iconType = IconType.INFORMATION,
            button1Details = new ButtonDetails {
                localizationKey = "GUI_OKAY",
                id = Button.OK
            },
        };
        Presets.Add(Preset.OK, okDetails);

        // OK, Cancel
        var okCancelDetails = new DialogDetails {
            iconType = IconType.INFORMATION,
            button1Details = new ButtonDetails {
                localizationKey = "GUI_OKAY",
                id = Button.OK
            },
            button2Details = new ButtonDetails {
                localizationKey = "GUI_CANCEL",
                id = Button.CANCEL
            }
        };
        Presets.Add(Preset.OK_CANCEL, okCancelDetails);

        // Yes, No
        var yesNoDetails = new DialogDetails {
            iconType = IconType.QUESTION,
            button1Details = new ButtonDetails {
                localizationKey = "GUI_YES",
                id = Button.YES
            },
            button2Details = new ButtonDetails {
                localizationKey = "GUI_NO",
                id = Button.NO
            }
        };
        Presets.Add(Preset.YES_NO, yesNoDetails);

        // Yes, No, Cancel
        var yesNoCancelDetails = new DialogDetails {
            iconType = IconType.QUESTION,
            button1Details = new ButtonDetails {
                localizationKey = "GUI_YES",
                id = Button.YES
            },
            button2Details = new ButtonDetails {
                localizationKey = "GUI_NO",
                id = Button.NO
            },
            button3Details = new ButtonDetails {
                localizationKey = "GUI_CANCEL",
                id = Button.CANCEL
            }
        };
        Presets.Add(Preset.YES_NO_CANCEL, yesNoCancelDetails);
    }

    /// <summary>
    /// Copies the fields one by one. The sprite reference is shared with the original, while each
    /// non-null button gets its own copy.
    /// </summary>
    public DialogDetails Clone() {
        var clone = new DialogDetails {
            title = title,
            message = message,
            iconImage = iconImage,
            iconType = iconType,
        };
        if (button1Details != null) {
            clone.button1Details = button1Details.Clone();
        }
        if (button2Details != null) {
            clone.button2Details = button2Details.Clone();
        }
        if (button3Details != null) {
            clone.button3Details = button3Details.Clone();
        }
        return clone;
    }
}
