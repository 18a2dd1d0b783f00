/*
 * Registers three network handlers at construction. EndGameData replaces ActiveEndGameData, and
 * the after-game chat and party member status messages are passed on as events keyed by position.
 * GameRules changes only through SetGameRules.
 */
using System;
using BMG;

public class GameService
{
    private TOSNetworkService network_;
    private IServiceLogger logger_;
    public GameRules GameRules { get; private set; }

    public EndGameData ActiveEndGameData { get; private set; }

    public event Action<int, string> OnAfterGameScreenChat;
    public event Action<int, EndGamePartyMemberStatus> OnEndGamePartyMemberStatusChanged;

    public GameService(TOSNetworkService network, IServiceLogger logger)
    {
        network_ = network;
        logger_ = logger;
        network_.RegisterHandler<EndGameData>("EndGameData", data => ActiveEndGameData = data);
        // With no subscribers, the ?. call drops the message.
        network_.RegisterHandler<AfterGameChat>("AfterGameChat", chat => OnAfterGameScreenChat?.Invoke(chat.Position, chat.Message));
        network_.RegisterHandler<EndGamePartyMemberUpdate>("EndGamePartyMemberStatus", update => OnEndGamePartyMemberStatusChanged?.Invoke(update.Position, update.Status));
    }

    public void SetGameRules(GameRules rules)
    {
        GameRules = rules;
    }
}

public class AfterGameChat
{
    public int Position;
    public string Message;
}

public class EndGamePartyMemberUpdate
{
    public int Position;
    public EndGamePartyMemberStatus Status;
}
