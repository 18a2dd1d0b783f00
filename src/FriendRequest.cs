public class FriendRequest
{
    public int AccountId;
    public string UserName;
}
