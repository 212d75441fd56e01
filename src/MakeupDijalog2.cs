/*
 * Dismissable dialog that deactivates itself on Escape, on either of its buttons, or on a tap on
 * the object named IspredGlavneKamere. Unlike MakeupDijalog it has no PlayerPrefs gate, no
 * follow-up dialog and no KontrolaDijaloga flag, so it shows every time it is enabled. Input
 * follows the shared pattern: a press and release over the same raycast-named object counts as a
 * click, and the button is animated in between.
 */
using UnityEngine;

public class MakeupDijalog2 : MonoBehaviour {
     public Camera HudCamera;
    private string rez2dKamera;

    public AudioSource kojiZvuk;

    string pom = string.Empty;
    void Start() {
       
    }
	
	 void OnEnable()
    {
    }
    void OnDisable()
    {
       
    }
    void Update()
    {
        // While Komunikacija.Chartboost is set, Escape goes to the Komunikacija object; otherwise
        // the dialog just hides itself.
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
        // Plays on every counted click, including one on empty space where no branch matches.
        kojiZvuk.Play();
        if (imeObjekta == "xDugmeRate")
        {
           
            // All three names lead to the same result: this object is deactivated.
            gameObject.SetActive(false);
        }

        else if (imeObjekta == "OKMakeupDugme")
        {
      
            gameObject.SetActive(false);
        }
        else if (imeObjekta == "IspredGlavneKamere")
        {
           
            gameObject.SetActive(false);
        }
    }


    // animacija dugmeta 
    void AnimacijaDugmeta(string arg, int on)
    {

        // Press remembers the name in pom; release clears the pressed flag on that same object.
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

        // 3D raycast up to 30 units; returns the hit name, or an empty string on a miss.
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
