/// <summary>
/// A winning group's id, and whether the result was a draw.
/// </summary>
public class WinningGroup
{
    public int Id;
    public bool IsDraw;
}
