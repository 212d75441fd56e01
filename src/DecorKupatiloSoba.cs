using System.Linq;
using UnityEngine;

/// <summary>
/// The bathroom decoration room (room 6): tiling of each floor, tile, wall, carpet and curtain pattern, and its badge.
/// </summary>
public class DecorKupatiloSoba : MonoBehaviour
{
    /// <summary>
    /// Patterns the saved choice can name (the tablecloth code names pattern 18).
    /// </summary>
    const int brojPaterna = 20;

    public static float[] TilingXPodovi = Paterni(1f);
    public static float[] TilingXZidPlocice = Paterni(1f);
    public static float[] TilingXZid = Paterni(1f);
    public static float[] TilingXTepisi = Paterni(1f);
    public static float[] TilingXZavese = Paterni(1f);
    public static float[] OffsetXZavese = Paterni(0f);

    static float[] Paterni(float vrednost)
    {
        return Enumerable.Repeat(vrednost, brojPaterna).ToArray();
    }

    /// <summary>
    /// The badge: items of this room that the current level unlocked.
    /// </summary>
    public int PrebrojNotifKupatilo()
    {
        return GameObject.Find("LevelKontroler").GetComponent<LevelKontroler>().BrojNovihItema(LevelKontroler.Ikonica.KupatiloSet, LevelKontroler.Ikonica.Ogledalo, LevelKontroler.Ikonica.Lavabo, LevelKontroler.Ikonica.Solja);
    }
}
