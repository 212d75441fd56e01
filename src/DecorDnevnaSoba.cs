using System.Linq;
using UnityEngine;

/// <summary>
/// The living-room decoration room (room 4): tiling of each carpet and floor pattern, and its badge.
/// </summary>
public class DecorDnevnaSoba : MonoBehaviour
{
    /// <summary>
    /// Patterns the saved choice can name (the tablecloth code names pattern 18).
    /// </summary>
    const int brojPaterna = 20;

    public static float[] TilingXTepisi = Paterni(1f);
    public static float[] TilingYTepisi = Paterni(1f);
    public static float[] TilingXPodovi = Paterni(1f);
    public static float[] TilingYPodovi = Paterni(1f);

    static float[] Paterni(float vrednost)
    {
        return Enumerable.Repeat(vrednost, brojPaterna).ToArray();
    }

    /// <summary>
    /// The badge: items of this room that the current level unlocked.
    /// </summary>
    public int PrebrojNotifDnevna()
    {
        return GameObject.Find("LevelKontroler").GetComponent<LevelKontroler>().BrojNovihItema(LevelKontroler.Ikonica.DnevnaPozadina, LevelKontroler.Ikonica.Tepih, LevelKontroler.Ikonica.Pod, LevelKontroler.Ikonica.IgrackeKonzole, LevelKontroler.Ikonica.MuzickeKonzole);
    }
}
