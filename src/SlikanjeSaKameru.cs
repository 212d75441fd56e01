/*
 * Selfie screen that shows a live device camera on the SlikaPrava quad. The user can switch
 * cameras, pause, unpause or reset a model through kontrolaModela, and take a photo through
 * ScreenShotKontroler. OnEnable picks a camera index, shows the tutorial the first time by a
 * PlayerPrefs key, and starts StartCamera. OnDisable and the back paths stop the camera texture.
 * Update treats a press and release on the same HUD object as a click.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class SlikanjeSaKameru : MonoBehaviour {
	public GameObject Tutorijal;
	public GameObject TutorijalDeo1;
	public GameObject switchCameraDugme;
	public GameObject PauseDugme;
	public GameObject UnpauseDugme;
	 
	public Material Slika;
	
	public Camera HudCamera;
	private string rez = string.Empty;
	
	/// <summary>
	/// Set true once a camera plays and false in OnDisable. Closing the tutorial restarts the
	/// camera only when this is false.
	/// </summary>
	private bool KameraAktivna;
	private WebCamTexture TeksturaKamera;
	/// <summary>
	/// Index into WebCamTexture.devices; the switch button toggles it between 0 and 1.
	/// </summary>
	private int red_brojKamere;
	string putanja = string.Empty;
	public string deviceName;
	public GameObject SlikaPrava;
	public GameObject stroka;

	private string pom = string.Empty;
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaModelaSlikanje kontrolaModela;
	public ScreenShotKontroler slikajSkripta;
	
	/// <summary>
	/// True from a press that hits any object until the next release. Being static, it can be read
	/// from other scripts.
	/// </summary>
	public static bool klinkuoNaDugme = false;

	void OnEnable () {
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "SelfieEkran");
		}
		if (stroka != null){
			stroka.SetActive(false);
		}
		PauseDugme.SetActive(true);
		UnpauseDugme.SetActive(false);
		WebCamDevice[] devices = WebCamTexture.devices;
		// Index 1 with two or more devices, otherwise 0. With no devices, index 0 throws inside
		// StartCamera and is caught there.
		if (devices.Length < 2){	
			red_brojKamere = 0;
		}
		else{
			red_brojKamere = 1;
		}
		if (!PlayerPrefs.HasKey("TutSlikanjeKamerom")){
			// Only the presence of the key is checked; its value is never read.
			PlayerPrefs.SetString("TutSlikanjeKamerom","sss");
			Tutorijal.SetActive(true);
			TutorijalDeo1.SetActive(true);
		}
		else{
			Tutorijal.SetActive(false);
			TutorijalDeo1.SetActive(false);
		}
		StartCoroutine(StartCamera());
	}

	/// <summary>
	/// TeksturaKamera stays null until StartCamera creates it, and on a device without a camera.
	/// </summary>
	void OnDisable () {
		if (stroka != null){
			stroka.SetActive(true);
		}
		KameraAktivna = false;
		if (TeksturaKamera != null){
			TeksturaKamera.Stop();
		}
	}
	
	IEnumerator StartCamera(){
		Resources.UnloadUnusedAssets();
		yield return new WaitForSeconds(0.2f);
		
		// The quad stays hidden until the camera delivers frames of usable size.
		SlikaPrava.SetActive(false);
		WebCamDevice[] devices = WebCamTexture.devices;
		// Failures are logged and end the start, so the wait loop below never runs without a camera.
		try{
			if (WebCamTexture.devices != null){
				deviceName =  devices[red_brojKamere].name;
			}
			
			if (devices.Length < 2){
				switchCameraDugme.SetActive(false);
			}
			
			TeksturaKamera = new WebCamTexture(devices[red_brojKamere].name, Screen.width, Screen.height);
			TeksturaKamera.Play();
			KameraAktivna = true;
			Slika.mainTexture = TeksturaKamera;
			
		}
		catch (System.Exception e){
			Debug.Log(e.ToString());
			yield break;
		}
		
		// Checks every two frames until the camera reports a height of at least 50, and only then
		// sizes the quad.
		while (TeksturaKamera.height < 50){
			yield return null;
			yield return null;
		}
		
		
		
		SlikaPrava.SetActive(true);
		// Quad length from the camera aspect against a 5.3714 base, e.g. 720/1280 gives 3.02.
		float duzina = (5.3714f*TeksturaKamera.height)/TeksturaKamera.width;
		// Compares the camera's height-to-width ratio with the screen's. A 720/1280 camera
		// (0.5625) on a 1080x1920 portrait screen (1.78) switches to 6.70; on a 1920x1080
		// landscape screen the ratios are equal and 3.02 stays.
		if (duzina/5.3714f < ((float)Screen.height/Screen.width)){
			duzina = 6.70f;
		}
		
		Debug.Log (TeksturaKamera.videoRotationAngle);
		// The back camera is turned by the negative video angle and the front camera by the
		// positive one. The front image is also mirrored by a negative x scale. At 90 or 270
		// degrees the axes swap, so duzina goes on x.
		if (!devices[red_brojKamere].isFrontFacing){
			Debug.Log ("Zadnja Kamera");
			SlikaPrava.transform.localRotation = Quaternion.Euler (8.319f, 8.800034f, -TeksturaKamera.videoRotationAngle);
			if (TeksturaKamera.videoRotationAngle == 90 || TeksturaKamera.videoRotationAngle == 270){
				SlikaPrava.transform.localScale = new Vector3(duzina,5.02f,1f);
			}
			else{
				SlikaPrava.transform.localScale = new Vector3(5.02f,duzina,1f);
			}
		}
		else{
			Debug.Log ("Prednja Kamera");
			SlikaPrava.transform.localRotation = Quaternion.Euler (8.319f, 8.800034f, TeksturaKamera.videoRotationAngle);
			if (TeksturaKamera.videoRotationAngle == 90 || TeksturaKamera.videoRotationAngle == 270){
				SlikaPrava.transform.localScale = new Vector3(-duzina,5.02f,1f);
			}
			else{
				SlikaPrava.transform.localScale = new Vector3(-5.02f,duzina,1f);
			}
		}
	}

	/// <summary>
	/// Sends SelfieAch to brojacAchivement if that object exists, then asks for a capture.
	/// ScreenShotKontroler ignores the request while an earlier capture is still running.
	/// </summary>
	private void ZavshiSlikanje(){
		if (GameObject.Find("brojacAchivement") != null)
		{
			GameObject.Find("brojacAchivement").SendMessage("SelfieAch");
		}
		slikajSkripta.Slikaj();
	}

	void Start () {
		if (!Directory.Exists(Application.persistentDataPath+"/MyTalkingPanda"))
		{
			Directory.CreateDirectory(Application.persistentDataPath+"/MyTalkingPanda");
		}
	}

	void Update () {
		// Escape does nothing while Komunikacija.Chartboost is set. Otherwise it first closes an
		// open tutorial; a second press stops the camera and goes back.
		if (Input.GetKeyUp(KeyCode.Escape) && !Komunikacija.Chartboost)
		{
			if (Tutorijal.activeInHierarchy)
			{
				Tutorijal.SetActive(false);
				TutorijalDeo1.SetActive(false);
			}
			else{
				if (TeksturaKamera != null){
					TeksturaKamera.Stop();
				}
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}

		if (Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct2DCamera(Input.mousePosition);

			AnimacijaDugmeta(rez,0);
			
			if (rez != string.Empty){
				klinkuoNaDugme = true;
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			klinkuoNaDugme = false;
			string final = RaycastFunct2DCamera(Input.mousePosition);
			if (rez == final)
			{
				if (final == "SwitchCameraDugme"){
					kojiZvuk.PustiZvuk(0);
					
					// The current texture is stopped before StartCamera builds a new one for the
					// other index.
					TeksturaKamera.Stop();
					if (red_brojKamere == 0){
						red_brojKamere = 1;
					}
					else{
						red_brojKamere = 0;
					}
					StartCoroutine(StartCamera());
				}
				else if (final == "DonePhotoDugme"){
					ZavshiSlikanje();
				}
				else if (final == "BackDugme"){
					kojiZvuk.PustiZvuk(0);
					if (TeksturaKamera != null){
						TeksturaKamera.Stop();
					}
					kontrolaProtoka.UpaliPrethodnuSobu();
				}
				else if (final == "HelpDugme"){
					kojiZvuk.PustiZvuk(0);
					Tutorijal.SetActive(true);
					TutorijalDeo1.SetActive(true);
				}
				else if (final == "Tutorijal"){
					kojiZvuk.PustiZvuk(0);
					Tutorijal.SetActive(false);
					TutorijalDeo1.SetActive(false);
					if (!KameraAktivna){
						StartCoroutine(StartCamera());
					}
				}
				else if (final == "PauseDugme"){
					kojiZvuk.PustiZvuk(0);
					PauseDugme.SetActive(false);
					UnpauseDugme.SetActive(true);
					kontrolaModela.ZakociModel();
				}
				else if (final == "UnpauseDugme"){
					kojiZvuk.PustiZvuk(0);
					PauseDugme.SetActive(true);
					UnpauseDugme.SetActive(false);
					kontrolaModela.OtkociModel();
				}
				else if (final == "ResetDugme"){
					kojiZvuk.PustiZvuk(0);
					kontrolaModela.ResetujModel();
				}
			}
			AnimacijaDugmeta(rez,1);
		}
	}
	
	/// <summary>
	/// Same press and release handling as in ShareSlikeEkran: pom holds the name pressed, so
	/// release clears that object.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if ( Physics.Raycast( ray, out hit , 30f ) )
		{
			return hit.transform.name;
		}
		else{
			return string.Empty;
		}
	}
}
