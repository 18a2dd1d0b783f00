/// <summary>
/// States of a party invite: Pending, Accepted or Declined.
/// </summary>
public enum PartyMemberInviteStatus
{
    Pending,
    Accepted,
    Declined
}
