/*
 * Plays one of five AudioSources at a time, advances to the next track when a clip ends, and adds
 * coins on a timer while the screen is enabled. OnEnable restores the saved mute setting, starts a
 * random track and schedules DodajNovcice; OnDisable cancels the timer, stops all sources and
 * resets the playback state. A HudCamera raycast names the object under the press, and
 * KlikNa2DObjekat dispatches on that name when press and release match. pustenaPesma and
 * pesmaJePustena are the state that PustiPesmu, StopirajPesmu and the buttons all read and write.
 */
using UnityEngine;
using System.Collections;

public class SlushanjeMuzikeSoba : MonoBehaviour {
	public ScreenShotKontroler slikaj;
	public Transform PandaModel;
	public xmlParser xml;
	public KontrolaEnergija energija;

	/// <summary>
	/// Index 0 to 4 of the current track, or -1; -1 matches no valid index, so the next PustiPesmu
	/// always takes its new-song branch.
	/// </summary>
	int pustenaPesma = -1;
	public KontrolaZvuka kojiZvuk;
	public GameObject soundOfIco;
	public GameObject playDugme,stopDugme;
	public GameObject[] ikonicePlay;
	public GameObject[] ikoniceStop;
	public Color crnaBoja,zlatnaBoja;
	int[] brojkeZatxt = new int[]{60,61,62,63,64};

	public Camera HudCamera;
	string rez2dKamera;

	public GameObject[] imenaPesama;
	public TextMesh trenutnaPesmaText;
	public AudioSource[] pesmeAudio;
	public Animator playlistAnim;
	/// <summary>
	/// playlistaPrikazana mirrors the playlistPodignut animator bool; after a stop pesmaJePustena
	/// is false while pustenaPesma still holds the stopped index.
	/// </summary>
	bool playlistaPrikazana, pesmaJePustena;

	int brojAnim;
	/// <summary>
	/// Base value for BrojAnimacije; PustioPesmu adds brojAnim (0 to 2), so during playback the
	/// animators get 52, 53 or 54.
	/// </summary>
	int PrvaAnimacijaIgranje = 52;
	public Animator avatarAnim;
	public Animator avatarAnimMali;
	public KontrolaAnimacija animacije;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	string pom = string.Empty;

	public GameObject novcic,zvezdiceEfekat;

	void OnEnable () {

		kojiZvuk.ZaustaviZvuk ();
		PandaModel.position = PozicijePandePoSobama.PozDnevnaSoba;

		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);

		avatarAnim.SetInteger ("BrojAnimacije", PrvaAnimacijaIgranje);
		avatarAnimMali.SetInteger ("BrojAnimacije", PrvaAnimacijaIgranje);

		//ovim upaljivanjem ikone zvucnika
		if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1) {
			SettingsEkran.muzika = true;
		} else {
			SettingsEkran.muzika = false;
		}

		if (SettingsEkran.muzika) {		
			soundOfIco.SetActive (false);
			AudioListener.volume = 1;
		} else {					
			soundOfIco.SetActive (true);
			AudioListener.volume = 0;
		}

		// Integer Range(0, 5) gives 0 to 4, one index per source.
		PustiPesmu (Random.Range (0, 5));

		// First call after 15 s, then every 15 s until OnDisable cancels it; 60 s on screen gives
		// four calls, adding 20 coins.
		InvokeRepeating ("DodajNovcice",15f,15f);

	}

	void DodajNovcice(){
		StartCoroutine("DajNovcic",0.7f);
	}

	IEnumerator DajNovcic(float time){
		novcic.SetActive (true);
		kojiZvuk.PustiZvuk (24);
		yield return new WaitForSeconds (time);
		GameObject zvez = Instantiate (zvezdiceEfekat);					
		novcic.SetActive (false);
		novcic.transform.GetChild(0).position = new Vector3(100f,0,0);
		// Added only after the wait, so the coin is visible for the time given by DodajNovcice
		// before the count changes.
		CoinsKontroler.brojKoina += 5;
	}

	void OnDisable () {
		CancelInvoke ("DodajNovcice");
		if (novcic != null) {
			novcic.SetActive (false);
		}
		// Needs all five sources assigned; resetting pustenaPesma to -1 makes the next OnEnable
		// start its track from scratch.
		for (int i = 0; i < 5; i++) {
			pesmeAudio[i].Stop();
		}
		pesmaJePustena = false;
		pustenaPesma = -1;
		playlistaPrikazana = false;
		playlistAnim.SetBool ("playlistPodignut", false);
	}

	/// <summary>
	/// A different index stops every source and starts the new one, while the current index
	/// restarts a stopped track and stops a playing one. Each start stops the pending
	/// PustiSledecuPesmu by name and re-arms it with the clip length, so only one advance is ever
	/// waiting.
	/// </summary>
	void PustiPesmu(int song){
		if (song != pustenaPesma) {
			StopCoroutine ("PustiSledecuPesmu");
			for (int i = 0; i < 5; i++) {
				pesmeAudio [i].Stop ();
			}
			pesmeAudio [song].Play ();
			PustioPesmu (song);
			pustenaPesma = song;
			pesmaJePustena = true;
			StartCoroutine ("PustiSledecuPesmu", pesmeAudio [song].clip.length);
		} else {
			if(!pesmaJePustena){
				StopCoroutine("PustiSledecuPesmu");
				
				pesmeAudio[song].Play();
				PustioPesmu(song);
				pustenaPesma = song;
				pesmaJePustena = true;
				StartCoroutine ("PustiSledecuPesmu", pesmeAudio [song].clip.length);
			}
			else if(pesmaJePustena){
				StopirajPesmu(song);
			}
		}

	}

	void PustioPesmu(int song){
		//random izbor animacije

		if (brojAnim == 0) {
			// brojAnim always differs from its previous value: 0 becomes 1 or 2, 2 becomes 0 or 1,
			// and 1 becomes 0 or 2 with equal odds.
			brojAnim = Random.Range (1,3);
		}
		else if (brojAnim == 2) {
			brojAnim = Random.Range (0,2);
		}
		else if(Random.Range (0,100) < 50){
			brojAnim = 0;
		}
		else{
			brojAnim = 2;
		}
		avatarAnim.enabled = true;
		avatarAnimMali.enabled = true;
		avatarAnim.SetInteger ("BrojAnimacije", PrvaAnimacijaIgranje + brojAnim);
		avatarAnimMali.SetInteger ("BrojAnimacije", PrvaAnimacijaIgranje + brojAnim);

		stopDugme.SetActive (true);
		playDugme.SetActive (false);
		//ipisivanje trenutnog imena pesme u dnu
		trenutnaPesmaText.text = imenaPesama[song].GetComponent<TextMesh>().text;

		//ovo je ispis liste imena pesama kad se klikne playlista
		for (int i = 0; i < 5; i++) {
			// Highlights only the playing entry with gold colour, x = 0.362 and its play icon;
			// every other entry goes back to black at x = 0.
			if (i == song) {
				imenaPesama[i].GetComponent<TextMesh>().color = zlatnaBoja;
				imenaPesama[i].transform.localPosition = new Vector3(0.362f,imenaPesama[i].transform.localPosition.y,0);
				ikonicePlay[i].SetActive(true);
			} else {
				imenaPesama[i].GetComponent<TextMesh>().color = crnaBoja;
				imenaPesama[i].transform.localPosition = new Vector3(0,imenaPesama[i].transform.localPosition.y,0);
				ikonicePlay[i].SetActive(false);
			}
		}
	}

	IEnumerator PustiSledecuPesmu(float vremeTrajanja){
		yield return new WaitForSeconds (vremeTrajanja);		

		// Wraps after the last track: from index 4 the next is 0.
		int pom = ((pustenaPesma + 1) == 5) ? 0 : (pustenaPesma + 1);
		PustiPesmu (pom);

	}

	void Update () {
		//hvatanje tastera nazad za telefone
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Escape priority: the static Komunikacija flag first, then closing an open playlist,
			// and only otherwise the living-room screen.
			if(Komunikacija.Chartboost){
				if(GameObject.Find ("Komunikacija") != null){
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
			else if(playlistaPrikazana){
				playlistaPrikazana = false;
				playlistAnim.SetBool ("playlistPodignut", false);
			}
			else{
				kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);						
		}
		else if (Input.GetMouseButtonUp (0)) {
			
			string pom = RaycastFunct2DCamera(Input.mousePosition);
			// No name filter here, so two empty strings from a press and release on nothing also
			// reach KlikNa2DObjekat, which closes the playlist.
			if(rez2dKamera == pom){
				KlikNa2DObjekat(pom);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	void TogglePlaylist(){
		Debug.Log ("toggle playlist");
		if(playlistaPrikazana){
			playlistaPrikazana = false;
			playlistAnim.SetBool ("playlistPodignut", false);
		}
		else{
			playlistaPrikazana = true;
			playlistAnim.SetBool ("playlistPodignut", true);
		}
	}

	void StopirajPesmu(int song){
		StopCoroutine("PustiSledecuPesmu");
		// pustenaPesma is left as is, so a later PlayDugme restarts this same index through
		// PustiPesmu's stopped branch.
		animacije.PKMIdle ();
		stopDugme.SetActive (false);
		playDugme.SetActive (true);
		pesmaJePustena = false;
		pesmeAudio[song].Stop();
		ikonicePlay [song].SetActive (false);
		imenaPesama [song].transform.localPosition = new Vector3(0,imenaPesama[song].transform.localPosition.y,0);
	}
	void NastaviPesmu(int song){
		pesmaJePustena = true;
		PustiPesmu(song);
		ikonicePlay [song].SetActive (true);
		imenaPesama [song].transform.localPosition = new Vector3(0,imenaPesama[song].transform.localPosition.y,0);
	}

	void ToggleSound(){
		//cuvanje stanja za zvuk
		if(SettingsEkran.muzika){		
			SettingsEkran.muzika = false;
			// 2 rather than 0 marks muted; OnEnable treats any value but 1 as muted.
			PlayerPrefs.SetInt ("MuzikaOn", 2);
			soundOfIco.SetActive (true);
			AudioListener.volume = 0;
		}
		else{
			SettingsEkran.muzika = true;
			PlayerPrefs.SetInt ("MuzikaOn", 1);
			soundOfIco.SetActive (false);
			AudioListener.volume = 1;
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		Debug.Log (imeObjekta);
		if (imeObjekta == "BackDugme") {
			kojiZvuk.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
		}
		else if (imeObjekta == "PlaylistDugme") {
			kojiZvuk.PustiZvuk(0);
			TogglePlaylist();
		}
		else if (imeObjekta == "PreviousDugme") {
			kojiZvuk.PustiZvuk(0);
			// Wraps backwards: from index 0 the previous is 4.
			int pom = ((pustenaPesma - 1) == -1) ? 4 : (pustenaPesma - 1) ;
			PustiPesmu (pom);
		}
		else if (imeObjekta == "NextDugme") {
			kojiZvuk.PustiZvuk(0);
			int pom = ((pustenaPesma + 1) == 5) ? 0 : (pustenaPesma + 1);
			PustiPesmu (pom);
		}
		else if (imeObjekta == "StopDugme") {
			kojiZvuk.PustiZvuk(0);
			StopirajPesmu(pustenaPesma);
		}
		else if (imeObjekta == "PlayDugme") {
			kojiZvuk.PustiZvuk(0);
			PustiPesmu(pustenaPesma);
			stopDugme.SetActive(true);
			playDugme.SetActive (false);
		}
		else if (imeObjekta.Contains ("PesmaDugme")) {
			kojiZvuk.PustiZvuk(0);
			// The text after the ten characters of PesmaDugme must be an integer from 0 to 4;
			// PesmaDugme3 plays index 3, and a non-numeric suffix makes int.Parse throw.
			int pom = int.Parse (imeObjekta.Substring (10));
			Debug.Log ("pom je "+pom);
			PustiPesmu(pom);
			playlistaPrikazana = false;
			playlistAnim.SetBool ("playlistPodignut", false);
		}
		else if (imeObjekta == "MuteDugme") {
			kojiZvuk.PustiZvuk(0);
			ToggleSound();
		}
		else if (imeObjekta == "CoinsHolderDugme") {
			kojiZvuk.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		}
		else if (imeObjekta == "ScreenshotDugme") {
			slikaj.Slikaj();
		}

		// Checked after the chain above; an empty name means the click hit nothing, so an open
		// playlist is closed.
		if (imeObjekta == string.Empty && playlistaPrikazana) {
			playlistaPrikazana = false;
			playlistAnim.SetBool ("playlistPodignut", false);
		}
	}

	/// <summary>
	/// on == 0 stores arg in pom and sets dugmePritisnuto; other values clear it on the stored
	/// name, so calls pair press with release.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom = arg;
			if(GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null ){
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}		
		} else {
			if(GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null ){
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}		
		}
	}

	/// <summary>
	/// Returns the name of the first 3D collider within 30 units along the HudCamera ray, or an
	/// empty string on a miss.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray pom = HudCamera.ScreenPointToRay (tach +Vector3.forward*4.71f   );
		
		if (Physics.Raycast(pom, out hit, 30)) {
			return hit.transform.name;
		}
		else{
			return string.Empty;
		}
	}
}
