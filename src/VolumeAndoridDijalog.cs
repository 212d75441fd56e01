/*
 * Shows a dialog whose only action is OkDugme, which closes it through
 * kontrolaDijaloga.UgasiDijaloge. Back does the same unless the Komunikacija.Chartboost flag is
 * set, in which case the Komunikacija object is messaged instead. While enabled it keeps
 * KontrolaDijaloga.aktivanDijalog true. Disabling clears the flag and sets Time.timeScale to 1.
 */
using UnityEngine;

public class VolumeAndoridDijalog : MonoBehaviour {
	public KontrolaDijaloga kontrolaDijaloga;
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	private string pom = string.Empty;

	void Start () {
	
	}

	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog=true;
	}

	void OnDisable()
	{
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
				kontrolaDijaloga.UgasiDijaloge();
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);//anim
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKameraIzlaz=RaycastFunct2DCamera(Input.mousePosition);
			// A click needs the same object name at press and release. Dragging off a button
			// cancels the click but still ends its press animation below.
			if(rez2dKamera==rez2dKameraIzlaz)
			{
				KlikNa2DObjekat(rez2dKameraIzlaz);	
			}
			AnimacijaDugmeta(rez2dKamera,1);//anim
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta) {
		
		// The sound plays for every completed tap before the name is checked, including taps that
		// hit no button.
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta=="OkDugme")
		{
			kontrolaDijaloga.UgasiDijaloge();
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
