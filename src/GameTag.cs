/// <summary>
/// Tags a game can carry; FullMoon is the only value declared.
/// </summary>
public enum GameTag
{
    FullMoon
}
