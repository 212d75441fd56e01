/*
 * Runs a dialog that offers the player a stored health potion. On enable it raises the shared
 * KontrolaDijaloga.aktivanDijalog flag, loads a four-slot count array from PlayerPrefsX and shows
 * slot 2 as the potion count. On disable it clears the flag and writes the array back, so a potion
 * spent in between is saved only when the dialog closes. Update turns Escape and HUD-camera taps
 * into button actions, and a tap counts only if the press and the release hit the same object.
 */
using UnityEngine;

 
public class BolestanDijalog : MonoBehaviour {
	
	
	public KontrolaDijaloga kontrolaDijaloga;

	public Camera HudCamera;
	private string rez2dKamera;
	
	public TextMesh brojPotionaText;
	
	private int[] kolicinaNamirnicaPotions=new int[4];

	public static bool zaMiniGames = false;
	public static bool izHowToPlay;
	
	public KontrolaZvuka kojiZvuk;
	
	public KontrolaEnergija energije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	
	public GameObject zvezdice;
	public GameObject efekatPotionHealth;
	
	void Start () {
		
	}
	
	void OnEnable(){
		KontrolaDijaloga.aktivanDijalog=true;
		// Slot 2 of this array is the only one this dialog reads or changes; the other slots are
		// written back unchanged in OnDisable.
		kolicinaNamirnicaPotions=PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);
		brojPotionaText.text=kolicinaNamirnicaPotions[2].ToString();
	}

	void OnDisable(){
		KontrolaDijaloga.aktivanDijalog=false;
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions",kolicinaNamirnicaPotions);
	}
	
	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape)){

			// While Komunikacija.Chartboost is set, Escape only sends SkloniChartboost and leaves
			// this dialog open.
			if(Komunikacija.Chartboost){
				{
					if(GameObject.Find("Komunikacija")!=null){
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
					}
				}
			}else{
				 kontrolaDijaloga.UgasiDijaloge();
			}
		}

		if(Input.GetMouseButtonDown(0)){
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}else if(Input.GetMouseButtonUp(0)){
			// The click fires only when the release raycast returns the same name as the press, so
			// dragging off a button cancels it; two misses both give an empty name, which matches
			// no branch in KlikNa2DObjekat.
			if(rez2dKamera==RaycastFunct2DCamera(Input.mousePosition)){
				KlikNa2DObjekat(RaycastFunct2DCamera(Input.mousePosition));
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	
	}
	
	
	private string pom=string.Empty;
	void KlikNa2DObjekat(string imeObjekta){
		
		if(imeObjekta=="xDugmeToTired"){
			kojiZvuk.PustiZvuk(0);
			 kontrolaDijaloga.UgasiDijaloge();
			
		}else if(imeObjekta=="PotionDugme"){
			Debug.Log ("popij potion");
			// With at least one potion, it is spent: achievement and analytics messages go out,
			// the effect is shown, the count drops by one and PopioPotionHealth runs. With zero,
			// the tap opens the fridge screen instead.
			if(kolicinaNamirnicaPotions[2]>0){
				if(GameObject.Find("brojacAchivement")!=null){
					GameObject.Find("brojacAchivement").SendMessage("PopioHealthPotion");
				}
				efekatPotionHealth.SetActive(true);
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","PopioPotionHealthIzDijaloga");
				}
				kojiZvuk.PustiZvuk(59);
			Debug.Log("popij");
			kolicinaNamirnicaPotions[2]--;
			energije.PopioPotionHealth();
			
			 kontrolaDijaloga.UgasiDijaloge();
			}else{
				kojiZvuk.PustiZvuk(0);
				kontrolaProtoka.UpaliFrizider();
				kontrolaDijaloga.UgasiDijaloge();
			}
		}
	}
	
	/// <summary>
	/// On a press (on 0) it remembers the hit name in pom and sets dugmePritisnuto; any other value
	/// clears it on the name pom holds, so the release resets the pressed button even if the
	/// pointer moved.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on){
		if(on==0){
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else{
			
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit=new RaycastHit();
		// The screen point is pushed 4.71 units along z before the ray is built from the HUD
		// camera; only colliders within 30 units count, and a miss returns an empty string.
		Ray rayHud= HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(rayHud,out hit,30)) {
			return hit.transform.name;
		}
		
		return string.Empty;
	}
	
}
