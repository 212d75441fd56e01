/*
 * Shows a gallery of saved PNGs in persistentDataPath/MyTalkingLadyDog, named "Photo0" plus an
 * index (index 12 gives Photo012.png), up to the PlayerPrefs value "brojka". Two quads, slika and
 * slika2 with matGlavni and matGlavni2, take turns. A move loads the next photo into one of them,
 * flips prikazanPrimarni and fires the same trigger on both Animators. Arrow, delete and share
 * buttons use a press/release raycast on HudCamera. Share buttons send the current photo's path to
 * the "Komunikacija" object via SendMessage after a 0.5 s wait. When no photo is left,
 * sminkanjeEkran is shown and this screen is deactivated.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

public class ShareSlikeEkranSminkanje : MonoBehaviour
{
	public Camera HudCamera;
	private string rez2dKamera;
	
	/// <summary>
	/// A move loads into the quad for !prikazanPrimarni and flips it only after a load succeeds.
	/// </summary>
	private bool prikazanPrimarni = true;
	
	/// <summary>
	/// Cached from PlayerPrefs in OnEnable. PomeriDesno's upper bound and both wrap searches use
	/// this cached value.
	/// </summary>
	private int brojka = 0;
	public Material matGlavni;
	public Material matGlavni2;
	
	public Animator anim1Slika;
	public Animator anim2Slika;

	public GameObject slika;
	public GameObject slika2;

	/// <summary>
	/// The index whose file path Delete and the share coroutines build.
	/// </summary>
	private int trenutnoPrikazan;

	public GameObject StrelicaLevo;
	public GameObject StrelicaDesno;

	public GameObject sminkanjeEkran;
	
	private string putanjaZaSerovanje = string.Empty;
	
	public AudioSource[] zvuci;
	private void PustiZvuk(int koji)
	{
		zvuci[koji].Play();
	}

	void OnEnable()
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "ScreenShotEkran");
		}
		
		prikazanPrimarni = true;
		// GetInt returns 0 when the key is absent, so only Photo00 is then considered by the later
		// scans.
		brojka = PlayerPrefs.GetInt("brojka");
		trenutnoPrikazan = brojka;
		int najjaca = brojka;
		string naslov = string.Empty;
		// Searches downward from brojka-1 for the nearest existing file. For example, brojka 5
		// with Photo03 and Photo01 present loads Photo03 into slika2 (primarni false), while
		// trenutnoPrikazan stays 5.
		for (int i = brojka-1; i > -1; i--)
		{
			string naslovPom = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+i.ToString()+".png";
			if (File.Exists(naslovPom))
			{
				najjaca = i;
				naslov = naslovPom;
				break;
			}
		}
		if (naslov != string.Empty)
		{
			PromeniMaterijal(naslov,false);
			StrelicaLevo.SetActive(true);
			StrelicaDesno.SetActive(true);
		}
		else
		{
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}
	}

	void ProveriKolikoSlikaIma()
	{
		// Re-reads "brojka" into a local that hides the field, then counts existing files from
		// that index down to 0 inclusive. Fewer than two hides both arrows; zero also closes the
		// gallery.
		int brojka = PlayerPrefs.GetInt("brojka");
		int brojacSlika = 0;
		for (int i = brojka; i > -1; i--)
		{
			string naslovPom = Application.persistentDataPath + "/MyTalkingLadyDog/Photo0" + i.ToString() + ".png";
			if (File.Exists(naslovPom))
			{
				brojacSlika++;
			}
		}
		if (brojacSlika < 2)
		{
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}
		if (brojacSlika == 0)
		{
			sminkanjeEkran.SetActive(true);
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Callers check File.Exists first, because ReadAllBytes throws on a missing file. primarni
	/// true targets slika/matGlavni, false targets slika2/matGlavni2. The texture it replaces is
	/// destroyed.
	/// </summary>
	private void PromeniMaterijal(string putanjaNew, bool primarni)
	{
		Texture2D texture = null;
		byte[] fileData;
		
		fileData = File.ReadAllBytes(putanjaNew);
		texture = new Texture2D(2, 2, TextureFormat.RGBA32, false);
		texture.LoadImage(fileData); //..this will auto-resize the texture dimensions.
		
		int sirina = texture.width;
		int visina = texture.height;
		// odnosh is the loaded image's width divided by its height.
		float odnosh = ((float)sirina) / ((float)visina);
		
		if (primarni)
		{
			// Height is fixed at 6 and width is 6 × ScreenShotKontrolerSminkanje.odnosShareSlika;
			// a ratio of 1.5 gives a 9 by 6 quad.
			slika.transform.localScale = new Vector3(6 * ScreenShotKontrolerSminkanje.odnosShareSlika, 6, 0.1f);
			Destroy(matGlavni.mainTexture);
			matGlavni.mainTexture = texture;
		}
		else
		{
			slika2.transform.localScale = new Vector3(6 * ScreenShotKontrolerSminkanje.odnosShareSlika, 6, 0.1f);
			Destroy(matGlavni2.mainTexture);
			matGlavni2.mainTexture = texture;
		}
	}

	void PomeriLevo()
	{
		string naslov = string.Empty;
		int najblizi;
		najblizi = trenutnoPrikazan;
		// Takes the nearest lower index that has a file. With trenutnoPrikazan 4, Photo03 missing
		// and Photo02 present, it picks 2.
		for (int i = trenutnoPrikazan-1; i > -1; i--)
		{
			string naslovPom = Application.persistentDataPath + "/MyTalkingLadyDog/Photo0" + i.ToString() + ".png";
			if (File.Exists(naslovPom))
			{
				naslov = naslovPom;
				najblizi = i;
				Debug.Log("Nasao sliku sa brojem: "+najblizi);
				break;
			}
		}
		bool uspeo = false;
		if (najblizi != trenutnoPrikazan)
		{
			uspeo = true;
			trenutnoPrikazan = najblizi;
			PromeniMaterijal(naslov, !prikazanPrimarni);
		}
		else
		{
			// With nothing lower, it wraps to the highest existing index from brojka down, other
			// than the current one. If there is none, at most one photo remains and the arrows are
			// hidden.
			int najjaca = brojka;
			string naslovPreKraj = string.Empty;
			for (int i = brojka; i > -1; i--)
			{
				string naslovPom = Application.persistentDataPath + "/MyTalkingLadyDog/Photo0" + i.ToString() + ".png";
				if (File.Exists(naslovPom))
				{
					if (i != trenutnoPrikazan)
					{
						najjaca = i;
						naslovPreKraj = naslovPom;
						break;
					}
				}
			}
			if (naslovPreKraj != string.Empty)
			{
				uspeo = true;
				trenutnoPrikazan = najjaca;
				PromeniMaterijal(naslovPreKraj, !prikazanPrimarni);
			}
			else
			{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		// Triggers and the primary flip happen only when a photo was loaded. The count check runs
		// either way and may close the screen.
		if (uspeo)
		{
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger("idiLevo");
			anim2Slika.SetTrigger("idiLevo");
		}
		ProveriKolikoSlikaIma();
	}

	void PomeriDesno()
	{
		string naslov = string.Empty;
		int najblizi;
		najblizi = trenutnoPrikazan;
		// Mirrors PomeriLevo. It searches higher indices up to brojka inclusive, then wraps to the
		// lowest existing index from 0.
		for (int i = trenutnoPrikazan + 1; i < brojka+1; i++)
		{
			string naslovPom = Application.persistentDataPath + "/MyTalkingLadyDog/Photo0" + i.ToString() + ".png";
			if (File.Exists(naslovPom))
			{
				najblizi = i;
				naslov = naslovPom;
				Debug.Log("Nasao sliku sa brojem: " + najblizi);
				break;
			}
		}
		bool uspeo = false;
		if (najblizi != trenutnoPrikazan)
		{
			uspeo = true;
			trenutnoPrikazan = najblizi;
			PromeniMaterijal(naslov, !prikazanPrimarni);
		}
		else
		{
			int najjaca = 0;
			string naslovPreKraj = string.Empty;
			for (int i = 0; i < brojka + 1; i++)
			{
				string naslovPom = Application.persistentDataPath + "/MyTalkingLadyDog/Photo0" + i.ToString() + ".png";
				if (File.Exists(naslovPom))
				{
					if (i != trenutnoPrikazan)
					{
						najjaca = i;
						naslovPreKraj = naslovPom;
						break;
					}
				}
			}
			if (naslovPreKraj != string.Empty)
			{
				uspeo = true;
				trenutnoPrikazan = najjaca;
				PromeniMaterijal(naslovPreKraj, !prikazanPrimarni);
			}
			else
			{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		if (uspeo)
		{
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger("idiDesno");
			anim2Slika.SetTrigger("idiDesno");
		}
		ProveriKolikoSlikaIma();
	}
	
	// Update is called once per frame
	void Update()
	{
		//NATRAG
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// With Komunikacija.Chartboost set, Escape only sends SkloniChartboost; otherwise it
			// returns to sminkanjeEkran.
			if (Komunikacija.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				sminkanjeEkran.SetActive(true);
				gameObject.SetActive(false);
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
			if (rez2dKamera == novoKamera)
			{
				KlikNa2DObjekat(novoKamera);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		// Sound 0 plays only for the names matched below, so a click on empty space is silent
		// here.
		if (imeObjekta == "StrelicaLevoDugme")
		{
			PustiZvuk(0);
			PomeriLevo();
		}
		else if (imeObjekta == "StrelicaDesnoDugme")
		{
			PustiZvuk(0);
			PomeriDesno();
		}
		else if (imeObjekta == "xDugme")
		{
			PustiZvuk(0);
			sminkanjeEkran.SetActive(true);
			gameObject.SetActive(false);
		}
		else if (imeObjekta == "DeleteDugme")
		{
			PustiZvuk(0);
			// After the file is deleted, PomeriLevo shows a lower photo or wraps. Its File.Exists
			// checks skip the deleted index, and its count check closes the screen if this was the
			// last photo.
			File.Delete(Application.persistentDataPath + "/MyTalkingLadyDog/Photo0" + trenutnoPrikazan.ToString() + ".png");
			
			PomeriLevo();

		}
		else if (imeObjekta == "InstagramDugme")
		{
			PustiZvuk(0);
			// Frees assets nothing references any more.
			Resources.UnloadUnusedAssets();
			StartCoroutine(ShareSlikeStaroInstagram());
		}
		else if (imeObjekta == "TwitterDugme")
		{
			PustiZvuk(0);
			Resources.UnloadUnusedAssets();
			StartCoroutine(ShareSlikeStaroTwitter());
		}
		else if (imeObjekta == "FaceDugme")
		{
			PustiZvuk(0);
			Resources.UnloadUnusedAssets();
			StartCoroutine(ShareSlikeStaroFace());
		}
		else if (imeObjekta == "TumblrDugme")
		{
			PustiZvuk(0);
			Resources.UnloadUnusedAssets();
			StartCoroutine(ShareSlikeStaroTumbrl());
		}
		else if (imeObjekta == "DefaultDugme")
		{
			PustiZvuk(0);
			Resources.UnloadUnusedAssets();
			StartCoroutine(ShareSlikeStaroDefault());
		}
	}
	
	IEnumerator ShareSlikeStaroTumbrl()
	{
		// Tumblr and Instagram build the path before the 0.5 s wait; Twitter, Face and Default
		// build it after, reading trenutnoPrikazan at that later time.
		string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingLadyDog/Photo0" + trenutnoPrikazan.ToString() + ".png";
		putanjaZaSerovanje = putanjaPrikazane;

		yield return new WaitForSeconds(0.5f);
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").SendMessage("TumbrlShareSlike", putanjaZaSerovanje);
		}
	}
	
	IEnumerator ShareSlikeStaroInstagram()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingLadyDog/Photo0" + trenutnoPrikazan.ToString() + ".png";
		string putanja = Application.persistentDataPath + "/MyTalkingLadyDog/Photo0" + trenutnoPrikazan.ToString() + ".igo";
		// The .igo copy is made only once per index and an existing one is kept, while the PNG
		// path is what gets sent.
		if (!File.Exists(putanja))
		{
			File.Copy(putanjaPrikazane, putanja);
		}
		putanjaZaSerovanje = putanjaPrikazane;

		yield return new WaitForSeconds(0.5f);
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").SendMessage("InstagramShareSlike", putanjaZaSerovanje);
		}
	}
	
	IEnumerator ShareSlikeStaroTwitter()
	{
		// A move made during this half second changes which photo is shared, since the path is
		// built after the wait.
		yield return new WaitForSeconds(0.5f);
		string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingLadyDog/Photo0" + trenutnoPrikazan.ToString() + ".png";
		putanjaZaSerovanje = putanjaPrikazane;

		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").SendMessage("TwitterShareSlike", putanjaZaSerovanje);
		}
	}
	
	IEnumerator ShareSlikeStaroFace()
	{
		yield return new WaitForSeconds(0.5f);
		string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingLadyDog/Photo0" + trenutnoPrikazan.ToString() + ".png";
		putanjaZaSerovanje = putanjaPrikazane;

		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").SendMessage("FaceShareSlike", putanjaZaSerovanje);
		}
	}
	
	IEnumerator ShareSlikeStaroDefault()
	{
		yield return new WaitForSeconds(0.5f);
		string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingLadyDog/Photo0" + trenutnoPrikazan.ToString() + ".png";
		putanjaZaSerovanje = putanjaPrikazane;

		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").SendMessage("DefaultShareSlike", putanjaZaSerovanje);
		}
	}

	private string pom = string.Empty;
	
	void AnimacijaDugmeta(string arg, int on)
	{
		
		if (on == 0)
		{
			// pom stores the pressed name for the release call.
			pom = arg;
			if(GameObject.Find (pom)!=null && GameObject.Find (pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find (pom)!=null && GameObject.Find (pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}

	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// Returns the first hit's name within 30 units, after a 4.71 z offset, or an empty string.
		Ray raydd = HudCamera.ScreenPointToRay(tach+Vector3.forward * 4.71f);
		if (Physics.Raycast(raydd, out hit, 30.0f))
		{
			return (hit.transform.name);
		}
		return string.Empty;
	}


}
