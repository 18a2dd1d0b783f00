public class ChatService
{
    private TOSNetworkService network_;

    public ChatService(TOSNetworkService network)
    {
        network_ = network;
    }

    public void SendSystemCommand(Client.SystemCommandId command, string value)
    {
    }

    public void SendMessage(string message)
    {
    }
}
