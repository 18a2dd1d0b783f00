/// <summary>
/// The three lobby kinds: Casual, Ranked and Custom.
/// </summary>
public enum LobbyType
{
    Casual,
    Ranked,
    Custom
}
