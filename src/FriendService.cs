public class FriendService : IFriendService
{
    private TOSNetworkService network_;

    public FriendService(TOSNetworkService network)
    {
        network_ = network;
    }

    public override void ClearLists() { }
    public override FriendConversation GetFriendConversation(Friend friend) { return null; }
    public override void InvitePlayerToParty(string username) { }
    public override int GetTotalNumberOfUnreadMessages() { return 0; }
    public override int GetNumberOfUnreadMessages(Friend friend) { return 0; }
    public override void MarkFriendConversationAsRead(Friend friend) { }
    public override void InviteFriend(string name) { }
    public override string GetMostRecentFriendInvitedUserName() { return null; }
    public override void ClearMostRecentFriendInvitedUserName() { }
    public override void AddFriendToRecentlyInvitedList(string username) { }
    public override void RemoveFriend(Friend friend) { }
    public override void AcceptFriendRequest(FriendRequest request) { }
    public override void DeclineFriendRequest(FriendRequest request) { }
    public override void SendPartyInviteResponse(PartyInvite invite, PartyResponse response) { }
    public override void SendFriendMessage(Friend friend, string message) { }
    public override void HostSetPartyConfig(int brand, int gameMode) { }
    public override void CreateParty() { }
    public override void LeaveParty() { }
    public override void ResetParty() { }
    public override void StartPartyGame(int gameMode) { }
    public override void GiveHost(PartyMember member) { }
    public override void GiveInvitePermissions(PartyMember member) { }
    public override void Kick(PartyMember member) { }
    public override void RemoveKick() { }
}
