namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Main scene: rock-paper-scissors, music, piano, photos and sharing, selfie, video recording.</summary>
        static void SideRooms(MainScene m)
        {
        }
    }
}
