/*
 * Keeps friend, request, invite and party state in step with the server. The constructor registers
 * one handler per incoming message through On; each handler updates a list or flag and then raises
 * the matching event. Outgoing actions only send a message, mostly a FriendNameBody carrying a
 * user name; the exceptions are party invite responses and friend messages, which also change
 * local state. Conversations are created on first use and keyed by user name. The party flags are
 * set on join, host change and invite power, and cleared by ResetParty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class FriendService : IFriendService
{
    private TOSNetworkService network_;
    /// <summary>
    /// Keyed by UserName, so two Friend objects with the same name share one conversation.
    /// </summary>
    private readonly Dictionary<string, FriendConversation> conversations_ = new Dictionary<string, FriendConversation>();

    public FriendService(TOSNetworkService network)
    {
        network_ = network;
        // Each FriendsList message replaces the whole list with the server's.
        On<FriendsListBody>("FriendsList", b => {
            Friends = b.Friends;
            RaiseOnFriendsList(Friends);
        });
        On<Friend>("FriendAdded", f => {
            // Friends can be null before the first FriendsList, so the first added friend creates
            // the list.
            Friends = Friends ?? new List<Friend>();
            Friends.Add(f);
            RaiseOnFriendAdded(f);
        });
        // Replace returns null when no friend has that name, and Raise then skips the event, so
        // updates for unknown names are dropped silently.
        On<Friend>("FriendUpdated", f => Raise(Replace(Friends, x => x.UserName == f.UserName, f), RaiseOnFriendUpdated));
        On<Friend>("FriendRemoved", f => Raise(Take(Friends, x => x.UserName == f.UserName), RaiseOnFriendRemoved));
        On<FriendChatBody>("FriendMessage", HandleFriendMessage);
        On<FriendRequestSentBody>("FriendRequestSent", b => RaiseOnAddFriendRequest(b.Success));
        On<FriendRequest>("FriendRequestReceived", r => {
            FriendRequests.Add(r);
            RaiseOnReceivedFriendRequests(new List<FriendRequest> { r });
        });
        On<FriendRequest>("FriendRequestRemoved", r => Raise(Take(FriendRequests, x => x.UserName == r.UserName), RaiseOnRemoveFriendRequest));
        On<PartyInvite>("PartyInviteReceived", i => {
            var invite = new PartyInvite(i.PartyId, i.HostUsername);
            PartyInvites.Add(invite);
            RaiseOnAddPartyInvite(invite);
        });
        // A withdrawn invite is matched by PartyId rather than by host name.
        On<PartyInvite>("PartyInviteWithdrawn", i => Raise(Take(PartyInvites, x => x.PartyId == i.PartyId), RaiseOnRemovePartyInvite));
        On<PartyBody>("PartyJoined", HandlePartyJoined);
        On<PartyMember>("PartyMemberAdded", m => {
            PartyMembers.Add(m);
            RaiseOnAddPartyMember(m);
        });
        On<PartyMember>("PartyMemberUpdated", m => Raise(Replace(PartyMembers, x => x.UserName == m.UserName, m), RaiseOnUpdatePartyMember));
        On<PartyMember>("PartyMemberLeft", m => Raise(Take(PartyMembers, x => x.UserName == m.UserName), RaiseOnPartyMemberLeft));
        On<PartyMember>("PartyMemberKicked", m => Raise(Take(PartyMembers, x => x.UserName == m.UserName), RaiseOnPartyMemberKicked));
        On<PartyMember>("PartyMemberHasInvitePower", HandleInvitePower);
        On<PartyMember>("NewPartyHost", HandleNewPartyHost);
        On<PartyMemberInvite>("PartyMemberInvite", i => {
            // Removing any earlier entry before adding keeps one entry per Username, with the
            // newest at the end. A first sighting raises the received event; a repeat raises the
            // updated event.
            var known = Take(PartyMemberInvites, x => x.Username == i.Username);
            PartyMemberInvites.Add(i);
            if (known == null) {
                RaiseOnReceivedPartyMemberInvites(new List<PartyMemberInvite> { i });
            } else {
                RaiseOnPartyMemberInviteUpdated(i);
            }
        });
        On<PartyBody>("PartyLeft", b => ResetParty());
        On<PartyBody>("PartyJoinFailed", b => {
            // Clears the invite that SendPartyInviteResponse stored on Accept.
            PendingPartyInvite = null;
            RaiseOnPartyJoinFailed();
        });
        On<FriendChatBody>("KickedFromParty", HandleKickedFromParty);
        On<FriendChatBody>("PartyChatMessage", b => {
            // The time stamped is the local time of receipt; Last() is the message that was just
            // added.
            PartyChatMessages.Add(new PartyChatMessageData(b.UserName, b.Message, DateTime.Now));
            RaiseOnPartyChatMessage(PartyChatMessages.Last());
        });
        On<PartyConfigBody>("HostSetPartyConfigResult", HandleHostSetPartyConfigResult);
        On<LobbyTypeBody>("PartyLobbyTypeChanged", b => RaiseOnPartyLobbyTypeChanged(b.LobbyType));
    }

    private void On<T>(string message, Action<T> handler) { network_.RegisterHandler(message, handler); }

    /// <summary>
    /// Reads the logged-in user's name, so the party handlers need UserInfo to be set.
    /// </summary>
    private static string MyName => GlobalServiceLocator.UserService.UserInfo.Username;

    /// <summary>
    /// Removes and returns the first match, or returns null when the list is null or nothing
    /// matches.
    /// </summary>
    private static T Take<T>(List<T> list, Predicate<T> match) where T : class
    {
        var item = list?.Find(match);
        list?.Remove(item);
        return item;
    }

    /// <summary>
    /// FindIndex gives -1, or the ?? gives it for a null list, and then null is returned. Otherwise
    /// the slot is overwritten and the new item returned; for example, a match at index 1 of [a, b]
    /// yields [a, item].
    /// </summary>
    private static T Replace<T>(List<T> list, Predicate<T> match, T item) where T : class
    {
        var i = list?.FindIndex(match) ?? -1;
        if (i < 0) return null;
        return list[i] = item;
    }

    private static void Raise<T>(T item, Action<T> raise) where T : class
    {
        if (item != null) raise(item);
    }

    /// <summary>
    /// The first party member with that name, or null.
    /// </summary>
    private PartyMember Member(string name) => PartyMembers.Find(m => m.UserName == name);

    private void HandleFriendMessage(FriendChatBody body)
    {
        // A message from someone not in Friends still gets a conversation, through a new Friend
        // that holds only the name.
        var friend = Friends?.Find(f => f.UserName == body.UserName) ?? new Friend { UserName = body.UserName };
        var message = new FriendChatMessage { From = body.UserName, Message = body.Message, At = DateTime.Now };
        GetFriendConversation(friend).Messages.Add(message);
        RaiseOnFriendChatMessage(friend, message);
    }

    private void HandlePartyJoined(PartyBody body)
    {
        // The own entry is looked up in the newly received member list. If the local user is
        // missing from it, both flags come out false.
        PartyMembers = body.Members;
        var me = Member(MyName);
        inParty_ = true;
        IAmPartyHost_ = me != null && me.IsHost;
        IHavePartyInvitePower_ = me != null && me.HasInvitePower;
        PendingPartyInvite = null;
        RaiseOnPartyStatusChanged(true);
        RaiseOnReceivedPartyMembers(PartyMembers);
    }

    private void HandleInvitePower(PartyMember member)
    {
        var known = Member(member.UserName);
        if (known == null) return;
        known.HasInvitePower = true;
        // The |= only ever grants the power; it is taken away only by ResetParty. A member who is
        // not in the list is ignored without an event.
        IHavePartyInvitePower_ |= known.UserName == MyName;
        RaiseOnPartyMemberHasInvitePower(known);
    }

    private void HandleNewPartyHost(PartyMember member)
    {
        // Every member's IsHost is rewritten, so only members with the new host's name stay marked
        // as host.
        PartyMembers.ForEach(m => m.IsHost = m.UserName == member.UserName);
        IAmPartyHost_ = member.UserName == MyName;
        // Raises with the stored member when one is found, and otherwise with the received object.
        RaiseOnNewPartyHost(Member(member.UserName) ?? member);
    }

    private void HandleKickedFromParty(FriendChatBody body)
    {
        // The reset runs first, so the party-status event with false is raised before the kicked
        // event.
        ResetParty();
        kickedNotifications_.Add(new KickedFromPartyNotificationListData { UserName = body.UserName, Message = body.Message });
        RaiseOnKickedFromParty();
    }

    private void HandleHostSetPartyConfigResult(PartyConfigBody body)
    {
        // A Result of 0 counts as success and is the only case that updates GameMode. An unknown
        // mode id gives the dictionary's default, and unloaded rules give null. The event is
        // raised in every case.
        if (body.Result == 0) {
            GameMode = GlobalServiceLocator.GameRulesService.GetGameRules()?.GameModes.GetValueOrDefault(body.GameMode);
        }
        RaiseOnHostSetPartyConfigs(body.Brand, body.GameMode, body.Result);
    }

    /// <summary>
    /// Raises no events and leaves the party flags and PendingPartyInvite as they are; ResetParty
    /// is the method that clears those.
    /// </summary>
    public override void ClearLists()
    {
        Friends?.Clear();
        FriendRequests.Clear();
        PartyInvites.Clear();
        PartyMemberInvites.Clear();
        PartyMembers.Clear();
        PartyChatMessages.Clear();
        kickedNotifications_.Clear();
        RecentFriendRequests.Clear();
        conversations_.Clear();
    }

    public override FriendConversation GetFriendConversation(Friend friend)
    {
        // Creates and stores an empty conversation on first request, so even the unread-count
        // lookups add entries.
        if (!conversations_.TryGetValue(friend.UserName, out var conversation)) {
            conversations_[friend.UserName] = conversation = new FriendConversation { Friend = friend };
        }
        return conversation;
    }

    /// <summary>
    /// Also counts conversations with people who are not in Friends.
    /// </summary>
    public override int GetTotalNumberOfUnreadMessages() { return conversations_.Values.Sum(c => c.UnreadCount); }
    public override int GetNumberOfUnreadMessages(Friend friend) { return GetFriendConversation(friend).UnreadCount; }
    public override void MarkFriendConversationAsRead(Friend friend) { GetFriendConversation(friend).Messages.ForEach(m => m.IsRead = true); }

    /// <summary>
    /// Remove then Add moves a repeated name to the end: [a, b] plus a gives [b, a].
    /// </summary>
    public override void AddFriendToRecentlyInvitedList(string username)
    {
        RecentFriendRequests.Remove(username);
        RecentFriendRequests.Add(username);
    }

    public override string GetMostRecentFriendInvitedUserName() { return RecentFriendRequests.LastOrDefault(); }

    public override void ClearMostRecentFriendInvitedUserName()
    {
        // Removes only the newest name, so the one before it becomes the most recent: [b, a]
        // becomes [b].
        if (RecentFriendRequests.Count > 0) RecentFriendRequests.RemoveAt(RecentFriendRequests.Count - 1);
    }

    public override void InviteFriend(string name) { SendName("InviteFriend", name); }
    public override void RemoveFriend(Friend friend) { SendName("RemoveFriend", friend.UserName); }
    public override void AcceptFriendRequest(FriendRequest request) { SendName("AcceptFriendRequest", request.UserName); }
    public override void DeclineFriendRequest(FriendRequest request) { SendName("DeclineFriendRequest", request.UserName); }
    public override void InvitePlayerToParty(string username) { SendName("InvitePlayerToParty", username); }
    public override void GiveHost(PartyMember member) { SendName("GiveHost", member.UserName); }
    public override void GiveInvitePermissions(PartyMember member) { SendName("GiveInvitePermissions", member.UserName); }
    public override void Kick(PartyMember member) { SendName("Kick", member.UserName); }
    public override void CreateParty() { network_.Send("CreateParty", new object()); }
    public override void LeaveParty() { network_.Send("LeaveParty", new object()); }
    public override void StartPartyGame(int gameMode) { network_.Send("StartPartyGame", new GameModeBody { GameMode = gameMode }); }
    public override void HostSetPartyConfig(int brand, int gameMode) { network_.Send("HostSetPartyConfig", new PartyConfigBody { Brand = brand, GameMode = gameMode }); }

    private void SendName(string message, string name) { network_.Send(message, new FriendNameBody { UserName = name }); }

    /// <summary>
    /// The remove event is raised only if the invite was in the list. An accepted invite stays
    /// pending until PartyJoined or PartyJoinFailed clears it.
    /// </summary>
    public override void SendPartyInviteResponse(PartyInvite invite, PartyResponse response)
    {
        network_.Send("SendPartyInviteResponse", new PartyInviteResponseBody { PartyId = invite.PartyId, HostUsername = invite.HostUsername, Response = response });
        if (PartyInvites.Remove(invite)) RaiseOnRemovePartyInvite(invite);
        PendingPartyInvite = response == PartyResponse.Accept ? invite : null;
        RaiseOnPartyResponseSent(response);
    }

    public override void SendFriendMessage(Friend friend, string message)
    {
        network_.Send("SendFriendMessage", new FriendChatBody { UserName = friend.UserName, Message = message });
        // Added locally right after sending and marked read, so the user's own messages never
        // count as unread.
        var sent = new FriendChatMessage { From = MyName, Message = message, At = DateTime.Now, IsRead = true };
        GetFriendConversation(friend).Messages.Add(sent);
        RaiseOnFriendChatMessage(friend, sent);
    }

    public override void ResetParty()
    {
        // The chained assignment sets all three flags to false. Pending party invites from others
        // are not cleared here.
        inParty_ = IAmPartyHost_ = IHavePartyInvitePower_ = false;
        PartyMembers.Clear();
        PartyMemberInvites.Clear();
        PartyChatMessages.Clear();
        PendingPartyInvite = null;
        RaiseOnPartyStatusChanged(false);
    }

    public override void RemoveKick()
    {
        kickedNotifications_.Clear();
        RaiseOnRemovedKick();
    }
}
/// <summary>
/// The payload for SendName and the base of FriendChatBody.
/// </summary>
public class FriendNameBody
{
    public string UserName;
}

public class FriendChatBody : FriendNameBody
{
    public string Message;
}

public class FriendRequestSentBody
{
    public bool Success;
}

public class FriendsListBody
{
    public List<Friend> Friends;
}

public class PartyBody
{
    public List<PartyMember> Members = new List<PartyMember>();
}

public class PartyInviteResponseBody
{
    public int PartyId;
    public string HostUsername;
    public PartyResponse Response;
}

public class GameModeBody
{
    public int GameMode;
}

/// <summary>
/// Used both for the HostSetPartyConfig request and for its result, where Result 0 is treated as
/// success.
/// </summary>
public class PartyConfigBody : GameModeBody
{
    public int Brand;
    public int Result;
}

public class LobbyTypeBody
{
    public int LobbyType;
}
