/*
 * Runs a dialog that sets KontrolaDijaloga.aktivanDijalog and plays a sound when shown, then
 * clears the flag and sets Time.timeScale to 1 when hidden. Back or its x button hides it by
 * deactivating its own GameObject, which triggers OnDisable. Taps count only when the raycast
 * names at press and release match.
 */
using UnityEngine;

public class RewardGlavnaDijalog : MonoBehaviour {
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	private string pom = string.Empty;

	void Start () {
	
	}

	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog=true;
		kojiZvuk.PustiZvuk(47);

	}

	void OnDisable()
	{
		// Whatever value Time.timeScale had while the dialog was up, time runs at normal speed
		// again after it closes.
		Time.timeScale=1;
		KontrolaDijaloga.aktivanDijalog=false;
	}

	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}

			}
			else
			{
				this.gameObject.SetActive(false);
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKameraIzlaz=RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera==rez2dKameraIzlaz)
			{
				KlikNa2DObjekat(rez2dKameraIzlaz);	
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta) {
		// The sound plays before the name is checked, so any completed tap plays it, even one that
		// hits no button.
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta=="xDugmeRewardIgre")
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
