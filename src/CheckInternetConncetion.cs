/*
 * Runs a dismissible notice panel. A mouse press raycasts through HudCamera and sets
 * "dugmePritisnuto" on the hit object's Animator. A release over the same name is a click. xDugme
 * and OKDugme each play sound 0 and deactivate this GameObject.
 */
using UnityEngine;

public class CheckInternetConncetion : MonoBehaviour
{
	public Camera HudCamera;
	private string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;

	private string pom = string.Empty;
	
	public CheckInternetConncetion()
	{
	}
	
	void Start ()
	{
		
	}

	void Update ()
	{
		//DODIR LIKA/////////////////////////////////////////////////////////////////////////
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string novoKamera = RaycastFunct2DCamera(Input.mousePosition);
			// Empty names on both press and release also match, which plays the sound with no
			// other effect.
			if (rez2dKamera == novoKamera)
			{
				KlikNa2DObjekat(novoKamera);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);

		if (imeObjekta == "xDugme")
		{
				gameObject.SetActive(false);
		}
		else if (imeObjekta == "OKDugme")
		{
			gameObject.SetActive(false);
		}
	}

	void AnimacijaDugmeta(string arg, int on)
	{
		
		if (on == 0)
		{
			// pom holds the pressed name so the release clears the flag on the same object.
			pom = arg;
			if(GameObject.Find (pom)!=null && GameObject.Find (pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find (pom)!=null && GameObject.Find (pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// A miss within 30 units returns an empty string rather than null.
		Ray raydd = HudCamera.ScreenPointToRay(tach+Vector3.forward * 4.71f);
		if (Physics.Raycast(raydd, out hit, 30.0f))
		{
			return (hit.transform.name);
		}
		return string.Empty;
	}
}
