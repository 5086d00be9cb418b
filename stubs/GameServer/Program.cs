// Starts the stand-in for the game's servers by hand, on the ports of the game's settings:
// dotnet run --project stubs/GameServer -- --state FILE [--settings Assets/StreamingAssets/settings.json]
using System;
using System.IO;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string state = null, settings = "Assets/StreamingAssets/settings.json";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--state")
                    state = args[i + 1];
                else if (args[i] == "--settings")
                    settings = args[i + 1];
            }
            if (state == null)
            {
                Console.Error.WriteLine("usage: GameServer --state FILE [--settings FILE]");
                return 2;
            }
            using (Servers servers = Servers.OnSettings(state, settings))
            {
                Console.WriteLine("socket 127.0.0.1:" + servers.SocketPort + "  http 127.0.0.1:" + servers.HttpPort);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
