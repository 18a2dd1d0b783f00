/*
 * IsRead stays false for received messages and is true for sent ones.
 */
using System;

public class FriendChatMessage
{
    public string From;
    public string Message;
    public DateTime At;
    public bool IsRead;
}
