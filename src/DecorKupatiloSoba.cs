/// <summary>
/// The bathroom decoration room (room 6): tiling of each floor, tile, wall, carpet and curtain pattern, and its badge.
/// </summary>
public class DecorKupatiloSoba : DecorSoba
{
    public static float[] TilingXPodovi = Paterni(1f);
    public static float[] TilingXZidPlocice = Paterni(1f);
    public static float[] TilingXZid = Paterni(1f);
    public static float[] TilingXTepisi = Paterni(1f);
    public static float[] TilingXZavese = Paterni(1f);
    public static float[] OffsetXZavese = Paterni(0f);

    /// <summary>
    /// The badge: items of this room that the current level unlocked.
    /// </summary>
    public int PrebrojNotifKupatilo()
    {
        return NoviItemi(LevelKontroler.Ikonica.KupatiloSet, LevelKontroler.Ikonica.Ogledalo, LevelKontroler.Ikonica.Lavabo, LevelKontroler.Ikonica.Solja);
    }
}
