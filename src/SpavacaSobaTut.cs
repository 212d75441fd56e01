/*
 * Runs the bedroom step of a tutorial. The lamp toggles the light: with sleep energy under 100,
 * turning it off puts the panda to sleep. Turning it back on during sleep ends sleeping and, 4.66
 * seconds later, calls energije.UpaliNameYourPet. The static spavaAvatar outlives leaving the
 * room, so OnEnable rechecks energy and either wakes the panda or resumes the sleep loop. Clicks
 * on HudCamera colliders count only when press and release hit the same name, and they are ignored
 * while the fall-asleep animation plays.
 */
using UnityEngine;
using System.Collections;

public class SpavacaSobaTut : MonoBehaviour
{
	public KontrolaAnimacijaTut animacije;
	public Transform Panda3DModel;
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaEnergijaTut energije;
	public KontrolaZvuka zvuci;
	public GameObject AktivnoDugmeZaSobu;
	private string rez2dKamera = string.Empty;
	private string rez3dKamera = string.Empty;
	private bool PoceoSwipe = false;
	private bool PoceoGlava = false;
	/// <summary>
	/// False for 5 seconds after the panda falls asleep, so the lamp cannot be switched straight
	/// back.
	/// </summary>
	private bool mozeKlikNaLampu = true;
	private string pom = string.Empty;
	/// <summary>
	/// Blocks every click while Zaspi plays the fall-asleep animation.
	/// </summary>
	private bool OnemoguciKlik = false;
	private bool UgasenoSvetlo = false;
	private Vector3 PozicijaKlika = new Vector3();
	private float Sirina;
	private bool drziPristisnuto = false;
	/// <summary>
	/// True only between OnEnable and OnDisable.
	/// </summary>
	public static bool trenutnoJeUSpavacoj;
	/// <summary>
	/// Set when sleep ends; makes OnEnable restart the UkljuciNameIliSledecuScenu timer.
	/// </summary>
	private bool zavrsioTut = false;
	/// <summary>
	/// Static and reset only in Awake, so sleep persists across room visits within the scene.
	/// </summary>
	public static bool spavaAvatar = false;
	public GameObject senka1;
	
	void OnEnable()
	{
		senka1.SetActive(false);
		trenutnoJeUSpavacoj = true;
		energije.PresaoUSpavacu();
		// Clears a block left by a Zaspi that OnDisable stopped midway.
		OnemoguciKlik = false;
		UgasenoSvetlo = false;
		Panda3DModel.position = PozicijePandePoSobamaTut.PozSpavacaSoba;
		AktivnoDugmeZaSobu.SetActive(true);
		ProveriSpavanje();
		// Leaving the room stops its coroutines, so a lamp wait or a pending name screen starts
		// again on the next visit.
		if (!mozeKlikNaLampu) StartCoroutine("CekajDaSeNaspava");
		if (zavrsioTut) StartCoroutine("UkljuciNameIliSledecuScenu");
	}
	
	void OnDisable()
	{
		trenutnoJeUSpavacoj = false;
		// Stopping Zaspi before its wait ends leaves OnemoguciKlik true until the next OnEnable
		// clears it.
		StopCoroutine("Zaspi");
		if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
		{
			AktivnoDugmeZaSobu.SetActive(false);
		}
	}
	
	void Awake()
	{
		spavaAvatar = false;
		
	}
	
	void Start()
	{
		Sirina = Screen.width;
		
	}
	
	/// <summary>
	/// A sleeping panda with room energy at 100 or more wakes with the light on; below 100 it keeps
	/// sleeping in the dark.
	/// </summary>
	void ProveriSpavanje()
	{
		Debug.Log ("proverava spavanje");
		if (spavaAvatar)
		{
			Debug.Log ("Spava");
			if (energije.VratiEnergijuSpavaca() >= 100)
			{
				Debug.Log ("naspavao se");
				RenderSettings.ambientLight = Color.white;
				spavaAvatar = false;
				UgasenoSvetlo = false;
				animacije.NaspavaoSe();
			}
			else
			{
				Debug.Log ("nije se naspavao");
				RenderSettings.ambientLight = Color.gray;
				spavaAvatar = true;
				UgasenoSvetlo = true;
				animacije.SpavaLoop();
			}
		}
		else
		{
			RenderSettings.ambientLight = Color.white;
			PustiAnimacijuAkojeEnergijaSobePuna();
		}
	}
	
	void PustiAnimacijuAkojeEnergijaSobePuna()
	{
		animacije.NaspavaoSe();
	}
	
	void Update()
	{
		if (Input.GetKeyUp (KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else if (!KontrolaDijaloga.aktivanDijalog)
			{
				Debug.Log ("ugasi igricu iz Kuhinje");
			}
		}
		// Both cameras are cast on press, but only the HudCamera result drives buttons.
		if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			if(rez2dKamera != string.Empty)
			{
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik)
		{
			string rez6 = RaycastFunct2DCamera(Input.mousePosition);
			string rez7 = RaycastFunct3DCamera(Input.mousePosition);
			drziPristisnuto = false;
			// The release always clears the press animation, even when the press was dragged off.
			if(rez2dKamera != string.Empty)
			{
				if(rez2dKamera == rez6)
				{
					KlikNa2DObjekat(rez6);
				}
				AnimacijaDugmeta(rez2dKamera, 1);
				
			}
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		
		// Every matched click plays sound 0 first, including names with no action.
		zvuci.PustiZvuk(0);
		if (imeObjekta == "LampaCol")
		{
			Debug.Log ("Kliknuo na lampu");
			// Ignored during the 5-second wait after falling asleep.
			if(mozeKlikNaLampu) KlikNaLampu();
			
		}
		else if (imeObjekta == "SkipDugme")
		{
			// Stops loop 36 and goes straight to the UpaliNameYourPet step.
			KontrolaProtokaKrozEkraneTut.skipovaoTut = true;
			zvuci.ZaustaviLoop(36);
			energije.UpaliNameYourPet();
		}
	}
	
	public void ProbudiPandu()
	{
		animacije.NaspavaoSe();
	}
	
	IEnumerator CekajDaSeNaspava()
	{
		mozeKlikNaLampu = false;
		yield return new WaitForSeconds(5f);
		mozeKlikNaLampu = true;
	}
	
	/// <summary>
	/// Covers three cases. Light on with energy under 100 starts sleep. Light on with energy at 100
	/// or more only dims. Light off turns it on and, if the panda sleeps, finishes sleeping.
	/// </summary>
	void KlikNaLampu()
	{
		if (!UgasenoSvetlo)
		{
			if(energije.VratiEnergijuSpavaca() < 100)
			{
				// Zaspi itself darkens the room and sets spavaAvatar, so this branch leaves those
				// to it.
				StartCoroutine("Zaspi");
				energije.UgasioSvetlo();
				// CekajDaSeNaspava clears mozeKlikNaLampu at once, locking the lamp for five
				// seconds.
				StartCoroutine("CekajDaSeNaspava");
			}
			else
			{
				RenderSettings.ambientLight = Color.gray;
				UgasenoSvetlo = true;
			}
		}
		else
		{
			RenderSettings.ambientLight = Color.white;
			UgasenoSvetlo = false;
			Debug.Log ("pre spavaAvatar");
			if(spavaAvatar)
			{
				Debug.Log ("spavaAvatar");
				zvuci.ZaustaviLoop(36);
				energije.ZavrsioSpavanje();
				StopCoroutine("Zaspi");
				RenderSettings.ambientLight = Color.white;
				
				spavaAvatar = false;
				UgasenoSvetlo = false;
				
				// If the room is left before 4.66 seconds pass, zavrsioTut makes OnEnable restart
				// this timer.
				zavrsioTut = true;
				StartCoroutine("UkljuciNameIliSledecuScenu");
				
			}
		}
	}
	
	IEnumerator UkljuciNameIliSledecuScenu()
	{
		yield return new WaitForSeconds(4.66f);
		energije.UpaliNameYourPet();
	}
	
	/// <summary>
	/// Darkens the room and marks sleep at once. After 3.2 seconds of the preparation animation, it
	/// switches to the sleep loop and reopens clicks.
	/// </summary>
	IEnumerator Zaspi()
	{
		RenderSettings.ambientLight = Color.gray;
		UgasenoSvetlo = true;
		spavaAvatar = true;
		OnemoguciKlik = true;
		animacije.PripremaSpavanja();
		yield return new WaitForSeconds(3.2f);
		animacije.SpavaLoop();
		OnemoguciKlik = false;
	}
	
	/// <summary>
	/// With on at 0, remembers arg in pom and presses its animator. Otherwise it releases the
	/// remembered pom.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}
	
	string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit hit;
		
		// Construct a ray from the current mouse coordinates
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward*4.71f);
		// Returns the first hit name within 30 units of the given camera's ray, or empty.
		if (Physics.Raycast(ray, out hit, 30)) 
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
	
	string RaycastFunct3DCamera (Vector3 tach)
	{
		RaycastHit hit;
		
		// Construct a ray from the current mouse coordinates
		Ray ray = MainCamera.ScreenPointToRay (tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30)) 
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
