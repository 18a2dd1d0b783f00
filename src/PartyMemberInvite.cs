/// <summary>
/// Pairs a username, empty by default, with that user's party invite status.
/// </summary>
public class PartyMemberInvite
{
    public PartyMemberInviteStatus Status;
    public string Username = string.Empty;
    
    public PartyMemberInvite() {}
}
