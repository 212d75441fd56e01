/*
 * Runs a tap-to-fly round. The first tap or the A key launches the Ptica body, later taps push it
 * upward, and each point from PovecajBroj can move the next of ten poles 35 units ahead. Impact
 * calls KrajIgre, which either offers one revive through revievEkran or finishes the round;
 * PoginuoSigurno finishes it directly. Finishing saves a new high score, adds the score to the
 * saved coin total and shows KrajEkran. One second later it halts the bird and both background
 * animators. Pause can come from Escape, the pause button or the app being paused.
 */
using UnityEngine;
using System.Collections;

public class Kontrola : MonoBehaviour
{
	public AudioSource KlikZvuk;
	public AudioSource GameOverZvuk;
	public AudioSource BonusZvuk;
	public AudioSource dugme;
	public Transform KameraSve;
	public Animator Pozadina;
	public Animator Pozadina2;
	public GameObject MajmunSlika;
	/// <summary>
	/// Set when the round ends; after that, taps no longer flap.
	/// </summary>
	private bool Umro;
	public Collider MajmunCol;
	public GameObject KrajEkran;
	public GameObject[] Bandere;
	public GameObject[] Bombone;
	/// <summary>
	/// False until a tap launches the bird; the revive offer resets it so the next tap relaunches.
	/// </summary>
	private bool PoceoIgru;
	public GameObject Ptica;
	/// <summary>
	/// Points this round, which are also the coins added when the round ends.
	/// </summary>
	private int Predjeni;
	public TextMesh Broj;
	public TextMesh Broj2;
	/// <summary>
	/// Index of the pole PomeriBanderu moves next; it wraps from 9 back to 0.
	/// </summary>
	private int KojaBandera;
	private int High;
	public TextMesh ScoreText;
	public TextMesh HighScoreText;
	public GameObject PauzaMeni;

	public GameObject HUD;
	/// <summary>
	/// Guards the end sequence so the score and coins are applied once.
	/// </summary>
	private bool Kraj;
	public GameObject Objashnjenje;
	private float MaxSpeed = 6f;
    public TextMesh coinsWon;
	
	private Komunikacija kom;
	public GameObject revievEkran;
	private string rez = string.Empty;
	/// <summary>
	/// Points since the last revive. Poles move only once both this and Predjeni exceed 3.
	/// </summary>
	private int brojOdOzivljavanje = 0;
	/// <summary>
	/// Name under the last press, kept so the release can be matched against it.
	/// </summary>
	private string pom = string.Empty;
	
	void Start()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame");
		}
		// Gravity is scene-wide, about double the default 9.81 downward, and stays until changed.
		Physics.gravity = new Vector3(0, -20,0);
		if(PlayerPrefs.HasKey("HighScoreFlappy"))
		{
			High = PlayerPrefs.GetInt("HighScoreFlappy");
		}
		else
		{
			High = 0;
		}
		Screen.orientation = ScreenOrientation.Portrait;
		PoredjajBandere();
		
		if(GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
	}
	/// <summary>
	/// The revive screen can appear at most once per round.
	/// </summary>
	private bool jednomUpaliReviev = true;
	/// <summary>
	/// Lets KrajIgre run once; OdgledaoFlappyVideo re-arms it after a revive.
	/// </summary>
	private bool jednomPozoviKrajIgre = true;
	/// <summary>
	/// Ends the round with no revive offer and also closes revievEkran. ReviveEkranFlappy calls it
	/// for the No button and for Escape.
	/// </summary>
	public void PoginuoSigurno()
	{

		if (!Kraj)
		{
            revievEkran.SetActive(false);
			HUD.SetActive(false);
			Kraj = true;
			GameOverZvuk.Play();
			MajmunSlika.SetActive(false);
			Umro = true;
			StopCoroutine("PrvoCekanje");
			StopCoroutine("Cekanje");
			MajmunCol.enabled = false;
			
			// Example: Predjeni 12 over High 9 saves 12, while a tie leaves the saved value
			// unchanged.
			if (Predjeni >High)
			{
				High = Predjeni;
				PlayerPrefs.SetInt("HighScoreFlappy", Predjeni);
			}
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("ScoreZaFlappy", High);
			}
			HighScoreText.text = High.ToString();
			ScoreText.text = Predjeni.ToString();
            coinsWon.text = Predjeni.ToString();


            Debug.Log("dodaj ovde coine: " + Predjeni);

            // Coins accumulate across rounds: a saved 40 plus a score of 12 stores 52. A missing
            // key reads as 0.
            int coins = PlayerPrefs.GetInt("brojKoina");
            int novaVr = coins + Predjeni;
            PlayerPrefs.SetInt("brojKoina", novaVr);
            HUD.SetActive(false);
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice: Kraj igre : Flappy");
			}
			
			KrajEkran.SetActive(true);
			// This wait runs on scaled time, so the freeze comes one second after the end screen.
			StartCoroutine("ZaustaviOstalo");
		}
	}
	
	/// <summary>
	/// Offers the revive screen when Komunikacija reports no purchase and an available video, at
	/// most once per round. Otherwise it runs the same end sequence as PoginuoSigurno.
	/// </summary>
	public void KrajIgre()
	{
		if (jednomPozoviKrajIgre)
        {
            jednomPozoviKrajIgre = false;
			
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame");
            }
			if (!Komunikacija.kupljeno && Komunikacija.imaVideoReklame && jednomUpaliReviev)
			{
				Debug.Log("Palim revivev Ekran");
                jednomUpaliReviev = false;
				
				PoceoIgru = false;
				revievEkran.SetActive(true);
				// Holds the bird still at height 1.5; Pocni makes it dynamic again on the next
				// tap.
				Ptica.GetComponent<Rigidbody>().isKinematic = true;
				Ptica.transform.position = new Vector3(Ptica.transform.position.x, 1.5f, Ptica.transform.position.z);
			}
			else
			{
				Debug.Log("Palim Kraj Ekran");
				
				if (!Kraj)
				{
					Kraj = true;
					GameOverZvuk.Play();
					MajmunSlika.SetActive(false);
					Umro = true;
					StopCoroutine("PrvoCekanje");
					StopCoroutine("Cekanje");
					MajmunCol.enabled = false;
					
					if (Predjeni >High)
					{
						High = Predjeni;
						PlayerPrefs.SetInt("HighScoreFlappy", Predjeni);
					}
					if(GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").SendMessage("ScoreZaFlappy", High);
					}
					HighScoreText.text = High.ToString();
					ScoreText.text = Predjeni.ToString();
                    coinsWon.text = Predjeni.ToString();


                    Debug.Log("dodaj ovde coine: " + Predjeni);

					int coins = PlayerPrefs.GetInt("brojKoina");
					int novaVr = coins + Predjeni;
					PlayerPrefs.SetInt("brojKoina", novaVr);
					HUD.SetActive(false);
					if(GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice: Kraj igre: Flappy");
					}
					
					KrajEkran.SetActive(true);
					StartCoroutine("ZaustaviOstalo");
				}
				
			}
		}
	}
	
	IEnumerator ZaustaviOstalo()
	{
		yield return new WaitForSeconds(1f);
		Ptica.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0, 0f);
		Pozadina.speed = 0;
		Pozadina2.speed = 0;
	}
	
	void PoredjajBandere()
	{
		// Needs at least 10 entries in Bandere. Each pole keeps its x and gets a random height
		// between -0.6 and 3.
		for (int i = 0; i<10;i++)
		{
			Bandere[i].transform.position = new Vector3(Bandere[i].transform.position.x, Random.Range(-0.6f, 3f), 0);
		}
	}
	
	/// <summary>
	/// Example: with Predjeni at 4 or more, the fourth point since a revive moves a pole, while
	/// earlier points only update the counters and text.
	/// </summary>
	public void PovecajBroj()
	{
		Predjeni++;
		brojOdOzivljavanje++;
		BonusZvuk.Play();
		Broj.text = Predjeni.ToString();
		Broj2.text = Predjeni.ToString();
		if (Predjeni > 3 && brojOdOzivljavanje > 3)
		{
			PomeriBanderu();
		}
	}
	
	/// <summary>
	/// Resumes after a watched revive video. It restores the HUD, re-arms KrajIgre and moves up to
	/// four poles, one more than the points since the last revive. Example: 2 points move 3 poles,
	/// and 7 points move 4.
	/// </summary>
	public void OdgledaoFlappyVideo()
	{
      	HUD.SetActive(true);  
		Objashnjenje.SetActive(true);
		jednomPozoviKrajIgre = true;
		revievEkran.SetActive(false);
		for (int i = 0; i < 4 && i < brojOdOzivljavanje + 1; i++)
		{
			PomeriBanderu();
		}
		brojOdOzivljavanje = 0;
	}
	
	void PomeriBanderu()
	{
		// Bandere and Bombone share this index, so Bombone also needs 10 entries; the matching
		// Bombone entry is reactivated.
		Bandere[KojaBandera].transform.position = new Vector3(Bandere[KojaBandera].transform.position.x+35, Random.Range(-0.6f, 3f), 0);
		Bombone[KojaBandera].SetActive(true);
		KojaBandera++;
		if (KojaBandera == 10)
		{
			KojaBandera = 0;
		}
	}
	
	/// <summary>
	/// Opens the pause menu when the app is paused, unless the pause, end or revive screen is
	/// already showing.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			if(!PauzaMeni.activeInHierarchy && !KrajEkran.activeInHierarchy && !revievEkran.activeInHierarchy)
			{
				Time.timeScale = 0;
				HUD.SetActive(false);
				Objashnjenje.SetActive(false);
				PauzaMeni.SetActive(true);
			}
		}
	}
	
	void Update()
	{
		if (Input.GetKeyUp (KeyCode.Escape))
		{
			if(!PauzaMeni.activeInHierarchy && !KrajEkran.activeInHierarchy && !revievEkran.activeInHierarchy)
			{
				if(!Komunikacija.Chartboost)
				{
					// A time scale of 0 also halts physics and WaitForSeconds timers.
					Time.timeScale = 0;
					HUD.SetActive(false);
					Objashnjenje.SetActive(false);
					PauzaMeni.SetActive(true);
				}
				else if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
		}
		
		// Only rising speed is capped; falling speed is not limited.
		if(Ptica.GetComponent<Rigidbody>().velocity.y >MaxSpeed)
		{
			Ptica.GetComponent<Rigidbody>().velocity = new Vector3(Ptica.GetComponent<Rigidbody>().velocity.x, MaxSpeed, 0);
		}
		
		if (Input.GetMouseButtonDown (0))
		{
			string rez2 = RaycastFunct(Input.mousePosition);
			// Taps on the pause button, or while the revive screen is open, never flap.
			if(rez2 != "PauzaDugme" && !revievEkran.activeInHierarchy)
			{
				// A tap while PoceoIgru is false launches the bird; later taps go to NaGore.
				if (!PoceoIgru && !PauzaMeni.activeInHierarchy)
				{
					PoceoIgru = true;
					Pocni();
					KlikZvuk.Play();
				}
				else if(!Umro && !PauzaMeni.activeInHierarchy)
				{
					NaGore();
					KlikZvuk.Play();
				}
			}
			else if(rez2 == "PauzaDugme" )
			{
				AnimacijaDugmeta(rez2, 0);
			}
		}
		else if (Input.GetMouseButtonUp (0))
		{
			string rez2 = RaycastFunct(Input.mousePosition);
			// Pausing needs both the press and the release on PauzaDugme.
			if(pom == rez2 && pom == "PauzaDugme" )
			{
				dugme.Play();
				Time.timeScale = 0;
				HUD.SetActive(false);
				Objashnjenje.SetActive(false);
				PauzaMeni.SetActive(true);
			}
			
			AnimacijaDugmeta(pom, 1);
			
		}
		// The A key launches or flaps without the pause, revive and death checks that taps use.
		if(Input.GetKeyDown(KeyCode.A))
		{
			if (!PoceoIgru)
			{
				PoceoIgru = true;
				Pocni();
			}
			else
			{
				NaGore();
			}
		}
	}
	
	/// <summary>
	/// Makes the bird dynamic, gives it a forward speed of 2 and adds an upward impulse of 7.
	/// </summary>
	void Pocni()
	{
		
		Objashnjenje.SetActive(false);
		Ptica.GetComponent<Rigidbody>().isKinematic = false;
		
		Ptica.GetComponent<Rigidbody>().velocity = new Vector3(2f, 0, 0);
		
		Ptica.GetComponent<Rigidbody>().AddForce(0, 7, 0, ForceMode.Impulse);
	}
	
	
	/// <summary>
	/// Counts a point after 4.75 seconds, then hands off to Cekanje.
	/// </summary>
	IEnumerator PrvoCekanje()
	{
		yield return new WaitForSeconds(4.75f);
		PovecajBroj();
		StartCoroutine("Cekanje");
	}
	
	void PozoviOpet()
	{
		
		StopCoroutine("Cekanje");
		
		StartCoroutine("Cekanje");
		
	}
	/// <summary>
	/// Counts a point every 1.75 seconds. It repeats through PozoviOpet, which stops any running
	/// Cekanje before starting it again.
	/// </summary>
	IEnumerator Cekanje()
	{
		yield return new WaitForSeconds(1.75f);
		
		PovecajBroj();
		
		PozoviOpet();
	}
	
	void NaGore()
	{
		// Taps above height 5.2 add no lift.
		if (Ptica.transform.position.y < 5.2f)
		{
			Ptica.GetComponent<Rigidbody>().AddForce(0, 13, 0, ForceMode.Impulse);
		}
	}
	
	/// <summary>
	/// With on at 0, records arg in pom and sets dugmePritisnuto. Any other value clears the flag
	/// on the remembered pom and ignores arg.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}
	
	string RaycastFunct (Vector3 tach)
	{
		RaycastHit hit;
		
		// Construct a ray from the current mouse coordinates
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward*4.71f);
		// Returns the name of the first collider within 30 units, or empty when nothing is hit.
		if (Physics.Raycast(ray, out hit, 30)) 
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
