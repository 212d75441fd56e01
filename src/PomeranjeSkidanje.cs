/*
 * Drives the removal brush named "CetkaSkidanje" through the same press, drag and release cycle as
 * the powder brush. It sets TexturePainter.farbanjeAktivno instead of puderAktivan and rests at
 * zero rotation.
 */
using UnityEngine;

public class PomeranjeSkidanje : MonoBehaviour 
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

			if(rez3dKamera == "CetkaSkidanje")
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
			
			// Same mapping as the powder brush: x = 0.004 gives 0.6, and y = -0.15 gives 0, each
			// clamped to its range.
			float xsenka =  Mathf.Clamp(Pozicija.x * 150, -1f, 1f); 
			float ysenka =  Mathf.Clamp(Pozicija.y * 50 + 7.5f,  -1f, 1.2f); 
			zechicaAnimator.SetFloat ("pozicijaXSenka", xsenka);
			zechicaAnimator.SetFloat ("pozicijaYSenka", ysenka);
			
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
			
			// The release raycast is computed, but only the drag state decides the outcome here;
			// this script has no click targets.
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
		Debug.Log("PoceoJeSkidanje");
		cetkaJedna = GameObject.Find(rez3dKamera).transform;
		pocetnaPozCetka = cetkaJedna.position;
		cetkaJedna.GetComponent<BoxCollider> ().enabled = false;
		TexturePainter.farbanjeAktivno = true; 
	}
	
	private void ZavrshioJeHranu()
	{

		Debug.Log ("KrajSkidanje");

		TexturePainter.farbanjeAktivno = false; 

		cetkaJedna.position = pocetnaPozCetka;
		// Unlike the powder brush, the rest rotation is zero on all axes.
		cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, 0);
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
