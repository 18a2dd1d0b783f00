/// <summary>
/// GameState groups Day, Discussion and Voting as day-ability phases.
/// </summary>
public enum GamePhase
{
    Day,
    Discussion,
    Voting,
    Judgement,
    Night
}
