/// <summary>
/// FriendService finds, replaces and removes friends by matching UserName.
/// </summary>
public class Friend
{
    public string UserName;
    public bool IsOnline;
}
