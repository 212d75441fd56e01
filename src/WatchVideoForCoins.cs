/*
 * Starts a video ad and counts it as watched as soon as it is enabled. OnEnable increments
 * DnevnaSoba.brojOdgledanihVidea, asks the Komunikacija object to play the ad and calls
 * kontrolaDijaloga.UgasiDijaloge. The WatchDugme button repeats those same three steps, while the
 * x button or Back only closes. Disabling clears the shared dialog flag and sets Time.timeScale to
 * 1.
 */
using UnityEngine;

public class WatchVideoForCoins : MonoBehaviour {
	public KontrolaDijaloga kontrolaDijaloga;
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public TextMesh dobitakVideoTXT;
	private string pom = string.Empty;

	void Start () {
	
	}

	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog=true;

		// The counter rises even when no Komunikacija object is found and no video is requested.
		DnevnaSoba.brojOdgledanihVidea++;
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame");	
		}
		kontrolaDijaloga.UgasiDijaloge();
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
			if(rez2dKamera==rez2dKameraIzlaz)
			{
				KlikNa2DObjekat(rez2dKameraIzlaz);	
			}
			AnimacijaDugmeta(rez2dKamera,1);//anim
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta) {
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta=="xDugmeWatchVideoForCoins")
		{
			kontrolaDijaloga.UgasiDijaloge();
		}
		else if(imeObjekta=="WatchDugme")
		{
			// Each WatchDugme press adds one more, so one opening plus one press counts two
			// videos.
			DnevnaSoba.brojOdgledanihVidea++;
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame");	
			}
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

	/// <summary>
	/// Returns the hit transform's name, or an empty string when nothing lies within 30 units along
	/// the ray.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}

}
