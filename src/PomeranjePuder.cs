/*
 * Lets the user drag the powder brush named "CetkaPuder". Pressing on it notifies the painter,
 * disables its collider and sets TexturePainter.puderAktivan. While held, each frame moves the
 * brush to the pointer at depth 2.41, tilts it with x and feeds the shadow parameters of the
 * animator. Release returns the brush to where it started with a fixed rotation, re-enables the
 * collider and resets the parameters.
 */
using UnityEngine;

public class PomeranjePuder : MonoBehaviour 
{
	public Animator zechicaAnimator;

	private Transform cetkaTransform;
	private string rez3dKamera;
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;

	private bool poceoCetka = false;
	private Vector3 pocetnaPozCetka;		//pozicija od iz inspectoa.. pocetna pozicija 

	private Transform cetkaJedna; 
	
	public TexturePainter painter;

	private bool prethodnoLevo = true;
	void Start () 
	{
		
	}
	
	void Update () 
	{
		//POCETAK SWIPE-a 
		if (Input.GetMouseButtonDown (0))
		{
			PozicijaMisPocetna = Input.mousePosition;
			
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);

			if(rez3dKamera == "CetkaPuder")
			{
				painter.UzetaCetka(rez3dKamera);
				PoceoJeHranu();
				poceoCetka = true;

				// Seeds prethodnoLevo from the sign of the pressed screen x; afterwards it is
				// updated each frame as the world x crosses 0.
				if(PozicijaMisPocetna.x < 0)
				{
					prethodnoLevo = false;
				}
				else
				{
					prethodnoLevo = true;
				}

			}

		}

		if(poceoCetka)
		{
			Vector3 Pozicija = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.41f));
			cetkaJedna.position = Pozicija;
			
			// A world x of 0.004 gives 0.6, and 0.01 gives 1.5, clamped to 1. A y of -0.15 gives
			// 0, and -0.1 gives 2.5, clamped to 1.2.
			float xsenka = Mathf.Clamp(Pozicija.x * 150, -1f, 1f);
			float ysenka = Mathf.Clamp(Pozicija.y * 50 + 7.5f,  -1f, 1.2f);
			zechicaAnimator.SetFloat ("pozicijaXSenka", xsenka);
			zechicaAnimator.SetFloat ("pozicijaYSenka", ysenka);
			
			// The tilt is 400 times x, limited to ±90 degrees; x = 0.1 tilts 40 degrees.
			float rotirajZa = Mathf.Clamp(Pozicija.x * 400, -90, 90);
			cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, rotirajZa);
			
			if(prethodnoLevo)
			{
				if(Pozicija.x < 0)
				{
					prethodnoLevo = false;
				}
			}
			else
			{
				if(Pozicija.x >= 0)
				{
					prethodnoLevo = true;
				}
			}
		}

		if (Input.GetMouseButtonUp (0)) 
		{
			PozicijaMisKrajnja = Input.mousePosition;
			
			string Rezultat3dKamera = RaycastFunct3DCamera (Input.mousePosition);

			if(poceoCetka)
			{
				poceoCetka = false;
				ZavrshioJeHranu();
			}
		}
	}

	private void PoceoJeHranu()
	{
		Debug.Log("PoceoJePuder");
		// Looks the brush up by the hit name. Its collider is then turned off, so later raycasts
		// pass through it while it is dragged.
		cetkaJedna = GameObject.Find(rez3dKamera).transform;
		pocetnaPozCetka = cetkaJedna.position;
		cetkaJedna.GetComponent<BoxCollider> ().enabled = false;
		TexturePainter.puderAktivan = true; 
	}

	private void ZavrshioJeHranu()
	{
		Debug.Log ("ZavrsioJePuder");

		TexturePainter.puderAktivan = false; 

		cetkaJedna.position = pocetnaPozCetka;
		// The rest rotation is fixed here rather than saved at pick-up, unlike the position.
		cetkaJedna.transform.rotation = Quaternion.Euler(54.74f, 291.17f, 0);
		cetkaJedna.GetComponent<BoxCollider> ().enabled = true;
		
		zechicaAnimator.SetFloat ("pozicijaXSenka", 0);
		zechicaAnimator.SetFloat ("pozicijaYSenka", -1);
	}

	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward*(4.71f));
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
