/*
 * UnreadCount scans every message each time it is read.
 */
using System.Collections.Generic;

public class FriendConversation
{
    public Friend Friend;
    public List<FriendChatMessage> Messages = new List<FriendChatMessage>();

    public int UnreadCount => Messages.FindAll(m => !m.IsRead).Count;
}
