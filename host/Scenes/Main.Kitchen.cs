namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Main scene: the kitchen, the fridge potion shop and the coin shop.</summary>
        static void Kitchen(MainScene m)
        {
        }
    }
}
