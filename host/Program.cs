using System;
using System.IO;

namespace Host
{
    /// <summary>
    /// The start: dotnet run --project host [-- --data DIR]. Starts build scene 0 and reads one command a line.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "pet-game");
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--data") data = Path.GetFullPath(args[i + 1]);
            Console.WriteLine("data folder: " + data);
            Game game = new Game(data).Start();
            string line;
            while ((line = Console.ReadLine()) != null)
                if (!game.Command(line)) return 0;
            game.Quit();
            return 0;
        }
    }
}
