using UnityEngine;

/// <summary>
/// The coin shop screen (ekran.CoinsShop). x and back return where the player came from: the
/// fridge (Frizider7Potions.shopIzFrizidera), the rock-paper-scissors room
/// (PapirKamenMakazeSoba.shopIzPKM), else the previous room. The mini games opened from here set
/// miniGamesIzShopa, so their x comes back to the shop. Komunikacija sets tryOtherGames when the
/// offer wall has offers and tells the shop when a friend invite went through.
/// </summary>
public class ShopZaCoinsEkran : MonoBehaviour
{
    public static bool tryOtherGames = false;
    public static bool miniGamesIzShopa = false;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaZvuka kojiZvuk;
    public Camera HudCamera;
    public GameObject tryOtherGamesDugme;
    public GameObject inviteDugme;
    private string rez2dKamera = string.Empty;

    void OnEnable()
    {
        PodesiDugmicePosleProvere();
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Nazad();
        }
        // A click counts when the press and the release hit the same button.
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(true);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            AnimacijaDugmeta(false);
            if (RaycastFunct2DCamera(Input.mousePosition) == rez2dKamera)
            {
                KlikNa2DObjekat(rez2dKamera);
            }
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xShopDugme")
        {
            Nazad();
        }
        else if (imeObjekta == "MiniGamesShopDugme")
        {
            miniGamesIzShopa = true;
            kontrolaProtoka.UpaliMiniGames();
        }
        else if (imeObjekta == "InviteDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("CallGoogleInvite", "aaaa");
            }
        }
    }

    /// <summary>
    /// The flag of the screen that opened the shop is cleared as the player goes back to it.
    /// </summary>
    void Nazad()
    {
        if (Frizider7Potions.shopIzFrizidera)
        {
            Frizider7Potions.shopIzFrizidera = false;
            kontrolaProtoka.UpaliFrizider();
        }
        else if (PapirKamenMakazeSoba.shopIzPKM)
        {
            PapirKamenMakazeSoba.shopIzPKM = false;
            kontrolaProtoka.UpaliPKMSobu();
        }
        else
        {
            kontrolaProtoka.UpaliPrethodnuSobu();
        }
    }

    public void GoogleInviteSuccess()
    {
        kojiZvuk.PustiZvuk(24);
    }

    /// <summary>
    /// The offer-wall button shows while there are offers; the invite button hides once the invites
    /// are done (Komunikacija.Invajtovao sets "Invite" at the fifth).
    /// </summary>
    public void PodesiDugmicePosleProvere()
    {
        tryOtherGamesDugme.SetActive(tryOtherGames);
        inviteDugme.SetActive(!PlayerPrefs.HasKey("Invite"));
    }

    void AnimacijaDugmeta(bool pritisnuto)
    {
        GameObject dugme = GameObject.Find(rez2dKamera);
        if (dugme != null && dugme.GetComponent<Animator>() != null)
        {
            dugme.GetComponent<Animator>().SetBool("dugmePritisnuto", pritisnuto);
        }
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        bool pogodak = Physics.Raycast(HudCamera.ScreenPointToRay(tach), out hit, 30f);
        return pogodak ? hit.transform.name : string.Empty;
    }
}
