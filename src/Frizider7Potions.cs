/*
 * Runs a potion shelf screen. Tapping one of four potion objects checks the coin balance against
 * that potion's price. If the balance is enough, a falling copy spawns under a shared holder, that
 * potion's count goes up and a logging message is sent. If not, the not-enough-coins dialog opens.
 * Taps are raycast from the HUD camera on press and on release, and a click fires only when both
 * hit the same object name. Counts are loaded on enable and saved on disable, and Escape and the
 * close button share one ordered chain of exits.
 */
using UnityEngine;

public class Frizider7Potions : MonoBehaviour
{

    public KontrolaProtokaKrozEkrane kontrolaSvihEkrana;
	
    public Transform holderZaKupljenuHranu;	
	public Camera HudCamera;
    private string rez2dKamera;
	
	/// <summary>
	/// Indexed like the prices: entry i is the spawn point for potion i, and hraneKojePadaju[i] is
	/// the prefab spawned there.
	/// </summary>
	public Transform[] hraneZaPozicije;
    public GameObject[] hraneKojePadaju; 
	
	/// <summary>
	/// Static, so other classes can read it; it is set here whenever this screen hands off to the
	/// coin shop or the not-enough-coins dialog, and nothing in this class clears it.
	/// </summary>
	public static bool shopIzFrizidera=false;
	/// <summary>
	/// Price per potion index 0–3; for example, tapping Hrana3 asks CoinsKontroler for 3000 coins.
	/// </summary>
	private	int[] ceneHranePotions = new int[] { 100, 200, 100, 3000 };
    /// <summary>
    /// Bought count per potion, in the same index order as the prices; OnEnable replaces it with
    /// the stored array.
    /// </summary>
    private int[] kolicinaNamirnicaPotions =  new int [4];
    
    public CoinsKontroler KontrolerNovcica;	
	
	public KontrolaZvuka kojiZvuk;
	public GameObject notCoinsDijalog;
	
    public TextMesh[] ceneProizvoda;
    public TextMesh[] ceneProizvodaIza;
	
	private Transform prosli;
    private int pomCount;

    // Use this for initialization
    void Start()
    {
    }
    void OnEnable()
    {
        // Reads the array that OnDisable writes under the same key, with 0 as the default and a
        // length of 4 to match the price table.
        kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
    }
    void OnDisable()
    {
        PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
    }
	
	
	void KupioHranu(int kojaHrana)
	{
		// The count rises before the logging switch, so it is recorded even when no Komunikacija
		// object exists to receive the message.
		kolicinaNamirnicaPotions[kojaHrana] += 1;
		switch(kojaHrana)
		{
		case 0:
            // Each case looks up Komunikacija and sends it a different event name; the message is
            // skipped when no such object is active.
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Kupio EnergyPotion");
            }
			
		break;
		case 1:
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Kupio HungryPotion");
            }
		break;
		case 2:
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Kupio HealthPotion");
            }
		break;
		case 3:
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Kupio SizePotion");
            }
		break;
		default:
		Debug.Log("Greska ");
		break;
		}
	}
	void Update()
    {
		// If Komunikacija.Chartboost is set, SkloniChartboost is sent first. Otherwise a pending
		// mini-games return wins, then the bedroom flag, then a plain return to the previous room.
		// Each flag is cleared before switching so it can't redirect a later exit. While
		// notCoinsDijalog is active, no screen change happens.
		if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {				
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
			else if (ToTiredDijalog.upaliMiniGames && !notCoinsDijalog.activeInHierarchy)
            {
                Debug.Log("upaliminiigre");
                ToTiredDijalog.upaliMiniGames = false;
                kontrolaSvihEkrana.UpaliMiniGames();
            }
            else if (SpavacaSoba.FriziderIzSpavaceSobe && !notCoinsDijalog.activeInHierarchy)
            {
                SpavacaSoba.FriziderIzSpavaceSobe = false;
                kontrolaSvihEkrana.UpaliPrethodnuSobu();
            }
            else if (!notCoinsDijalog.activeInHierarchy)
            {
                Debug.Log("upaliprethodnuigru");
                kontrolaSvihEkrana.UpaliPrethodnuSobu();
            }
		}
		
		//						 2D 	 FUNCKCIONALNOST
		if (Input.GetMouseButtonDown(0))
        {
            // A press stores the hit name and presses that button's animation. The release fires
            // the click only if it hits the same name, and always releases the animation stored at
            // press time.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rezup = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rezup)
            {
                KlikNa2DObjekat(rezup);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }
    private void KlikNa2DObjekat(string imeObjekta)
    {
        Debug.Log("klik na " + imeObjekta);

        if (imeObjekta == "xDugme")
        {
            if (Komunikacija.Chartboost)
            {                
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
			else if (ToTiredDijalog.upaliMiniGames && !notCoinsDijalog.activeInHierarchy)
            {
                Debug.Log("upaliminiigre");
                ToTiredDijalog.upaliMiniGames = false;
                kontrolaSvihEkrana.UpaliMiniGames();
            }
            else if (SpavacaSoba.FriziderIzSpavaceSobe && !notCoinsDijalog.activeInHierarchy)
            {
                SpavacaSoba.FriziderIzSpavaceSobe = false;
                kontrolaSvihEkrana.UpaliPrethodnuSobu();
            }
            else if (!notCoinsDijalog.activeInHierarchy)
            {
                Debug.Log("upaliprethodnuigru");
                kontrolaSvihEkrana.UpaliPrethodnuSobu();
            }
        }
        else if (imeObjekta.Contains("Hrana"))
        {
            // Names are expected as "Hrana" plus a digit: "Hrana2" gives Substring(5) = "2", index
            // 2, price 100. A non-numeric suffix makes int.Parse throw.
            int kojaHrana = int.Parse(imeObjekta.Substring(5));
            KupiHranu(kojaHrana);
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            kojiZvuk.PustiZvuk(0);
            // Marks that the coin shop was opened from here before the screen switch.
            shopIzFrizidera = true;
            kontrolaSvihEkrana.UpaliShopZaCoins();
        }
    }
		
	void KupiHranu(int kojaHrana)
	{		
		// Only asks CoinsKontroler whether the balance covers the price; whether coins are taken
		// depends on that method.
		if (KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(ceneHranePotions[kojaHrana]))
        {
            // Stops the current sound so purchase sound 16 plays on its own.
            kojiZvuk.ZaustaviZvuk();
            kojiZvuk.PustiZvuk(16);
            // The item is spawned before KupioHranu raises the count and logs.
            InstancirajHranu(kojaHrana);
             KupioHranu(kojaHrana);
        }
        else
        {
            kojiZvuk.PustiZvuk(57);
            Debug.Log("prikazi not enought coins");
            shopIzFrizidera = true;
            kontrolaSvihEkrana.UpaliNotEnoughCoinsDijalog();
        }
	}
	void InstancirajHranu(int kojaHrana)
	{        
		// The spawned copy starts at the world position of the matching marker transform.
		GameObject hrana = Instantiate(hraneKojePadaju[kojaHrana] , hraneZaPozicije[kojaHrana].position, Quaternion.identity) as GameObject;			
		hrana.transform.parent = holderZaKupljenuHranu;
		// As first sibling the new item gets child index 0, which HolderKorpa.DodataHrana turns
		// into z = 0, in front of older items.
		hrana.transform.SetAsFirstSibling();
		prosli= hrana.transform;
		Debug.Log("bacena");
		// Sent after parenting so the holder's DodataHrana already sees the new child when it caps
		// and re-stacks the list.
		holderZaKupljenuHranu.SendMessage("DodataHrana");
	}

    string pom = string.Empty;
    /// <summary>
    /// on == 0 remembers arg in pom and sets the button's pressed flag; any other value clears the
    /// flag on the remembered object, ignoring arg.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }

    }
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Casts up to 30 units from the HUD camera; returns the hit object's name, or an empty
        // string on a miss, which matches no button.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }


}
