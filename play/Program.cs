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
            string data = "data", scene = "cover";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data")
                    data = args[i + 1];
                else if (args[i] == "--scene")
                    scene = args[i + 1];
                else
                {
                    Console.Error.WriteLine("usage: play [--data DIR] [--scene NAME]");
                    return 2;
                }
            }
            var host = new Host(Path.Combine(Root(), "Assets"), data, Console.Out);
            try
            {
                host.LoadScene(scene);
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
