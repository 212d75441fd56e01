/*
 * Dialog shown when coins run short, offering a way to the coin shop. Enabling sets
 * KontrolaDijaloga.aktivanDijalog and disabling clears it. Closing with Escape or the x button
 * also clears the static Frizider7Potions.shopIzFrizidera flag. GoDugme asks kontrolaProtoka for
 * the coin shop and then closes the dialogs, leaving that flag unchanged. Clicks use the shared
 * press/release matching with animated buttons.
 */
using UnityEngine;

public class NotEnoughCoinsDijalog : MonoBehaviour {
    public KontrolaDijaloga kontrolaDijaloga;

    public Camera HudCamera;
    private string rez2dKamera;

   
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    string pom = string.Empty;
    void Start() {
       
    }
	
	 void OnEnable()
    {
        KontrolaDijaloga.aktivanDijalog = true;
    }
    void OnDisable()
    {
        KontrolaDijaloga.aktivanDijalog = false;
    }
    void Update()
    {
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
                // Resets shopIzFrizidera before closing, the same as the x button does.
                Frizider7Potions.shopIzFrizidera = false;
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
            // A click counts only when the press and the release name the same object; two empty
            // strings from misses also match.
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
        // Sound 0 plays on every counted click, even one that matches no button.
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugmeNotEnough")
        {
            Frizider7Potions.shopIzFrizidera = false;
            kontrolaDijaloga.UgasiDijaloge();

        }
       
        else if (imeObjekta == "GoDugme")
        {
           
            // Unlike the two close paths, this one leaves shopIzFrizidera as it was.
            kontrolaProtoka.UpaliShopZaCoins();
            kontrolaDijaloga.UgasiDijaloge();
        }
       
    }


    // animacija dugmeta 
    void AnimacijaDugmeta(string arg, int on)
    {

        // Press stores the name in pom; release clears the pressed flag on pom, not on arg.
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

        // 3D raycast from HudCamera up to 30 units; returns the hit name, or an empty string on a
        // miss.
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
