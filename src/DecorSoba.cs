using System.Linq;
using UnityEngine;

/// <summary>
/// What the four decoration rooms share: the patterns a saved choice can name, and the badge count.
/// </summary>
public class DecorSoba : MonoBehaviour
{
    /// <summary>
    /// Patterns the saved choice can name (the tablecloth code names pattern 18).
    /// </summary>
    const int brojPaterna = 20;

    protected static float[] Paterni(float vrednost)
    {
        return Enumerable.Repeat(vrednost, brojPaterna).ToArray();
    }

    /// <summary>
    /// The badge: items of these kinds that the current level unlocked.
    /// </summary>
    protected static int NoviItemi(params LevelKontroler.Ikonica[] vrste)
    {
        return GameObject.Find("LevelKontroler").GetComponent<LevelKontroler>().BrojNovihItema(vrste);
    }
}
