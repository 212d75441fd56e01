/*
 * Drives blush brushes, matching any hit whose name contains "CetkaRumenilo". The drag cycle is
 * the same as the other brush scripts and sets TexturePainter.farbanjeAktivno. Without a drag, a
 * press and release on the same arrow object asks podesiCetke to shift the brush set left or
 * right.
 */
using UnityEngine;

public class PomeranjeRumenilo : MonoBehaviour 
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
	public PodesiCetke podesiCetke;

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

			// Contains, not equality, so every numbered blush brush is accepted.
			if(rez3dKamera.Contains("CetkaRumenilo"))
			{
				painter.UzetaCetka(rez3dKamera);
				PoceoJeHranu();
				poceoCetka = true;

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
		
			// This value is not clamped: x = 0.01 gives 0.7, and x = -0.05 gives -0.5.
			zechicaAnimator.SetFloat ("pozicijaXRumenilo",  Pozicija.x * 20 + 0.5f); 
			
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
			else if(Rezultat3dKamera == rez3dKamera)
			{
				KlikNa3DObjekat(Rezultat3dKamera);
			}
		}
	}

	void KlikNa3DObjekat(string imeObjekta)
	{
		if(imeObjekta == "StrelicaRumeniloDesno")
		{
			podesiCetke.PomeriSveDesno();
		}
		else if(imeObjekta == "StrelicaRumeniloLevo")
		{
			podesiCetke.PomeriSveLevo();
		}
	}

	private void PoceoJeHranu()
	{
		Debug.Log("PoceoJeHranu");
		cetkaJedna = GameObject.Find(rez3dKamera).transform;
		pocetnaPozCetka = cetkaJedna.position;
		cetkaJedna.GetComponent<BoxCollider> ().enabled = false;
		TexturePainter.farbanjeAktivno = true; 
	}
	
	private void ZavrshioJeHranu()
	{
		TexturePainter.farbanjeAktivno = false; 
		
		cetkaJedna.position = pocetnaPozCetka;
		// The rest rotation is a fixed 23.4 degrees around z, restored after every drag.
		cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, 23.4f);
		cetkaJedna.GetComponent<BoxCollider> ().enabled = true;
		
		zechicaAnimator.SetFloat ("pozicijaXRumenilo", 0.5f);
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
