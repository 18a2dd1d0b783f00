/*
 * Tests the friend service against the test server after an automatic login. Start stores
 * credentials in PlayerPrefs, boots, and waits until the completed login has put the player in a
 * party, so every test begins in one. The tests then broadcast server messages or call the
 * service, and they wait with Until because results reach the service asynchronously.
 */
using System.IO;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class FriendTests
{
    static IFriendService Friends => GlobalServiceLocator.FriendService;

    /// <summary>The start logged in as the user; the completed login has created the party.</summary>
    static TestScene Start(string user)
    {
        var scene = new TestScene(withServer: true);
        PlayerPrefs.SetString("Login.Username", user);
        PlayerPrefs.SetString("Login.Password", "secret");
        scene.Boot();
        scene.Until(() => Friends.InParty);
        return scene;
    }

    [Fact]
    public void LoginCreatesAPartyWithThePlayerAsHostUntilLeft()
    {
        using var scene = Start("dana");
        Assert.True(Friends.IAmPartyHost);
        Assert.Equal("dana", Friends.PartyMembers.Single(m => m.IsHost).UserName);
        // Config (1, 2) yields game mode id 2, named Custom.
        Friends.HostSetPartyConfig(1, 2);
        scene.Until(() => Friends.GameMode != null);
        Assert.Equal((2, "Custom"), (Friends.GameMode.Id, Friends.GameMode.Name));

        Friends.LeaveParty();
        scene.Until(() => !Friends.InParty);
        Assert.False(Friends.IAmPartyHost);
        // Leaving clears both the host flag and the member list.
        Assert.Empty(Friends.PartyMembers);
    }

    [Fact]
    public void FriendRequestArrivesAndAcceptingAddsTheFriend()
    {
        using var scene = Start("dana");
        scene.Server.Broadcast("FriendRequestReceived {\"UserName\":\"erin\"}");
        scene.Until(() => Friends.FriendRequests.Count == 1);
        // A pending request does not create the friend list: Friends stays null until a request is
        // accepted.
        Assert.Null(Friends.Friends);

        Friends.AcceptFriendRequest(Friends.FriendRequests[0]);
        scene.Until(() => Friends.Friends?.Count == 1);
        Assert.Equal("erin", Friends.Friends[0].UserName);
        Assert.Empty(Friends.FriendRequests);
    }

    [Fact]
    public void FriendMessageFromAnotherPlayerIsUnreadUntilMarkedRead()
    {
        using var scene = Start("dana");
        scene.Server.Broadcast("FriendsList {\"Friends\":[{\"UserName\":\"erin\",\"IsOnline\":true}]}");
        scene.Until(() => Friends.Friends != null);
        var erin = Friends.Friends[0];
        // A second raw TCP client logs in as erin, so the two messages come from another player.
        using var other = new TcpClient("127.0.0.1", scene.Server.Port);
        var line = new StreamWriter(other.GetStream()) { AutoFlush = true };
        line.WriteLine("Login {\"UserName\":\"erin\",\"Password\":\"x\"}");
        line.WriteLine("SendFriendMessage {\"UserName\":\"dana\",\"Message\":\"hi\"}");
        line.WriteLine("SendFriendMessage {\"UserName\":\"dana\",\"Message\":\"there\"}");
        scene.Until(() => Friends.GetTotalNumberOfUnreadMessages() == 2);

        // Dana's own message joins the conversation without adding to the unread count of 2.
        Friends.SendFriendMessage(erin, "hello");
        Assert.Equal(2, Friends.GetNumberOfUnreadMessages(erin));
        Assert.Equal(new[] { "hi", "there", "hello" }, Friends.GetFriendConversation(erin).Messages.Select(m => m.Message));
        Friends.MarkFriendConversationAsRead(erin);
        Assert.Equal(0, Friends.GetTotalNumberOfUnreadMessages());
    }

    [Fact]
    public void KickNoticeIsCountedUntilRemoved()
    {
        using var scene = Start("dana");
        var removed = false;
        Friends.OnRemovedKick += () => removed = true;
        scene.Server.Broadcast("KickedFromParty {\"UserName\":\"erin\",\"Message\":\"Kicked from the party\"}");
        scene.Until(() => Friends.KickedNotifications.Count == 1);
        // A kick notice takes the player out of the party. It stays listed until RemoveKick, which
        // also raises OnRemovedKick.
        Assert.False(Friends.InParty);
        Assert.Equal("erin", Friends.KickedNotifications[0].UserName);

        Friends.RemoveKick();
        Assert.Empty(Friends.KickedNotifications);
        Assert.True(removed);
    }
}
