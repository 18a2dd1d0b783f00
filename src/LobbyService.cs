public class LobbyService
{
    private TOSNetworkService network_;
    private GameRules gameRules_;

    public LobbyService(TOSNetworkService network)
    {
        network_ = network;
    }

    public void SetGameRules(GameRules rules)
    {
        gameRules_ = rules;
    }

    public void LeaveLobby()
    {
        network_.Send("LeaveLobby", new object());
    }
}
