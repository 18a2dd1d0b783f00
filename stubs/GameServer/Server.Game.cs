// Stand-in for the game server: end-game chat, the debug system commands and leaving a lobby.
using System;
using System.Text.Json.Nodes;

public partial class Server
{
    /// <summary>The line comes back as after-game chat; the stand-in seats the sender at position 1.</summary>
    private void OnChatMessage(Session session, JsonObject body)
    {
        session.Send("AfterGameChat", new { Position = 1, Message = (string)body["Message"] });
    }

    private void OnSystemCommand(Session session, JsonObject body)
    {
        Console.WriteLine("   system command " + body["Command"] + " = " + body["Value"] + " for " + session.UserName);
    }

    private void OnLeaveLobby(Session session, JsonObject body)
    {
        Console.WriteLine("   " + session.UserName + " left the lobby");
    }
}
