public class GameState
{
    public GamePhase Phase;
    public int NightNumber;
    public TagSet<GameTag> Tags = new TagSet<GameTag>();

    // Night abilities are used at Night; day abilities in Day, Discussion and Voting (not Judgement).
    public bool InNightAbilityPhase() { return Phase == GamePhase.Night; }

    public bool InDayAbilityPhase() { return Phase == GamePhase.Day || Phase == GamePhase.Discussion || Phase == GamePhase.Voting; }
}
