/// <summary>
/// Carried with a position by GameService's party member status event.
/// </summary>
public enum EndGamePartyMemberStatus
{
    Joined,
    Left
}
