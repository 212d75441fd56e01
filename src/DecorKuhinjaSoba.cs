/// <summary>
/// The kitchen decoration room (room 5): tiling of each tablecloth and wall pattern, and its badge.
/// </summary>
public class DecorKuhinjaSoba : DecorSoba
{
    public static float[] TilingXSto = Paterni(1f);
    public static float[] TilingYSto = Paterni(1f);
    public static float[] TilingXZid = Paterni(1f);
    public static float[] TilingYZid = Paterni(1f);

    /// <summary>
    /// The badge: items of this room that the current level unlocked.
    /// </summary>
    public int PrebrojNotifKuhinja()
    {
        return NoviItemi(LevelKontroler.Ikonica.KuhinjaSet, LevelKontroler.Ikonica.Frizider, LevelKontroler.Ikonica.Sto, LevelKontroler.Ikonica.ProzorKuhinja);
    }
}
