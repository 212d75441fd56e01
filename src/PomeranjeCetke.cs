/*
 * Lets the player pick one of the makeup brushes by its name, drag it over the face while the
 * animator follows the pointer, and return it on release. Picking a brush tells TexturePainter
 * which brush was taken and turns on one of its two static painting flags, chosen by the brush
 * number. Releasing clears both flags, reports to an achievement counter and resets the brush.
 * Clicks on the arrow buttons shift the brush row through PodesiCetke.
 */
using UnityEngine;

public class PomeranjeCetke : MonoBehaviour
{
	public Animator zechicaAnimator;

	private Transform cetkaTransform;
	private string rez3dKamera;
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;

	bool poceoCetka = false;
	Vector3 pocetnaPozCetka = new Vector3(0f, 0f, 0f);
	Transform cetkaJedna;
	bool prethodnoLevo = true;
	public TexturePainter painter;
	public PodesiCetke podesiCetke;
	// Use this for initialization
	void Start()
	{

	}



	void Update()
	{

		if (Input.GetMouseButtonDown(0))
		{
			PozicijaMisPocetna = Input.mousePosition;
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			// Any object whose name contains CetkaSenka starts a drag. prethodnoLevo is seeded
			// from the sign of the press's screen x.
			if (rez3dKamera.Contains("CetkaSenka"))
			{
				painter.UzetaCetka(rez3dKamera);
				PoceoJeHranu();
				poceoCetka = true;
				if (PozicijaMisPocetna.x < 0f)
				{
					prethodnoLevo = false;
				}
				else
				{
					prethodnoLevo = true;
				}
			}
		}

		if (poceoCetka)
		{
			Vector3 pozMisa = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.41f));
			cetkaJedna.position = pozMisa;
			// Animator inputs come from world position, each clamped to the range -1 to 1. x 0.004
			// gives 0.6; y -0.15 gives 0, and y -0.13 gives 1.
			float posXanim = Mathf.Clamp(pozMisa.x * 150f, -1f, 1f);
			float posYanim = Mathf.Clamp(pozMisa.y * 50f + 7.5f, -1f, 1f);
			zechicaAnimator.SetFloat("pozicijaXSenka", posXanim);
			zechicaAnimator.SetFloat("pozicijaYSenka", posYanim);
			// The tilt is 400 degrees per world unit of x, limited to between -90 and 90.
			float rotirajZa = Mathf.Clamp(pozMisa.x * 400f, -90f, 90f);
			cetkaJedna.transform.rotation = Quaternion.Euler(0f, 0f, rotirajZa);
			// Tracks which side of x 0 the brush is on, and flips only when the brush crosses
			// over.
			if (prethodnoLevo)
			{
				if (pozMisa.x < 0f)
				{
					prethodnoLevo = false;
				}
			}
			else
			{
				if (pozMisa.x >= 0f)
				{
					prethodnoLevo = true;
				}
			}

		}
		if (Input.GetMouseButtonUp(0))
		{
			PozicijaMisKrajnja = Input.mousePosition;
			string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
			// Releasing after a drag ends it; otherwise only a press and release on the same
			// object count as a click.
			if (poceoCetka)
			{
				poceoCetka = false;
				ZavrshioJeHranu();
			}
			else if (rez3dKamera2 == rez3dKamera)
			{
				KlikNa3DObjekat(rez3dKamera2);
			}
		}
	}


	void KlikNa3DObjekat(string imeObjekta)
	{
		if (imeObjekta == "StrelicaSenkaDesno")
		{
			podesiCetke.PomeriSveDesno();
		}
		else if (imeObjekta == "StrelicaSenkaLevo")
		{
			podesiCetke.PomeriSveLevo();
		}
	}



	void PoceoJeHranu()
	{
		Debug.Log("PoceoJeHranu");
		// GameObject.Find takes the first active object with the picked name, so brush names need
		// to be unique.
		cetkaJedna = GameObject.Find(rez3dKamera).transform;
		pocetnaPozCetka = cetkaJedna.position;
        cetkaJedna.GetComponent<BoxCollider>().enabled = false;
		// CetkaSenka is 10 characters long, so the rest of the name is parsed as the brush number.
		// CetkaSenka12 gives 12 and turns on farbanjeAktivno, while 14 and up turn on
		// tribalAktivno. A name with no number after the prefix makes int.Parse throw.
		int rbDugmeta = int.Parse(rez3dKamera.Substring(10));
		if (rbDugmeta < 14)
		{
			TexturePainter.farbanjeAktivno = true;
		}
		else
		{
			TexturePainter.tribalAktivno = true;
		}
	}
	void ZavrshioJeHranu()
	{

		// The achievement message is sent only when an object named brojacAchivement exists.
		if (GameObject.Find("brojacAchivement") != null)
		{
			GameObject.Find("brojacAchivement").SendMessage("SminkanjeAch", 6);
		}
		
		// Both flags are cleared whichever one was set, and the animator returns to x 0 and y -1.
		TexturePainter.tribalAktivno = false;
		TexturePainter.farbanjeAktivno = false;
		cetkaJedna.position = pocetnaPozCetka;
		cetkaJedna.transform.rotation = Quaternion.Euler(0f, 0f, 23.4f);
        cetkaJedna.GetComponent<BoxCollider>().enabled = true;
        zechicaAnimator.SetFloat("pozicijaXSenka", 0f);
		zechicaAnimator.SetFloat("pozicijaYSenka", -1f);
	}

	/// <summary>
	/// Returns the name of the first collider the camera ray hits within 30 units, or an empty
	/// string when nothing is hit.
	/// </summary>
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
