/*
 * Controls a purchase screen. OnEnable looks up the "Komunikacija" object, makes BuyDugme blink
 * and starts sound loop 88. OnDisable stops, by name, the PustiAnimacije coroutine and the
 * MenjajStajlinege invoke, stops loop 88 and hides efekat. Input uses a press/release raycast on
 * HudCamera. The close button and Escape open the screen chosen by the static staOtvoriti. The buy
 * button sends one of two in-app purchase IDs, chosen by Komunikacija.prikaziSpecial, to kom.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class BuyFullGameEkran : MonoBehaviour
{
	/// <summary>
	/// Static, so the value is shared by all instances and persists across enables. It defaults to
	/// ShopEkran, and both Escape and xDugmeBuyFullGame read it.
	/// </summary>
	public static staDaOtvorimEnum staOtvoriti = staDaOtvorimEnum.ShopEkran;
	public enum staDaOtvorimEnum {DecorDnevnaSoba, DressUpSoba, ShopEkran}
	
	public Animator avatarAnimator;

	public GameObject[] OutFit;
	public GameObject[] Naocare;
	public GameObject[] Kape;
	
	public Material skinMaterijal;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public KontrolaZvuka kojiZvuk;
	
	public Camera HudCamera;
	
	private Komunikacija kom;

	private string imePromenljiveAnimatora = "BrojAnimacije";
	private string rez2dKamera = string.Empty;
	
	public GameObject BuyDugme;
	public GameObject efekat;

	void OnEnable()
	{
		efekat.SetActive(false);
		// If the object is missing, kom keeps whatever it held before. The purchase branch checks
		// kom for null, so a missing object turns the buy click into a sound only.
		if (GameObject.Find ("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		if (BuyDugme.GetComponent<Animator>() != null)
		{
			BuyDugme.GetComponent<Animator>().SetBool("treperiDugme", true);
		}
		kojiZvuk.PustiLoop(88);
	}
	
	/// <summary>
	/// Sets BrojAnimacije to 1, 2, 1, 3, 1 with waits of 2, 4, 2, 3.2 and 2 seconds (13.2 s per
	/// round). It then restarts itself with the string overload, which lets OnDisable's
	/// StopCoroutine("PustiAnimacije") end the loop.
	/// </summary>
	IEnumerator PustiAnimacije()
	{
		avatarAnimator.SetInteger(imePromenljiveAnimatora, 1);
		yield return new WaitForSeconds(2f);
		avatarAnimator.SetInteger(imePromenljiveAnimatora, 2);
		yield return new WaitForSeconds(4f);
		avatarAnimator.SetInteger(imePromenljiveAnimatora, 1);
		yield return new WaitForSeconds(2f);
		avatarAnimator.SetInteger(imePromenljiveAnimatora, 3);
		yield return new WaitForSeconds(3.2f);
		avatarAnimator.SetInteger(imePromenljiveAnimatora, 1);
		yield return new WaitForSeconds(2f);

		StartCoroutine("PustiAnimacije");
	}

	/// <summary>
	/// brojac counts outfit changes between skin changes and starts at 0.
	/// </summary>
	int brojac;
	void MenjajStajlinege()
	{
		efekat.SetActive(false);
		// Trace from brojac 0: calls at 0, 1, 2 and 3 randomize items. The call at 4 clears all
		// items, resets to 0 and increments to 1. From then on, three random outfits come between
		// skin changes.
		if (brojac < 4)
		{
			skinMaterijal.mainTexture = Resources.Load("Skins/TextureSkin/" + 0.ToString()) as Texture2D;
			
			// Random.Range with int bounds excludes the maximum, so any index of the array can be
			// chosen. Each array needs at least one element, because index 0 is used when Length
			// is 0.
			int random = UnityEngine.Random.Range(0, OutFit.Length);
			for (int i = 0; i < OutFit.Length; i++)
			{
				OutFit[i].SetActive(false);
			}
			OutFit[random].SetActive(true);
			random = UnityEngine.Random.Range(0, Naocare.Length);
			for (int i = 0; i < Naocare.Length; i++)
			{
				Naocare[i].SetActive(false);
			}
			Naocare[random].SetActive(true);
			random = UnityEngine.Random.Range(0, Kape.Length);
			for (int i = 0; i < Kape.Length; i++)
			{
				Kape[i].SetActive(false);
			}
			Kape[random].SetActive(true);
		}
		else
		{
			UgasiSveOutFitove();
			brojac = 0;
			// Picks skin texture 0, 1 or 2 from Resources; Range(0, 3) never returns 3.
			int random = UnityEngine.Random.Range(0, 3);
			skinMaterijal.mainTexture = Resources.Load("Skins/TextureSkin/" + random.ToString()) as Texture2D;
		}
		
		brojac++;
		// efekat is hidden at the start and shown again at the end of every change.
		efekat.SetActive(true);
	}

	void Update ()
	{
		//NATRAG
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// While Komunikacija.Chartboost is set, Escape only sends SkloniChartboost and does
			// not navigate. Otherwise it routes exactly like xDugmeBuyFullGame, but without the
			// click sound.
			if (Komunikacija.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if (staOtvoriti == staDaOtvorimEnum.ShopEkran)
			{
				kontrolaProtoka.UpaliShopZaCoins();
			}
			else if (staOtvoriti == staDaOtvorimEnum.DecorDnevnaSoba)
			{
				UnityEngine.Debug.Log("Upali DecorDnevna iz BuyFullGame");
				kontrolaProtoka.UpaliDecorSobuDnevnu();
			}
			else if (staOtvoriti == staDaOtvorimEnum.DressUpSoba)
			{
				UnityEngine.Debug.Log("Upali DressUpSoba iz BuyFullGame");
				kontrolaProtoka.UpaliDressUpSobu();
			}
			else
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
		
		//DODIR LIKA/////////////////////////////////////////////////////////////////////////
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string novoKamera = RaycastFunct2DCamera(Input.mousePosition);
			// Press and release must hit the same object name to count as a click; the pressed
			// flag is cleared either way.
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
		
		if (imeObjekta == "xDugmeBuyFullGame")
		{
			// Returns to the screen recorded in staOtvoriti, defaulting to the coins shop.
			if (staOtvoriti == staDaOtvorimEnum.ShopEkran)
			{
				kontrolaProtoka.UpaliShopZaCoins();
			}
			else if (staOtvoriti == staDaOtvorimEnum.DecorDnevnaSoba)
			{
				UnityEngine.Debug.Log("Upali DecorDnevna iz BuyFullGame");
				kontrolaProtoka.UpaliDecorSobuDnevnu();
			}
			else if (staOtvoriti == staDaOtvorimEnum.DressUpSoba)
			{
				UnityEngine.Debug.Log("Upali DressUpSoba iz BuyFullGame");
				kontrolaProtoka.UpaliDressUpSobu();
			}
			else
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
		else if (imeObjekta == "BuyFullGameDugme")
		{
			// prikaziSpecial chooses between the "InAppSpecialOffer" and "InAppFullGame" IDs sent
			// to kom.InAppKupovina.
			if (Komunikacija.prikaziSpecial)
			{
				if (kom != null)
				{
					kom.InAppKupovina("InAppSpecialOffer");
				}
			}
			else
			{
				if (kom != null)
				{
					kom.InAppKupovina("InAppFullGame");
				}
			}
		}
	}

	void UgasiSveOutFitove()
	{
		for (int i = 0; i < OutFit.Length; i++)
		{
			OutFit[i].SetActive(false);
		}
		for (int i = 0; i < Naocare.Length; i++)
		{
			Naocare[i].SetActive(false);
		}
		for (int i = 0; i < Kape.Length; i++)
		{
			Kape[i].SetActive(false);
		}
	}

	void OnDisable()
	{
		StopCoroutine("PustiAnimacije");
		// Stops by name, so it cancels only a coroutine started with the string and an Invoke of
		// that method name on this component.
		CancelInvoke("MenjajStajlinege");
		
		// Pairs with PustiLoop(88) in OnEnable.
		kojiZvuk.ZaustaviLoop(88);

		efekat.SetActive(false);
	}

	private string pom = string.Empty;
	
	void AnimacijaDugmeta(string arg, int on)
	{
		
		if (on == 0)
		{
			pom = arg;
			// While BuyFullGameDugme is held, its blinking is paused; on release the blinking
			// resumes after the pressed flag clears. Other buttons only toggle "dugmePritisnuto".
			if (pom == "BuyFullGameDugme" && GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", false);
			}
			if(GameObject.Find (pom)!=null && GameObject.Find (pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			// The release acts on pom, the name saved at press time, not on the object under the
			// pointer at release.
			if(GameObject.Find (pom)!=null && GameObject.Find (pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
			if (pom == "BuyFullGameDugme" && GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", true);
			}
		}

	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// Offsets the point 4.71 along z, casts up to 30 units and returns the first hit's name,
		// or an empty string.
		Ray raydd = HudCamera.ScreenPointToRay(tach+Vector3.forward * 4.71f);
		if (Physics.Raycast(raydd, out hit, 30.0f))
		{
			return (hit.transform.name);
		}
		return string.Empty;
	}


}
