/// <summary>
/// Holds the lobby's GameRules, as SetGameRules last gave them, and sends LeaveLobby through the
/// network service with an empty object as its body.
/// </summary>
public class LobbyService
{
    private TOSNetworkService network_;
    public GameRules GameRules { get; private set; }

    public LobbyService(TOSNetworkService network)
    {
        network_ = network;
    }

    public void SetGameRules(GameRules rules)
    {
        GameRules = rules;
    }

    public void LeaveLobby()
    {
        network_.Send("LeaveLobby", new object());
    }
}
