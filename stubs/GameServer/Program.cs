// Stand-in for the game server: a console program on 127.0.0.1. Usage: GameServer [port]
// Answers each request with the reply the client waits for; each line typed on standard input goes to
// the connected clients as it is ("Name {json}"), for what only a server pushes.
using System;
using System.Threading;

public static class Program
{
    public static void Main(string[] args)
    {
        var server = new Server();
        server.Start(args.Length > 0 ? int.Parse(args[0]) : 7777);
        Console.WriteLine("Game server stand-in listening on 127.0.0.1:" + server.Port);
        string line;
        while ((line = Console.ReadLine()) != null) {
            server.Broadcast(line);
        }
        Thread.Sleep(Timeout.Infinite);
    }
}
