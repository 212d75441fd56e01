/*
 * First step of a rating prompt. The sad, normal and x buttons close the dialogs, while the happy
 * button asks kontrolaProtoka for the second rating dialog. The shared
 * KontrolaDijaloga.aktivanDijalog flag is set on enable and cleared on disable. Disabling also
 * puts Time.timeScale back to 1, the same value Rate2Dijalog restores. Clicks use the shared
 * press/release matching with animated buttons.
 */
using UnityEngine;

public class Rate1Dijalog : MonoBehaviour {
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
        // Sets the time scale to 1 on every close, whether or not anything changed it.
        Time.timeScale = 1f;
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
            // A click counts only when both raycasts return the same name, which includes two
            // empty strings from misses.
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
        // Sound 0 plays for every counted click, including one on empty space.
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();

        }
        else if (imeObjekta == "SadDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();
        }
        else if (imeObjekta == "NormalDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();
        }
        else if (imeObjekta == "HappyDugme")
        {
            // The happy button opens the next rating dialog without closing this one in this
            // branch.
            kontrolaProtoka.UpaliRate2Dijalog();
        }
    }


    // animacija dugmeta 
    void AnimacijaDugmeta(string arg, int on)
    {

        // Press stores the name in pom; release reads pom back to clear the same button's
        // animation.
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

        // 3D raycast up to 30 units; returns the hit transform's name, or an empty string.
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
