/*
 * One-time tip dialog that hands over to DrugiDijalog when dismissed. OnEnable lets it show only
 * on the first run, recorded by the PlayerPrefs key SminkanjeDijalog; on later enables it hides
 * itself at once. Every exit path activates DrugiDijalog before deactivating this object: Escape,
 * and each of its three object names. It plays its click sound from a plain AudioSource and does
 * not touch KontrolaDijaloga.aktivanDijalog.
 */
using UnityEngine;

public class MakeupDijalog : MonoBehaviour {
     public Camera HudCamera;
    private string rez2dKamera;

    public AudioSource kojiZvuk;

    public GameObject DrugiDijalog;
    string pom = string.Empty;
    void Start() {
       
    }
	
	 void OnEnable()
    {
        // Only the key's existence is checked, and the stored value does not matter. Deactivating
        // here also stops Update, so the dialog never reacts to input.
        if (PlayerPrefs.HasKey("SminkanjeDijalog"))
        {
            gameObject.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetString("SminkanjeDijalog", "aaa");
        }
    }
    void OnDisable()
    {
       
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
                // Escape without the Chartboost flag dismisses the dialog the same way the buttons
                // do.
                DrugiDijalog.SetActive(true);
                gameObject.SetActive(false);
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
        // Plays on every counted click, even a click on empty space.
        kojiZvuk.Play();
        if (imeObjekta == "xDugmeRate")
        {
            DrugiDijalog.SetActive(true);
            gameObject.SetActive(false);
        }

        else if (imeObjekta == "OKMakeupDugme")
        {
            DrugiDijalog.SetActive(true);
            gameObject.SetActive(false);
        }
        else if (imeObjekta == "IspredGlavneKamere")
        {
            // A tap on the object named IspredGlavneKamere dismisses the dialog just like the two
            // buttons.
            DrugiDijalog.SetActive(true);
            gameObject.SetActive(false);
        }
    }


    // animacija dugmeta 
    void AnimacijaDugmeta(string arg, int on)
    {

        // Press stores the name in pom; release clears the animation on pom, not on arg.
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
