/*
 * Shows a dialog that ends the same way from every exit. Back (when the Komunikacija.Chartboost
 * flag is off), the x button, the OK button and a tap on IspredGlavneKamere all call
 * dnevnaSkripta.AktivirajSargarepuSaCekanjem and then kontrolaDijaloga.UgasiDijaloge. While
 * enabled it holds KontrolaDijaloga.aktivanDijalog true. Disabling clears the flag and sets
 * Time.timeScale back to 1.
 */
using UnityEngine;

public class SargarepaDijalog : MonoBehaviour {
	public KontrolaDijaloga kontrolaDijaloga;
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public DnevnaSoba dnevnaSkripta;
	private string pom = string.Empty;

	void Start () {
	
	}
	
	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog=true;
	}

	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog=false;
		Time.timeScale=1;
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
				// Back closes like every button below: the carrot runs after the dialog is gone.
				dnevnaSkripta.AktivirajSargarepuSaCekanjem();
				kontrolaDijaloga.UgasiDijaloge();
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			// This is the raycast result at button-down, or an empty string when nothing was hit
			// within 30 units.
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
		if(imeObjekta=="xDugme")
		{
			dnevnaSkripta.AktivirajSargarepuSaCekanjem();
			kontrolaDijaloga.UgasiDijaloge();
		}
		else if(imeObjekta=="OKSargarepaDugme")
		{
			dnevnaSkripta.AktivirajSargarepuSaCekanjem();
			kontrolaDijaloga.UgasiDijaloge();
		}
		else if(imeObjekta=="IspredGlavneKamere")
		{
			dnevnaSkripta.AktivirajSargarepuSaCekanjem();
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
	/// Casts a ray from HudCamera through the given screen point. Returns the name of the first hit
	/// transform within 30 units, or an empty string.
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
