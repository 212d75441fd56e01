/// <summary>
/// The bedroom decoration room (room 7): tiling of each wall, bedding, floor and carpet pattern, and its badge.
/// </summary>
public class DecorSpavacaSoba : DecorSoba
{
    public static float[] TilingXZid = Paterni(1f);
    public static float[] OffsetPoXZid = Paterni(0f);
    public static float[] TilingXPosteljine = Paterni(1f);
    public static float[] TilingXPod = Paterni(1f);
    public static float[] TilingXTepih = Paterni(1f);

    /// <summary>
    /// The badge: items of this room that the current level unlocked.
    /// </summary>
    public int PrebrojNotifSpavaca()
    {
        return NoviItemi(LevelKontroler.Ikonica.SpavacaSet, LevelKontroler.Ikonica.Lampa, LevelKontroler.Ikonica.Krevet, LevelKontroler.Ikonica.Prozor);
    }
}
