namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Main scene: the decoration rooms and the dress-up room.</summary>
        static void Decoration(MainScene m)
        {
        }
    }
}
