/*
 * Runs the dialog offered when energy is low, showing the stored potion count and letting the
 * player drink one or go to the fridge. The count lives in a four-element int array loaded from
 * PlayerPrefsX on enable and written back on disable, so changes made while open persist only
 * through OnDisable. Drinking spends slot 0 and restores energy through energije. It then follows
 * the static routing flags set by the caller to a mini game or the music room before closing.
 */
using UnityEngine;

public class ToTiredDijalog : MonoBehaviour {
	public KontrolaDijaloga kontrolaDijaloga;
	public Camera HudCamera;
	private string rez2dKamera;
	public TextMesh brojPotionaText;
	/// <summary>
	/// Only index 0 is read or changed here; the other three slots are loaded and saved back
	/// unchanged.
	/// </summary>
	private int[] kolicinaNamirnicaPotions=new int[4];
	/// <summary>
	/// The caller sets these before opening. zaMiniGames with brojIgrice, or muzickaKonzola,
	/// decides where a drunk potion leads. Each exit path clears them so the next opening starts
	/// fresh; upaliMiniGames stays set only on the way to the fridge, which clears it.
	/// </summary>
	public static bool zaMiniGames=false;
	public static int brojIgrice;
	public static bool izHowToPlay;
	public KontrolaZvuka kojiZvuk;
	public KontrolaEnergija energije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public static bool upaliMiniGames;
		
	public GameObject zvezdice;

	public static bool muzickaKonzola;

	public GameObject efekatPotionSleep;

	private string pom = string.Empty;

	void Start () {

	}

	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog=true;
		//obnova kolicine
		kolicinaNamirnicaPotions=PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);
		brojPotionaText.text=kolicinaNamirnicaPotions[0]+"";
	}
	
	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog=false;
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions",kolicinaNamirnicaPotions);
		// Because muzickaKonzola is reset on every close, a later opening routes to the music room
		// only if the caller sets it again.
		muzickaKonzola=false;
	}
	
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
				
			}
			else
			{
				zaMiniGames=false;
				upaliMiniGames=false;
				kontrolaDijaloga.UgasiDijaloge();
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);//anim
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKameraIzlaz=RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera==rez2dKameraIzlaz)
			{
				KlikNa2DObjekat(rez2dKameraIzlaz);	
			}
			AnimacijaDugmeta(rez2dKamera,1);//anim
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta) {
		if(imeObjekta=="xDugmeToTired")
		{
			zaMiniGames=false;
			upaliMiniGames=false;
			kojiZvuk.PustiZvuk(0);
			kontrolaDijaloga.UgasiDijaloge();
		}
		else if(imeObjekta=="PotionDugme")
		{
			Debug.Log("popij potion");
			//ako ih ima jede svoju namirnicu i vraca energiju
			if(kolicinaNamirnicaPotions[0]>0)
			{
				//vizualizacija
				efekatPotionSleep.SetActive(true);

				//flury
				if(GameObject.Find("brojacAchivement")!=null)
				{
					GameObject.Find("brojacAchivement").SendMessage("PopioEnergyPotion");
				}
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","PopioPotionEnergyIzDijaloga");
				}
				
				kojiZvuk.PustiZvuk(59);
				Debug.Log("popij");
				kolicinaNamirnicaPotions[0]-=1;
				upaliMiniGames=false;
				energije.PopioPotionEnergijaSpavanje();
				//ako je mini games, otvori te minigames
				if(zaMiniGames)
				{
					zaMiniGames=false;
					if(GameObject.Find("4MiniGamesEkran")!=null)
						GameObject.Find("4MiniGamesEkran").SendMessage("UpaliIzTooTired", brojIgrice);
				}
				else if(muzickaKonzola)
				{
					muzickaKonzola=false;
					kontrolaProtoka.UpaliSlushanjeMuzikeSobu();
				}
				kontrolaDijaloga.UgasiDijaloge();
			}
			//ako ih nema, nosi ga u frizider
			else
			{
				kojiZvuk.PustiZvuk(0);
				zaMiniGames=false;
				kontrolaProtoka.UpaliFrizider();
				
				kontrolaDijaloga.UgasiDijaloge();
			}
		}
	}
	
	void AnimacijaDugmeta(string arg,int on)
	{
		if(on==0)
		{
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			} 
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
	
}
