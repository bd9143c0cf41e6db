// Stand-in for the game's login/update web server: a small HTTP/1.1 server on loopback. It also answers requests in
// proxy form (GET http://host/path), so that http_proxy carries update.example, notice.example and the login host
// to it. It serves the server list, the notice and the account calls, and logs every request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

public partial class GameServer
{
    readonly TcpListener http;
    readonly Dictionary<string, string> accounts = new Dictionary<string, string>();
    int guests;

    public int HttpPort { get; private set; }
    /// <summary>Each HTTP request as "METHOD url".</summary>
    public readonly List<string> HttpRequests = new List<string>();
    public string Notice = "【公告】欢迎各位少侠来到江湖！";
    /// <summary>The login host the server list names; the client reaches it through http_proxy.</summary>
    public string LoginHost = "login.example";

    /// <summary>One JSON object a line: the test server (id "0", listed on platform 0 only) and one live server.</summary>
    string ServerList()
    {
        return string.Concat(new[] { ("0", "测试服"), ("1", "江湖一区") }.Select(s => new JsonObject
        {
            ["id"] = s.Item1, ["serverId"] = int.Parse(s.Item1), ["name"] = s.Item2, ["state"] = "0",
            ["host"] = "127.0.0.1", ["tcpPort"] = TcpPort, ["loginHost"] = LoginHost, ["httpPort"] = 80,
        }.ToJsonString(PbJson.Options) + "\n"));
    }

    async Task ServeHttp(TcpClient c)
    {
        using (c)
        {
            try
            {
                var s = c.GetStream();
                var head = await ReadHead(s);
                if (head == null) return;
                var lines = head.Split("\r\n");
                var parts = lines[0].Split(' ');
                var length = lines.Skip(1).Select(l => l.Split(':', 2))
                    .Where(h => h.Length == 2 && h[0].Trim().Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                    .Select(h => int.Parse(h[1].Trim())).FirstOrDefault();
                var body = new byte[length];
                if (!await ReadFull(s, body)) return;
                var url = parts[1];
                // Proxy form names the host in the request line; origin form only gives the path.
                var path = url.StartsWith("http://") ? new Uri(url).AbsolutePath : url.Split('?')[0];
                Log("HTTP " + parts[0] + " " + url);
                lock (HttpRequests) HttpRequests.Add(parts[0] + " " + url);
                var (status, text) = Route(path, Encoding.UTF8.GetString(body));
                var bytes = Encoding.UTF8.GetBytes(text);
                var reply = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain; charset=utf-8\r\n" +
                    "Content-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
                await s.WriteAsync(reply.Concat(bytes).ToArray());
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
        }
    }

    static async Task<string> ReadHead(Stream s)
    {
        var head = new List<byte>();
        var one = new byte[1];
        while (head.Count < 4 || !(head[^4] == '\r' && head[^3] == '\n' && head[^2] == '\r' && head[^1] == '\n'))
        {
            if (!await ReadFull(s, one)) return null;
            head.Add(one[0]);
        }
        return Encoding.ASCII.GetString(head.ToArray(), 0, head.Count - 4);
    }

    (string, string) Route(string path, string body)
    {
        if (path.EndsWith("/server_list.txt") || path.EndsWith("/server_list_test.txt")) return ("200 OK", ServerList());
        if (path.EndsWith("/notice.txt") || path.EndsWith("/notice_test.txt")) return ("200 OK", Notice);
        var json = body.Length > 0 ? JsonNode.Parse(body) : new JsonObject();
        lock (accounts)
        {
            switch (path)
            {
                case "/user/guest_login":
                    guests++;
                    return ("200 OK", LoginAnswer("guest" + guests, "pw" + guests));
                case "/user/login":
                    // An unknown name registers the account; a known one must give its password.
                    return ("200 OK", LoginAnswer((string)json["userName"], (string)json["password"]));
                case "/user/register":
                    // Binds the logged-in account (name/pass) to new credentials.
                    string name = (string)json["name"], newName = (string)json["newName"];
                    if (!accounts.TryGetValue(name ?? "", out var pass) || pass != (string)json["pass"])
                        return ("200 OK", Error(2, "账号或密码错误"));
                    if (newName != name && accounts.ContainsKey(newName)) return ("200 OK", Error(3, "账号已存在"));
                    accounts.Remove(name);
                    accounts[newName] = (string)json["newPass"];
                    return ("200 OK", new JsonObject { ["code"] = 0, ["msg"] = "ok" }.ToJsonString(PbJson.Options));
            }
        }
        return ("404 Not Found", "not found");
    }

    string LoginAnswer(string userName, string password)
    {
        if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password)) return Error(1, "账号或密码为空");
        if (!accounts.TryGetValue(userName, out var known)) accounts[userName] = known = password;
        if (known != password) return Error(1, "密码错误");
        return new JsonObject
        {
            ["code"] = 0, ["msg"] = "ok",
            ["data"] = new JsonObject { ["token"] = "token-" + userName, ["userName"] = userName, ["password"] = password },
        }.ToJsonString(PbJson.Options);
    }

    static string Error(int code, string msg)
    {
        return new JsonObject { ["code"] = code, ["msg"] = msg }.ToJsonString(PbJson.Options);
    }
}
