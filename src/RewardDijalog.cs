/*
 * Reward popup that credits coins as it appears. Each enable adds 100 to the static
 * CoinsKontroler.brojKoina unless subscribeReward is set, plays sound 24 and raises
 * KontrolaDijaloga.aktivanDijalog. Disabling clears that flag and sets Time.timeScale to 1. Both
 * buttons and Escape only close the dialogs, using the shared press/release click matching.
 */
using UnityEngine;

public class RewardDijalog : MonoBehaviour {
    public KontrolaDijaloga kontrolaDijaloga;

    public Camera HudCamera;
    private string rez2dKamera;

    public KontrolaZvuka kojiZvuk;
    string pom = string.Empty;

    /// <summary>
    /// When true, the popup shows without crediting the 100 coins.
    /// </summary>
    public bool subscribeReward;
    void Start() {
    }
	
	 void OnEnable()
    {
       // The credit happens on every enable, so showing the popup again grants another 100 coins.
       if(!subscribeReward)
        {
        CoinsKontroler.brojKoina += 100;
        }
        KontrolaDijaloga.aktivanDijalog = true;

        kojiZvuk.PustiZvuk(24);
    }
    void OnDisable()
    {
      // Restores normal time on every close, whether or not anything changed it.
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
        if (imeObjekta == "xDugmeRewardDijalog")
        {
            kontrolaDijaloga.UgasiDijaloge();

        }
       
        else if (imeObjekta == "OKDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();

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

        // 3D raycast up to 30 units; returns the hit transform's name, or an empty string when
        // nothing is hit.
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
