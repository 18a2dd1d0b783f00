public class Friend
{
    public int AccountId;
    public string UserName;
    public bool IsOnline;
}
