/*
 * Runs a touch piano screen. Update raycasts each touch against a HUD camera, plays notes on
 * objects named NotaN, handles the close, coins and screenshot buttons, and lights every key that
 * some finger holds. Per-finger state lives in three ten-slot arrays indexed by fingerId. Avatar
 * animators stay in playback mode while the screen is open and are released for 0.461 s after each
 * note.
 */
using UnityEngine;
using System.Collections;

public class SviranjeSoba : MonoBehaviour {

	public Gradient gradientPar;
	public ParticleSystem parLevo, parDesno;
	
	public Transform HolderPiano;
	public GameObject[] NoteNeaktivne;
	public GameObject[] NoteAktivne;

	
	public Camera HudCamera;
	public Animator AvatarAnim;
	public Animator AvatarAnimMali;	
	
	public AudioSource[]Note;
	/// <summary>
	/// pomNote[fingerId] is the 1-based note that finger holds, or -1; pomTouches[i] is the
	/// fingerId of the i-th touch, or -2; pomZaPrepisivanje marks fingerIds seen this frame with
	/// 11. All three assume fingerIds 0 to 9.
	/// </summary>
	private int[] pomNote;
	private int[] pomTouches;
	private float duzineNota;
	private int[] pomZaPrepisivanje;
	public KontrolaAnimacija animacije;	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	
	public ScreenShotKontroler slikaj;
	
	private string rez = string.Empty;
	/// <summary>
	/// Name of the last button pressed through AnimacijaDugmeta(..., 0); the release call uses it
	/// and ignores its own argument.
	/// </summary>
	private string pom = string.Empty;
	
	void OnEnable()
	{
		animacije.ZaustaviCekanje(1);
		animacije.UgasiSlushanje();
		AvatarAnim.SetInteger("BrojAnimacije",50);
		AvatarAnimMali.SetInteger("BrojAnimacije",50);
		StartCoroutine("UgasiAnimator");
	}
	
	IEnumerator UgasiAnimator()
	{
		yield return new WaitForSeconds(0.1f);
		AvatarAnim.StartPlayback();
		AvatarAnimMali.StartPlayback();
	}
	
	void OnDisable()
	{
		StopCoroutine ("UgasiAnimator");
		AvatarAnim.StopPlayback();
		AvatarAnimMali.StopPlayback();
		animacije.PustiIdle("klavirSoba");
	}
	
	// Use this for initialization
	void Start () 
	{
		PodesiScale();
	
		pomNote = new int[10];
		pomTouches = new int[10];
		pomZaPrepisivanje = new int[10];
		for(int i=0;i<10;i++)
		{
			pomNote[i] = -1;
			pomTouches[i] = -2;
			pomZaPrepisivanje[i] = -3;
		}
	}
	
	void PodesiScale()
	{
		float width = Screen.width;
		float height = Screen.height;
		
		float aspectRatio = width/height;
		// 0.5625 is 9:16. A 1080x1920 screen gives scale 1, and a 1536x2048 screen gives
		// 0.75/0.5625 ≈ 1.33.
		float targetRatio = 0.5625f;
		float dodatiScale = (aspectRatio/targetRatio);
		HolderPiano.localScale = new Vector3(dodatiScale,dodatiScale,1);
	}
	
	public void PustiNotu(int nota) 
	{
		// Notes are 1-based, so note 1 plays Note[0]; stopping first restarts a clip that is still
		// sounding.
		Note[nota - 1].Stop();	
		Note[nota - 1].Play();
		
		// Restarting CekajAnim keeps the animators live until 0.461 s after the last of several
		// quick notes.
		StopCoroutine("CekajAnim");
		
		StartCoroutine("CekajAnim");
		
		parLevo.startColor = gradientPar.Evaluate(Random.Range(0.0f,1.0f));
		parDesno.startColor = gradientPar.Evaluate(Random.Range(0.0f,1.0f));

		parLevo.Emit(1);
		parDesno.Emit(1);
	}
	
	IEnumerator CekajAnim()
	{
		AvatarAnim.StopPlayback();
		AvatarAnimMali.StopPlayback();
		yield return new WaitForSeconds(0.461f);
		AvatarAnim.StartPlayback();
		AvatarAnimMali.StartPlayback();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// While Chartboost is flagged, Escape asks the Komunikacija object to close it instead
			// of leaving the room.
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");	
				}
			}
			else
			{
				kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
			}
		}
		for(int i=0; i < Input.touchCount; i++)
        {
			Touch tochcic = Input.GetTouch(i);					
			int fingerID = tochcic.fingerId;
			pomTouches[i] = fingerID;
			
            if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				rez = RaycastFunct(Input.GetTouch(i).position);		
				if(rez.Contains("Nota"))
				{
					// Substring(4) takes what follows the four-letter Nota prefix, so a hit on
					// Nota7 plays note 7.
					int tNota = int.Parse(rez.Substring(4));
					pomNote[fingerID] = tNota;
					PustiNotu(tNota);
				}
				else if(rez == "CloseSviranjeDuggme")
				{
					AnimacijaDugmeta(rez, 0);
					kojiZvuk.PustiZvuk(0);
					Debug.Log("klik na close");
					kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
				}
				else if(rez == "CoinsHolderDugme")
				{
					AnimacijaDugmeta(rez, 0);
					kojiZvuk.PustiZvuk(0);
					kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
				}
				else if(rez == "ScreenshotDugme")
				{
					AnimacijaDugmeta(rez, 0);
					kojiZvuk.PustiZvuk(58);
					slikaj.Slikaj();
				}
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Moved)
			{
				rez = RaycastFunct(Input.GetTouch(i).position);	
				if(rez.Contains("Nota"))
				{
					int tNota = int.Parse(rez.Substring(4));
					// A sliding finger retriggers only when it reaches a different key, not on
					// every move over the same key.
					if(pomNote[fingerID] != tNota)
					{
						pomNote[fingerID] = tNota;
						PustiNotu(tNota);
					}
				}
				// Both Moved and Ended release the last pressed button, whatever rez now holds.
				AnimacijaDugmeta(rez, 1);
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				AnimacijaDugmeta(rez, 1);
			}
        }
		if(Input.touchCount == 0)
		{
			for(int i=0;i<10;i++)
			{
				pomNote[i] = -1;
				pomTouches[i] = -2;
				pomZaPrepisivanje[i] = -3;
			}
		}
		
		// A key shows its active object when any finger's pomNote equals its 1-based number, and
		// its inactive object otherwise.
		for(int i=1;i<NoteAktivne.Length + 1;i++)
		{
			bool pom = false;
			for(int j=0;j<10;j++)
			{
				if(pomNote[j] == i)
				{
					pom=true;
				}
			}
			if(pom)
			{
			NoteAktivne[i-1].SetActive(true);
			NoteNeaktivne[i-1].SetActive(false);
			}
			else
			{
				NoteAktivne[i-1].SetActive(false);
			NoteNeaktivne[i-1].SetActive(true);
			}
		}
		
		// Rebuilds the set of present fingers: slots past touchCount are reset, each live fingerId
		// is marked 11, and any unmarked fingerId loses its note, so a lifted finger's key goes
		// dark on the next frame.
		for(int i=Input.touchCount;i<10;i++)
		{
			pomTouches[i] = -2;
		}
		for(int i=0;i<10;i++)
		{
			pomZaPrepisivanje[i] = -3;
		}
		for(int i=0;i<Input.touchCount;i++)
		{
			pomZaPrepisivanje[pomTouches[i]] = 11;
		}
		for(int i=0;i<10;i++)
		{
			if(pomZaPrepisivanje[i] < 0)
			{
				pomNote[i] = -1;
			}
		}
		
		if(Input.GetKeyUp(KeyCode.A))
		{
			PustiNotu(2);
		}
		if(Input.GetKey(KeyCode.Q))
		{
			AnimacijaDugmeta(rez, 0);
			slikaj.Slikaj();
		}
	}
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hitInfo;
		// Returns the name of the nearest object hit within 30 units along the HUD camera ray, or
		// an empty string when nothing is hit.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hitInfo, 30f))
        {
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}	
		}
		else
		{
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}			
		}
	}
}
