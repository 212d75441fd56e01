/*
 * Drives lipstick brushes, matching any hit whose name contains "CetkaRuz". The drag cycle is the
 * same as the blush script, and the arrow clicks also go to podesiCetke. The animator parameter
 * here follows the pointer's vertical position. When a drag ends, three specific brushes report an
 * achievement value to the "brojacAchivement" object.
 */
using UnityEngine;

public class PomeranjeRuz : MonoBehaviour 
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
	/// <summary>
	/// Remembers which lipstick was picked up last; ZavrshioJeHranu reads it to choose the
	/// achievement value.
	/// </summary>
	private string aktivanKarmin = string.Empty;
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

			if(rez3dKamera.Contains("CetkaRuz"))
			{
				aktivanKarmin = rez3dKamera;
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

			// The value is y·8.1967 + 1.729, clamped to ±2. For example, y = -0.1 gives about
			// 0.91, and y = 0.1 gives 2.55, clamped to 2.
			zechicaAnimator.SetFloat ("pozicijaYRuz",  Mathf.Clamp(Pozicija.y * 8.1967f + 1.729f,-2f,2f)); 
			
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
		if(imeObjekta == "StrelicaRuzDesno")
		{
			podesiCetke.PomeriSveDesno();
		}
		else if(imeObjekta == "StrelicaRuzLevo")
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
		// CetkaRuz2, CetkaRuz1 and CetkaRuz5 send 5, 7 and 8 respectively. Any other lipstick
		// sends nothing, and nothing is sent if "brojacAchivement" is absent.
		if(aktivanKarmin == "CetkaRuz2")
		{
			if(GameObject.Find("brojacAchivement") != null)
			{
				GameObject.Find("brojacAchivement").SendMessage("SminkanjeAch", 5);
			}
		}
		else if(aktivanKarmin == "CetkaRuz1")
		{
			if(GameObject.Find("brojacAchivement") != null)
			{
				GameObject.Find("brojacAchivement").SendMessage("SminkanjeAch", 7);
			}
		}
		else if(aktivanKarmin == "CetkaRuz5")
		{
			if(GameObject.Find("brojacAchivement") != null)
			{
				GameObject.Find("brojacAchivement").SendMessage("SminkanjeAch", 8);
			}
		}

		TexturePainter.farbanjeAktivno = false; 
		
		// The position comes from the value saved at pick-up, while the rotation is reset to zero.
		cetkaJedna.position = pocetnaPozCetka;
		cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, 0);
		cetkaJedna.GetComponent<BoxCollider> ().enabled = true;
		
		zechicaAnimator.SetFloat ("pozicijaYRuz", 0);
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
