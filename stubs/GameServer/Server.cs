// Stand-in for the game server: listens on 127.0.0.1 and hands each request line to its On<Name> handler.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Threading;

public partial class Server
{
    private TcpListener listener_;
    private readonly List<Session> sessions_ = new List<Session>();

    public int Port { get; private set; }

    /// <summary>Every request line received, in order.</summary>
    public readonly ConcurrentQueue<string> Received = new ConcurrentQueue<string>();

    /// <summary>Port 0 picks a free one.</summary>
    public void Start(int port)
    {
        listener_ = new TcpListener(IPAddress.Loopback, port);
        listener_.Start();
        Port = ((IPEndPoint)listener_.LocalEndpoint).Port;
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener_.Stop();
    }

    /// <summary>Passes a line as it is to every connected client.</summary>
    public void Broadcast(string line)
    {
        lock (sessions_) {
            Pushed(line);
            foreach (var session in sessions_) session.Send(line);
        }
    }

    private void Accept()
    {
        while (true) {
            TcpClient client;
            try {
                client = listener_.AcceptTcpClient();
            } catch (Exception ex) when (ex is SocketException || ex is InvalidOperationException) {
                return; // stopped
            }
            var session = new Session(client);
            lock (sessions_) sessions_.Add(session);
            new Thread(() => Serve(session)) { IsBackground = true }.Start();
        }
    }

    private void Serve(Session session)
    {
        string line;
        while ((line = session.ReadLine()) != null) {
            var space = line.IndexOf(' ');
            var name = space < 0 ? line : line.Substring(0, space);
            var body = space < 0 ? new JsonObject() : JsonNode.Parse(line.Substring(space + 1)).AsObject();
            var handler = GetType().GetMethod("On" + name, BindingFlags.NonPublic | BindingFlags.Instance);
            Console.WriteLine("<- " + line);
            Received.Enqueue(line);
            if (handler == null) {
                Console.WriteLine("   no handler for " + name);
                continue;
            }
            lock (sessions_) handler.Invoke(this, new object[] { session, body });
        }
        lock (sessions_) sessions_.Remove(session);
    }
}
