namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Main scene: the bedroom and talking to the pet.</summary>
        static void Bedroom(MainScene m)
        {
        }
    }
}
