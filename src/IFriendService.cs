/*
 * Abstract base for a friends-and-party service that holds the client's friends, friend requests,
 * party invites, party members, kick notices and party chat. It declares the operations a concrete
 * service must implement and an event for each kind of change. Subclasses update the shared lists
 * and protected flags, then call the protected Raise methods, which invoke an event only when it
 * has subscribers. Only RaiseOnHostSetPartyConfigs is public, so outside code can fire that one
 * event too.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Because this is an abstract class and not an interface, implementers inherit the protected
/// flags, the lists and the Raise helpers defined here.
/// </summary>
public abstract class IFriendService
{
    /// <summary>
    /// Friends has no initializer, so it stays null until a subclass assigns it, while the other
    /// lists start out empty.
    /// </summary>
    public List<Friend> Friends;
    public List<FriendRequest> FriendRequests = new List<FriendRequest>();
    /// <summary>
    /// KickedNotifications returns this same list instance, so callers can add or remove items but
    /// cannot replace the list.
    /// </summary>
    protected List<KickedFromPartyNotificationListData> kickedNotifications_ = new List<KickedFromPartyNotificationListData>();
    public List<KickedFromPartyNotificationListData> KickedNotifications => kickedNotifications_;
    public List<string> RecentFriendRequests = new List<string>();
    public List<PartyInvite> PartyInvites = new List<PartyInvite>();
    public List<PartyMemberInvite> PartyMemberInvites = new List<PartyMemberInvite>();
    public List<PartyMember> PartyMembers = new List<PartyMember>();
    /// <summary>
    /// Only subclasses write these flags, and they surface through the read-only IAmPartyHost,
    /// IHavePartyInvitePower and InParty properties; all three start false.
    /// </summary>
    protected bool IAmPartyHost_;
    protected bool IHavePartyInvitePower_;
    protected bool inParty_ = false;
    public List<PartyChatMessageData> PartyChatMessages = new List<PartyChatMessageData>();

    /// <summary>
    /// Both properties have public setters and start null, so any caller can replace them.
    /// </summary>
    public GameMode GameMode { get; set; }
    public PartyInvite PendingPartyInvite { get; set; }

    public bool IAmPartyHost => IAmPartyHost_;

    public bool IHavePartyInvitePower => IHavePartyInvitePower_;
    
    /// <summary>
    /// A concrete subclass supplies the behaviour for these members and reports results by calling
    /// the Raise helpers.
    /// </summary>
    public abstract void ClearLists();
    public abstract FriendConversation GetFriendConversation(Friend friend);
    public abstract void InvitePlayerToParty(string username);
    public abstract int GetTotalNumberOfUnreadMessages();
    public abstract int GetNumberOfUnreadMessages(Friend friend);
    public abstract void MarkFriendConversationAsRead(Friend friend);
    public abstract void InviteFriend(string name);
    public abstract string GetMostRecentFriendInvitedUserName();
    public abstract void ClearMostRecentFriendInvitedUserName();
    public abstract void AddFriendToRecentlyInvitedList(string username);
    public abstract void RemoveFriend(Friend friend);
    public abstract void AcceptFriendRequest(FriendRequest request);
    public abstract void DeclineFriendRequest(FriendRequest request);
    public abstract void SendPartyInviteResponse(PartyInvite invite, PartyResponse response);

    /// <summary>
    /// These are field-like events, so only this class can invoke them, and subclasses must raise
    /// them through the protected helpers.
    /// </summary>
    public event Action<PartyInvite>    OnRemovePartyInvite;
    public event Action<PartyResponse>  OnPartyResponseSent;
    public event Action<PartyInvite>    OnAddPartyInvite;
    public event Action                 OnKickedFromParty;
    public event Action                 OnRemovedKick;
    public event Action<Friend, FriendChatMessage>    OnFriendChatMessage;
    public event Action<bool>           OnPartyStatusChanged;
    public event Action                 OnPartyJoinFailed;
    public event Action<PartyChatMessageData>        OnPartyChatMessage;
    public event Action<int>            OnPartyLobbyTypeChanged;
    public event Action<int,int,int>    OnHostSetPartyConfigs;

    public abstract void SendFriendMessage(Friend friend, string message);
    public abstract void HostSetPartyConfig(int brand, int gameMode);
    public abstract void CreateParty();
    public abstract void LeaveParty();
    public abstract void ResetParty();
    public abstract void StartPartyGame(int gameMode);
    public abstract void GiveHost(PartyMember member);
    public abstract void GiveInvitePermissions(PartyMember member);
    public abstract void Kick(PartyMember member);
    public abstract void RemoveKick();

    /// <summary>
    /// Each helper uses a null-conditional invoke, so raising an event with no subscribers does
    /// nothing instead of throwing.
    /// </summary>
    protected void RaiseOnRemovePartyInvite(PartyInvite invite) { OnRemovePartyInvite?.Invoke(invite); }
    protected void RaiseOnPartyResponseSent(PartyResponse response) { OnPartyResponseSent?.Invoke(response); }
    protected void RaiseOnAddPartyInvite(PartyInvite invite) { OnAddPartyInvite?.Invoke(invite); }
    protected void RaiseOnKickedFromParty() { OnKickedFromParty?.Invoke(); }
    protected void RaiseOnRemovedKick() { OnRemovedKick?.Invoke(); }
    protected void RaiseOnFriendChatMessage(Friend friend, FriendChatMessage message) { OnFriendChatMessage?.Invoke(friend, message); }
    protected void RaiseOnPartyStatusChanged(bool inParty) { OnPartyStatusChanged?.Invoke(inParty); }
    protected void RaiseOnPartyJoinFailed() { OnPartyJoinFailed?.Invoke(); }
    protected void RaiseOnPartyChatMessage(PartyChatMessageData m) { OnPartyChatMessage?.Invoke(m); }
    protected void RaiseOnPartyLobbyTypeChanged(int i) { OnPartyLobbyTypeChanged?.Invoke(i); }
    /// <summary>
    /// Unlike the other helpers, this one is public, so code outside the class hierarchy can fire
    /// OnHostSetPartyConfigs with a brand, a game mode and a result.
    /// </summary>
    public void RaiseOnHostSetPartyConfigs(int brand, int gameMode, int result) { OnHostSetPartyConfigs?.Invoke(brand, gameMode, result); }
    public bool InParty => inParty_;
    public event Action<List<Friend>> OnFriendsList;
    public event Action<Friend> OnFriendUpdated;
    public event Action<Friend> OnFriendAdded;
    public event Action<Friend> OnFriendRemoved;
    /// <summary>
    /// This event carries only a bool named success, not the FriendRequest itself.
    /// </summary>
    public event Action<bool> OnAddFriendRequest;
    public event Action<FriendRequest> OnRemoveFriendRequest;
    public event Action<List<FriendRequest>> OnReceivedFriendRequests;
    public event Action<List<PartyMemberInvite>> OnReceivedPartyMemberInvites;
    public event Action<PartyMemberInvite> OnPartyMemberInviteUpdated;
    public event Action<PartyMember> OnPartyMemberLeft;
    public event Action OnPartyMemberInvitesChanged;
    public event Action<List<PartyMember>> OnReceivedPartyMembers;
    public event Action<PartyMember> OnAddPartyMember;
    public event Action<PartyMember> OnRemovePartyMember;
    public event Action<PartyMember> OnUpdatePartyMember;
    public event Action<PartyMember> OnPartyMemberHasInvitePower;
    public event Action OnPartyMembersChanged;
    public event Action<PartyMember> OnNewPartyHost;
    public event Action<bool> OnUpdateYouArePartyHost;
    public event Action<bool> OnUpdateYouHavePartyInvite;
    public event Action<PartyMember> OnPartyMemberKicked;

    /// <summary>
    /// Handlers run synchronously inside these helpers, so an exception from a handler propagates
    /// to the subclass code that raised it.
    /// </summary>
    protected void RaiseOnFriendsList(List<Friend> list) { OnFriendsList?.Invoke(list); }
    protected void RaiseOnFriendUpdated(Friend friend) { OnFriendUpdated?.Invoke(friend); }
    protected void RaiseOnFriendAdded(Friend friend) { OnFriendAdded?.Invoke(friend); }
    protected void RaiseOnFriendRemoved(Friend friend) { OnFriendRemoved?.Invoke(friend); }
    protected void RaiseOnAddFriendRequest(bool success) { OnAddFriendRequest?.Invoke(success); }
    protected void RaiseOnRemoveFriendRequest(FriendRequest request) { OnRemoveFriendRequest?.Invoke(request); }
    protected void RaiseOnReceivedFriendRequests(List<FriendRequest> newRequests) { OnReceivedFriendRequests?.Invoke(newRequests); }
    protected void RaiseOnReceivedPartyMemberInvites(List<PartyMemberInvite> newInvites) { OnReceivedPartyMemberInvites?.Invoke(newInvites); }
    protected void RaiseOnPartyMemberInviteUpdated(PartyMemberInvite partyMemberInvite) { OnPartyMemberInviteUpdated?.Invoke(partyMemberInvite); }
    protected void RaiseOnPartyMemberLeft(PartyMember partyMember) { OnPartyMemberLeft?.Invoke(partyMember); }
    protected void RaiseOnPartyMemberInvitesChanged() { OnPartyMemberInvitesChanged?.Invoke(); }
    protected void RaiseOnReceivedPartyMembers(List<PartyMember> members) { OnReceivedPartyMembers?.Invoke(members); }
    protected void RaiseOnAddPartyMember(PartyMember partyMember) { OnAddPartyMember?.Invoke(partyMember); }
    protected void RaiseOnRemovePartyMember(PartyMember partyMember) { OnRemovePartyMember?.Invoke(partyMember); }
    protected void RaiseOnUpdatePartyMember(PartyMember partyMember) { OnUpdatePartyMember?.Invoke(partyMember); }
    protected void RaiseOnPartyMemberHasInvitePower(PartyMember partyMember) { OnPartyMemberHasInvitePower?.Invoke(partyMember); }
    protected void RaiseOnPartyMembersChanged() { OnPartyMembersChanged?.Invoke(); }
    protected void RaiseOnNewPartyHost(PartyMember partyMember) { OnNewPartyHost?.Invoke(partyMember); }
    /// <summary>
    /// Raising these does not change IAmPartyHost_ or IHavePartyInvitePower_, so the matching
    /// properties show the new value only if the subclass also sets the field.
    /// </summary>
    protected void RaiseOnUpdateYouArePartyHost(bool youAreHost) { OnUpdateYouArePartyHost?.Invoke(youAreHost); }
    protected void RaiseOnUpdateYouHavePartyInvite(bool youCanInvite) { OnUpdateYouHavePartyInvite?.Invoke(youCanInvite); }
    protected void RaiseOnPartyMemberKicked(PartyMember partyMember) { OnPartyMemberKicked?.Invoke(partyMember); }
}
