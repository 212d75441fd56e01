namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Main scene: the bathroom.</summary>
        static void Bathroom(MainScene m)
        {
        }
    }
}
