// The start: loads the first scene (the cover scene, unless --scene names another), runs the frame
// loop and reads typed commands from standard input, one a line.
using System;
using System.IO;

namespace Play
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = "data", scene = null, server = null, rows = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data")
                    data = args[i + 1];
                else if (args[i] == "--scene")
                    scene = args[i + 1];
                else if (args[i] == "--server")
                    server = args[i + 1];
                else if (args[i] == "--rows")
                    rows = args[i + 1];
                else
                {
                    Console.Error.WriteLine("usage: play [--data DIR] [--scene NAME] [--server FILE] [--rows FILE]");
                    return 2;
                }
            }
            var host = new Host(Path.Combine(Root(), "Assets"), data, Console.Out) { RealTime = true };
            bool cover = scene == null || scene == "cover";
            if (cover && server == null)
            {
                // The cover scene talks to the stand-in servers: a copy of the sample state in the data folder.
                server = Path.Combine(data, "server-state.json");
                if (!File.Exists(server))
                    File.Copy(Path.Combine(Root(), "stubs", "GameServer", "sample-state.json"), server);
            }
            if (cover)
                rows = rows ?? Path.Combine(Root(), "play", "sample-rows.sql");
            if (rows != null)
                Host.InsertRows(Path.Combine(data, "game.db"), Path.Combine(Root(), "Assets", "StreamingAssets", "schema.sql"), rows);
            using var servers = server == null ? null : GameServer.Servers.OnSettings(server, Path.Combine(Root(), "Assets", "StreamingAssets", "settings.json"));
            try
            {
                host.LoadScene(scene ?? "cover");
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            host.RunAll(Console.In);
            return 0;
        }

        /// <summary>The project's folder: the nearest one above the program that holds Assets/.</summary>
        static string Root()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                if (Directory.Exists(Path.Combine(dir.FullName, "Assets")))
                    return dir.FullName;
            return Directory.GetCurrentDirectory();
        }
    }
}
