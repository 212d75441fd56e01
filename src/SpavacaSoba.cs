/*
 * Runs the bedroom screen: on enable it places the panda, restores the sleep state saved under
 * "OstavljenDaSpava", loads the potion counts, hides the glasses and moves the music notes; on
 * disable, only when GPlaySkripta.mozeDisable is set, it undoes those steps and saves the potion
 * counts. Update raycasts each press through the HUD camera first and the 3D camera second, and
 * sends the press and release pair to a HUD button, a head tap or slap, or a room-changing swipe.
 * The lamp switches between lit and dark, and darkening can start Zaspi, which sets spavaAvatar,
 * saves "da" and blocks clicks while the falling-asleep animation plays. The static flags are read
 * by other screens, and the wake methods clear spavaAvatar and save "ne".
 */
using UnityEngine;
using System.Collections;

public class SpavacaSoba : MonoBehaviour {

	public KontrolaAnimacija animacije; //animacije pande
	public Transform Panda3DModel; //3d model pande
	public Camera HudCamera;
	public Camera MainCamera; //3d kamera
	public KontrolaEnergija energije;
	public KontrolaZvuka zvuci;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public GameObject AktivnoDugmeZaSobu;

	public GameObject efekatPotionSleep;

	public GameObject bubbleKupatilo;
	public GameObject bubbleKuhinja;
	public GameObject bubbleZubi;

	/// <summary>
	/// Static so other screens see it; Awake sets it from PlayerPrefs, and Zaspi and the wake
	/// methods change it together with the saved key.
	/// </summary>
	public static bool spavaAvatar = false; //da li spava avatar --- da se sacuva, jer moze da se ostavi i da spava

	/// <summary>
	/// Object names hit at mouse-down, kept until mouse-up so the release can be matched against
	/// the same target.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;

	private bool PoceoSwipe;
	private bool PoceoGlava;

	private bool OnemoguciKlik; //da li je zabranjen klik na lampu ili ne

	/// <summary>
	/// Tracks whether the lamp is off; KlikNaLampu branches on it.
	/// </summary>
	private bool UgasenoSvetlo;

	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	private Vector3 PozicijaKlika;

	/// <summary>
	/// Cached screen width; head swipes need a move of more than a fifth of it, e.g. 216 px on a
	/// 1080 px-wide screen.
	/// </summary>
	private float Sirina;

	/// <summary>
	/// True while the press on GlavaKol is held; ProveriSwipeGlave reads it 0.2 s later to tell a
	/// held press from a quick tap.
	/// </summary>
	private bool drziPristisnuto;

	/// <summary>
	/// Potion counts saved under "kolicinaNamirnicaPotions"; only index 0 is read or spent here.
	/// </summary>
	private int[] kolicinaNamirnicaPotions = new int[4];

	public static bool potionVideo; //ako je otvoren frizider zbog praznog dugmeta za videos

	private bool poceoObicanSwipe; //da li je uradjen pocetak obicnog svajpa
	private float vremeSvajpa; //vreme koje je proslo od svajpa

	public static bool FriziderIzSpavaceSobe; //da li je frizider otvoren iz spavace sobe

	public TextMesh potionDugmeText;
	private string pom = string.Empty;

	public static bool trenutnoJeUSpavacoj;

	public AudioSource probudiSeZvuk;

	public GameObject senka1;
	public GameObject senka2;

	public Transform musice1;
	public Transform musice2;

	public GameObject NaocareVelika;
	public GameObject NaocareMala;

	public ScreenShotKontroler screen;

	/// <summary>
	/// Keeps probudiSeZvuk muted for four seconds, then unmutes it; started when the room opens
	/// with the panda awake.
	/// </summary>
	IEnumerator SacekajIOmoguciZvuk(){
		probudiSeZvuk.mute = true;
		yield return new WaitForSeconds(4f);
		probudiSeZvuk.mute = false;
	}

	void OnEnable(){
		senka1.SetActive(false);
		senka2.SetActive(false);
		trenutnoJeUSpavacoj = true;
		potionVideo = false;

		OnemoguciKlik = false;
		UgasenoSvetlo = false;

		Panda3DModel.position = PozicijePandePoSobama.PozSpavacaSoba;
		AktivnoDugmeZaSobu.SetActive(true);

		// Runs before the potions load, so lighting and animation are settled first.
		ProveriSpavanje();

		// Loaded here and again inside PodesiBrojPotiona, which also writes the array back and
		// sets the button text.
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		PodesiBrojPotiona();

		UgasiNaocare();
		PostaviMusiceNaMesto();
	}

	void OnDisable () {
		// The null checks let this teardown run even when referenced objects are gone.
		if(GPlaySkripta.mozeDisable){
			zvuci.ZaustaviLoop(36);

			if(senka1 != null){
				senka1.SetActive(true);
			}
			if(senka2 != null){
				senka2.SetActive(true);
			}

			if(probudiSeZvuk != null){
				probudiSeZvuk.mute = false;
				probudiSeZvuk.Stop();
			}

			RenderSettings.ambientLight = Color.white;

			trenutnoJeUSpavacoj = false;
			potionVideo = false;

			// Stops an unfinished fall-asleep sequence; OnemoguciKlik left true by it is reset in
			// OnEnable.
			StopCoroutine("Zaspi");

			// Saves the potion counts, including any drunk in this room, and flushes PlayerPrefs
			// to storage.
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
			PlayerPrefs.Save();

			if(AktivnoDugmeZaSobu != null){
				if(AktivnoDugmeZaSobu.activeInHierarchy){
					AktivnoDugmeZaSobu.SetActive(false);
				}
			}

			if(bubbleKupatilo != null){
				bubbleKupatilo.SetActive(false);
			}
			if(bubbleKuhinja != null){
				bubbleZubi.SetActive(false);
				bubbleKuhinja.SetActive(false);
			}

			// Restores the glasses and notes that OnEnable hid or moved.
			UpaliNaocare();
			VratiMusiceNaMesto();
		}
	}

	void UgasiNaocare(){
		NaocareVelika.SetActive(false);
		NaocareMala.SetActive(false);
	}

	void UpaliNaocare(){
		if(NaocareVelika != null){
			NaocareVelika.SetActive(true);
		}
		if(NaocareMala != null){
			NaocareMala.SetActive(true);
		}
	}

	/// <summary>
	/// Moves both notes to the bedroom spot while inactive, then reactivates them only if either
	/// was active, so their shown state is unchanged.
	/// </summary>
	void PostaviMusiceNaMesto(){
		bool jelUpaljene = false;
		if(musice1.gameObject.activeInHierarchy || musice2.gameObject.activeInHierarchy){
			jelUpaljene = true;
		}
		musice1.gameObject.SetActive(false);
		musice2.gameObject.SetActive(false);
		
		musice1.transform.localPosition = new Vector3(0.003f, 0.31f, -0.809f);
		musice2.transform.localPosition = new Vector3(0.003f, 0.31f, -0.809f);
		
		if(jelUpaljene){
			musice1.gameObject.SetActive(true);
			musice2.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Reverse of PostaviMusiceNaMesto: the notes go back to the origin and 0.35 above it, keeping
	/// their active state the same way.
	/// </summary>
	void VratiMusiceNaMesto(){
		if(musice1 != null && musice2 != null){
			bool jelUpaljene = false;
			if(musice1.gameObject.activeInHierarchy || musice2.gameObject.activeInHierarchy){
				jelUpaljene = true;
			}
			musice1.gameObject.SetActive(false);
			musice2.gameObject.SetActive(false);
			
			musice1.transform.localPosition = new Vector3(0f, 0f, 0f);
			musice2.transform.localPosition = new Vector3(0f, 0.35f, 0f);
			
			if(jelUpaljene){
				musice1.gameObject.SetActive(true);
				musice2.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Any value other than "da", including a missing key, starts the panda awake.
	/// </summary>
	void Awake(){
		//proverava da li je ostavljen da spava
		if(PlayerPrefs.GetString("OstavljenDaSpava") == "da"){
			spavaAvatar = true;
		} else {
			spavaAvatar = false;
		}
	}

	void Start () {
		Sirina = Screen.width;
	}

	/// <summary>
	/// Sets the starting state: a saved sleeper with sleep energy of 100 or more wakes in white
	/// light with NaspavaoSe; below 100 it stays asleep in gray light with the sleep loop; a panda
	/// not left sleeping gets white light and the awake path.
	/// </summary>
	void ProveriSpavanje(){
		if(spavaAvatar){
			Debug.Log("Spava");
			if(energije.VratiEnergijuSpavaca() >= 100){
				Debug.Log("naspavao se");
				RenderSettings.ambientLight = Color.white;

				spavaAvatar = false;
				zvuci.ZaustaviLoop(36);
				UgasenoSvetlo = false;

				animacije.NaspavaoSe();
			} else {
				Debug.Log("nije se naspavao");

				RenderSettings.ambientLight = Color.gray;
				spavaAvatar = true;
				UgasenoSvetlo = true;

				animacije.SpavaLoop();
			}
		} else {
			RenderSettings.ambientLight = Color.white;
			PustiAnimacijuAkojeEnergijaSobePuna();
		}
	}

	/// <summary>
	/// Shows at most one need bubble, by priority: illness shows none, then bathroom, then kitchen.
	/// </summary>
	void PustiAnimacijuAkojeEnergijaSobePuna(){
		StartCoroutine("SacekajIOmoguciZvuk");
		Debug.Log("kao naspavao");
		animacije.NaspavaoSe();

		if(KontrolaEnergija.bolestanJe){

		} else if(KontrolaEnergija.pishkiMuSe){
			bubbleKupatilo.SetActive(true);
		} else if(KontrolaEnergija.gladanJe){
			bubbleKuhinja.SetActive(true);
		} 
	}

	public void PodesiPosleVidea(){
		PodesiBrojPotiona();
	}

	/// <summary>
	/// Reads the counts back from PlayerPrefs, so values changed elsewhere, such as after the video
	/// path through PodesiPosleVidea, reach the button.
	/// </summary>
	void PodesiBrojPotiona(){
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);

		potionDugmeText.text = kolicinaNamirnicaPotions[0] + "";
		int stanje = kolicinaNamirnicaPotions[0];

		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
	}

	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Komunikacija.Chartboost){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			} else {
				if(!KontrolaDijaloga.aktivanDijalog){
					Debug.Log("ugasi igricu iz Kuhinje");
					kontrolaProtokaKrozEkrane.UpaliExitDijalog();
				}
			}
		}
		// Presses are ignored while OnemoguciKlik is set, which Zaspi holds during the
		// falling-asleep animation.
		if(Input.GetMouseButtonDown(0) && !OnemoguciKlik){
			animacije.UgasiSlushanje();

			PozicijaMisPocetna = Input.mousePosition;

			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

			// A HUD hit takes priority; 3D results are used only when the HUD ray hit nothing.
			if(rez2dKamera == string.Empty){ //podrazumeva se da nije kliknuo na objekat dugmeta na hudu
				Debug.Log(rez3dKamera);
				if(rez3dKamera == "GlavaKol" && !KontrolaEnergija.bolestanJe){
					StartCoroutine("ProveriSwipeGlave");
					drziPristisnuto = true; //da li ga drzi pritisnutog
				} else if(rez3dKamera == "GlavaKol" && KontrolaEnergija.bolestanJe){
					//Nista ne radi, jer je bolestan
				} else if(rez3dKamera == string.Empty){
					Debug.Log("pocetak svajp");
					poceoObicanSwipe = true;
					vremeSvajpa = Time.time;
				}
			} else {
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		} else if(Input.GetMouseButtonUp(0) && !OnemoguciKlik){
			PozicijaMisKrajnja = Input.mousePosition;

			string rezKrajKamera = RaycastFunct2DCamera(Input.mousePosition);
			string rezKrajKamera2 = RaycastFunct3DCamera(Input.mousePosition);
			drziPristisnuto = false;

			// The branch is chosen by the press result, not the release one.
			if(rez2dKamera == string.Empty){ //podrazumeva se da nije kliknuo na objekat dugmeta na hudu
				if(poceoObicanSwipe){
					poceoObicanSwipe = false;
					Debug.Log("kraj svajp");
					// Only releases within 0.5 s of the press count as a room swipe; slower drags
					// do nothing.
					if(Time.time - vremeSvajpa < 0.5f){
						ProveriObicanSvajp(PozicijaMisKrajnja);
					}
				} else if(rez3dKamera == rezKrajKamera2){
					KlikNa3DObjekat(rezKrajKamera2);
				}
			} else {
				if(rez2dKamera == rezKrajKamera){
					KlikNa2DObjekat(rezKrajKamera);
				}
				// The button is released visually even when the release landed elsewhere and no
				// click was made.
				AnimacijaDugmeta(rez2dKamera, 1);			
			}
		}

	}

	/// <summary>
	/// Needs a horizontal move over a third of the screen width: on 1080 px, more than +360 goes to
	/// the bathroom and less than -360 to the living room. ProbudiPandu runs before the switch so
	/// the sleep flag and saved key are cleared.
	/// </summary>
	void ProveriObicanSvajp(Vector3 krajPozicija){
		float razlika = krajPozicija.x - PozicijaMisPocetna.x;
		Debug.Log("razlika " + razlika);
		if(razlika > Screen.width/3f){
			Debug.Log("swajp desno");
			ProbudiPandu();//pocetak pomeranja na drugu sobu - spavanje avatara ostaje false - ostale se nece naspavati
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
		} else if(razlika < -Screen.width/3f){
			Debug.Log("swajp levo");
			ProbudiPandu();//pocetak pomeranja na drugu sobu - spavanje avatara ostaje false - ostale se nece naspavati
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
		}

	}

	/// <summary>
	/// Samples the pointer 0.2 s after the head press. A move past a fifth of Sirina on either axis
	/// counts as a swipe, but only left or right ones act; on a sleeping panda they play the
	/// interruption and return to the sleep loop after 3.3 s. With no swipe and the button already
	/// released it acts as a tap; if still held, nothing happens.
	/// </summary>
	IEnumerator ProveriSwipeGlave(){
		yield return new WaitForSeconds(0.2f); //toliko je odmora
		PozicijaMisKrajnja = Input.mousePosition;
		if(IspitivanjeSvajpa()){
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5){
				Debug.Log("Swipe SAMAR LEVO");
				if(spavaAvatar){
					animacije.PrekidSpavanja();
					yield return new WaitForSeconds(3.3f); //toliko traje animacija
					animacije.SpavaLoop();
				}

		   
			}
		   
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5){
				Debug.Log("Swipe SAMAR DESNO");
				if(spavaAvatar){
					animacije.PrekidSpavanja();
					yield return new WaitForSeconds(3.3f); //toliko traje animacija
					animacije.SpavaLoop();
				}
				
			}
		} else if(!drziPristisnuto){
			if(spavaAvatar){
				Debug.Log("Swipe SAMAR aaaa");
				animacije.PrekidSpavanja();
				yield return new WaitForSeconds(3.3f); //toliko traje animacija
				animacije.SpavaLoop();
			}
			//inace nista ne radi
		}



	}

	/// <summary>
	/// Same interruption as the slap, started by name from KlikNa3DObjekat; spavaAvatar is not
	/// changed.
	/// </summary>
	IEnumerator PrekidSpavanja(){
		animacije.PrekidSpavanja();
		yield return new WaitForSeconds(3.3f); //toliko traje animacija
		animacije.SpavaLoop();
	}

	void KlikNa3DObjekat(string imeObjekta){
		// Only a head click on a sleeping panda acts, and not while KontrolaAnimacija.zabranaKlika
		// is set.
		if(!KontrolaAnimacija.zabranaKlika)
		if(imeObjekta == "GlavaKol" && spavaAvatar){
			StartCoroutine("PrekidSpavanja"); //izbacuje ga iz trenutne animacije
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		// The screenshot and lamp buttons skip the generic click sound.
		if(imeObjekta != "ScreenshotDugme" && imeObjekta != "LampaCol"){
			zvuci.PustiZvuk(0); //klik
		}

		// Buttons that leave for another room call ProbudiPandu first.
		if(imeObjekta == "KuhinjaSobaDugme"){
			ProbudiPandu();//pocetak pomeranja na drugu sobu - spavanje avatara ostaje false - ostale se nece naspavati
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
		} else if(imeObjekta == "KupatiloSobaDugme"){
			ProbudiPandu();//pocetak pomeranja na drugu sobu - spavanje avatara ostaje false - ostale se nece naspavati
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
		} else if(imeObjekta == "DnevnaSobaDugme"){
			ProbudiPandu();//pocetak pomeranja na drugu sobu - spavanje avatara ostaje false - ostale se nece naspavati
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
		} else if(imeObjekta == "LevelDugme"){
			kontrolaProtokaKrozEkrane.UpaliLevelInfo();
		} else if(imeObjekta == "ScreenshotDugme"){
			TakeScreenshot();
		} else if(imeObjekta == "SlikajSeDugme"){
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
		} else if(imeObjekta == "CoinsHolderDugme"){
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins(); 
		} else if(imeObjekta == "SettingsDugme"){
			kontrolaProtokaKrozEkrane.UpaliSettings(); 
		} else if(imeObjekta == "MiniGamesDugme"){
			kontrolaProtokaKrozEkrane.UpaliMiniGames(); 
		} else if(imeObjekta == "DressUpDugme"){
			ProbudiPandu();//pocetak pomeranja na drugu sobu - spavanje avatara ostaje false - ostale se nece naspavati
            kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
		} else if(imeObjekta == "DecorDugme"){
			kontrolaProtokaKrozEkrane.UpaliDecorSobuSpavacu();
		} else if(imeObjekta == "WatchVideosDugme"){
			animacije.UgasiSlushanje();
		} else if(imeObjekta == "RecordVideosDugme"){
			Debug.Log("klik na hud: RecordVideosDugme ");
			GameObject.Find("EveryPlayKontrola").SendMessage("SnimanjeDugme");
		} else if(imeObjekta == "BuyShopDugme"){
			if(GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Spavaca Soba klik na InApp Purchase");
			kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
		} else if(imeObjekta == "FreeShopDugme"){
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins(); 
		} else if(imeObjekta == "LampaCol"){
			if(!KontrolaAnimacija.zabranaKlika){
				Debug.Log("Kliknuo na lampu");
				KlikNaLampu ();
			}
		} else if(imeObjekta == "PotionsDugme"){
			// With a potion left, one is drunk: index 0 drops by one, is saved, and sleep energy
			// is raised. With none, the fridge opens and FriziderIzSpavaceSobe marks where it was
			// opened from.
			if(kolicinaNamirnicaPotions[0] > 0){
				zvuci.PustiZvuk(59);
				
				Debug.Log("popij");
				efekatPotionSleep.SetActive(true);
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Popio potion iz spavace sobe");

				kolicinaNamirnicaPotions[0] --;
				PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
				if(GameObject.Find("brojacAchivement") != null)
					GameObject.Find("brojacAchivement").SendMessage("PopioEnergyPotion");

				energije.PopioPotionEnergijaSpavanje();
			} else {
				zvuci.PustiZvuk(0); //klik
				FriziderIzSpavaceSobe = true;
				kontrolaProtokaKrozEkrane.UpaliFrizider();
			}
			// Refreshes the button text from the saved value in both branches.
			PodesiBrojPotiona();
		} else if(imeObjekta == "PotionsPraznoDugme"){
			// The video is offered only when the game is not bought and video ads are available;
			// potionVideo marks it as a potion video.
			if(!Komunikacija.kupljeno && Komunikacija.imaVideoReklame){
				potionVideo = true;
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame");
				}
			} else {
				kontrolaProtokaKrozEkrane.UpaliFrizider();
			}
		} else if(imeObjekta == "DiscountDugme") {
			if(GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Spavaca Soba klik na Special Offer");
			SpecialOfferDijalog.staOtvoriti = SpecialOfferDijalog.staDaOtvorimEnum.GlavneSobe;
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer(); 
		} 
	}

	void TakeScreenshot(){
		screen.Slikaj ();
	}

	/// <summary>
	/// Clears the sleep state and saves "ne" so the next Awake starts awake; lighting and animation
	/// are left unchanged.
	/// </summary>
	public void ProbudiPandu(){ //funkcija koja se poziva iz animacije
		zvuci.ZaustaviLoop(36);
		trenutnoJeUSpavacoj = false;

		spavaAvatar = false;
		PlayerPrefs.SetString("OstavljenDaSpava", "ne");
	}

	/// <summary>
	/// Ends sleep and picks the wake animation by sleep energy: under 10 gives NijeSeNaspavao, 10
	/// or more NaspavaoSe. Clears OnemoguciKlik, which Zaspi sets, and leaves the lamp counted as
	/// off.
	/// </summary>
	public void ProbudiAvataraKadaSeNaspava(){
		StopCoroutine("Zaspi");
		zvuci.ZaustaviLoop(36);
		spavaAvatar = false;
		UgasenoSvetlo = true;
		PlayerPrefs.SetString("OstavljenDaSpava", "ne");
		if(energije.VratiEnergijuSpavaca() < 10){
			animacije.NijeSeNaspavao();
		} else {
			animacije.NaspavaoSe();
		}
		OnemoguciKlik = false;

	}

	/// <summary>
	/// Turning the light off starts Zaspi only if sleep energy is under 100 and neither pishkiMuSe
	/// nor prljaviZubi is set; otherwise the room only darkens and one bubble shows, checked in the
	/// order bathroom, kitchen, teeth. Turning it on while asleep wakes the panda with the same
	/// energy rule as ProbudiAvataraKadaSeNaspava.
	/// </summary>
	void KlikNaLampu(){
		if(!UgasenoSvetlo){
			zvuci.PustiZvuk(96); //switch light off

			// Example: energy 80 with no need flags starts sleep; energy 100 or a bathroom need
			// only dims the light.
			if(energije.VratiEnergijuSpavaca() < 100 && !KontrolaEnergija.pishkiMuSe && !KontrolaEnergija.prljaviZubi){
				StartCoroutine("Zaspi");
			} else {
				RenderSettings.ambientLight = Color.gray;
				UgasenoSvetlo = true;
				
				if(KontrolaEnergija.pishkiMuSe){
					bubbleKupatilo.SetActive(true);
				} else if(KontrolaEnergija.gladanJe){
					bubbleKuhinja.SetActive(true);
				} else if(KontrolaEnergija.prljaviZubi){
					bubbleZubi.SetActive(true);
				}
			}
		} else {
            zvuci.PustiZvuk(95); //switch light on
			//pomeri pandu u idle stanje
			RenderSettings.ambientLight = Color.white;
			UgasenoSvetlo = false;

			if(spavaAvatar){ //aktivno je spavanje, a on pali svetlo
				StopCoroutine("Zaspi");

				RenderSettings.ambientLight = Color.white;

				spavaAvatar = false;
				zvuci.ZaustaviLoop(36);
				UgasenoSvetlo = false;

				if(energije.VratiEnergijuSpavaca() < 10){
					animacije.NijeSeNaspavao();
				} else {
					animacije.NaspavaoSe();
				}
				PlayerPrefs.SetString("OstavljenDaSpava", "ne");
			}
		}
	}

	/// <summary>
	/// Saves "da" at once, so a panda left sleeping is restored by Awake and ProveriSpavanje;
	/// clicks stay blocked for the 3.2 s animation before the sleep loop. Started by name so
	/// StopCoroutine("Zaspi") can cancel it.
	/// </summary>
	IEnumerator Zaspi(){
		RenderSettings.ambientLight = Color.gray;
		UgasenoSvetlo = true;

		spavaAvatar = true;
		OnemoguciKlik = true;
		PlayerPrefs.SetString("OstavljenDaSpava", "da");

		animacije.PripremaSpavanja();

		if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija").SendMessage("Reklame", "Spavanje");

		yield return new WaitForSeconds(3.2f); //toliko traje animacija
		animacije.SpavaLoop();

		OnemoguciKlik = false;
	}

	void OnApplicationPause(bool arg){
		if (arg) {
		}
		if (!arg) {
		}
	}

	/// <summary>
	/// True when the pointer moved more than a fifth of Sirina along x or y in either direction;
	/// both axes use the width, e.g. 216 px at 1080 px.
	/// </summary>
	bool IspitivanjeSvajpa(){
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5){
			return true;
		}
		
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5){
			return true;
		}
		if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5){
			return true;
		}
		
		if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5){
			return true;
		}

		return false;
	}

	/// <summary>
	/// With on 0 it stores the pressed name in pom and sets dugmePritisnuto; any other value clears
	/// it on the object stored in pom, so the release targets the pressed button.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom)!=null)
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
		} else {
			if(GameObject.Find(pom)!=null)
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
		}
	}

	/// <summary>
	/// Casts up to 30 units from the point pushed 4.71 units forward; returns the hit object's
	/// name, or an empty string that callers treat as no hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit, 30f)){
			return hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Same cast as for the HUD but through MainCamera.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit, 30f)){
			return hit.transform.name;
		}
		return string.Empty;
	}

}
