/*
 * Runs the level-up screen while its object is enabled. OnEnable stops the current sound, sets the
 * static dostigaoNoviNivo flag, calls dnevnaSoba.PrekiniMazenjeZbogLevelUp, and blocks clicks
 * until OmoguciKlik fires from a timed Invoke. In the rasteEkran variant it drives the animator
 * from the current size, shows the previous size text and swaps in the new one at 7.5 s, and plays
 * two timed sounds. Update treats a press and a release over the same HUD-camera collider as a
 * click. KlikNa2DObjekat then picks the room to open from that collider's name, tidies up, and
 * usually disables this object.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkran : MonoBehaviour {
    public KontrolaAnimacija animacije;
    public LevelKontroler levelKontrola;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    /// <summary>
    /// False after each OnEnable until OmoguciKlik runs through Invoke; Update ignores releases
    /// while it is false, so taps during the level-up sequence are dropped.
    /// </summary>
    bool mozeKlik;

    public DnevnaSoba dnevnaSoba;

    /// <summary>
    /// Static, so its value outlives this screen; this file only ever sets it to true, in OnEnable.
    /// </summary>
    public static bool dostigaoNoviNivo = false;   

    public bool rasteEkran;

    public TextMesh velicinaText;
    public TextMesh velicinaIzaText;

    public Spisak_Tekstova spisak;

    public Camera HudCamera;
    /// <summary>
    /// Name of the object hit when the button went down; it is compared with the name under the
    /// release point, so dragging from one object onto another is not a click.
    /// </summary>
    string rez2dKamera;

    public PozicijePandePoSobama pozicije;

    public Animator drzacAnimatora;

    public GameObject Unlocked1;
    public GameObject Unlocked2;
    public GameObject skloniText;  


    void OnEnable()
    {
        kojiZvuk.ZaustaviZvuk();
        dostigaoNoviNivo = true;
        dnevnaSoba.PrekiniMazenjeZbogLevelUp();
        mozeKlik = false;
        if (rasteEkran)
        {
            // The animator state index is one less than pozicije.trenutnaVelicina, e.g. size 3
            // selects state 2.
            drzacAnimatora.SetInteger("StanjeLevel", pozicije.trenutnaVelicina-1);
            velicinaText.text = spisak.VratiPrethodnuVelicinu();
            // Timeline for this variant: the old size text shows until 7.5 s and clicks open at 9
            // s, so the new size is on screen before any click is accepted.
            Invoke("PostaviNovuVelicinu", 7.5f);

            Invoke("OmoguciKlik", 9f);
            StartCoroutine("PustiZvukRaste");
            if (LevelKontroler.level > LevelKontroler.maksimalniLevel)
            {
                skloniText.SetActive(false);
                Unlocked1.SetActive(false);
                Unlocked2.SetActive(false);
            }
        }
        else
        {
            // Variant without growth: a shorter 4 s lock and only the single delayed sound.
            Invoke("OmoguciKlik", 4f);
             StartCoroutine("PustiZvuk");
        }



    }

    void PostaviNovuVelicinu()
    {
        velicinaText.text = spisak.VratiVelicinu();
    }


    IEnumerator PustiZvuk()
    {
        yield return new WaitForSeconds(0.2f);
        kojiZvuk.PustiZvuk(17);
        
    }

    /// <summary>
    /// Both coroutines wait 0.2 s before sound 17. This one plays sound 12 another 6 s later, about
    /// 6.2 s after enable, before the size text swaps at 7.5 s.
    /// </summary>
    IEnumerator PustiZvukRaste()
    {
        yield return new WaitForSeconds(0.2f);
        kojiZvuk.PustiZvuk(17);
        yield return new WaitForSeconds(6f);
        kojiZvuk.PustiZvuk(12);
    }

    void OmoguciKlik()
    {
        Debug.Log("sad moze");
        mozeKlik = true;
    }


    void Update()
    {
        //gleda da li je kliknut mis na tekstu, ne da se desi kad se podize mis sa teksta
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraPom = RaycastFunct2DCamera(Input.mousePosition);
            // An empty name at both press and release (nothing hit) also counts as equal, so such
            // a tap reaches KlikNa2DObjekat's final else branch.
            if (rez2dKamera == rez2dKameraPom && mozeKlik)
            {
                KlikNa2DObjekat(rez2dKameraPom);
            }
        }
    }


    /// <summary>
    /// Maps the clicked collider name to a destination room. Every branch calls SrediPosleLevelUp.
    /// All named branches except the UpaliDecorSobuSpavacu one also call ProbudiPandu, and all of
    /// them disable this object.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            // Komunikacija may be absent from the scene; the Reklame message with argument LevelUp
            // is only sent when it is found.
            GameObject.Find("Komunikacija").SendMessage("Reklame", "LevelUp");
        }
        kojiZvuk.PustiZvuk(0);

        if (imeObjekta == "5_dnevna_bck" || imeObjekta == "8_igracka_konzola" || imeObjekta == "9_muz_konzola" || imeObjekta == "6_tepih" || imeObjekta == "7_pod")    
        {
            ProbudiPandu();
            SrediPosleLevelUp();
            kontrolaProtoka.UpaliDecorSobuDnevnu();
            gameObject.SetActive(false); //ovaj gameObject je LEVEL UP KANVAS, a to se zove da bi ISKLJUCIO njega
        }
        else if (imeObjekta == "10_kuhinja_set" || imeObjekta == "12_kuhElement" || imeObjekta == "11_frizider" || imeObjekta == "21_prozor_kuhinja")
        {
            ProbudiPandu();
            SrediPosleLevelUp();
            kontrolaProtoka.UpaliDecorSobuKuhinju();
            gameObject.SetActive(false); //ovaj gameObject je LEVEL UP KANVAS, a to se zove da bi ISKLJUCIO njega
        }
        else if (imeObjekta == "13_kupatilo_set" || imeObjekta == "14_ogledalo" || imeObjekta == "15_lavabo" || imeObjekta == "16_solja")
        {
            ProbudiPandu();
            SrediPosleLevelUp();
            kontrolaProtoka.UpaliDecorSobuKupatilo();
            gameObject.SetActive(false); //ovaj gameObject je LEVEL UP KANVAS, a to se zove da bi ISKLJUCIO njega    
        }
        else if (imeObjekta == "17_spavaca_set" || imeObjekta == "19_krevet" || imeObjekta == "18_lampa" || imeObjekta == "20_prozor")        
        {
            SrediPosleLevelUp();
            kontrolaProtoka.UpaliDecorSobuSpavacu();
            gameObject.SetActive(false); //ovaj gameObject je LEVEL UP KANVAS, a to se zove da bi ISKLJUCIO njega
        }
        else if (imeObjekta == "4_kape" || imeObjekta == "3_naocare" || imeObjekta == "0_skin" || imeObjekta == "1_outfit" || imeObjekta == "2_oci")
        {
            ProbudiPandu();
            SrediPosleLevelUp();           
            kontrolaProtoka.UpaliDressUpSobu();
            gameObject.SetActive(false); //ovaj gameObject je LEVEL UP KANVAS, a to se zove da bi ISKLJUCIO njega
        }
        else
        {
            // Fallback for any other name, including an empty one: it goes back to the previous
            // room without calling ProbudiPandu, and this branch does not deactivate this object
            // itself.
            SrediPosleLevelUp();
            kontrolaProtoka.UpaliPrethodnuSobu();
        }
    }

    void ProbudiPandu()
    {
        // Resets the static SpavacaSoba flag and the OstavljenDaSpava PlayerPrefs value together,
        // so both hold the same state.
        SpavacaSoba.spavaAvatar = false;
        PlayerPrefs.SetString("OstavljenDaSpava","ne");
    }

    void SrediPosleLevelUp()
    {
        kojiZvuk.PustiZvuk(0);
       
        levelKontrola.OmoguciPovecanjeLevela();
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // The screen point is offset by 4.71 on z before the ray is built. The cast reaches up to
        // 30 units and returns the first collider's object name, or string.Empty when nothing is
        // hit.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
