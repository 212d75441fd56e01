/*
 * Drives a how-to-play screen with two buttons: one returns to settings, the other starts a
 * tutorial loader. Clicks are raycast from the HUD camera on press and on release, and fire only
 * when both hit the same object name. The pressed name is kept in pom so the release animation
 * goes to the same button. Escape also returns to settings.
 */
using UnityEngine;

public class HowToEkran : MonoBehaviour
{

    public Camera HudCamera;
    private string rez2dKamera;
    
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public GameObject LoaderTutorial;

    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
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
            else if (GameObject.Find("2ToTiredDialog") == null)
            {
                // GameObject.Find only sees active objects, so Escape returns to settings only
                // while no "2ToTiredDialog" object is showing.
                kontrolaProtoka.UpaliSettings();
            }
        }
        // klik na element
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

        if (imeObjekta == "xDugmeHowToPlay")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliSettings();
        }
        else if (imeObjekta == "TutorijalDugme")
        {
            Debug.Log("TutorijalDugme");
            kojiZvuk.PustiZvuk(0);
            // The static notification flag is switched off before the tutorial loader is
            // activated.
            Komunikacija.moguNotifikacije = false;
            LoaderTutorial.SetActive(true);
        }
    }

    /// <summary>
    /// on == 0 stores arg and presses its animation; otherwise the stored name is released,
    /// whatever arg holds.
    /// </summary>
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
    string pom = string.Empty;
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // A hit within 30 units returns the object's name; a miss returns an empty string, which
        // matches no button.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
