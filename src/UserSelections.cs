/// <summary>
/// The user's chosen lobby icon, set from the login reply.
/// </summary>
public class UserSelections
{
    public int lobbyIcon;
}
