// Stand-in for the game's servers, run on its own: `dotnet run --project stubs/GameServer -- [--http PORT] [--tcp PORT]
// [--script FILE]`. Prints its ports, then its log, until it is stopped.
using System;
using System.Threading;

public static class Program
{
    public static void Main(string[] args)
    {
        int httpPort = 0, tcpPort = 0;
        string script = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--http": httpPort = int.Parse(args[i + 1]); break;
                case "--tcp": tcpPort = int.Parse(args[i + 1]); break;
                case "--script": script = args[i + 1]; break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return;
            }
        }
        var server = new GameServer(httpPort, tcpPort, script);
        server.Logged += Console.WriteLine;
        server.Start();
        Console.WriteLine("HTTP port " + server.HttpPort + " (set http_proxy=http://127.0.0.1:" + server.HttpPort + ")");
        Console.WriteLine("TCP port " + server.TcpPort);
        Thread.Sleep(Timeout.Infinite);
    }
}
