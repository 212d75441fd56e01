/*
 * Runs the tooth-brushing mini game. The player drags a brush over the mouth, and each hit raises
 * blend-shape weights on a skinned mesh that track how clean each zone is. Releasing the brush
 * judges whether every zone is clean. OnEnable reads the saved cleanliness from PlayerPrefs and
 * sets the starting tint and weights. Update handles dragging, the raycast from the brush tip, the
 * scrub sound and foam spawning, and ZavrshioJeHranu scores the stroke, clears the foam and puts
 * the brush back. Cleaning teeth that started dirty saves 25, plays an effect and awards five
 * coins through a chain of coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KontrolaCetkice : MonoBehaviour
{
	private Transform cetkaTransform;
	private string rez3dKamera;
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	public AudioSource[] zvuciSvi;

	bool poceoCetka = false;
	Vector3 pocetnaPozCetka = new Vector3(0f, 0f, 0f);
	public Transform cetkaJedna;
	public Transform vrhCetkice;
	int brojac;
	int brojac1;
	public GameObject penaPasta;
	public Transform drzacPene;
	public SkinnedMeshRenderer pljuvackaSkin;
	public GameObject Loader;
	public Material strokaZubi;
	public Animator zechicaAnimator;
	RaycastHit hit;
	Quaternion target;
	public Transform pozicijaZecice;

	public Gradient gradPrljavo;
	/// <summary>
	/// True when the saved cleanliness is below 11. Such teeth start with the dirtiest tint and
	/// with all zone weights at zero.
	/// </summary>
	bool prljaviSuMuZubi = false;
	public GameObject praveOci1;
	public GameObject praveOci2;
	public GameObject lazneOci1;
	public GameObject lazneOci2;
	public GameObject rukaNaX;
	public GameObject efekatOpraoZube;
	public Transform sredinaUsta;
	public GameObject prljavo;
	/// <summary>
	/// Records whether the last measured brushing speed was above granica. The scrub sound can only
	/// start when the speed crosses from below the threshold to above it.
	/// </summary>
	bool prekoGranice = false;
	float brzinaKretanja = 0f;
	public Transform CoinsKontroler;
	public GameObject novcic;
	public GameObject zvezdice;
	public GameObject[] novciciTarget;
	public Transform oko1Drzac;
	public Transform oko2Drzac;


	/// <summary>
	/// Bit mask 1 limits the brush-tip raycast to layer 0.
	/// </summary>
	int layerMask = 1;
	/// <summary>
	/// Direction of the ray cast from the brush tip: mostly forward along z, with a slight downward
	/// tilt.
	/// </summary>
	Vector3 pravac = new Vector3(0f, -0.04f, 1f);
	/// <summary>
	/// Becomes false in OnEnable when the saved cleanliness is below 25. A full clean after that
	/// triggers the reward and sets it back to true.
	/// </summary>
	bool uopsteNisuPrljavi = true;
	/// <summary>
	/// Speed threshold for brzinaKretanja, in the scaled units computed in Update.
	/// </summary>
	float granica = 0.015f;
	// Use this for initialization
	void Start()
	{
		target = Quaternion.Euler(0f, 0f, 0f);
	}

	void OnEnable()
	{
		pozicijaZecice.localPosition = new Vector3(0, -0.346f, 0);
		pozicijaZecice.localScale = new Vector3(1.566857f, 1.566857f, 1.566857f);
		// Cleanliness defaults to 25 when nothing is saved. Below 11 the tint takes the dirtiest
		// end of the gradient; otherwise the value times 0.04 picks the point on the gradient, so
		// 25 gives 1.0 and 15 gives 0.6.
		int brojZvezdica = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 25);
		if (brojZvezdica < 11)
		{
			prljaviSuMuZubi = true;
		}
		else
		{
			prljaviSuMuZubi = false;
		}
		if (brojZvezdica < 25)
		{
			uopsteNisuPrljavi = false;
		}
		Debug.Log("trenutnaVrednostCistoceZuba: " + brojZvezdica);
		if (prljaviSuMuZubi)
		{
			strokaZubi.color = gradPrljavo.Evaluate(0f);
		}
		else
		{
			strokaZubi.color = gradPrljavo.Evaluate(brojZvezdica * (0.04f));
		}
		PodesiPrljavoNaPocetku();
		zechicaAnimator.SetInteger("brojkaDeoGlave", 4);
	}

	/// <summary>
	/// Blend shapes 2 through 7 are the six zone weights. Each starts at cleanliness times 4, so 25
	/// gives 100 and 15 gives 60; dirty teeth start every zone at 0.
	/// </summary>
	void PodesiPrljavoNaPocetku()
	{
		int brojZvezdica = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 25);
		if (prljaviSuMuZubi)
		{
			for (int i = 2; i < 8; i++)
			{
				pljuvackaSkin.SetBlendShapeWeight(i, 0f);
			}
		}
		else
		{
			for (int i = 2; i < 8; i++)
			{
				pljuvackaSkin.SetBlendShapeWeight(i, brojZvezdica * (4f));
			}
		}
	}

	/// <summary>
	/// A stroke counts as a full clean only when all six zone weights are at least 50. If the teeth
	/// were dirty, it starts the reward, saves 25, and forces every weight to 100 and the tint to
	/// white. In every other case it returns the animator integer to 4.
	/// </summary>
	void ZavrsioJePranje()
	{
		bool oprao = true;
		for (int i = 2; i < 8; i++)
		{
			float temp = pljuvackaSkin.GetBlendShapeWeight(i);
			if (temp < 50f)
			{
				oprao = false;
			}
		}
		if (oprao)
		{
			prljavo.SetActive(false);
			if (!uopsteNisuPrljavi)
			{
				StartCoroutine("OpraoJeZubeRutina");
                uopsteNisuPrljavi = true;
				PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 25);
				Debug.Log("Oprao je zube");
				for (int i = 2; i < 8; i++)
				{
					pljuvackaSkin.SetBlendShapeWeight(i, 100f);
				}
				strokaZubi.color = Color.white;
			}
			else
			{
				zechicaAnimator.SetInteger("brojkaDeoGlave", 4);
			}
		}
		else
		{
			Debug.Log("Nije oprao zube");
			zechicaAnimator.SetInteger("brojkaDeoGlave", 4);
		}
	}

	/// <summary>
	/// Applies the same 50-per-zone test as ZavrsioJePranje after every brushing hit, but only
	/// hides the dirt object and grants nothing.
	/// </summary>
	void ProveriCistinuZuba()
	{
		bool oprao = true;
		for (int i = 2; i < 8; i++)
		{
			float temp = pljuvackaSkin.GetBlendShapeWeight(i);
			if (temp < 50f)
			{
				oprao = false;
			}
		}
		if (oprao)
		{
			prljavo.SetActive(false);
		}
	}


	/// <summary>
	/// Coins start right away. After 0.5 s the effect shows for 0.7 s with sound 3. The hint hand
	/// appears only while the PokazaoPrst key is absent, and the key is set when it is shown.
	/// </summary>
	IEnumerator OpraoJeZubeRutina()
	{
        DodeliNovcice();

        zechicaAnimator.SetInteger("brojkaDeoGlave", 7);
        yield return new WaitForSeconds(0.5f);
		efekatOpraoZube.SetActive(true);
		zvuciSvi[3].Play();
		yield return new WaitForSeconds(0.7f);
		efekatOpraoZube.SetActive(false);
		yield return new WaitForSeconds(0.3f);
		if (!PlayerPrefs.HasKey("PokazaoPrst"))
		{
			PlayerPrefs.SetString("PokazaoPrst", "aaa");
			rukaNaX.SetActive(true);
		}
        yield return new WaitForSeconds(0.5f);
        zechicaAnimator.SetInteger("brojkaDeoGlave", 4);

    }


	/// <summary>
	/// Picks the zone from the brush tip's x offset from the mouth centre. Above 0.02 it raises
	/// shape 4 by 4 and its neighbour 7 by 2; below -0.02 it raises 2 by 4 and 5 by 2; in between
	/// it raises 3 by 4. Every weight is capped at 100. For example, a zone at 48 reaches 52 after
	/// one hit, passing the 50 needed.
	/// </summary>
	void PogodioZubeSaCetku()
	{
		float razlika = (vrhCetkice.position.x - sredinaUsta.position.x);
		if (razlika > 0.02f)
		{
			float temp = pljuvackaSkin.GetBlendShapeWeight(4);
			temp += 4f;
			if (temp > 100f)
			{
				temp = 100f;
			}
			pljuvackaSkin.SetBlendShapeWeight(4, temp);
			float temp2 = pljuvackaSkin.GetBlendShapeWeight(7);
			temp2 += 2f;
			if (temp2 > 100f)
			{
				temp2 = 100f;
			}
			pljuvackaSkin.SetBlendShapeWeight(7, temp2);

		}
		else if (razlika < -0.02f)
		{
			float temp = pljuvackaSkin.GetBlendShapeWeight(2);
			temp += 4f;
			if (temp > 100f)
			{
				temp = 100f;
			}
			pljuvackaSkin.SetBlendShapeWeight(2, temp);
			float temp2 = pljuvackaSkin.GetBlendShapeWeight(5);
			temp2 += 2f;
			if (temp2 > 100f)
			{
				temp2 = 100f;
			}
			pljuvackaSkin.SetBlendShapeWeight(5, temp2);
		}
		else
		{
			float temp = pljuvackaSkin.GetBlendShapeWeight(3);
			temp += 4f;
			if (temp > 100f)
			{
				temp = 100f;
			}
			pljuvackaSkin.SetBlendShapeWeight(3, temp);
		}
		ProveriCistinuZuba();
		

	}


	/// <summary>
	/// Lower-jaw version of PogodioZubeSaCetku. The outer zones 7 and 5 get the 4-point increase
	/// and their neighbours 4 and 2 get 2, while the middle raises shape 6.
	/// </summary>
	void PogodioZubeSaCetkuDole()
	{
		float razlika = (vrhCetkice.position.x - sredinaUsta.position.x);
		if (razlika > 0.02f)
		{
			float temp = pljuvackaSkin.GetBlendShapeWeight(7);
			temp += 4f;
			if (temp > 100f)
			{
				temp = 100f;
			}
			pljuvackaSkin.SetBlendShapeWeight(7, temp);
			float temp2 = pljuvackaSkin.GetBlendShapeWeight(4);
			temp2 += 2f;
			if (temp2 > 100f)
			{
				temp2 = 100f;
			}
			pljuvackaSkin.SetBlendShapeWeight(4, temp2);

		}
		else if (razlika < -0.02f)
		{
			float temp = pljuvackaSkin.GetBlendShapeWeight(5);
			temp += 4f;
			if (temp > 100f)
			{
				temp = 100f;
			}
			pljuvackaSkin.SetBlendShapeWeight(5, temp);
			float temp2 = pljuvackaSkin.GetBlendShapeWeight(2);
			temp2 += 2f;
			if (temp2 > 100f)
			{
				temp2 = 100f;
			}
			pljuvackaSkin.SetBlendShapeWeight(2, temp2);
		}
		else
		{
			float temp = pljuvackaSkin.GetBlendShapeWeight(6);
			temp += 4f;
			if (temp > 100f)
			{
				temp = 100f;
			}
			pljuvackaSkin.SetBlendShapeWeight(6, temp);
		}
		ProveriCistinuZuba();


	}
	void Update()
	{
		// Escape clears the static flag on KontrolaProtokaKrozEkrane and shows the loader, the
		// same as the x button does.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			KontrolaProtokaKrozEkrane.izMiniIgrica = false;
			Loader.SetActive(true);
		}

		if (Input.GetMouseButtonDown(0))
		{
			PozicijaMisPocetna = Input.mousePosition;
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			if (rez3dKamera == "Cetkica")
			{
				PoceoJeHranu();
				poceoCetka = true;
			}
		}

		if (poceoCetka)
		{
			Vector3 lastpos = cetkaJedna.position;
			// The brush follows the pointer at a fixed depth of 2.41 in front of the main camera.
			Vector3 pozMisa = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.41f));
			cetkaJedna.position = pozMisa;
			// Maps world y to the range 0 to 1 for the animator: y -0.07 gives 0.5, y at or below
			// -0.11 clamps to 0, and y at or above -0.03 clamps to 1.
			float posYanim = Mathf.Clamp(pozMisa.y * 12.5f + 1.375f, 0f, 1f);
			zechicaAnimator.SetFloat("PozicijaZubi", posYanim);
			// Tilts the brush with horizontal position: x 0.05 gives 90 degrees and x 0.15 gives
			// 40. The result is clamped between 40 and 130.
			float rotirajZa = Mathf.Clamp(90f - (pozMisa.x - 0.05f) * 500f, 40f, 130f);
			cetkaJedna.transform.rotation = Quaternion.Euler(53.76f, 370f, rotirajZa);

			Debug.DrawRay(vrhCetkice.position, pravac, Color.green);
			// brojac counts every frame whose ray hits anything on the mask. The modulo check
			// below therefore fires on every fifth counted frame that lands on a mouth collider,
			// not on every fifth rendered frame.
			if (Physics.Raycast(vrhCetkice.position, pravac, out hit, Mathf.Infinity, layerMask))
			{
				brojac++;
				if (hit.collider.gameObject.name == "UstaKolDoleSredina" || hit.collider.gameObject.name == "UstaKolGoreSredina")
				{
					strokaZubi.color = Color.Lerp(strokaZubi.color, Color.white, 0.004f);
					// Speed is the brush's movement per second, scaled by 0.05. Moving 0.01 in a
					// 1/60 s frame gives 0.03, which is twice granica.
					brzinaKretanja = 0.05f * Vector3.Distance(cetkaJedna.position, lastpos) / Time.deltaTime;
					if (!prekoGranice)
					{
						if (brzinaKretanja > granica)
						{
							prekoGranice = true;
							if (!zvuciSvi[1].isPlaying)
							{
								// Faster strokes raise the pitch: 0.7 plus ten times the speed,
								// clamped between 0.8 and 1.2, so a speed of 0.03 gives 1.0.
								float pitch = 0.7f + brzinaKretanja * 10f;
								zvuciSvi[1].pitch = Mathf.Clamp(pitch, 0.8f, 1.2f);
								zvuciSvi[1].Play();
							}
						}
					}
					else if (brzinaKretanja < granica)
					{
						prekoGranice = false;
					}

					if (brojac % 5 == 0)
					{
						if (hit.collider.gameObject.name == "UstaKolGoreSredina")
						{
							PogodioZubeSaCetku();
						}
						else
						{
							PogodioZubeSaCetkuDole();
						}
						brojac1++;
						Quaternion rote = Quaternion.Euler(0f, 90f, 0f);
						GameObject hole;
						// Each foam blob is parented to drzacPene so that UnistiPenu can remove
						// them all when the stroke ends. Its scale is randomised between 0.15 and
						// 0.18.
						hole = (GameObject)Instantiate(penaPasta, hit.point, rote);
						hole.transform.parent = drzacPene;
						hole.transform.position = hit.point;
						float rando = Random.Range(0.15f, 0.18f);
						hole.transform.localScale = new Vector3(rando, rando, rando);
					}
				}
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			PozicijaMisKrajnja = Input.mousePosition;
			string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
			// Releasing after a drag ends the stroke. Otherwise the release counts as a click only
			// when the press and the release hit the same named object.
			if (poceoCetka)
			{
				poceoCetka = false;
				ZavrshioJeHranu();
			}
			else if (rez3dKamera == rez3dKamera2)
			{
				KlikNa3DObjekat(rez3dKamera);
			}
		}
	}


	/// <summary>
	/// Restarting the coroutine by name keeps only one coin-granting coroutine running.
	/// </summary>
	void DodeliNovcice()
	{
		StopCoroutine("DodeliNovciceEnum");
		StartCoroutine("DodeliNovciceEnum");
	}

	/// <summary>
	/// Waits 0.8 s, then grants five coins 0.2 s apart. Each coin adds 1 through CoinsKontroler and
	/// replays the coin object and its star burst.
	/// </summary>
	IEnumerator DodeliNovciceEnum()
	{
		yield return new WaitForSeconds(0.8f);
		for (int i = 0; i < 5; i++)
		{
			novcic.SetActive(false);
			novcic.SetActive(true);
			StopCoroutine("Novcic");
			StartCoroutine("Novcic");
			CoinsKontroler.GetComponent<CoinsKontroler>().PovecajBrojKoina(1);
			yield return new WaitForSeconds(0.2f);
			zvuciSvi[4].Play();
		}
	}


	/// <summary>
	/// The stars fly toward the last active entry in novciciTarget, because each active entry
	/// overwrites the target set before it.
	/// </summary>
	IEnumerator Novcic()
	{
		yield return new WaitForSeconds(0.01f);
		var zvez = Instantiate(zvezdice);
		zvez.transform.position = novcic.transform.GetChild(0).transform.position;
		for (int i = 0; i < novciciTarget.Length; i++)
		{
			if (novciciTarget[i].gameObject.activeInHierarchy)
			{
				zvez.transform.GetComponent<KretanjeZvezdica>().target = novciciTarget[i].transform.position;
			}
		}
		novcic.SetActive(false);
	}

	void KlikNa3DObjekat(string imeObjekta)
	{
		if (imeObjekta == "xDugme")
		{
			zvuciSvi[0].Play();
			KontrolaProtokaKrozEkrane.izMiniIgrica = false;
			Loader.SetActive(true);
		}
	}



	/// <summary>
	/// Starts a stroke. It remembers where the brush rests and turns off the brush's collider so
	/// raycasts pass through it while it is dragged. It also turns painting on and swaps the real
	/// eyes for the substitute ones, handing over their rotation.
	/// </summary>
	void PoceoJeHranu()
	{
		zechicaAnimator.SetInteger("brojkaDeoGlave", 12);
		Debug.Log("PoceoJeHranu");
		pocetnaPozCetka = cetkaJedna.position;
        cetkaJedna.GetComponent<BoxCollider>().enabled = false;
		TexturePainter.farbanjeAktivno = true;
		oko1Drzac.localRotation = praveOci1.transform.localRotation;
		oko2Drzac.localRotation = praveOci2.transform.localRotation;
		lazneOci1.SetActive(true);
		lazneOci2.SetActive(true);
		praveOci1.SetActive(false);
		praveOci2.SetActive(false);
		LookAtScript.watch = true;
	}


	IEnumerator ZakasniGledanje()
	{
		yield return new WaitForSeconds(0.2f);
		LookAtScript.watch = true;
	}
	/// <summary>
	/// The stroke is judged before the foam is removed and the brush is returned. The collider is
	/// then re-enabled so the brush can be picked up again.
	/// </summary>
	void ZavrshioJeHranu()
	{
		lazneOci1.SetActive(false);
		lazneOci2.SetActive(false);
		praveOci1.SetActive(true);
		praveOci2.SetActive(true);
		StopCoroutine("ZakasniGledanje");
		LookAtScript.watch = false;
		ZavrsioJePranje();
		UnistiPenu();
		cetkaJedna.position = pocetnaPozCetka;
		cetkaJedna.transform.rotation = Quaternion.Euler(302.16f, 0f, 090.36566f);
        cetkaJedna.GetComponent<BoxCollider>().enabled = true;
    }

	/// <summary>
	/// Destroy takes effect at the end of the frame, so childCount does not shrink while this loop
	/// indexes through the children.
	/// </summary>
	void UnistiPenu()
	{
		if (drzacPene.childCount > 0)
		{
			for (int i = 0; i < drzacPene.childCount; i++)
			{				
				Destroy(drzacPene.GetChild(i).gameObject);
			}
		}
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
