/*
 * Tracks the player's level and points, draws a progress bar toward the next level and runs the
 * level-up flow with its screens, coin rewards and a timed special offer. Points come in through
 * PovecajPoene and are saved to PlayerPrefs. Update eases the bar toward the points-to-threshold
 * ratio and calls ProveriPoene once the bar is full. After an optional delay, PovecajLevel raises
 * the level, saves it and picks which screen KontrolaProtokaKrozEkrane shows. The static level is
 * shared state read by PodesiKocku and BrojNovihItema. Another level-up stays blocked until
 * OmoguciPovecanjeLevela is called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using UnityEngine.SocialPlatforms;

public class LevelKontroler : MonoBehaviour {

	public Image slika;

	/// <summary>
	/// Shared through the class, not per instance; Awake replaces this initial value with the saved
	/// level, so the initializer matters only for code that reads it before Awake runs.
	/// </summary>
	public static int level=105;

	/// <summary>
	/// Highest level that has item data and its own point threshold; levels past it use a flat
	/// 1200-point threshold and a fixed coin reward.
	/// </summary>
	public static int maksimalniLevel=101;
	
	public xmlParser xml;
	
	[System.Serializable]
	public class LevelItem{
		
		public string imeItema;
		public int level;
		public int brNovcica;
		[Header("Item1")]
		public Ikonica icon1;
		public int rbTekst1;
		[Header("Item2")]
		public Ikonica icon2;
		public int rbTekst2;
	}
	
	/// <summary>
	/// Entry i is expected to describe level i+1; PodesiLevelUpInfoEkrane checks that match before
	/// using an entry.
	/// </summary>
	public LevelItem[] nizItema;
	
	/// <summary>
	/// Declaration order is the icon index: Skin is 0 and ProzorKuhinja is 21, and those numbers
	/// select the GameObject in each Ikonice array.
	/// </summary>
	public enum Ikonica{
		Skin,
		Outfit,
		Oci,
		Naocare,
		Kape,
		DnevnaPozadina,
		Tepih,
		Pod,
		IgrackeKonzole,
		MuzickeKonzole,
		KuhinjaSet,
		Frizider,
		Sto,
		KupatiloSet,
		Ogledalo,
		Lavabo,
		Solja,
		SpavacaSet,
		Lampa,
		Krevet,
		Prozor,
		ProzorKuhinja
	}
	
	public GameObject[] IkoniceLevelUp1;
	public GameObject[] IkoniceLevelUp2;
	public GameObject[] IkoniceInfo1;
	public GameObject[] IkoniceInfo2;
	public GameObject[] IkoniceLevelUpRaste1;
	public GameObject[] IkoniceLevelUpRaste2;
	
	/// <summary>
	/// Refreshes the screen texts for the current level without paying coins, so it can be called
	/// again after the text source changes.
	/// </summary>
	public void PodesiJezikLevelUpInfoEkrana(){
		if(level <= maksimalniLevel){
			PodesiLevelUpInfoEkrane(level,false);
		}
	}

	public TextMesh LevelUpEkranRasteTekst1;
	public TextMesh LevelUpEkranRasteTekst2;
	public TextMesh NovacTekstRaste;
	public TextMesh NovacTekstRasteSenka;

	public TextMesh LevelNumberLevelUpRasteDesnoTxt;
	
	public TextMesh LevelUpEkranTekst1;
	public TextMesh LevelUpEkranTekst2;
	public TextMesh NovacTekst;
	public TextMesh NovacTekstSenka;

	public TextMesh LevelNumberLevelUpDesnoTxt;
	public TextMesh LevelNumberGlavaScenaTXT;
	public GameObject kuhinjaSoba;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	/// <summary>
	/// Points earned toward the next level; reset to 0 on each level-up and saved under
	/// "TrenutniPoeni".
	/// </summary>
	private int Poeni;

	/// <summary>
	/// Target bar fraction, Poeni divided by the current threshold.
	/// </summary>
	private float pomlevel;
	
	public Material LevelCuttOfMatZeleno;
	public Material LevelCuttOfMatPlavo;
	
	/// <summary>
	/// Displayed bar fraction, which trails pomlevel through the lerp in Update.
	/// </summary>
	private float OdnosTemp;
	
	private float OdnosTempZeleno;
	
	private bool zaTestiranje;
	
	public TextMesh trenutniNivoInfoEkran;
	public TextMesh trenutniNivoInfoEkranIza;
	public TextMesh sledeciNivoInfoEkran;
	public TextMesh sledeciNivoInfoEkranIza;

	public TextMesh InfoEkranTekst1;
	public TextMesh InfoEkranTekst2;

	public TextMesh LevelUpNumberPosleNekogNiovaTXT;
	private Komunikacija kom;

	public PozicijePandePoSobama pozicijePoSobama;

	/// <summary>
	/// Points needed to leave each level, read at index level-1; for example level 3 needs
	/// MaxPoeniLevel[2] = 60.
	/// </summary>
	private float[] MaxPoeniLevel={
		20,40,60,80,100,
		120,150,150,160,160,
		160,160,160,200,200,
		200,200,200,220,250,
		250,250,250,300,300,
		300,300,300,300,300,300,300,
		350,350,350,400,400,
		400,400,420,420,420,
		450,450,450,450,450,
		450,500,500,500,500,
		500,550,600,600,600,
		700,750,750,750,800,
		800,800,800,800,800,
		800,850,850,850,900,
		900,900,900,900,900,
		900,950,950,950,950,
		1000,1000,1000,1000,1000,
		1000,1050,1050,1050,1050,
		1100,1100,1100,1100,1150,
		1150,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200,1200,1200,
		1200,1200,1200
	};
	public Animator levelAnim;
	/// <summary>
	/// Level whose screens are previewed by the Plus/Minus steppers, kept separate from the real
	/// level.
	/// </summary>
	private int _pomlevel=1;
	/// <summary>
	/// Gate that stops a second level-up and blocks new points until OmoguciPovecanjeLevela opens
	/// it again.
	/// </summary>
	private bool dozvoljenoPovecanjeLevela=true;
		
	void Start () {
		// Until Start sets this, OnApplicationPause ignores resume events.
		pauza=true;
		Debug.Log("void Start Level kontroler "+Poeni);
	}
	
	private void OnDisable(){
		StopCoroutine("PustiAnimacijuRaste");
	}

	/// <summary>
	/// Loads the saved level and points before the first frame, so the texts and the bar are right
	/// on the first render.
	/// </summary>
	private void Awake(){
		Debug.Log("void Awake Level kontroler");
		if(GameObject.Find("Komunikacija")!=null)
			kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		dozvoljenoPovecanjeLevela=true;
		// A missing key gives level 1, and a missing points key gives 10 points.
		level=PlayerPrefs.GetInt("TrenutniLevel",1);
		if(level<=maksimalniLevel){
			PodesiLevelUpInfoEkrane(level,false);
		}
		LevelNumberGlavaScenaTXT.text=level.ToString();
		LevelUpNumberPosleNekogNiovaTXT.text=level.ToString();
		
		trenutniNivoInfoEkran.text=level.ToString();
		trenutniNivoInfoEkranIza.text=level.ToString();
		sledeciNivoInfoEkran.text=(level+1).ToString();
		sledeciNivoInfoEkranIza.text=(level+1).ToString();
		
		Poeni=PlayerPrefs.GetInt("TrenutniPoeni",10);
		PodesiKocku(false);
		if(level<=maksimalniLevel){
			// Float division because the array holds floats: 10 points at level 1 gives 10/20 =
			// 0.5.
			pomlevel=Poeni/MaxPoeniLevel[level-1];
		}
		else{
			pomlevel=Poeni/1200.0f;
		}
		pomlevel=Mathf.Clamp(pomlevel,0,1);
		OdnosTemp=pomlevel;
		// The bar is set straight to the saved fraction, with no lerp, so it does not fill visibly
		// on load.
		slika.fillAmount=OdnosTemp;
	}

	/// <summary>
	/// While the gate is closed the added points are dropped, but the current value is still
	/// written and saved.
	/// </summary>
	public void PovecajPoene(int broj){
		if(dozvoljenoPovecanjeLevela)
			Poeni+=broj;
		PlayerPrefs.SetInt("TrenutniPoeni",Poeni);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Runs at most once per opening of the gate: it closes the gate first, and repeated calls from
	/// Update then do nothing.
	/// </summary>
	private void ProveriPoene(){
		if(dozvoljenoPovecanjeLevela){
			dozvoljenoPovecanjeLevela=false;
			float Timme=0;
			// With the kitchen room active, the level-up waits 1.5 seconds before running;
			// otherwise it runs at once.
			if(kuhinjaSoba.activeInHierarchy)
				Timme=1.5f;
			else
				Timme=0.0f;
			if(level<=maksimalniLevel){
				// The threshold check repeats the one behind the full bar, so a level-up starts
				// only when Poeni really reaches the amount.
				if(Poeni>=MaxPoeniLevel[level-1]){
					StartCoroutine("PovecaLevelZa",Timme);
				}
			}
			else{
				if(Poeni>=1200){
					StartCoroutine("PovecaLevelZa",Timme);
				}
			}
			// The bar empties here even when no level-up was started.
			slika.fillAmount=0;
		}

	}

	/// <summary>
	/// Started by its string name so the delay can be passed as the argument. The bar values are
	/// cleared before PovecajLevel so Update starts the new level from empty.
	/// </summary>
	IEnumerator PovecaLevelZa(float timme){
		yield return new WaitForSeconds(timme);
		pomlevel=0;
			OdnosTemp=0;
		OdnosTempZeleno=0;
			slika.fillAmount=0;
		PovecajLevel();
	}

	/// <summary>
	/// Reopens the gate that ProveriPoene closes; until then no points are counted and no further
	/// level-up can start.
	/// </summary>
	public void OmoguciPovecanjeLevela(){
		dozvoljenoPovecanjeLevela=true;
	}

	/// <summary>
	/// Poeni becomes 0, in memory and saved, so a reload after a level-up starts the bar empty too.
	/// </summary>
	public void PovecajLevel(){
		Poeni=0;
		level++;
		if(GameObject.Find("Komunikacija")!=null){
			// Sends the level event to the communication object for every level below 71 and for a
			// few round levels after that.
			if(level <71 || level==100 || level==150 ||  level==200 || level==250 || level==300 ){
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Dosao Na Nivo "+level.ToString());
			}
		}
		LevelNumberGlavaScenaTXT.text=level.ToString();
		LevelNumberLevelUpDesnoTxt.text=level.ToString();
		LevelNumberLevelUpRasteDesnoTxt.text=level.ToString();
		LevelUpNumberPosleNekogNiovaTXT.text=level.ToString();
		
		trenutniNivoInfoEkran.text=level.ToString();
		trenutniNivoInfoEkranIza.text=level.ToString();
		sledeciNivoInfoEkran.text=(level+1).ToString();
		sledeciNivoInfoEkranIza.text=(level+1).ToString();

		PlayerPrefs.SetInt("TrenutniLevel",level);
		PlayerPrefs.SetInt("TrenutniPoeni",Poeni);
		pomlevel=0;
		OdnosTemp=0;
		OdnosTempZeleno=0;

		// GetInt with no default returns 0 when the key is missing, so the five-level cycle then
		// counts from level 0.
		int _pomSmanjenaZecicaNaLevel=PlayerPrefs.GetInt("prethodnoSmanjenaZecicaNaLevel");

		Debug.Log("prethodnoSmanjenaZecicaNaLevel "+_pomSmanjenaZecicaNaLevel+"      level "+level);
		// Grows the room every fifth level after the stored base while the size is under 5. With
		// base 0, level 6 gives (6-0)%5 == 1 and 6 > 1, so it grows; level 1 is excluded by the >
		// 1 test.
		if((level-_pomSmanjenaZecicaNaLevel)%5==1 && (level-_pomSmanjenaZecicaNaLevel)>1 && pozicijePoSobama.trenutnaVelicina<5){
			pozicijePoSobama.PovecajVelicinu();
			kontrolaProtoka.UpaliLevelUpRaste();
			PodesiLevelUpInfoEkrane(level,true);
		}
		else if(level<=maksimalniLevel){
			kontrolaProtoka.UpaliLevelUp();
			PodesiLevelUpInfoEkrane(level,true);
		}
		else{
			// Past the table each level-up pays a flat 420 coins, the same as the capped reward
			// inside the table.
			kontrolaProtoka.UpaliLevelUpNovi();
			CoinsKontroler.brojKoina+=420;
		}

		// Normally the offer starts only on a level divisible by 5, when it is not already running
		// and neither purchase key exists. In the test mode it starts on any level-up that has no
		// purchase.
		if(!testSpecialOffer){
			if(!PlayerPrefs.HasKey("IkadBioSpecialOffer")){
				if(level%5==0 && !PlayerPrefs.HasKey("KupioIgru") && !PlayerPrefs.HasKey("KupioIgruSpecial")){
					PlayerPrefs.SetString("UpaliSpecialOffer","sss");
					ProveriSpecialOffer();
				}
			}
		}
		else{
			if(!PlayerPrefs.HasKey("KupioIgru") && !PlayerPrefs.HasKey("KupioIgruSpecial")){
				PlayerPrefs.SetString("UpaliSpecialOffer","sss");
				ProveriSpecialOffer();
			}
		}

		// Asks another scene object, found by name, to run its AutoSave after the new level is
		// stored.
		if(GameObject.Find("GooglePlay")!=null)
			GameObject.Find("GooglePlay").SendMessage("AutoSave");
	}

	/// <summary>
	/// Fills the level-up screens with the texts, icons and coin reward of kojiLevel, and the info
	/// screen with the next level's items. It adds the coins only when PovecajCoine is true.
	/// </summary>
	private void PodesiLevelUpInfoEkrane(int kojiLevel,bool PovecajCoine){
		// Item data is used only when the table entry's level matches kojiLevel; otherwise the
		// else branch shows just the coins.
		if(kojiLevel<=maksimalniLevel && nizItema[kojiLevel-1].level==kojiLevel){
			// Text indices come in pairs per level: level 1 gives 27 and 28, and the next level's
			// pair starts two higher.
			int pom1A=27+2*(kojiLevel-1);
			int pom1B=27+2*(kojiLevel-1)+1;
			
			int pom2A=27+2*kojiLevel;
			int pom2B=27+2*kojiLevel+1;
			
			// The remap checks run in ascending order of source value, and each target equals a
			// source checked earlier. So a value changes at most once; reordering the blocks would
			// let replacements cascade.
			if(pom1A==29)pom1A=6;
			if(pom1B==29)pom1B=6;
			if(pom2A==29)pom2A=6;
			if(pom2B==29)pom2B=6;
			
			
			if(pom1A==32)pom1A=15;
			if(pom1B==32)pom1B=15;
			if(pom2A==32)pom2A=15;
			if(pom2B==32)pom2B=15;
			
			
			if(pom1A==46)pom1A=32;
			if(pom1B==46)pom1B=32;
			if(pom2A==46)pom2A=32;
			if(pom2B==46)pom2B=32;
			
			
			if(pom1A==54)pom1A=46;
			if(pom1B==54)pom1B=46;
			if(pom2A==54)pom2A=46;
			if(pom2B==54)pom2B=46;
			
			
			
			if(pom1A==72)pom1A=54;
			if(pom1B==72)pom1B=54;
			if(pom2A==72)pom2A=54;
			if(pom2B==72)pom2B=54;
			
			if(pom1A==74)pom1A=72;
			if(pom1B==74)pom1B=72;
			if(pom2A==74)pom2A=72;
			if(pom2B==74)pom2B=72;
			
			if(pom1A==85)pom1A=74;
			if(pom1B==85)pom1B=74;
			if(pom2A==85)pom2A=74;
			if(pom2B==85)pom2B=74;
			
			if(pom1A==95)pom1A=85;
			if(pom1B==95)pom1B=85;
			if(pom2A==95)pom2A=85;
			if(pom2B==95)pom2B=85;
			
			if(pom1A==97)pom1A=95;
			if(pom1B==97)pom1B=95;
			if(pom2A==97)pom2A=95;
			if(pom2B==97)pom2B=95;
			
			if(pom1A==110)pom1A=97;
			if(pom1B==110)pom1B=97;
			if(pom2A==110)pom2A=97;
			if(pom2B==110)pom2B=97;
			
			if(pom1A==116)pom1A=110;
			if(pom1B==116)pom1B=110;
			if(pom2A==116)pom2A=110;
			if(pom2B==116)pom2B=110;
			
			if(pom1A==124)pom1A=116;
			if(pom1B==124)pom1B=116;
			if(pom2A==124)pom2A=116;
			if(pom2B==124)pom2B=116;
			
			if(pom1A==144)pom1A=124;
			if(pom1B==144)pom1B=124;
			if(pom2A==144)pom2A=124;
			if(pom2B==144)pom2B=124;
			
			if(pom1A==156)pom1A=144;
			if(pom1B==156)pom1B=144;
			if(pom2A==156)pom2A=144;
			if(pom2B==156)pom2B=144;
			
			if(pom1A==164)pom1A=156;
			if(pom1B==164)pom1B=156;
			if(pom2A==164)pom2A=156;
			if(pom2B==164)pom2B=156;
			
			if(pom1A==184)pom1A=164;
			if(pom1B==184)pom1B=164;
			if(pom2A==184)pom2A=164;
			if(pom2B==184)pom2B=164;
			
			if(pom1A==194)pom1A=184;
			if(pom1B==194)pom1B=184;
			if(pom2A==194)pom2A=184;
			if(pom2B==194)pom2B=184;
			
			if(pom1A==214)pom1A=194;
			if(pom1B==214)pom1B=194;
			if(pom2A==214)pom2A=194;
			if(pom2B==214)pom2B=194;
			
			LevelUpEkranTekst1.text=xml.VratiMiTekst(pom1A);
			LevelUpEkranTekst2.text=xml.VratiMiTekst(pom1B);
			
			
			LevelUpEkranRasteTekst1.text=xml.VratiMiTekst(pom1A);
			LevelUpEkranRasteTekst2.text=xml.VratiMiTekst(pom1B);
			
			// The last table level has no next level, so the info texts are left as they were.
			if(kojiLevel<maksimalniLevel){
				InfoEkranTekst1.text=xml.VratiMiTekst(pom2A);
				InfoEkranTekst2.text=xml.VratiMiTekst(pom2B);
			}

			int pom3=0;
			
			// Coin reward grows by 5 per level and is capped at 420: level 2 gives 20, level 10
			// gives 60, and the cap is reached at level 82.
			pom3=20+5*(kojiLevel-2);
			if(pom3>420)pom3=420;
			
			NovacTekst.text=pom3.ToString();
			NovacTekstSenka.text=pom3.ToString();
			
			NovacTekstRaste.text=pom3.ToString();
			NovacTekstRasteSenka.text=pom3.ToString();
			
			if(PovecajCoine)
				CoinsKontroler.brojKoina+=pom3;
			
			
			
			
			// Each chain turns the enum value into its numeric position; comparing with 0 matches
			// Skin.
			if(nizItema[kojiLevel-1].icon1==0){
				PodesiIkonicuLevelUpGore(0);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.Outfit){
				PodesiIkonicuLevelUpGore(1);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.Oci){
				PodesiIkonicuLevelUpGore(2);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.Naocare){
				PodesiIkonicuLevelUpGore(3);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.Kape){
				PodesiIkonicuLevelUpGore(4);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.DnevnaPozadina){
				PodesiIkonicuLevelUpGore(5);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.Tepih){
				PodesiIkonicuLevelUpGore(6);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.Pod){
				PodesiIkonicuLevelUpGore(7);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.IgrackeKonzole){
				PodesiIkonicuLevelUpGore(8);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.MuzickeKonzole){
				PodesiIkonicuLevelUpGore(9);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.KuhinjaSet){
				PodesiIkonicuLevelUpGore(10);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.Frizider){
				PodesiIkonicuLevelUpGore(11);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.Sto){
				PodesiIkonicuLevelUpGore(12);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.KupatiloSet){
				PodesiIkonicuLevelUpGore(13);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.Ogledalo){
				PodesiIkonicuLevelUpGore(14);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.Lavabo){
				PodesiIkonicuLevelUpGore(15);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.Solja){
				PodesiIkonicuLevelUpGore(16);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.SpavacaSet){
				PodesiIkonicuLevelUpGore(17);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.Lampa){
				PodesiIkonicuLevelUpGore(18);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.Krevet){
				PodesiIkonicuLevelUpGore(19);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.Prozor){
				PodesiIkonicuLevelUpGore(20);
			}
			else if(nizItema[kojiLevel-1].icon1==Ikonica.ProzorKuhinja){
				PodesiIkonicuLevelUpGore(21);
			}
			
			
			
			
			if(nizItema[kojiLevel-1].icon2==0){
				PodesiIkonicuLevelUpDole(0);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.Outfit){
				PodesiIkonicuLevelUpDole(1);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.Oci){
				PodesiIkonicuLevelUpDole(2);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.Naocare){
				PodesiIkonicuLevelUpDole(3);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.Kape){
				PodesiIkonicuLevelUpDole(4);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.DnevnaPozadina){
				PodesiIkonicuLevelUpDole(5);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.Tepih){
				PodesiIkonicuLevelUpDole(6);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.Pod){
				PodesiIkonicuLevelUpDole(7);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.IgrackeKonzole){
				PodesiIkonicuLevelUpDole(8);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.MuzickeKonzole){
				PodesiIkonicuLevelUpDole(9);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.KuhinjaSet){
				PodesiIkonicuLevelUpDole(10);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.Frizider){
				PodesiIkonicuLevelUpDole(11);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.Sto){
				PodesiIkonicuLevelUpDole(12);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.KupatiloSet){
				PodesiIkonicuLevelUpDole(13);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.Ogledalo){
				PodesiIkonicuLevelUpDole(14);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.Lavabo){
				PodesiIkonicuLevelUpDole(15);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.Solja){
				PodesiIkonicuLevelUpDole(16);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.SpavacaSet){
				PodesiIkonicuLevelUpDole(17);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.Lampa){
				PodesiIkonicuLevelUpDole(18);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.Krevet){
				PodesiIkonicuLevelUpDole(19);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.Prozor){
				PodesiIkonicuLevelUpDole(20);
			}
			else if(nizItema[kojiLevel-1].icon2==Ikonica.ProzorKuhinja){
				PodesiIkonicuLevelUpDole(21);
			}
			if(kojiLevel<maksimalniLevel){
				// nizItema[kojiLevel] is the next level's entry, because the table is indexed by
				// level-1.
				if(nizItema[kojiLevel].icon1==0){
					PodesiIkonicuLevelInfoGore(0);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.Outfit){
					PodesiIkonicuLevelInfoGore(1);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.Oci){
					PodesiIkonicuLevelInfoGore(2);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.Naocare){
					PodesiIkonicuLevelInfoGore(3);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.Kape){
					PodesiIkonicuLevelInfoGore(4);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.DnevnaPozadina){
					PodesiIkonicuLevelInfoGore(5);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.Tepih){
					PodesiIkonicuLevelInfoGore(6);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.Pod){
					PodesiIkonicuLevelInfoGore(7);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.IgrackeKonzole){
					PodesiIkonicuLevelInfoGore(8);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.MuzickeKonzole){
					PodesiIkonicuLevelInfoGore(9);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.KuhinjaSet){
					PodesiIkonicuLevelInfoGore(10);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.Frizider){
					PodesiIkonicuLevelInfoGore(11);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.Sto){
					PodesiIkonicuLevelInfoGore(12);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.KupatiloSet){
					PodesiIkonicuLevelInfoGore(13);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.Ogledalo){
					PodesiIkonicuLevelInfoGore(14);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.Lavabo){
					PodesiIkonicuLevelInfoGore(15);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.Solja){
					PodesiIkonicuLevelInfoGore(16);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.SpavacaSet){
					PodesiIkonicuLevelInfoGore(17);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.Lampa){
					PodesiIkonicuLevelInfoGore(18);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.Krevet){
					PodesiIkonicuLevelInfoGore(19);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.Prozor){
					PodesiIkonicuLevelInfoGore(20);
				}
				else if(nizItema[kojiLevel].icon1==Ikonica.ProzorKuhinja){
					PodesiIkonicuLevelInfoGore(21);
				}
				
				
				if(nizItema[kojiLevel].icon2==0){
					PodesiIkonicuLevelInfoDole(0);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.Outfit){
					PodesiIkonicuLevelInfoDole(1);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.Oci){
					PodesiIkonicuLevelInfoDole(2);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.Naocare){
					PodesiIkonicuLevelInfoDole(3);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.Kape){
					PodesiIkonicuLevelInfoDole(4);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.DnevnaPozadina){
					PodesiIkonicuLevelInfoDole(5);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.Tepih){
					PodesiIkonicuLevelInfoDole(6);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.Pod){
					PodesiIkonicuLevelInfoDole(7);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.IgrackeKonzole){
					PodesiIkonicuLevelInfoDole(8);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.MuzickeKonzole){
					PodesiIkonicuLevelInfoDole(9);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.KuhinjaSet){
					PodesiIkonicuLevelInfoDole(10);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.Frizider){
					PodesiIkonicuLevelInfoDole(11);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.Sto){
					PodesiIkonicuLevelInfoDole(12);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.KupatiloSet){
					PodesiIkonicuLevelInfoDole(13);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.Ogledalo){
					PodesiIkonicuLevelInfoDole(14);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.Lavabo){
					PodesiIkonicuLevelInfoDole(15);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.Solja){
					PodesiIkonicuLevelInfoDole(16);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.SpavacaSet){
					PodesiIkonicuLevelInfoDole(17);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.Lampa){
					PodesiIkonicuLevelInfoDole(18);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.Krevet){
					PodesiIkonicuLevelInfoDole(19);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.Prozor){
					PodesiIkonicuLevelInfoDole(20);
				}
				else if(nizItema[kojiLevel].icon2==Ikonica.ProzorKuhinja){
					PodesiIkonicuLevelInfoDole(21);
				}
			}
		}
		else{
			// Without item data only the coin amount is shown, and added as on the other branch.
			int pom3=0;
			
			pom3=20+5*(kojiLevel-2);
			if(pom3>420)pom3=420;
			
			NovacTekst.text=pom3.ToString();
			NovacTekstSenka.text=pom3.ToString();
			
			NovacTekstRaste.text=pom3.ToString();
			NovacTekstRasteSenka.text=pom3.ToString();
			if(PovecajCoine)
				CoinsKontroler.brojKoina+=pom3;
		}
	}

	/// <summary>
	/// Waits 0.05 seconds before refreshing the current level's texts, letting other components
	/// finish updating first.
	/// </summary>
	IEnumerator PodesavanjeTekstova(){
		
		yield return new WaitForSeconds(0.05f);
		
		PodesiLevelUpInfoEkrane(level,false);
	}

	/// <summary>
	/// Steps the preview forward and wraps from maksimalniLevel back to 1.
	/// </summary>
	private void PodesavanjeTekstovaLevelPlus(){
		if(_pomlevel<maksimalniLevel){
			_pomlevel++;
		}
		else{
			_pomlevel=1;
		}
		
		PodesiLevelUpInfoEkrane(_pomlevel,false);
	}

	/// <summary>
	/// Steps the preview back and wraps from 1 to maksimalniLevel.
	/// </summary>
	private void PodesavanjeTekstovaLevelMinus(){
		if(_pomlevel>1){
			_pomlevel--;
		}
		else{
			_pomlevel=maksimalniLevel;
		}
		PodesiLevelUpInfoEkrane(_pomlevel,false);
	}

	private bool test=true;

	public TextMesh vreme;
	public TextMesh vreme2;

	private float hour,min,sec;

	private float brojac;
	private float brojacPrethodniTik;
	private bool pokreniBrojac;

	private bool testSpecialOffer;

	public GameObject specialOfferDugme;
	private bool pauza;

	void Update(){
		// Releasing Y while test is set runs a full level-up directly, without the point check or
		// the gate.
		if(Input.GetKeyUp(KeyCode.Y) && test){
			PovecajLevel();
		}

		// The offer countdown: brojac falls by frame time, and the text is rewritten only after a
		// full second has passed since the last rewrite.
		if(pokreniBrojac){
			brojac-=Time.deltaTime;
			if(brojacPrethodniTik-brojac>=1.00f){
				brojacPrethodniTik=brojac;
				// Integer division splits the seconds. At 3700 seconds hour is 1 and min is 1,
				// shown as "01:01" (hours:minutes); at 1800 seconds it shows "30:00"
				// (minutes:seconds).
				int brMin=Mathf.CeilToInt(brojac);
				hour = (brMin / 3600);
				min = (brMin / 60)%60;
				if(hour>=1){
					vreme.text=string.Format("{0:00}:{1:00}", hour, min);
					vreme2.text=string.Format("{0:00}:{1:00}", hour, min);
				}
				else{
					sec=brMin%60;
					vreme.text=string.Format("{0:00}:{1:00}", min, sec);
					vreme2.text=string.Format("{0:00}:{1:00}", min, sec);
				}
				// The end is checked only on a one-second tick, so the offer closes on the first
				// tick at or below zero.
				if(brojac<=0){
					pokreniBrojac=false;
					UgasiSpecialOffer();
				}
			}
		}

		if(level<=maksimalniLevel){
			pomlevel=Poeni/MaxPoeniLevel[level-1];
		}
		else{
			pomlevel=Poeni/1200.0f;
		}
		// The 1.03 ceiling lets the lerped value pass 1. A lerp toward exactly 1 never passes it,
		// so ProveriPoene fires just below 1, which the bar reaches only once points reach the
		// level's full amount (1199 of 1200 stays under 0.9995).
		pomlevel=Mathf.Clamp(pomlevel,0,1.03f);
		// Each frame closes 5% of the remaining gap, so the bar slows as it approaches the target.
		OdnosTemp=Mathf.Lerp(OdnosTemp,pomlevel, 0.05f);
		if(OdnosTemp >0.9995f){
			ProveriPoene();
		}
		// While the bar is still rising, the cube is shown and the highlight animation starts
		// once, because TajmerZaZeleno clears mozeAnimacija before its first yield. It is allowed
		// again once the bar catches up.
		if(pomlevel-OdnosTemp>0.001f){
			if(mozeAnimacija)
			StartCoroutine("TajmerZaZeleno");
			slika.fillAmount=OdnosTemp;
			PodesiKocku(true);
		}
		else{
			PodesiKocku(false);
			mozeAnimacija=true;
			slika.fillAmount=OdnosTemp;
		}
		
	}
	
	/// <summary>
	/// Shows only the icon at index arg on both the normal and the growth level-up screens; arg
	/// must be inside both arrays.
	/// </summary>
	private void PodesiIkonicuLevelUpGore(int arg){
		for(int i=0;i<IkoniceLevelUp1.Length;i++){
			IkoniceLevelUp1[i].SetActive(false);
		}
		IkoniceLevelUp1[arg].SetActive(true);
		
		for(int i=0;i<IkoniceLevelUpRaste1.Length;i++){
			IkoniceLevelUpRaste1[i].SetActive(false);
		}
		IkoniceLevelUpRaste1[arg].SetActive(true);
	}
	
	private void PodesiIkonicuLevelUpDole(int arg){
		for(int i=0;i<IkoniceLevelUp2.Length;i++){
			IkoniceLevelUp2[i].SetActive(false);
		}
		IkoniceLevelUp2[arg].SetActive(true);
		
		
		for(int i=0;i<IkoniceLevelUpRaste2.Length;i++){
			IkoniceLevelUpRaste2[i].SetActive(false);
		}
		IkoniceLevelUpRaste2[arg].SetActive(true);
	}
	
	private void PodesiIkonicuLevelInfoGore(int arg){
		for(int i=0;i<IkoniceInfo1.Length;i++){
			IkoniceInfo1[i].SetActive(false);
		}
		IkoniceInfo1[arg].SetActive(true);
	}
	
	private void PodesiIkonicuLevelInfoDole(int arg){
		for(int i=0;i<IkoniceInfo2.Length;i++){
			IkoniceInfo2[i].SetActive(false);
		}
		IkoniceInfo2[arg].SetActive(true);
	}

	/// <summary>
	/// Stops the highlight coroutine and resets both the animator flag and the start permission, so
	/// the next rise can animate again.
	/// </summary>
	private void ZaustaviAnimaciju(){
		Debug.Log("++++++++++ZAUSTAVI ANIMACIJU+++++++++++++++");
		StopCoroutine("TajmerZaZeleno");
		
		levelAnim.SetBool("AnimacijaAktivna",false);
			mozeAnimacija=true;
	}

	bool mozeAnimacija=true;

	/// <summary>
	/// Keeps the animator flag on for one second, then turns it off.
	/// </summary>
	IEnumerator TajmerZaZeleno(){
		
		mozeAnimacija=false;
		
		levelAnim.SetBool("AnimacijaAktivna",true);
		yield return new WaitForSeconds(1);
		levelAnim.SetBool("AnimacijaAktivna",false);
	}
	
	public Transform centarKocke;

	private float prethodnaRotacija;
		
	/// <summary>
	/// Shows or hides the cube by arg, changing the active state only when it differs. While shown,
	/// it rotates by the level fraction: 30 of 60 points gives 180 degrees, applied as -180 on Z.
	/// </summary>
	void PodesiKocku(bool arg){
		float kolkoJeProslo=0;
		if(arg){
			if(centarKocke.gameObject.activeInHierarchy==false){
				centarKocke.gameObject.SetActive(arg);
			}
		}
		else{
			if(centarKocke.gameObject.activeInHierarchy){
				centarKocke.gameObject.SetActive(arg);
			}
		}
		
		if(arg){
			// At level maksimalniLevel itself this uses the 1200 divisor rather than the table.
			if(level<maksimalniLevel){
				kolkoJeProslo=(Poeni/MaxPoeniLevel[level-1]);
			}
			else{
				kolkoJeProslo=Poeni/1200.0f;
			}
			float rotacija=360.0f*kolkoJeProslo;
			// The transform is written only when the angle moved more than one degree since the
			// last write.
			if(Mathf.Abs(prethodnaRotacija-rotacija)>1){
				centarKocke.eulerAngles=new Vector3(0,0,-rotacija);
				prethodnaRotacija=rotacija;
			}
		}
	}

	/// <summary>
	/// Runs after Awake and before Start, so an offer still running from an earlier session
	/// reappears as soon as the object is enabled.
	/// </summary>
	void OnEnable(){
		ProveriSpecialOffer();
	}

	/// <summary>
	/// An armed offer with time left resumes. An armed offer that has never been shown starts
	/// fresh. Any other state turns the offer off and clears its keys.
	/// </summary>
	private void ProveriSpecialOffer(){
		if(PlayerPrefs.HasKey("UpaliSpecialOffer")){
			if(ProveriVreme()==true){
				NastaviSpecialOffer();
			}
			else{
				if(!PlayerPrefs.HasKey("IkadBioSpecialOffer")){
					UpaliSpecialOffer();
				}
				else{
					UgasiSpecialOffer();
				}
			}
		}
		else{
			UgasiSpecialOffer();
		}
	}

	/// <summary>
	/// Returns true and loads the remaining seconds into the countdown only when the stored end
	/// time is still ahead.
	/// </summary>
	private bool ProveriVreme(){
		DateTime trenutnoVreme = DateTime.Now;
		
		// The end time is stored as DateTime.ToBinary text. When the key is missing, the current
		// time is used, giving zero seconds left and false.
		long endTimeLong =  Convert.ToInt64(PlayerPrefs.GetString("VremeGasenjaSpecialOffera", DateTime.Now.ToBinary().ToString()));
		
		DateTime oldTime = DateTime.FromBinary(endTimeLong);
		
		TimeSpan difference = oldTime.Subtract(trenutnoVreme);
		int differenceInSeconds = (int)(difference.TotalSeconds);
		Debug.Log(" Special Offer ################ "+differenceInSeconds);
		if(differenceInSeconds<=0)
			return false;
		
		PodesiSpecialOfferBrojac(differenceInSeconds);
		return true;
	}

	/// <summary>
	/// Stores the end time 30 minutes ahead, or 1 minute in test mode, and marks the offer as shown
	/// so ProveriSpecialOffer resumes it later instead of restarting it.
	/// </summary>
	private void UpaliSpecialOffer(){
		DateTime timeToAdd;
		int pomTime=0;
		if(!testSpecialOffer){
			timeToAdd = DateTime.Now.AddMinutes(30);
			pomTime=30*60;
		}
		else{
			timeToAdd = DateTime.Now.AddMinutes(1);
			pomTime=1*60;
		}
		
		PlayerPrefs.SetString("VremeGasenjaSpecialOffera",timeToAdd.ToBinary().ToString());
		PlayerPrefs.SetString("IkadBioSpecialOffer","sss");
		
		PodesiSpecialOfferBrojac(pomTime);
		
		pokreniBrojac=true;
		Komunikacija.prikaziSpecial=true;
		specialOfferDugme.SetActive(true);
	}

	private void NastaviSpecialOffer(){
		pokreniBrojac=true;
		Komunikacija.prikaziSpecial=true;
		specialOfferDugme.SetActive(true);
	}

	/// <summary>
	/// Clearing IkadBioSpecialOffer here lets a later level divisible by 5 arm the offer again.
	/// </summary>
	public void UgasiSpecialOffer(){
		Komunikacija.prikaziSpecial=false;
		pokreniBrojac=false;
		specialOfferDugme.SetActive(false);
		PlayerPrefs.DeleteKey("UpaliSpecialOffer");
		PlayerPrefs.DeleteKey("IkadBioSpecialOffer");
	}

	private void PodesiSpecialOfferBrojac(int trenutnibrojac){
		
		brojacPrethodniTik=trenutnibrojac;
		brojac=trenutnibrojac;

		Debug.Log("Podesavam Special Offer Broja na "+brojac);
		
		int brMin=Mathf.CeilToInt(trenutnibrojac);
		hour = (brMin / 3600);
		min = (brMin / 60)%60;
		sec=brMin%60;
		
		Debug.Log("Podesavam Special Offer Sati "+hour);
		
		if(hour>=1){
			vreme.text=string.Format("{0:00}:{1:00}", hour, min);
			vreme2.text=string.Format("{0:00}:{1:00}", hour, min);
		}
		else{
			vreme.text=string.Format("{0:00}:{1:00}", min, sec);
			vreme2.text=string.Format("{0:00}:{1:00}", min, sec);
		}
	}

	/// <summary>
	/// On resume it recomputes the time left from the stored end time, so time spent paused counts,
	/// then runs the usual offer check.
	/// </summary>
	private void PodesiPoslePause(){
		DateTime trenutnoVreme = DateTime.Now;
		
		long endTimeLong =  Convert.ToInt64(PlayerPrefs.GetString("VremeGasenjaSpecialOffera", DateTime.Now.ToBinary().ToString()));
		
		DateTime oldTime = DateTime.FromBinary(endTimeLong);
		
		TimeSpan difference = oldTime.Subtract(trenutnoVreme);
		int differenceInSeconds = (int)(difference.TotalSeconds);
		Debug.Log(" Special Offer Posle REsume ################ "+differenceInSeconds);
		if(differenceInSeconds<=0)
			UgasiSpecialOffer();
		
		ProveriSpecialOffer();
	}
	
	/// <summary>
	/// Only resume (arg false) is handled, and only after Start has set pauza.
	/// </summary>
	void OnApplicationPause(bool arg){
		if(pauza){
			if(arg == true){
				
			}
			if(arg == false){
				PodesiPoslePause();
			}
		}
	}

	/// <summary>
	/// How many of the items that the current level unlocked are of the given kinds: the rooms' badges.
	/// </summary>
	public int BrojNovihItema(params Ikonica[] vrste){
		// Levels outside the table, such as those past its last entry, give 0 instead of reading
		// out of range.
		if(level<1 || level>nizItema.Length){
			return 0;
		}
		LevelItem item=nizItema[level-1];
		// Each slot counts at most once however often its kind appears in vrste; two matching
		// slots give 2.
		return (Array.IndexOf(vrste,item.icon1)>=0 ? 1 : 0)+(Array.IndexOf(vrste,item.icon2)>=0 ? 1 : 0);
	}
}
