/*
 * Debug panel for testers that opens individual popups on demand. Once services are ready, it
 * fills one dropdown with winning groups and another with localized achievement titles. Each test
 * handler finds the nearest parent Canvas, plays a click sound, instantiates the popup prefab
 * under that canvas's RectTransform and then loads or shows it with values taken from the panel's
 * inputs. If no canvas is found, only a warning is logged and no popup is created.
 */
using System;
using System.Collections.Generic;
using Achievements;
using UnityEngine.UI;
using TMPro;
using UnityEngine;
using System.Collections;

public class DebugPanelTestersController : UIController {
    public TMP_InputField RAFType;
    public TMP_InputField RequestedNameInput;
    public Dropdown WinningGroupsDropdown;
    public Dropdown AchievementsDropdown;
    public TextMeshProUGUI AchievementDescText;

    /// <summary>
    /// Prefab references that CreatePrefab instantiates. Each click makes a new instance.
    /// </summary>
    [Header("Controllers")]
    public ReferAFriendPopupController referAFriendPopup;
    public ShareAchievementPopupController shareAchievementPopup;
    public ShareWinPopupController shareWinPopup;
    public NameChangePopupController nameChangePopup;
    public PremiumPopupController premiumPopup;

    IEnumerator Start()
    {
        yield return new WaitForServiceInitialization();
        PopulateWinningGroupsDropdown();
        PopulateAchievementsDropdown();
    }

    /// <summary>
    /// Index 0 is a placeholder, so a real group is selected only when the value is 1 or more,
    /// which HandleClickTestShareWinPopup checks before loading.
    /// </summary>
    private void PopulateWinningGroupsDropdown() {
        var options = new List<string>();
        options.Add("Select Winning Group");
        options.Add("Town");
        options.Add("Mafia");
        options.Add("SerialKiller");
        options.Add("Arsonist");
        options.Add("Witch");
        options.Add("Amnesiac");
        options.Add("Executioner");
        options.Add("Survivor");
        options.Add("Neutrals");
        options.Add("Jester");
        options.Add("Werewolf");
        options.Add("Vampire");
        options.Add("Coven");
        options.Add("Plaguebearer");
        options.Add("Pestilence");
        options.Add("Juggernaut");
        options.Add("Guardian Angel");
        options.Add("Pirate");
        options.Add("Lovers");

        WinningGroupsDropdown.AddOptions(options);
    }

    private void PopulateAchievementsDropdown() {
        List<Achievement> achievementsList = GlobalServiceLocator.AchievementService.GetAchievements();
        // Sorts ascending by id, so each dropdown index follows the sorted order. For example, ids
        // 7, 3, 12 become 3, 7, 12, and index 1 is id 7.
        achievementsList.Sort((Achievement a, Achievement b) => a.id - b.id);

        var options = new List<string>();

        foreach(Achievement achievement in achievementsList) {
            // Builds the title key from the id, so id 12 gives "GUI_ACHIEVEMENT_TITLE12", which is
            // then passed through l10n.
            options.Add(l10n(string.Format("GUI_ACHIEVEMENT_TITLE{0}", achievement.id)));
        }

        AchievementsDropdown.AddOptions(options);
    }

    public void HandleClickTestRAFGrantPopup() {
        Debug.LogFormat("Testing Share Achievement type: {0}", RAFType.text);

        // Accepts only 1 to 8; non-numeric text gets the warning.
        if(string.IsNullOrEmpty(RAFType.text) || !int.TryParse(RAFType.text, out var rafType) || rafType < 1 || rafType > 8) {
            Debug.LogWarning("Please enter a value between 1 and 8.");
        } else {
            var canvas = GetComponentInParent<Canvas>();
            if(canvas != null) {
                PlaySound("Sound/Common/ClickSound");
                var controller = CreatePrefab(referAFriendPopup, canvas.GetComponent<RectTransform>());
                // Passes the parsed type as it stands. An input of "3" loads type 3.
                controller.Load(rafType, 100);
            } else {
                Debug.LogWarning("Unable to find target canvas to parent to referAFriendPopup.");
            }
        }
    }

    public void HandleClickTestShareAchievementPopup() {
        Debug.LogFormat("Testing Share Achievement type: {0}", AchievementsDropdown.name);

        var canvas = GetComponentInParent<Canvas>();
        if (canvas != null) {
            PlaySound("Sound/Common/ClickSound");
            var controller = CreatePrefab(shareAchievementPopup, canvas.GetComponent<RectTransform>());
            // Passes the dropdown index, which is the position in the id-sorted list and not the
            // achievement id itself.
            controller.Load(AchievementsDropdown.value);
        } else {
            Debug.LogWarning("Unable to find target canvas to parent to shareAchievementPopup.");
        }
    }

    public void HandleClickTestShareWinPopup() {
        Debug.Log("Testing Share Win");
        if (WinningGroupsDropdown.value < 1) {
            Debug.LogWarning("Please select a winning group.");
            return;
        }

        var canvas = GetComponentInParent<Canvas>();
        if (canvas != null) {
            PlaySound("Sound/Common/ClickSound");
            var controller = CreatePrefab(shareWinPopup, canvas.GetComponent<RectTransform>());
            // The value passed is the dropdown index. Because of the placeholder, "Town" is 1 and
            // "Lovers" is 19.
            controller.Load(WinningGroupsDropdown.value);
        } else {
            Debug.LogWarning("Unable to find target canvas to parent to shareWinPopup.");
        }
    }

    public void HandleClickTestNameChangePopup() {
        Debug.Log("Testing Name Change Popup");

        // The trimmed name is stored on the user service before the popup is created, so the popup
        // can read it from there.
        GlobalServiceLocator.UserService.RequestedNewAccountName = RequestedNameInput.text.Trim();
        // Grants account item 0 only when the inventory lacks it, so repeated clicks never add a
        // second one.
        if (!GlobalServiceLocator.UserService.Inventory.OwnsItem(UserItemType.AccountItem, 0)) {
            GlobalServiceLocator.UserService.Inventory.AddItem(UserItemType.AccountItem, 0, 1);
        }

        var canvas = GetComponentInParent<Canvas>();
        if (canvas != null) {
            PlaySound("Sound/Common/ClickSound");
            var controller = CreatePrefab(nameChangePopup, canvas.GetComponent<RectTransform>());
            // The length test uses the trimmed name stored above.
            controller.ShowPopup(GlobalServiceLocator.UserService.RequestedNewAccountName.Length > 2, false);
        } else {
            Debug.LogWarning("Unable to find target canvas to parent to referAFriendPopup.");
        }
    }

    public void HandleClickTestWebPremiumPopup() {
        Debug.Log("Testing Web Premium Popup");
        
        var canvas = GetComponentInParent<Canvas>();
        if (canvas != null) {
            PlaySound("Sound/Common/ClickSound");
            var controller = CreatePrefab(premiumPopup, canvas.GetComponent<RectTransform>());
            // Passes false to show the web variant. The mobile handler below passes true.
            controller.ShowPopup(false);
        }
        else {
            Debug.LogWarning("Unable to find target canvas to parent to webPremiumPopup.");
        }
    }

    public void HandleClickTestMobilePremiumPopup() {
        Debug.Log("Testing Mobile Premium Popup");

        var canvas = GetComponentInParent<Canvas>();
        if (canvas != null) {
            PlaySound("Sound/Common/ClickSound");
            var controller = CreatePrefab(premiumPopup, canvas.GetComponent<RectTransform>());
            controller.ShowPopup(true);
        }
        else {
            Debug.LogWarning("Unable to find target canvas to parent to mobilePremiumPopup.");
        }
    }

    /// <summary>
    /// The argument is used directly as the number in the description key, so a value of 4 reads
    /// "GUI_ACHIEVEMENT_DESC4".
    /// </summary>
    public void OnAchievementValueChanged(int achievementId) {
        AchievementDescText.SetText(l10n(string.Format("GUI_ACHIEVEMENT_DESC{0}", achievementId)));
    }
}
