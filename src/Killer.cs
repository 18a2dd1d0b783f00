/// <summary>
/// A killer as a plain pair of numeric id and name.
/// </summary>
public class Killer
{
    public int Id;
    public string Name;
}
