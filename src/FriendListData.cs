/*
 * Holds the data for notification list rows and party chat lines: the base class carries display
 * strings plus accept and decline callbacks, and each subclass adds the friend request or party
 * invite that its row refers to.
 */
using System;

public class NotificationListData
{ 
    public string UserName;
    public string Message;
    public string AcceptString;
    public string DeclineString;
    public Action OnAccept;
    public Action OnDecline;
}

public class FriendRequestNotificationListData : NotificationListData
{
    public FriendRequest FriendRequest;
}

public class PartyInviteNotificationListData : NotificationListData
{
    public PartyInvite PartyInvite;
}

public class KickedFromPartyNotificationListData : NotificationListData
{
    
}

public class PartyChatMessageData
{
    private PartyChatMessageData() {}
    
    public PartyChatMessageData(string username, string message, DateTime time)
    {
        Message = message;
        From = username;
        At = time;
    }
    
    /// <summary>
    /// Private setters mean only this class's constructor assigns these, so a chat line cannot be
    /// changed after it is created.
    /// </summary>
    public string Message { get; private set; }
    public string From { get; private set; }
    public DateTime At { get; private set; }
}
