using System.Linq;
using UnityEngine;

/// <summary>
/// What the four decoration rooms share: the patterns a saved choice can name, the badge count, and the way back.
/// </summary>
public class DecorSoba : MonoBehaviour
{
    public Camera HudCamera;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    string pritisnut = string.Empty;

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

    /// <summary>
    /// The x and Back return to the room this one decorates (rooms 4-7 decorate rooms 0-3).
    /// </summary>
    void Update()
    {
        if (SettingsEkran.Klik(HudCamera, ref pritisnut) == "xDugme" || Input.GetKeyUp(KeyCode.Escape))
        {
            kontrolaProtoka.SendMessage(new[] { "UpaliSobuDnevnu", "UpaliSobuKuhinju", "UpaliSobuKupatilo", "UpaliSobuSpavacu" }[KontrolaProtokaKrozEkrane.kojaSoba - (int)ime_sobe.Dekoracija]);
        }
    }
}
