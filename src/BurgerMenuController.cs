/*
 * Drives the burger menu and its settings and ranked-profile drawers. Opening the main drawer
 * first shows or hides each entry for the current scene and refreshes the notification counters.
 * The click handlers play a click sound and toggle drawers; quit, leave-party and leave-lobby
 * confirm through a yes/no dialog before acting. Leaving a match is passed on to a UnityEvent
 * wired in the Inspector.
 */
using System.Collections;
using System.Collections.Generic;
using RSG;
using Services;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class BurgerMenuController : UIController {

    public RankedProfileController rankedProfileController;

    /// <summary>
    /// HandleClickQuitButton shows a dialog only while this is null.
    /// </summary>
    private DialogController quitDialog;

    public GameObject AccountPanelGO;
    public GameObject QuitGO;
    public GameObject LeavePartyGO;
    public GameObject LeaveLobbyGO;
    public GameObject LeaveGameGO;
    public GameObject FriendsGO;
    public GameObject NotificationsGO;
    public GameObject RankedProfileGO;
    public GameObject SettingsGO;
    public GameObject DisplayToggleGO;

    public Button ProfileButton;

    public NotificationBubble FriendNotificationBubble;
    public NotificationBubble NotificationsNotificationBubble;

    public CustomizationProfilePopupController profilePopupInstance;

    public Drawer MainPanelDrawer;

    public Drawer SettingsPanelDrawer;
    public Drawer RankedProfilePanelDrawer;
    public TMPro.TextMeshProUGUI VersionLabel;

    public SettingsController settingsController;

    public UnityEvent OnLeaveGame;

    IEnumerator Start() {
        yield return new WaitForServiceInitialization();

        VersionInfo versionInfo = GlobalServiceLocator.ApplicationService.VersionInfo;
        // Formats as major.minor.patch (build), e.g. 1.2.3 (45).
        VersionLabel.SetText(string.Format("{0}.{1}.{2} ({3})", versionInfo.major, versionInfo.minor, versionInfo.patch, versionInfo.build));

        // Lets the ranked-profile panel close itself together with the main drawer.
        rankedProfileController.OnRequestCloseBurgerMenu             += HandleRequestCloseBurgerMenu;
    }

    void OnDestroy() {
    }

    void OnEnable() {

    }

    /// <summary>
    /// Shows each entry only in scenes where it applies: Leave Party only at Home while in a party,
    /// Leave Game only in a match, and the account panel outside the invalid, loading, login and
    /// game scenes.
    /// </summary>
    public void SetupForScene() {
        var currentScene = GlobalServiceLocator.ApplicationService.CurrentScene;

        bool showQuit = false;

        showQuit = true;

        AccountPanelGO.SetActive(currentScene != Scene.Invalid && currentScene != Scene.Loading && currentScene != Scene.Login && currentScene != Scene.Game);
        QuitGO.SetActive(SteamManager.Initialized || showQuit);
        LeavePartyGO.SetActive(currentScene == Scene.Home && GlobalServiceLocator.FriendService.InParty);
        LeaveLobbyGO.SetActive(currentScene == Scene.Lobby);
        LeaveGameGO.SetActive(currentScene == Scene.Game);
        FriendsGO.SetActive(currentScene == Scene.Home);
        NotificationsGO.SetActive(currentScene == Scene.Home);
        RankedProfileGO.SetActive(currentScene == Scene.Home);
        SettingsGO.SetActive(currentScene != Scene.Invalid && currentScene != Scene.Loading);
        DisplayToggleGO.SetActive(false);
        ProfileButton.interactable = profilePopupInstance != null;

        // Counters are refreshed only when the friends entry is visible, which is the Home scene.
        if(FriendsGO.activeSelf) {
            UpdateNotificationBubbles();
        }

    }

    private void UpdateNotificationBubbles() {
        if(FriendNotificationBubble != null && NotificationsNotificationBubble != null) {
            // Get number of info messages (invites/request/kick-info)
            int numFriendMessages = GlobalServiceLocator.FriendService.GetTotalNumberOfUnreadMessages();
            int numFriendRequests = GlobalServiceLocator.FriendService.FriendRequests.Count;
            int numPartyInvites = GlobalServiceLocator.FriendService.PartyInvites.Count;
            int numKickedMessages = GlobalServiceLocator.FriendService.KickedNotifications.Count;
            // Friend messages feed one bubble; requests, invites and kick notices add up for the
            // other, e.g. 2 requests + 1 invite + 0 kicks shows 3. A zero count hides its bubble.
            int totalReports = numFriendRequests + numPartyInvites+ numKickedMessages;

            Debug.LogFormat("Number of Friend Notifications: {0}", numFriendMessages);
            FriendNotificationBubble.Amount = numFriendMessages;
            FriendNotificationBubble.gameObject.SetActive((numFriendMessages > 0));

            Debug.LogFormat("Number of Notifications: Total: {0} | FriendRequests: {1} | PartyInvites: {2} | KickedCount: {3}", totalReports, numFriendRequests, numPartyInvites, numKickedMessages);

            NotificationsNotificationBubble.Amount = totalReports;
            NotificationsNotificationBubble.gameObject.SetActive((totalReports > 0));
        }
    }

    // ----------------------------------------------------------------------------
    // UI Events
    // ----------------------------------------------------------------------------

    public void HandleClickBurgerButton() {
        PlaySound("Sound/Common/ClickSound");

        // Entries are filtered again only when the drawer is about to open, so they match the
        // scene each time it appears.
        if(MainPanelDrawer != null && MainPanelDrawer.IsShown == false) {
            // Check to see if we need to cull the panel items.
            SetupForScene();
        }

        ToggleDrawer(MainPanelDrawer);
    }

    private void HandleRequestCloseBurgerMenu() {
        // Toggles rather than hides, so both drawers must be open for this to close them both.
        ToggleDrawer(RankedProfilePanelDrawer);
        ToggleDrawer(MainPanelDrawer);
    }

    public void HandleClickAccountIconButton() {
        PlaySound("Sound/Common/ClickSound");

        ToggleDrawer(MainPanelDrawer);
        // The main drawer toggles closed before the profile popup opens.
        profilePopupInstance.ShowPopup();
    }

    public void HandleClickSettingsButton() {
        PlaySound("Sound/Common/ClickSound");

        ToggleDrawer(SettingsPanelDrawer);

        // Checked after the toggle, so dropdowns are filled only when the settings drawer has just
        // opened.
        if(SettingsPanelDrawer.IsShown) {
            settingsController.InitializeDropdowns();
        }
    }

    public void HandleClickFriendsButton() {
        ToggleDrawer(MainPanelDrawer);
    }

    public void HandleClickNotificationsButton() {
        ToggleDrawer(MainPanelDrawer);
    }

    public void HandleClickRankedProfileButton() {
        PlaySound("Sound/Common/ClickSound");

        // The ranked panel is initialized only when it is about to open, not when it closes.
        if(RankedProfilePanelDrawer != null && RankedProfilePanelDrawer.IsShown == false) {
            // Initialize the panel
            rankedProfileController.Initialize();
        }

        ToggleDrawer(RankedProfilePanelDrawer);
    }

    public void HandleClickCloseButton() {
        PlaySound("Sound/Common/ClickSound");
        ToggleDrawer(MainPanelDrawer);
    }

    public void HandleClickCloseSettingsButton() {
        PlaySound("Sound/Common/ClickSound");
        ToggleDrawer(SettingsPanelDrawer);
    }

    public void HandleClickCloseRankedProfileButton() {
        PlaySound("Sound/Common/ClickSound");
        ToggleDrawer(RankedProfilePanelDrawer);
    }

    public void HandleClickQuitButton() {
        Debug.Log("User clicked Quit button.");
        PlaySound("Sound/Common/ClickSound");

        if(quitDialog == null) {
            // Show dialog:
            quitDialog = ShowDialog(l10n("GUI_EXIT_SALEM"), l10n("GUI_ARE_YOU_SURE_EXIT"), DialogDetails.IconType.QUESTION, DialogDetails.Preset.YES_NO).AutoClose();
            // Only the YES button quits; any other button leaves the app running.
            quitDialog.OnButtonActivated += button => {
                if(button == DialogDetails.Button.YES) {

                    if (SteamManager.Initialized) {
                        Application.Quit();
                    } else {
                        Application.Quit();
                    }

                }
            };
        }
    }

    public void HandleClickLeavePartyButton() {
        Debug.Log("User clicked Leave Party button.");
        PlaySound("Sound/Common/ClickSound");

        // Show dialog:
        DialogController dialog = ShowDialog(l10n("GUI_LEAVE_PARTY_Q"), l10n("GUI_LEAVE_PARTY_MSG"), DialogDetails.IconType.QUESTION, DialogDetails.Preset.YES_NO).AutoClose();
        dialog.OnButtonActivated += button => {
            // On YES the party is left and the main drawer toggles closed.
            if(button == DialogDetails.Button.YES) {
                GlobalServiceLocator.FriendService.LeaveParty();
                ToggleDrawer(MainPanelDrawer);
            }
        };
    }

    public void HandleClickLeaveLobbyButton() {
        Debug.Log("User clicked Leave Lobby button.");
        PlaySound("Sound/Common/ClickSound");

        // Show dialog:
        DialogController dialog = ShowDialog(l10n("GUI_LEAVE_LOBBY_Q"), l10n("GUI_LEAVE_LOBBY_MSG"), DialogDetails.IconType.QUESTION, DialogDetails.Preset.YES_NO).AutoClose();
        dialog.OnButtonActivated += button => {
            if(button == DialogDetails.Button.YES) {
                // Leaving the lobby also resets the party state in the friend service, then the
                // main drawer toggles closed.
                GlobalServiceLocator.LobbyService.LeaveLobby();
                GlobalServiceLocator.FriendService.ResetParty();
                ToggleDrawer(MainPanelDrawer);
            }
        };
    }

    public void HandleClickLeaveGameButton() {
        // Forwards the click to the UnityEvent configured in the Inspector
        // for the leave button of the match panel.
        OnLeaveGame.Invoke();
    }

    // ----------------------------------------------------------------------------

    private void ToggleDrawer(Drawer drawer) {
        // Null drawers are skipped, so unassigned drawer fields do not throw here.
        if(drawer != null) {
            drawer.Toggle();
        }
    }

}
