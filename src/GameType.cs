/// <summary>
/// A game type as a plain pair of numeric id and name.
/// </summary>
public class GameType
{
    public int Id;
    public string Name;
}
