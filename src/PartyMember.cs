/// <summary>
/// A party member's name and whether they host or may invite.
/// </summary>
public class PartyMember
{
    public string UserName;
    public bool IsHost;
    public bool HasInvitePower;
}
