namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Main scene: settings, language, help and info screens, load game, purchase screens.</summary>
        static void Settings(MainScene m)
        {
        }
    }
}
