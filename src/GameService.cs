using System;
using BMG;

public class GameService
{
    private TOSNetworkService network_;
    private IServiceLogger logger_;
    private GameRules gameRules_;

    public EndGameData ActiveEndGameData { get; private set; }

    public event Action<int, string> OnAfterGameScreenChat;
    public event Action<int, EndGamePartyMemberStatus> OnEndGamePartyMemberStatusChanged;

    public GameService(TOSNetworkService network, IServiceLogger logger)
    {
        network_ = network;
        logger_ = logger;
    }

    public void SetGameRules(GameRules rules)
    {
        gameRules_ = rules;
    }
}
