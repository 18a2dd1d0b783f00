// Stand-in for the game server: end-game chat, the debug system commands and leaving a lobby.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

public partial class Server
{
    /// <summary>Each account's position in the end-game data last pushed from the console.</summary>
    private readonly Dictionary<string, int> positions_ = new Dictionary<string, int>();

    private void Pushed(string line)
    {
        if (!line.StartsWith("EndGameData ")) return;
        positions_.Clear();
        foreach (var member in JsonNode.Parse(line.Substring(12))["PartyMemberList"].AsArray()) {
            positions_[(string)member["AccountName"]] = (int)member["Position"];
        }
    }

    /// <summary>The line comes back to its sender as after-game chat at the sender's position; a sender with none gets nothing.</summary>
    private void OnChatMessage(Session session, JsonObject body)
    {
        if (positions_.TryGetValue(session.UserName ?? "", out var position))
            session.Send("AfterGameChat", new { Position = position, Message = (string)body["Message"] });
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
