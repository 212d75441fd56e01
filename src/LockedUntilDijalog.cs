/*
 * Confirmation dialog for buying something with coins. Its buy button checks the balance and then
 * either closes the dialogs or opens the not-enough-coins dialog. Enabling sets the shared
 * KontrolaDijaloga.aktivanDijalog flag and disabling clears it. Clicks use the same press/release
 * matching as the other dialogs: RaycastFunct2DCamera names the collider and AnimacijaDugmeta
 * animates it.
 */
using UnityEngine;

public class LockedUntilDijalog : MonoBehaviour {
    public KontrolaDijaloga kontrolaDijaloga;
    public CoinsKontroler kontrolaNovcica;

    public Camera HudCamera;
    private string rez2dKamera;

    public TextMesh brojLevela;
    public TextMesh cena;

    public GameObject DnevnaSobaDecor,KuhinjaSobaDecor,KupatiloSobaDecor,SpavacaSobaDecor, DressUpSoba;

    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    string pom = string.Empty;

    /// <summary>
    /// Price passed to the coin check in KlikNa2DObjekat.
    /// </summary>
    int novaCena;
    void OnEnable()
    {
        KontrolaDijaloga.aktivanDijalog = true;
      
            PodesiSe();
    }
    void OnDisable()
    {
        KontrolaDijaloga.aktivanDijalog = false;
    }
    public void PodesiSe()
    {
    }
    void Update()
    {
        // While Komunikacija.Chartboost is set, Escape is forwarded as SkloniChartboost; otherwise
        // it closes all dialogs.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                kontrolaDijaloga.UgasiDijaloge();
            }
        }


        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {

            string rez2dKamera1 = RaycastFunct2DCamera(Input.mousePosition);
            // A click counts only when the press and the release hit the same object name; two
            // empty strings from misses also match.
            if (rez2dKamera == rez2dKamera1)
            {

                KlikNa2DObjekat(rez2dKamera1);

            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }
    
    // ovo zovem kada kliknem na neki objekat sa kolajderom 
    void KlikNa2DObjekat(string imeObjekta)
    {
        // Here the sound plays only inside a matched branch, so a click on empty space stays
        // silent.
        if (imeObjekta == "xDugme")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaDijaloga.UgasiDijaloge();

        }
       
        else if (imeObjekta == "BuyNowDugme")
        {
            // With enough coins: play sound 6 and close. Without: play sound 0 and ask
            // kontrolaProtoka for the not-enough-coins dialog; this branch does not close this
            // dialog itself.
            if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(novaCena))
            {
                kojiZvuk.PustiZvuk(6);
                kontrolaDijaloga.UgasiDijaloge();
            }
            else
            {
                kojiZvuk.PustiZvuk(0);
                Debug.Log("NEMa PARA OTVARAM SHOP");
                kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
            }


        }
    }


    // animacija dugmeta 
    void AnimacijaDugmeta(string arg, int on)
    {

        // Press (0) remembers the name in pom, and release reads pom back, so the button released
        // is the one that was pressed.
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }

        }
        else if (GameObject.Find(pom) != null)
        {
            if (GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        // 3D raycast from HudCamera up to 30 units; returns the hit transform's name, or an empty
        // string when nothing is hit.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
    }
