/*
 * Handles a simple closable panel. A tap that presses and releases on xDugmeTryThese, or the Back
 * key, hides it by deactivating its GameObject. Unlike the other dialogs, it sets no shared dialog
 * flag and has no Komunikacija.Chartboost check, so Back always closes it.
 */
using UnityEngine;

public class TryTheseDijalog : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	
	private string pom = string.Empty;
	
	
	
	void Start () {
		
	}

	void Update () {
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
		// Back is checked after the mouse handling, so a tap and Back in the same frame both run.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			this.gameObject.SetActive(false);
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta) {
		if(imeObjekta=="xDugmeTryThese")
		{
			this.gameObject.SetActive(false);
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
			// On release, arg is ignored and the bool is cleared on the object name stored in pom
			// at press time.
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
