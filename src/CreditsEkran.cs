/*
 * Drives the credits screen by turning the Back key and left-button taps into actions, raycasting
 * through HudCamera to find which named object was touched. A tap counts only when press and
 * release hit the same object name. The press starts that object's Animator press state and the
 * release ends it. Clicks either leave through kontrolaProtoka or open an external web page for a
 * credited entry.
 */
using UnityEngine;

public class CreditsEkran : MonoBehaviour {
	public Camera HudCamera;
	/// <summary>
	/// Name of the object under the pointer at button-down, kept until button-up for comparison.
	/// </summary>
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	private string pom = string.Empty;
	
	
	
	void Start () {
		
	}

	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// While the Komunikacija.Chartboost flag is set, Back only messages the Komunikacija
			// object, and the screen stays open.
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
				
			}
			else
			{
				kontrolaProtoka.UpaliLeagalandSupport();
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);//anim
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKameraIzlaz=RaycastFunct2DCamera(Input.mousePosition);
			
			// Releasing over a different object cancels the click. Pressing and releasing on
			// nothing gives two empty strings, which reach KlikNa2DObjekat but match no name.
			if(rez2dKamera==rez2dKameraIzlaz)
			{
				KlikNa2DObjekat(rez2dKameraIzlaz);	
			}
			AnimacijaDugmeta(rez2dKamera,1);//anim
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta) {
		if(imeObjekta=="xDugmeCredits")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliLeagalandSupport();
		}
		else if(imeObjekta=="creditedartist")
		{
			// Application.OpenURL hands the page to the device browser, and this screen stays as
			// it is.
			Application.OpenURL("http://www.creditedartist.example/");
		}
		else if(imeObjekta=="ccAttributionLink1")
		{
			Application.OpenURL("https://creativecommons.org/licenses/by-sa/4.0/");
		}
		else if(imeObjekta=="ccAttributionLink2")
		{
			Application.OpenURL("https://creativecommons.org/licenses/by-sa/3.0/");
		}
		else if(imeObjekta=="ccAttributionLink3")
		{
			Application.OpenURL("https://creativecommons.org/licenses/by-sa/3.0/");
		}
		else if(imeObjekta=="ccAttributionLink4")
		{
			Application.OpenURL("https://creativecommons.org/licenses/by-sa/3.0/");
		}
		else if(imeObjekta=="ccAttributionLink5")
		{
			Application.OpenURL("https://creativecommons.org/licenses/by-sa/4.0/");
		}
		else if(imeObjekta=="ccAttributionLink6")
		{
			Application.OpenURL("https://creativecommons.org/licenses/by-sa/3.0/");
		}
	}
	
	void AnimacijaDugmeta(string arg,int on)
	{
		if(on==0)
		{
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			} 
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
