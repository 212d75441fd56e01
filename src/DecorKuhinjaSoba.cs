using System.Linq;
using UnityEngine;

/// <summary>
/// The kitchen decoration room (room 5): tiling of each tablecloth and wall pattern, and its badge.
/// </summary>
public class DecorKuhinjaSoba : MonoBehaviour
{
    /// <summary>
    /// Patterns the saved choice can name (the tablecloth code names pattern 18).
    /// </summary>
    const int brojPaterna = 20;

    public static float[] TilingXSto = Paterni(1f);
    public static float[] TilingYSto = Paterni(1f);
    public static float[] TilingXZid = Paterni(1f);
    public static float[] TilingYZid = Paterni(1f);

    static float[] Paterni(float vrednost)
    {
        return Enumerable.Repeat(vrednost, brojPaterna).ToArray();
    }

    /// <summary>
    /// The badge: items of this room that the current level unlocked.
    /// </summary>
    public int PrebrojNotifKuhinja()
    {
        return GameObject.Find("LevelKontroler").GetComponent<LevelKontroler>().BrojNovihItema(LevelKontroler.Ikonica.KuhinjaSet, LevelKontroler.Ikonica.Frizider, LevelKontroler.Ikonica.Sto, LevelKontroler.Ikonica.ProzorKuhinja);
    }
}
