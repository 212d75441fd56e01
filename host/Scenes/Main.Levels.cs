namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Main scene: levels, the level-up and level-info screens, the special offer.</summary>
        static void Levels(MainScene m)
        {
        }
    }
}
