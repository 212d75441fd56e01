/*
 * Runs the bathroom room of the tutorial. On each enable it resets the panda's position, scale,
 * lighting, shadow tilt and the curtain, then either starts the Pisanje coroutine or plays the
 * idle animation. The coroutines only set the flags spustiZavesu and podigniZavesu, and Update
 * moves the curtain toward the lowered or raised position from those flags each frame. Update also
 * turns a mouse press and release into a click by raycasting through the HUD and main cameras and
 * comparing the object names hit at both moments. OnDisable stops the coroutines, saves
 * PlayerPrefs and undoes the button and shadow changes.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;
using System.Collections.Generic;

public class KupatiloSobaTut : MonoBehaviour {

	public Transform zavesa;
	/// <summary>
	/// Raised curtain position, read once in Awake from the scene. OnEnable snaps the curtain back
	/// here, and Update raises it toward here.
	/// </summary>
	Vector3 pocPozZavesa;
	Vector3 krajnjaPozZavesa;
	public KontrolaAnimacijaTut animacije;
	public Transform Panda3DModel;
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaEnergijaTut energije;
	public KontrolaZvuka zvuci;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	public GameObject AktivnoDugmeZaSobu;
	/// <summary>
	/// Names hit by the HUD and main camera rays on mouse press; an empty string means nothing was
	/// hit. They are kept until release so the click can be checked to end on the same object.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;
	bool OnemoguciKlik = false;
	bool pisaTrenutno = false;
	bool kakiTrenutno = false;
	bool PoceoSapun = false;
	bool PoceoTus = false;
	bool SundjerVan = false;
    /// <summary>
    /// Curtain direction flags set by the coroutines. Update moves the curtain only when exactly
    /// one of them is true, and clears each one when its target is reached.
    /// </summary>
    bool spustiZavesu = false;
    bool podigniZavesu = false;
    public static bool mazisGa = false;

    public Transform velicinaMale;
    public GameObject senka1;
    /// <summary>
    /// While true, every enable goes to the Pisanje branch whatever KontrolaEnergija.mozeDaPiski
    /// holds.
    /// </summary>
    bool testPisanje = true;
    /// <summary>
    /// Name of the pressed button, stored on press so the release can reset the same button's
    /// animator.
    /// </summary>
    string pom = string.Empty;


    void OnEnable()
    {
        energije.PresaoUKupatilo();
		pisaTrenutno = false;
        kakiTrenutno = false;
		RenderSettings.ambientLight = Color.white;

		// Pisanje moves the model to PozPishanje and brings it back to this static position when
		// it ends.
		Panda3DModel.position = PozicijePandePoSobamaTut.PozKupatilo;
        velicinaMale.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		
		AktivnoDugmeZaSobu.SetActive (true);

        spustiZavesu = false;
        podigniZavesu = false;
        // pocPozZavesa is captured in Awake, which runs before the first enable.
        zavesa.position = pocPozZavesa;
        // Fixed lowered curtain target; its raised target is the position captured in Awake.
        krajnjaPozZavesa = new Vector3(0.0f, -0.94f, -0.238f);

		PustiAnimacijuAkojeEnergijaSobePuna ();
        // Tilts the shadow's first child by 2 degrees on X while the room is shown; OnDisable sets
        // it back to zero.
        senka1.transform.GetChild(0).localRotation = Quaternion.Euler(2.0f, 0.0f, 0.0f);
    }
	void OnDisable()
    {
		pisaTrenutno = false;
        kakiTrenutno = false;
        // Stopped by name because they were started with StartCoroutine(string); a string stop
        // only reaches coroutines started that way.
        StopCoroutine("Kaki");
        StopCoroutine("Pisanje");
        // OVDE JE UPIS U FAJL ZA POLJE
        PlayerPrefs.Save();

        if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
        {
            AktivnoDugmeZaSobu.SetActive(false);
        }
        
        if (senka1 != null)
        {
            senka1.transform.GetChild(0).localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
        }
    }
  
	void Awake () { 
		pocPozZavesa = zavesa.position;
	}

    void PustiAnimacijuAkojeEnergijaSobePuna()
    {
        if ( KontrolaEnergija.mozeDaPiski || testPisanje)
        {
            PisaIliKaki();
        }
        else
        {
            animacije.PustiIdle("KupatiloSoba - Idle");
        }
    }
    void PisaIliKaki()
    { 
		// Repeats the check made by PustiAnimacijuAkojeEnergijaSobePuna; when it is false, this
		// only raises the curtain.
		if (KontrolaEnergija.mozeDaPiski || testPisanje)
        {
            StartCoroutine("Pisanje");
        }
        else
        {
            podigniZavesu = true;
        }
    }

    IEnumerator Kaki()
    {
        Panda3DModel.position = new Vector3(0.5f, -0.08f, 1.2f);
        spustiZavesu = true;
        podigniZavesu = false;
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        animacije.Kaki();

        pisaTrenutno = false;
        kakiTrenutno = true;

        // Seven seconds later the panda returns to PozKupatilo and the curtain is raised.
        yield return new WaitForSeconds(7.0f);
        Panda3DModel.position = PozicijePandePoSobamaTut.PozKupatilo;
        spustiZavesu = false;
        podigniZavesu = true;
        pisaTrenutno = false;
        kakiTrenutno = false;
        animacije.OlaksaoSe();
    }
    IEnumerator Pisanje()
    {
        // The body starts one frame after OnEnable starts the coroutine.
        yield return null;
        senka1.SetActive(false);

        Panda3DModel.position = PozicijePandePoSobamaTut.PozPishanje;
        podigniZavesu = false;
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        animacije.Pisanje();
        // energije is told here that peeing started, and ZavrsioPisanje is called when the
        // sequence ends.
        energije.Pishkio(true);

        pisaTrenutno = true;
        kakiTrenutno = false;

        // Timeline: at 1.5 s the curtain lowers and sound 15 plays; at 6.54 s (1.5 + 5.04) the
        // panda returns, the curtain rises and sound 15 plays again.
        yield return new WaitForSeconds(1.5f);
        spustiZavesu = true;
        zvuci.PustiZvuk(15);
        yield return new WaitForSeconds(5.04f);
        Panda3DModel.position = PozicijePandePoSobamaTut.PozKupatilo;
        spustiZavesu = false;
        podigniZavesu = true;
        zvuci.PustiZvuk(15);
        pisaTrenutno = false;
        kakiTrenutno = false;
        animacije.OlaksaoSe();
        energije.ZavrsioPisanje();
        senka1.SetActive(true);
    }


	void	Update () 
	{

	// Lowering moves at 1 unit per second and raising at 2. At 60 frames per second that is about
	// 0.017 and 0.033 units per frame.
	if (spustiZavesu && !podigniZavesu)
		{
			zavesa.position = Vector3.MoveTowards(zavesa.position, krajnjaPozZavesa, Time.deltaTime * 1.0f);
		}
		else if (!spustiZavesu && podigniZavesu)
		{
			zavesa.position = Vector3.MoveTowards(zavesa.position, pocPozZavesa, Time.deltaTime * 2.0f);
		}

		// Within 0.01 of a target, the matching flag is cleared so the curtain stops. The lowered
		// check comes first, so if both targets are that close, only spustiZavesu is cleared.
		if (Vector3.Distance(zavesa.position, krajnjaPozZavesa) < 0.01f) {
			spustiZavesu = false;
		} else if (Vector3.Distance(zavesa.position, pocPozZavesa) < 0.01f) {
			podigniZavesu = false;
		}

        // When Komunikacija's static flag is set, Escape sends SkloniChartboost to the object
        // named Komunikacija. Otherwise it only logs, and only when no dialog is open.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                if (!KontrolaDijaloga.aktivanDijalog)
                {
                    Debug.Log("ugasi igricu iz Kuhinje");
                }
            }
        }

		// A click is split in two. The press records what both rays hit and animates a pressed 2D
		// button; the release acts only if it hits the same name.
		if (Input.GetMouseButtonDown(0) && !OnemoguciKlik) 
		{ 
            animacije.UgasiSlushanje();

            // BITNO!!!
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
		
			if (rez2dKamera == string.Empty)
			{
			}
			else{
                AnimacijaDugmeta(rez2dKamera, 0);
            }  
	

		}
		else if(Input.GetMouseButtonUp(0) && !OnemoguciKlik)
		{
			string izaKoga = RaycastFunct2DCamera(Input.mousePosition);
			string tri = RaycastFunct3DCamera(Input.mousePosition);
			// A HUD hit on press takes priority. A 3D click counts only when the press hit nothing
			// on the HUD camera and both 3D names match, which includes both being empty.
			if(rez2dKamera == string.Empty)
			{ 
				if (rez3dKamera == tri)
				{
					KlikNa3DObjekat(tri);
				}	
			}
			else
			{

				if (rez2dKamera == izaKoga)
				{
					KlikNa2DObjekat (izaKoga);
				}

                // The button's pressed state is reset on every release that began on a HUD object,
                // whether or not the click counted.
                AnimacijaDugmeta(rez2dKamera, 1);
            }   
		}





	}

    void KlikNa3DObjekat(string imeObjekta)
    {
        if (KontrolaAnimacija.zabranaKlika)
        {
        }

    }
    void KlikNa2DObjekat(string imeObjekta)
    {
        zvuci.PustiZvuk(0);
		// SpavacaSobaDugme switches to the bedroom. SkipDugme marks the tutorial as skipped and
		// opens the naming screen through energije.
		if (imeObjekta == "SpavacaSobaDugme")
        {


			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }
		else if(imeObjekta == "SkipDugme")
		{
			KontrolaProtokaKrozEkraneTut.skipovaoTut = true;
			energije.UpaliNameYourPet();
		}
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // Looks the object up by name on every call; if several objects share the name,
            // GameObject.Find returns one of them.
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Returns the name of the first collider within 30 units along the ray, or an empty
        // string, which the click code treats as no hit.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
