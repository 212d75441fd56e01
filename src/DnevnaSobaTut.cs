/*
 * Handles touch input for a tutorial living-room screen. On press it raycasts the pointer through
 * the HUD camera and the main camera and compares the hit names. A HUD hit animates that button,
 * and it acts only if the release lands on the same object. A 3D hit on "StomakKol" or "GlavaKol"
 * starts a coroutine that begins petting after 0.3 s, but only if the press is still held and has
 * not moved like a swipe; release ends it. The static mazisGa flag exposes the petting state,
 * OnEnable places the model and shows the room button, and OnDisable saves PlayerPrefs and hides
 * that button.
 */
using UnityEngine;
using System.Collections;

public class DnevnaSobaTut : MonoBehaviour 
{

	public Transform Panda3DModel;
	public Camera HudCamera;
	public Camera MainCamera;
	
	public KontrolaEnergijaTut energije;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	public KontrolaAnimacijaTut animacije;
	public KontrolaZvuka zvuci;

	public GameObject AktivnoDugmeZaSobu;

	private bool OnemoguciKlik; 
	private bool drziPristisnuto;

	private bool PoceoStomak;
	
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;

	private string rez2dKamera;
	private string rez3dKamera;

	private float Sirina;

	private bool poceoObicanSwipe;
	private float vremeSvajpa;
	private bool PoceoSwipePrazno;

	private bool pratiGlavom = false;
	private string pom = string.Empty;

	/// <summary>
	/// Static so other scripts can read it. It is true from PoceoStomakGolicanje until
	/// ZavrsiStomakGolicanje or PrekiniMazenjeZbogLevelUp, and Start clears it.
	/// </summary>
	public static bool mazisGa = false;

	void Start () 
	{
		// Read only once here, so the swipe threshold in IspitivanjeSvajpa (Sirina/5) follows the
		// width at startup; a 1080-pixel-wide screen gives 216 pixels.
		Sirina = Screen.width;
		mazisGa = false;
	}
	
	void OnEnable()
	{
		OnemoguciKlik = false;
		RenderSettings.ambientLight = Color.white;
		Panda3DModel.position = PozicijePandePoSobamaTut.PozDnevnaSoba;
		AktivnoDugmeZaSobu.SetActive (true);
	}

	void OnDisable()
	{
		PlayerPrefs.Save ();

		if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy) 
		{
			AktivnoDugmeZaSobu.SetActive(false);
		}
	}

	void Update () 
	{
		
		// When Komunikacija.Chartboost is set, Escape sends SkloniChartboost to the object named
		// "Komunikacija" if one exists; otherwise it only logs, and only when no dialog is open.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{ 
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				if(! KontrolaDijaloga.aktivanDijalog)
				{
					Debug.Log ("ugasi igricu iz Dnevne Sobe");
				}
			}
			
		}

		
		if (Input.GetMouseButtonDown (0) && !OnemoguciKlik)
		{
			PozicijaMisPocetna = Input.mousePosition;
			
			// Both rays are cast for the same point, and a HUD hit takes precedence: the 3D result
			// is used only when the HUD ray hits nothing.
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

			Debug.Log("3d "+ rez3dKamera);
			Debug.Log("2d "+ rez2dKamera);
			
			if(rez2dKamera == string.Empty)
			{
				if(rez3dKamera == "StomakKol")
				{
					 // Stomach and head start the same coroutine, which reads drziPristisnuto
					 // after its delay to see if the press is still held.
					 StartCoroutine("ProveriSwipeStomaka");
					drziPristisnuto = true;
				}
				else if(rez3dKamera == "GlavaKol")
				{
					StartCoroutine("ProveriSwipeStomaka");
					drziPristisnuto = true;					
				}
			}
			else
			{
				// touch dugmici koji u inspectoru predstavljaju samo teksture. 
				AnimacijaDugmeta(rez2dKamera, 0);
			}

		}
		else if(Input.GetMouseButtonUp(0) && !OnemoguciKlik)
		{
			PozicijaMisKrajnja = Input.mousePosition;
			
			// Release results go into locals so they can be compared with the press-time fields: a
			// HUD click fires only when press and release name the same object.
			string Rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			string Rez3dKamera = RaycastFunct3DCamera(Input.mousePosition); 

			// Cleared before the checks, so a release within 0.3 s makes the pending coroutine
			// skip PoceoStomakGolicanje.
			drziPristisnuto = false;
			
			if(rez2dKamera == string.Empty)
			{
				if(PoceoStomak == true)
				{
					ZavrsiStomakGolicanje();
				}
			}
			else
			{
				if(rez2dKamera == Rez2dKamera)
				{
					KlikNa2DObjekat(Rez2dKamera);
				}
				// touch dugmici koji u inspectoru predstavljaju samo teksture. 
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}

	private void UpaliZvuk()
	{
		
		int prom = PlayerPrefs.GetInt ("SelektovanZidDnevna", 0);
		// The loop sound index is 73 plus the saved wall choice, so a saved value of 2 plays loop
		// 75.
		int broj = 73 + prom;
		
		zvuci.PustiLoop (broj);
	}


	/// <summary>
	/// Ends petting like ZavrsiStomakGolicanje but without calling energije.ZavrsioDnevnu.
	/// </summary>
	public void PrekiniMazenjeZbogLevelUp()
	{
		mazisGa = false;
		Debug.Log("Zavrshio stomak PREDE zbog level up");
		PoceoStomak = false;
		animacije.ZavrshioGolicanje ();
	}

	private IEnumerator ProveriSwipeStomaka() 
	{
		// After the delay, the current pointer position is sampled as the end point for the swipe
		// test.
		yield return new WaitForSeconds (0.3f);
		
		PozicijaMisKrajnja = Input.mousePosition;

		// A swipe leads to no action; only a press that is still held and has barely moved starts
		// petting.
		if (IspitivanjeSvajpa()) 
		{
			
		}
		else if(drziPristisnuto)
		{
			PoceoStomakGolicanje();
		}
	}

	private void PoceoStomakGolicanje()
	{
		mazisGa = true;
		Debug.Log("Poceo stomak ili glava mazenje");
		PoceoStomak = true;
		animacije.PoceoGolicanje ();
		energije.PoceoMazenje ();
	}

	private void ZavrsiStomakGolicanje()
	{
		mazisGa = false;
		Debug.Log("Zavrshio stomak ili glava mazenje");
		PoceoStomak = false;
		animacije.ZavrshioGolicanje ();
		energije.ZavrsioDnevnu ();
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{

		zvuci.PustiZvuk ( 0);
	
		if(imeObjekta == "KuhinjaSobaDugme")
		{
			Debug.Log("klik na hud: KuhinjaSobaDugme ");
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
		}
		else if(imeObjekta == "SkipDugme")
		{
			// Sets the static skip flag before handing off to energije.UpaliNameYourPet.
			KontrolaProtokaKrozEkraneTut.skipovaoTut = true;
			energije.UpaliNameYourPet();
		}
	}


	void OnApplicationPause(bool arg)
	{
		if (arg)
		{
			//pauzira igra
		}
		
		if (!arg)
		{
		}
	}
	
	private bool IspitivanjeSvajpa()
	{
		// The four tests together ask whether the x or y movement, in either direction, exceeds a
		// fifth of the screen width; height is not used. With width 1000, a 250-pixel drag down
		// returns true, and a 150-pixel move on both axes returns false.
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5f)
		{
			return true;
		}
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5f)
		{
			return true;
		}
		
		if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5f)
		{
			return true;
		}		
		if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5f)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// With on == 0 it remembers arg in pom and sets dugmePritisnuto true. Any other value clears
	/// the flag on the object remembered in pom, not on arg.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) 
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{  
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{  
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
		
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// Casts up to 30 units and returns the hit transform's name, or an empty string on a miss,
		// which callers treat as "nothing touched".
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward*(4.71f));
		if (Physics.Raycast (ray, out hit, 30))
		{
			return hit.transform.name;
		}
		else
		{
			return string.Empty;
		}
	}
	
	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay (tach + Vector3.forward*(4.71f));
		if (Physics.Raycast (ray, out hit, 30))
		{
			return hit.transform.name;
		}
		else
		{
			return string.Empty;
		}
	}

}
