// Stand-in for the game's server: the TCP game server on loopback. It logs every request as its RequestCode name and
// its message decoded with the game's own protobuf classes, and answers with the frames its reply script gives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;

/// <summary>A request the client sent over TCP.</summary>
public class ServerRequest
{
    public string Code;
    public int Id;
    /// <summary>The decoded message, or null for a request sent without a body.</summary>
    public IMessage Message;
    public string Json;

    public override string ToString() { return Code + " " + Json; }
}

/// <summary>
/// Reply script: { "RequestCodeName": [ reply, ... ] }. A reply is { "code": ResponseCode name or number,
/// "type": message class name (none: empty body), "fields": { property: value } } or { "close": true }, which
/// closes the connection. Replies are sent in order; a request with no entry gets no answer.
/// </summary>
public partial class GameServer : IDisposable
{
    readonly TcpListener tcp;
    readonly List<ServerRequest> requests = new List<ServerRequest>();
    readonly List<TcpClient> clients = new List<TcpClient>();
    readonly object sync = new object();

    /// <summary>The live reply script; tests may change it between steps.</summary>
    public JsonObject Script { get; private set; } = new JsonObject();
    public event Action<string> Logged;
    public int TcpPort { get; private set; }

    /// <summary>Listens on loopback (port 0: a free one) with the given script, or replies.json beside the assembly.</summary>
    public GameServer(int httpPort = 0, int tcpPort = 0, string scriptFile = null)
    {
        var defaultScript = Path.Combine(Path.GetDirectoryName(typeof(GameServer).Assembly.Location), "replies.json");
        if (scriptFile != null || File.Exists(defaultScript)) SetScript(File.ReadAllText(scriptFile ?? defaultScript));
        tcp = new TcpListener(IPAddress.Loopback, tcpPort);
        http = new TcpListener(IPAddress.Loopback, httpPort);
    }

    public void Start()
    {
        tcp.Start();
        http.Start();
        TcpPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
        HttpPort = ((IPEndPoint)http.LocalEndpoint).Port;
        Task.Run(() => Accept(tcp, ServeTcp));
        Task.Run(() => Accept(http, ServeHttp));
    }

    /// <summary>Replaces the script: JSON text, or any object that serializes to it.</summary>
    public void SetScript(object script)
    {
        lock (sync) Script = ToNode(script).AsObject();
    }

    /// <summary>Replaces the entries the given script names and keeps the others.</summary>
    public void MergeScript(object script)
    {
        lock (sync)
            foreach (var kv in ToNode(script).AsObject().ToList())
                Script[kv.Key] = kv.Value?.DeepClone();
    }

    static JsonNode ToNode(object o)
    {
        return o is string s ? JsonNode.Parse(s) : o as JsonNode ?? JsonSerializer.SerializeToNode(o);
    }

    public List<ServerRequest> Requests
    {
        get { lock (sync) return requests.ToList(); }
    }

    /// <summary>Waits until the client has sent <paramref name="count"/> requests of this code and returns the last.</summary>
    public ServerRequest WaitForRequest(string code, int count = 1, int timeoutMs = 10000)
    {
        var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
        lock (sync)
        {
            while (requests.Count(r => r.Code == code) < count)
            {
                var left = end - DateTime.UtcNow;
                if (left <= TimeSpan.Zero || !Monitor.Wait(sync, left))
                    throw new TimeoutException("no request " + code + "; received: " + string.Join(", ", requests.Select(r => r.Code)));
            }
            return requests.Where(r => r.Code == code).ElementAt(count - 1);
        }
    }

    /// <summary>Sends a frame to every connected client now, as the server's unsolicited pushes do.</summary>
    public void Push(string code, string type = null, object fields = null)
    {
        var reply = new JsonObject { ["code"] = code, ["type"] = type, ["fields"] = fields == null ? null : ToNode(fields) };
        foreach (var c in Connected()) Send(c, reply);
    }

    /// <summary>Closes every client connection, as a server that drops its players.</summary>
    public void CloseConnections()
    {
        foreach (var c in Connected()) Close(c);
    }

    List<TcpClient> Connected()
    {
        lock (sync) return clients.ToList();
    }

    public void Stop()
    {
        tcp.Stop();
        http.Stop();
        CloseConnections();
    }

    public void Dispose() { Stop(); }

    void Log(string line)
    {
        Logged?.Invoke(line);
    }

    static async Task Accept(TcpListener listener, Func<TcpClient, Task> serve)
    {
        while (true)
        {
            TcpClient c;
            try { c = await listener.AcceptTcpClientAsync(); }
            catch (Exception) { return; }
            _ = Task.Run(() => serve(c));
        }
    }

    // Frames, both ways: u16 length (= 2 + body), u16 id, protobuf body; 16-bit values in the order the client's
    // ByteBuffer writes them.
    static ushort ReadU16(byte[] b, int at) { return (ushort)((b[at] << 8) | b[at + 1]); }

    static void WriteU16(byte[] b, int at, int v) { b[at] = (byte)(v >> 8); b[at + 1] = (byte)v; }

    async Task ServeTcp(TcpClient c)
    {
        lock (sync) clients.Add(c);
        Log("TCP connected " + c.Client.RemoteEndPoint);
        try
        {
            var s = c.GetStream();
            var head = new byte[2];
            while (await ReadFull(s, head))
            {
                var frame = new byte[ReadU16(head, 0)];
                if (frame.Length < 2 || !await ReadFull(s, frame)) break;
                var id = ReadU16(frame, 0);
                var body = frame.Skip(2).ToArray();
                if (!Answer(c, Received(id, body))) break;
            }
        }
        catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
        Close(c);
    }

    static async Task<bool> ReadFull(Stream s, byte[] buf)
    {
        for (int n = 0, r; n < buf.Length; n += r)
            if ((r = await s.ReadAsync(buf, n, buf.Length - n)) == 0) return false;
        return true;
    }

    ServerRequest Received(int id, byte[] body)
    {
        var req = new ServerRequest { Id = id, Code = PbJson.RequestNames.TryGetValue(id, out var name) ? name : id.ToString() };
        try
        {
            req.Message = PbJson.DecodeRequest(req.Code, body);
            req.Json = req.Message != null ? PbJson.ToJson(req.Message).ToJsonString(PbJson.Options)
                : body.Length == 0 ? "{}" : "{\"bytes\":\"" + Convert.ToHexString(body) + "\"}";
        }
        catch (Exception e)
        {
            req.Json = "{\"bytes\":\"" + Convert.ToHexString(body) + "\",\"error\":" + JsonSerializer.Serialize(e.Message) + "}";
        }
        Log("TCP " + req.Code + "(" + id + ") " + req.Json);
        lock (sync)
        {
            requests.Add(req);
            Monitor.PulseAll(sync);
        }
        return req;
    }

    /// <summary>Sends the script's replies to the request; false when one of them closes the connection.</summary>
    bool Answer(TcpClient c, ServerRequest req)
    {
        List<JsonNode> replies;
        lock (sync) replies = (Script[req.Code] as JsonArray)?.Select(r => r?.DeepClone()).ToList();
        foreach (var reply in replies ?? new List<JsonNode>())
        {
            if (reply?["close"]?.GetValue<bool>() == true)
            {
                Close(c);
                return false;
            }
            Send(c, reply);
        }
        return true;
    }

    void Send(TcpClient c, JsonNode reply)
    {
        var code = reply["code"];
        var id = code.GetValueKind() == JsonValueKind.Number ? code.GetValue<int>() : PbJson.ResponseCodes[code.GetValue<string>()];
        var type = (string)reply["type"];
        var body = type == null ? new byte[0] : PbJson.Build(type, reply["fields"]).ToByteArray();
        var frame = new byte[4 + body.Length];
        WriteU16(frame, 0, 2 + body.Length);
        WriteU16(frame, 2, id);
        body.CopyTo(frame, 4);
        Log("TCP -> " + code + "(" + id + ")" + (type == null ? "" : " " + type + " " + reply["fields"]?.ToJsonString(PbJson.Options)));
        lock (c)
        {
            try { c.GetStream().Write(frame, 0, frame.Length); }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
        }
    }

    void Close(TcpClient c)
    {
        lock (sync)
            if (!clients.Remove(c)) return;
        Log("TCP closed");
        c.Close();
    }
}
