/*
 * Handles input on the revive offer through HudCamera raycasts. A button counts only when press
 * and release hit the same object. NoDugme ends the round through Kontrola.PoginuoSigurno, and
 * YesDugme asks Komunikacija to play a video. Escape also ends the round, unless the static flag
 * on Komunikacija is set; then the press is passed to Komunikacija.
 */
using UnityEngine;

public class ReviveEkranFlappy : MonoBehaviour
{
	public Camera HudCamera;
	private string rez2dKamera = string.Empty;
	private string pom = string.Empty;
	public Kontrola kontrola;
	
	void OnEnable()
	{
	}
	
	void OnDisable()
	{
	}
	
	void Update()
	{

		if (Input.GetKeyUp (KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
			{
				kontrola.PoginuoSigurno();
			}
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			// Only names containing Dugme animate; other hits just wait for the release.
			if(rez2dKamera.Contains("Dugme"))
			{
				AnimacijaDugmeta(rez2dKamera, true);
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			string rez6 = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera != null)
			{
				if(rez2dKamera.Contains("Dugme"))
					AnimacijaDugmeta(rez2dKamera, false);
				// A matching pair of names goes to KlikNa2DObjekat, where any name other than
				// NoDugme or YesDugme, including empty, does nothing.
				if(rez2dKamera == rez6)
				{
					KlikNa2DObjekat(rez6);
				}
			}
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "NoDugme")
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice: Revive : Flappy : NO");
			}
			kontrola.PoginuoSigurno();
		}
		else if (imeObjekta == "YesDugme")
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice: Revive : Flappy : YES");
			}
			
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame");
				
			}
		}
	}
	
	void AnimacijaDugmeta(string ime, bool pritisnuto)
	{
		// Sets the Kliknuo animator flag on the object found by that name.
		if(ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>() != null)
			GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
	}
	
	string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit hit;
		
		// Construct a ray from the current mouse coordinates
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward*4.71f);
		// Returns the first hit name within 30 units of HudCamera's ray, or empty.
		if (Physics.Raycast(ray, out hit, 30)) 
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
