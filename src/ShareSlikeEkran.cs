/*
 * Gallery screen for the saved Photo0<n>.png files, shown on two quads that take turns. OnEnable
 * starts at the newest number stored in PlayerPrefs "brojka" and loads the next older existing
 * file into the second quad. PomeriLevo and PomeriDesno find the next existing file down or up,
 * wrapping at the ends. They load it into the quad not named by prikazanPrimarni, flip that flag
 * and trigger both animators. Update turns a press and release on the same HUD object into a
 * click, and KlikNa2DObjekat handles moving, deleting and sharing. The share coroutines send the
 * current file's path to the Komunikacija object as a message.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ShareSlikeEkran : MonoBehaviour {
	public Camera HudCamera;
	/// <summary>
	/// Object name hit on press, compared with the name hit on release.
	/// </summary>
	private string rez2dKamera;
	private int brojka;
	
	/// <summary>
	/// Each move loads into the quad given by the negated value, then flips this flag, so loads
	/// alternate between the quads.
	/// </summary>
	bool prikazanPrimarni = true;
	public Material matGlavni;
	public Material matGlavni2;
	public Animator anim1Slika;
	public Animator anim2Slika;
	public GameObject slika;
	public GameObject slika2;
	/// <summary>
	/// Number of the file now in view; delete and share build their paths from it.
	/// </summary>
	private int trenutnoPrikazan = 0;
	public GameObject StrelicaLevo;
	public GameObject StrelicaDesno;

	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	void OnEnable () {
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "ScreenShotEkran");
		}
		prikazanPrimarni = true;
		brojka = PlayerPrefs.GetInt("brojka");
		// Set to brojka even when no file has that number. The older file found below goes into
		// the secondary material without changing this value.
		trenutnoPrikazan = brojka;
		int priDesno = brojka;
		string putanjaZaDesno = string.Empty;
		int iskDesno = brojka-1;
		bool iskDesnoN = false;
		// With brojka 5 and files 5, 3 and 1, this checks 4, then 3, and stops on 3. If there is a
		// single photo, nothing is found and both arrows are hidden.
		while(!iskDesnoN && iskDesno>-1){
			string path = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+iskDesno.ToString()+".png";
			if (File.Exists(path))
			{
				iskDesnoN = true;
				priDesno = iskDesno;
				putanjaZaDesno = path;
			}
			iskDesno = iskDesno -1;
		}
		if (iskDesnoN)
		{
			PromeniMaterijal(putanjaZaDesno, false);
			StrelicaLevo.SetActive(true);
			StrelicaDesno.SetActive(true);
		}
		else{
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}
	}

	/// <summary>
	/// Counts existing files from brojka down to 0. Fewer than two hides both arrows; none at all
	/// returns to the previous room, which is how deleting the last photo leaves the screen.
	/// </summary>
	private void ProveriKolikoSlikaIma(){
		int vdiRes = PlayerPrefs.GetInt("brojka");
		int brojac = 0;
		for ( int i = vdiRes; i > -1; i--){
			string file = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+i.ToString()+".png";
			if (File.Exists(file)){
				brojac++;
			}
			
		}
		if (brojac < 2){
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}

		if (brojac == 0)
		{
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
	}
	
	/// <summary>
	/// Callers pass only paths they have just checked with File.Exists. The scale uses
	/// ScreenShotKontroler.odnosShareSlika, the aspect of the latest capture.
	/// </summary>
	private void PromeniMaterijal(string putanjaNew, bool primarni)
	{
		Texture2D tex = null;
		
				byte[] fileData = File.ReadAllBytes(putanjaNew);
				tex = new Texture2D(2,2,TextureFormat.ARGB32,false);
				tex.LoadImage(fileData);

			int sirina = tex.width;
			int visina = tex.height;
			float odnos = (float)sirina / (float)visina;
		if (primarni)
		{
			slika.transform.localScale = new Vector3 (6f * ScreenShotKontroler.odnosShareSlika, 6f, 0.1f);
			matGlavni.mainTexture = tex;
		}
		else{
			slika2.transform.localScale = new Vector3 (6f * ScreenShotKontroler.odnosShareSlika, 6f, 0.1f);
			matGlavni2.mainTexture = tex;
		}
		
	}

	/// <summary>
	/// Looks down from the number below the current one. If nothing is found, it wraps to the
	/// highest existing number at or below brojka, other than the current one. For files 1, 3 and 5
	/// with 1 in view, the wrap lands on 5.
	/// </summary>
	private void PomeriLevo()
	{
		Resources.UnloadUnusedAssets();
		int priLevo = trenutnoPrikazan;
		string putanjaZaLevo = string.Empty;
		int iskLevo = trenutnoPrikazan -1;
		bool iskLevoN = false;
		while(!iskLevoN && iskLevo>-1){
			string path = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+iskLevo.ToString()+".png";
			if (File.Exists(path))
			{
				iskLevoN = true;
				priLevo = iskLevo;
				putanjaZaLevo = path;
			}
			iskLevo = iskLevo -1;
		}
		if (iskLevoN)
		{
			trenutnoPrikazan = priLevo;
			PromeniMaterijal(putanjaZaLevo, !prikazanPrimarni);
		}
		else{
			int priDesno = brojka;
			string putanjaZaDesno = string.Empty;
			int iskDesno = brojka;
			bool iskDesnoN = false;
			while(!iskDesnoN && iskDesno>-1){
				string path = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+iskDesno.ToString()+".png";
				if (File.Exists(path) && iskDesno != trenutnoPrikazan)
				{
					iskDesnoN = true;
					priDesno = iskDesno;
					putanjaZaDesno = path;
				}
				iskDesno = iskDesno -1;
			}
			if (iskDesnoN)
			{
				// The flag is reused to mean that a move happened, so the flip and animation below
				// also run after a wrap.
				iskLevoN = true;
				trenutnoPrikazan = priDesno;
				PromeniMaterijal(putanjaZaDesno, !prikazanPrimarni);
			}
			else{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		// The flip must come after PromeniMaterijal, which chose its quad from the value before
		// the flip.
		if (iskLevoN)
		{
			prikazanPrimarni = !prikazanPrimarni; 
			anim1Slika.SetTrigger("idiLevo");
			anim2Slika.SetTrigger("idiLevo");
		}
		ProveriKolikoSlikaIma();
	}
	
	/// <summary>
	/// Mirror of PomeriLevo: it searches up to brojka, then wraps from 0 upward. For files 1, 3 and
	/// 5 with 5 in view, the upward loop does not run because 6 is not below brojka+1, and the wrap
	/// lands on 1.
	/// </summary>
	private void PomeriDesno()
	{
		Resources.UnloadUnusedAssets();
		int priDesno = trenutnoPrikazan;
		string putanjaZaDesno = string.Empty;
		int iskDesno = trenutnoPrikazan+1;
		bool iskDesnoN = false;
		while(!iskDesnoN && iskDesno<brojka+1){
			string path = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+iskDesno.ToString()+".png";
			if (File.Exists(path))
			{
				iskDesnoN = true;
				priDesno = iskDesno;
				putanjaZaDesno = path;
			}
			iskDesno = iskDesno +1;
		}
		if (iskDesnoN)
		{
			trenutnoPrikazan = priDesno;
			PromeniMaterijal(putanjaZaDesno, !prikazanPrimarni);
		}
		else{
			int priLevo = 0;
			string putanjaZaLevo = string.Empty;
			int iskLevo = 0;
			bool iskLevoN = false;
			while(!iskLevoN && iskLevo<brojka+1){
				string path = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+iskLevo.ToString()+".png";
				if (File.Exists(path) && iskLevo != trenutnoPrikazan)
				{
					iskLevoN = true;
					priLevo = iskLevo;
					putanjaZaLevo = path;
				}
				iskLevo = iskLevo +1;
			}
			if (iskLevoN)
			{
				iskDesnoN = true;
				trenutnoPrikazan = priLevo;
				PromeniMaterijal(putanjaZaLevo, !prikazanPrimarni);
			}
			else{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		if (iskDesnoN)
		{
			prikazanPrimarni = !prikazanPrimarni; 
			anim1Slika.SetTrigger("idiDesno");
			anim2Slika.SetTrigger("idiDesno");
		}
		ProveriKolikoSlikaIma();
	}

	void Update () {
		// While Komunikacija.Chartboost is set, Escape sends SkloniChartboost instead of leaving
		// the screen.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Komunikacija.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}

		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rezUp = RaycastFunct2DCamera(Input.mousePosition);
			// An empty name on both press and release also counts as a match, but KlikNa2DObjekat
			// has no branch for it.
			if (rez2dKamera == rezUp)
			{
				KlikNa2DObjekat(rezUp);
			}
			// Releases the button that was pressed, found by the name saved at press time.
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "StrelicaLevoDugme"){
			kojiZvuk.PustiZvuk(0);
			PomeriLevo();
		}
		else if (imeObjekta == "StrelicaDesnoDugme"){
			kojiZvuk.PustiZvuk(0);
			PomeriDesno();
		}
		else if (imeObjekta == "xDugme"){
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
		else if (imeObjekta == "DeleteDugme"){
			kojiZvuk.PustiZvuk(0);
			// After the delete, PomeriLevo moves to the next lower or wrapped file, and
			// ProveriKolikoSlikaIma decides whether the screen stays open.
			File.Delete(Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+trenutnoPrikazan.ToString()+".png");
			PomeriLevo();
		}
		else if (imeObjekta == "InstagramDugme"){
			kojiZvuk.PustiZvuk(0);
			Resources.UnloadUnusedAssets();
			StartCoroutine("ShareSlikeStaroInstagram");
		}
		else if (imeObjekta == "TwitterDugme"){
			kojiZvuk.PustiZvuk(0);
			Resources.UnloadUnusedAssets();
			StartCoroutine("ShareSlikeStaroTwitter");
		}
		else if (imeObjekta == "FaceDugme"){
			kojiZvuk.PustiZvuk(0);
			Resources.UnloadUnusedAssets();
			StartCoroutine("ShareSlikeStaroFace");
		}
		else if (imeObjekta == "TumblrDugme"){
			kojiZvuk.PustiZvuk(0);
			Resources.UnloadUnusedAssets();
			StartCoroutine("ShareSlikeStaroTumbrl");
		}
		else if (imeObjekta == "DefaultDugme"){
			kojiZvuk.PustiZvuk(0);
			Resources.UnloadUnusedAssets();
			StartCoroutine("ShareSlikeStaroDefault");
		}
	}

	/// <summary>
	/// Last path handed to a share message; all five coroutines write it.
	/// </summary>
	string putanjaZaSerovanje = string.Empty;
	/// <summary>
	/// Reads trenutnoPrikazan before the half-second wait, so a move during the wait does not
	/// change what is shared. The Twitter, Face and Default versions read it after their wait.
	/// </summary>
	IEnumerator ShareSlikeStaroTumbrl(){
		string putanjaPrikazane = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+trenutnoPrikazan.ToString()+".png";
		
		putanjaZaSerovanje = putanjaPrikazane;
		yield return new WaitForSeconds(0.5f);
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("TumbrlShareSlike",putanjaZaSerovanje);
		}
	}
	
	IEnumerator ShareSlikeStaroInstagram(){
		string putanjaPrikazane = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+trenutnoPrikazan.ToString()+".png";
		// Makes a .igo copy beside the photo only once. The message below still carries the .png
		// path.
		string konacna = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+trenutnoPrikazan.ToString()+".igo";
		if (!File.Exists(konacna))
		{
			File.Copy(putanjaPrikazane, konacna);
		}
		
		putanjaZaSerovanje = putanjaPrikazane;
		yield return new WaitForSeconds(0.5f);
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("InstagramShareSlike",putanjaZaSerovanje);
		}
	}
	
	IEnumerator ShareSlikeStaroTwitter(){
		yield return new WaitForSeconds(0.5f);
		string putanjaPrikazane = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+trenutnoPrikazan.ToString()+".png";
		
		putanjaZaSerovanje = putanjaPrikazane;
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("TwitterShareSlike",putanjaZaSerovanje);
		}
	}
	
	IEnumerator ShareSlikeStaroFace(){
		yield return new WaitForSeconds(0.5f);
		string putanjaPrikazane = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+trenutnoPrikazan.ToString()+".png";
		
		putanjaZaSerovanje = putanjaPrikazane;
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("FaceShareSlike",putanjaZaSerovanje);
		}

	}

	IEnumerator ShareSlikeStaroDefault(){
		yield return new WaitForSeconds(0.5f);
		string putanjaPrikazane = Application.persistentDataPath+"/MyTalkingLadyDog/Photo0"+trenutnoPrikazan.ToString()+".png";
		
		putanjaZaSerovanje = putanjaPrikazane;
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("DefaultShareSlike",putanjaZaSerovanje);
		}
	}

	private string pom = string.Empty;
	/// <summary>
	/// With 0 it stores the name in pom and sets dugmePritisnuto on that object. Any other value
	/// clears the flag on the stored name, so the pressed button is released even if the finger
	/// moved off.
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
	
	/// <summary>
	/// Casts up to 30 units from the HUD camera. It returns the hit object's name, or an empty
	/// string on a miss.
	/// </summary>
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
