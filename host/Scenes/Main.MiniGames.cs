namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Main scene: the mini-games menu and the too-tired dialog.</summary>
        static void MiniGames(MainScene m)
        {
        }
    }
}
