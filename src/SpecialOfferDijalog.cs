/*
 * Presents a discounted purchase offer. On enable it asks the Komunikacija object to check prices
 * and caches its component. It shows the static price strings at once and again 0.2 seconds later,
 * makes the Buy button blink and starts looping sound 88, which OnDisable stops. The static
 * staOtvoriti decides which screen Escape or the close button returns to. The buy button starts an
 * in-app purchase of the special-offer or the full-game product, depending on
 * Komunikacija.prikaziSpecial.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SpecialOfferDijalog : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera=string.Empty;
	
	public TextMesh cenaTrenutna;
	public TextMesh cenaSaPopustom;
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	
	private Komunikacija kom;
	
	private string cenaSpec1="$4.99";
	private string cenaSpec2="$7.99";

	public enum staDaOtvorimEnum {DecorDnevnaSoba,DressUpSoba, ShopEkran, GlavneSobe};
	/// <summary>
	/// Static, so the last value set stays for every later opening; it defaults to ShopEkran, and
	/// GlavneSobe falls to the final else and returns to the previous room.
	/// </summary>
	public static staDaOtvorimEnum staOtvoriti=staDaOtvorimEnum.ShopEkran;
	
	public GameObject BuyDugme;
	
	void OnEnable(){
		if(GameObject.Find("Komunikacija")!=null){
			// Sent before the prices are read, so ProveriCene can update Komunikacija's price
			// strings before PostaviCene copies them again.
			GameObject.Find ("Komunikacija").SendMessage("ProveriCene","sss");
		}
		
		if(GameObject.Find("Komunikacija")!=null){
			// If the object is not found, kom is not set here, and a later buy tap with kom null
			// only plays the click.
			kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		
		// The second copy in PostaviCene picks up prices that change after this frame; the
		// assignment just below shows the cached values until then.
		StartCoroutine("PostaviCene");

		cenaTrenutna.text=Komunikacija.CenaFullGame;
		cenaSaPopustom.text=Komunikacija.CenaSpecialOffer;
		if(BuyDugme.GetComponent<Animator>()!=null){
			BuyDugme.GetComponent<Animator>().SetBool("treperiDugme",true);
		}

		// Loop 88 is stopped in OnDisable, which pairs each enable with one stop.
		kojiZvuk.PustiLoop (88);
	}
	
	IEnumerator PostaviCene(){
		yield return new WaitForSeconds(0.2f);
		
		cenaTrenutna.text=Komunikacija.CenaFullGame;
		cenaSaPopustom.text=Komunikacija.CenaSpecialOffer;
	}
	
	void OnDisable(){
		kojiZvuk.ZaustaviLoop(88);
	}
	
	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape)){
			// Escape maps staOtvoriti to the same screen as the close button.
			if(staOtvoriti==staDaOtvorimEnum.ShopEkran){
				kontrolaProtoka.UpaliShopZaCoins();
			}else if(staOtvoriti==staDaOtvorimEnum.DecorDnevnaSoba){
				kontrolaProtoka.UpaliDecorSobuDnevnu();
			}else if(staOtvoriti==staDaOtvorimEnum.DressUpSoba){
				kontrolaProtoka.UpaliDressUpSobu();
			}else {
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}

		if(Input.GetMouseButtonDown(0)){
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}else if(Input.GetMouseButtonUp(0)){
			if(rez2dKamera==RaycastFunct2DCamera(Input.mousePosition)){
				KlikNa2DObjekat(RaycastFunct2DCamera(Input.mousePosition));
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	
	}
	
	
	private string pom=string.Empty;
	void KlikNa2DObjekat(string imeObjekta){
		
		if(imeObjekta=="xDugmeBuyFullGame"){
			kojiZvuk.PustiZvuk(0);
			if(staOtvoriti==staDaOtvorimEnum.ShopEkran){
				kontrolaProtoka.UpaliShopZaCoins();
			}else if(staOtvoriti==staDaOtvorimEnum.DecorDnevnaSoba){
				kontrolaProtoka.UpaliDecorSobuDnevnu();
			}else if(staOtvoriti==staDaOtvorimEnum.DressUpSoba){
				kontrolaProtoka.UpaliDressUpSobu();
			}else {
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
			
		}else if(imeObjekta=="BuySpecialDugme"){
			kojiZvuk.PustiZvuk(0);
			// Kupi Special Offer
			if(Komunikacija.prikaziSpecial){
				if(kom!=null){
					kom.InAppKupovina("InAppSpecialOffer");	
				}
			}else{
				if(kom!=null){
					kom.InAppKupovina("InAppFullGame");	
				}
			}
		}
	}
	
	
	/// <summary>
	/// BuySpecialDugme stops blinking while held and blinks again on release; other buttons only
	/// toggle dugmePritisnuto. The log line runs on every press and release.
	/// </summary>
	void AnimacijaDugmeta(string arg,int onn){
		
		Debug.Log ("AnimacijaDugmeta "+arg+" je: "+onn);
		
		if(onn==0){
			pom=arg;
			
			if(pom=="BuySpecialDugme"){
				if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme",false);
				}
			}
			
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
			
		}else{
		
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}

			
			if(pom=="BuySpecialDugme"){
				if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme",true);
				}
			}
			
		}
		
	}
	
	
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit=new RaycastHit();
		Ray rayHud= HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(rayHud,out hit,30)) {
			return hit.transform.name;
		}
		
		return string.Empty;
	}
	
}
