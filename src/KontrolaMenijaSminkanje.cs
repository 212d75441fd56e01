/*
 * Drives the makeup screen. It resets the character's placement on enable, shows one makeup type
 * and its highlight at a time, and animates pressed buttons. A press and release on the same
 * object becomes a command: choosing one of the four types, saving the painting through
 * TexturePainter on exit, or taking a screenshot.
 */
using UnityEngine;

public class KontrolaMenijaSminkanje : MonoBehaviour
{
	public GameObject Loader;
	string rez3dKamera;
	public TexturePainter painter;
	public GameObject[] vrsteSminke;
	public GameObject[] aktivnoObelezi;
	public Transform pozicijaZecice;
	public ScreenShotKontrolerSminkanje slikaj;
	string pom = string.Empty;

	void OnEnable()
	{
		pozicijaZecice.localPosition = new Vector3(0, 0, 0);
		pozicijaZecice.localScale = new Vector3(1, 1, 1);
	}
	void Start()
	{
		UpaliVrstu(3);
	}


	/// <summary>
	/// vrsteSminke and aktivnoObelezi are read with the same index, so aktivnoObelezi needs at
	/// least as many entries. A vrsta outside the array's range turns every type off.
	/// </summary>
	void UpaliVrstu(int vrsta)
	{
		for (int i = 0; i < vrsteSminke.Length; i++)
		{
			if (i == vrsta)
			{
				vrsteSminke[i].SetActive(true);
				aktivnoObelezi[i].SetActive(true);
			}
			else
			{
				vrsteSminke[i].SetActive(false);
				aktivnoObelezi[i].SetActive(false);
			}
		}
	}

	void Update()
	{
		// Escape saves the painting, the same as the x button.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			painter.SacuvajNaKraju();
		}

		if (Input.GetMouseButtonDown(0))
		{
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez3dKamera, 0);
		}
		if (Input.GetMouseButtonUp(0))
		{
			string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez3dKamera, 1);
			if (rez3dKamera == rez3dKamera2)
			{
				KlikNa3DObjekat(rez3dKamera);
			}
		}
	}


	void KlikNa3DObjekat(string imeObjekta)
	{
		if (imeObjekta == "PuderDugme")
		{
			UpaliVrstu(3);
		}
		else if (imeObjekta == "SenkaDugme")
		{
			UpaliVrstu(0);
		}
		else if (imeObjekta == "RumeniloDugme")
		{
			UpaliVrstu(1);
		}
		else if (imeObjekta == "RuzDugme")
		{
			UpaliVrstu(2);
		}
		else if (imeObjekta == "xDugme")
		{
			painter.SacuvajNaKraju();
		}
		else if (imeObjekta == "ScreenshotDugme")
		{
			slikaj.Slikaj();
		}


	}

	/// <summary>
	/// The pressed name is kept in pom, so the release clears the flag on the same button even if
	/// the pointer has moved off it. Names with no matching object or Animator are ignored.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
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

	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
