/*
 * Animates an avatar preview while the object is enabled. One coroutine loops the animator through
 * fixed animation numbers, and a repeating invoke re-dresses the avatar every 1.5 s, alternating
 * random outfit sets on the base skin with a bare random skin. OnDisable stops both by name and
 * hides the effect.
 */
using UnityEngine;
using System.Collections;

public class BuyEkranAnimacije : MonoBehaviour {
	
	public GameObject efekat;
	public Animator avatarAnimator;
	private string imePromenljiveAnimatora = "BrojAnimacije";
	public GameObject[] OutFit;
	public GameObject[] Naocare;
	public GameObject[] Kape;
	public Material skinMaterijal,skinMaterijalGlava;
	private int brojac;
	
	void OnEnable()
	{
		StartCoroutine("PustiAnimacije");
		InvokeRepeating("MenjajStajlinege",0.5f, 1.5f);
	}
	
	void OnDisable()
	{
		StopCoroutine("PustiAnimacije");
		CancelInvoke("MenjajStajlinege");
		efekat.SetActive(false);
	}

	/// <summary>
	/// Sets BrojAnimacije to 1, 2, 1, 3, 1 with waits of 3, 4.6, 3, 6.6 and 3 s, so one pass takes
	/// 20.2 s. It then restarts itself by name, which is what lets the string StopCoroutine in
	/// OnDisable end it.
	/// </summary>
	IEnumerator PustiAnimacije()
	{
		avatarAnimator.SetInteger(imePromenljiveAnimatora, 1);
		yield return new WaitForSeconds(3f);
		avatarAnimator.SetInteger(imePromenljiveAnimatora,2);
		yield return new WaitForSeconds(4.6f);
		avatarAnimator.SetInteger(imePromenljiveAnimatora, 1);
		yield return new WaitForSeconds(3f);
		avatarAnimator.SetInteger(imePromenljiveAnimatora,3);
		yield return new WaitForSeconds(6.6f);
		avatarAnimator.SetInteger(imePromenljiveAnimatora, 1);
		yield return new WaitForSeconds(3f);
		StartCoroutine("PustiAnimacije");
	}
	
	void MenjajStajlinege()
	{
		efekat.SetActive(false);
		
		// brojac runs 0 to 3 on the first pass and 1 to 3 afterwards, because the else branch
		// resets it to 0 and the increment below makes it 1; after the first cycle, three outfit
		// calls follow each skin call.
		if(brojac < 4)
		{			
			skinMaterijal.mainTexture = Resources.Load("DressUpBunny/Teksture/TelaMala/Textura"+(0).ToString()) as Texture2D;
			Texture2D tek = Resources.Load("DressUpBunny/Teksture/Heads/Glava"+(0).ToString()) as Texture2D;
			skinMaterijalGlava.mainTexture = tek;
			// Each of the three arrays needs at least one element, since the random index is used
			// directly.
			int brojacic = Random.Range(0,OutFit.Length);
			for(int i=0;i<OutFit.Length;i++)
			{
				OutFit[i].SetActive(false);
			}
			OutFit[brojacic].SetActive(true);
				
			int brojacNaocara = Random.Range(0,Naocare.Length);
			for(int i=0;i<Naocare.Length;i++)
			{
				Naocare[i].SetActive(false);
			}
			Naocare[brojacNaocara].SetActive(true);
		
			int brojKapa = Random.Range(0,Kape.Length);
			for(int i=0;i<Kape.Length;i++)
			{
				Kape[i].SetActive(false);		
			}
			Kape[brojKapa].SetActive(true);
		}
		else{
			UgasiSveOutFitove();
			brojac = 0;
			// Random.Range with ints excludes the upper bound, so skin textures 0, 1 or 2 are
			// loaded.
			int broj = Random.Range(0,3);
			skinMaterijal.mainTexture = Resources.Load("DressUpBunny/Teksture/TelaMala/Textura"+broj.ToString()) as Texture2D;
			Texture2D tek = Resources.Load("DressUpBunny/Teksture/Heads/Glava"+broj.ToString()) as Texture2D;
			skinMaterijalGlava.mainTexture = tek;
		}
		brojac++;
		efekat.SetActive(true);		
	}
	
	void UgasiSveOutFitove()
	{
		
		for(int i=0;i<OutFit.Length;i++)
			{
				OutFit[i].SetActive(false);
			}
			
		for(int i=0;i<Naocare.Length;i++)
			{
				Naocare[i].SetActive(false);
			}
		
			for(int i=0;i<Kape.Length;i++)
			{
				Kape[i].SetActive(false);		
			}
	}
}
