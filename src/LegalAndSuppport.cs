/*
 * Runs a legal and support menu. Taps on the close, contact, privacy, credits and FAQ buttons each
 * play sound 0 and then take one action. Close and credits switch screens through
 * KontrolaProtokaKrozEkrane; contact and FAQ send a message to the Komunikacija object; privacy
 * opens a web page. A click is raycast on press and on release and fires only when both hit the
 * same name. Escape returns to settings unless Komunikacija.Chartboost is set, in which case
 * SkloniChartboost is sent instead.
 */
using UnityEngine;

public class LegalAndSuppport : MonoBehaviour {

    public Camera HudCamera;
    private string rez2dKamera;
    
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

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
            else
            {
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

        if (imeObjekta == "xDugmeLegalAndSupport")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliSettings();
        }
        else if (imeObjekta == "ContactDugme")
        {
            kojiZvuk.PustiZvuk(0);
			// Contact and FAQ go through SendMessage on Komunikacija, so only the sound plays when
			// that object is not active.
			if(GameObject.Find("Komunikacija")!=null)
            {
				GameObject.Find("Komunikacija").SendMessage("PosaljiMail");
			} 
            
        }
        else if (imeObjekta == "PrivacyDugme")
        {
            kojiZvuk.PustiZvuk(0);
            // Application.OpenURL passes the address to the platform's default handler.
            Application.OpenURL("http://www.gamestudio.example/privacy-policy/");
        }
        else if (imeObjekta == "CreditsDugme")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliCredits();
        }
        else if (imeObjekta == "FAQDugme")
        {
            kojiZvuk.PustiZvuk(0);
			
			if(GameObject.Find("Komunikacija")!=null)
            {
				GameObject.Find("Komunikacija").SendMessage("OtvoriFAQ");
			}
			
        }
    }

    /// <summary>
    /// A press (on == 0) stores the name in pom and sets the button's pressed flag; a release
    /// clears it on the stored name, not on arg.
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
        // A miss within 30 units returns an empty string, which matches none of the button names.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
