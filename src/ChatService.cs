/// <summary>
/// Sends chat over the network service. SendSystemCommand sends a command id and value as a
/// SystemCommandRequest under SystemCommand, and SendMessage sends text as a ChatMessageRequest
/// under ChatMessage.
/// </summary>
public class ChatService
{
    private TOSNetworkService network_;

    public ChatService(TOSNetworkService network)
    {
        network_ = network;
    }

    public void SendSystemCommand(Client.SystemCommandId command, string value)
    {
        network_.Send("SystemCommand", new SystemCommandRequest { Command = command, Value = value });
    }

    public void SendMessage(string message)
    {
        network_.Send("ChatMessage", new ChatMessageRequest { Message = message });
    }
}

public class SystemCommandRequest
{
    public Client.SystemCommandId Command;
    public string Value;
}

public class ChatMessageRequest
{
    public string Message;
}
