/*
 * Connects lazily: Send and Poll both call Connect, which creates the TcpClient once and, when the
 * connection succeeds, starts a thread that queues each received line. Poll drains that queue on
 * its caller's thread. Because client_ is created only once, every later Connect call just reports
 * its Connected state, including after a failed first attempt.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using BMG;
using UnityEngine;

/// <summary>
/// The game server connection: TCP to the profile's host and port, one message a line ("Name {json}").
/// Services register a handler per message name; Poll hands what has arrived to them on the calling thread.
/// </summary>
public class TOSNetworkService
{
    private SharedInfoProfile profile_;
    private IServiceLogger logger_;
    private TcpClient client_;
    private StreamWriter writer_;
    /// <summary>
    /// The queue is concurrent because the reader thread adds lines while Poll removes them on
    /// another thread.
    /// </summary>
    private readonly ConcurrentQueue<string> received_ = new ConcurrentQueue<string>();
    /// <summary>
    /// One handler per name; registering the same name again replaces the earlier handler.
    /// </summary>
    private readonly Dictionary<string, Action<string>> handlers_ = new Dictionary<string, Action<string>>();

    public TOSNetworkService(SharedInfoProfile profile, IServiceLogger logger)
    {
        profile_ = profile;
        logger_ = logger;
        logger_.IsEnabled = true;
    }

    public void RegisterHandler<T>(string message, Action<T> handler)
    {
        handlers_[message] = json => handler(JsonUtility.FromJson<T>(json));
    }

    public void Send(string message, object body)
    {
        if (!Connect()) {
            logger_.LogFormat("Not connected, dropped {0}", message);
            return;
        }
        // The lock keeps Sends from different threads from interleaving their lines.
        lock (writer_) {
            writer_.WriteLine(message + " " + JsonUtility.ToJson(body));
        }
    }

    public void Poll()
    {
        Connect();
        while (received_.TryDequeue(out var line)) {
            var space = line.IndexOf(' ');
            // For "CurrencyUpdated {...}" the name is CurrencyUpdated and the handler gets
            // "{...}"; a line with no space is all name, and its handler gets "{}".
            var name = space < 0 ? line : line.Substring(0, space);
            if (handlers_.TryGetValue(name, out var handler)) {
                handler(space < 0 ? "{}" : line.Substring(space + 1));
            } else {
                logger_.LogFormat("No handler for {0}, dropped", name);
            }
        }
    }

    private bool Connect()
    {
        if (client_ != null) {
            return client_.Connected;
        }
        client_ = new TcpClient();
        try {
            client_.Connect(profile_.ServerHost, profile_.ServerPort);
        } catch (SocketException ex) {
            logger_.LogFormat("Cannot reach {0}:{1}: {2}", profile_.ServerHost, profile_.ServerPort, ex.Message);
            return false;
        }
        var stream = client_.GetStream();
        writer_ = new StreamWriter(stream) { AutoFlush = true };
        var reader = new StreamReader(stream);
        // The reader stops when the server closes the stream or an IOException occurs;
        // IsBackground keeps it from holding the process open.
        new Thread(() => {
            try {
                string line;
                while ((line = reader.ReadLine()) != null) received_.Enqueue(line);
            } catch (IOException) {
            }
        }) { IsBackground = true }.Start();
        return true;
    }
}
