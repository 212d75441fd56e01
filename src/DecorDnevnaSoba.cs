/// <summary>
/// The living-room decoration room (room 4): tiling of each carpet and floor pattern, and its badge.
/// </summary>
public class DecorDnevnaSoba : DecorSoba
{
    public static float[] TilingXTepisi = Paterni(1f);
    public static float[] TilingYTepisi = Paterni(1f);
    public static float[] TilingXPodovi = Paterni(1f);
    public static float[] TilingYPodovi = Paterni(1f);

    /// <summary>
    /// The badge: items of this room that the current level unlocked.
    /// </summary>
    public int PrebrojNotifDnevna()
    {
        return NoviItemi(LevelKontroler.Ikonica.DnevnaPozadina, LevelKontroler.Ikonica.Tepih, LevelKontroler.Ikonica.Pod, LevelKontroler.Ikonica.IgrackeKonzole, LevelKontroler.Ikonica.MuzickeKonzole);
    }
}
