// Stand-in for the game server: login, ping and the accounts that the login replies need.
using System.Collections.Generic;
using System.Text.Json.Nodes;

public partial class Server
{
    /// <summary>Accounts are made on first login with the password given then, lobby icon 1 and account item 0.</summary>
    private readonly Dictionary<string, string> passwords_ = new Dictionary<string, string>();

    private void OnLogin(Session session, JsonObject body)
    {
        var name = (string)body["UserName"];
        var password = (string)body["Password"];
        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(password)) {
            session.Send("LoginRefused", new { Reason = "missing user name or password" });
            return;
        }
        if (passwords_.TryGetValue(name, out var known) && known != password) {
            session.Send("LoginRefused", new { Reason = "wrong password for " + name });
            return;
        }
        passwords_[name] = password;
        session.UserName = name;
        session.Send("LoginAccepted", new { UserName = name, TownPoints = 100, MeritPoints = 500, LobbyIcon = 1, AccountItems = new[] { 0 } });
    }

    /// <summary>Acknowledged by the log line that every request gets.</summary>
    private void OnPing(Session session, JsonObject body)
    {
    }
}
