/// <summary>
/// FriendService adds and removes pending requests by matching UserName.
/// </summary>
public class FriendRequest
{
    public string UserName;
}
