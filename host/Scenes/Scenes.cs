/*
 * Registers the game's fifteen build scenes with the engine, each under its index and name,
 * together with the method that builds it.
 */
using UnityEngine;

namespace Host
{
    /// <summary>The build scenes the game loads, each with what its scripts expect.</summary>
    public static partial class Scenes
    {
        public static void RegisterAll()
        {
            Engine.RegisterScene(0, "0.Start", Start);
            Engine.RegisterScene(1, "1.Glavna", Glavna);
            // Scenes 2, 5, 7, 8 and 9 register an empty action, so nothing is built when they
            // load.
            Engine.RegisterScene(2, "2.Smash", () => { });
            Engine.RegisterScene(3, "3.Flappy", Flappy);
            Engine.RegisterScene(4, "4.IksOks", IksOks);
            Engine.RegisterScene(5, "5.Spikes", () => { });
            Engine.RegisterScene(6, "6.Snake", Snake);
            Engine.RegisterScene(7, "7.WatchOut", () => { });
            Engine.RegisterScene(8, "8.Jump", () => { });
            Engine.RegisterScene(9, "9.Majmuni", () => { });
            Engine.RegisterScene(10, "10.Sminkanje", Makeup);
            Engine.RegisterScene(11, "11.Intro", Intro);
            Engine.RegisterScene(12, "12.Tutorijal", Tutorial);
            Engine.RegisterScene(13, "13.Pomocna", Pomocna);
            Engine.RegisterScene(14, "14.PranjeZuba", Brushing);
        }
    }
}
