/*
 * Asks the player about notification permission while game time is paused. OnEnable sets
 * Time.timeScale to 0 and raises KontrolaDijaloga.aktivanDijalog; OnDisable restores both, so
 * closing through SetActive(false) also resumes play. xDugmeNotifPerm just closes, while OKDugme
 * first records NotifDijalogPrikazan in PlayerPrefs and asks Komunikacija to request the
 * permission.
 */
using UnityEngine;

public class notifPermisijaDijalog : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
	
	private string pom=string.Empty;
	
	
	
	void Start () {
	
	}

	void OnEnable(){
		KontrolaDijaloga.aktivanDijalog=true;
		Time.timeScale=0;
	}

	void OnDisable(){
		Time.timeScale=1;
		KontrolaDijaloga.aktivanDijalog=false;
	}
	
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}else if(Input.GetMouseButtonUp(0)){
			// A tap fires only if press and release raycasts return the same name; dragging off a
			// button cancels it.
			if(rez2dKamera==RaycastFunct2DCamera(Input.mousePosition)){
				KlikNa2DObjekat(RaycastFunct2DCamera(Input.mousePosition));
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta){
		kojiZvuk.PustiZvuk(0);

		if(imeObjekta=="xDugmeNotifPerm"){
			gameObject.SetActive(false);
		
		}else if(imeObjekta=="OKDugme"){
			// Only the OK path writes this key; closing with the x leaves it unset.
			PlayerPrefs.SetString("NotifDijalogPrikazan","sss");
			if(GameObject.Find("Komunikacija")!=null){
				// If no Komunikacija object exists, the key is still saved and the dialog still
				// closes.
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","UpaliPermisijuZaNotif");
			}
			gameObject.SetActive(false);
		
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
