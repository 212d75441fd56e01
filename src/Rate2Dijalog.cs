/*
 * Second step of the rating prompt. Yes sends RazneFunkcije with "RateUS" to the Komunikacija
 * object, and Yes, No and x all close the dialogs. While enabled, it holds Time.timeScale at 0 and
 * sets KontrolaDijaloga.aktivanDijalog; OnDisable undoes both. Clicks use the shared press/release
 * matching with animated buttons.
 */
using UnityEngine;

public class Rate2Dijalog : MonoBehaviour {
    public KontrolaDijaloga kontrolaDijaloga;

    public Camera HudCamera;
    private string rez2dKamera;

    public KontrolaZvuka kojiZvuk;
    string pom = string.Empty;

    void Start() {
       
    }
	
	 void OnEnable()
    {
        KontrolaDijaloga.aktivanDijalog = true;
        // A time scale of 0 stops time-scaled motion, but Update and input still run, so the
        // buttons keep working.
        Time.timeScale = 0f;
    }
    void OnDisable()
    {
        // Restores normal time on every close path.
        Time.timeScale = 1f;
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
        // Sound 0 plays for every counted click, even one matching no button.
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();

        }
        else if (imeObjekta == "YesDugme")
        {
            // GameObject.Find returns null when no active object has that name; the message is
            // then skipped, but the dialog still closes.
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "RateUS");
            }
            kontrolaDijaloga.UgasiDijaloge();

        }
        else if (imeObjekta == "NoDugme")
        {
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
