/*
 * Saves a screenshot as the next free Photo0<n>.png in the MyTalkingLadyDog folder under
 * persistent data, shows it on the slika quad, then turns on the share screen. Slikaj uses
 * mozeSlika so that only one ScreenShot coroutine runs at a time. ScreenShot hides Kamera while it
 * captures, waits for the file, and loads it into SlikanaSlika1. It also stores the image aspect
 * in the static odnosShareSlika, which ShareSlikeEkran uses to scale its quads.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ScreenShotKontroler : MonoBehaviour {

	public GameObject slika;
	public Material SlikanaSlika1;
	public GameObject Kamera;
	private string putanja;
	public static float odnosShareSlika = 0;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka zvuci;
	private bool mozeSlika = true;

	void Start () {
		if (!Directory.Exists(Application.persistentDataPath+"/MyTalkingLadyDog"))
		{
			Directory.CreateDirectory(Application.persistentDataPath+"/MyTalkingLadyDog");
		}
	}

	public void Slikaj(){
		if (mozeSlika)
		{
			PustiZvukSlikanja();
			mozeSlika = false;
			StartCoroutine("ScreenShot");
		}
	}

	IEnumerator ScreenShot(){
		int brojka;
		if (PlayerPrefs.HasKey("brojka"))
		{
			brojka = PlayerPrefs.GetInt("brojka");
		}
		else{
			brojka = 0;
		}
		brojka++;

		Kamera.SetActive(false);

		// Skips numbers whose file already exists. If the stored brojka is 4 and Photo05.png is
		// present, the loop settles on 6 and 6 is saved.
		while (File.Exists(Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+brojka.ToString()+".png")){
			brojka++;
		}
		
		PlayerPrefs.SetInt ("brojka", brojka);
		putanja = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+brojka.ToString()+".png";
		Debug.Log (putanja);
		yield return new WaitForFixedUpdate();
		Resources.UnloadUnusedAssets();
		if (Screen.width < 800)
		{
			Application.CaptureScreenshot("/MyTalkingLadyDog/Photo0"+brojka.ToString()+".png", 1);
		}
		else{
			Application.CaptureScreenshot("/MyTalkingLadyDog/Photo0"+brojka.ToString()+".png", 1);
		}
		// Polls every two frames until the file is on disk. If it never appears, the coroutine
		// never ends and mozeSlika stays false.
		while (!File.Exists(putanja))
		{
			yield return null;
			yield return null;
		}

		yield return new WaitForSeconds(0.3f);


		string put = string.Empty;

		
		put = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+brojka.ToString()+".png";

		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju",put);
		}
		Kamera.SetActive(true);
		
		Texture2D tex = null;	
		if (File.Exists(put)) {
				byte[] fileData = File.ReadAllBytes(put);
				tex = new Texture2D(2,2,TextureFormat.ARGB32,false);
				tex.LoadImage(fileData);

		
			int sirina = tex.width;
			int visina = tex.height;
			// Width over height, so 1280x720 gives 1.78 and the quad becomes 10.67 by 6.
			float odnos = (float)sirina / (float)visina;
			odnosShareSlika = odnos;
			Debug.Log("odnos : "+odnos);
				slika.transform.localScale = new Vector3 (6f * odnos, 6f, 0.1f);
				SlikanaSlika1.mainTexture = tex;
		}
		mozeSlika = true;
		UpaliShare();
	}

	protected virtual void PustiZvukSlikanja(){
		zvuci.PustiZvuk(58);
	}

	protected virtual void UpaliShare(){
		kontrolaProtoka.UpaliShare();
	}
}
