/*
 * Shows an exit confirmation that pauses game time: OnEnable sets Time.timeScale to 0 and raises
 * the shared dialog flag, and OnDisable restores scale 1 and clears the flag. Taps use the same
 * press/release raycast matching as the other dialogs. YesDugme asks KontrolaEnergija to store
 * state on exit, while xDugme, NoDugme and Escape start a screen transition and close the dialogs.
 */
using UnityEngine;

public class ExitDijalog : MonoBehaviour {


	public KontrolaDijaloga kontrolaDijaloga;

	public Camera HudCamera;
	private string rez2dKamera;
	
	public KontrolaEnergija energije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	public KontrolaZvuka kojiZvuk;

	private string pom=string.Empty;
	
	
	void Start () {
	}
	
	void OnEnable(){
		KontrolaDijaloga.aktivanDijalog=true;
		// Time-scaled timers and physics stop while this is active; the scale returns to 1 only in
		// OnDisable, so the dialog has to be deactivated to resume play.
		Time.timeScale=0;
	}

	void OnDisable(){
		Time.timeScale=1;
		KontrolaDijaloga.aktivanDijalog=false;
	}
	
	void Update () {


		if(Input.GetKeyUp(KeyCode.Escape)){

			// While Komunikacija.Chartboost is set, Escape only sends SkloniChartboost and does
			// not leave this dialog.
			if(Komunikacija.Chartboost){
				{
					if(GameObject.Find("Komunikacija")!=null){
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
					}
				}
			}else{
				kontrolaProtoka.UpaliTranziciju();
				 kontrolaDijaloga.UgasiDijaloge();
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
	
	
	
	void KlikNa2DObjekat(string imeObjekta){
		// The click sound plays for every matched tap, even on names that match no branch below.
		kojiZvuk.PustiZvuk(0);

		if(imeObjekta=="xDugme"){
			kontrolaProtoka.UpaliTranziciju();
			 kontrolaDijaloga.UgasiDijaloge();
			
		}else if(imeObjekta=="YesDugme"){
			// This branch neither closes the dialog nor restores the time scale here; it only
			// calls ZapamtiNaIzlazuIzIgre.
			energije.ZapamtiNaIzlazuIzIgre();
		
		}else if(imeObjekta=="NoDugme"){
			kontrolaProtoka.UpaliTranziciju();
			 kontrolaDijaloga.UgasiDijaloge();
		
		}
	}
	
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
		Ray rayHud= HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(rayHud,out hit,30)) {
			return hit.transform.name;
		}
		
		return string.Empty;
	}
	
}
