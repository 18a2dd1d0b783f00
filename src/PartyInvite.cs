/// <summary>
/// Identifies a party to join by id and host username, and only the two-argument constructor marks
/// the invite IsValid.
/// </summary>
public class PartyInvite
{
    public int PartyId;
    public string HostUsername = string.Empty;
    public bool IsValid;

    public PartyInvite() {}

    public PartyInvite(int partyId, string hostUsername)
    {
        PartyId = partyId;
        HostUsername = hostUsername;
        IsValid = true;
    }
}
