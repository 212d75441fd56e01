using System;
using System.IO;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A new run of the game in a fresh data folder.</summary>
    public static class TestGame
    {
        public static string NewDataFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pet-game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static Game New(string data = null) => new Game(data ?? NewDataFolder()) { Out = TextWriter.Null };

        /// <summary>A later run (the intro was shown once before): the start leads to the main scene.</summary>
        public static Game Main()
        {
            Game game = New();
            UnityEngine.PlayerPrefs.SetString("PokazaoNekadIntro", "asd");
            return game.Start();
        }
    }
}
