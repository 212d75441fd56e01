/*
 * Runs a language picker. Each flag is a button named "JezikDugme" plus its index. Tapping one
 * saves the matching name from ImenaLok under the "jezik" key, highlights that flag and tells the
 * text list and the subscribe localizer to refresh. On enable the stored language is looked up
 * again so the highlight matches the saved choice. Taps use the same press/release raycast match
 * as the other screens, and Escape or the close button sends UpaliSettings to the flow controller.
 */
using UnityEngine;

public class JezikEkran : MonoBehaviour
{

    public static int brojJezika = 0;
    public Transform sliderHolder;
    Vector3 pocetnaSlider;
    float granicaDole;
    float granicaGore;
    Vector3 pocetnaMis;

    public Camera HudCamera;
    float vremeKlika;
    string rez2dKamera;

    public Spisak_Tekstova JezikSkripta;
    public Transform SubscribeLokalizacija;
    public KontrolaZvuka kojiZvuk;   


    public Transform Obelezivac;
    public GameObject[] zastaveDrzava;
    /// <summary>
    /// Order matters: index i here must name the language of zastaveDrzava[i]. The flag array must
    /// be no longer than these 21 names, because both loops index this array by flag count.
    /// </summary>
    string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Farsi" };
    public Color Providna;
    public Color Neprovidna;


    void OnEnable()
    {
        ProveriJezik();
    }
    void ProveriJezik()// prolzi kroz niz imena lokalizacija i trazi trenutni sa PlayerPref "Engleski/Srpski/Nemacki..." i menja vidljivost na zastavi
    {
        // Defaults to "Engleski" when nothing is saved. If the stored name matches no entry,
        // zastavaBroj stays -1, every flag gets the transparent colour and the marker stays where
        // it was.
        string pom = PlayerPrefs.GetString("jezik", "Engleski");
        int zastavaBroj = -1;

        for (int i = 0; i < zastaveDrzava.Length; i++)
        {
            if (ImenaLok[i] == pom)
            {
                zastavaBroj = i;
            }

        }
        for (int t = 0; t < zastaveDrzava.Length; t++)
        {
            if (t == zastavaBroj)
            {
                zastaveDrzava[t].GetComponent<SpriteRenderer>().color = Neprovidna;
                // Here the marker is both reparented to the chosen flag and moved onto it.
                Obelezivac.transform.parent = zastaveDrzava[t].transform;
                Obelezivac.position = zastaveDrzava[t].transform.position;
            }
            else
            {
                zastaveDrzava[t].GetComponent<SpriteRenderer>().color = Providna;
            }
        }


    }
    void PromeniJezik(int jezikBroj)//poziva se ako dodirenes ikonicu zastave i setuje PlayerPref "jezik" na odgovarajuci i updatuje "vidljivost" za sve zastave
    {
        for (int t = 0; t < zastaveDrzava.Length; t++)
        {
            if (t == jezikBroj)
            {
                zastaveDrzava[t].GetComponent<SpriteRenderer>().color = Neprovidna;
                // Only the position changes here; the marker keeps the parent given in
                // ProveriJezik.
                Obelezivac.position = zastaveDrzava[t].transform.position;
            }
            else
            {
                zastaveDrzava[t].GetComponent<SpriteRenderer>().color = Providna;
            }
        }
        // Saved before the refresh calls below, so anything they read from "jezik" already sees
        // the new language.
        PlayerPrefs.SetString("jezik", ImenaLok[jezikBroj]);
        Debug.Log("Menja jezik na: " + ImenaLok[jezikBroj]);
        JezikSkripta.OsveziJezik();

        SubscribeLokalizacija.GetComponent<xmlParserSubscribe>().PromeniJezikSubscribe();

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rezup = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rezup)
            {
                KlikNa2DObjekat(rezup);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }
    private void KlikNa2DObjekat(string imeObjekta)
    {

        if (imeObjekta.Contains("JezikDugme"))
        {
            kojiZvuk.PustiZvuk(0);
            // "JezikDugme" is 10 characters, so "JezikDugme5" yields "5", index 5, "Nemacki". A
            // missing or non-numeric suffix makes int.Parse throw.
            string pom = imeObjekta.Substring(10);
            int kojaZastava = int.Parse(pom);
            PromeniJezik(kojaZastava);
        }
        else if (imeObjekta == "xDugme")
        {
            kojiZvuk.PustiZvuk(0);
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
        }
    }

    string pom = string.Empty;
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {

            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }

    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Returns the name of the object hit within 30 units, or an empty string when nothing is
        // hit.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }



}
