/*
 * Shows a save-confirmation popup that closes itself. A tap counts only when the HUD-camera
 * raycast finds the same object name on press and release, and xDugme or OKDugme deactivates this
 * GameObject. It sets no dialog flag and no time scale and does not handle Escape.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuccsefulSave : MonoBehaviour {
	
	public Camera HudCamera;
	private string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
	
	private string pom=string.Empty;
	
	
	void Start () {
	
	}
	

	void Update () {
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
		// The click sound plays for every matched tap, even on objects other than the two buttons.
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta=="xDugme"){
			gameObject.SetActive(false);
		
		}else if(imeObjekta=="OKDugme"){
			gameObject.SetActive(false);
		
		}
	}
	
	/// <summary>
	/// pom carries the pressed name from press to release, so the release clears the animation on
	/// the button that was pressed, not on whatever lies under the pointer.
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
	
	/// <summary>
	/// A miss within 30 units returns an empty string, which matches no button name.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit=new RaycastHit();
		Ray rayHud= HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(rayHud,out hit,30)) {
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
