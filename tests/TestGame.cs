using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A new run of the game in a fresh data folder.</summary>
    public static class TestGame
    {
        // The scripts' statics as a new process starts with them: each test is a new launch of the game.
        static readonly List<(FieldInfo field, object value)> statics = typeof(Komunikacija).Assembly.GetTypes()
            .Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .Select(f => (f, Copy(f.GetValue(null)))).ToList();

        static object Copy(object value) => value is Array a ? a.Clone() : value;

        public static string NewDataFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pet-game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static Game New(string data = null)
        {
            foreach (var (field, value) in statics) field.SetValue(null, Copy(value));
            return new Game(data ?? NewDataFolder()) { Out = TextWriter.Null };
        }

        /// <summary>A later run (the intro was shown once before): the start leads to the main scene.</summary>
        public static Game Main(string data = null)
        {
            Game game = New(data);
            UnityEngine.PlayerPrefs.SetString("PokazaoNekadIntro", "asd");
            return game.Start();
        }
    }
}
