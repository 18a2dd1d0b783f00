/*
 * Chat for the after-game screen. Once services are ready, it reads the active end-game data,
 * subscribes to chat and party-status events, forwards typed input to the chat service and posts a
 * joined notice for the local user. Incoming events give a party position, which is looked up in
 * the end-game party list and turned into a user line or a server notice. OnDestroy unsubscribes
 * from the game-service events.
 */
using System;
using System.Collections;

public class EndGameChatController : UIController {
    public ChatController chatController;

    /// <summary>
    /// Read once in Start, so later lookups use the party list as it was at that point.
    /// </summary>
    private EndGameData endGameData_;

    IEnumerator Start() {
        UnityEngine.Debug.Log("Starting EndGameChatListener.");

        yield return new WaitForServiceInitialization();

        endGameData_ = GlobalServiceLocator.GameService.ActiveEndGameData;

        GlobalServiceLocator.GameService.OnAfterGameScreenChat += HandleOnChatMessage;
        GlobalServiceLocator.GameService.OnEndGamePartyMemberStatusChanged += HandleOnEndGamePartyMemberUpdated;

        chatController.OnChatInput += HandleOnChatInput;

        var myAccountName = GlobalServiceLocator.UserService.UserInfo.Username;
        // Replaces "%x%" in the localized text with the bolded username through a rich-text <b>
        // tag.
        chatController.AddMessage(l10n("GUI_END_GAME_HAS_JOINED").Replace("%x%", "<b>" + myAccountName + "</b>"), EndGameChatStyle.Server);
    }

    protected void HandleOnChatMessage(int position, string message) {
        var playerInfo = endGameData_.PartyMemberList.Find(p => p.Position == position);
        // Chat from positions not in the party list is ignored, as status updates are.
        if(playerInfo == null) return;
        // Chat lines show OriginalName, while join and leave notices show AccountName.
        chatController.AddUserMessage(playerInfo.OriginalName, message, EndGameChatStyle.User);
        PlaySound("Sound/Common/ChatboxSound");
    }

    protected void HandleOnEndGamePartyMemberUpdated(int position, EndGamePartyMemberStatus status) {
        var partyMemberInfo = endGameData_.PartyMemberList.Find(p => p.Position == position);
        if(partyMemberInfo != null) {
            // Any status other than Joined is shown as a left notice.
            if(status == EndGamePartyMemberStatus.Joined) {
                chatController.AddMessage(l10n("GUI_END_GAME_HAS_JOINED").Replace("%x%", "<b>" + partyMemberInfo.AccountName + "</b>"), EndGameChatStyle.Server);
            } else {
                chatController.AddMessage(l10n("GUI_END_GAME_HAS_LEFT").Replace("%x%", "<b>" + partyMemberInfo.AccountName + "</b>"), EndGameChatStyle.Server);
            }
        }
    }

    private void HandleOnChatInput(string text) {
        GlobalServiceLocator.ChatService.SendMessage(text);
    }

    private void OnDestroy() {
        // The null check lets destruction go ahead when the game service is no longer available.
        if(GlobalServiceLocator.GameService != null) {
            GlobalServiceLocator.GameService.OnAfterGameScreenChat -= HandleOnChatMessage;
            GlobalServiceLocator.GameService.OnEndGamePartyMemberStatusChanged -= HandleOnEndGamePartyMemberUpdated;
        }
    }
}

/// <summary>
/// Style names passed with each chat line to pick how ChatController shows it.
/// </summary>
public class EndGameChatStyle {
    public const string User = "user";
    public const string Moderator = "moderator";
    public const string Server = "server";
    public const string System = "system";
    public const string Error = "error";
}
