namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Main scene: the living room, the pet, the HUD, the needs and coins, the living-room dialogs.</summary>
        static void LivingRoom(MainScene m)
        {
        }
    }
}
