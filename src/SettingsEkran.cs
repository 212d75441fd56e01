using UnityEngine;

/// <summary>
/// The settings screen (ekran.Settings): its buttons open the language, how-to-play, legal and
/// support, load and subscribe screens; x and Back return to the room it was opened from.
/// </summary>
public class SettingsEkran : MonoBehaviour
{
    public static bool muzika = true;

    public Camera HudCamera;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    string pritisnut = string.Empty;

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            kontrolaProtoka.UpaliPrethodnuSobu();
        }
        KlikNa2DObjekat(Klik(HudCamera, ref pritisnut));
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        switch (imeObjekta)
        {
            case "xDugmeSettings": kontrolaProtoka.UpaliPrethodnuSobu(); break;
            case "LanguageDugme": kontrolaProtoka.UpaliOdabirJezika(); break;
            case "HowToPlayDugme": kontrolaProtoka.UpaliHowToPlay(); break;
            case "LegalAndSupportDugme": kontrolaProtoka.UpaliLeagalandSupport(); break;
            case "LoadGameDugme": kontrolaProtoka.UpaliLoadGameEkran(); break;
            case "SubscribeDugme": kontrolaProtoka.UpaliSubscribeEkran(); break;
            default: return;
        }
        kojiZvuk.PustiZvuk(0);
    }

    /// <summary>
    /// The HUD click of this screen, the load and subscribe screens and the decoration and dress-up
    /// rooms: the press animates the pressed button, and the name comes back only when the release
    /// lands on the object that was pressed (else "").
    /// </summary>
    public static string Klik(Camera HudCamera, ref string pritisnut)
    {
        if (Input.GetMouseButtonDown(0))
        {
            pritisnut = RaycastFunct2DCamera(HudCamera, Input.mousePosition);
            Pritisni(pritisnut, true);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Pritisni(pritisnut, false);
            if (pritisnut == RaycastFunct2DCamera(HudCamera, Input.mousePosition))
            {
                return pritisnut;
            }
        }
        return string.Empty;
    }

    static void Pritisni(string ime, bool pritisnuto)
    {
        GameObject dugme = GameObject.Find(ime);
        if (dugme != null && dugme.GetComponent<Animator>() != null)
        {
            dugme.GetComponent<Animator>().SetBool("dugmePritisnuto", pritisnuto);
        }
    }

    static string RaycastFunct2DCamera(Camera HudCamera, Vector3 tach)
    {
        RaycastHit hit;
        if (Physics.Raycast(HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f), out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
