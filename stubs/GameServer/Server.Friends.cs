// Stand-in for the game server: friend and party requests; a friend request or message goes on to that player where connected.
using System.Collections.Generic;
using System.Text.Json.Nodes;

public partial class Server
{
    /// <summary>The hosts of the open parties: made by CreateParty, ended by LeaveParty, handed on by GiveHost.</summary>
    private readonly HashSet<string> hosts_ = new HashSet<string>();

    private void Deliver(string user, string message, object body)
    {
        sessions_.FindAll(s => s.UserName == user).ForEach(s => s.Send(message, body));
    }

    private void OnInviteFriend(Session session, JsonObject body)
    {
        var name = (string)body["UserName"];
        var success = !string.IsNullOrEmpty(name) && name != session.UserName;
        session.Send("FriendRequestSent", new { Success = success });
        if (success) Deliver(name, "FriendRequestReceived", new { session.UserName });
    }

    private void OnAcceptFriendRequest(Session session, JsonObject body)
    {
        var name = (string)body["UserName"];
        session.Send("FriendRequestRemoved", new { UserName = name });
        session.Send("FriendAdded", new { UserName = name, IsOnline = sessions_.Exists(s => s.UserName == name) });
    }

    private void OnDeclineFriendRequest(Session session, JsonObject body)
    {
        session.Send("FriendRequestRemoved", new { UserName = (string)body["UserName"] });
    }

    private void OnRemoveFriend(Session session, JsonObject body)
    {
        session.Send("FriendRemoved", new { UserName = (string)body["UserName"] });
    }

    private void OnSendFriendMessage(Session session, JsonObject body)
    {
        Deliver((string)body["UserName"], "FriendMessage", new { session.UserName, Message = (string)body["Message"] });
    }

    private void OnCreateParty(Session session, JsonObject body)
    {
        hosts_.Add(session.UserName);
        session.Send("PartyJoined", new { Members = new[] { new { session.UserName, IsHost = true, HasInvitePower = true } } });
    }

    private void OnLeaveParty(Session session, JsonObject body)
    {
        hosts_.Remove(session.UserName);
        session.Send("PartyLeft", new { });
    }

    /// <summary>An accepted invite joins the host's party as a plain member.</summary>
    private void OnSendPartyInviteResponse(Session session, JsonObject body)
    {
        if ((int)body["Response"] != 0) return;
        var members = new[] { new { UserName = (string)body["HostUsername"], IsHost = true, HasInvitePower = true }, new { session.UserName, IsHost = false, HasInvitePower = false } };
        session.Send("PartyJoined", new { Members = members });
    }

    private void OnInvitePlayerToParty(Session session, JsonObject body)
    {
        session.Send("PartyMemberInvite", new { Username = (string)body["UserName"], Status = 0 });
    }

    /// <summary>Result 0 for the host of an open party, 1 otherwise.</summary>
    private void OnHostSetPartyConfig(Session session, JsonObject body)
    {
        session.Send("HostSetPartyConfigResult", new { Brand = (int)body["Brand"], GameMode = (int)body["GameMode"], Result = hosts_.Contains(session.UserName) ? 0 : 1 });
    }

    private void OnStartPartyGame(Session session, JsonObject body)
    {
    }

    private void OnGiveHost(Session session, JsonObject body)
    {
        var name = (string)body["UserName"];
        if (hosts_.Remove(session.UserName)) hosts_.Add(name);
        session.Send("NewPartyHost", new { UserName = name });
    }

    private void OnGiveInvitePermissions(Session session, JsonObject body)
    {
        session.Send("PartyMemberHasInvitePower", new { UserName = (string)body["UserName"] });
    }

    private void OnKick(Session session, JsonObject body)
    {
        session.Send("PartyMemberKicked", new { UserName = (string)body["UserName"] });
    }
}
