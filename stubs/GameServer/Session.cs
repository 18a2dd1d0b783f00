// Stand-in for the game server: one connected client.
using System.IO;
using System.Net.Sockets;
using System.Text.Json;

public class Session
{
    private readonly StreamReader reader_;
    private readonly StreamWriter writer_;
    public string UserName;

    public Session(TcpClient client)
    {
        var stream = client.GetStream();
        reader_ = new StreamReader(stream);
        writer_ = new StreamWriter(stream) { AutoFlush = true };
    }

    public string ReadLine()
    {
        try {
            return reader_.ReadLine();
        } catch (IOException) {
            return null;
        }
    }

    public void Send(string line)
    {
        lock (writer_) {
            try {
                writer_.WriteLine(line);
            } catch (IOException) {
            }
        }
    }

    /// <summary>Sends a message: its name, a space and the body as JSON.</summary>
    public void Send(string message, object body)
    {
        Send(message + " " + JsonSerializer.Serialize(body));
    }
}
