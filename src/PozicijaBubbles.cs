/*
 * Places a bubble vertically when it is enabled, taking the height from the count returned by
 * pozicije.VratiVelicinu and, outside the PKMSoba case, from which room object is active, then
 * starts a delayed looping sound. Update turns a mouse press and release on the same HUD object
 * into a click, found by raycasting from HudCamera. KlikNa2DObjekat maps the hit object's name to
 * a room or activity switch. Every handled click wakes the bedroom if it is active and then hides
 * this bubble at once.
 */
using UnityEngine;
using System.Collections;

public class PozicijaBubbles : MonoBehaviour {

	/// <summary>
	/// When set, OnEnable uses fixed heights per count and skips the room offset, the
	/// BubblesKontrola call and the sound.
	/// </summary>
	public bool PKMSoba;

	/// <summary>
	/// Base heights for counts 0 to 5 in order, so YPozVel1 is used when the count is 0.
	/// </summary>
	public float YPozVel1;
	public float YPozVel2;
	public float YPozVel3;
	public float YPozVel4;
	public float YPozVel5;
	public float YPozVel6;
	/// <summary>
	/// Room-dependent offset added to the base height; it is reset to 0 at the start of each
	/// OnEnable.
	/// </summary>
	float razlika;

	public GameObject dnevnaSoba;
	public GameObject kuhinjaSoba;
	public GameObject kupatiloSoba;
	public GameObject spavacaSoba;

	/// <summary>
	/// When false, the offset stays 0 whatever room is active.
	/// </summary>
	public bool ukljuciRazliku = true;

	public Camera HudCamera;

	/// <summary>
	/// Name of the object hit at mouse press, kept until release so the two can be compared.
	/// </summary>
	string rez2dKamera = string.Empty;

	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public PozicijePandePoSobama pozicije;

	/// <summary>
	/// Stops the delayed sound; stopping it by name works because OnEnable starts it by name.
	/// </summary>
	void OnDisable () {		
		StopCoroutine ("UpaliZvukBuube");
	}

	void OnEnable () {
		razlika = 0;
		// Counts outside 0 to 5 match no branch and leave the height unchanged.
		int kolicina = pozicije.VratiVelicinu ();
		if (PKMSoba) {
			if (kolicina == 0) {
				transform.localPosition = new Vector3 (transform.localPosition.x, -1.46f, transform.localPosition.z);
			}
			else if (kolicina == 1) {
				transform.localPosition = new Vector3 (transform.localPosition.x, -1.03f, transform.localPosition.z);
			}
			else if (kolicina == 2) {
				transform.localPosition = new Vector3 (transform.localPosition.x, -0.69f, transform.localPosition.z);
			}
			else if (kolicina == 3) {
				transform.localPosition = new Vector3 (transform.localPosition.x, 0.73f, transform.localPosition.z);
			}
			else if (kolicina == 4) {
				transform.localPosition = new Vector3 (transform.localPosition.x, 1.26f, transform.localPosition.z);
			}
			else if (kolicina == 5) {
				transform.localPosition = new Vector3 (transform.localPosition.x, 1.48f, transform.localPosition.z);
			}
		}
		else {
			// This needs a grandparent; any BubblesKontrola on it is told this bubble is on.
			if (transform.parent.parent.GetComponent<BubblesKontrola>()!=null) {
				transform.parent.parent.GetComponent<BubblesKontrola> ().UkljucenBubble (transform);
			}
			if (kolicina == 0) {
				// dnevnaSoba, kuhinjaSoba, kupatiloSoba and spavacaSoba are tested in that order
				// and the first active one wins; if none is active, the offset stays 0.
				if (ukljuciRazliku) {
					if (dnevnaSoba.activeInHierarchy) {
						razlika = 0;
					}
					else if (kuhinjaSoba.activeInHierarchy) {
						razlika = 1.3f;
					}
					else if (kupatiloSoba.activeInHierarchy) {
						razlika = -0.7f;
					}
					else if (spavacaSoba.activeInHierarchy) {
						razlika = 0;
					}
				}
				else {
					razlika = 0;
				}
					
				transform.localPosition = new Vector3 (transform.localPosition.x,(YPozVel1+razlika), transform.localPosition.z);
			}
			else if (kolicina == 1) {
				if (ukljuciRazliku) {
					if (dnevnaSoba.activeInHierarchy) {
						razlika = 0;
					}
					else if (kuhinjaSoba.activeInHierarchy) {
						razlika = 1.3f;
					}
					else if (kupatiloSoba.activeInHierarchy) {
						razlika = -0.7f;
					}
					else if (spavacaSoba.activeInHierarchy) {
						razlika = 0;
					}
				} else {
					razlika = 0;
				}
				transform.localPosition = new Vector3 (transform.localPosition.x,(YPozVel2+razlika), transform.localPosition.z);
			}
			else if (kolicina == 2) {
				if (ukljuciRazliku) {
					if (dnevnaSoba.activeInHierarchy) {
						razlika = 0;
					}
					else if (kuhinjaSoba.activeInHierarchy) {
						razlika = 1.3f;
					}
					else if (kupatiloSoba.activeInHierarchy) {
						razlika = -0.7f;
					}
					else if (spavacaSoba.activeInHierarchy) {
						razlika = 0;
					}
				} else {
					razlika = 0;
				}
				transform.localPosition = new Vector3 (transform.localPosition.x,(YPozVel3+razlika), transform.localPosition.z);
			}
			else if (kolicina == 3) {
				if (ukljuciRazliku) {
					if (dnevnaSoba.activeInHierarchy) {
						razlika = 1.57f;
					}
					else if (kuhinjaSoba.activeInHierarchy) {
						razlika = 2.3f;
					}
					else if (kupatiloSoba.activeInHierarchy) {
						razlika = 1f;
					}
					else if (spavacaSoba.activeInHierarchy) {
						razlika = 0;
					}
				} else {
					razlika = 0;
				}
				// For example, count 3 with kuhinjaSoba active gives y = YPozVel4 + 2.3.
				transform.localPosition = new Vector3 (transform.localPosition.x,(YPozVel4+razlika), transform.localPosition.z);
			}
			else if (kolicina == 4) {
				if (ukljuciRazliku) {
					if (dnevnaSoba.activeInHierarchy) {
						razlika = 2.3f;
					}
					else if (kuhinjaSoba.activeInHierarchy) {
						razlika = 2.3f;
					}
					else if (kupatiloSoba.activeInHierarchy) {
						razlika = 1f;
					}
					else if (spavacaSoba.activeInHierarchy) {
						razlika = 0;
					}
				} else {
					razlika = 0;
				}
				transform.localPosition = new Vector3 (transform.localPosition.x,(YPozVel5+razlika), transform.localPosition.z);
			}
			else if (kolicina == 5) {
				if (ukljuciRazliku) {
					if (dnevnaSoba.activeInHierarchy) {
						razlika = 2.3f;
					}
					else if (kuhinjaSoba.activeInHierarchy) {
						razlika = 2.3f;
					}
					else if (kupatiloSoba.activeInHierarchy) {
						razlika = 1.2f;
					}
					else if (spavacaSoba.activeInHierarchy) {
						razlika = 0;
					}
				} else {
					razlika = 0;
				}
				transform.localPosition = new Vector3 (transform.localPosition.x,(YPozVel6+razlika), transform.localPosition.z);
			}

			// Started even when the count matched no branch.
			StartCoroutine ("UpaliZvukBuube");
		}
	}

	/// <summary>
	/// Waits 0.3 seconds and plays loop 25 on kojiZvuk only if the bubble is still active then.
	/// </summary>
	IEnumerator UpaliZvukBuube () {
		yield return new WaitForSeconds (0.3f);
		if (gameObject.activeInHierarchy) {
			kojiZvuk.PustiLoop (25);
		}
	}
	
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string trenutniRez = RaycastFunct2DCamera(Input.mousePosition);

            // A press and release on different objects is ignored; if both hit nothing, the empty
            // name matches no branch in KlikNa2DObjekat.
            if (rez2dKamera == trenutniRez)
            {
                KlikNa2DObjekat(trenutniRez);
            }
        }
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		//sobe
		if (imeObjekta == "IcoKuhinjaBubble")
		{
			// Each branch sends ProbudiPandu to the bedroom only while it is active and does this
			// before switching, then hides this bubble immediately.
			if (spavacaSoba.activeInHierarchy) {
				spavacaSoba.SendMessage ("ProbudiPandu");
			}
			kontrolaProtoka.UpaliSobuKuhinju ();
			gameObject.GetComponent<UgasiGameObjekatNaVreme> ().UgasiOdmah ();
		}
		else if (imeObjekta == "IcoKupatiloBubble")
		{
			if (spavacaSoba.activeInHierarchy) {
				spavacaSoba.SendMessage ("ProbudiPandu");
			}
			kontrolaProtoka.UpaliSobuKupatilo ();
			gameObject.GetComponent<UgasiGameObjekatNaVreme> ().UgasiOdmah ();
		}
		else if (imeObjekta == "IcoBolestanBuuble")
		{
			if (spavacaSoba.activeInHierarchy) {
				spavacaSoba.SendMessage ("ProbudiPandu");
			}
			kontrolaProtoka.UpaliFrizider ();
			gameObject.GetComponent<UgasiGameObjekatNaVreme> ().UgasiOdmah ();
		}
		else if (imeObjekta == "IcoSmorenBubble")
		{
			if (spavacaSoba.activeInHierarchy) {
				spavacaSoba.SendMessage ("ProbudiPandu");
			}
			// IcoSmorenBubble and IcoMuzikaBubble lead to the same UpaliMiniGames call.
			kontrolaProtoka.UpaliMiniGames ();
			gameObject.GetComponent<UgasiGameObjekatNaVreme> ().UgasiOdmah ();
		}
		else if (imeObjekta == "IcoMuzikaBubble")
		{
			if (spavacaSoba.activeInHierarchy) {
				spavacaSoba.SendMessage ("ProbudiPandu");
			}
			kontrolaProtoka.UpaliMiniGames ();
			gameObject.GetComponent<UgasiGameObjekatNaVreme> ().UgasiOdmah ();
		}
		else if (imeObjekta == "IcoPranjeZuba")
		{
			if (spavacaSoba.activeInHierarchy) {
				spavacaSoba.SendMessage ("ProbudiPandu");
			}
			// Goes through the KupatiloSoba component on kupatiloSoba rather than through
			// kontrolaProtoka.
			kupatiloSoba.transform.GetComponent<KupatiloSoba>().UpaliPranjeZubaEksterno();
			gameObject.GetComponent<UgasiGameObjekatNaVreme> ().UgasiOdmah ();
		}

	}

	/// <summary>
	/// Casts up to 30 units with 3D physics, so targets need 3D colliders, and returns the hit
	/// transform's name or an empty string.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + (Vector3.forward*4.71f));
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
