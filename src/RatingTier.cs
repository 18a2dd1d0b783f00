/// <summary>
/// A rating tier as a plain pair of numeric id and name.
/// </summary>
public class RatingTier
{
    public int Id;
    public string Name;
}
