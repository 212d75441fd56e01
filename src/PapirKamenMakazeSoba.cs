/*
 * Runs a round-based three-choice hand game against an animated character. A press and release on
 * the same 2D button, found by a raycast from HudCamera, passes choice 1, 2 or 3 to the Igra
 * coroutine. Igra shows icons, draws a random opponent choice, plays an outcome animation and may
 * award coins through UgasiNovcic. OnDisable stops both coroutines by name and resets the icons
 * and buttons, so leaving mid-round returns the screen to idle.
 */
using UnityEngine;
using System.Collections;

public class PapirKamenMakazeSoba : MonoBehaviour {
	
	public GameObject[] IgracIkonice;
	public GameObject[] KucheIkonice;
	public GameObject[] SlonceIkonice;
	public GameObject PKMDugmici;
	public KontrolaAnimacija animacije;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public GameObject novcic,ZvezdiceNovcic;

	/// <summary>
	/// Static, so the value outlives this screen; only the CoinsHolderDugme click sets it, to true.
	/// </summary>
	public static bool shopIzPKM = false;

	public Camera HudCamera;
	string rez2dKamera;

	public GameObject pkmTutorijal;
	public KontrolaEnergija energije;


	
	/// <summary>
	/// Incremented only at the very end of Igra, so a round stopped by OnDisable is not counted.
	/// </summary>
	int brojacPartija;
	/// <summary>
	/// Name of the object under the last press, kept between the press and release calls of
	/// AnimacijaDugmeta.
	/// </summary>
	string pom = string.Empty;
	
	void OnEnable () {

		animacije.ZaustaviCekanje (0);
		animacije.UgasiSlushanje();
		kojiZvuk.ZaustaviZvuk ();

		animacije.PKMIdle ();

	}

	void OnDisable() {

		energije.DodajEnergijuDnevna (10);

		StopCoroutine("UgasiNovcic");
		if (novcic != null) {
			novcic.SetActive (false);
		}

		// Stopping by name works because Odabir used the string overload; the loop indexes 0 to 2,
		// so each icon array needs at least three elements.
		StopCoroutine ("Igra");
		for (int i = 0; i < 3; i++) {			
			IgracIkonice [i].SetActive (false);
			KucheIkonice [i].SetActive (false);
			SlonceIkonice [i].SetActive (false);
		}
		PKMDugmici.SetActive (true);
	}

	public void Odabir(int izbor){
		// izbor comes as 1, 2 or 3 from KlikNa2DObjekat and Igra uses it as index izbor - 1.
		StartCoroutine ("Igra", izbor);
	}

	IEnumerator Igra(int odabir){
		PKMDugmici.SetActive (false);
		IgracIkonice [odabir - 1].SetActive (true);
		// Integer Random.Range excludes the upper bound, so random is 1, 2 or 3, the same scale as
		// odabir.
		int random = Random.Range (1, 4);
		if ( random == 1){
			animacije.PKMIzabraoPapir();
			SlonceIkonice[0].SetActive(true);
			yield return new WaitForSeconds (3f);
		}
		else if(random == 2){
			animacije.PKMIzabraoKamen();
			SlonceIkonice[1].SetActive(true);
			yield return new WaitForSeconds (3f);
		}
		else{
			animacije.PKMIzabraoMakaze();
			SlonceIkonice[2].SetActive(true);
			yield return new WaitForSeconds (3f);
		}
		// Equal values call PKMNereseno; the pairs (odabir, random) = (1,2), (2,3), (3,1) call
		// PKMIzgubio and award coins, while (1,3), (2,1), (3,2) call PKMPobedio. Example: odabir
		// 3, random 1 gives PKMIzgubio plus the coin.
		if (odabir == random){
			animacije.PKMNereseno();
		}
		else if (odabir == 1){
			if (random == 2) {
				animacije.PKMIzgubio();
				PrikaziNovcic();
			}
			else{
				animacije.PKMPobedio();
			}
		}
		else if (odabir == 2){
			if (random == 1) {
				animacije.PKMPobedio();
			}
			else{
				animacije.PKMIzgubio();
				PrikaziNovcic();
			}
		}
		else if (odabir == 3){
			if (random == 1) {
				animacije.PKMIzgubio();
				PrikaziNovcic();
			}
			else{
				animacije.PKMPobedio();
			}
		}


		// Keeps the outcome visible for three seconds before the reset that shows the buttons for
		// the next round.
		yield return new WaitForSeconds (3f);
		animacije.PKMIdle ();
		for (int i = 0; i < 3; i++) {			
			IgracIkonice [i].SetActive (false);
			KucheIkonice [i].SetActive (false);
			SlonceIkonice [i].SetActive (false);
		}
		PKMDugmici.SetActive (true);

		brojacPartija++;
	}

	IEnumerator PozoviReklame(){
		yield return new WaitForSeconds (1f);
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("Reklame", "KrajMiniIgrice");
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}

	void PrikaziNovcic(){		
		// Started by name so OnDisable can stop it; if stopped before its wait ends, the five
		// coins are not added.
		StartCoroutine("UgasiNovcic",3f);		
	}

	/// <summary>
	/// Shows the coin and plays sound 3, then after 0.7 s instantiates ZvezdiceNovcic, hides the
	/// coin, moves its first child to x = 100 and adds 5 to CoinsKontroler.brojKoina.
	/// </summary>
	IEnumerator UgasiNovcic(float time){
		novcic.SetActive (true);
		kojiZvuk.PustiZvuk (3);
		yield return new WaitForSeconds (0.7f);
		GameObject zvez = Instantiate (ZvezdiceNovcic);					
		novcic.SetActive (false);
		novcic.transform.GetChild(0).position = new Vector3(100f,0,0);
		CoinsKontroler.brojKoina += 5;
	}
	
	// Update is called once per frame
	void Update () {
		//hvatanje tastera nazad za telefone
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Escape is handled in priority order: the static Komunikacija flag first, then an
			// open tutorial, and only otherwise UpaliMiniGames.
			if(Komunikacija.Chartboost){
				if(GameObject.Find ("Komunikacija") != null){
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
			else if(pkmTutorijal.activeInHierarchy){
				pkmTutorijal.SetActive(false);
			}
			else{
				kontrolaProtoka.UpaliMiniGames();
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);					
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp (0)) {
			// This local shadows the pom field; a release counts only if it hits the press object
			// and that name contains Dugme, so dragging between buttons fires nothing.
			string pom = RaycastFunct2DCamera(Input.mousePosition);
			if(pom.Contains("Dugme") && rez2dKamera == pom){
				KlikNa2DObjekat(pom);
			}
			// Runs after the click check so the pressed bool is cleared on the object stored at
			// press time, even when the release lands elsewhere.
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		kojiZvuk.PustiZvuk(0);
		if (imeObjekta == "PapirDugme") {
			Odabir(1);
		}
		if (imeObjekta == "KamenDugme") {
			Odabir(2);
		}
		if (imeObjekta == "MakazeDugme") {
			Odabir(3);
		}
		if (imeObjekta == "TutorialPKMDugme") {
			pkmTutorijal.SetActive(false);
		}
		if (imeObjekta == "ClosePKMDugme") {
			kontrolaProtoka.UpaliMiniGames();
		}

		if (imeObjekta == "CoinsHolderDugme") {
			// Sound 0 plays a second time here, after the one at the top of this method.
			kojiZvuk.PustiZvuk(0);
			shopIzPKM = true;
			kontrolaProtoka.UpaliShopZaCoins();
		}
	}

	/// <summary>
	/// on == 0 stores arg in pom and sets dugmePritisnuto on its Animator; any other value ignores
	/// arg and clears the bool on the stored name, so calls must come in press/release pairs.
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
	/// Casts from HudCamera through the screen point, with z offset 4.71, up to 30 units;
	/// Physics.Raycast finds only 3D colliders, and a miss returns an empty string.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray pom = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		if (Physics.Raycast(pom, out hit, 30)) {
			return hit.transform.name;
		}
		else{
			return string.Empty;
		}
	}
}
