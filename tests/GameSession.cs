using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

/// <summary>
/// One game session for a test: the GameServer stand-in in-process, with the replies the test sets, and the player
/// (example/) in its own process, since the game's state is static. Commands go to the player one at a time and
/// their output comes back before the next, so a test can assert between steps.
/// </summary>
public sealed class GameSession : IDisposable
{
    /// <summary>Sent after each command: its echo marks the end of the command's output.</summary>
    const string Fence = "wait 0";

    public readonly GameServer Server;
    /// <summary>Everything the player printed, echoes included.</summary>
    public readonly List<string> Output = new List<string>();
    readonly StringBuilder errors = new StringBuilder();
    readonly BlockingCollection<string> lines = new BlockingCollection<string>();
    readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    readonly Process player;

    /// <summary>
    /// Starts the server (after <paramref name="setup"/> has set its replies) and the player. A player with a
    /// <paramref name="platform"/> (UNITY_PLATFORM, a RuntimePlatform name such as Android) other than a desktop one
    /// reads the live server list and notice.
    /// </summary>
    public GameSession(Action<GameServer> setup = null, string platform = null)
    {
        Server = new GameServer();
        setup?.Invoke(Server);
        Server.Start();
        Directory.CreateDirectory(dataDir);
        var start = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            StandardInputEncoding = new UTF8Encoding(false), StandardOutputEncoding = Encoding.UTF8, StandardErrorEncoding = Encoding.UTF8,
            WorkingDirectory = dataDir,
        };
        start.ArgumentList.Add(PlayerPath());
        // The code's hosts (update.example, notice.example, the login host) all reach the server through the proxy.
        start.Environment["http_proxy"] = start.Environment["HTTP_PROXY"] = "http://127.0.0.1:" + Server.HttpPort;
        start.Environment.Remove("no_proxy");
        start.Environment.Remove("NO_PROXY");
        start.Environment["PERSISTENT_DATA_PATH"] = dataDir;
        if (platform != null) start.Environment["UNITY_PLATFORM"] = platform;
        player = Process.Start(start);
        player.OutputDataReceived += (o, e) => { if (e.Data == null) lines.CompleteAdding(); else lines.Add(e.Data); };
        player.ErrorDataReceived += (o, e) => { if (e.Data != null) lock (errors) errors.AppendLine(e.Data); };
        player.BeginOutputReadLine();
        player.BeginErrorReadLine();
    }

    static string PlayerPath()
    {
        // Beside the tests, or in the player's own build output under the same artifacts folder.
        var here = AppContext.BaseDirectory;
        var beside = Path.Combine(here, "Player.dll");
        if (File.Exists(beside) && File.Exists(Path.Combine(here, "Player.runtimeconfig.json"))) return beside;
        var dir = new DirectoryInfo(here.TrimEnd(Path.DirectorySeparatorChar));
        return Path.Combine(dir.Parent.Parent.FullName, "Player", dir.Name, "Player.dll");
    }

    /// <summary>The player's log (standard error).</summary>
    public string Errors
    {
        get { lock (errors) return errors.ToString(); }
    }

    /// <summary>
    /// Runs one command (click, input, drag, wait, screen), or several, one a line, written in one batch, and
    /// returns the lines the last one printed.
    /// </summary>
    public List<string> Run(string command)
    {
        player.StandardInput.WriteLine(command);
        player.StandardInput.WriteLine(Fence);
        player.StandardInput.Flush();
        var result = new List<string>();
        bool started = false;
        var batch = command.Split('\n');
        var timeout = TimeSpan.FromSeconds(30 + (batch[0].StartsWith("wait ") ? double.Parse(batch[0].Substring(5), CultureInfo.InvariantCulture) : 0));
        while (true)
        {
            if (!lines.TryTake(out var line, timeout))
                throw new Exception("player gave no answer to '" + command + "'; output:\n" + string.Join("\n", Output) + "\nlog:\n" + Errors);
            Output.Add(line);
            if (line == "> " + Fence && started) return result;
            if (line == "> " + batch[batch.Length - 1]) started = true;
            else if (started) result.Add(line);
        }
    }

    /// <summary>Every active object on the screen: its path from its window, and its text in quotes.</summary>
    public List<string> Screen()
    {
        return Run("screen");
    }

    /// <summary>
    /// Clicks and returns the screen a fixed number of frames after the click, for one that only acts on the client
    /// (<paramref name="sends"/> false), or after the request it sends has reached the server: the click (or, once the
    /// request is there, the rest), the wait and the screen go to the player in one batch, so no check depends on how
    /// quickly this process sends its next command.
    /// </summary>
    public List<string> Click(string path, bool sends = true)
    {
        int before = Server.Requests.Count(r => r.Code != "Ping");
        if (!sends) return Run("click " + path + "\nwait 0.3\nscreen");
        Run("click " + path);
        var end = DateTime.UtcNow.AddSeconds(10);
        while (Server.Requests.Count(r => r.Code != "Ping") == before && DateTime.UtcNow < end)
            Run("wait 0.1");
        return Run("wait 0.4\nscreen");
    }

    /// <summary>Lets the game run until a screen line contains <paramref name="text"/>; returns that screen.</summary>
    public List<string> WaitFor(string text, double seconds = 10)
    {
        var end = DateTime.UtcNow.AddSeconds(seconds);
        while (true)
        {
            var screen = Screen();
            if (screen.Any(l => l.Contains(text))) return screen;
            if (DateTime.UtcNow > end)
                throw new Exception("the screen never showed '" + text + "':\n" + string.Join("\n", screen) + "\nlog:\n" + Errors);
        }
    }

    /// <summary>
    /// Logs in to the server's ready hero (AuthLogin answered as the script answers CreateChar) and returns the
    /// main screen.
    /// </summary>
    public List<string> EnterGame()
    {
        Server.MergeScript(new JsonObject { ["AuthLogin"] = Server.Script["CreateChar"].DeepClone() });
        WaitFor("LoginView/bg/btnServer/Text");
        Run("click NoticeView/bg/btnSure");
        Run("click LoginView/bg/btnLogin");
        return WaitFor("MainView");
    }

    /// <summary>
    /// Starts a session whose server answers AuthLogin with the script's hero (its CreateChar reply), past the first
    /// stage so no guide starts, with <paramref name="fields"/> (LoginSuccess fields: JSON objects, comma-separated,
    /// each put over the hero's in turn) and its WugongSync carrying the hero's martial arts; merges
    /// <paramref name="replies"/> (JSON text or node) into the script, logs in and returns in the main screen. A hero
    /// the fields leave at the first stage (dungeonInfo mainId 1) meets the new-player guide, which is skipped.
    /// </summary>
    public static GameSession Enter(string fields = "{}", object replies = null, string platform = null)
    {
        bool guide = false;
        var session = new GameSession(s =>
        {
            var login = s.Script["CreateChar"][0]["fields"].AsObject();
            login["dungeonInfo"] = new JsonObject { ["mainId"] = 2 };
            foreach (var o in JsonNode.Parse("[" + fields + "]").AsArray())
                foreach (var kv in o.AsObject().ToList()) login[kv.Key] = kv.Value?.DeepClone();
            guide = (int?)login["dungeonInfo"]["mainId"] == 1;
            s.Script["CreateChar"][1]["fields"]["list"] = login["wugongs"].DeepClone();
            if (replies != null) s.MergeScript(replies);
        }, platform);
        session.EnterGame();
        if (guide)
        {
            session.WaitFor("GuideView/btnSkip");
            session.Run("click GuideView/btnSkip");
        }
        return session;
    }

    /// <summary>A reply script entry: one frame of the given response code and message (fields: JSON text or node).</summary>
    public static JsonArray Reply(string code, string type = null, object fields = null)
    {
        return new JsonArray(new JsonObject { ["code"] = code, ["type"] = type, ["fields"] = fields is string s ? JsonNode.Parse(s) : (JsonNode)fields });
    }

    /// <summary>Lets the fight play to its result and closes it.</summary>
    public void CloseBattle(string result = "战斗胜利")
    {
        WaitFor("BattleResultView/bg/result \"" + result + "\"");
        Run("click BattleResultView/btnBack");
    }

    public void Dispose()
    {
        try
        {
            player.StandardInput.WriteLine("quit");
            player.StandardInput.Flush();
        }
        catch (IOException) { }
        if (!player.WaitForExit(5000)) player.Kill(true);
        player.Dispose();
        Server.Stop();
        try { Directory.Delete(dataDir, true); } catch (IOException) { }
    }
}
