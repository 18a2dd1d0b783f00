/// <summary>
/// One entry of EndGameData's party list, identified by Position.
/// </summary>
public class EndGamePartyMember
{
    public int Position;
    public string OriginalName;
    public string AccountName;
}
